// Stand-in for the Lime engine (headless): audio keeps group volumes and sound state, and plays nothing.
using System.Collections.Generic;
using ProtoBuf;

namespace Lime
{
	public enum AudioChannelGroup { Effects, Music }

	[ProtoContract]
	public class SerializableSample
	{
		[ProtoMember(1)]
		public string Path { get; set; }
		public SerializableSample() { }
		public SerializableSample(string path) { Path = path; }
	}

	// A silent sound: nothing is decoded, so a sound that does not loop is over as soon as it starts.
	public class Sound
	{
		public bool IsStopped { get; private set; }
		public float Volume { get; set; } = 1;
		public Sound(bool looping) { IsStopped = !looping; }
		public void Stop() { IsStopped = true; }
	}

	public static class AudioSystem
	{
		static readonly Dictionary<AudioChannelGroup, float> groupVolumes = new Dictionary<AudioChannelGroup, float>();
		public static bool IsPaused { get; private set; }
		public static float GetGroupVolume(AudioChannelGroup group)
		{
			float volume;
			return groupVolumes.TryGetValue(group, out volume) ? volume : 1;
		}
		public static void SetGroupVolume(AudioChannelGroup group, float volume) { groupVolumes[group] = volume; }
		public static void PauseAll() { IsPaused = true; }
		public static void ResumeAll() { IsPaused = false; }
		// Keeps the audio device awake; a silent device needs nothing.
		public static void BumpAll() { }
		public static Sound Play(string path, AudioChannelGroup group, bool looping = false) { return new Sound(looping); }
	}
}
