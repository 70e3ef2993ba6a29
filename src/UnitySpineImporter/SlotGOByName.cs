/*
 * Two-level lookup: skin name, then slot name, to a SkinSlotGO.
 */
using System.Collections.Generic;


namespace UnitySpineImporter
{
	public class SlotGOByName : Dictionary<string,SkinSlotGO>
	{
	}

	public class SlotGOByNameBySkinName : Dictionary<string,SlotGOByName>
	{
	}
}
