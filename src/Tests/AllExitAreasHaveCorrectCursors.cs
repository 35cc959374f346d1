/*
 * Uses the running game's locations to require the "Zoom" cursor on exit areas that lead into an
 * inspectable location. A location counts as inspectable if it has a closeup, interactive
 * hidden-object or hidden-object plugin. Without a started game, the test records a single message
 * and fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sugar;
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;


namespace MM6.Tests
{
	public class AllExitAreasHaveCorrectCursors : Test
	{
		protected override string GetName()
		{
			return "All exit areas have correct cursors";
		}

		public override bool Run()
		{
			if (The.Game != null)
			{
				foreach (Frame scene in EnumerateScenes())
				{
					CheckScene(scene);
				}
			}
			else
			{
				AddErrorMessage("For this test Game must be started.");
			}

			return ErrorMessages == null;
		}

		private void CheckScene(Frame scene)
		{
			// Exit areas leading to a location in this list are never checked.
			List<string> exceptions = new List<string>() { "A03_PlayerStudy" };

			foreach (ExitArea exitArea in scene.Descendants<ExitArea>())
			{
				MM6.Gameplay.Location toLocation = The.Game.Locations[exitArea.ExitTo];

				// Checks are skipped when the target location is not found, when the area is an
				// exit back, or when the target is in the exceptions list.
				if (toLocation != null && !exitArea.IsExitBack && !exceptions.Contains(exitArea.ExitTo))
				{
					bool hasInspectable = false;

					CloseupPlugin closeUpPlugin = null;
					InteractiveHOPlugin interactiveHoPlugin = null;
					HiddenObjectPlugin hoPlugin = null;

					// Plugins are probed in order, and later probes run only while nothing has
					// been found yet; any single hit marks the target inspectable.
					toLocation.TryGetPlugin<CloseupPlugin>(out closeUpPlugin);

					if (closeUpPlugin == null)
					{
						toLocation.TryGetPlugin<InteractiveHOPlugin>(out interactiveHoPlugin);

						if (interactiveHoPlugin == null)
						{
							hoPlugin = toLocation.GetHOPlugin();

							if (hoPlugin != null)
							{
								hasInspectable = true;
							}
						}
						else
						{
							hasInspectable = true;
						}
					}
					else
					{
						hasInspectable = true;
					}

					// The comparison is exact, so "zoom" fails. A cursor of "Walk" would be
					// reported as "cursor is \"Walk\"", and a null or empty one as "cursor is
					// empty".
					if (hasInspectable && exitArea.CursorName != "Zoom")
					{
						string cursor;

						if (String.IsNullOrEmpty(exitArea.CursorName))
						{
							cursor = "empty";
						}
						else
						{
							cursor = "\"" + exitArea.CursorName + "\"";
						}

						AddErrorMessage("{0}: cursor is {1}", exitArea.GetPathInScene(), cursor);
					}
				}
			}
		}
	}
}
