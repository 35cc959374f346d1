/*
 * Declares a location with a close button area, a CU area, an exit and a BirdDoor item. Each is
 * looked up by its name string in the scene at the GetPath path.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C03a_Tavern_CommonRoom_Armonika_CU : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C03a_Tavern_CommonRoom_Armonika_CU/C03a_Tavern_CommonRoom_Armonika_CU.scene"; }
	
		public static class Ids
		{
			public const string Id = "C03a_Tavern_CommonRoom_Armonika_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
			public const string BirdDoor = "BirdDoor";
		}
		Area CloseButtonArea => this["CloseButtonArea"] as Area;
		Area CU => this["CU"] as Area;
		ExitArea Exit => this["Exit"] as ExitArea;
		/// <summary>
		/// BirdDoor is read as an Item, so the accessor returns null if no Item child has this
		/// name.
		/// </summary>
		Item BirdDoor => this["BirdDoor"] as Item;
	}
}
