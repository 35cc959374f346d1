/*
 * Drives the lantern parts of the HUD hint control. These are a scanner that shows a silhouette
 * copy of an item, fill gauges for hint and skip charge, and one-shot effects for charged and used
 * states. A charge level is shown by setting the gauge widget's animation time between two marker
 * times, not by playing the animation.
 */
using Lime;
using Yuzu;
using Kumquat;
using MM6.Shell.Core;
using MM6.Gameplay;

namespace MM6.Shell.GameScreenHelpers
{
	public class Lamp
	{
		MM6.Scenes.GameScreen.HUD.HintControl hintControl;
		MM6.Scenes.GameScreen.HUD.HintControl.Lantern lanternHint;
		MM6.Scenes.GameScreen.HUD.HintControl.PuzzleLantern lanternPuzzle;

		public Item ItemOnScanner { get; private set; }

		public Lamp(MM6.Scenes.GameScreen.HUD.HintControl hintControl)
		{
			this.hintControl = hintControl;
			lanternHint = hintControl._Lantern;
			lanternPuzzle = hintControl._PuzzleLantern;
			// The scanner starts empty, so a first ShowItemOnScanner(null) plays no hide
			// animation.
			lanternHint._Container.It.Nodes.Clear();
			// The hint gauge is drawn full here. The ready effect plays only if the game's
			// HintCharge is exactly 1.
			RefreshHintCharge(1f);

			if (The.Game.HintCharge == 1f) {
				ShowChargedHintEffect();
			}
		}

		public void ShowItemOnScanner(Item item)
		{
			ItemOnScanner = item;
			Widget itemContainer = lanternHint._Container.It;
			// This is recorded before clearing, so the hide animation runs only when something was
			// on the scanner.
			bool wasEmpty = (itemContainer.Nodes.Count == 0);
			itemContainer.Nodes.Clear();
			if (item != null) {
				// A clone is displayed, so the styling below leaves the original item unchanged.
				Item clonedItem = item.DeepCloneFast<Item>();
				clonedItem.Visible = true;
				clonedItem.Opacity = 1f;
				clonedItem.HitTestMethod = HitTestMethod.BoundingRect;
				clonedItem.Blending = Blending.Add;
				clonedItem.Shader = ShaderId.Silhuette;
				clonedItem.PushToNode(itemContainer);
				clonedItem.TryRunAnimation("Scanner");
				// The container is sized to the clone's extent and the clone is placed by its
				// pivot inside it. Only then is FitToContainer applied.
				itemContainer.Size = itemContainer.CalcActualExtent().Size;
				clonedItem.Position = clonedItem.Pivot * itemContainer.Size;
				itemContainer.FitToContainer();
				lanternHint._Scanner.RunAnimationShow();
				lanternHint._Scanner.It.Update(0);
			} else {
				if (!wasEmpty) {
					lanternHint._Scanner.RunAnimationHide();
					lanternHint._Scanner.It.Update(0);
				}
			}
		}

		public void RefreshSkipCharge(float factor)
		{
			var widget = lanternPuzzle._SolveFillAni.It;
			var startTime = widget.Markers[0].Time;
			var endTime = widget.Markers[1].Time;
			// factor maps linearly between the first two marker times, and the result is rounded.
			// With markers at 10 and 40, a factor of 0.5 gives 25. A factor outside 0 to 1 lands
			// outside the markers.
			widget.AnimationTime = (startTime + (endTime - startTime) * factor).Round();
		}

		public void RefreshHintCharge(float factor)
		{
			// The hint gauge uses markers 1 and 2. Unlike the skip gauge, it is updated at once.
			var widget = lanternHint._HintFillAni.It;
			var startTime = widget.Markers[1].Time;
			var endTime = widget.Markers[2].Time;
			widget.AnimationTime = (startTime + (endTime - startTime) * factor).Round();
			widget.Update(0);
		}

		public void ShowChargedSkipEffect()
		{
			lanternPuzzle.RunAnimationSolveCharged();
		}

		public void ShowChargedBisqueEffect()
		{
			lanternPuzzle.RunAnimationBisqueCharged();
		}

		public void ShowUseSkipEffect()
		{
			lanternPuzzle.RunAnimationUseSolve();
		}

		public void ShowUseBisqueEffect()
		{
			lanternPuzzle.RunAnimationUseBisque();
		}

		public void ShowChargedHintEffect()
		{
			lanternHint.RunAnimationHintReady();
		}

		public void ShowUseHintEffect()
		{
			lanternHint.RunAnimationUseHint();
			System.Action onStopped = null;
			// The handler removes itself on the first stop, so it runs once per call.
			onStopped = () => {
				lanternHint.It.AnimationStopped -= onStopped;
				if (The.Game.HintCharge == 1f) {
					lanternHint.RunAnimationReady();
				}
			};
			lanternHint.It.AnimationStopped += onStopped;
		}

	}
}
