/*
 * A 100x100 frame holding an animated white-circle highlight that removes itself. Roughly four
 * seconds of its updates trigger Die, which renames the frame to DyingId, plays the hide animation
 * and unlinks the frame when that animation stops. Calling Die early sets isDying, which stops the
 * timer from calling it again.
 */
using System;
using Lime;
using MM6.Scenes;

namespace MM6.ExtendedWidgets
{
	public class HighlightEffect : Frame
	{
		public const string DefaultId = "HintHighlight";
		public const string DyingId = "DyingHintHighlight";

		public bool isDying = false;
		HintHighlight.WhiteCircles highlight;

		public HighlightEffect()
		{
			float lifeTime = 4.0f;

			Id = DefaultId;
			Size = new Vector2(100, 100);
			Pivot = Vector2.Half;
			highlight = new HintHighlight()._WhiteCircles;
			highlight.It.Unlink();
			highlight.It.Position = Size * 0.5f;
			highlight.RunAnimationShow();
			// UserData accumulates elapsed seconds. It is incremented after the check, so Die
			// fires on the first update after the total passes 4.
			highlight.It.UserData = 0f;
			highlight.It.Updated += (delta) =>
			{
				var elapsedTime = (float)highlight.It.UserData;

				if (elapsedTime > lifeTime && !isDying)
				{
					Die();
				}

				highlight.It.UserData = elapsedTime + delta;
			};

			highlight.It.PushToNode(this);
			this.Update(0);
		}

		public void Die()
		{
			isDying = true;
			Id = DyingId;
			highlight.RunAnimationHide();
			highlight.It.AnimationStopped += () => Unlink();
		}
	}
}
