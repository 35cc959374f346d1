/*
 * Close-up where the pedestal is cleaned, the plate is taken and the seal is placed, in that
 * order. Initialize adds the CloseupPlugin and hides the plate and the seal area. The bleach brush
 * handler reveals the plate, OnStateRefresh notices when it has been taken and opens the seal
 * area, and the seal handler completes the close-up.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B14c_Foyer_Base_CU : Location
	{
		public static class Ids
		{
			public const string Id = "B14c_Foyer_Base_CU";
			public const string UseBleachBrushArea = "UseBleachBrushArea";
			public const string UseSealArea = "UseSealArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Plate = "Plate";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		
		[ProtoMember(101)]
		public bool IsDirtRemoved = false;
		[ProtoMember(102)]
		public bool IsPlateTaken = false;
		
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B14c_Foyer_Base_CU/B14c_Foyer_Base_CU.scene";
		}
		
		private Area UseBleachBrushArea { get { return this["UseBleachBrushArea"] as Area; } }
		private Area UseSealArea { get { return this["UseSealArea"] as Area; } }
		private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		private Tool Plate { get { return this["Plate"] as Tool; } }
		private Area CU { get { return this["CU"] as Area; } }
		private ExitArea Exit { get { return this["Exit"] as ExitArea; } }
		
		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
			Disable(Plate, UseSealArea);
		}
		
		/// <summary>
		/// The saved IsPlateTaken flag makes this fire once, on the first refresh that sees
		/// Plate.IsTaken. The seal area is enabled only at that point.
		/// </summary>
		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			if (!IsPlateTaken && Plate.IsTaken) {
				IsPlateTaken = true;
				Enable(UseSealArea);
			}
		}
		
		[TouchHandler("UseBleachBrushArea")]
		private IEnumerator<object> UseBleachBrushAreaTouch(Area area)
		{
			Disable(area);
			IsDirtRemoved = true;
			yield return Frame["DirtAni"].Play("BleachBrushAni");
			Enable(Plate);
		}
		
		/// <summary>
		/// With the mop, the brush animation plays before the hint. Any other tool, or none, shows
		/// the area's wrong-tool text. Either way the area is disabled during the response and
		/// enabled again at the end.
		/// </summary>
		[TouchWrongHandler("UseBleachBrushArea")]
		private IEnumerator<object> UseBleachBrushAreaWrongTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool != null && tool.Id == "Mop") {
				yield return Frame["DirtAni"].Play("BrushAni");
				BBT("[129]This consolidated mud can't be removed with the dry brush.");
			} else {
				BBT(area.WrongToolUseBBTText);
			}
			Enable(area);
		}
		
		/// <summary>
		/// Final step: after the star animation the close-up plugin is completed.
		/// </summary>
		[TouchHandler("UseSealArea")]
		private IEnumerator<object> UseSealAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["SolomonSealAni"].Play("Start");
			GetPlugin<CloseupPlugin>().Complete();
		}
		
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseBleachBrushArea.WrongToolUseBBTText = "[74]The pedestal is covered with dirt.";
			UseSealArea.WrongToolUseBBTText = "[75]Something with Solomon star goes here.";
		}

	}
}
