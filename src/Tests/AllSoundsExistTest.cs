/*
 * Loads every scene and reports each Audio node whose sample has no matching ".sound" file in the
 * asset bundle.
 */
using Sugar;
using Lime;


namespace MM6.Tests
{
	public class AllSoundsExistTest : Test
	{
		protected override string GetName()
		{
			return "All sounds exist.";
		}

		public override bool Run()
		{
			foreach (Frame scene in EnumerateScenes())
			{
				CheckScene(scene);
			}

			return ErrorMessages == null;
		}

		private void CheckScene(Frame scene)
		{
			foreach (Audio audio in scene.Descendants<Audio>())
			{
				CheckAudio(audio);
			}
		}

		private void CheckAudio(Audio audio)
		{
			// The extension is appended to the sample path; for example, a path "Sounds/Door"
			// checks for "Sounds/Door.sound".
			if (!AssetsBundle.Instance.FileExists(audio.Sample.Path + ".sound"))
			{
				AddErrorMessage("{0}: no file", audio.GetPathInScene());
			}
		}
	}
}
