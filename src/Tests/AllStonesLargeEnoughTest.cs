/*
 * Measures Stone sizes in scene space against a 45-unit minimum. Run reports a fixed message
 * instead of scanning scenes, so it always returns false.
 */
using Sugar;
using Lime;
using Kumquat;


namespace MM6.Tests
{
	public class AllStonesLargeEnoughTest : Test
	{
		protected override string GetName()
		{
			return "All stones large enough.";
		}

		public override bool Run()
		{
			AddErrorMessage("Test disabled.");

			return ErrorMessages == null;
		}

		private void CheckScene(Frame scene)
		{
			foreach (Stone stone in scene.Descendants<Stone>())
			{
				CheckStone(scene, stone);
			}
		}

		private void CheckStone(Frame scene, Stone stone)
		{
			int min = 45;

			// The size is scaled by the stone's transform into the scene. For example, a 60x40
			// stone at scale 0.5 becomes 30x20, which fails as "30x20 < 45x45".
			Transform tx = stone.CalcTransformInSpaceOf(scene);
			int width = Mathf.Abs(tx.Scale.X * stone.Width).Round();
			int height = Mathf.Abs(tx.Scale.Y * stone.Height).Round();

			if (width < min || height < min)
			{
				AddErrorMessage(
					"{0}: {1}x{2} < {3}x{3}",
					stone.GetPathInScene(),
					width, height, min
				);
			}
		}
	}
}
