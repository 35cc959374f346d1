/*
 * Runs a two-stage door-lock puzzle: first the player removes eight chains by picking matching
 * pairs, then drags four linked rings until every ring sits at exactly zero rotation. OnMouseDown
 * sends clicks to the chain stage or the ring stage depending on IsChainsRemoved. While a ring is
 * held, Update turns it and its linked rings each frame, measured from their saved angles.
 * OnMouseUp commits the new angles and checks for a win. Coroutines added to Workflow handle pair
 * removal, wrong-pair feedback, skipping and the victory animation, and the progress fields are
 * protobuf members.
 */
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MM6.Locations
{
	/// <summary>
	/// Замок на двери в фойе.
	/// Сначала снимаем цепочки парами, выбирая две одинаковые.
	/// Затем поворачиваем кольца замка в верное положение.
	/// Когда разобрались с замком, выходим назад.
	/// </summary>
	[ProtoContract]
	public sealed class A02d_Foyer_Door_PZ : Location
	{
		/// <summary>
		/// Цепочки, которые снимаем парами.
		/// </summary>
		[ProtoMember(101)]
		private List<ChainData> chains = new List<ChainData>();

		/// <summary>
		/// First chain of the pending pair, or null when none is chosen; it is cleared after the
		/// second click whatever that click's outcome.
		/// </summary>
		[ProtoMember(102)]
		private ChainData selected = null;

		/// <summary>
		/// Set once every chain is removed; it switches OnMouseDown from chain clicks to ring
		/// clicks and ResetPuzzle from restoring chains to rescrambling rings.
		/// </summary>
		[ProtoMember(103)]
		public bool IsChainsRemoved = false;

		/// <summary>
		/// Four rings, Index 0 to 3 for widgets Wheel01 to Wheel04; SavedRotation is the angle a
		/// drag starts from and must match the widget's angle between drags.
		/// </summary>
		[ProtoMember(104)]
		private List<WheelData> wheels = new List<WheelData>();

		/// <summary>
		/// Non-null only between a ring mouse-down and the next mouse-up; Update rotates rings only
		/// while it is set.
		/// </summary>
		[ProtoMember(105)]
		private DragData dragData = null;

		/// <summary>
		/// Set by WinTask; once true, OnMouseDown ignores all clicks.
		/// </summary>
		[ProtoMember(106)]
		public bool IsComplete = false;

		/// <summary>
		/// Set when SkipTask starts; it blocks clicks and ResetPuzzle while the skip sequence runs.
		/// </summary>
		[ProtoMember(107)]
		private bool isSkipping = false;

		/// <summary>
		/// A looping scratch sound that stays at zero volume except while wheelRotationSfxTimer is
		/// positive.
		/// </summary>
		private Sound wheelRotationSfx = null;

		/// <summary>
		/// Counts down in Update and is set to 0.1 s whenever a drag actually moves the ring, so
		/// the sound stops 0.1 s after the last movement.
		/// </summary>
		private float wheelRotationSfxTimer = 0;

		public static class Ids
		{
			public const string Id = "A02d_Foyer_Door_PZ";
			public const string ExitBack = "ExitBack";
		}

		protected override string GetPath() => "Locations/Chapter_A/A02d_Foyer_Door_PZ/A02d_Foyer_Door_PZ.scene";

		private Kumquat.ExitArea ExitBack => this[Ids.ExitBack] as Kumquat.ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			PuzzlePlugin puzzlePlugin = new PuzzlePlugin();
			puzzlePlugin.MarkAsActiveAtMap();
			puzzlePlugin.Description = "[96]1. Find matching chain pairs, select two chains to remove both.\n2. Rotate ring locks ro assemble raven carving.";
			AddPlugin(puzzlePlugin);

			// Each ring gets a random starting angle from Mathf.RandomInt(360); the id uses two
			// digits, so index 0 becomes "Wheel01".
			for (int i = 0; i < 4; i++) {
				var data = new WheelData {
					Index = i,
					WidgetId = $"Wheel{i + 1:00}",
					SavedRotation = Mathf.RandomInt(360)
				};
				// Widget angle and SavedRotation start equal because every drag adds its delta to
				// SavedRotation, not to the widget's current angle.
				Frame[data.WidgetId].Rotation = data.SavedRotation;
				wheels.Add(data);
			}
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();

			// Когда вошли в локацию, запускаем первый этап задачи.
			StartChainsPuzzle();
			// The chain list is filled only here, on first entry. After a half-second pause, each
			// tutorial waits frame by frame until it closes, so the second cannot start over the
			// first.
			yield return 0.5f;

			// launch tutorial about clues
			The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.PuzzleInfo);
			while (The.Game.Tutorial.CurrentTutorial != null) yield return 0;

			// launch tutorial about puzzle
			The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.Solve);
			while (The.Game.Tutorial.CurrentTutorial != null) yield return 0;
		}
		
		public override void OnEnter()
		{
			base.OnEnter();

			// Connects the plugin's handlers to SkipPuzzle, ResetPuzzle and BisquePuzzle.
			GetPlugin<PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, BisquePuzzle);

			// Started silent here; Update restarts it if it has stopped and only raises its volume
			// during ring movement.
			wheelRotationSfx = The.SoundManager.PlaySound("WoodScratchLoop", true);
			wheelRotationSfx.Volume = 0;
		}

		public override void OnMouseDown()
		{
			base.OnMouseDown();
			if (IsComplete || isSkipping) {
				return;
			}
			// IsChainsRemoved picks the stage, so ring clicks do nothing until all chains are
			// gone.
			if (IsChainsRemoved) {
				ProcessWheelsClick();
			} else {
				ProcessChainsClick();
			}
		}

		public override void OnMouseUp()
		{
			base.OnMouseUp();
			// Every ring's current angle becomes its new base, not only the dragged one, because
			// linked rings moved too. The win check needs all four at exactly 0, which snapping
			// gives the dragged ring.
			if (dragData != null) {
				foreach (var wheel in wheels) {
					wheel.SavedRotation = Frame[wheel.WidgetId].Rotation;
				}

				if (wheels.All(wd => Frame[wd.WidgetId].Rotation == 0)) {
					Workflow.Add(WinTask());
				}
			}
			// Cleared on every mouse-up, whether or not a drag was active.
			dragData = null;
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			wheelRotationSfxTimer -= delta;
			if (wheelRotationSfx != null) {
				if (wheelRotationSfx.IsStopped) {
					wheelRotationSfx = The.SoundManager.PlaySound("WoodScratchLoop", true);
				}
				wheelRotationSfx.Volume  = (wheelRotationSfxTimer > 0) ? 1 : 0;
			}
			if (dragData != null) {
				// The new angle is the ring's base plus how far the mouse has turned around the
				// ring's centre since the grab. Example: base 100, grabbed at 30°, mouse now at
				// 50°, so the new angle is 120.
				float mouseAngle = GetMouseRotationForWheel(dragData.Wheel);
				float deltaAngle = mouseAngle - dragData.SavedMouseRotation;
				float newRotation = dragData.Wheel.SavedRotation + deltaAngle;

				newRotation = Mathf.Wrap360(newRotation);

				// Within 5 degrees of zero the ring snaps to 0; for example, 357 becomes 0. The
				// snap sound plays only on the frame the ring enters this window.
				if (newRotation < 5 || newRotation > 355) {
					if (!dragData.IsSnapped) {
						The.SoundManager.PlaySound("PuzzleWheelSnap");
					}
					dragData.IsSnapped = true;
					newRotation = 0;
				} else {
					dragData.IsSnapped = false;
				}

				// The delta is recomputed after snapping so linked rings turn by what the dragged
				// ring really turned. Example: base 10, raw result 3, snapped to 0, so the delta
				// is -10.
				deltaAngle = newRotation - dragData.Wheel.SavedRotation;

				float savedRotation = Frame[dragData.Wheel.WidgetId].Rotation;
				RotateWheel(dragData.Wheel, deltaAngle);
				AffectOtherWheels(dragData.Wheel.Index, deltaAngle);
				// Sound is kept alive only when the dragged ring's shown angle changed this frame;
				// holding the mouse still lets it fade out.
				if (Frame[dragData.Wheel.WidgetId].Rotation != savedRotation) {
					wheelRotationSfxTimer = 0.1f;
				}
			}
		}

		/// <summary>
		/// The linked wheels are turned from their saved base angles, so repeated calls in one drag
		/// do not stack. This method is called from Update while a wheel is dragged.
		/// </summary>
		private void AffectOtherWheels(int rotatingWheelIndex, float deltaRotation)
		{
			// Linkage: ring 0 turns ring 1 the opposite way and ring 3 the same way; ring 1 moves
			// nothing else; ring 2 turns ring 1 the opposite way; ring 3 turns ring 2 the opposite
			// way. Linked turns do not cascade, so ring 3 turned by ring 0 does not move ring 2.
			switch (rotatingWheelIndex) {
				case 0: {
					RotateWheel(wheels[1], -deltaRotation);
					RotateWheel(wheels[3], deltaRotation);
					break;
				}

				case 1: {
					break;
				}

				case 2: {
					RotateWheel(wheels[1], -deltaRotation);
					break;
				}

				case 3: {
					RotateWheel(wheels[2], -deltaRotation);
					break;
				}
			}
		}

		private void RotateWheel(WheelData wheelData, float deltaRotation)
		{
			// The result is wrapped into one turn; for example, saved 350 plus delta 20 gives 370,
			// which is shown as 10.
			Frame[wheelData.WidgetId].Rotation = wheelData.SavedRotation + deltaRotation;
			Frame[wheelData.WidgetId].Rotation = Mathf.Wrap360(Frame[wheelData.WidgetId].Rotation);
		}

		private void ProcessWheelsClick()
		{
			WheelData wheelData = null;
			foreach (var wheel in wheels) {
				Widget w = Frame[wheel.WidgetId];
				// A ring at exactly 0 cannot be grabbed, so it only moves when a linked ring
				// drives it. If several rings are under the cursor, the last one in the list wins.
				if (w.IsMouseOver() && w.Rotation != 0) {
					wheelData = wheel;
				}
			}
			if (wheelData != null) {
				// Stores the mouse angle at the grab so Update measures only the relative turn.
				float mouseRotation = GetMouseRotationForWheel(wheelData);
				dragData = new DragData {
					Wheel = wheelData,
					SavedMouseRotation = mouseRotation
				};
			}
		}

		private float GetMouseRotationForWheel(WheelData wheel)
		{
			var widget = Frame[wheel.WidgetId];
			// Angle in degrees of the vector from the ring's position in world space to the mouse.
			float mouseRotation = Lime.Mathf.Atan2(Input.MousePosition - widget.CalcPositionInSpaceOf(The.World)) * Mathf.RadToDeg;
			return mouseRotation;
		}

		private void ProcessChainsClick()
		{
			ChainData chainUnderCursor = null;
			foreach (var chain in chains) {
				// Removed chains are skipped; if several overlap, the last one in the list is
				// taken.
				if (!chain.IsRemoved && Frame[chain.WidgetId].IsMouseOver()) {
					chainUnderCursor = chain;
				}
			}

			if (chainUnderCursor != null) {
				if (selected == null) {
					// Нажали на первую цепочку, подсвечиваем её и сохраняем выбор.
					selected = chainUnderCursor;
					Frame[chainUnderCursor.WidgetId]["ChainAdd"].Visible = true;
					Frame[chainUnderCursor.WidgetId]["ChainAdd"].Play("Right");
					The.SoundManager.PlaySound("ChainSelect");
					return;
				} else if (selected == chainUnderCursor) {
					// Если жмём на тот же самый - просто выключаем выбор.
					Frame[chainUnderCursor.WidgetId]["ChainAdd"].Visible = false;
				} else if (selected.PairIdx == chainUnderCursor.PairIdx) {
					// Если номер одинаковый, запускаем задачу на удаление обеих цепочек.
					The.SoundManager.PlaySound("ChainSelect");
					// The task gets both references before selected is cleared below, so clearing
					// it does not affect the queued removal.
					Workflow.Add(RemoveChainsPairTask(selected, chainUnderCursor));
				} else {
					// Если нажали на разные элементы, не совпадающие по номеру 
					// запускаем задачу об ошибке и выключении выбора.
					The.SoundManager.PlaySound("ChainSelect");
					Workflow.Add(ShowWrongPairTask(selected, chainUnderCursor));
				}
				// Сбрасываем выбор.
				selected = null;
			}
		}

		/// <summary>
		/// Запускаем головоломку и заполняем список цепочек:
		/// по две цепочки на каждую пару.
		/// </summary>
		private void StartChainsPuzzle()
		{
			GetPlugin<PuzzlePlugin>().Start();

			string[] subSuffix = new string[2] { "A", "B" };
			// Builds Chain01A/Chain01B with PairIdx 0 through Chain04A/Chain04B with PairIdx 3,
			// eight chains in total.
			for (int i = 0; i < 4; i++) {
				foreach (var sub in subSuffix) {
					var data = new ChainData {
						WidgetId = $"Chain{i + 1:00}{sub}",
						PairIdx = i,
						IsRemoved = false
					};
					chains.Add(data);
				}
			}
		}

		private void CheckAllChainsRemoved()
		{
			bool allRemoved = chains.All(chain => chain.IsRemoved);
			// The !IsChainsRemoved guard makes the hide and victory animations play only once.
			if (allRemoved && !IsChainsRemoved) {
				IsChainsRemoved = true;
				Frame["AddGroup"].Play("Hide");
				Frame["MedalionAni"].Play("Victory");

			}
		}

		private void SkipPuzzle()
		{
			Workflow.Add(SkipTask());
		}

		private void ResetPuzzle()
		{
			// In the chain stage, removed chains are restored by stopping and rewinding their
			// animation to frame 0, then replaying "Loop" for Chain03A/B and "Idle" for the
			// others. In the ring stage, rings are rescrambled.
			if (isSkipping) {
				return;
			}
			IsComplete = false;
			if (!IsChainsRemoved) {
				foreach (var chain in chains) {
					selected = null;
					Frame[chain.WidgetId]["ChainAdd"].Visible = false;
					if (chain.IsRemoved) {
						chain.IsRemoved = false;
						Frame[chain.WidgetId]["Chain"].Play("Stop");
						Frame[chain.WidgetId]["Chain"].IsRunning = false;
						Frame[chain.WidgetId]["Chain"].AnimationFrame = 0;
						if (chain.WidgetId == "Chain03A" || chain.WidgetId == "Chain03B") {
							Frame[chain.WidgetId].Play("Loop");
						} else {
							Frame[chain.WidgetId].Play("Idle");
						}
					}
				}
			} else {
				// Drops any active drag so Update stops applying the old grab to the new angles.
				dragData = null;
				foreach (var wheel in wheels) {
					wheel.SavedRotation = Mathf.RandomInt(360);
					Frame[wheel.WidgetId].Rotation = wheel.SavedRotation;
				}
			}
		}

		private void BisquePuzzle()
		{
		}

		private IEnumerator<object> SkipTask()
		{
			isSkipping = true;
			// Each remaining chain is removed with its partner from FindChainPair. The partner is
			// already marked removed when the loop reaches it, so it is skipped.
			foreach (var chain in chains) {
				if (!chain.IsRemoved) {
					yield return RemoveChainsPairTask(chain, FindChainPair(chain));
				}
			}
			// Rings are set straight to 0 one at a time, half a second apart, with no drag or
			// linkage.
			foreach (var wheel in wheels) {
				Frame[wheel.WidgetId].Rotation = 0;
				yield return 0.5f;
			}
			yield return WinTask();
		}

		private ChainData FindChainPair(ChainData chain)
		{
			// List.Find returns the first other chain with the same PairIdx, or null if there is
			// none.
			var result = chains.Find(ch => ch != chain && ch.PairIdx == chain.PairIdx);
			return result;
		}

		private IEnumerator<object> WinTask()
		{
			// IsComplete is set before the victory animation so clicks stop at once; the exit
			// happens only after the animation.
			IsComplete = true;
			GetPlugin<PuzzlePlugin>().Complete();
			yield return Frame["PZ02"].Play("Victory");
			TryExitBack();
		}

		private IEnumerator<object> ShowWrongPairTask(ChainData chainA, ChainData chainB)
		{
			// Both chains flash "Wrong" for 0.7 s; then the error sound plays and both highlights
			// hide.
			Frame[chainB.WidgetId]["ChainAdd"].Visible = true;
			Frame[chainB.WidgetId]["ChainAdd"].Play("Wrong");
			Frame[chainA.WidgetId]["ChainAdd"].Visible = true;
			Frame[chainA.WidgetId]["ChainAdd"].Play("Wrong");
			yield return 0.7f;
			The.SoundManager.PlaySound("ChainPuzzleWrong");
			Frame[chainB.WidgetId]["ChainAdd"].Visible = false;
			Frame[chainA.WidgetId]["ChainAdd"].Visible = false;
		}

		private IEnumerator<object> RemoveChainsPairTask(ChainData chainA, ChainData chainB)
		{
			// Both chains are marked removed before the Hide animation, so clicks during it ignore
			// them.
			chainA.IsRemoved = true;
			chainB.IsRemoved = true;
			Frame[chainA.WidgetId]["ChainAdd"].Visible = false;
			Frame[chainB.WidgetId]["ChainAdd"].Visible = false;

			Frame[chainA.WidgetId].Play("Hide");
			Frame[chainB.WidgetId].Play("Hide");

			yield return new List<Node> {
				Frame[chainA.WidgetId],
				Frame[chainB.WidgetId]
			};

			// The all-removed check runs only after the workflow resumes from the yielded pair of
			// chain nodes.
			CheckAllChainsRemoved();
		}

		[ProtoContract]
		private class ChainData
		{
			[ProtoMember(1)]
			public string WidgetId;
			[ProtoMember(2)]
			public int PairIdx;
			[ProtoMember(3)]
			public bool IsRemoved;
		}

		[ProtoContract]
		private class WheelData
		{
			[ProtoMember(1)]
			public string WidgetId;
			[ProtoMember(2)]
			public int Index;
			[ProtoMember(3)]
			public float SavedRotation;
		}

		/// <summary>
		/// SavedMouseRotation is the mouse angle at the grab in degrees; IsSnapped records whether
		/// the previous frame was inside the snap window.
		/// </summary>
		[ProtoContract]
		private class DragData
		{
			[ProtoMember(1)]
			public WheelData Wheel;
			[ProtoMember(2)]
			public float SavedMouseRotation;
			[ProtoMember(3)]
			public bool IsSnapped;
		}
	}
}
