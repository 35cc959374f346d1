/*
 * Fills the HUD bar's objects tab with the current location's hidden-object page. It uses regular
 * slots cloned from a prototype, a master slot for master pages, and three silhouette slots laid
 * over completed columns. A unique container can hold the plugin's own OverHUD layout in place of
 * the common one. Slot layout comes from the tab's width at creation, on the first update and on
 * resolution changes; refreshes, showing the tab and location changes redraw each slot from its
 * page group. Clicks ask the lamp to show the group's first untaken item, and while this tab is
 * active the bar stays Full and cannot hide.
 */
using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using MM6.Gameplay.LocationPlugins.HiddenObject;
using MM6.Gameplay.LocationPlugins;
using TabObjects = MM6.Scenes.GameScreen.HUD.Bar.TabObjects;

namespace MM6.Shell.GameScreenHelpers
{
	public class ObjectsTab : Tab
	{
		TabObjects tabScene;
		List<TabObjects.Slot> slots;
		List<TabObjects.SilhouetteSlot> silhouetteSlots;
		TabObjects.SlotMaster masterSlot;
		Lamp lamp;
		Dictionary<Widget, string> captionFormats = new Dictionary<Widget, string> ();

		bool isSlotPositionsRefreshedOnFirstRender;

		public TabObjects Scene { get { return tabScene; } }

		public ObjectsTab (TabObjects tabScene, Lamp lamp) : base (tabScene.It)
		{
			this.tabScene = tabScene;
			this.lamp = lamp;

			// _Slot serves only as a template for clones, and the master slot stays hidden until
			// UpdateAppearance finds a master page.
			tabScene._Slot.Visible = false;
			tabScene._SlotMaster.Visible = false;
			masterSlot = tabScene._SlotMaster;
			CreateSlots ();
			CreateSilhouetteSlots ();

			tabScene.It.Updated += Update;
		}

		public override void RegisterEvents ()
		{
			base.RegisterEvents ();
			The.Application.ResolutionChanged += RefreshSlotsPosition;
		}

		public override void UnregisterEvents ()
		{
			base.UnregisterEvents ();
			The.Application.ResolutionChanged -= RefreshSlotsPosition;
		}

		void CreateSlots ()
		{
			slots = new List<TabObjects.Slot> ();
			var slotWidgetProto = tabScene._Slot.It;
			for (int i = 0; i < HiddenObjectPlugin.ItemsOnPageDefaultCount; i++) {
				// Clones are named Slot00, Slot01 and so on, and each is added next to the
				// prototype; slot is declared inside the loop, so each click handler keeps its own
				// slot.
				var slot = new TabObjects.Slot (slotWidgetProto.DeepCloneSafe<Widget> ());
				slot.It.Id = String.Format ("Slot{0:00}", i);
				slot.Visible = true;
				slotWidgetProto.Parent.PushNode (slot.It);
				slots.Add (slot);
				slot.It.Clicked = () => OnSlotClick (slot.It);
			}
			masterSlot.It.Clicked = () => OnSlotClick (masterSlot.It);
			// silhouetteSlots is still null at this point, which RefreshSlotsPosition allows for.
			RefreshSlotsPosition ();
		}

		void CreateSilhouetteSlots ()
		{
			silhouetteSlots = new List<TabObjects.SilhouetteSlot> ();
			var slotWidgetProto = tabScene._SilhouetteSlot.It;
			for (int i = 0; i < 3; i++) {
				var slot = new TabObjects.SilhouetteSlot (slotWidgetProto.DeepCloneFast<Widget> ());
				slot.It.Id = String.Format ("SilhouetteSlot{0:00}", i);
				slot.Visible = false;
				slotWidgetProto.Parent.PushNode (slot.It);
				silhouetteSlots.Add (slot);
			}
			RefreshSlotsPosition ();
		}

		void Update (float delta)
		{
			if (!isSlotPositionsRefreshedOnFirstRender) {
				isSlotPositionsRefreshedOnFirstRender = true;
				RefreshSlotsPosition ();
			}
		}

		override protected Bar.Position GetRequiredBarPosition ()
		{
			return Bar.Position.Full;
		}

		override protected bool GetIsHiddenStateAllowed ()
		{
			return false;
		}

		public override void OnLocationChanged ()
		{
			base.OnLocationChanged ();
			OnStateRefresh ();
		}

		public override void OnStateRefresh ()
		{
			base.OnStateRefresh ();
			// With a null sender, OnSlotClick resets every selection to idle and clears the
			// scanner.
			OnSlotClick (null);
			UpdateAppearance ();
		}

		public override void Show (bool immediately)
		{
			// Showing the tab again before a hide animation has stopped cancels the pending clear,
			// so the unique container keeps its content.
			tabScene.It.AnimationStopped -= ClearUniqueContainer;
			base.Show (immediately);
			UpdateOverHUD ();
			UpdateAppearance ();
		}

		public void UpdateOverHUD()
		{
		    var hiddenObjectPlugin = The.Game.CurrentLocation.GetHOPlugin ();

		    if (hiddenObjectPlugin.OverHUD != null) {
		        if (hiddenObjectPlugin.OverHUD.Parent != null) {
		            // Unlinking first lets the same OverHUD move into this tab's container from
		            // wherever it is attached.
		            hiddenObjectPlugin.OverHUD.Unlink ();
		        }
		        tabScene._UniqueContainer.It.PushNode (hiddenObjectPlugin.OverHUD);

		        for (int i = 0; i < slots.Count; i++) {
		            // UniqueSlotNN children are matched to page groups by the same two-digit index
		            // as the regular slots.
		            Widget uniqueSlot = tabScene._UniqueContainer.It.TryFind<Widget> (string.Format ("UniqueSlot{0:00}",i));
		            if (uniqueSlot != null)
		            {
		                uniqueSlot.Clicked += () => OnUniqueSlotClick (uniqueSlot);
		            }
		        }
		    }

		    tabScene._UniqueContainer.Visible = hiddenObjectPlugin.OverHUD != null;
		    tabScene._CommonContainer.Visible = hiddenObjectPlugin.OverHUD == null;

		    UpdateAppearance();
		}

		public override void Hide (bool immediately)
		{
			base.Hide (immediately);
			tabScene.It.AnimationStopped -= ClearUniqueContainer;
			// The unique container is emptied only after the hide animation stops, and removing
			// the handler before adding it avoids a second clear.
			tabScene.It.AnimationStopped += ClearUniqueContainer;
		}

		void ClearUniqueContainer ()
		{
			// The handler unsubscribes itself so that the clear runs once per hide.
			tabScene.It.AnimationStopped -= ClearUniqueContainer;
			tabScene._UniqueContainer.It.Nodes.Clear ();
		}

		void OnUniqueSlotClick(Widget sender)
		{
			HiddenObjectPlugin hiddenObjectPlugin = The.Game.CurrentLocation.GetHOPlugin ();
				
		    if (hiddenObjectPlugin != null)
		    {
		        // The last two characters of the id give the group index, so UniqueSlot03 gives 3;
		        // an id that does not end in two digits makes int.Parse throw.
		        int num = int.Parse(sender.Id.Substring(sender.Id.Length - 2));

				if (num < hiddenObjectPlugin.ItemsOnPageCount)
		        {
		            var group = hiddenObjectPlugin.GetPageGroup (num);
		            if (!group.IsTaken)
		            {
						lamp.ShowItemOnScanner (group.GetFirstUntakenItem ());
		            }
		        }
		    }
		}

		void OnSlotClick (Widget sender)
		{
			foreach (var slot in slots)
			{
				slot._SelectGroup.RunAnimationIdle ();
			}
			int index = slots.FindIndex (s => s.It == sender);
			// The master slot stands for page group 0.
			if (index < 0 && sender == masterSlot.It) index = 0;

			if (index >= 0) {
				HiddenObjectPlugin hiddenObjectPlugin = The.Game.CurrentLocation.GetHOPlugin ();
				if (hiddenObjectPlugin != null) {
					var itemGroup = hiddenObjectPlugin.GetPageGroup (index);
					
					// A taken group changes nothing more, so the scanner keeps whatever it showed
					// before.
					if (!itemGroup.IsTaken) {
						slots [index]._SelectGroup.RunAnimationSelect ();
						lamp.ShowItemOnScanner (itemGroup.GetFirstUntakenItem ());
						return;
					}
				}
			} else {
				// This branch runs only when sender matches no slot, as with the null passed by
				// OnStateRefresh.
				lamp.ShowItemOnScanner (null);
			}
		}
			
		void RefreshSlotsPosition ()
		{
			var slotProto = tabScene._Slot.It;
			// Example: a tab width of 800 and a slot width of 200 give startPos.X = (400 - 100) /
			// 2 = 150 and sep = 400 - 150 = 250, so the columns start at x 150, 400 and so on.
			var startPos = new Vector2 ((tabScene.It.Width / 2 - slotProto.Width / 2) / 2, slotProto.Y);
			var sep = tabScene.It.Width / 2 - startPos.X;
			for (int i = 0; i < slots.Count; i++) {
				var slot = slots [i];
				// Slots fill columns from top to bottom: with N items per column, slot i sits in
				// column i / N and row i % N, one slot height apart.
				var col = i / HiddenObjectPlugin.ItemsInColumnDefaultCount;
				var row = i % HiddenObjectPlugin.ItemsInColumnDefaultCount;
				slot.It.Position = startPos + new Vector2 (sep * col, slot.It.Height * row);
			}

			if (silhouetteSlots != null) {
				for (int i = 0; i < silhouetteSlots.Count; i++) {
					var silhouetteSlot = silhouetteSlots [i];
					// Silhouette slot i is placed over column i; only X changes, and Y stays as
					// cloned from the prototype.
					silhouetteSlot.It.X = startPos.X + sep * i;
				}
			}
		}

		void UpdateAppearance ()
		{
			var location = The.Game.CurrentLocation;

			HiddenObjectPlugin hOPlugin = location.GetHOPlugin ();
			if (hOPlugin != null) {
				// On a master page only the master slot is shown, drawn from group 0.
				if (hOPlugin.IsMasterPage ()) {
					masterSlot.Visible = true;
					for (int i = 0; i < slots.Count; i++) {
						slots [i].Visible = false;
					}
					UpdateAppearance_SlotWidgetAppearance (masterSlot.It, hOPlugin.GetPageGroup (0));
					for (int i = 0; i < silhouetteSlots.Count; i++) {
						var silhouetteSlot = silhouetteSlots [i];
						silhouetteSlot.Visible = false;
					}
					return;
				}

				masterSlot.Visible = false;
				for (int i = 0; i < slots.Count; i++) {
					var itemGroup = hOPlugin.GetPageGroup (i);
					UpdateAppearance_SlotAppearance (slots [i].It, itemGroup);
					var uniqueSlot = tabScene._UniqueContainer.It.TryFind<Widget> (string.Format ("UniqueSlot{0:00}",i));
					if (uniqueSlot != null)
					{
						UpdateAppearance_SlotAppearance (uniqueSlot, itemGroup);
					}
				}


				for (int i = 0; i < silhouetteSlots.Count; ++i) {
					var silhouetteSlot = silhouetteSlots[i];

					// A silhouette covers column i once that column is complete and the page has
					// silhouette items, hiding that column's slots, indexes i * N to i * N + N -
					// 1.
					bool inserted = hOPlugin.IsColumnComplete(i) && hOPlugin.SilhouetteItems.Count > 0;
					if (inserted) {
						if (!silhouetteSlot.Visible)
						{
							// The show animation plays only when the slot turns from hidden to
							// visible, not on every refresh.
							silhouetteSlot.RunAnimationShow();
						}

						silhouetteSlot.Visible = true;
						for (int j = 0; j < HiddenObjectPlugin.ItemsInColumnDefaultCount; ++j) {
							slots[j + i * HiddenObjectPlugin.ItemsInColumnDefaultCount].Visible = false;
						}
					} else {
						silhouetteSlot.Visible = false;
					}

					Item silhouetteItem = hOPlugin.GetSilhouetteItem(i);

					var silhouettePrev = silhouetteSlot._Container.It.Nodes.Count > 0? silhouetteSlot._Container.It.Nodes[0] as Item : null;

					if (silhouetteItem == null) {
						silhouetteSlot._Container.It.Nodes.Clear();
					} else {
						if (silhouetteItem.IsTaken) {
							silhouetteSlot.It.Blending = Blending.Multiply;
							silhouetteSlot.It.Shader = ShaderId.ColorMul;
						} else {
							silhouetteSlot.It.Blending = Blending.Multiply;
							silhouetteSlot.It.Shader = ShaderId.White;
						}

						silhouetteSlot._Check.Visible = silhouetteItem.IsTaken;

						// The item is cloned only when its id differs from the one already shown,
						// so the Flight animation is not restarted on each refresh.
						if (silhouettePrev == null || silhouettePrev.Id != silhouetteItem.Id) {
							silhouetteSlot._Container.It.Nodes.Clear();
							var cloned = silhouetteItem.DeepCloneFast<Item>();
							cloned.TryRunAnimation("Flight");
							silhouetteSlot._Container.It.PushNode(cloned);
							cloned.FitToContainer();
						}
					}
				}
			}
		}

		void UpdateAppearance_SlotAppearance (Widget slot, Group group)
		{
			if (group == null) {
				slot.Visible = false;
			} else  {
				slot.Visible = true;
				UpdateAppearance_SlotWidgetAppearance (slot, group);
			}
		}

		void UpdateAppearance_SlotWidgetAppearance (Widget slot, Group group)
		{
			// Taken takes priority over hidden, and hidden over combine; the chosen animation is
			// then advanced by 1000 so it jumps ahead rather than playing out.
			if (group.IsTaken) {
				slot.TryRunAnimation ("Striked");
			} else if (group.IsHidden) {
				slot.TryRunAnimation ("Hidden");
			} else if (group.IsCombine) {
				slot.TryRunAnimation ("Combine");
			} else {
				slot.TryRunAnimation ("Normal");
			}
			slot.AdvanceAnimation (1000f);

			var caption = (slot.TryFind<Widget> ("@Text") ?? slot.TryFind<Widget> ("Text"));
			string format;
			// The caption's first text is stored per widget as its format, because the last line
			// overwrites Text; later calls reuse it, and both the format and the group caption are
			// localized.
			if (!captionFormats.TryGetValue (caption, out format)) {
				format = caption.Text;
				captionFormats [caption] = format;
			}
			caption.Text = String.Format(format.Localize(), group.Caption.Localize());
		}

		public Widget GetItemSlot (string groupId)
		{
			Widget slot = null;
			var location = The.Game.CurrentLocation;
			HiddenObjectPlugin hOPlugin = location.GetHOPlugin ();
			for (int i = 0; i < slots.Count; i++) {
				var itemGroup = hOPlugin.GetPageGroup (i);
				// If several slots share the group id, the last one wins, and no match returns
				// null.
				if (itemGroup != null && itemGroup.Id == groupId) {
					slot = slots [i].It;
				}
			}
			return slot;
		}

		public TabObjects.SilhouetteSlot GetSilhouetteSlot (string id)
		{
			TabObjects.SilhouetteSlot silhouetteSlot = null;

			var location = The.Game.CurrentLocation;
			HiddenObjectPlugin hOPlugin = location.GetHOPlugin ();

			for (int i = 0; i < silhouetteSlots.Count; ++i) {
				var iterSilhouetteSlot = silhouetteSlots [i];
				// The lookup goes by index, so SilhouetteItems needs at least as many entries as
				// silhouetteSlots; the last match is returned, or null if none matches.
				if (hOPlugin.SilhouetteItems [i] == id) {
					silhouetteSlot = iterSilhouetteSlot;
				}
			}
			return silhouetteSlot;
		}
	}
}
