/*
 * Loads every scene and requires a non-empty Caption on each Tool that is neither draggable nor
 * interactive-HO-only.
 */
using System;
using Sugar;
using Lime;
using Kumquat;


namespace MM6.Tests
{
	public class AllToolsAreNamedTest : Test
	{
		protected override string GetName()
		{
			return "All tools are named.";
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
			foreach (Tool tool in scene.Descendants<Tool>())
			{
				// Draggable tools and interactive-HO-only tools are exempt from the caption rule.
				if (!tool.IsDraggable && !tool.IsInteractiveHOOnly)
				{
					CheckTool(tool);
				}
			}
		}

		private void CheckTool(Tool tool)
		{
			if (String.IsNullOrEmpty(tool.Caption))
			{
				AddErrorMessage("{0} has no caption", tool.GetPathInScene());
			}
		}
	}
}
