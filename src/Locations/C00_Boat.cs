/*
 * Runs the boat scene that ends the playable game. On first entry it disables the stones, plays
 * the "Start" animation of the location identifier, marks the SailToSleepyHollow goal complete and
 * then enables the stones again. Touching the far bridge area plays the spyglass cutscene and
 * builds an end dialog. When that dialog hides, it flags the story complete, saves and exits the
 * application. The location's music is a looped, exclusive track.
 */
using System.Collections.Generic;

using ProtoBuf;

using Kumquat;
using Lime;
using MM6.Shell;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class C00_Boat : Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C00_Boat";
			public const string FarBridgeArea = "FarBridgeArea";
			public const string Clover = "Clover";
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			FarBridgeArea.WrongToolUseBBTText = "[85]I wonder who are those men on the bridge?";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_C/C00_Boat/C00_Boat.scene";
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();

			// The returned map of stones is needed by EnableAllStones at the end, so the stones
			// stay unusable until the identifier animation and the goal update have finished.
			Dictionary<Stone, bool> stones = DisableAllStones();

			Frame["LocationIdentifier"].Visible = true;
			yield return Frame["LocationIdentifier"].Play("Start");
			
			The.Game.Goals.SetCompleted(Gameplay.GoalHelpers.Goal.SailToSleepyHollow);

			EnableAllStones(stones);
		}

		private Area FarBridgeArea
		{
			get { return this[Ids.FarBridgeArea] as Area; }
		}

		private Item Clover
		{
			get { return this[Ids.Clover] as Item; }
		}

		[TouchHandler(Ids.FarBridgeArea)]
		IEnumerator<object> FarBridgeAreaTouch(Area area)
		{
			// The area is disabled before the cutscene, so it is not left active for the rest of
			// this handler.
			Disable(area);

			The.GameScreen.HUD.Hide();
			yield return ShowCutSceneTask(Frame.Play("Spyglass"), Frame.Markers["Skip"], true);

			Confirmation dialog = new Confirmation(
					"[145]End Demo",
					"[146]Thank you for playing Midnight Mysteries: Ghostwriting. Please take a moment to fill out the survey!",
					true
			);
			// The profile flag is set and app data saved before the screen closes and the
			// application exits, so the completed story is written before shutdown.
			dialog.BeforeHide = () =>
			{
				The.Profile.IsStoryComplete = true;
				The.Application.SaveAppData();

				The.GameScreen.Close();
				The.Application.Exit();
			};
		}

		protected override void InitDefaultMusic()
		{
			Music = new MM6.Gameplay.LocationMusicData {
				TrackName = "IrvingUnderscore",
				IsLooped = true,
				IsExclusive = true
			};
		}
	}
}
