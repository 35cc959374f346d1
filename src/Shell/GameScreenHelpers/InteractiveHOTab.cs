/*
 * Shows a full-width HUD bar tab with one slot for each tool that the current location's
 * InteractiveHOPlugin lists in ToolsToFind, cloning each slot from a hidden template widget. Tools
 * already in the inventory are drawn normally and unfound ones as silhouettes. Clicking a found
 * slot moves its tool from the inventory onto the cursor and leaves the slot vacant until the
 * cursor holds something else. Clicking anywhere else drops the held tool through the location's
 * BehaviourPlugin. Slots are rebuilt by comparing ToolsToFind with the existing slots whenever the
 * state, location, inventory, cursor or resolution changes, and are then centred in the template's
 * parent.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lime;
using Kumquat;
using Color = Lime.Color4;
using MM6.ExtendedWidgets;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using static MM6.Scenes.GameScreen.HUD.Bar;

namespace MM6.Shell.GameScreenHelpers
{
	public class InteractiveHOTab : Tab
	{
		/// <summary>
		/// Minimum tooltip width.
		/// </summary>
		private const int SlotImageWidth = 138;
		/// <summary>
		/// Horizontal distance between the X positions of adjacent slots.
		/// </summary>
		private const int SlotXInterval = 95;
		private const int SlotXOffset = 50;
		private const int MinSlots = 6;

		/// <summary>
		/// ToolId ties a slot to ToolsToFind and inventory names. Tool is the warehouse tool, not
		/// the clone drawn inside the widget. IsVacant hides the container while its tool is on the
		/// cursor, and IsFound means the inventory holds the tool.
		/// </summary>
		private class Slot
		{
			public string ToolId;
			public Tool Tool;
			public bool IsVacant;
			public bool IsFound;

			private Widget widget;
			public Widget Widget
			{
				get { return widget; }
				// Moving the handler from the old widget to the new one keeps a single
				// subscription, on the current widget.
				set
				{
					if (widget != null) { widget.Updated -= Updated; }
					widget = value;
					if (widget != null) { widget.Updated += Updated; }
				}
			}

			private bool isHovered;

			/// <summary>
			/// Runs on each update of the slot widget. It refreshes the tooltip, then plays Focus
			/// or UnFocus only on the frame when hovering starts or ends, with isHovered holding
			/// the previous state. Only found slots count as hovered.
			/// </summary>
			private void Updated(float delta)
			{
				bool isCurrentlyHovered = IsFound && Tool != null && widget != null && widget.IsMouseOver();
				var tipText = (SimpleText)widget["TipText"];
				tipText.Text = Tool.Caption;
				var toolTip = widget["ToolTip"];
				// Text width plus 20 of padding, but at least a slot image wide; for example, text
				// 90 wide gives 110, which is raised to 138.
				toolTip.Width = tipText.MeasureText().X + 20.0f;
				if (toolTip.Width < SlotImageWidth) { toolTip.Width = SlotImageWidth; }
				// Aligns the tooltip's X with the container and keeps its own Y.
				toolTip.Position = new Vector2(widget["Container"].Position.X, toolTip.Position.Y);
				if (isCurrentlyHovered && !isHovered)
				{
					widget.Play("Focus");
					isHovered = true;
				}
				else if (!isCurrentlyHovered && isHovered)
				{
					widget.Play("UnFocus");
					isHovered = false;
				}
			}
		}

		private TabInteractiveHO.SlotOrigin slotOrigin;
		private TabInteractiveHO tab;
		private List<Slot> slots = new List<Slot>();
		private HighlightEffect highlight;
		private string highlightedItemName;

		public InteractiveHOTab(TabInteractiveHO tab) : base(tab.It)
		{
			this.tab = tab;
			slotOrigin = tab._SlotOrigin;
			// Only clones of the template are shown.
			slotOrigin.Visible = false;
			UpdateSlots();
		}

		public override void RegisterEvents()
		{
			The.Game.Cursor.Changed += OnCursorChanged;
			The.Game.Inventory.Changed += OnInventoryChanged;
			The.Application.ResolutionChanged += UpdateSlots;
		}

		public override void UnregisterEvents()
		{
			The.Game.Cursor.Changed -= OnCursorChanged;
			The.Game.Inventory.Changed -= OnInventoryChanged;
			The.Application.ResolutionChanged -= UpdateSlots;
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			UpdateSlots();
		}

		public override void OnLocationChanged()
		{
			base.OnLocationChanged();
			UpdateSlots();
		}

		protected override Bar.Position GetRequiredBarPosition()
		{
			return Bar.Position.Full;
		}

		protected override bool GetIsHiddenStateAllowed()
		{
			return false;
		}

		private void UpdateSlots()
		{
			// Where the current location has no InteractiveHOPlugin, the slots are left as they
			// are.
			if (The.Game.CurrentLocation.TryGetPlugin<InteractiveHOPlugin>(out var ihoPlugin))
			{
				UpdateSlotsHelper.UpdateSlots(slots, slotOrigin);
			}
		}

		private void OnInventoryChanged()
		{
			UpdateSlots();
			// A zero-delta update of the tab widget shows the new state without waiting for the
			// next frame.
			tab.It.Update(0);
		}

		private void OnCursorChanged()
		{
			// A vacant slot stays vacant only while the cursor still holds its own tool; an empty
			// cursor or any other tool makes its container visible again in the following
			// UpdateSlots.
			for (int i = 0; i < slots.Count; i++)
			{
				if (slots[i].IsVacant)
				{
					if (The.Game.Cursor.Tool == null || The.Game.Cursor.Tool.Id != slots[i].ToolId)
					{
						slots[i].IsVacant = false;
					}
				}
			}
			UpdateSlots();
		}

		private Slot GetSlotUnderCursor()
		{
			Slot slotUnderCursor = null;
			// The last matching slot wins, and slots without a Tool are ignored.
			for (int i = 0; i < slots.Count; i++)
			{
				if (slots[i].Widget.IsMouseOver() && slots[i].Tool != null) { slotUnderCursor = slots[i]; }
			}
			return slotUnderCursor;
		}

		public override void Click()
		{
			base.Click();
			var slotData = GetSlotUnderCursor();
			if (slotData != null)
			{
				OnSlotClick(slotData);
				return;
			}
			// A click that is not on a slot returns any held tool.
			DropTool();
		}

		private void DropTool()
		{
			if (The.Game.Cursor.Tool != null)
			{
				var behaviourPlugin = The.Game.CurrentLocation.GetPlugin<BehaviourPlugin>();
				behaviourPlugin.DropTool();
			}
		}

		private void OnSlotClick(Slot slotData)
		{
			string toolIdInCursor = null;
			if (The.Game.Cursor.Tool != null)
			{
				toolIdInCursor = The.Game.Cursor.Tool.Id;
				// The held tool is dropped first and its id is remembered, so clicking the slot of
				// the tool being held only puts it back instead of picking it up again.
				DropTool();
			}
			if (slotData.IsFound && toolIdInCursor != slotData.ToolId)
			{
				var tool = slotData.Tool;
				slotData.IsVacant = true;
				The.Game.Cursor.Tool = tool;
				// Picking up the highlighted tool removes its highlight.
				if (tool.Id == highlightedItemName && highlight != null) { highlight.Unlink(); }
				The.Game.Inventory.Remove(tool.Id);
			}
		}

		public Vector2 GetItemSlotPosition(Item item, Widget inSpaceOf)
		{
			// The last matching slot wins; with no match, the inventory tab supplies the position.
			Vector2? result = null;
			foreach (var slot in slots)
			{
				if (slot.ToolId == item.Id)
				{
					result = slot.Widget.CalcPositionInSpaceOf(inSpaceOf);
				}
			}
			if (result == null)
			{
				result = The.GameScreen.HUD.Bar.InventoryTab.GetItemSlotPosition(item, inSpaceOf);
			}
			return (Vector2)result;
		}

		public Vector2 GetItemSlotPosition(string itemName, Widget inSpaceOf)
		{
			Vector2? result = null;
			foreach (var slot in slots)
			{
				if (slot.ToolId == itemName)
				{
					result = slot.Widget.CalcPositionInSpaceOf(inSpaceOf);
				}
			}
			// Returns Vector2.Zero when no slot has this tool.
			if (result != null) { return (Vector2)result; }
			else { return Vector2.Zero; }
		}

		public void AddHighlightToTool(string itemName)
		{
			// The position is taken in world space; highlightedItemName lets OnSlotClick remove
			// this highlight later.
			var position = The.GameScreen.HUD.Bar.InteractiveHOTab.GetItemSlotPosition(itemName, The.World);
			highlight = new HighlightEffect();
			highlight.Position = position;
			highlight.PushToNode(The.World);
			highlightedItemName = itemName;
			var toolHighlight = new InventoryToolHighlight();
			toolHighlight.highlight = highlight;
			var warehouseTool = The.Warehouse[itemName];
			toolHighlight.tool = warehouseTool;
			// The highlight is registered with the location only if that list exists.
			if (The.Game.CurrentLocation.inventoryToolHighlights != null)
				The.Game.CurrentLocation.inventoryToolHighlights.Add(toolHighlight);
		}

		private static class UpdateSlotsHelper
		{
			/// <summary>
			/// Shared by every instance and never reset, so ids keep rising across rebuilds:
			/// Slot01, Slot02 and so on.
			/// </summary>
			private static int slotIdx = 0;

			public static void UpdateSlots(List<Slot> slots, TabInteractiveHO.SlotOrigin slotOrigin)
			{
				var ihoPlugin = The.Game.CurrentLocation.GetPlugin<InteractiveHOPlugin>();
				// Both lists are computed before the slots change.
				var toolsToRemove = GetToolsToRemove(slots, ihoPlugin);
				var toolsToAdd = GetToolsToAdd(slots, ihoPlugin);
				RemoveTools(slots, toolsToRemove);
				AddNewTools(slots, toolsToAdd, slotOrigin.It);
				// Centring example: with a parent 1000 wide, 4 slots and a template 138 wide, x =
				// (1000 - 380 + 138) / 2 = 379, so the slots sit at 379, 474, 569 and 664.
				float centerAdjust = SlotXInterval * slots.Count;
				float x = (slotOrigin.Widget.Parent.AsWidget.Width - centerAdjust + slotOrigin.It.Width) * 0.5f;
				for (int i = 0; i < slots.Count; i++)
				{
					slots[i].Widget.X = x + SlotXInterval * i;
					// IsFound is recomputed on each pass from the inventory; unfound tools use the
					// Silhuette shader.
					slots[i].IsFound = The.Game.Inventory.ToolNames.Contains(slots[i].ToolId);
					slots[i].Widget["Container"].Visible = !slots[i].IsVacant;
					if (slots[i].IsFound)
					{
						slots[i].Widget["Container"].Blending = Blending.Alpha;
						slots[i].Widget["Container"].Shader = ShaderId.Diffuse;
					}
					else
					{
						slots[i].Widget["Container"].Blending = Blending.Alpha;
						slots[i].Widget["Container"].Shader = ShaderId.Silhuette;
					}
				}
			}

			/// <summary>
			/// Returns the ToolId of each slot that ToolsToFind no longer lists.
			/// </summary>
			private static List<string> GetToolsToRemove(List<Slot> slots, InteractiveHOPlugin ihoPlugin)
			{
				var toolsToFind = ihoPlugin.ToolsToFind;
				var result = new List<string>();
				for (int i = 0; i < slots.Count; i++)
				{
					bool toolToFind = false;
					for (int j = 0; j < toolsToFind.Count; j++)
					{
						toolToFind = toolToFind || (slots[i].ToolId == toolsToFind[j]);
					}
					if (!toolToFind)
					{
						result.Add(slots[i].ToolId);
					}
				}
				return result;
			}

			/// <summary>
			/// Returns, in list order, the ToolsToFind entries that have no slot yet.
			/// </summary>
			private static List<string> GetToolsToAdd(List<Slot> slots, InteractiveHOPlugin ihoPlugin)
			{
				var toolsToFind = ihoPlugin.ToolsToFind;
				var result = new List<string>();
				for (int i = 0; i < toolsToFind.Count; i++)
				{
					bool slotFound = false;
					for (int j = 0; j < slots.Count; j++)
					{
						slotFound = slotFound || (toolsToFind[i] == slots[j].ToolId);
					}
					if (!slotFound)
					{
						result.Add(toolsToFind[i]);
					}
				}
				return result;
			}

			private static void RemoveTools(List<Slot> slots, List<string> toolsToRemove)
			{
				// Walking backwards keeps RemoveAt from shifting slots that have not been visited.
				// Vacant slots are kept even when no longer listed, so a tool on the cursor keeps
				// its slot.
				for (int i = slots.Count - 1; i >= 0; i--)
				{
					if (toolsToRemove.IndexOf(slots[i].ToolId) >= 0 && !slots[i].IsVacant)
					{
						slots[i].Widget.Unlink();
						slots.RemoveAt(i);
					}
				}
				for (int i = 0; i < slots.Count; i++)
				{
					slots[i].Widget.X = SlotXOffset + SlotXInterval * i;
				}
			}

			private static void AddNewTools(List<Slot> slots, List<string> toolsToAdd, Widget slotOrigin)
			{
				int existingSlots = slots.Count;
				for (int i = 0; i < toolsToAdd.Count; i++)
				{
					slotIdx++;
					// Each new slot clones the template, is placed after the existing slots and is
					// added to the template's parent.
					var slotWidget = slotOrigin.DeepCloneFast<Widget>();
					slotWidget.Id = String.Format("Slot{0:00}", slotIdx);
					slotWidget.X = SlotXOffset + SlotXInterval * (existingSlots + i);
					slotWidget.Visible = true;
					slotWidget.PushToNode(slotOrigin.Parent);
					slotWidget.Play("Start");
					var container = slotWidget["Container"];
					var warehouseTool = The.Warehouse[toolsToAdd[i]];
					// A deep clone of the warehouse tool is shown centred and fitted in the
					// container, while the Slot keeps the warehouse original for its caption and
					// for the cursor.
					var tool = warehouseTool.DeepCloneFast<Tool>();
					tool.TryRunAnimation("Inventory");
					tool.Pivot = Vector2.Half;
					tool.Position = container.Size * 0.5f;
					tool.PushToNode(container);
					tool.FitToContainer();
					var slot = new Slot
					{
						ToolId = toolsToAdd[i],
						Tool = warehouseTool,
						Widget = slotWidget,
						IsVacant = false,
						IsFound = false
					};
					slots.Add(slot);
				}
			}
		}
	}
}
