/*
 * Records player actions as steps against a Flow and drives an automatic play-through. The Make*
 * methods build a Step for the current location and pass it to CompleteStep, which checks the
 * location's hidden-object and puzzle plugins, completes a matching uncompleted Flow step, clears
 * hint highlights and raises StepMade. RunHint and FindActiveLocations read Flow's uncompleted
 * steps to highlight one or to list locations reachable through enabled exits. StartAutoPlay
 * queues a task that waits until journals, locations and the screen workflow are idle, then
 * performs the first uncompleted step or moves one hop toward its location. The task stops when no
 * step remains, when IsAutoPlayModeOn is cleared, or when failures add up to more than half a
 * second of frame time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kumquat;
using Lime;
using ProtoBuf;
using Sugar;
using MM6.Gameplay.ScenarioHelpers;
using MM6.Gameplay.LocationPlugins;
using Logic = MM6.Gameplay.LocationPlugins.HiddenObject;

namespace MM6.Gameplay
{
	[ProtoContract]
	public class Scenario
	{
		[ProtoMember(2)]
		public Flow Flow = new Flow();
		/// <summary>
		/// Static and shared by every instance. AutoPlayTask sets it at start and checks it on each
		/// loop, so clearing it from outside stops auto-play at the next iteration.
		/// </summary>
		public static bool IsAutoPlayModeOn = false;

		/// <summary>
		/// Set by RunHint when a hint is spent and cleared by CompleteStep. Comparing against it
		/// stops a repeated hint for the same step from spending another charge.
		/// </summary>
		[ProtoMember(1)]
		public Step HighlightedStep;

		/// <summary>
		/// Raised for every step that passes the plugin checks, even when Flow held no matching
		/// uncompleted step.
		/// </summary>
		public event Action<Step> StepMade;

		public void MakeStepCompletePuzzle()
		{
			var step = new StepCompletePuzzle(The.Game.CurrentLocation);
			CompleteStep(step);
		}

		public void MakeStepCompleteHO()
		{
			var step = new StepCompleteHO(The.Game.CurrentLocation);
			CompleteStep(step);
		}

		public void MakeStepClick(Area area)
		{
			var step = new StepClick(The.Game.CurrentLocation, area);
			CompleteStep(step);
		}

		public void MakeStepUse(Area area, Tool tool)
		{
			var step = new StepUse(The.Game.CurrentLocation, area, tool);
			CompleteStep(step);
		}

		public void MakeStepTake(Tool tool)
		{
			var step = new StepTake(The.Game.CurrentLocation, tool);
			CompleteStep(step);
		}

		/// <summary>
		/// Force-completes steps in Flow order until the first uncompleted one belongs to the
		/// current location or none remain. Example: with uncompleted steps A (loc1), B (loc2) and
		/// C (current), A and B are completed and the loop stops at C.
		/// </summary>
		public void CompleteAllStepsToCurrentLocation()
		{
			var step = Flow.FindFirstUncompleteStep();
			while (step != null && step.LocationId != The.Game.CurrentLocation.Id) {
				step.Complete();
				step = Flow.FindFirstUncompleteStep();
			}
		}

		/// <summary>
		/// Hint charge is reset only when the first uncompleted step is new and lies on the current
		/// location. A step on another location is still passed to HighlightStep, but no charge is
		/// spent on it.
		/// </summary>
		public void RunHint()
		{
			var step = Flow.FindFirstUncompleteStep();
			if (step == null || !step.IsSame(HighlightedStep)) {
				if (step != null && step.LocationId == The.Game.CurrentLocation.Id) {
					if (!CommandLineFlagExtensions.IsSet (CommandLineFlag.UnlimitedHint)) {
						The.Game.HintCharge = 0;
					}
					HighlightedStep = step;
				}
			}
			HighlightStep(step);
		}

		public class ActiveLocationData
		{
			public string LocationId;
			public Step PossibleStep;
		}

		/// <summary>
		/// Yields one entry per location: the first step, in Flow.Steps order, that is uncompleted,
		/// possible and on a reachable location. A location is skipped only once an entry exists,
		/// so a later step there can qualify when an earlier one is impossible.
		/// </summary>
		public List<ActiveLocationData> FindActiveLocations()
		{
			var activeLocations = new List<ActiveLocationData>();
			bool locationReachable;
			bool stepPossible;
			foreach (Step step in Flow.Steps) {
				if (!step.IsComplete
					&& !activeLocations.Any(ald => ald.LocationId == step.LocationId)) {
					locationReachable = IsLocationReachable(step.LocationId);
					stepPossible = step.IsPossible();
					if (locationReachable && stepPossible) {
						var ald = new ActiveLocationData() {
							LocationId = step.LocationId,
							PossibleStep = step
						};
						activeLocations.Add(ald);
					}
				}
			}
			return activeLocations;
		}

		/// <summary>
		/// Walks the route hop by hop, looking up each next location's exit area in the previous
		/// location. Any disabled exit makes the target unreachable. The current location is always
		/// reachable, a null route is not, and an empty route counts as reachable.
		/// </summary>
		private bool IsLocationReachable(string locationId)
		{
			var currentLoc = The.Game.CurrentLocation;
			var path = The.Router.Route (currentLoc.Id, locationId);
			if (currentLoc.Id == locationId) {
				return true;
			}
			if (path == null) {
				return false;
			}
			string lastLoc = currentLoc.Id;
			for (int i = 0; i < path.Count; i++) {
				Location l = The.Game.Locations[lastLoc];
				ExitArea ea = l.TryFindExitArea (path [i]);
				if (!ea.Enabled) {
					return false;
				}
				lastLoc = path [i];
			}
			return true;
		}

		/// <summary>
		/// Rejects the step while a started, incomplete HiddenObjectPlugin is present, unless the
		/// step is StepCompleteHO. It also rejects the step while an active PuzzlePlugin is
		/// present, unless the step is StepCompletePuzzle.
		/// </summary>
		private void CompleteStep(Step step)
		{
			bool allowHO = IsStepAllowedByHiddenObjectPlugin(step);
			bool allowPuzzle = IsStepAllowedByPuzzlePlugin(step);
			bool allowIHOS = IsStepAllowedByIHOSPlugin (step);
			var stepIsAllowed = allowHO && allowPuzzle;
			if (stepIsAllowed) {
				// Highlights are dropped only when a Flow step is actually completed; the event
				// below fires either way.
				var incompleteStep = Flow.FindFirstUncompleteStep(step);
				if (incompleteStep != null) {
					HighlightedStep = null;
					ClearHighlights();
					incompleteStep.Complete();
				}
				StepMade.SafeInvoke(step);
			}
		}

		private bool IsStepAllowedByIHOSPlugin(Step step)
		{
			InteractiveHOPlugin ihosp = null;
			if (The.Game.CurrentLocation.TryGetPlugin (out ihosp)) {
				return false;
			}
			return true;
		}

		private bool IsStepAllowedByPuzzlePlugin(Step step)
		{
			PuzzlePlugin pp = null;
			if (The.Game.CurrentLocation.TryGetPlugin (out pp)
				&& pp.IsActive
				&& !(step is StepCompletePuzzle)) {
				return false;
			}
			return true;
		}

		private bool IsStepAllowedByHiddenObjectPlugin(Step step)
		{
			HiddenObjectPlugin plugin;
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin)) {
				if (plugin.IsStarted && !plugin.IsComplete && !(step is StepCompleteHO)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A null step means nothing is left to hint, so existing highlights are cleared. Otherwise
		/// the current location's ScenarioPlugin draws the highlight.
		/// </summary>
		private void HighlightStep(Step step)
		{
			if (step == null) {
				ClearHighlights();
				return;
			}
			var scenarioPlugin = The.Game.CurrentLocation.GetPlugin<ScenarioPlugin>();
			scenarioPlugin.HighlightStep(step);
		}

		private void ClearHighlights()
		{
			var hhplugin = The.Game.CurrentLocation.GetPlugin<HintHighlightPlugin>();
			hhplugin.ClearHighlights();
		}

		public void StartAutoPlay()
		{
			The.World.Tasks.Add (AutoPlayTask());
		}

		private IEnumerator<object> AutoPlayTask()
		{
			IsAutoPlayModeOn = true;
			var step = Flow.FindFirstUncompleteStep();
			var tryDelay = 0f;
			while (step != null && IsAutoPlayModeOn) {
				// Wait before start if some journal is opened
				bool isReadyToDoStep = true;
				// An open journal is closed and this iteration is skipped, so the step runs on a
				// later frame only once nothing blocks it.
				if (Shell.Journal.Instances.Count > 0) {
					Shell.Journal.Instances [0].Close ();
					isReadyToDoStep = false;
				}
				// Wait until all locations are stopped
				if (!The.Game.Locations.IsAllAliveLocationsIdle ()) {
					isReadyToDoStep = false;
				}
				// Wait until scenes don't running
				if (The.GameScreen == null || The.GameScreen.Workflow.TaskCount > 0) {
					isReadyToDoStep = false;
				}
				if (isReadyToDoStep) {
					// Shared with DoStepTask and its helpers, which start it at true and set it to
					// false on any failure.
					var isSuccess = new TaskResult<bool>();
					yield return DoStepTask (step, isSuccess);
					// Re-read after each attempt, because the step may now be complete or the
					// location may have changed.
					step = Flow.FindFirstUncompleteStep();
					if (isSuccess.Value) {
						tryDelay = 0;
					} 
					else {
						// Consecutive failures accumulate frame time, and any success resets it.
						// Example: at a Delta of 0.016, 31 failures give 0.496 and the 32nd gives
						// 0.512, which is above 0.5, so auto-play stops.
						tryDelay += TaskList.Current.Delta;
						if (tryDelay > 0.5f) {
							Console.WriteLine ("AutoPlay: Stopped by delay.");
							step = null;
						}
					}
				} else {
					yield return 0;
				}
			}
			IsAutoPlayModeOn = false;
			Console.WriteLine ("AutoPlay: Stopped.");
		}

		/// <summary>
		/// Handles the step where the player stands. Otherwise it moves one hop toward the step's
		/// location and lets AutoPlayTask call again on later iterations. A StepCompleteHO also
		/// counts as local when the HO plugin's location matches the step's location.
		/// </summary>
		private IEnumerator<object> DoStepTask(Step step, TaskResult<bool> isSuccess)
		{
			isSuccess.Value = true;
			var isAtStepLocation = step.LocationId == The.Game.CurrentLocation.Id;
			if (step is StepCompleteHO) {
				var hoPlugin = The.Game.CurrentLocation.GetHOPlugin ();
				if (hoPlugin != null && hoPlugin.Location.Id == step.LocationId) {
					isAtStepLocation = true;
				}
			}
			if (isAtStepLocation) {
				yield return DoStepOnThisLocation (step, isSuccess);
				yield break;
			}
			bool currentLocationIsCombine = The.Game.CurrentLocation.TryGetPlugin<CombineLocationPlugin> ();
			bool currentLocationIsMont = The.Game.CurrentLocation.TryGetPlugin<MonologuePlugin> ();
			// With a MonologuePlugin present nothing is done and success stays true, so the loop
			// retries without the failure time growing.
			if (!currentLocationIsMont) {
				if (currentLocationIsCombine) {
					// Combine locations are left through their "Exit" stone rather than by
					// routing.
					Stone exit = The.Game.CurrentLocation ["Exit"];
					The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (exit);
				} else {
					var route = The.Router.Route (The.Game.CurrentLocation.Id, step.LocationId);
					if (route != null && route.Count > 0) {
						var nextLocation = route [0];
						Stone navigationStone = The.Game.CurrentLocation.Stones.Find (
							s => s is ExitArea && ((ExitArea)s).ExitTo.Equals (nextLocation)
						);
						if (navigationStone != null && navigationStone.Enabled) {
							yield return ChangeLocationTask ((ExitArea)navigationStone);
						} else {
							Console.WriteLine ("AutoPlay: can't find exitArea to {0}", nextLocation);
							isSuccess.Value = false;
						}
					}
					// Transition to the combine location
					else if (The.Game.Locations [step.LocationId].TryGetPlugin<CombineLocationPlugin> ()) {
						string tool = null;
						// When several tools match, the last one in ToolNames order is used.
						foreach (var t in The.Game.Inventory.ToolNames) {
							if (The.Warehouse [t].CombineLocation == step.LocationId) {
								tool = t;
							}
						}
						if (tool != null) {
							The.Game.Inventory.Remove (tool);
							yield return ChangeLocationTask (step.LocationId);
						} else {
							Console.WriteLine ("AutoPlay: can't find combine item to {0}", step.LocationId);
							isSuccess.Value = false;
						}
					}
					// Fallback
					else {
						Console.WriteLine ("AutoPlay: can't find route to {0}", step.LocationId);
						isSuccess.Value = false;
					}
				}
			}
		}

		/// <summary>
		/// Changes location and then waits frame by frame until the new location's effects are no
		/// longer busy. The overload below does the same for a location id.
		/// </summary>
		IEnumerator<object> ChangeLocationTask(ExitArea exitArea)
		{
			The.Game.ChangeLocation(exitArea);
			while (The.Game.CurrentLocation.Effects.IsBusy) {
				yield return 0;
			}
		}

		IEnumerator<object> ChangeLocationTask(string locationId)
		{
			The.Game.ChangeLocation(locationId);
			while (The.Game.CurrentLocation.Effects.IsBusy) {
				yield return 0;
			}
		}

		/// <summary>
		/// Dispatches on the step's runtime type to the matching handler, then yields one more
		/// frame.
		/// </summary>
		private IEnumerator<object> DoStepOnThisLocation(Step step, TaskResult<bool> isSuccess)
		{
			Console.WriteLine ("AutoPlay: do {0}", step.ToString());
			if (step is StepClick) {
				yield return DoStepClick (step as StepClick, isSuccess);
			}
			if (step is StepTake) {
				yield return DoStepTake (step as StepTake, isSuccess);
			}
			if (step is StepUse) {
				yield return DoStepUse (step as StepUse, isSuccess);
			}
			if (step is StepCompleteHO) {
				yield return DoStepCompleteHO (step as StepCompleteHO);
			}
			if (step is StepCompletePuzzle) {
				yield return DoStepCompletePuzzle (step as StepCompletePuzzle);
			}
			yield return 0;
		}

		/// <summary>
		/// Clicks the area only when it is visible and enabled; otherwise the attempt counts as a
		/// failure.
		/// </summary>
		private IEnumerator<object> DoStepClick(StepClick step, TaskResult<bool> isSuccess)
		{
			var stone = The.Game.CurrentLocation [step.AreaId];
			if (stone.Visible && stone.Enabled) {
				The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (stone);
			} else {
				Console.WriteLine ("AutoPlay: {0} disabled", stone.Id);
				isSuccess.Value = false;
			}
			yield return 0;
		}

		private IEnumerator<object> DoStepTake(StepTake step, TaskResult<bool> isSuccess)
		{
			var stone = The.Game.CurrentLocation [step.ToolId];
			if (stone.Visible && stone.Enabled) {
				The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (stone);
			} else {
				Console.WriteLine ("AutoPlay: {0} disabled", stone.Id);
				isSuccess.Value = false;
			}
			yield return 0;
		}

		/// <summary>
		/// Without a ToolId, the last required tool of the area that is currently available is
		/// chosen. Available means in the inventory, the "Raven" id, held on the cursor, or lying
		/// untaken in the location.
		/// </summary>
		private IEnumerator<object> DoStepUse(StepUse step, TaskResult<bool> isSuccess)
		{
			var area = (Area)The.Game.CurrentLocation [step.AreaId];
			string toolId = step.ToolId;
			if (toolId == null) {
				foreach (var ar in area.RequiredTools) {
					if (The.Game.Inventory.ToolNames.Contains (ar)
						|| ar == "Raven"
						|| The.Game.Cursor.Tool != null && The.Game.Cursor.Tool.Id == ar
						|| The.Game.CurrentLocation [ar] is Tool && !(The.Game.CurrentLocation [ar] as Tool).IsTaken) {
						toolId = ar;
					}
				}
			}
			bool haveTool = The.Game.Inventory.ToolNames.Contains (toolId);
			bool isRaven = toolId == "Raven";
			bool isTool = The.Game.Cursor.Tool != null && The.Game.Cursor.Tool.Id == toolId;
			bool haveToolOnStone = The.Game.CurrentLocation [toolId] is Tool && !(The.Game.CurrentLocation [toolId] as Tool).IsTaken;
			if (haveTool || isRaven || isTool || haveToolOnStone) {
				// An inventory tool is moved onto the cursor, and a tool lying in the location is
				// picked up through BehaviourPlugin. "Raven" or a tool already on the cursor is
				// set on the cursor from the warehouse.
				if (haveTool) {
					The.Game.Inventory.Remove (toolId);
					The.Game.Cursor.Tool = The.Warehouse [toolId];
				} else if (haveToolOnStone && !isRaven) {
					The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().TakeTool (The.Game.CurrentLocation [toolId] as Tool);
				} else {
					The.Game.Cursor.Tool = The.Warehouse [toolId];
				}

				if (area.Visible && area.Enabled) {
					The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (area);
				} else {
					Console.WriteLine ("AutoPlay: {0} disabled", area.Id);
					isSuccess.Value = false;
				}
			} else {
				Console.WriteLine ("AutoPlay: have no tool {0}", toolId);
				isSuccess.Value = false;
			}
			yield return 0;
		}

		/// <summary>
		/// Advances at most one action per call on the first untaken item. It clicks the item's
		/// hider if there is one, otherwise performs its combine (take a tool, click the area),
		/// otherwise clicks the item itself. An item in another location gets one hop of travel
		/// instead.
		/// </summary>
		private IEnumerator<object> DoStepCompleteHO(StepCompleteHO step)
		{
			var hoPlugin = The.Game.CurrentLocation.GetHOPlugin ();

			var item = hoPlugin.GetFirstUntakenItem ();
			if (item != null) {
				var itemloc = hoPlugin.FindItemLocation (item);
				if (itemloc != null) {
					// Item in current location
					if (itemloc == The.Game.CurrentLocation) {
						var itemstone = The.Game.CurrentLocation [item.Id] as Item;
						if (itemstone != null && !itemstone.IsTaken) {
							// Item is fixed
							var hider = hoPlugin.GetHider (itemstone);
							var combData = hoPlugin.GetCombineData (itemstone);
							if (hider != null) {
								// Interactive object
								hoPlugin.ClickStone (hider);
								The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (hider);
								yield return 0;
							} else {
								if (combData != null) {
									var combArea = The.Game.CurrentLocation[combData.CombineAreaId] as Area;
									if (combArea == null) {
										yield break;
									}
									Tool combTool = null;
									// The last untaken required tool found is the one used.
									foreach (var toolId in combArea.RequiredTools) {
										var tool = (Tool)The.Game.CurrentLocation [toolId];
										if (!tool.IsTaken) {
											combTool = tool;
										}
									}
									if (combTool == null) {
										yield break;
									}
									// Take tool
									if (combTool.Enabled) {
										The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().TakeTool (combTool);
									}
									// Use tool on combineArea
									hoPlugin.ClickStone (combArea);
									The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (combArea);
									yield return 0;
								} else {
									// Just fixed item
									hoPlugin.ClickStone (itemstone);
									The.Game.CurrentLocation.GetPlugin<BehaviourPlugin> ().Click (itemstone);
									yield return 0;
								}
							}
						}
					// Item in other location
					} else {
						var route = The.Router.Route (The.Game.CurrentLocation.Id, itemloc.Id);
						if (route != null && route.Count > 0) {
							var nextLocation = route [0];
							Stone navigationStone = The.Game.CurrentLocation.Stones.Find (
								s => s is ExitArea && ((ExitArea)s).ExitTo.Equals (nextLocation)
							);
							if (navigationStone != null && navigationStone.Enabled) {
								yield return ChangeLocationTask ((ExitArea)navigationStone);
							} else {
								yield break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The puzzle is skipped through ForcedSkipPuzzle rather than solved.
		/// </summary>
		private IEnumerator<object> DoStepCompletePuzzle(StepCompletePuzzle step)
		{
			var pp = The.Game.CurrentLocation.GetPlugin<PuzzlePlugin> ();
			pp.ForcedSkipPuzzle ();
			yield return 0;
		}
	}
}
