/*
 * Runs an interactive hidden-object scene in which found tools are used on areas in a fixed chain
 * that ends with taking the vane. Initialize registers the first tools with InteractiveHOPlugin,
 * ties items to areas with HideBy, and hides or disables everything that appears later. Each touch
 * handler disables its area, unregisters the tool it uses up, awaits a frame animation, then
 * registers tools or enables areas for the next step. Protobuf-saved flags hold tutorial progress
 * and whether the barrel and watering-can steps, which both need the hammer, have happened. Taking
 * the vane marks the location complete and exits.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B02_Yard_Trash_IHOS : Gameplay.Location
	{
		/// <summary>
		/// String keys for this[...] lookups and for tool registration; each item, tool and area
		/// property below reads its node through one of them.
		/// </summary>
		public static class Ids
		{
			// ReSharper disable InconsistentNaming
			public const string Id = "B02_Yard_Trash_IHOS";
			public const string ExitBack = "ExitBack";
			public const string MakeHammerArea = "MakeHammerArea";
			public const string WateringCanArea = "WateringCanArea";
			public const string TakeNailDrawerArea = "TakeNailDrawerArea";
			public const string SharpKnightArea = "SharpKnightArea";
			public const string CutBasketArea = "CutBasketArea";
			public const string TakeHammerStickArea = "TakeHammerStickArea";
			public const string TakeCorkscrewArea = "TakeCorkscrewArea";
			public const string UseCorkscrewArea = "UseCorkscrewArea";
			public const string SandArea = "SandArea";
			public const string BarrelArea = "BarrelArea";
			public const string HeyArea = "HeyArea";
			public const string TakeFlintArea = "TakeFlintArea";
			public const string TakeBluntKnightArea = "TakeBluntKnightArea";
			public const string Clover = "Clover";
			public const string NailDrawer = "NailDrawer";
			public const string SharpenedKnife = "SharpenedKnife";
			public const string Hammer = "Hammer";
			public const string WateringCan = "WateringCan";
			public const string Corkscrew = "Corkscrew";
			public const string HammerStick = "HammerStick";
			public const string Nailz = "Nailz";
			public const string Flint = "Flint";
			public const string Sieve = "Sieve";
			public const string BluntKnife = "BluntKnife";
			public const string Vane = "Vane";
			public const string WateringCanHandle = "WateringCanHandle";
			// ReSharper restore InconsistentNaming
		}

		/// <summary>
		/// The ProtoMember numbers are the saved-game field keys, so changing one breaks loading of
		/// existing saves.
		/// </summary>
		[ProtoMember(101)]
		public bool IsComplete;
		[ProtoMember(102)]
		private bool isFirstTutorialShown;
		[ProtoMember(103)]
		private bool isIvyTutorialShown;
		[ProtoMember(104)]
		private bool isUseCorkscrewTutorialShown;
		/// <summary>
		/// Set once the nail drawer pulls the nails; until then a hammer on the barrel fails.
		/// </summary>
		[ProtoMember(105)]
		private bool wereNailsRemoved;
		/// <summary>
		/// Whichever of the barrel and watering-can hammer steps runs second unregisters the
		/// hammer, and the first hands it back to the inventory.
		/// </summary>
		[ProtoMember(106)]
		private bool wereBarrelBroken;
		[ProtoMember(107)]
		private bool wereNailzInserted;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B02_Yard_Trash_IHOS/B02_Yard_Trash_IHOS.scene";
		}

		/// <summary>
		/// Each property looks its node up again on every access and is null if the node is missing
		/// or has another type.
		/// </summary>
		ExitArea ExitBack => this[Ids.ExitBack] as ExitArea;
		Area MakeHammerArea => this[Ids.MakeHammerArea] as Area;
		Area WateringCanArea => this[Ids.WateringCanArea] as Area;
		Area TakeNailDrawerArea => this[Ids.TakeNailDrawerArea] as Area;
		Area SharpKnightArea => this[Ids.SharpKnightArea] as Area;
		Area CutBasketArea => this[Ids.CutBasketArea] as Area;
		Area TakeHammerStickArea => this[Ids.TakeHammerStickArea] as Area;
		Area TakeCorkscrewArea => this[Ids.TakeCorkscrewArea] as Area;
		Area UseCorkscrewArea => this[Ids.UseCorkscrewArea] as Area;
		Area SandArea => this[Ids.SandArea] as Area;
		Area BarrelArea => this[Ids.BarrelArea] as Area;
		Area HeyArea => this[Ids.HeyArea] as Area;
		Area TakeFlintArea => this[Ids.TakeFlintArea] as Area;
		Area TakeBluntKnightArea => this[Ids.TakeBluntKnightArea] as Area;
		Item Clover => this[Ids.Clover] as Item;
		Tool NailDrawer => this[Ids.NailDrawer] as Tool;
		Tool SharpenedKnife => this[Ids.SharpenedKnife] as Tool;
		Tool Hammer => this[Ids.Hammer] as Tool;
		Tool WateringCan => this[Ids.WateringCan] as Tool;
		Tool Corkscrew => this[Ids.Corkscrew] as Tool;
		Tool HammerStick => this[Ids.HammerStick] as Tool;
		Tool Nailz => this[Ids.Nailz] as Tool;
		Tool Flint => this[Ids.Flint] as Tool;
		Tool Sieve => this[Ids.Sieve] as Tool;
		Tool BluntKnife => this[Ids.BluntKnife] as Tool;
		Tool Vane => this[Ids.Vane] as Tool;
		Tool WateringCanHandle => this[Ids.WateringCanHandle] as Tool;

		public override void Initialize()
		{
			base.Initialize();

			var ihop = new Gameplay.LocationPlugins.InteractiveHOPlugin();
			// Only these tools are usable at start; later tools are registered by the handlers as
			// their step is unlocked.
			ihop.RegisterTools(Ids.BluntKnife, Ids.SharpenedKnife, Ids.Corkscrew, Ids.HammerStick,
				Ids.WateringCanHandle, Ids.WateringCan);
			ihop.HideBy(Corkscrew, TakeCorkscrewArea);
			ihop.HideBy(BluntKnife, TakeBluntKnightArea);
			ihop.HideBy(SharpenedKnife, SharpKnightArea);
			ihop.HideBy(HammerStick, TakeHammerStickArea);
			ihop.HideBy(Hammer, MakeHammerArea);
			ihop.HideBy(NailDrawer, TakeNailDrawerArea);
			ihop.HideBy(Sieve, BarrelArea);
			ihop.HideBy(Flint, SandArea);
			ihop.HideBy(Vane, HeyArea);
			AddPlugin(ihop);

			// These stay hidden until FakeTake shows them at the area where they are "found".
			Corkscrew.Visible = false;
			Hammer.Visible = false;
			HammerStick.Visible = false;
			Flint.Visible = false;

			// Disabled items and areas are enabled by handlers later, such as Sieve after the
			// barrel breaks and Vane after the fire is put out.
			Disable(Corkscrew, BluntKnife, SharpenedKnife,
				NailDrawer, Nailz, HammerStick, Hammer, Sieve, Flint, Vane, WateringCan);
			Disable(TakeNailDrawerArea, TakeHammerStickArea, TakeFlintArea);
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			// The flag is set after the base task, so Update cannot start the second tutorial
			// before the first has been run.
			yield return base.OnFirstEnterTask();
			isFirstTutorialShown = true;
			The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.InteractiveHO01);
		}

		protected override void Update(float delta)
		{
			base.Update(delta);

			// The second tutorial waits until no tutorial is running, so it follows the first once
			// that one closes.
			if (isFirstTutorialShown && !isIvyTutorialShown && The.Game.Tutorial.CurrentTutorial == null) {
				isIvyTutorialShown = true;
				The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.InteractiveHO02);
			}

			// The literal equals Ids.Corkscrew; this tutorial runs once, the first update after
			// the corkscrew is in the inventory.
			if (!isUseCorkscrewTutorialShown && The.Game.Inventory.ToolNames.Contains("Corkscrew")) {
				isUseCorkscrewTutorialShown = true;
				The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.InteractiveHO04);
			}
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			// Taking the vane is the last step; the next state refresh marks completion and leaves
			// the scene.
			if (Vane.IsTaken) {
				IsComplete = true;
				TryExitBack();
			}
		}

		/// <summary>
		/// Shows the tool at the area's position converted into the tool parent's coordinates, then
		/// gives it to BehaviourPlugin.TakeTool, so it seems to be picked up from that spot.
		/// </summary>
		void FakeTake(Tool tool, Area takeArea)
		{
			tool.Visible = true;
			tool.Position = takeArea.CalcPositionInSpaceOf(tool.Parent.AsWidget);
			Enable(tool);
			GetPlugin<Gameplay.LocationPlugins.BehaviourPlugin>().TakeTool(tool);
		}

		[TouchHandler("TakeBluntKnightArea")]
		IEnumerator<object> TakeBluntKnightTouch(Area area)
		{
			Disable(area);
			yield return Frame["BluntKnifeAni"].Play("Take");
			FakeTake(BluntKnife, area);
		}

		[TouchHandler("SharpKnightArea")]
		IEnumerator<object> SharpKnightAreaTouch(Area area)
		{
			Disable(area);
			// The blunt knife is used up here, so it is no longer offered as a tool.
			GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>().UnregisterTools(Ids.BluntKnife);
			yield return Frame["SharpenStoneAni"].Play("Start");
			FakeTake(SharpenedKnife, area);
		}

		[TouchHandler("CutBasketArea")]
		IEnumerator<object> CutBasketAreaTouch(Area area)
		{
			Disable(area);
			var ihop = GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>();
			ihop.UnregisterTools(Ids.SharpenedKnife);
			yield return Frame["BasketAni"].Play("Cut");
			// The nail drawer becomes usable and takeable only after the basket is cut open; the
			// HUD tab is refreshed to show the new tool.
			ihop.RegisterTools(Ids.NailDrawer);
			The.GameScreen.HUD.Bar.InteractiveHOTab.OnStateRefresh();
			Enable(TakeNailDrawerArea);
		}

		[TouchWrongHandler("CutBasketArea")]
		IEnumerator<object> CutBasketAreaWrongTouch(Area area, Tool tool)
		{
			// A touch with no tool shows no message; only the blunt knife gets its own hint.
			if (tool != null) {
				if (tool.Id == Ids.BluntKnife) {
					BBT("[460]The knife is not sharp enough to cut the rope.");
				} else {
					BBT("[11]This just won't work.");
				}
			}
			yield return 0;
		}

		[TouchHandler("TakeNailDrawerArea")]
		IEnumerator<object> TakeNailDrawerAreaTouch(Area area)
		{
			Disable(area);
			Frame["NailDrawerAni"].Visible = false;
			FakeTake(NailDrawer, area);
			GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>().RegisterTools(Ids.Nailz);
			The.GameScreen.HUD.Bar.InteractiveHOTab.OnStateRefresh();
			// A pause of 1f before the basket closes, after the drawer has already been taken.
			yield return 1f;
			yield return Frame["BasketAni"].Play("Close");
			yield return 0;
		}

		[TouchHandler("TakeCorkscrewArea")]
		IEnumerator<object> TakeCorkscrewAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["CorkScrewAni"].Play("Cork");
			FakeTake(Corkscrew, area);
			yield return Frame["CorkScrewAni"].Play("Close");
		}

		[TouchHandler("UseCorkscrewArea")]
		IEnumerator<object> UseCorkscrewAreaTouch(Area area)
		{
			Disable(area);
			var ihop = GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>();
			ihop.UnregisterTools(Ids.Corkscrew);
			yield return Frame["CorkAni"].Play("Open");
			Enable(TakeHammerStickArea);
			// Not awaited, so this animation keeps playing while the hammer is registered and the
			// HUD refreshes.
			Frame["CorkAni"].Play("Continue");
			ihop.RegisterTools(Ids.Hammer);
			The.GameScreen.HUD.Bar.InteractiveHOTab.OnStateRefresh();
		}

		[TouchHandler("TakeHammerStickArea")]
		void TakeHammerStickAreaTouch(Area area)
		{
			Disable(area);
			Frame["CorkAni"].Play("TakeHammerStick");
			FakeTake(HammerStick, area);
		}

		[TouchHandler("MakeHammerArea")]
		IEnumerator<object> MakeHammerAreaTouch(Area area)
		{
			Disable(area);
			// The stick is consumed to make the hammer; its area was disabled in Initialize until
			// the jar is opened.
			GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>().UnregisterTools(Ids.HammerStick);
			yield return Frame["HammerAni"].Play("Start");
			FakeTake(Hammer, area);
		}

		[TouchHandler("BarrelArea")]
		IEnumerator<object> BarrelAreaTouch(Area area, Tool tool)
		{
			// Every branch below except a successful hammer hit enables the area again, so the
			// player can retry or come back with the hammer.
			Disable(area);
			var ihop = GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>();
			if (tool.Id == Ids.Hammer) {
				// Trace: barrel first with nails removed and wereNailzInserted false keeps the
				// hammer registered and adds it back to the inventory; the later watering-can
				// hammer step then finds wereBarrelBroken true and unregisters it.
				if (wereNailsRemoved) {
					if (wereNailzInserted) {
						ihop.UnregisterTools(Ids.Hammer);
					}
					yield return Frame["BarrelSieveAni"].Play("Barrel");
					if (!wereNailzInserted) {
						The.Game.Inventory.Add(Ids.Hammer);
					}
					Enable(Sieve);
					Frame["BarrelSieveAni"].Play("BarrelContinue");
					wereBarrelBroken = true;
					ihop.RegisterTools(Ids.Sieve, Ids.Flint, Ids.Vane);
					The.GameScreen.HUD.Bar.InteractiveHOTab.OnStateRefresh();
				} else {
					// Hitting before the nails are out fails; the hammer goes back to the
					// inventory and the barrel stays usable.
					yield return Frame["BarrelSieveAni"].Play("Fail");
					BBT("[107]Why it does not work ???");
					The.Game.Inventory.Add(Ids.Hammer);
					Enable(BarrelArea);
				}
			}
			if (tool.Id == Ids.NailDrawer) {
				ihop.UnregisterTools(Ids.NailDrawer);
				yield return Frame["NailAni"].Play("Start");
				// The pulled nails are taken at the barrel area; they are used on the watering
				// can, and the barrel is enabled for the hammer.
				FakeTake(Nailz, area);
				wereNailsRemoved = true;
				Enable(BarrelArea);
			}
		}

		[TouchHandler("WateringCanArea")]
		IEnumerator<object> WateringCanAreaTouch(Area area)
		{
			Disable(area);
			var ihop = GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>();
			// RequiredToolsString is the step counter: handle, then Nailz, then Hammer, then null,
			// after which a touch takes the finished can.
			if (area.RequiredToolsString == Ids.WateringCanHandle) {
				ihop.UnregisterTools(Ids.WateringCanHandle);
				yield return Frame["WateringCanAni"].Play("Can");
				// After the handle goes on, a wrong tool shows the unfixed-handle text instead of
				// the no-handle one.
				area.WrongToolUseBBTText = "[461]The handle is not fixed.";
				area.RequiredToolsString = Ids.Nailz;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.Nailz) {
				ihop.UnregisterTools(Ids.Nailz);
				yield return Frame["WateringCanAni"].Play("Nailz");
				area.RequiredToolsString = Ids.Hammer;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.Hammer) {
				if (wereBarrelBroken) {
					ihop.UnregisterTools(Ids.Hammer);
				}
				yield return Frame["WateringCanAni"].Play("Hammer");
				if (!wereBarrelBroken) {
					The.Game.Inventory.Add(Ids.Hammer);
				}
				// With no required tool and a Grab cursor, the next touch falls into the
				// empty-string branch and takes the can.
				area.RequiredToolsString = null;
				area.CursorName = "Grab";
				wereNailzInserted = true;
				Enable(area);
			} else if (string.IsNullOrEmpty(area.RequiredToolsString)) {
				Frame["WateringCanAni"].Visible = false;
				FakeTake(WateringCan, area);
			}
		}

		[TouchHandler("SandArea")]
		IEnumerator<object> SandAreaTouch(Area area)
		{
			Disable(area);
			GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>().UnregisterTools(Ids.Sieve);
			yield return Frame["BarrelSieveAni"].Play("Sieve");
			yield return Frame["BarrelSieveAni"].Play("Shake");
			Frame["BarrelSieveAni"]["Sieve"].Visible = false;
			// The flint is placed at TakeFlintArea, not at the sand, so it appears where it is
			// taken from.
			FakeTake(Flint, TakeFlintArea);
		}

		[TouchHandler("HeyArea")]
		IEnumerator<object> HeyAreaTouch(Area area)
		{
			Disable(area);
			var ihop = GetPlugin<Gameplay.LocationPlugins.InteractiveHOPlugin>();
			// First the flint lights the hay, then the area waits for the watering can; putting
			// the fire out enables the vane.
			if (area.RequiredToolsString == Ids.Flint) {
				ihop.UnregisterTools(Ids.Flint);
				// The whole frame's Fire animation is awaited, then ContinueFire runs without
				// waiting.
				yield return Frame.Play("Fire");
				Frame.Play("ContinueFire");
				area.RequiredToolsString = Ids.WateringCan;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.WateringCan) {
				ihop.UnregisterTools(Ids.WateringCan);
				yield return Frame.Play("Extinguisher");
				Enable(Vane);
			}
		}

		/// <summary>
		/// Texts shown when a wrong tool is used; the bracketed prefix is part of each string.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			MakeHammerArea.WrongToolUseBBTText = "[34]The hammer is incomplete.";
			WateringCanArea.WrongToolUseBBTText = "[35]I can't take it without a handle.";
			SharpKnightArea.WrongToolUseBBTText = "[36]Requires knife to sharp it.";
			CutBasketArea.WrongToolUseBBTText = "[37]How can I open this basket?";
			UseCorkscrewArea.WrongToolUseBBTText = "[38]What can be inside this jar?";
			SandArea.WrongToolUseBBTText = "[39]I don't want to get inside this pile of sand.";
			BarrelArea.WrongToolUseBBTText = "[40]The metal rings sit tight.";
			HeyArea.WrongToolUseBBTText = "[41]The needle in the hay is what I need.";
		}

		protected override void InitDefaultMusic()
		{
			// Looped, exclusive music track for this scene.
			Music = new Gameplay.LocationMusicData {
				TrackName = "HOSMusic",
				IsLooped = true,
				IsExclusive = true
			};
		}
	}
}
