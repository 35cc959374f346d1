/*
 * Yard bush close-up. It attaches a CloseupPlugin at initialization, and tapping the foliage plays
 * the scene's Act animation.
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
	public sealed class B01a_Yard_Bush_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B01a_Yard_Bush_CU/B01a_Yard_Bush_CU.scene";
		}

		Area FoliageArea { get { return this["FoliageArea"] as Area; } }
		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new CloseupPlugin();
			AddPlugin(plugin);
		}

		[TouchHandler("FoliageArea")]
		IEnumerator<object> FoliageAreaTouch()
		{
			// The area is disabled before the animation, so later taps on it are ignored.
			Disable(FoliageArea);
			yield return Frame.Play("Act");
		}

		/// <summary>
		/// Node names, matching the strings used by the accessors above.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B01a_Yard_Bush_CU";
			public const string FoliageArea = "FoliageArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
	}
}
