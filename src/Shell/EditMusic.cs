/*
 * Lets the user pick a music track for a location, set "looped" and "stop on exit" flags, and pass
 * the result to a callback. The constructor builds one list slot for the "not set" entry and one
 * for each music asset, colours the current track green, and restores both check marks from the
 * given data. Update turns a mouse press over a slot into the new selection. OK builds a
 * LocationMusicData, or null when no track is chosen, invokes Accepted and closes. The two flags
 * are stored only as the visibility of the check-mark widgets.
 */
using System;
using System.Collections.Generic;
using Lime;
using Sugar;
using MM6.Gameplay;
using MM6.Scenes;
using MM6.Shell.Core;
using System.IO;

namespace MM6.Shell
{
	public class EditMusic : Core.Dialog
	{
		/// <summary>
		/// BtnOkClick invokes this without a null check, so it must be assigned before OK is
		/// pressed.
		/// </summary>
		new public Action<LocationMusicData> Accepted;
		protected new MM6.Scenes.EditMusic scene { get { return (MM6.Scenes.EditMusic)base.scene; } } 
		ListView listView;
		/// <summary>
		/// Label of the first slot; SetCurrent turns it back into a null selection.
		/// </summary>
		string notSetConst = "<NOT SET>";
		string selectedTrack;
		List<MM6.Scenes.EditMusic.SlotOrigin> slots = new List<MM6.Scenes.EditMusic.SlotOrigin>();

		public EditMusic(LocationMusicData music) : base(new MM6.Scenes.EditMusic(), "Show")
		{
			listView = new ListView(scene._Slots.It);
			listView.SetSlider(scene._Slider.It);
			GenerateSlots();

			// A null music entry or an empty track name becomes the sentinel, so the title reads
			// "Current: <NOT SET>".
			var trackName = GetTrackName(music == null ? null : music.TrackName);
			scene._Title.It.OverflowMode = TextOverflowMode.Ellipsis;
			scene._Title.It.Text = "Current: " + trackName;

			scene._BtnLooped._Check.Visible = music != null && music.IsLooped;
			scene._BtnStopOnExit._Check.Visible = music != null && music.IsExclusive;

			SetCurrent(trackName);

			scene._BtnLooped.It.Clicked = () =>
			{
				scene._BtnLooped._Check.Visible = !scene._BtnLooped._Check.Visible;
			};
			scene._BtnStopOnExit.It.Clicked = () =>
			{
				scene._BtnStopOnExit._Check.Visible = !scene._BtnStopOnExit._Check.Visible;
			};
		}

		string GetTrackName(string trackName)
		{
			if (string.IsNullOrEmpty(trackName))
			{
				return notSetConst;
			}
			return trackName;
		}

		/// <summary>
		/// Stores the choice, with the sentinel mapped to null, and paints the slot whose text
		/// equals trackName green and every other slot white.
		/// </summary>
		void SetCurrent(string trackName)
		{
			selectedTrack = trackName;
			if(trackName == notSetConst)
			{
				selectedTrack = null;
			}
			foreach (var slot in slots)
			{
				// The null branch lets a caller pass null directly and still highlight the
				// sentinel slot.
				var b = (slot._Text.It.Text == trackName) || (trackName == null && (slot._Text.It.Text == notSetConst));
				slot._Text.It.Color = (b) ? Color4.Green : Color4.White;
			}
		}

		/// <summary>
		/// The sentinel slot always comes first, followed by the sorted base names. For example,
		/// "Audio/Music/Theme.ogg" yields the slot "Theme", and two files that differ only by
		/// extension yield two "Theme" slots.
		/// </summary>
		void GenerateSlots()
		{
			scene._SlotOrigin.Visible = false;
			GenerateSlot(notSetConst);

			var l = new List<string>();

			foreach (string cf in AssetsBundle.Instance.EnumerateFiles())
			{
				if (cf.StartsWith("Audio/Music/"))
				{
					l.Add(Path.GetFileNameWithoutExtension(cf));
				}
			}
			l.Sort();
			l.ForEach(trackName => 
			{
				GenerateSlot(trackName);
			});
		}

		void GenerateSlot(string musicName)
		{
			// Each slot is a deep clone of the hidden template, so changing one slot's text or
			// colour leaves the others alone.
			var node = scene._SlotOrigin.It.DeepCloneFast<Widget>(); ;
			var slot = new MM6.Scenes.EditMusic.SlotOrigin(node);
			slot.Visible = true;
			slot._Text.It.Text = musicName;
			listView.Add(slot.It);
			slots.Add(slot);
		}

		protected override void Update(float delta)
		{
			base.Update(delta);

			foreach (var slot in slots)
			{
				if (Input.WasMousePressed() && scene._Slots.It.IsMouseOver())
				{
					if (slot._Text.It.IsMouseOver())
					{
						SetCurrent(slot._Text.It.Text);
					}
				}
			}
		}

		[ButtonHandler("@BtnOk")]
		void BtnOkClick()
		{
			// When no track is selected, Accepted receives null instead of a data object with
			// flags.
			LocationMusicData data = null;
			if (selectedTrack != null)
			{
				data = new LocationMusicData
				{
					TrackName = selectedTrack,
					IsLooped = scene._BtnLooped._Check.Visible,
					IsExclusive = scene._BtnStopOnExit._Check.Visible
				};
			}
			Accepted(data);
			Close();
		}

		[ButtonHandler("@BtnCancel")]
		void BtnCancelClick()
		{
			Close();
		}
	}
}
