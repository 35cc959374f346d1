/*
 * Describes a cabinet close-up location with six objects read as Tool and one read as Item, all
 * found by key. It declares no close button, CU area or exit among its own properties.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C04e_CommonRoom_Cabinet_CU_PZ : MM6.Gameplay.Location
	{
		/// <summary>
		/// Besides Id, the seven constants repeat the keys that the properties pass as literals.
		/// </summary>
		public static class Ids
		{
			public const string Id = "C04e_CommonRoom_Cabinet_CU_PZ";

			public const string EnglishDog = "EnglishDog";

			public const string FrenchDog = "FrenchDog";

			public const string RussianDog = "RussianDog";

			public const string Frenchman = "Frenchman";

			public const string Englishman = "Englishman";

			public const string Russian = "Russian";

			public const string Secateurs = "Secateurs";
		}

		protected override string GetPath() => "Locations/Chapter_C/C04e_CommonRoom_Cabinet_CU_PZ/C04e_CommonRoom_Cabinet_CU_PZ.scene";
		Kumquat.Tool EnglishDog => this["EnglishDog"] as Kumquat.Tool;
		Kumquat.Tool FrenchDog => this["FrenchDog"] as Kumquat.Tool;
		Kumquat.Tool RussianDog => this["RussianDog"] as Kumquat.Tool;
		Kumquat.Tool Frenchman => this["Frenchman"] as Kumquat.Tool;
		Kumquat.Tool Englishman => this["Englishman"] as Kumquat.Tool;
		Kumquat.Tool Russian => this["Russian"] as Kumquat.Tool;
		/// <summary>
		/// Secateurs is the only entry here read as an Item rather than a Tool, so a Tool under
		/// that key would come back null.
		/// </summary>
		Kumquat.Item Secateurs => this["Secateurs"] as Kumquat.Item;
	}
}
