/*
 * Implements a hidden-object scene whose goal is building an aroma lamp from three silhouette
 * items: Candle, Cup and AromaOil. Initialize configures a HiddenObjectPlugin with the silhouette
 * items, the groups of needed items, a combine area and two interactive areas. OnEnter routes each
 * taken item to OnTakeItem, which queues ConstructAromaLampTask to play the lamp animations. Once
 * all three silhouette items are taken, that task enables TakeLampArea; touching it gives the
 * AromaLamp, completes the plugin and exits. Update handles a hover effect and advances tutorial
 * stages. Three protobuf-serialized fields carry progress between sessions.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using MM6.Gameplay;
using ProtoBuf;
using System.Linq;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class A05_Raven_Room_HOS : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_A/A05_Raven_Room_HOS/A05_Raven_Room_HOS.scene";
		}

		public static class Ids
		{
			public const string Id = "A05_Raven_Room_HOS";
			public const string ExitBack = "ExitBack";
			public const string Cup = "Cup";
			public const string AtlasCloseArea = "AtlasCloseArea";
			public const string SettingCombineArea = "SettingCombineArea";
			public const string Setting = "Setting";
			public const string Windmill = "Windmill";
			public const string Pyramid = "Pyramid";
			public const string Stamp = "Stamp";
			public const string Dart_03 = "Dart_03";
			public const string Soap = "Soap";
			public const string Weight_02 = "Weight_02";
			public const string AtlasOpenArea = "AtlasOpenArea";
			public const string TakeLampArea = "TakeLampArea";
			public const string Weight_03 = "Weight_03";
			public const string AromaLamp = "AromaLamp";
			public const string Thimble = "Thimble";
			public const string Motive = "Motive";
			public const string Dart_01 = "Dart_01";
			public const string Dart_02 = "Dart_02";
			public const string Paperweight = "Paperweight";
			public const string Golf_Ball = "Golf_Ball";
			public const string Locket = "Locket";
			public const string Sunglasses = "Sunglasses";
			public const string Flower_01 = "Flower_01";
			public const string Niblick = "Niblick";
			public const string Flute = "Flute";
			public const string Flower_02 = "Flower_02";
			public const string WhippingTop = "WhippingTop";
			public const string Emerald = "Emerald";
			public const string FabricArea = "FabricArea";
			public const string Feather = "Feather";
			public const string Butterfly_02 = "Butterfly_02";
			public const string Compass = "Compass";
			public const string Butterfly_01 = "Butterfly_01";
			public const string Glowworm = "Glowworm";
			public const string Spica = "Spica";
			public const string Pith_Helmet = "Pith_Helmet";
			public const string Candle = "Candle";
			public const string Boomerang = "Boomerang";
			public const string Binocular = "Binocular";
			public const string Hanger = "Hanger";
			public const string Phone = "Phone";
			public const string Weight_01 = "Weight_01";
			public const string Knight = "Knight";
			public const string AromaOil = "AromaOil";
			public const string Coconut = "Coconut";
			public const string Mask_02 = "Mask_02";
			public const string Mask_01 = "Mask_01";
			public const string Clover = "Clover";
		}

		/// <summary>
		/// Counts runs of ConstructAromaLampTask for silhouette items. It must reach exactly 3,
		/// with all three items taken, before the lamp glows and becomes takeable.
		/// </summary>
		[ProtoMember(101)]
		int silhouettesFound;

		/// <summary>
		/// Tutorial stage. It is 0 before the first entry and 1 after OnFirstEnterTask. Update
		/// moves it to 2 once no tutorial runs and FabricArea is enabled, then to 3 under the same
		/// condition for SettingCombineArea.
		/// </summary>
		[ProtoMember(102)]
		int tutorialCounter;

		/// <summary>
		/// Set once the aroma lamp tutorial has been launched, so Update never starts it a second
		/// time; it is serialized with the location.
		/// </summary>
		[ProtoMember(103)]
		bool isSilhouetteItemsTutorialShown;

		ExitArea ExitBack
		{
			get { return this[Ids.ExitBack] as ExitArea; }
		}

		Item Cup
		{
			get { return this[Ids.Cup] as Item; }
		}

		Area AtlasCloseArea
		{
			get { return this[Ids.AtlasCloseArea] as Area; }
		}

		Area SettingCombineArea
		{
			get { return this[Ids.SettingCombineArea] as Area; }
		}

		Item Setting
		{
			get { return this[Ids.Setting] as Item; }
		}

		Item Windmill
		{
			get { return this[Ids.Windmill] as Item; }
		}

		Item Pyramid
		{
			get { return this[Ids.Pyramid] as Item; }
		}

		Item Stamp
		{
			get { return this[Ids.Stamp] as Item; }
		}

		Item Dart_03
		{
			get { return this[Ids.Dart_03] as Item; }
		}

		Item Soap
		{
			get { return this[Ids.Soap] as Item; }
		}

		Item Weight_02
		{
			get { return this[Ids.Weight_02] as Item; }
		}

		Area AtlasOpenArea
		{
			get { return this[Ids.AtlasOpenArea] as Area; }
		}

		Area TakeLampArea
		{
			get { return this[Ids.TakeLampArea] as Area; }
		}

		Item Weight_03
		{
			get { return this[Ids.Weight_03] as Item; }
		}

		/// <summary>
		/// AromaLamp and Emerald are cast to Tool, not Item, so their scene nodes must be Tools or
		/// these return null.
		/// </summary>
		Tool AromaLamp
		{
			get { return this[Ids.AromaLamp] as Tool; }
		}

		Item Thimble
		{
			get { return this[Ids.Thimble] as Item; }
		}

		Item Motive
		{
			get { return this[Ids.Motive] as Item; }
		}

		Item Dart_01
		{
			get { return this[Ids.Dart_01] as Item; }
		}

		Item Dart_02
		{
			get { return this[Ids.Dart_02] as Item; }
		}

		Item Paperweight
		{
			get { return this[Ids.Paperweight] as Item; }
		}

		Item Golf_Ball
		{
			get { return this[Ids.Golf_Ball] as Item; }
		}

		Item Locket
		{
			get { return this[Ids.Locket] as Item; }
		}

		Item Sunglasses
		{
			get { return this[Ids.Sunglasses] as Item; }
		}

		Item Flower_01
		{
			get { return this[Ids.Flower_01] as Item; }
		}

		Item Niblick
		{
			get { return this[Ids.Niblick] as Item; }
		}

		Item Flute
		{
			get { return this[Ids.Flute] as Item; }
		}

		Item Flower_02
		{
			get { return this[Ids.Flower_02] as Item; }
		}

		Item WhippingTop
		{
			get { return this[Ids.WhippingTop] as Item; }
		}

		Tool Emerald
		{
			get { return this[Ids.Emerald] as Tool; }
		}

		Area FabricArea
		{
			get { return this[Ids.FabricArea] as Area; }
		}

		Item Feather
		{
			get { return this[Ids.Feather] as Item; }
		}

		Item Butterfly_02
		{
			get { return this[Ids.Butterfly_02] as Item; }
		}

		Item Compass
		{
			get { return this[Ids.Compass] as Item; }
		}

		Item Butterfly_01
		{
			get { return this[Ids.Butterfly_01] as Item; }
		}

		Item Glowworm
		{
			get { return this[Ids.Glowworm] as Item; }
		}

		Item Spica
		{
			get { return this[Ids.Spica] as Item; }
		}

		Item Pith_Helmet
		{
			get { return this[Ids.Pith_Helmet] as Item; }
		}

		Item Candle
		{
			get { return this[Ids.Candle] as Item; }
		}

		Item Boomerang
		{
			get { return this[Ids.Boomerang] as Item; }
		}

		Item Binocular
		{
			get { return this[Ids.Binocular] as Item; }
		}

		Item Hanger
		{
			get { return this[Ids.Hanger] as Item; }
		}

		Item Phone
		{
			get { return this[Ids.Phone] as Item; }
		}

		Item Weight_01
		{
			get { return this[Ids.Weight_01] as Item; }
		}

		Item Knight
		{
			get { return this[Ids.Knight] as Item; }
		}

		Item AromaOil
		{
			get { return this[Ids.AromaOil] as Item; }
		}

		Item Coconut
		{
			get { return this[Ids.Coconut] as Item; }
		}

		Item Mask_02
		{
			get { return this[Ids.Mask_02] as Item; }
		}

		Item Mask_01
		{
			get { return this[Ids.Mask_01] as Item; }
		}

		Item Clover
		{
			get { return this[Ids.Clover] as Item; }
		}

		public override void Initialize()
		{
			base.Initialize();
			// The lamp pickup stays off until ConstructAromaLampTask enables it after the third
			// silhouette item.
			Disable(TakeLampArea);
			var plugin = new HiddenObjectPlugin();
			// Auto exit is off because TakeLampAreaTouch completes the plugin and calls
			// TryExitBack itself.
			plugin.IsAutoExitOnCompletionEnabled = false;
			plugin.SetSilhouetteItems(Candle, Cup, AromaOil);
			AddPlugin(plugin);
			plugin.RegisterCombine(Setting, SettingCombineArea);
			plugin.SetNecessaries(0, new List<Item>() { Dart_01, Dart_02, Dart_03, Stamp, Soap, Weight_01, Weight_02,Weight_03, Setting });
			plugin.SetNecessary(0, 4, Niblick);
			plugin.SetNecessary(0, 5, Feather);
			// Group 1 holds only AromaLamp, which is taken in TakeLampAreaTouch.
			plugin.SetNecessaries(1, new List<Item>() { AromaLamp });
			// Pairs Feather, Butterfly_02 and Compass with FabricArea and the FabricAni "Open"
			// animation; the second argument is null, so no closing data is given.
			plugin.SetHidden(new Gameplay.LocationPlugins.HiddenObject.InteractiveAreaData(new List<Item>() { Feather,Butterfly_02, Compass }, FabricArea, "FabricAni", "Open"),null);
			// The atlas has both states: the AtlasOpenArea data lists Stamp and Dart_03, and the
			// AtlasCloseArea data lists Pyramid, Weight_02, Soap and Windmill, both on the
			// AtlasAni node.
			plugin.SetHidden(new Gameplay.LocationPlugins.HiddenObject.InteractiveAreaData(new List<Item>() { Stamp, Dart_03 }, AtlasOpenArea,"AtlasAni", "Open"),
					new Gameplay.LocationPlugins.HiddenObject.InteractiveAreaData(new List<Item>() { Pyramid, Weight_02, Soap, Windmill }, AtlasCloseArea,"AtlasAni", "Close"));
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// This is a plain assignment made on every entry, so it replaces any earlier handler
			// instead of adding another.
			GetHOPlugin().ItemTaken = OnTakeItem;
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			// Runs the HO tutorial and moves tutorialCounter from 0 to 1, which starts the stage
			// checks in Update.
			The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.HO);
			tutorialCounter++;
		}

		void OnTakeItem(Item item)
		{
			// The lamp animations wait and yield, so they are queued on Workflow instead of
			// running inside the handler.
			Workflow.Add(ConstructAromaLampTask(item));
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			// Hides FabricArea while the pointer is over Bob01Ani and shows it otherwise, reset
			// every frame.
			if(Frame["Bob01Ani"].IsMouseOver())
			{
				FabricArea.Opacity = 0;
			}
			else
			{
				FabricArea.Opacity = 1;
			}
			if(tutorialCounter == 1)
			{
				if(The.Game.Tutorial.CurrentTutorial == null && FabricArea.Enabled)
				{
					tutorialCounter++;
				}
			}
			// These are sequential ifs, so if both conditions hold in one frame the counter goes
			// from 1 straight to 3.
			if(tutorialCounter == 2)
			{
				if(The.Game.Tutorial.CurrentTutorial == null && SettingCombineArea.Enabled)
				{
					tutorialCounter++;
				}
			}
			// The null checks skip frames where the plugin or its silhouette list is null. The
			// tutorial fires on the first frame any silhouette item is enabled.
			if(isSilhouetteItemsTutorialShown == false && GetHOPlugin() != null && GetHOPlugin().SilhouetteItems != null)
			{
				var silhouetteItemIds = GetHOPlugin().SilhouetteItems;
				// SilhouetteItems holds ids, which is why each one is resolved through this[it].
				if(silhouetteItemIds.Any(it => this[it].Enabled))
				{
					isSilhouetteItemsTutorialShown = true;
					The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.AromaLampHO);
				}
			}
		}
		
		IEnumerator<object> ConstructAromaLampTask(Item item)
		{
			// Items outside the silhouette list do nothing here and do not change
			// silhouettesFound.
			if(GetHOPlugin().SilhouetteItems.Contains(item.Id))
			{
				if(item == Candle)
				{
					yield return 2.0f;
					yield return Frame["LampAni"]["CandleAni"].Play("Start");
				}
				if(item == Cup)
				{
					Frame["CupAni"].Visible = false;
					// If the oil was taken first, the lamp cup switches to its full state before
					// placing, so it arrives already filled.
					if(AromaOil.IsTaken)
					{
						Frame["LampAni"]["CupAni"]["CupAni"].Play("FullPlace");
					}
					yield return 2.0f;
					yield return Frame["LampAni"]["CupAni"].Play("Place");
				}
				if(item == AromaOil)
				{
					// If the cup is already on the lamp, the oil fills it there. Otherwise the oil
					// is shown on the cup still in the scene, and the Cup branch later hides that
					// CupAni.
					if(Cup.IsTaken)
					{
						yield return 2.0f;
						yield return Frame["LampAni"]["CupAni"]["CupAni"].Play("Fill");
					}
					else
					{
						Cup["Oil"].Visible = true;
						yield return 2.0f;
						yield return Frame["CupAni"].Play("Oil");
					}
				}
				// Incremented only after the branch's animation yields return. For example, taking
				// Candle, AromaOil and Cup in that order gives counts 1, 2 and 3, and only the
				// third run satisfies the whole condition.
				silhouettesFound++;
				if(Candle.IsTaken && AromaOil.IsTaken && Cup.IsTaken && silhouettesFound == 3)
				{
					Frame["LampAni"].Play("Glow");
					Enable(TakeLampArea);
				}
			}
		}

		[TouchHandler("TakeLampArea")]
		private void TakeLampAreaTouch(Area area)
		{
			// The area is disabled before anything else. The lamp art is then hidden, AromaLamp is
			// taken, the plugin is completed and the scene is left.
			Disable(area);
			Frame["LampAni"].Visible = false;
			GetHOPlugin().TakeItem(AromaLamp);
			GetHOPlugin().Complete();
			TryExitBack();
		}
		
		[TouchHandler("SettingCombineArea")]
		IEnumerator<object> SettingCombineAreaTouch(Area area)
		{
			// Setting is taken only after its OnCombine animation finishes, and the area is
			// already disabled during that animation.
			Disable(area);
			yield return Setting.Play("OnCombine");
			GetPlugin<HiddenObjectPlugin>().TakeItem(Setting);
		}

		protected override void InitDefaultMusic()
		{
			Music = new LocationMusicData
			{
				TrackName = "HOSMusic",
				IsLooped = true,
				IsExclusive = true
			};
		}
		
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			// Set after the base call, giving SettingCombineArea its own wrong-tool text.
			SettingCombineArea.WrongToolUseBBTText = "[30]The gem is missing.";
		}
	}
}
