/*
 * Runs a plate-order puzzle. After InsertPlateArea plays "Start" and starts the puzzle plugin,
 * clicks over plates queue TouchPlateTask, which presses a plate and then either advances
 * currentStep or raises the pressed plates again. Pressing plates 1 to 8 in order runs WinTask,
 * which marks the location complete and enables SolomonsSeal. The plugin's skip, reset and
 * BisquePuzzle handlers queue tasks that use the same press and raise animations, and
 * isTouchesIgnored blocks clicks while a move runs.
 */
using System.Collections.Generic;
using Kumquat;
using ProtoBuf;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B05b_Backyard_Plate_CU : Location
	{
		[ProtoMember(101)]
		bool isTouchesIgnored;
		/// <summary>
		/// Counts the plates pressed in the correct order, from 0 to 8; plates 1 to currentStep are
		/// down.
		/// </summary>
		[ProtoMember(102)]
		int currentStep;
		[ProtoMember(103)]
		bool isComplete;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B05b_Backyard_Plate_CU/B05b_Backyard_Plate_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B05b_Backyard_Plate_CU";
			public const string InsertPlateArea = "InsertPlateArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string SolomonsSeal = "SolomonsSeal";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Kumquat.Area InsertPlateArea { get { return this[Ids.InsertPlateArea] as Kumquat.Area; } }
		Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		Kumquat.Tool SolomonsSeal { get { return this[Ids.SolomonsSeal] as Kumquat.Tool; } }
		Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public bool IsComplete { get { return isComplete; } }

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			// SolomonsSeal is listed as a completion requirement, and that tool is enabled only at
			// the end of WinTask.
			closeupPlugin.AddCompletionRequirements(Ids.SolomonsSeal);
			AddPlugin(closeupPlugin);
			var puzzlePlugin = new PuzzlePlugin();
			puzzlePlugin.Description = "[119]Activate all plates in the correct order.";
			AddPlugin(puzzlePlugin);
			Disable(SolomonsSeal);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			this.GetPlugin<PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, BisquePuzzle);
		}

		public override void OnMouseDown()
		{
			base.OnMouseDown();
			if(this.GetPlugin<PuzzlePlugin>().IsActive)
			{				
				// Checks all eight plates while the puzzle is active. Each plate under the cursor
				// queues its own touch task, unless touches are being ignored.
				for(int i = 1; i <= 8; i++)
				{
					var plate = Frame["Plate{0:00}Ani", i];
					if(!isTouchesIgnored && plate.IsMouseOver())
					{
						Workflow.Add(TouchPlateTask(i));													
					}
				}
			}
		}

		void SkipPuzzle()
		{
			Workflow.Add(SkipPuzzleTask());
		}

		void ResetPuzzle()
		{
			Workflow.Add(ResetPuzzleTask());
		}

		void BisquePuzzle()
		{
			Workflow.Add(BisquePuzzleTask());
		}

		IEnumerator<object> BisquePuzzleTask()
		{
			yield return ResetPuzzleTask();
			// Rebuilds a halfway state: the first four plates are pressed and currentStep becomes
			// 4.
			for(int i = 1; i <= 4; i++)
				yield return MoveDownTask(i);
			currentStep = 4;
		}

		IEnumerator<object> ResetPuzzleTask()
		{
			if(currentStep > 0)
			{
				yield return MoveAllUpTask(currentStep);
				currentStep = 0;
			}
		}

		IEnumerator<object> SkipPuzzleTask()
		{
			isTouchesIgnored = true;
			yield return MoveAllUpTask(1);
			for(int i = 1; i <= 8; i++)
				yield return MoveDownTask(i);
			yield return WinTask();
		}

		IEnumerator<object> TouchPlateTask(int index)
		{
			// A plate at or below currentStep is already down and is ignored. Example: with
			// currentStep 2, touching plate 3 gives 3. Touching plate 5 instead presses it, then
			// raises plates 1, 2 and 5 and sets currentStep to 0.
			if(index > currentStep)
			{
				isTouchesIgnored = true;
				yield return MoveDownTask(index);				
				if(index == currentStep + 1)
				{					
					currentStep = index;
				}				
				else
				{					
					yield return MoveAllUpTask(index);
					currentStep = 0;
				}
				// At 8, touches stay ignored for good, since WinTask follows.
				if(currentStep == 8)
					yield return WinTask();
				else
					isTouchesIgnored = false;
			}
		}

		IEnumerator<object> WinTask()
		{	
			isComplete = true;
			this.GetPlugin<PuzzlePlugin>().Complete();
			// Each button's AddAni runs to the end before the next one starts. Then Over and the
			// plate 8 Open animation play before the seal is enabled.
			for(int i = 1; i <= 8; i++)
			{
				var button = Frame["Button{0:00}", i];
				yield return button["AddAni"].Play("Start");
			}
			yield return Frame.Play("Over");
			yield return Frame["Plate08Ani"].Play("Open");
			Enable(SolomonsSeal);
		}

		IEnumerator<object> MoveDownTask(int index)
		{
			var plate = Frame["Plate{0:00}Ani", index];
			var button = Frame["Button{0:00}", index];
			plate.Play("Press");
			button.Play("Up");
			// Waits frame by frame until both the plate and its button have stopped.
			while(plate.IsRunning || button.IsRunning)			
				yield return 0;
		}

		IEnumerator<object> MoveAllUpTask(int indexToAdd)
		{			
			var toMove = new List<Widget>();
			var toAnimateMove = new List<Widget>();
			// Uses currentStep as it stands before the caller resets it, so the pressed plates and
			// the extra plate are raised together.
			for(int i = 1; i <= currentStep; i++)
			{
				toMove.Add(Frame["Plate{0:00}Ani", i]);
				toAnimateMove.Add(Frame["Button{0:00}", i]);
			}
			toMove.Add(Frame["Plate{0:00}Ani", indexToAdd]);
			toAnimateMove.Add(Frame["Button{0:00}", indexToAdd]);
			foreach(var widget in toMove)
				widget.Play("Unpress");
			foreach(var widget in toAnimateMove)
				widget.Play("Down");
			var toWait = new List<Widget>();
			toWait.AddRange(toMove);
			toWait.AddRange(toAnimateMove);
			while(toWait.Find(widget => widget.IsRunning) != null)
				yield return 0;
		}

		[TouchHandler(Ids.InsertPlateArea)]
		IEnumerator<object> InsertPlateAreaTouch()
		{
			Disable(InsertPlateArea);
			yield return Frame.Play("Start");
			this.GetPlugin<PuzzlePlugin>().Start();
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			InsertPlateArea.WrongToolUseBBTText = "[60]The central part is missing.";
		}
	}
}
