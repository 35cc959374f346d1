/*
 * Holds one player's saved state as a protobuf contract: name, progress counters, difficulty,
 * unlock flags and a game per game name. Current picks the active profile from the application's
 * data. SetGame resumes the stored game for a name or starts a fresh one.
 */
using System.Collections.Generic;
using Sugar.Common;
using MM6.Gameplay;
using MM6.Scenes;
using MM6.RavenRelated;
using ProtoBuf;

namespace MM6
{
	[ProtoContract]
	public class Profile
	{
		[ProtoMember(1)] public string Name;
		[ProtoMember(2)] private Dictionary<string, Game> games = new Dictionary<string, Game>();
		[ProtoMember(3)] public RavenAccessories RavenAccessories = new RavenAccessories();
		[ProtoMember(4)] public bool IsStoryComplete;
		[ProtoMember(5)] public int CoinsCollected;
		[ProtoMember(6)] public int CloversCollected;
		[ProtoMember(7)] public DifficultySettings DifficultySettings = DifficultySettings.CreateCasualLevel();
		[ProtoMember(8)] private bool isRavenRoomUnlocked;
		[ProtoMember(9)] public bool IsHUDLocked;
		public bool IsRavenRoomUnlocked
		{
			// The command-line flag only widens the getter. Only the field is serialized, so the
			// flag never ends up saved.
			get { return isRavenRoomUnlocked || CommandLineFlag.RavenRoomUnlocked.IsSet(); }
			set { isRavenRoomUnlocked = value; }
		}

		public Profile() { }

		public Profile(string name)
		{
			Name = name;
		}

		public static Profile Current
		{
			get
			{
				var appData = The.Application.AppData;
				if (appData.Profiles == null) {
					return null;
				}
				if (appData.Profiles.Count < 1) {
					return null;
				}
				// An index past the end is reset to 0 and saved. For example, with 2 profiles and
				// an index of 5 the first profile is returned.
				if (appData.CurrentProfile > appData.Profiles.Count - 1) {
					appData.CurrentProfile = 0;
					The.Application.SaveAppData();
				}
				return appData.Profiles[appData.CurrentProfile];
			}
		}

		public Game Game { get; private set; }

		public void SetGame(string gameName)
		{
			Game = null;
			Game game;
			// A missing key and a null entry left by ClearGame both lead to a new game that starts
			// at its start location and replaces the entry.
			if (games.TryGetValue(gameName, out game)) {
				Game = game;
			}
			if (Game == null) {
				Game = new Game(gameName);
				Game.GoToStartLocation();
				games[gameName] = Game;
			}
		}

		public void ClearGame(string gameName)
		{
			// The key is kept with a null value rather than removed. SetGame treats that the same
			// way as an unknown name.
			games[gameName] = null;
		}
	}
}
