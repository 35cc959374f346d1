/*
 * Lets the player drag registered widgets of the location frame with the mouse. A press over a
 * registered widget starts a drag and saves the mouse and widget positions. Each Update then moves
 * the widget by the mouse offset, converted to its local scale, keeps its centre inside a fixed
 * screen rectangle, and applies SnapHandler. A drag ends on the next press, or on release once the
 * mouse has moved more than cMouseMoveBeforeDrop, so both click-click and press-drag-release work.
 * Only the registered names are serialized; drag state and handlers are not.
 */
using System;
using Lime;
using ProtoBuf;
using System.Collections.Generic;
using Sugar;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class DragAndDropPlugin : Plugin
	{
		private const float cMouseMoveBeforeDrop = 10f;
		private const float cHalfScreenWidth = 495f;
		private const float cHalfScreenHeight = 292f;
		private const float cFooterHeight = 80f;

		[ProtoMember(101)]
		private List<string> draggableWidgetNames = new List<string>();
		
		public Func<Widget, Vector2> SnapHandler;
		public Action<Widget> TakeHandler;
		public Action<Widget> DropHandler;
		
		public bool IsDragging { get { return dragData != null; } }
		
		private DragData dragData = null;
		
		private class DragData
		{
			public Widget Widget;
			public Vector2 SavedMousePos;
			public Vector2 SavedPos;
		} 
		
		/// <summary>
		/// Names already registered are skipped, so the list holds no duplicates.
		/// </summary>
		public void RegisterDraggableWidgets(params string[] widgetIds)
		{
			foreach (var id in widgetIds)
			{
				if (!draggableWidgetNames.Contains(id))
				{
					draggableWidgetNames.Add(id);
				}
			}
		}
		
		public void UnregisterDraggableWidgets(params string[] widgetIds)
		{
			foreach (var id in widgetIds)
			{
				draggableWidgetNames.Remove(id);			
			}
		}
		
		public override void OnMouseDown()
		{
			base.OnMouseDown();
			if (dragData == null)
			{
				Widget hoveredWidget = null;
				// If several registered widgets are under the mouse, the last one in registration
				// order is taken.
				foreach (var draggableWidgetName in draggableWidgetNames)
				{
					var draggableWidget = Location.Frame[draggableWidgetName];
					if (draggableWidget.IsMouseOver())
					{
						hoveredWidget = draggableWidget;
					}
				}
				if (hoveredWidget != null)
				{
					StartDrag(hoveredWidget);
				}
			}
			else
			{
				Drop();
			}
		}
		
		public override void OnMouseUp()
		{
			base.OnMouseUp();
			if (dragData != null)
			{
				var delta = Input.MousePosition - dragData.SavedMousePos;
				// Distance is measured from the press point. A 6-unit move keeps holding the
				// widget for a later click-drop; a 12-unit move drops it on release.
				if (delta.Length > cMouseMoveBeforeDrop)
				{
					Drop();
				}
			}
		}
		
		public override void Update(float delta)
		{
			base.Update(delta);
			if (dragData != null)
			{
				var dt = Input.MousePosition - dragData.SavedMousePos;
				// Dividing by the widget's scale relative to the frame turns the screen delta into
				// position units: delta (20,0) at scale 2 moves the widget by (10,0).
				var localDt = dt / dragData.Widget.CalcTransformInSpaceOf(Location.Frame).Scale;
				var oldWidgetPosition = dragData.Widget.Position;
				dragData.Widget.Position = dragData.SavedPos + localDt;
				// Clamping happens before snapping, so SnapHandler receives the clamped position
				// and its result is not clamped again.
				RestrictDragPositionByScreen(oldWidgetPosition);
				if (SnapHandler != null)
				{
					dragData.Widget.Position = SnapHandler(dragData.Widget);
				}
			}
		}
		
		private void RestrictDragPositionByScreen(Vector2 oldWidgetPosition)
		{
			// The arguments span X from centre−495 to centre+495 and Y from centre−372 to
			// centre+212 around the world's global centre.
			var rect = new Rectangle(
				The.World.GlobalCenter.X - cHalfScreenWidth,
				The.World.GlobalCenter.Y - cFooterHeight - cHalfScreenHeight,
				The.World.GlobalCenter.X + cHalfScreenWidth,
				The.World.GlobalCenter.Y - cFooterHeight + cHalfScreenHeight);
			
			// oldWidgetPosition plus directionVector equals the current position, so the effective
			// fallbacks are: keep only the Y move, then only the X move, then revert.
			if (!IsDragWidgetSafe(rect, dragData.Widget.Position))
			{
				var directionVector = dragData.Widget.Position - oldWidgetPosition;
				var oldPositionPlusDirectionVector = oldWidgetPosition + directionVector;
				var result = oldPositionPlusDirectionVector;
				if (!IsDragWidgetSafe(rect, result))
					result = new Vector2(oldWidgetPosition.X, oldPositionPlusDirectionVector.Y);
				if (!IsDragWidgetSafe(rect, result))
					result = new Vector2(oldPositionPlusDirectionVector.X, oldWidgetPosition.Y);
				if (!IsDragWidgetSafe(rect, result))
				{
					dragData.Widget.Position = oldWidgetPosition;
					return;
				}
				
				dragData.Widget.Position = result;
			}
			
		}
		
		/// <summary>
		/// Temporarily moves the widget so its centre, not its pivot, lands where position would
		/// put it. It tests that centre in world space and then restores the real position.
		/// </summary>
		private bool IsDragWidgetSafe(Rectangle rect, Vector2 position)
		{
			var oldWidgetPosition = dragData.Widget.Position;
			dragData.Widget.Position = position - dragData.Widget.Size * dragData.Widget.Pivot + dragData.Widget.Size * Vector2.Half;
			var res = rect.Contains(dragData.Widget.CalcPositionInSpaceOf(The.World));
			dragData.Widget.Position = oldWidgetPosition;
			return res;
		}
		
		/// <summary>
		/// Snaps once more before DropHandler runs; clearing dragData afterwards makes IsDragging
		/// false. Both callers reach here only while a drag is active.
		/// </summary>
		private void Drop()
		{
			if (SnapHandler != null)
			{
				dragData.Widget.Position = SnapHandler(dragData.Widget);
			}
			DropHandler.SafeInvoke(dragData.Widget);
			dragData = null;
		}
		
		/// <summary>
		/// TakeHandler runs before the drag state is saved. Calling this during a drag replaces the
		/// state without calling Drop or DropHandler.
		/// </summary>
		public void StartDrag(Widget widget)
		{
			TakeHandler.SafeInvoke(widget);
			dragData = new DragData
			{
				Widget = widget,
				SavedMousePos = Input.MousePosition,
				SavedPos = widget.Position
			};
		}
	}
}
