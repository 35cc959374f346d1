using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	/// <summary>
	/// Starts the music the game wants when it is not playing on entry. Entering a location does
	/// not start music that has not changed, so without this a loaded game, or one resumed from the
	/// menu, which stops the music, would stay silent.
	/// </summary>
	[ProtoContract]
	public class MusicPlugin : Plugin
	{
		/// <summary>
		/// Runs before the location asks for its own music; like Game.WantMusic, a one-shot track
		/// that is not exclusive is not played again.
		/// </summary>
		public override void OnEnter()
		{
			base.OnEnter();
			var music = The.Game.Music;
			if (music != null && music.TrackName != null &&
				(music.IsLooped || music.IsExclusive) &&
				The.SoundManager.MusicTrackName != music.TrackName)
			{
				The.SoundManager.PlayMusic(music.TrackName, music.IsLooped);
			}
		}
	}
}
