/*
 * Statue close-up played as a fixed chain. Touching the plate area plays Plate and enables the
 * knot. The knot plays Untie and enables the rope area, and that area plays Rope, places the Rope
 * tool at its own position and completes the close-up. Every handler disables its area before its
 * animation, and Initialize disables the knot, the rope area and the Rope tool, so in this class
 * the chain can only begin at the plate. The two flags record progress under protobuf tags 101 and
 * 102.
 */
using System.Collections.Generic;
using Lime;
using LimeExtensions = Lime.Extensions;
using Kumquat;
using Kumquat.Extensions;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class B04a_Wharf_Statue1_CU : Location
	{
		/// <summary>
		/// Set as soon as the plate touch is handled, before the Plate animation finishes.
		/// </summary>
		[ProtoBuf.ProtoMember(101)]
		public bool IsPlateInserted;

		[ProtoBuf.ProtoMember(102)]
		public bool IsRopeRemoved;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04a_Wharf_Statue1_CU/B04a_Wharf_Statue1_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04a_Wharf_Statue1_CU";
			public const string GetRopeArea = "GetRopeArea";
			public const string KnotArea = "KnotArea";
			public const string HoffmanPlateArea = "HoffmanPlateArea";
			public const string Rope = "Rope";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Area GetRopeArea { get { return this["GetRopeArea"] as Area; }}
		private Area KnotArea { get { return this["KnotArea"] as Area; }}
		private Area HoffmanPlateArea { get { return this["HoffmanPlateArea"] as Area; }}
		private Tool Rope { get { return this["Rope"] as Tool; }}
		private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; }}
		private Area CU { get { return this["CU"] as Area; }}
		private ExitArea Exit { get { return this["Exit"] as ExitArea; }}

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			AddPlugin(closeupPlugin);

			Disable(Rope);
			Disable(KnotArea);
			Disable(GetRopeArea);
		}

		#region Handlers
		[TouchHandler(Ids.HoffmanPlateArea)]
		IEnumerator<object> HoffmanPlateAreaTouch(Area area)
		{
			IsPlateInserted = true;
			Disable(area);
			yield return Frame.Play("Plate");
			Enable(KnotArea);
		}

		[TouchHandler(Ids.KnotArea)]
		IEnumerator<object> KnotAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame.Play("Untie");
			Enable(GetRopeArea);
		}

		[TouchHandler(Ids.GetRopeArea)]
		IEnumerator<object> GetRopeAreaTouch(Area area)
		{
			// Set before the Rope animation plays.
			IsRopeRemoved = true;
			Disable(area);
			yield return Frame.Play("Rope");
			// Rope takes the touched area's position before it is enabled.
			Rope.Position = area.Position;
			Enable(Rope);
			// Initialize registers no completion requirements here, so this explicit call is what
			// completes the close-up.
			this.GetPlugin<CloseupPlugin>().Complete();
		}
		#endregion

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			HoffmanPlateArea.WrongToolUseBBTText = "[46]The clay plate is missing.";
		}
	}
}
