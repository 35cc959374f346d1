/*
 * Groups warehouse tools by a shared group id and drives one inventory slot widget. ToolGroup
 * counts the warehouse tools carrying its id once, when it is built, and TopTool looks up the
 * first name in its Tools list. Slot wraps a scene slot prototype. Showing the slot plays an
 * activation animation, and assigning a prototype moves the per-frame Updated handler onto it.
 * Each frame, Updated keeps the hint highlights pinned to the slot and plays focus or unfocus
 * animations when the hover state changes.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using MM6.Gameplay;
using MM6.ExtendedWidgets;

namespace MM6.Shell.GameScreenHelpers.InventoryTabHelpers
{
	public class ToolGroup
	{
		public readonly string Id;
		/// <summary>
		/// Counted only in the constructor, so tools added to the warehouse later are not
		/// reflected.
		/// </summary>
		public readonly int TotalToolsInGroup;
		public List<string> Tools = new List<string>();
		/// <summary>
		/// Indexes Tools[0], so Tools must hold at least one name before this is read, including by
		/// Updated.
		/// </summary>
		public Tool TopTool => The.Warehouse[Tools[0]];
		
		public ToolGroup(string id)
		{
			Id = id;
			TotalToolsInGroup = 0;
			foreach(var toolName in The.Warehouse.Tools.Keys)
				if(The.Warehouse[toolName].GroupId == Id)
					TotalToolsInGroup++;
			
		}

	}
	
	
	public class Slot
	{
		private MM6.Scenes.GameScreen.HUD.Bar.TabInventory.SlotOrigin slotPrototype;
		public bool Visible
		{
			get
			{
				return slotPrototype.Visible;
			}
			set
			{
				if (value && !slotPrototype.Visible)
				{
					slotPrototype.RunAnimationActive();
				}
				slotPrototype.Visible = value;
			}
		}
 
		public Lime.Button BtnPlus
		{
			get
			{
				return slotPrototype._BtnPlus.It;
			}
		}
		
		public MM6.Scenes.GameScreen.HUD.Bar.TabInventory.SlotOrigin SlotPrototype
		{
			get
			{
				return slotPrototype;
			}
			set
			{
				// Unsubscribes from the old prototype first so it stops driving this slot's hover
				// and highlight logic.
				if (slotPrototype != null)
				{
					slotPrototype.It.Updated -= Updated;
				}
				slotPrototype = value;
				slotPrototype._CombineOn.Visible = The.Profile.DifficultySettings.IsCombineActivitiesShown;
				if (slotPrototype != null)
				{
					slotPrototype.It.Updated += Updated;
				}
			}
		}
		public ToolGroup ToolGroup;
		/// <summary>
		/// Hover state from the previous frame, so focus and unfocus animations run only on a
		/// change and not every frame.
		/// </summary>
		bool isHovered;
		public bool IsVacant;
		public bool IsWaitingFor;
		public bool IsScrollRequired;
		
		List<HighlightEffect> highlights = new List<HighlightEffect>();
		
		public void PutHintHighlight(out HighlightEffect highlight)
		{
			highlight = new HighlightEffect();
			highlight.PushToNode(The.World);
			
			// The highlight lives under The.World, so the slot position is converted into world
			// space; Updated repeats this each frame.
			highlight.Position = SlotPrototype.It.CalcPositionInSpaceOf(The.World);
			highlights.Add(highlight);
		}
		
		void Updated(float delta)
		{
			foreach (var highlight in highlights)
			{
				highlight.Position = SlotPrototype.It.CalcPositionInSpaceOf(The.World);
			}
			
			var isNowHovered = ToolGroup.TopTool != null && slotPrototype != null && slotPrototype.It.IsMouseOver();
			if (isNowHovered && !isHovered)
			{
				slotPrototype.RunAnimationFocus();
				isHovered = true;
			}
			else
			if (!isNowHovered && isHovered)
			{
				slotPrototype.RunAnimationUnFocus();
				isHovered = false;
			}
		}
		

	}
}
