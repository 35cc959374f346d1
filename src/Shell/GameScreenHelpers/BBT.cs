/*
 * Shows a queue of short text panels, each cloned from a template node, with an optional
 * voiceover. Show and PlayerSay append a new panel to bbts, where the oldest panel sits at index
 * 0. Once a panel's show animation stops, its Shown callback calls HideAllBefore, which hides and
 * drops every older panel so the newest replaces them. A panel closes itself after a text-length
 * timeout, one second after its voiceover ends, or when clicked.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Lime;
using Kumquat;
using Yuzu;
using Sugar;

using MM6.Gameplay;
using MM6.RavenRelated;

namespace MM6.Shell.GameScreenHelpers
{
	public class BBT
	{
		List<BBTPanel> bbts = new List<BBTPanel>();
		MM6.Scenes.GameScreen.BBT bbtFrame;

		public BBT(MM6.Scenes.GameScreen.BBT bbtFrame)
		{
			this.bbtFrame = bbtFrame;
		}

		/// <summary>
		/// Show silent message.
		/// </summary>
		public void Show(string text)
		{
			// A repeat of the text on the newest still-open panel is dropped, so calling Show
			// every frame with the same text makes one panel.
			if (!IsTextOnTopBBT(text)) {
				BBTPanel bbt = new BBTPanel(bbtFrame._Origin, text, null);
				bbts.Add(bbt);
				bbt.Shown = () => HideAllBefore(bbt);
			}
		}

		bool IsTextOnTopBBT(string text)
		{
			return bbts.Count > 0 && !bbts[bbts.Count - 1].IsClosed && bbts[bbts.Count - 1].Text == text;
		}

		/// <summary>
		/// Hide all BBTs before given BBT. If BBT supplied is null, hide all BBTs.
		/// </summary>
		void HideAllBefore(BBTPanel bbt)
		{
			// With null, no entry matches, so the loop empties the whole list. Otherwise it stops
			// at the given panel and keeps it and every newer one.
			while (bbts.Count > 0 && bbts[0] != bbt) {
				bbts[0].Hide();
				bbts.RemoveAt(0);
			}
		}

		/// <summary>
		/// Hide all current bbts.
		/// </summary>
		public void Hide()
		{
			HideAllBefore(null);
		}

		/// <summary>
		/// Show text and play a specified voice over at the same time.
		/// </summary>
		public void PlayerSay(Voiceover voiceover, string text)
		{
			// A new panel is made unless this same voiceover is still playing, so repeated calls
			// do not restart the speech.
			if (VoiceoverData.Current == null ||
				VoiceoverData.Current.Voiceover != voiceover ||
				VoiceoverData.Current.IsStopped
				) {
				BBTPanel bbt = new BBTPanel(bbtFrame._Origin, text, voiceover);
				bbts.Add(bbt);
				bbt.Shown = () => HideAllBefore(bbt);
			}
		}

		public bool IsActive()
		{
			return bbts.Any(bbt => !bbt.IsClosed);
		}

		class BBTPanel
		{
			public string Text { get; private set; }
			public Action Shown;
			public bool IsClosed { get; private set; }
			MM6.Scenes.GameScreen.BBT.Origin widget;
			float lifeTimer;

			public BBTPanel(MM6.Scenes.GameScreen.BBT.Origin origin, string text, Voiceover? voiceover)
			{
				Text = text;
				widget = new MM6.Scenes.GameScreen.BBT.Origin(origin.It.DeepCloneFast());
				widget._Text.It.Text = text;
				origin.It.Parent.PushNode(widget.It);
				widget.RunAnimationShow();
				// AnimationStopped also fires when the hide animation ends. The IsClosed check
				// keeps that from running Shown again.
				widget.It.AnimationStopped += () => { if (!IsClosed) Shown.SafeInvoke(); };
				origin.It.Parent.Update(0f);

				// Display time is 0.6 s per character, capped at 5 s: 4 characters give 2.4 s, and
				// 20 characters give 5 s.
				lifeTimer = Mathf.Min(5f, text.Length * 0.6f);

				if (voiceover != null) {
					widget._Back.RunAnimationPlayer();
				}

				if (voiceover == null || voiceover.Value.IsEmpty()) {
					// if no voice over supplied, wait only specific time
					widget.It.Updated += delta => {
						lifeTimer -= delta;
						// This is true only on the frame the timer crosses zero, so Hide runs once
						// even though the handler keeps firing.
						if (lifeTimer <= 0f && lifeTimer + delta > 0f) {
							Hide();
						}
					};
				} else {
					VoiceoverData vd = voiceover.Value.Play();
					float afterVOTimer = 0;
					widget.It.Updated += delta => {
						// Closing waits until the show animation has stopped. After that, the
						// panel closes one second after the voiceover ends, or on a click over the
						// panel.
						if (widget.It.IsStopped) {
							if (vd.IsStopped) {
								afterVOTimer += delta;
							}
							if ((vd.IsStopped && afterVOTimer > 1f) ||
								(widget.It.Input.WasMousePressed() && widget.It.IsMouseOver())
								) {
								Hide();
							}
						}
					};
				}
			}

			public void Hide()
			{
				IsClosed = true;
				widget.RunAnimationHide();
				// The cloned node is removed from its parent only once the hide animation stops.
				widget.It.AnimationStopped += () => widget.It.Unlink();
			}
		}

	}
}
