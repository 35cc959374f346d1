/*
 * Runs a drag-and-drop assembly puzzle in which eight armour parts go onto a figure in a fixed
 * dependency order, producing a "Warrior" inventory item. While the player drags an allowed part,
 * Update compares its position with a target taken from that part's own Position animation and
 * sets isPositionCorrect. The drop handler then reads that flag to accept or reject the part. Each
 * accepted part rebuilds UseEquipmentArea's list of allowed tools from a table of prerequisites,
 * which unlocks the parts whose prerequisites are now placed. The seven "Equipment" inventory
 * items are taken away on entry and given back on leaving, unless the puzzle was finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
namespace MM6.Locations
{
	[ProtoContract]
	public sealed class Combine_Equipment : Gameplay.Location
	{
		#region Ids
		public static class Ids
		{
			public const string Id = "Combine_Equipment";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Warrior = "Warrior";
			public const string EqHelm = "EqHelm";
			public const string EqHand_Left = "EqHand_Left";
			public const string EqMask = "EqMask";
			public const string EqSword = "EqSword";
			public const string EqShield = "EqShield";
			public const string EqHand_Right = "EqHand_Right";
			public const string EqBrest_Plate = "EqBrest_Plate";
			public const string EqLegs = "EqLegs";
			public const string UseLeftHandArea = "UseLeftHandArea";
			public const string UseSwordArea = "UseSwordArea";
			public const string UseCapArea = "UseCapArea";
			public const string UseHeadArea = "UseHeadArea";
			public const string UseShieldArea = "UseShieldArea";
			public const string UseHandRightArea = "UseHandRightArea";
			public const string UseBodyArea = "UseBodyArea";
			public const string UseEquipmentArea = "UseEquipmentArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		#endregion

		#region Locators
		protected override string GetPath()
		{
			return "Locations/CombineTools/Combine_Equipment/Combine_Equipment.scene";
		}

		Area CloseButtonArea
		{
			get { return this["CloseButtonArea"] as Area; }
		}

		Tool Warrior
		{
			get { return this["Warrior"] as Tool; }
		}

		Tool EqHelm
		{
			get { return this["EqHelm"] as Tool; }
		}

		Tool EqHand_Left
		{
			get { return this["EqHand_Left"] as Tool; }
		}

		Tool EqMask
		{
			get { return this["EqMask"] as Tool; }
		}

		Tool EqSword
		{
			get { return this["EqSword"] as Tool; }
		}

		Tool EqShield
		{
			get { return this["EqShield"] as Tool; }
		}

		Tool EqHand_Right
		{
			get { return this["EqHand_Right"] as Tool; }
		}

		Tool EqBrest_Plate
		{
			get { return this["EqBrest_Plate"] as Tool; }
		}

		Tool EqLegs
		{
			get { return this["EqLegs"] as Tool; }
		}

		Area UseLeftHandArea
		{
			get { return this["UseLeftHandArea"] as Area; }
		}

		Area UseSwordArea
		{
			get { return this["UseSwordArea"] as Area; }
		}

		Area UseCapArea
		{
			get { return this["UseCapArea"] as Area; }
		}

		Area UseHeadArea
		{
			get { return this["UseHeadArea"] as Area; }
		}

		Area UseShieldArea
		{
			get { return this["UseShieldArea"] as Area; }
		}

		Area UseHandRightArea
		{
			get { return this["UseHandRightArea"] as Area; }
		}

		Area UseBodyArea
		{
			get { return this["UseBodyArea"] as Area; }
		}

		Area UseEquipmentArea
		{
			get { return this["UseEquipmentArea"] as Area; }
		}

		Area CU
		{
			get { return this["CU"] as Area; }
		}

		Area Exit
		{
			get { return this["Exit"] as Area; }
		}
		#endregion

		/// <summary>
		/// Set only once all eight parts are placed; OnLeave reads it to decide whether to return
		/// the seven items.
		/// </summary>
		[ProtoMember(101)]
		bool isComplete;
		/// <summary>
		/// Update writes this every frame while an allowed part is dragged, and the next drop reads
		/// it. It starts true so that the legs, placed automatically on first entry, are accepted.
		/// Each accepted drop resets it to false, so the next part must be snapped again.
		/// </summary>
		[ProtoMember(102)]
		bool isPositionCorrect = true;

		#region ILocation implementation
		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
			// The plugin is told to ignore area requirements, because UseEquipmentArea's allowed
			// tools are rebuilt by the drop handler. The seven names are the items OnEnter removes
			// and OnLeave restores.
			CombineLocationPlugin plugin = new CombineLocationPlugin();
			plugin.IsAreasRequirementsIgnored = true;
			plugin.AddRequirements("Equipment01", "Equipment02", "Equipment03", "Equipment04", "Equipment05", "Equipment06", "Equipment07");
			AddPlugin(plugin);

			// Warrior stays disabled in the scene; completion adds it to the inventory by name
			// instead.
			Disable(Warrior);
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			// Any tool already on the cursor is dropped first. The legs are then taken and the
			// cursor cleared, so the drop handler sees the legs as taken but not held. With
			// isPositionCorrect still at its initial true, the handler places them as the first
			// part.
			if (The.Game.Cursor.Tool != null)
				GetPlugin<BehaviourPlugin>().DropTool();
			GetPlugin<BehaviourPlugin>().TakeTool(EqLegs);
			The.Game.Cursor.Tool = null;
			yield return UseEquipmentAreaTouch(UseEquipmentArea, EqLegs);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// The plugin's items leave the inventory while the puzzle is open. OnLeave puts them
			// back unless isComplete is set, so leaving early loses nothing.
			foreach (string t in GetPlugin<CombineLocationPlugin>().RequiredTools)
				The.Game.Inventory.Remove(t);
		}

		public override void OnLeave()
		{
			base.OnLeave();
			if (!isComplete)
				foreach (string t in GetPlugin<CombineLocationPlugin>().RequiredTools)
					The.Game.Inventory.Add(t);
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			// Only parts currently allowed by UseEquipmentArea get the snap preview. The scene
			// widget with the dragged tool's Id supplies the target, which is the value at index 1
			// of its Position animation keys.
			if (The.Game.Cursor.Tool != null && UseEquipmentArea.RequiredTools.Contains(The.Game.Cursor.Tool.Id))
			{
				var toolId = The.Game.Cursor.Tool.Id;
				var cloneId = string.Format("{0}_Clone", toolId);
				var tool = this[toolId] as Tool;
				var toolOriginalPosition = (Vector2)tool.Animators["Position"].ReadonlyKeys[1].Value;
				// A ghost copy named "<id>_Clone" is created once per part, stripped of animators
				// and parked at the target, so it can stand in for the part when it snaps.
				if (Frame.TryFind<Widget>(cloneId) == null)
				{
					var clone = tool.DeepCloneFast<Widget>();
					clone.Id = cloneId;
					clone.Animators.Clear();
					clone.Position = toolOriginalPosition;
					clone.Visible = true;
					Frame.PushNode(clone);
				}
				// Within 30 units of the target the drop counts as correct: the dragged part is
				// hidden and the clone is shown in its place. The sound plays only while the part
				// is still visible, which is the frame it first snaps, not every frame it stays in
				// range.
				if ((The.Game.Cursor.Tool.CalcPositionInSpaceOf(Frame) - toolOriginalPosition).Length < 30)
				{
					isPositionCorrect = true;
					if (The.Game.Cursor.Tool.Opacity > 0)
						The.SoundManager.PlaySound("PuzzleRight");
					The.Game.Cursor.Tool.Opacity = 0;
					Frame[cloneId].Opacity = 1;
				}
				else
				{
					// Out of range, the dragged part is shown again and the clone hidden, and a
					// drop now would be rejected.
					isPositionCorrect = false;
					The.Game.Cursor.Tool.Opacity = 1;
					Frame[cloneId].Opacity = 0;
				}
			}
			// Autoplay mode skips the position check entirely.
			if (Gameplay.Scenario.IsAutoPlayModeOn)
				isPositionCorrect = true;
		}

		[TouchHandler(Ids.Exit)]
		void ExitTouch()
		{
			GetPlugin<CombineLocationPlugin>().ExitBack();
		}

		[TouchHandler(Ids.UseCapArea)]
		[TouchHandler(Ids.UseEquipmentArea)]
		[TouchHandler(Ids.UseBodyArea)]
		[TouchHandler(Ids.UseShieldArea)]
		[TouchHandler(Ids.UseHeadArea)]
		[TouchHandler(Ids.UseHandRightArea)]
		[TouchHandler(Ids.UseSwordArea)]
		[TouchHandler(Ids.UseLeftHandArea)]
		private IEnumerator<object> UseEquipmentAreaTouch(Area area, Tool tool)
		{
			if (isPositionCorrect)
			{
				// The preview clone is hidden because the real part is about to appear at its
				// final spot.
				if (tool != null)
				{
					var cloneId = string.Format("{0}_Clone", tool.Id);
					var clone = Frame.TryFind<Widget>(cloneId);
					if (clone != null)
						clone.Opacity = 0;
				}
				// Maps each part to the parts that must already be placed before it is allowed.
				// For example, EqHand_Left needs both EqMask and EqSword. EqLegs has no entry
				// because it is placed automatically on first entry.
				var combine = new Dictionary<string, List<string>>
				{
					{ Ids.EqBrest_Plate, new List<string> { Ids.EqLegs } },
					{ Ids.EqHand_Right, new List<string> { Ids.EqBrest_Plate } },
					{ Ids.EqShield, new List<string> { Ids.EqHand_Right } },
					{ Ids.EqSword, new List<string> { Ids.EqShield } },
					{ Ids.EqMask, new List<string> { Ids.EqHand_Right } },
					{ Ids.EqHand_Left, new List<string> { Ids.EqMask, Ids.EqSword } },
					{ Ids.EqHelm, new List<string> { Ids.EqMask } }
				};
				var allTools = new List<Tool> { EqLegs, EqBrest_Plate, EqHand_Right, EqShield, EqSword, EqMask, EqHand_Left, EqHelm };
				var toolAsWidget = this[tool.Id] as Tool;
				// The part jumps to the last key of its Position animation, becomes
				// non-interactive and plays its Put animation.
				toolAsWidget.Position = (Vector2)toolAsWidget.Animators["Position"].ReadonlyKeys[toolAsWidget.Animators["Position"].ReadonlyKeys.Count - 1].Value;
				toolAsWidget.Enabled = false;
				toolAsWidget.Visible = true;
				toolAsWidget.TryRunAnimation("Put");

				CompleteScenarioStep(tool.Id);

				// Cleared so that the next drop is rejected until Update sees the next part near
				// its own target.
				isPositionCorrect = false;
				// A part counts as placed when it is marked taken and is not the tool still on the
				// cursor.
				var setTools = new List<string>();
				foreach (var eq in allTools)
					if (eq.IsTaken && The.Game.Cursor.Tool != eq)
						setTools.Add(eq.Id);

				// The new allow-list keeps the area's current entries and appends every part whose
				// prerequisites are all placed. Trace: after the legs only, setTools is {EqLegs},
				// so EqBrest_Plate is added. After the breastplate, EqHand_Right joins. Placing
				// EqHand_Right then unlocks both EqShield and EqMask.
				var requiredTools = new List<string>(area.RequiredTools);
				var optionalTools = new List<string>();
				foreach (var c in combine.Keys)
				{
					var requirements = combine[c];
					var requirementsResult = requirements.All(req => setTools.Contains(req));

					if (requirementsResult)
					{
						if (!requiredTools.Contains(c))
							optionalTools.Add(c);
					}
				}
				requiredTools.AddRange(optionalTools);
				// The area's allowed tools are set as one comma-separated string.
				UseEquipmentArea.RequiredToolsString = string.Join(",", requiredTools.ToArray());

				// Completion needs all eight parts taken and nothing on the cursor.
				if (allTools.All(eq => eq.IsTaken && The.Game.Cursor.Tool == null))
				{
					yield return 0;
					yield return new List<Node>(allTools);

					// With isComplete set, OnLeave keeps the seven items. The area and exit are
					// disabled before the location is left with Warrior in the inventory.
					isComplete = true;
					Disable(area);
					Disable(Exit);
					The.Game.Inventory.Add("Warrior");

					GetPlugin<CombineLocationPlugin>().ExitBack();

				}
			}
			else
			{
				// A rejected drop puts the part back into the scene: enabled, not taken, visible
				// and opaque, so it can be dragged again.
				var toolAsWidget = this[tool.Id] as Tool;
				Enable(toolAsWidget);
				toolAsWidget.IsTaken = false;
				toolAsWidget.Visible = true;
				toolAsWidget.Opacity = 1;
				yield return 0;
			}
		}

		/// <summary>
		/// Reports a placement to the scenario, pairing each part with its matching area. EqLegs
		/// has no case, so its automatic placement reports nothing.
		/// </summary>
		void CompleteScenarioStep(string toolID)
		{
			if (toolID == Ids.EqBrest_Plate)
				The.Game.Scenario.MakeStepUse(UseBodyArea, The.Game.Locations.Combine_Equipment.EqBrest_Plate);
			if (toolID == Ids.EqHand_Right)
				The.Game.Scenario.MakeStepUse(UseHandRightArea, The.Game.Locations.Combine_Equipment.EqHand_Right);
			if (toolID == Ids.EqShield)
				The.Game.Scenario.MakeStepUse(UseShieldArea, The.Game.Locations.Combine_Equipment.EqShield);
			if (toolID == Ids.EqMask)
				The.Game.Scenario.MakeStepUse(UseHeadArea, The.Game.Locations.Combine_Equipment.EqMask);
			if (toolID == Ids.EqHelm)
				The.Game.Scenario.MakeStepUse(UseCapArea, The.Game.Locations.Combine_Equipment.EqHelm);
			if (toolID == Ids.EqSword)
				The.Game.Scenario.MakeStepUse(UseSwordArea, The.Game.Locations.Combine_Equipment.EqSword);
			if (toolID == Ids.EqHand_Left)
				The.Game.Scenario.MakeStepUse(UseLeftHandArea, The.Game.Locations.Combine_Equipment.EqHand_Left);
		}

		[TouchWrongHandler(Ids.UseEquipmentArea)]
		void UseEquipmentAreaWrongTouch(Area area)
		{
			BBT(area.WrongToolUseBBTText);
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseEquipmentArea.WrongToolUseBBTText = "[86]The parts must be assembled in correct order.";
		}
		#endregion
	}
}
