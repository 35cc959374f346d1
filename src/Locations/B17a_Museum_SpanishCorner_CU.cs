/*
 * Builds the B17a Spanish-corner museum location: it loads the scene by path and adds a closeup
 * plugin with the Halberd and Hat tools as completion requirements. The private properties look up
 * the Ids names through the location indexer and cast them with "as". If a found object has a
 * different type, the property yields null.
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
	public sealed class B17a_Museum_SpanishCorner_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B17a_Museum_SpanishCorner_CU/B17a_Museum_SpanishCorner_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B17a_Museum_SpanishCorner_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Hat = "Hat";
			public const string Halberd = "Halberd";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		Tool Hat => this[Ids.Hat] as Tool;
		Tool Halberd => this[Ids.Halberd] as Tool;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			closeupPlugin.AddCompletionRequirements(Ids.Halberd, Ids.Hat);
			AddPlugin(closeupPlugin);
		}
	}
}
