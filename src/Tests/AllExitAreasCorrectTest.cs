/*
 * Loads every scene and checks that each ExitArea names a target in ExitTo and that the target is
 * one of the known location names.
 */
using System;
using System.Collections.Generic;
using Sugar;
using Lime;
using Kumquat;


namespace MM6.Tests
{
	public class AllExitAreasCorrectTest : Test
	{
		protected override string GetName()
		{
			return "All exit areas correct.";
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
			foreach (ExitArea exitArea in scene.Descendants<ExitArea>())
			{
				CheckExitArea(exitArea);
			}
		}

		private void CheckExitArea(ExitArea ea)
		{
			// An empty target is reported and the name lookup is skipped, so each area yields at
			// most one message.
			if (String.IsNullOrEmpty(ea.ExitTo))
			{
				AddErrorMessage("{0}: ExitTo is empty", ea.GetPathInScene());

				return;
			}

			// The name list is fetched again for every exit area. List.Contains compares strings
			// exactly, so case must match.
			List<string> locNames = Utils.GetAllLocationNames();
			if (!locNames.Contains(ea.ExitTo))
			{
				AddErrorMessage(
					"{0}: ExitTo heads to {1}, and there is no such place.",
					ea.GetPathInScene(),
					ea.ExitTo
				);
			}
		}
	}
}
