/*
 * Statue close-up with a two-step chain. RemoveRibbonArea plays Ribbon and enables TakeGloveArea.
 * That area plays Glove, shows SantaGlove at its own position and passes it to
 * BehaviourPlugin.TakeTool. Initialize disables both the glove and TakeGloveArea, so the ribbon
 * has to go first.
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
	public sealed class B04b_Wharf_Statue2_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04b_Wharf_Statue2_CU/B04b_Wharf_Statue2_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04b_Wharf_Statue2_CU";
			public const string TakeGloveArea = "TakeGloveArea";
			public const string RemoveRibbonArea = "RemoveRibbonArea";
			public const string SantaGlove = "SantaGlove";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Area TakeGloveArea { get { return this["TakeGloveArea"] as Area; }}
		private Area RemoveRibbonArea { get { return this["RemoveRibbonArea"] as Area; }}
		private Tool SantaGlove { get { return this["SantaGlove"] as Tool; }}
		private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; }}
		private Area CU { get { return this["CU"] as Area; }}
		private ExitArea Exit { get { return this["Exit"] as ExitArea; }}

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			// Lists only SantaGlove, the tool granted in TakeGloveAreaTouch.
			closeupPlugin.AddCompletionRequirements("SantaGlove");
			AddPlugin(closeupPlugin);
			Disable(SantaGlove);
			Disable(TakeGloveArea);
		}

		#region Handlers
		[TouchHandler(Ids.RemoveRibbonArea)]
		IEnumerator<object> RemoveRibbonAreaTouch(Area area)
		{
			Disable(area);
			// The glove area is enabled only after the Ribbon animation has been yielded.
			yield return Frame.Play("Ribbon");
			Enable(TakeGloveArea);
		}

		[TouchHandler(Ids.TakeGloveArea)]
		IEnumerator<object> TakeGloveAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame.Play("Glove");
			// The glove is made visible, placed at the touched area and enabled before TakeTool
			// receives it.
			SantaGlove.Visible = true;
			SantaGlove.Position = area.Position;
			Enable(SantaGlove);
			this.GetPlugin<BehaviourPlugin>().TakeTool(SantaGlove);
		}
		#endregion
	}
}
