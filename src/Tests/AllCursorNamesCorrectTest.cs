/*
 * Loads every scene and flags each Stone whose non-empty cursor name does not resolve to a known
 * cursor type.
 */
using System;
using Sugar;
using Lime;
using Kumquat;


namespace MM6.Tests
{
	public class AllCursorNamesCorrectTest : Test
	{
		protected override string GetName()
		{
			return "All cursor names correct.";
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
			foreach (Stone stone in scene.Descendants<Stone>())
			{
				CheckStone(stone);
			}
		}

		private void CheckStone(Stone stone)
		{
			CursorType cursorType;

			// A null or empty cursor name passes. The resolved cursorType is discarded; only the
			// lookup's success matters.
			if (!String.IsNullOrEmpty(stone.CursorName) && !Cursor.TryFindCursorByString(stone.CursorName, out cursorType))
			{
				AddErrorMessage(
					"{0}: Wrong cursor.",
					stone.GetPathInScene()
				);
			}
		}
	}
}
