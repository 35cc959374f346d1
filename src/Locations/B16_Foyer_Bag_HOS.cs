/*
 * Runs a hidden-object location in which the player finds items in a bag scene. Initialize
 * attaches a HiddenObjectPlugin and registers four items that must be combined with an area before
 * they count. It also sets up two item groups and two containers that keep items hidden until they
 * are opened. Each combine-area touch handler plays an animation and then gives the item to the
 * plugin through TakeItem. soldiersCounter is the only serialized state shown, and it tracks a
 * four-touch sequence across saves.
 */
using Kumquat;
using ProtoBuf;
using Lime;
using System.Collections.Generic;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	/// <summary>
	/// ProtoContract makes the class serializable by protobuf-net, which stores only fields marked
	/// with ProtoMember, here soldiersCounter.
	/// </summary>
	[ProtoContract]
		public sealed class B16_Foyer_Bag_HOS : Location
	{
		/// <summary>
		/// Holds the scene node names as constants. The accessors below use identical string
		/// literals rather than these constants, so renaming a node in the scene means updating
		/// both places.
		/// </summary>
		public static class Ids
		{
			/// <summary>
			/// Matches the folder and file name returned by GetPath.
			/// </summary>
			public const string Id = "B16_Foyer_Bag_HOS";
			public const string ExitBack = "ExitBack";
			public const string BoxArea = "BoxArea";
			public const string UmbrellaArea = "UmbrellaArea";
			public const string Star = "Star";
			public const string Clover = "Clover";
			public const string Soldiers01 = "Soldiers01";
			public const string ShavingFoamCombineArea = "ShavingFoamCombineArea";
			public const string ShavingFoam = "ShavingFoam";
			public const string Emerald = "Emerald";
			public const string Soldiers04 = "Soldiers04";
			public const string Swab = "Swab";
			public const string Herbarium = "Herbarium";
			public const string Locket = "Locket";
			public const string Soldiers03 = "Soldiers03";
			public const string CoffeMill = "CoffeMill";
			public const string Locomotive = "Locomotive";
			public const string Butterfly = "Butterfly";
			public const string ToySoldiersSetCombineArea = "ToySoldiersSetCombineArea";
			public const string ToySoldiersSet = "ToySoldiersSet";
			public const string Perfume = "Perfume";
			public const string SandGlass = "SandGlass";
			public const string SewingSet = "SewingSet";
			public const string Soldiers02 = "Soldiers02";
			public const string Crystals = "Crystals";
			public const string Fish02 = "Fish02";
			public const string Candy = "Candy";
			public const string Lorgnette = "Lorgnette";
			public const string Heart = "Heart";
			public const string Mask = "Mask";
			public const string Star01 = "Star01";
			public const string Star02 = "Star02";
			public const string Bob = "Bob";
			public const string Head = "Head";
			public const string Bow = "Bow";
			public const string TamOshanterCombineArea = "TamOshanterCombineArea";
			public const string TamOshanter = "TamOshanter";
			public const string Book = "Book";
			public const string Nose = "Nose";
			public const string Bagpipes = "Bagpipes";
			public const string Silver = "Silver";
			public const string Horn = "Horn";
			public const string Flower = "Flower";
			public const string Brooch = "Brooch";
			public const string MilkJug = "MilkJug";
			public const string Balloon = "Balloon";
			public const string Lamp = "Lamp";
			public const string Sedan = "Sedan";
			public const string Cock01 = "Cock01";
			public const string Horse = "Horse";
			public const string Metronome = "Metronome";
			public const string BearFang = "BearFang";
			public const string Rifle = "Rifle";
			public const string Shell = "Shell";
			public const string Candle = "Candle";
			public const string CaneCombineArea = "CaneCombineArea";
			public const string Cane = "Cane";
			public const string Spain = "Spain";
			public const string Rabbit = "Rabbit";
			public const string Cock02 = "Cock02";
			public const string Saber = "Saber";
			public const string Eagle = "Eagle";
			public const string GingerbreadMan = "GingerbreadMan";
			public const string Fish01 = "Fish01";
			public const string Gavel = "Gavel";
		}
		/// <summary>
		/// Counts touches on ToySoldiersSetCombineArea. It starts at 0 for a new location and is
		/// saved under tag 101, which must keep its number for existing saves to restore it.
		/// </summary>
		[ProtoMember (101)]
		int soldiersCounter;
		/// <summary>
		/// Gives the scene resource that the base class loads for this location.
		/// </summary>
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B16_Foyer_Bag_HOS/B16_Foyer_Bag_HOS.scene";
		}
		/// <summary>
		/// Each accessor looks up a scene node by name and casts it with `as`. A missing node, or
		/// one of another type, yields null rather than throwing, and Initialize passes these
		/// values straight to the plugin.
		/// </summary>
		private ExitArea ExitBack
		{
			get { return this["ExitBack"] as ExitArea; }
		}
		private Area BoxArea
		{
			get { return this["BoxArea"] as Area; }
		}
		private Area UmbrellaArea
		{
			get { return this["UmbrellaArea"] as Area; }
		}
		private Item Star
		{
			get { return this["Star"] as Item; }
		}
		private Item Clover
		{
			get { return this["Clover"] as Item; }
		}
		private Tool Soldiers01
		{
			get { return this["Soldiers01"] as Tool; }
		}
		private Area ShavingFoamCombineArea
		{
			get { return this["ShavingFoamCombineArea"] as Area; }
		}
		private Item ShavingFoam
		{
			get { return this["ShavingFoam"] as Item; }
		}
		private Item Emerald
		{
			get { return this["Emerald"] as Item; }
		}
		private Tool Soldiers04
		{
			get { return this["Soldiers04"] as Tool; }
		}
		private Tool Swab
		{
			get { return this["Swab"] as Tool; }
		}
		private Item Herbarium
		{
			get { return this["Herbarium"] as Item; }
		}
		private Item Locket
		{
			get { return this["Locket"] as Item; }
		}
		private Tool Soldiers03
		{
			get { return this["Soldiers03"] as Tool; }
		}
		private Item CoffeMill
		{
			get { return this["CoffeMill"] as Item; }
		}
		private Item Locomotive
		{
			get { return this["Locomotive"] as Item; }
		}
		private Item Butterfly
		{
			get { return this["Butterfly"] as Item; }
		}
		private Area ToySoldiersSetCombineArea
		{
			get { return this["ToySoldiersSetCombineArea"] as Area; }
		}
		private Item ToySoldiersSet
		{
			get { return this["ToySoldiersSet"] as Item; }
		}
		private Item Perfume
		{
			get { return this["Perfume"] as Item; }
		}
		private Item SandGlass
		{
			get { return this["SandGlass"] as Item; }
		}
		private Tool SewingSet
		{
			get { return this["SewingSet"] as Tool; }
		}
		private Tool Soldiers02
		{
			get { return this["Soldiers02"] as Tool; }
		}
		private Item Crystals
		{
			get { return this["Crystals"] as Item; }
		}
		private Item Fish02
		{
			get { return this["Fish02"] as Item; }
		}
		private Item Candy
		{
			get { return this["Candy"] as Item; }
		}
		private Item Lorgnette
		{
			get { return this["Lorgnette"] as Item; }
		}
		private Item Heart
		{
			get { return this["Heart"] as Item; }
		}
		private Item Mask
		{
			get { return this["Mask"] as Item; }
		}
		private Item Star01
		{
			get { return this["Star01"] as Item; }
		}
		private Item Star02
		{
			get { return this["Star02"] as Item; }
		}
		private Tool Bob
		{
			get { return this["Bob"] as Tool; }
		}
		private Tool Head
		{
			get { return this["Head"] as Tool; }
		}
		private Item Bow
		{
			get { return this["Bow"] as Item; }
		}
		private Area TamOshanterCombineArea
		{
			get { return this["TamOshanterCombineArea"] as Area; }
		}
		private Item TamOshanter
		{
			get { return this["TamOshanter"] as Item; }
		}
		private Item Book
		{
			get { return this["Book"] as Item; }
		}
		private Item Nose
		{
			get { return this["Nose"] as Item; }
		}
		private Item Bagpipes
		{
			get { return this["Bagpipes"] as Item; }
		}
		private Item Silver
		{
			get { return this["Silver"] as Item; }
		}
		private Item Horn
		{
			get { return this["Horn"] as Item; }
		}
		private Item Flower
		{
			get { return this["Flower"] as Item; }
		}
		private Item Brooch
		{
			get { return this["Brooch"] as Item; }
		}
		private Item MilkJug
		{
			get { return this["MilkJug"] as Item; }
		}
		private Item Balloon
		{
			get { return this["Balloon"] as Item; }
		}
		private Item Lamp
		{
			get { return this["Lamp"] as Item; }
		}
		private Item Sedan
		{
			get { return this["Sedan"] as Item; }
		}
		private Item Cock01
		{
			get { return this["Cock01"] as Item; }
		}
		private Item Horse
		{
			get { return this["Horse"] as Item; }
		}
		private Item Metronome
		{
			get { return this["Metronome"] as Item; }
		}
		private Item BearFang
		{
			get { return this["BearFang"] as Item; }
		}
		private Item Rifle
		{
			get { return this["Rifle"] as Item; }
		}
		private Item Shell
		{
			get { return this["Shell"] as Item; }
		}
		private Item Candle
		{
			get { return this["Candle"] as Item; }
		}
		private Area CaneCombineArea
		{
			get { return this["CaneCombineArea"] as Area; }
		}
		private Item Cane
		{
			get { return this["Cane"] as Item; }
		}
		private Item Spain
		{
			get { return this["Spain"] as Item; }
		}
		private Item Rabbit
		{
			get { return this["Rabbit"] as Item; }
		}
		private Item Cock02
		{
			get { return this["Cock02"] as Item; }
		}
		private Item Saber
		{
			get { return this["Saber"] as Item; }
		}
		private Item Eagle
		{
			get { return this["Eagle"] as Item; }
		}
		private Item GingerbreadMan
		{
			get { return this["GingerbreadMan"] as Item; }
		}
		private Item Fish01
		{
			get { return this["Fish01"] as Item; }
		}
		private Item Gavel
		{
			get { return this["Gavel"] as Item; }
		}
		public override void Initialize()
		{
			// Runs before the plugin setup so the base location state exists when AddPlugin and
			// the node accessors are used.
			base.Initialize();
			var hidden = new HiddenObjectPlugin();
			AddPlugin(hidden);
			// Pairs each combinable item with the area whose touch handler below finishes the
			// combine and takes the item.
			hidden.RegisterCombine(TamOshanter, TamOshanterCombineArea);
			hidden.RegisterCombine(ToySoldiersSet, ToySoldiersSetCombineArea);
			hidden.RegisterCombine(ShavingFoam, ShavingFoamCombineArea);
			hidden.RegisterCombine(Cane, CaneCombineArea);
			// Group 0 lists five items. Bagpipes is the only one in it without a combine area.
			hidden.SetNecessaries(0, new List<Item> { Bagpipes, TamOshanter, ToySoldiersSet, ShavingFoam, Cane });
			// Each of the four combinable items gets its own number in group 0 (2, 4, 6 and 10).
			// Bagpipes gets no such call.
			hidden.SetNecessary(0, 2, TamOshanter);
			hidden.SetNecessary(0, 4, ToySoldiersSet);
			hidden.SetNecessary(0, 6, ShavingFoam);
			hidden.SetNecessary(0, 10, Cane);
			// Group 1 holds a single item.
			hidden.SetNecessaries(1, new List<Item> { SewingSet });
			// Ties every item inside the BoxAni container to BoxArea. "BoxAni" and "Open" name the
			// node and the animation used when the area is opened.
			hidden.SetHidden(new Gameplay.LocationPlugins.HiddenObject.InteractiveAreaData(Utils.GetItemsInContainer(Frame["BoxAni"]), BoxArea, "BoxAni", "Open"));
			// Builds the umbrella's item list from its container and then appends Locket, which is
			// not inside HiddenByUmbrella. Locket is therefore hidden and revealed together with
			// those items.
			var list = Utils.GetItemsInContainer(Frame["HiddenByUmbrella"]);
			list.Add(Locket);
			hidden.SetHidden(new Gameplay.LocationPlugins.HiddenObject.InteractiveAreaData(list, UmbrellaArea, "UmbrellaAni", "Open"));
		}
		[TouchHandler("TamOshanterCombineArea")]
		IEnumerator<object> TamOshanterCombineAreaTouch(Area area)
		{
			// Disabling the area before the animation means a second touch cannot start the
			// combine again while it plays. TakeItem runs only after the OnCombine animation
			// completes.
			Disable(area);
			yield return TamOshanter.Play("OnCombine");
			GetPlugin<HiddenObjectPlugin>().TakeItem(TamOshanter);
		}
		[TouchHandler("ToySoldiersSetCombineArea")]
		IEnumerator<object> ToySoldiersSetCombineAreaTouch(Area area)
		{
			// Example: touches one to three play Soldiers01, Soldiers02 and Soldiers03 and leave
			// the area enabled. The fourth touch disables the area, plays Soldiers04 and then
			// takes the set. The {0:00} format pads the counter to two digits so it matches these
			// animation names.
			soldiersCounter++;
			// Disabling the area before the yield on the fourth touch stops any fifth touch from
			// reaching the handler.
			if (soldiersCounter == 4) {
				Disable(area);
			}
			yield return Frame["SoldiersAni"].Play("Soldiers{0:00}", soldiersCounter);
			if (soldiersCounter == 4) {
				GetPlugin<HiddenObjectPlugin>().TakeItem(ToySoldiersSet);
			}
		}
		[TouchHandler("ShavingFoamCombineArea")]
		IEnumerator<object> ShavingFoamCombineAreaTouch(Area area)
		{
			// Same order as the other combine handlers: disable, animate, then take.
			Disable(area);
			yield return ShavingFoam.Play("OnCombine");
			GetPlugin<HiddenObjectPlugin>().TakeItem(ShavingFoam);
		}
		[TouchHandler("CaneCombineArea")]
		IEnumerator<object> CaneCombineAreaTouch(Area area)
		{
			Disable(area);
			yield return Cane.Play("OnCombine");
			GetPlugin<HiddenObjectPlugin>().TakeItem(Cane);
		}
		protected override void InitDefaultMusic()
		{
				// Looped, exclusive track for the duration of the location.
				Music = new LocationMusicData {
					TrackName = "HOSMusic",
					IsLooped = true,
					IsExclusive = true,
				};
		}
	}
}
