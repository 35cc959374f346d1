/*
 * Checks that each Tool's "Inventory" pose fits within 78x78. Run reports a fixed message instead
 * of scanning scenes, so it always returns false.
 */
using Sugar;
using Lime;
using Kumquat;


namespace MM6.Tests
{
	public class AllToolIconsInBoundsTest : Test
	{
		protected override string GetName()
		{
			return "All tool icons in bounds.";
		}

		public override bool Run()
		{
			AddErrorMessage("Test disabled.");

			return ErrorMessages == null;
		}

		private void CheckScene(Frame scene)
		{
			foreach (Tool tool in scene.Descendants<Tool>())
			{
				CheckTool(tool);
			}
		}

		private void CheckTool(Tool tool)
		{
			float maxDimension = 78f;

			// TryRunAnimation leaves the tool as it is when there is no "Inventory" animation.
			// Update(0f) lets the pose apply without advancing time, before the extent is
			// measured.
			tool.TryRunAnimation("Inventory");
			tool.Update(0f);

			Vector2 size = tool.CalcActualExtent().Size;

			// Either side can fail. For example, 80x60 is reported because 80 > 78, while exactly
			// 78 passes.
			if (size.X > maxDimension || size.Y > maxDimension)
			{
				AddErrorMessage(
					"{0}: {1}x{2} > {3}x{3}",
					tool.GetPathInScene(),
					size.X.Round(),
					size.Y.Round(),
					maxDimension
				);
			}
		}
	}
}
