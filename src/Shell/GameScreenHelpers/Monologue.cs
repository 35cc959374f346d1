/*
 * Queues lines of dialogue and plays them as a coroutine in the monologue frame. AddCue and
 * AddPlayerCue append to the shared cues list. RunCuesTask shows the frame and, for each cue, sets
 * the speech tab and text and waits in DisplayTextTask. It then hides the frame and empties the
 * list.
 */
using Kumquat;
using Lime;
using MM6.Gameplay;
using Action = System.Action;
using System.Collections.Generic;
using Color = Lime.Color4;

namespace MM6.Shell.GameScreenHelpers
{
	public class Monologue
	{
		MM6.Scenes.GameScreen.Monologue parsedFrame;

		public Monologue(MM6.Scenes.GameScreen.Monologue parsedFrame)
		{
			this.parsedFrame = parsedFrame;
		}

		public void AddCue(string text)
		{
			CueData cd = new CueData {
				Text = text, isNPC = true
			};
			cues.Add(cd);
		}
		public void AddPlayerCue(string text)
		{
			CueData cd = new CueData {
				Text = text, isNPC = false
			};
			cues.Add(cd);
		}
		
		public IEnumerator<object> RunCuesTask(Voiceover? voiceover)
		{
			parsedFrame._Content.RunAnimationHidden();
			yield return parsedFrame.RunAnimationShow();
			for (int i = 0; i < cues.Count; i++) {
				CueData cue = cues[i];
				if (cue.isNPC) {
					parsedFrame._SpeechTab.RunAnimationNPC();
				} else {
					parsedFrame._SpeechTab.RunAnimationPlayer();
				}
				parsedFrame._Text.It.Text = cue.Text;
				yield return parsedFrame._Content.RunAnimationShow();
				// Reading time is 0.11 s per character, so a 50-character line waits 5.5 s. The
				// same voiceover is passed in for every cue.
				yield return DisplayTextTask(voiceover, cue.Text.Length * 0.11f);
				yield return parsedFrame._Content.RunAnimationHide();
			}
			yield return parsedFrame.RunAnimationHide();
			cues.Clear();
		}

		IEnumerator<object> DisplayTextTask(Voiceover? voiceover, float cueTime)
		{
			float timer = 0;
			VoiceoverData vd = null;
			if (voiceover != null) {
				vd = voiceover.Value.Play();
			}
			float safeDelay = 0.5f;
			// Input is ignored for the first 0.5 s. After that, the timer is held still while a
			// non-empty voiceover plays, and it jumps to cueTime when the voiceover stops, on a
			// click, or in autoplay.
			UpdateHandler updateMethod = delta => {
				timer += delta;
				if (timer > safeDelay) {
					if (voiceover != null && !voiceover.Value.IsEmpty() && vd != null) {
						timer -= delta;
						if (vd.IsStopped) {
							timer = cueTime;
						}
					}
					if (Input.WasMousePressed() || Scenario.IsAutoPlayModeOn) {
						if (vd != null) {
							vd.Stop();
						}
						timer = cueTime;
					}
				}
			};
			parsedFrame.Widget.Updated += updateMethod;
			// Each yield waits one frame while the handler advances timer.
			while (timer < cueTime) {
				yield return null;
			}
			parsedFrame.Widget.Updated -= updateMethod;
		}
		
		List<CueData> cues = new List<CueData>();

		class CueData
		{
			public string Text;
			public bool isNPC;
		}

	}
}
