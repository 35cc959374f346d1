/*
 * Shows a modal grid of tools the player lacks and adds the clicked one to the inventory. The
 * constructor builds an input-capturing frame over the world, fills it with one cell per eligible
 * warehouse tool, and hooks Update into the frame's update. A tip above the hovered cell shows the
 * tool's caption and location. Any click closes the grid by unlinking the frame, and a tool is
 * added only if a cell was under the cursor.
 */
using Lime;
using Kumquat;
using System.Collections.Generic;
using Sugar;
using System;
using System.Linq;
using MM6.Gameplay;

namespace MM6.Shell
{
	public class SelectAnyTool
	{
		public SelectAnyTool()
		{
			frame = new Frame();
			frame.Layer = Core.Layers.CheatsMenu;
			frame.PushToNode(The.World);
			// Capturing all input keeps clicks from reaching the game underneath while the grid is
			// open.
			frame.Input.CaptureAll();
			frame.Update(0);
			frame.Updating += Update;
			FillUpWithTools();
			MakeTipWidget();
		}

		void MakeTipWidget()
		{
			tipWidget = new Frame {
				Size = new Vector2(180, 60),
				Pivot = new Vector2(0.5f, 1.5f),
			};
			var bg = new PopupMenu.RoundedRectangle {
				Size = tipWidget.Size,
				CornerRadius = 2,
				InnerColor = new Color4(255, 255, 255, 255),
			};
			bg.PushToNode(tipWidget);
			bg.CenterOnParent();
			var textWidget = new SimpleText() {
				Id = "Text",
				FontHeight = 20,
				HAlignment = HAlignment.Center,
				VAlignment = VAlignment.Center,
				Size = tipWidget.Size * new Vector2(1, 0.6f),
				Color = Color4.Black,
				OverflowMode = TextOverflowMode.Ellipsis,
			};
			textWidget.PushToNode(tipWidget);
			var locationTextWidget = new SimpleText() {
				Id = "Location",
				FontHeight = 15,
				HAlignment = HAlignment.Center,
				VAlignment = VAlignment.Center,
				Size = tipWidget.Size * new Vector2(1, 0.4f),
				Color = Color4.Gray,
				OverflowMode = TextOverflowMode.Ellipsis,
				Y = tipWidget.Height * 0.6f,
			};
			locationTextWidget.PushToNode(tipWidget);
			tipWidget.PushToNode(frame);
		}

		/// <summary>
		/// Only tools that are not HO-only, not draggable, not Raven and not already owned get a
		/// cell. Cells are laid out row by row, 12 per row; index 13 goes to row 1, column 1, at
		/// (80, 80). The height rounds a partial row up: 13 tools give 2 rows, 160 high.
		/// </summary>
		private void FillUpWithTools()
		{
			foreach (var id in The.Warehouse.Tools.Keys) {
				var tool = The.Warehouse[id];
				var includeToTools = !tool.IsInteractiveHOOnly && !tool.IsDraggable && tool.Id != "Raven";
				var haveByPlayer = The.Game.Inventory.ToolNames.Contains(tool.Id);
				if (includeToTools && !haveByPlayer) {
					var widget = CreateToolWidget(tool);
					widget.PushToNode(frame);
					var item = new ToolData {
						Widget = widget,
						Tool = tool,
						LocationName = Utils.GetLocationOfTool(tool),
					};
					tools.Add(item);
				}
			}
			for (int i = 0; i < tools.Count; i++) {
				var row = i / toolsPerRow;
				var col = i % toolsPerRow;
				tools[i].Widget.X = col * cellSize.X;
				tools[i].Widget.Y = row * cellSize.Y;
			}
			frame.Width = toolsPerRow * cellSize.X;
			frame.Height = (tools.Count / (float)toolsPerRow).Ceiling() * cellSize.Y;
			frame.CenterOnParent();
		}

		Widget CreateToolWidget(Tool tool)
		{
			// The cell is tinted green when any Area in the current location lists this tool among
			// its required tools.
			var isToolNeeded = false;
			foreach (var area in The.Game.CurrentLocation.Frame.Descendants<Area>()) {
				foreach (var id in area.RequiredTools) {
					if (id == tool.Id) {
						isToolNeeded = true;
					}
				}
			}
			var widget = new Frame {
				HitTestMethod = HitTestMethod.BoundingRect,  
				Tag = tool.Id,
				Size = cellSize,
				Pivot = Vector2.Zero,
			};
			var colorBg = new PopupMenu.RoundedRectangle {
				Size = widget.Size - new Vector2(4, 4),
				CornerRadius = 2,
				InnerColor = isToolNeeded ? new Color4(0, 255, 0, 196) : new Color4(255, 255, 255, 196),
			};
			colorBg.PushToNode(widget);
			colorBg.CenterOnParent();
			var scaleBox = new Frame();
			scaleBox.PushToNode(widget);
			// Shows a clone of the tool rather than the warehouse node itself, then fits it into
			// the cell and shrinks it to 80% to leave a margin.
			var t = tool.DeepCloneFast<Tool>();
			t.TryRunAnimation("Inventory");
			t.Pivot = Vector2.Zero;
			t.Position = Vector2.Zero;
			t.PushToNode(scaleBox);
			var toolSize = scaleBox.CalcActualExtent();
			scaleBox.Size = toolSize.Size;
			// Moves the clone so its extent starts at the box's origin; an extent from (10,20) to
			// (50,60) has centre (30,40) and size (40,40), giving position (-10,-20).
			t.Position = -(toolSize.Center - (toolSize.Size) * 0.5f);
			scaleBox.FitToContainer();
			scaleBox.Scale = scaleBox.Scale * 0.8f;
			scaleBox.CenterOnParent();
			return widget;
		}

		/// <summary>
		/// When cells overlap, the last hovered one in the list wins. The tip is anchored at the
		/// cell's centre, and its pivot Y of 1.5 lifts it above that point.
		/// </summary>
		void Update(float delta)
		{
			ToolData hoverTool = null;
			foreach (var tool in tools) {
				if (tool.Widget.IsMouseOver()) {
					hoverTool = tool;
				}
			}
			if (hoverTool != null) {
				if (Input.WasMousePressed()) {
					The.Game.Inventory.Add(hoverTool.Tool.Id);
					frame.Unlink();
				}
				tipWidget.Visible = true;
				tipWidget.Position = hoverTool.Widget.Position + hoverTool.Widget.Size * Vector2.Half;
				var text = tipWidget["Text"] as SimpleText;
				text.Text = hoverTool.Tool.Caption;
				text.FontHeight = 20;
				var loc = tipWidget["Location"] as SimpleText;
				loc.Text = hoverTool.LocationName;
				loc.FontHeight = 15;
			} else {
				tipWidget.Visible = false;
				if (Input.WasMousePressed()) {
					frame.Unlink();
				}
			}
		}

		class ToolData
		{
			public Widget Widget; 
			public Tool Tool;
			public string LocationName;
		}

		private Frame frame;
		private readonly List<ToolData> tools = new List<ToolData>();
		private readonly Vector2 cellSize = new Vector2(80, 80);
		private Widget tipWidget;
		private const int toolsPerRow = 12;
	}
}
