/*
 * Flies a collected item from its place in the scene to its HUD destination along a spline
 * animation cloned from a shared scene. FlyItemTask fills the animation's placeholder frames with
 * the item, bends the spline between start and end, and while it plays keeps re-aiming the end at
 * the current inventory slot or clover target. Afterwards it may wait for a click, then either
 * refreshes the clover counter or plays "Die" and unlinks the animation. SetScreenFrame must be
 * called first, since every position is computed in that layer's space.
 */
namespace MM6.Gameplay
{
using System;
using System.Collections.Generic;
using Sugar;
using Sugar.Logic;
using Sugar.Audio;
using Lime;
using Kumquat;

public class FlightAnimations
{
	Widget layer;

	public void SetScreenFrame(Widget layer)
	{
		this.layer = layer;
	}

	public IEnumerator<object> FlyItemTask(Item item, string defaultAnimation)
	{
		var animation = GetAnimation(item.FlightAnimation ?? defaultAnimation);
		var positionFrom = item.CalcPositionInSpaceOf(layer);
		
		// Interactive HO locations send items to a different tab, and their flights are not
		// re-aimed while playing.
		bool isHO = The.Game.CurrentLocation.TryGetPlugin<LocationPlugins.InteractiveHOPlugin>();
		Vector2 positionTo;
		if (!item.IsClover())
		{
			if (isHO)
				positionTo = The.GameScreen.HUD.Bar.InteractiveHOTab.GetItemSlotPosition(item, layer);
			else
				positionTo = The.GameScreen.HUD.Bar.InventoryTab.GetItemSlotPosition(item, layer);
		}
		else
		{
			positionTo = The.GameScreen.HUD.CloversControl.GetCloverDestinationPosition(layer);
		}
		
		MoveSplinePoints(animation, positionFrom, positionTo);
		foreach (var n in animation.Descendants<Frame>())
		{
			if (n.Id.StartsWith("#Item"))
			{
				// Placeholder ids select the content: "#ItemInv" gets a 78-unit container fitted
				// like an inventory slot, other "#Item" frames get a visible clone of the item
				// running "Combined", "Location" or "Flight".
				if (n.Id.StartsWith("#ItemInv"))
				{
					var newContainer = new Frame {
						Id = "NewContainer",
						Size = new Vector2(78, 78),
						Pivot = Vector2.Half
					};
					newContainer.PushToNode(n);
					newContainer.CenterOnParent();
					Shell.GameScreenHelpers.InventoryTabHelpers.UpdateSlotsHelper.FitItemAccurate(item, newContainer);
				}
				else
				{
					var cloneItem = item.DeepCloneFast<Item>();
					cloneItem.Position = new Vector2(0.0f, 0.0f);
					cloneItem.Visible = true;
					if (n.Id.StartsWith("#ItemLoc")) {
						string animationName = "Location";
						if (cloneItem.Markers.TryFind("Combined") != null) {
							animationName = "Combined";
						}
						cloneItem.TryRunAnimation(animationName);
					} else {
						cloneItem.TryRunAnimation("Flight");
					}

					cloneItem.PushToNode(n);
					if (n.Id.StartsWith("#ItemContainer")) {
						cloneItem.FitToContainer();
					}
				}
			}
			if (n.Id.StartsWith("#ResizeToItem"))
				n.Size = item.Size * item.Scale;
		}

		var simpleText = animation.TryFind<SimpleText>("#ItemCaption");
		if (simpleText != null)
		{
			simpleText.OverflowMode = TextOverflowMode.Minify;
			simpleText.Text = item.Caption;
		}
		
		animation.Id = "FlightAnimation";
		animation.PushToNode(layer);
		animation.IsRunning = true;
		layer.Update(0);

		
		UpdateHandler aftFlight = delta => {
			bool visibleTo;
			Vector2 pos;
			if (!item.IsClover())
			{
				pos = The.GameScreen.HUD.Bar.InventoryTab.GetItemSlotPosition(item, layer, out visibleTo);
			}
			else
			{
				pos = The.GameScreen.HUD.CloversControl.GetCloverDestinationPosition(layer);
				visibleTo = true;
			}
			// Inventory flights fade as they pass below the tab top: a node 5 units below topY
			// gets opacity 0.5, one at or above it 1, and one 10 or more below it 0.
			if (visibleTo && !item.IsClover())
			{
				float topY = The.GameScreen.HUD.Bar.InventoryTab.GetTopY();
				foreach (var n in animation.Descendants<Frame>()) {
					if (n.Id.StartsWith("#ItemInv"))
					{
						float opacity = 1.0f - Mathf.Clamp(
							(n.CalcPositionInSpaceOf(The.World).Y - topY
						) / 10.0f, 0, 1);
						n.Nodes[0].AsWidget.Opacity = opacity;
					}
				}
			}
			MoveSplinePoints(animation, positionFrom, pos);
		};		
		
		if (!isHO || item.IsClover())
			animation.Updated += aftFlight;
		
		yield return animation;
		
		if (animation.Markers.TryFind("WaitForClick") != null) {
			yield return WaitForClickTask(animation);
		}

		if (!isHO || item.IsClover())
			animation.Updated -= aftFlight;

		if (item.IsClover()) {
			The.GameScreen.HUD.CloversControl.SetTaken(The.Profile.CloversCollected);
		}

		// Clovers only refresh the counter; other items play "Die" and are unlinked after a delay
		// of 1, or 0 in HO locations.
		if (!item.IsClover())
			The.GameScreen.Workflow.Add(DestroyAnimationTask(animation, isHO ? 0 : 1));
		
	}

	void MoveSplinePoints(Frame animation, Vector2 positionFrom, Vector2 positionTo)
	{
		foreach (var n in animation.Descendants<Spline>()) {
			foreach (var m in n.Nodes) {
				if (m.Id == "StartPoint") {
					// Spline points are stored relative to the spline's size, so layer positions
					// are divided by it.
					m.Position = positionFrom / n.Size;
				}
				if (m.Id == "EndPoint") {
					m.Position = positionTo / n.Size;
				}
				if (m.Id == "MidPoint") {
					// With size X 1000, from.X 200 and to.X 600, x is 0.2 + 0.8 × 0.25 = 0.4,
					// capped at 0.95; Y is the normalised average of both ends.
					float x = positionFrom.X / n.Size.X + (positionFrom.X + positionTo.X) / n.Size.X * 0.25f;
					if (x >= 0.95f) {
						x = 0.95f;
					}
					m.Position = new Vector2(x, (positionFrom.Y + positionTo.Y) / n.Size.Y * 0.5f);
				}
			}
		}

	}

	Frame GetAnimation(string animationName)
	{
		// Each call loads the scene again and returns a deep clone, so every flight owns its own
		// copy.
		var animationsScene = new Frame("Common/FlightAnimations.scene");
		return animationsScene[animationName].DeepCloneFast<Frame>();
	}

	IEnumerator<object> WaitForClickTask(Frame animation)
	{
		animation.Play("WaitForClick");
		bool isClicked = false;
		
		UpdateHandler checkForFastClick = delta => {
			if (Input.WasMousePressed() || Scenario.IsAutoPlayModeOn) {
				isClicked = true;
			}
			
			foreach (var n in animation.Descendants<Item>()) {
				if (n.IsMouseOver()) {
					Cursor.Want(CursorType.Grab);
				}
			}

			var grabArea = animation.TryFind<Widget>("GrabCursorArea");
			if (grabArea != null && grabArea.IsMouseOver()) {
				Cursor.Want(CursorType.Grab);
			}
		};
		
		animation.Updated += checkForFastClick;
		
		// The location stays locked until a mouse press, or autoplay, sets isClicked; a further
		// 0.2 is yielded before unlocking and playing "Continue".
		The.Game.CurrentLocation.Lock();
		while (!isClicked) {
			yield return 0;
		}
		yield return 0.2f;
		
		The.Game.CurrentLocation.Unlock();
		animation.Updated -= checkForFastClick;
		yield return animation.Play("Continue");
	}

	IEnumerator<object> DestroyAnimationTask(Widget animation, float delay)
	{
		animation.TryRunAnimation("Die");
		yield return delay;
		animation.Unlink();
	}
}
}
