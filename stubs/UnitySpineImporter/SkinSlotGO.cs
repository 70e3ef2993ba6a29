// Stand-in for the skeletal animation importer's slot type that SlotGOByName names.
namespace UnitySpineImporter
{
	public class SkinSlotGO
	{
	}
}
