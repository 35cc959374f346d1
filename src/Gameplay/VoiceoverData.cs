using Lime;

namespace MM6.Gameplay
{
	/// <summary>
	/// A voiceover line being played. Current is the last one started; starting another stops it.
	/// </summary>
	public class VoiceoverData
	{
		public static VoiceoverData Current;

		public readonly Voiceover Voiceover;

		Sound sound;

		/// <summary>
		/// A line that plays no sound counts as stopped at once.
		/// </summary>
		public bool IsStopped
		{
			get { return sound == null || sound.IsStopped; }
		}

		public VoiceoverData(Voiceover voiceover, Sound sound)
		{
			Voiceover = voiceover;
			this.sound = sound;
		}

		public void Stop()
		{
			if (sound != null) {
				sound.Stop();
			}
		}
	}

	public static class VoiceoverExtensions
	{
		const string VoiceoverFolder = "Audio/Voiceover/";

		public static VoiceoverData Play(this Voiceover voiceover)
		{
			if (VoiceoverData.Current != null) {
				VoiceoverData.Current.Stop();
			}
			Sound sound = null;
			if (!voiceover.IsEmpty()) {
				sound = AudioSystem.Play(VoiceoverFolder + voiceover, AudioChannelGroup.Effects);
			}
			VoiceoverData.Current = new VoiceoverData(voiceover, sound);
			return VoiceoverData.Current;
		}

		/// <summary>
		/// True when the line has nothing to play: voiceovers are turned off in the options, or the
		/// bundle has no sound for it.
		/// </summary>
		public static bool IsEmpty(this Voiceover voiceover)
		{
			return !The.Application.AppData.IsVoiceOversEnabled ||
				!AssetsBundle.Instance.FileExists(VoiceoverFolder + voiceover + ".sound");
		}
	}
}
