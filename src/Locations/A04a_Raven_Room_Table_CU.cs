/*
 * Defines a close-up scene location. It names the scene file to load and exposes three scene nodes
 * looked up by string id. On initialization it runs the base setup and then attaches a
 * CloseupPlugin.
 */
using Kumquat;
using Lime;
using MM6.Gameplay;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class A04a_Raven_Room_Table_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_A/A04a_Raven_Room_Table_CU/A04a_Raven_Room_Table_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "A04a_Raven_Room_Table_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		/// <summary>
		/// Each accessor casts with as, so a node of a different type yields null rather than
		/// throwing.
		/// </summary>
		Area CloseButtonArea
		{
			get { return this[Ids.CloseButtonArea] as Area; }
		}

		Area CU
		{
			get { return this[Ids.CU] as Area; }
		}

		ExitArea Exit
		{
			get { return this[Ids.Exit] as ExitArea; }
		}

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new CloseupPlugin();
			AddPlugin(plugin);
		}

	}
}
