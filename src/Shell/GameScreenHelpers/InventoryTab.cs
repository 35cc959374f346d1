/*
 * Shows the inventory as a horizontally scrolling strip of tool-group slots in the HUD bar.
 * RefreshSlots rebuilds the slots, clamps the scroll offset (slotsOffset, counted in slots), lays
 * the slots out and sets the x position the strip should reach. Update then eases the strip toward
 * that position and drives the tooltip. toolsToWait reserves slots for tools that are about to
 * arrive; each is dropped once its id appears in the inventory. The owner must pair RegisterEvents
 * with UnregisterEvents.
 */
using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using System.Linq;
using Sugar;
using static MM6.Scenes.GameScreen.HUD.Bar;
using MM6.Shell.GameScreenHelpers.InventoryTabHelpers;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Shell.GameScreenHelpers
{
	public class InventoryTab : Tab
	{
		/// <summary>
		/// Slot i sits at X = 60 + 100*i, so slot 2 is at 260.
		/// </summary>
		private const int SlotXInterval = 100;
		private const int SlotXOffset = 60;

		private List<Slot> slots = new List<Slot>();
		private List<Tool> toolsToWait = new List<Tool>();

		private TabInventory.SlotOrigin slotOrigin;
		private TabInventory tab;
		private InventoryToolTip toolTip;
		private HUDBarCorners corners;

		private float originalItemsX;
		private float wantedOffsetX;
		private int slotsOffset;
		private bool isToolTipVisible;

		private float hideDelayTimer;
		private float showDelayTimer;

		public InventoryTab(TabInventory tab, InventoryToolTip toolTip, HUDBarCorners corners)
			: base(tab.It)
		{
			this.tab = tab;
			this.toolTip = toolTip;
			this.corners = corners;

			slotOrigin = tab._SlotOrigin;
			tab.It.Updated += Update;
			tab._SlotOrigin.Visible = false;
			// Scissor clipping hides slots that scroll outside the tab.
			tab.It.ClipChildren = ClipMethod.ScissorTest;
			originalItemsX = tab._Items.It.X;

			SetupArrowButtons();
			RefreshSlots();
		}

		public override void RegisterEvents()
		{
			The.Game.Cursor.Changed += OnCursorChanged;
			The.Game.Inventory.Changed += OnInventoryChanged;
			The.Application.ResolutionChanged += RefreshSlots;
		}

		public override void UnregisterEvents()
		{
			The.Game.Cursor.Changed -= OnCursorChanged;
			The.Game.Inventory.Changed -= OnInventoryChanged;
			The.Application.ResolutionChanged -= RefreshSlots;
		}

		public override void Click()
		{
			base.Click();
			// Clicking a slot handles that slot. Clicking anywhere else on the tab drops the held
			// tool.
			Slot slotData = GetSlotUnderCursor();
			if (slotData != null) {
				OnSlotClick(slotData);
			}
			else {
				DropTool();
			}
		}

		protected override bool GetIsHiddenStateAllowed()
		{
			// While tools are pending, hiding is allowed for 1.5 s after the last idle call and is
			// then blocked. After the last pending tool arrives, hiding stays blocked until 0.7 s
			// have passed. Update counts both timers down.
			if (toolsToWait.Count > 0) {
				hideDelayTimer = 0.7f;
			}
			if (toolsToWait.Count == 0 && hideDelayTimer <= 0) {
				showDelayTimer = 1.5f;
			}
			return showDelayTimer >= 0 || (hideDelayTimer <= 0);
		}

		public Slot GetGroupSlot(string groupId)
		{
			Slot result = null;
			// When several slots match, the last one wins. Null means no slot has that group.
			foreach (var slot in slots) {
				if (slot.ToolGroup.Id == groupId) {
					result = slot;
				}
			}
			return result;
		}

		public Vector2 GetItemSlotPosition(Item item, Widget inSpaceOf)
		{
			bool isOutside;
			return GetItemSlotPosition(item, inSpaceOf, out isOutside);
		}

		public Vector2 GetItemSlotPosition(Item item, Widget inSpaceOf, out bool isOutside)
		{
			isOutside = false;

			var slotData = GetGroupSlot(item.GroupId);
			Vector2 p;

			if (slotData != null) {
				p = slotData.SlotPrototype.It.CalcPositionInSpaceOf(inSpaceOf);
			}
			else {
				p = slotOrigin.It.CalcPositionInSpaceOf(inSpaceOf);
			}

			// X is clamped between the previous and next arrow groups, and isOutside reports the
			// clamp. For example, a slot scrolled to x=-50 with the left arrow at 20 returns x=20
			// with isOutside true.
			float groupLowBound = corners._BtnInventoryPrevGroup.It.CalcPositionInSpaceOf(inSpaceOf).X;
			float groupHightBound = corners._BtnInventoryNextGroup.It.CalcPositionInSpaceOf(inSpaceOf).X;

			if (p.X < groupLowBound) {
				isOutside = true;
				p.X = groupLowBound;
			}
			if (p.X > groupHightBound) {
				isOutside = true;
				p.X = groupHightBound;
			}
			return p;
		}

		public bool IsActiveCombineToolUnderCursor()
		{
			bool result = false;
			var slotData = this.GetSlotUnderCursor();
			if (slotData != null && slotData.BtnPlus.Visible && slotData.BtnPlus.Enabled) {
				result = true;
			}
			return result;
		}

		public void PrepareSlotFor(Tool tool)
		{
			// Reserving the slot before the refresh lets the helper lay out a slot for the tool
			// before it reaches the inventory.
			toolsToWait.Add(tool);
			RefreshSlots();
			ScrollInventoryTo(tool);
		}

		public float GetTopY()
		{
			Widget inventoryTab = tab.It;
			// Top edge in world space: the pivot's Y minus the part of the height above the pivot.
			// A height of 80 with a pivot Y of 0.5 gives 40 above the position.
			return inventoryTab.CalcPositionInSpaceOf(The.World).Y - inventoryTab.Size.Y * inventoryTab.Pivot.Y;
		}

		public void ScrollInventoryTo(Tool tool)
		{
			int? toolSlotIndex = null;
			for (var k = 0; k < slots.Count; k++) {
				// i is the visible index. A negative value means the slot is scrolled off to the
				// left, and a value of GetMaxSlots() or more means it is off to the right. With
				// max 5, offset -1 and k=7, i=6, so the offset becomes -1+(5-6-1) = -3 and the
				// slot shows at index 4.
				var i = k + slotsOffset;
				if (slots[k].ToolGroup.Id == tool.GroupId) {
					toolSlotIndex = i;
				}
			}
			if (toolSlotIndex != null) {
				if (toolSlotIndex.Value < 0) {
					slotsOffset -= toolSlotIndex.Value;
				}
				if (toolSlotIndex.Value >= GetMaxSlots()) {
					slotsOffset += (GetMaxSlots() - toolSlotIndex.Value - 1);
				}
				RefreshSlots();
			}
		}

		private void ScrollInventory(int offset)
		{
			// The next button passes +1, which lowers the offset and moves the strip left by one
			// slot. RefreshSlots clamps the result.
			slotsOffset -= offset;
			RefreshSlots();
		}

		private void Update(float delta)
		{
			hideDelayTimer -= delta;
			showDelayTimer -= delta;

			float speed = 1000;
			float distance = wantedOffsetX - tab._Items.It.X;
			// Moves 1000 units per second and snaps once the remaining distance is within one
			// frame's step. At a delta of 0.016 a frame moves 16 units, so a gap of 10 snaps.
			if (Mathf.Abs(distance) < speed * delta) {
				tab._Items.It.X = wantedOffsetX;
			}
			else {
				tab._Items.It.X += speed * delta * Mathf.Sign(distance);
			}

			Slot slotData = GetSlotUnderCursor();
			if (slotData == null) {
				if (isToolTipVisible) {
					toolTip.RunAnimationUnFocus();
					isToolTipVisible = false;
				}
				return;
			}
			toolTip._ToolTipText.It.Text = slotData.ToolGroup.TopTool.Caption;
			toolTip.It.Position = slotData.SlotPrototype.Widget.CalcPositionInSpaceOf(toolTip.It.Parent.AsWidget);
			// The focus animation runs only when the tooltip goes from hidden to shown, while the
			// text and position follow the hovered slot every frame.
			if (!isToolTipVisible) {
				toolTip.RunAnimationFocus();
			}
			isToolTipVisible = true;
		}

		private void RefreshSlots()
		{
			// Arrived tools are removed from the reservations before the helper rebuilds the
			// slots. The offset is then clamped to the range from GetMaxSlots() - slots.Count to
			// 0. With 5 visible and 8 slots, an offset of -4 becomes -3.
			RefreshWaitingTools();
			UpdateSlotsHelper.RefreshSlots(slots, slotOrigin, toolsToWait);
			slotsOffset = Math.Max(GetMaxSlots() - slots.Count, slotsOffset);
			slotsOffset = Math.Min(0, slotsOffset);
			RefreshArrowButtons();
			for (int i = 0; i < slots.Count; i++) {
				slots[i].SlotPrototype.It.X = SlotXOffset + SlotXInterval * i;
			}
			wantedOffsetX = originalItemsX + slotsOffset * SlotXInterval;
			// Runs last so it scrolls by the final slot layout, and it clears each
			// IsScrollRequired flag it reads.
			ScrollInventoryToActivatedTool();
		}

		private void ScrollInventoryToActivatedTool()
		{
			Tool tool = null;
			foreach (var slot in slots) {
				if (slot.IsScrollRequired) {
					slot.IsScrollRequired = false;
					tool = slot.ToolGroup.TopTool;
				}
			}
			if (tool != null) {
				ScrollInventoryTo(tool);
			}
		}

		public void RefreshArrowButtons()
		{
			bool gameScreenInventory = true;
			if (The.GameScreen.HUD != null) {
				// Before the HUD exists, the arrows count as in inventory mode. Left shows when
				// the strip is scrolled at all. Right shows when more slots exist than fit and the
				// strip is not at its minimum offset.
				gameScreenInventory = The.GameScreen.HUD.CurrentInterface == HUD.InterfaceMode.Inventory;
			}
			bool left = slotsOffset >= 0 ? false : gameScreenInventory;
			bool right = slots.Count <= GetMaxSlots() || slotsOffset <= GetMaxSlots() - slots.Count
			             ? false : gameScreenInventory;

			// Enabled doubles as the shown state, so the show and hide animations run only when
			// the state changes.
			if (!corners._BtnInventoryPrev.It.Enabled) {
				if (left) {
					corners._BtnInventoryPrev.It.Enabled = true;
					corners._BtnInventoryPrevGroup.RunAnimationShow();
				}
			}
			if (corners._BtnInventoryPrev.It.Enabled && !left) {
				corners._BtnInventoryPrev.It.Enabled = false;
				corners._BtnInventoryPrevGroup.RunAnimationHide();
			}
			if (!corners._BtnInventoryNext.It.Enabled) {
				if (right) {
					corners._BtnInventoryNext.It.Enabled = true;
					corners._BtnInventoryNextGroup.RunAnimationShow();
				}
			}
			if (corners._BtnInventoryNext.It.Enabled && !right) {
				corners._BtnInventoryNext.It.Enabled = false;
				corners._BtnInventoryNextGroup.RunAnimationHide();
			}
		}

		private void RefreshWaitingTools()
		{
			var list = new List<Tool>();
			// Arrived tools are collected first and removed afterwards, because a list cannot
			// change during its own foreach.
			foreach (var tool in toolsToWait) {
				if (The.Game.Inventory.ToolNames.Contains(tool.Id))
					list.Add(tool);
			}
			foreach (var tool in list)
				toolsToWait.Remove(tool);

			foreach (var slot in slots) {
				// A slot stops waiting once no pending tool belongs to its group.
				if (slot.IsWaitingFor) {
					if (toolsToWait.Find(t => t.GroupId == slot.ToolGroup.Id) == null) {
						slot.IsWaitingFor = false;
					}
				}
			}
		}

		void OnInventoryChanged()
		{
			RefreshVacantSlots();
			RefreshSlots();
		}

		void OnCursorChanged()
		{
			RefreshVacantSlots();
			RefreshSlots();
		}

		private void RefreshVacantSlots()
		{
			for (var i = 0; i < slots.Count; i++) {
				if (slots[i].IsVacant) {
					// The vacant mark set on pickup is cleared once the cursor no longer holds a
					// tool of that slot's group.
					if (The.Game.Cursor.Tool == null || The.Game.Cursor.Tool.GroupId != slots[i].ToolGroup.Id)
						slots[i].IsVacant = false;
				}
			}
		}

		private Slot GetSlotUnderCursor()
		{
			Slot result = null;
			// Slots are tested only while the tab itself is hovered. Slots without a group are
			// ignored, and the last hovered slot wins.
			if (tab.It.IsMouseOver())
				for (var i = 0; i < slots.Count; i++) {
					if (slots[i].SlotPrototype.It.IsMouseOver() && slots[i].ToolGroup != null)
						result = slots[i];
				}
			return result;
		}

		private void DropTool()
		{
			if (The.Game.Cursor.Tool != null) {
				var plugin = The.Game.CurrentLocation.GetPlugin<BehaviourPlugin>();
				plugin.DropTool();
			}
		}

		private void OnSlotClick(Slot slotData)
		{
			// Combinable tools open their combine location instead of being picked up. This
			// requires an enabled plus button and either no running tasks, or exactly one task
			// while a tutorial is active.
			if (slotData.ToolGroup.TopTool.CombineLocation != null) {
				var taskCount = The.Game.CurrentLocation.Workflow.TaskCount;
				if (slotData.BtnPlus.Enabled && (taskCount == 0 || taskCount == 1 && The.Game.Tutorial.CurrentTutorial != null))
					The.Game.ChangeLocation(slotData.ToolGroup.TopTool.CombineLocation);
			}
			else {
				// The held tool is dropped first. Clicking the slot of that same group then only
				// returns the tool and picks up nothing.
				string inCursorId = null;
				if (The.Game.Cursor.Tool != null) {
					inCursorId = The.Game.Cursor.Tool.GroupId;
					DropTool();
				}
				if (inCursorId != slotData.ToolGroup.Id) {
					var tool = slotData.ToolGroup.TopTool;
					// A tool still reserved in toolsToWait cannot be picked up. Otherwise it moves
					// from the inventory to the cursor and its slot is marked vacant.
					if (toolsToWait.Find(t => t.Id == tool.Id) == null) {
						slotData.IsVacant = true;
						The.Game.Cursor.Tool = tool;
						The.Game.Inventory.Remove(tool.Id);
						RefreshSlots();
					}
				}
			}
		}

		private void SetupArrowButtons()
		{
			corners._BtnInventoryNext.It.Enabled = false;
			corners._BtnInventoryPrev.It.Enabled = false;
			// Assigning Clicked replaces any earlier handler rather than adding one.
			corners._BtnInventoryNext.It.Clicked = () => ScrollInventory(+1);
			corners._BtnInventoryPrev.It.Clicked = () => ScrollInventory(-1);
		}

		private int GetMaxSlots()
		{
			// Counts the whole slots that fit after the first offset. A width of 560 gives
			// (560-60)/100 = 5.
			return ((tab._Items.It.Width - SlotXOffset) / SlotXInterval).Round();
		}
	}
}
