using System.Collections.Generic;
using Lime;

namespace MM6
{
	/// <summary>
	/// Plays sound effects by id from Audio/Sounds in the Effects group and music tracks from
	/// Audio/Music in the Music group, whose volumes the options set. One music track plays at a
	/// time.
	/// </summary>
	public class SoundManager
	{
		const string SoundsFolder = "Audio/Sounds/";
		const string MusicFolder = "Audio/Music/";

		static SoundManager instance;

		/// <summary>
		/// Created on first use; nothing else creates it.
		/// </summary>
		public static SoundManager Instance
		{
			get { return instance ?? (instance = new SoundManager()); }
		}

		Sound music;

		/// <summary>
		/// The track last started by PlayMusic, null while no music plays.
		/// </summary>
		public string MusicTrackName { get; private set; }

		/// <summary>
		/// Volume is in percent of the group volume. A sound with a fade-in starts silent and
		/// reaches its volume after fadeInTime seconds.
		/// </summary>
		public Sound PlaySound(string id, bool looped = false, AudioChannelGroup? group = null, float fadeInTime = 0, int volume = 100)
		{
			var sound = AudioSystem.Play(SoundsFolder + id, group ?? AudioChannelGroup.Effects, looped);
			sound.Volume = volume * 0.01f;
			if (fadeInTime > 0) {
				The.World.Tasks.Add(FadeInTask(sound, fadeInTime, sound.Volume));
			}
			return sound;
		}

		IEnumerator<object> FadeInTask(Sound sound, float fadeInTime, float volume)
		{
			for (float time = 0; time < fadeInTime && !sound.IsStopped; time += TaskList.Current.Delta) {
				sound.Volume = volume * time / fadeInTime;
				yield return 0;
			}
			sound.Volume = volume;
		}

		/// <summary>
		/// Stops the music playing and starts the given track; null only stops the music.
		/// </summary>
		public void PlayMusic(string trackName, bool looped)
		{
			if (music != null) {
				music.Stop();
				music = null;
			}
			MusicTrackName = trackName;
			if (trackName != null) {
				music = AudioSystem.Play(MusicFolder + trackName, AudioChannelGroup.Music, looped);
			}
		}
	}
}
