/*
 * Builds the B17e museum-safe location: it loads the scene by path and adds a closeup plugin with
 * BoatKey as its single completion requirement. There are no touch handlers or entry logic.
 * Behaviour here is that plugin plus id-based lookups of the close button, key, CU area and exit.
 */
using Kumquat;
using MM6;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B17e_Museum_Safe_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B17e_Museum_Safe_CU/B17e_Museum_Safe_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B17e_Museum_Safe_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string BoatKey = "BoatKey";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		Tool BoatKey => this[Ids.BoatKey] as Tool;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			closeupPlugin.AddCompletionRequirements(Ids.BoatKey);
			AddPlugin(closeupPlugin);
		}
	}
}
