/*
 * Defines a game location that loads its scene from the path GetPath returns and adds a
 * CloseupPlugin when it starts. Touching UseBronzeRoseArea sets the saved IsRoseSet flag, plays
 * the Start animation on the RoseAni child, and then completes that plugin.
 */
using Orange;
using ProtoBuf;
using Kumquat;
using System.Collections.Generic;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B04k_Wharf_Roses_CU : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_B/B04k_Wharf_Roses_CU/B04k_Wharf_Roses_CU.scene"; }
	
		public static class Ids
		{
			public const string Id = "B04k_Wharf_Roses_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string UseBronzeRoseArea = "UseBronzeRoseArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		/// <summary>
		/// Each accessor looks up a child by name and casts it with as, so it yields null if the
		/// child is missing or of another type.
		/// </summary>
		Area CloseButtonArea => this["CloseButtonArea"] as Area;
		Area UseBronzeRoseArea => this["UseBronzeRoseArea"] as Area;
		Area CU => this["CU"] as Area;
		ExitArea Exit => this["Exit"] as ExitArea;

		/// <summary>
		/// base.Initialize runs first, then the plugin is added, so the plugin is in place before
		/// any touch handler can call GetPlugin.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
		}

		[TouchHandler("UseBronzeRoseArea")]
		IEnumerator<object> UseBronzeRoseAreaTouch(Area area)
		{
			// The area is disabled before anything else, so it cannot be touched again while the
			// animation runs.
			Disable(area);
			IsRoseSet = true;
			yield return ((Lime.Widget)Frame)["RoseAni"].Play("Start");
			// Complete is reached only after the coroutine resumes from the yielded animation.
			this.GetPlugin<CloseupPlugin>().Complete();
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			// base runs first, and then only this area gets its own text.
			UseBronzeRoseArea.WrongToolUseBBTText = "[55]One of the buttons is missing.";
		}

		/// <summary>
		/// protobuf-net saves this under field number 101, so changing the number stops existing
		/// saves from restoring it.
		/// </summary>
		[ProtoMember(101)]
		public bool IsRoseSet;
	}
}
