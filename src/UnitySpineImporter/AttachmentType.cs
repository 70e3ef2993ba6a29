/*
 * Lists four attachment kinds, including a catch-all ANOTHER value.
 */
namespace UnitySpineImporter
{
	public enum AttachmentType
	{
		SINGLE_SPRITE,
		SKINED_SPRITE,
		BOUNDINGBOX,
		ANOTHER
	}
}
