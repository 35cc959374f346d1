/*
 * Warriors puzzle close-up. Tapping the knight area plays Act and completes the CloseupPlugin,
 * which B12_Entrance.OnEnter reads to open the mansion door.
 */
using System.Collections;
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B13_Entrance_Warriors_PZ : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B13_Entrance_Warriors_PZ/B13_Entrance_Warriors_PZ.scene";
		}

		/// <summary>
		/// B12_Entrance's HOSyncPlugin pairs this node with its own Pants node.
		/// </summary>
		Tool Equipment05 { get { return this["Equipment05"] as Tool; } }
		Area UseKnightArea { get { return this["UseKnightArea"] as Area; } }
		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
		}

		#region Stone handlers
		[TouchHandler("UseKnightArea")]
		IEnumerator<object> UseKnightAreaTouch(Area area)
		{
			// Disabled first, so a second tap cannot run the sequence again.
			Disable(area);
			yield return Frame.Play("Act");
			this.GetPlugin<CloseupPlugin>().Complete();
		}
		#endregion

		#region Misc
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			// Shown when the knight area is used with a wrong tool.
			UseKnightArea.WrongToolUseBBTText = "[72]The image looks incomplete.";
		}
		#endregion

		public static class Ids
		{
			public const string Id = "B13_Entrance_Warriors_PZ";
			public const string Equipment05 = "Equipment05";
			public const string UseKnightArea = "UseKnightArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
	}
}
