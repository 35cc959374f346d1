/*
 * Handles player clicks in a location. OnMouseDown finds the stone under the cursor and passes it
 * to Click, which hands it to every handler through an `as` cast, so only the handler matching the
 * stone's type gets a non-null argument. The exit, tool, area and item handlers read and change
 * the one tool held by The.Game.Cursor, either putting a tool on the cursor, spending it on an
 * area, or returning it with OnThrowTool. On entering, exits to completed closeup and
 * hidden-object locations are disabled and stone animations start. On initialization, areas that
 * need tools get the Act cursor.
 */
using Kumquat;
using Lime;
using System;
using System.Collections.Generic;
using Sugar;
using System.Xml.Serialization;
using ProtoBuf;
using OpenTK;

namespace MM6.Gameplay.LocationPlugins
{
    [ProtoContract]
	public class BehaviourPlugin : Plugin
	{
		public override void Initialize()
		{
            base.Initialize();
            UpdateCursorsOnAreas();
        }
        public override void OnMouseDown()
        {
            base.OnMouseDown();
                        
            // Both values are read before Click because Click can set CurrentExit and replace the
            // cursor tool, and the checks below compare the state before and after the click.
            var stoneUnderCursor = Location.GetStoneUnderCursor();
            var hadExitBefore = Location.CurrentExit != null;
            var currentToolId = The.Game.Cursor.Tool?.Id;
            if (stoneUnderCursor != null) {
                Click(stoneUnderCursor);
            }
            if(The.Game.Cursor.Tool != null) {
               // True only when this click made CurrentExit go from null to non-null.
               var isPotentiallyDblClickedExit = (!hadExitBefore && (Location.CurrentExit != null));
               // If the click put a different tool on the cursor (the snapshot may have been
               // null), the new tool is kept instead of being dropped.
               var isDblClickDetected = (currentToolId != The.Game.Cursor.Tool.Id);
               // If the click did not change the tool and opened no exit, the held tool is
               // dropped. At most one of these two branches can drop the tool, because the second
               // one needs a new exit.
               if (!isPotentiallyDblClickedExit && !isDblClickDetected) {
                   OnThrowTool();
               }
               if (isPotentiallyDblClickedExit && The.Game.Cursor.Tool.IsDraggable) {
                   OnThrowTool();
               }
            }
        }

        public void Click(Stone stone)
        {
            // Each handler returns at once on null, so a stone only triggers the handlers whose
            // type it matches.
            OnExitAreaClicked(stone as ExitArea);
            OnToolClicked(stone as Tool);
            OnAreaClicked(stone as Area);
			OnItemClicked(stone as Item);
        }
        
        public override void OnEnter()
        {
            base.OnEnter();
            OnEnter_DisableAllExitsToCompletedCloseupsAndHOs();
            Location.RefreshCloversControl();
            Location.Stones.ForEach(stone => stone.TryRunAnimation("Location"));
        }

        private void OnEnter_DisableAllExitsToCompletedCloseupsAndHOs()
        {
            foreach (var exitNode in Location.Frame.Descendants<ExitArea>()) {
                var location = The.Game.Locations[exitNode.ExitTo];
                CloseupPlugin plugin;
                // An exit is disabled if its target location has a completed closeup plugin or a
                // completed hidden-object plugin.
                if (location.TryGetPlugin<CloseupPlugin>(out plugin) && plugin.IsComplete) {
                    exitNode.Enabled = false;
                }
                // Убираем стрелки к HO, в которых предметы собраны
                HiddenObjectPlugin hiddenObjectPlugin;
                if (location.TryGetPlugin<HiddenObjectPlugin>(out hiddenObjectPlugin) && hiddenObjectPlugin.IsComplete) {
                    exitNode.Enabled = false;
                }
            }
        }
	    
		void OnThrowTool()
		{
            // Draggable tools go back to their stone on this location and become visible, enabled
            // and untaken again. Other tools go back to the inventory. The cursor must hold a
            // tool, because Tool is read without a null check.
            if (The.Game.Cursor.Tool.IsDraggable) {
                var tool = (Tool)Location.Stones.Find(stone => stone.Id == The.Game.Cursor.Tool.Id);
                if (tool != null) {
                    tool.Visible = true;
										tool.Enabled = true;
										tool.IsTaken = false;
                } else {
                    Console.WriteLine("WARNING! No tool {0} at location {1}!", The.Game.Cursor.Tool.Id, Location.Id);
                }
			} else {
				The.Game.Inventory.Add(The.Game.Cursor.Tool.Id);
			}
			// The cursor is cleared in both branches, so after this call no tool is held.
			The.Game.Cursor.Tool = null;
		}

		void OnItemClicked(Item item)
		{
			if (item != null) {
				var tool = The.Game.Cursor.Tool;
				if (tool == null) {
					// Coins and clovers are only collected with an empty cursor.
					if (item.IsCoin()) {
						OnRavenCoinClicked(item);
					}
					if (item.IsClover()) {
						OnCloverClicked(item);
					}
				}
			}
		}
		
		void OnRavenCoinClicked(Item coin)
		{
			// Disabling the item and marking it taken makes a repeated click fail this check, so
			// the counter goes up once per item.
			if (coin != null && coin.Enabled && !coin.IsTaken) {
				coin.Visible = false;
				coin.Enabled = false;
				coin.IsTaken = true;
				The.Game.Visualizer.TakeItem(coin);
					
				The.Profile.CoinsCollected++;
				The.GameScreen.HUD.CoinMeter.ShowAndHide();
			}
		}
		
		void OnCloverClicked(Item clover)
		{
			if (clover != null && clover.Enabled && !clover.IsTaken) {
				clover.Visible = false;
				clover.Enabled = false;
				clover.IsTaken = true;
				The.Profile.CloversCollected++;
				The.Game.Visualizer.TakeItem(clover);
				
			}
		}
		
		void OnAreaClicked(Area area)
		{
			if (area != null) {
				var tool = The.Game.Cursor.Tool;
				var useNegativeComment = false;
				// With a Grab, Eye or Talk cursor, a held tool only produces a refusal line and
				// the interaction below runs only with an empty cursor. Any other cursor name
				// always goes on to the interaction.
				if (
					area.CursorName == CursorType.Grab.ToString() ||
					area.CursorName == CursorType.Eye.ToString() ||
					area.CursorName == CursorType.Talk.ToString()
				) {
					if (tool == null) {
						useNegativeComment = true;
					} else {
						if (tool.Id == "Raven") {
							Location.BBT("[10]My raven can't help me with that.");
						} else {
							Location.BBT("[11]This just won't work.");
						}
					}
				} else {
					useNegativeComment = true;
				}
				if (useNegativeComment) {
					// An area with no required tools counts as a plain click, and Touched gets
					// null.
					if (area.RequiredTools.Count == 0) {
						The.Game.Scenario.MakeStepClick(area);
						area.Touched.SafeInvoke(null);
					} else if (tool != null && area.RequiredTools.Contains(The.Game.Cursor.Tool.Id)) {
						The.Game.Cursor.Tool = null;
						The.Game.Scenario.MakeStepUse(area, tool);
						area.Touched.SafeInvoke(tool);
					} else {
						if (area.TouchedWrong != null) {
							area.TouchedWrong.SafeInvoke(tool);
						} else {
							// With no tool, the area's own text is spoken if it has one. With no
							// tool and no text, nothing is said.
							if (tool == null && !string.IsNullOrEmpty(area.WrongToolUseBBTText)) {
								Location.BBT(area.WrongToolUseBBTText);
							} else {
								if (tool != null && tool.Id == "Raven") {
									Location.BBT("[10]My raven can't help me with that.");
								} else if (tool != null)  {
									Location.BBT("[11]This just won't work.");
								}
							}
						}
					}
				}
			}
		}

		void OnToolClicked(Tool tool)
		{
			if (tool != null) {
				// The stone always leaves the scene. A draggable tool goes onto the cursor, and
				// any tool already held is dropped first. A non-draggable tool is recorded as a
				// take step and sets its take flag.
				tool.Visible = false;
				tool.Enabled = false;
				tool.IsTaken = true;
				
				if (tool.IsDraggable) {
					if (The.Game.Cursor.Tool != null) {
						OnThrowTool();
					}
					The.Game.Cursor.Tool = The.Warehouse.Tools[tool.Id];
				} else {
					The.Game.Scenario.MakeStepTake(tool);
					The.Game.Visualizer.TakeTool(tool);
                    Location.SetFlag(Flags.TakeTool(tool.Id));
				}
            }
		}

		void OnExitAreaClicked(ExitArea exitArea)
		{
			if (exitArea != null) {
                var canExit = true;
				// While a tool is held, exits with a walk cursor are blocked. Exits with any other
				// cursor name still change location.
				if (The.Game.Cursor.Tool != null) {
                    var walkableCursors = new List<string> {
                        CursorType.WalkDown.ToString(),
                        CursorType.WalkUp.ToString(),
                        CursorType.WalkLeft.ToString(),
                        CursorType.WalkRight.ToString(),
                        CursorType.WalkDownLeft.ToString(),
                        CursorType.WalkDownRight.ToString(),
                        CursorType.WalkUpLeft.ToString(),
                        CursorType.WalkUpRight.ToString(),
                    };
                    if (walkableCursors.Contains(exitArea.CursorName)) {
                        canExit = false;
                    }
                }
                if (canExit) {
                    if (exitArea.StepsSound != null) {
                        The.SoundManager.PlaySound(exitArea.StepsSound);
                    }
                    The.Game.ChangeLocation(exitArea);
                }
			}
		}
		
		public void TakeTool(Tool tool)
		{
			// Same path as clicking the tool on the scene.
			OnToolClicked(tool);
		}
		
		public void DropTool()
		{
			// Needs a tool on the cursor, as OnThrowTool does.
			OnThrowTool();
		}

        public void UpdateCursorsOnAreas()
        {
            // Only areas with no cursor name and at least one required tool get Act, so cursor
            // names that are already set are kept.
            foreach (var area in Location.Frame.Descendants<Area>()) {
                if (area.CursorName == null && area.RequiredTools.Count > 0) {
                    area.CursorName = CursorType.Act.ToString();
                }
            }
        }
	}
}
