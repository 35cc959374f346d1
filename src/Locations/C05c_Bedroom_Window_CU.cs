/*
 * Gives the window close-up location its Id and scene path, and it declares no scene objects.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C05c_Bedroom_Window_CU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C05c_Bedroom_Window_CU";
		}

		protected override string GetPath() => "Locations/Chapter_C/C05c_Bedroom_Window_CU/C05c_Bedroom_Window_CU.scene";
	}
}
