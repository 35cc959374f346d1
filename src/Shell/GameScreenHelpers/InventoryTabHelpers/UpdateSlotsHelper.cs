/*
 * Keeps the inventory tab's slot widgets in step with the game inventory plus the tools still
 * being waited for. RefreshSlots groups tool ids by their warehouse GroupId and drops slots whose
 * group has disappeared. It then clones the slot origin widget for each new group and rewrites
 * each slot's count text and visibility, and the plus buttons come last. Slots are matched to
 * groups only by group id. A slot that is vacant or waiting for a tool is kept even after its
 * group is gone. New slot widgets take their ids from one static counter shared by all calls.
 */
using System.Collections.Generic;
using System.Linq;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using static MM6.Scenes.GameScreen.HUD.Bar.TabInventory;
using Sugar;

namespace MM6.Shell.GameScreenHelpers.InventoryTabHelpers
{
	public static class UpdateSlotsHelper
	{
		public static void RefreshSlots (List<Slot> slots, SlotOrigin slotOrigin, List<Tool> toolsToWait)
		{
			var toolGroups = PrepareToolGroups (toolsToWait);

			// Both lists are taken from the slots as they stand before any removal or addition, so
			// a group cannot appear in both.
			List<string> groupsToRemove = GetGroupsToRemove (slots, toolGroups);
			List<ToolGroup> groupsToAdd = GetGroupsToAdd (slots, toolGroups);

			RemoveSlots (slots, groupsToRemove);
			AddNewSlots (slots, groupsToAdd, slotOrigin);

			for (int i = 0; i < slots.Count; i++) {
				// This is null when a vacant or waiting slot outlived its group; its text and
				// group are then left untouched, and only the visibility below changes.
				ToolGroup actualToolGroup = toolGroups.Find (tg => tg.Id == slots [i].ToolGroup.Id);
				if (actualToolGroup != null) {
					int actualToolsCountInGroup = GetActualToolsCountInGroup (actualToolGroup, toolsToWait);
					// Waited tools are counted in the group but not as owned. For example, a group
					// with tools A, B and a waited C shows "2/" followed by TotalToolsInGroup.
					slots [i].SlotPrototype._Text.It.Text = "{0}/{1}".Format (actualToolsCountInGroup, actualToolGroup.TotalToolsInGroup);
					// This marks the slot as waiting only when the group's single tool is the one
					// being waited for. It is never reset to false here.
					if (toolsToWait.Find (t => t.GroupId == actualToolGroup.Id) != null && actualToolGroup.Tools.Count == 1) {
						slots [i].IsWaitingFor = true;
					}
					slots [i].ToolGroup = actualToolGroup;
				}
				// A group with TotalToolsInGroup of 1 or less hides the counter, and so does a
				// missing group.
				bool isNotVisible = actualToolGroup == null || actualToolGroup.TotalToolsInGroup <= 1;
				int toolCount = 1;
				if (actualToolGroup != null) {
					toolCount = actualToolGroup.Tools.Count;
				}
				bool isLastInSlotRequestToolState = slots [i].IsWaitingFor || slots [i].IsVacant;
				// A slot that is waiting or vacant shows its counter only when it holds more than
				// one tool; any other slot shows it whenever the group total exceeds one.
				slots [i].SlotPrototype._Text.Visible = isNotVisible ? false : toolCount > 1 || !isLastInSlotRequestToolState;
				slots [i].SlotPrototype._TextShadow.Visible = slots [i].SlotPrototype._Text.Visible;
				// The container stays visible for an ordinary slot. A waiting or vacant slot keeps
				// it only under the same multi-tool rule that applies to the counter.
				slots [i].SlotPrototype._Container.Visible = !isLastInSlotRequestToolState || (isNotVisible ? false : toolCount > 1);
			}
			UpdatePlusButtons (slots);
		}

		/// <summary>
		/// The result is the group's tool count less every member whose id matches a waited tool,
		/// which PrepareToolGroups appended to the same list.
		/// </summary>
		private static int GetActualToolsCountInGroup (ToolGroup actualToolGroup, List<Tool> toolsToWait)
		{
			int count = actualToolGroup.Tools.Count;
			foreach (string t in actualToolGroup.Tools) {
				if (toolsToWait.Find ((Tool ttw) => ttw.Id == t) != null)
					count--;
			}
			return count;
		}

		/// <summary>
		/// Groups are listed in first-seen order: inventory items first, then waited tools, whose
		/// ids are appended into the same group lists.
		/// </summary>
		private static List<ToolGroup> PrepareToolGroups (List<Tool> toolsToWait)
		{
			var toolGroups = new List<ToolGroup> ();
			var inventory = The.Game.Inventory;
			for (int i = 0;i < inventory.Count;i++) {
				string toolGroupId = The.Warehouse [inventory [i]].GroupId;
				var toolGroup = toolGroups.Find (tg => tg.Id == toolGroupId);
				if (toolGroup == null) {
					toolGroup = new ToolGroup (toolGroupId);
					toolGroups.Add (toolGroup);
				}
				toolGroup.Tools.Add (inventory [i]);
			}
			for (int i = 0;i < toolsToWait.Count;i++) {
				string toolGroupId = toolsToWait [i].GroupId;
				var toolGroup = toolGroups.Find (tg => tg.Id == toolGroupId);
				if (toolGroup == null) {
					toolGroup = new ToolGroup (toolGroupId);
					toolGroups.Add (toolGroup);
				}
				toolGroup.Tools.Add (toolsToWait [i].Id);
			}
			return toolGroups;
		}

		/// <summary>
		/// This only touches plus buttons already made visible, which AddNewSlots does when the
		/// tool has a CombineLocation.
		/// </summary>
		private static void UpdatePlusButtons (List<Slot> slots)
		{
			for (int i = 0;i < slots.Count;i++) {
				var s = slots [i];
				if (s.BtnPlus.Visible) {
					s.BtnPlus.Opacity = slots [i].SlotPrototype._Container.Visible ? 1 : 0;
					var isCombineToolEnabled = IsCombineToolEnabled (s.ToolGroup.TopTool);
					// IsScrollRequired is raised only when a button goes from disabled to enabled,
					// not on every refresh.
					if (isCombineToolEnabled && !s.BtnPlus.Enabled) {
						s.IsScrollRequired = true;
					}
					s.BtnPlus.Enabled = isCombineToolEnabled;
				}
			}
		}

		private static bool IsCombineToolEnabled (Tool tool)
		{
			// The sail location is judged by a fixed rule: Cloth alone is enough, while SewingSet
			// counts only once the sail stage is above zero.
			if (tool.CombineLocation == "Combine_Sail")
				return The.Game.Inventory.ToolNames.Contains ("Cloth") || ((int)The.Game.Locations.Combine_Sail.stage > 0 && The.Game.Inventory.ToolNames.Contains ("SewingSet"));

			Location location = The.Game.Locations [tool.CombineLocation];

			var locationRequiredTools = new List<string> ();
			foreach (Area area in location.Frame.Descendants<Area>()) {
				foreach(string rt in area.RequiredTools)
					locationRequiredTools.Add(rt);
			}

			// One required tool from any area is enough. With no area requirements at all this is
			// false, unless a plugin below overrides it.
			bool reqToolsAvailable = locationRequiredTools.Any (toolId => The.Game.Inventory.ToolNames.Contains (toolId));

			bool locationPluginToolAvailable = true;
			{
				CombineLocationPlugin plugin;
				if (location.TryGetPlugin (out plugin)) {

					// Unlike the areas, a combine plugin needs every one of its tools, and a
					// location without the plugin passes this check.
					locationPluginToolAvailable = plugin.RequiredTools.All (toolId => The.Game.Inventory.ToolNames.Contains (toolId));
					if (plugin.IsAreasRequirementsIgnored) {
						reqToolsAvailable = true;
					}
				}
			}

			return reqToolsAvailable && locationPluginToolAvailable;
		}

		private static List<ToolGroup> GetGroupsToAdd(List<Slot> slots, List<ToolGroup> toolGroups)
		{
			var groupsToAdd = new List<ToolGroup>();
			for (int i = 0;i < toolGroups.Count;i++) {
				// A group is never given a slot if even one of its tools is interactive-HO-only or
				// draggable.
				bool isInteractiveHOOnly = toolGroups [i].Tools.Any (id => The.Warehouse [id].IsInteractiveHOOnly);
				bool isDraggable = toolGroups [i].Tools.Any (id => The.Warehouse [id].IsDraggable);
				if (!isInteractiveHOOnly && !isDraggable) {
					bool isAlreadyAdded = slots.Find (s => s.ToolGroup.Id == toolGroups [i].Id) != null;
					if (isAlreadyAdded == false)
						groupsToAdd.Add (toolGroups [i]);
				}
			}
			return groupsToAdd;
		}

		private static List<string> GetGroupsToRemove (List<Slot> slots, List<ToolGroup> toolGroups)
		{
			var groupsToRemove = new List<string> ();
			for (int i = 0;i < slots.Count;i++) {
				bool isGroupExists = toolGroups.Find (tg => tg.Id == slots [i].ToolGroup.Id) != null;
				if (isGroupExists == false) {
					groupsToRemove.Add (slots [i].ToolGroup.Id);
				}
			}
			return groupsToRemove;
		}

		private static void AddNewSlots (List<Slot> slots, List<ToolGroup> groupsToAdd, SlotOrigin slotOrigin)
		{
			for (int k = 0; k < groupsToAdd.Count; k++) {
				// The counter is never reset, so ids keep growing across refreshes. For example, 7
				// gives "Slot07" and 123 gives "Slot123".
				slotIdx++;
				var slotPrototype = new SlotOrigin (slotOrigin.It.DeepCloneFast<Lime.Widget> ());
				slotPrototype.It.Id = "Slot{0:00}".Format (slotIdx);
				slotPrototype.Visible = true;
				slotPrototype.It.PushToNode (slotOrigin.It.Parent);
				slotPrototype.RunAnimationActive ();
				slotPrototype._Text.It.Text = "";
				var innerContainer = slotPrototype._Container.It;
				// The slot's icon is taken from the group's first tool, which for a new group is
				// the first tool id gathered for it.
				var tool = The.Warehouse [groupsToAdd [k].Tools [0]];
				FitItemAccurate (tool, innerContainer);
				var slot = new Slot () {
					ToolGroup = groupsToAdd [k],
					SlotPrototype = slotPrototype,
					IsVacant = false,
					IsWaitingFor = false,
				};
				slots.Add (slot);
				slot.BtnPlus.Visible = tool.CombineLocation != null;
			}
		}

		private static void RemoveSlots (List<Slot> slots, List<string> groupsToRemove)
		{
			// The loop walks backwards so that RemoveAt does not shift slots that have not been
			// checked yet.
			for (int i = slots.Count - 1; i >= 0; i--) {
				// Vacant and waiting slots survive even when their group is listed for removal.
				if (groupsToRemove.Contains (slots [i].ToolGroup.Id) && !slots [i].IsVacant && !slots [i].IsWaitingFor) {
					slots [i].SlotPrototype.It.Unlink ();
					slots.RemoveAt (i);
				}
			}
		}

		public static void FitItemAccurate(Item item, Lime.Widget container)
		{
			var frame = new Lime.Frame () {
				Id = "InnerContainer"
			};
			frame.PushToNode(container);
			var newItem = item.DeepCloneFast<Item>();
			newItem.TryRunAnimation("Inventory");
			newItem.Pivot = Lime.Vector2.Zero;
			newItem.Position = Lime.Vector2.Zero;
			newItem.Visible = true;
			newItem.PushToNode(frame);
			var actualExtent = frame.CalcActualExtent ();
			frame.Size = actualExtent.Size;
			// This shifts the clone by its extent's corner so the content starts at the frame
			// origin. For example, center (30,20) and size (40,20) give position (-10,-10).
			newItem.Position = -(actualExtent.Center - actualExtent.Size * 0.5f);
			frame.FitToContainer ();
			frame.CenterOnParent ();
		}

		/// <summary>
		/// Shared by every caller and only ever incremented, so cloned slot ids never repeat within
		/// a run.
		/// </summary>
		private static int slotIdx;
	}
}
