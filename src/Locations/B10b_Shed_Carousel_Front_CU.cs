/*
 * A closeup ring puzzle in which four colored candles sit in six 60-degree sectors of a turning
 * ring, and two pockets at sector 0 (left) and sector 3 (right) each hold one candle. Candle state
 * lives in positions and the two pocket fields, and each scene widget is updated to match it.
 * InitPuzzle clones one slot widget per color. OnFirstEnterTask lifts the candles onto the ring.
 * Each arrow click queues RotateTask, which moves the ring, then runs MoveCandlesAfterRotationTask
 * to drop or lift pocket candles, then runs CheckWin.
 */
using System.Collections.Generic;
using System.Linq;
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;
using Node = Lime.Node;
using Widget = Lime.Widget;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B10b_Shed_Carousel_Front_CU : Location
	{
		public static class Ids
		{
			public const string Id = "B10b_Shed_Carousel_Front_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string ArrowRGroup = "ArrowRGroup";
			public const string ArrowLGroup = "ArrowLGroup";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		/// <summary>
		/// Member names are joined into node ids such as "SlotRed" and "CandleRed", so renaming one
		/// breaks those lookups.
		/// </summary>
		[ProtoContract]
		private enum CandleColor
		{
			[ProtoEnum] Red = 0,
			[ProtoEnum] Green = 1,
			[ProtoEnum] Yellow = 2,
			[ProtoEnum] Blue = 3,
		}

		/// <summary>
		/// Member names are also animation marker names, passed through ToString to slot.Play, so
		/// they must match the scene.
		/// </summary>
		[ProtoContract]
		private enum Level
		{
			[ProtoEnum] Outside = 0,
			[ProtoEnum] OnRing = 1,
			[ProtoEnum] Inside = 2,
		}

		/// <summary>
		/// Sector runs from 0 to 5 in 60-degree steps. An Inside candle keeps the sector of its
		/// pocket, 0 or 3, and does not turn with the ring.
		/// </summary>
		[ProtoContract]
		private class CandlePosition
		{
			[ProtoMember(1)]
			public Level Level;
			[ProtoMember(2)]
			public int Sector;
		}

		/// <summary>
		/// Each click moves by these step sizes: the left arrow by +1 sector, the right arrow by -3
		/// sectors, which is half a turn.
		/// </summary>
		private const int leftArrowStartIndex = 1;
		private const int rightArrowStartIndex = 3;
		private const int maxArrowIndex = 3;

		/// <summary>
		/// Fields marked ProtoMember are saved with the location. positions holds one entry per
		/// color, created in InitPuzzle.
		/// </summary>
		[ProtoMember(101)]
		private Dictionary<CandleColor, CandlePosition> positions = new Dictionary<CandleColor, CandlePosition>();
		[ProtoMember(102)]
		private int arrowLIndex = leftArrowStartIndex;
		[ProtoMember(103)]
		private int arrowRIndex = rightArrowStartIndex;
		/// <summary>
		/// A running total of sectors turned, never wrapped; the ring angle is 60 times this value,
		/// so +1 then -3 leaves -2, which is -120 degrees.
		/// </summary>
		[ProtoMember(104)]
		private int ringSector = 0;
		/// <summary>
		/// These hold the candle in the left (sector 0) or right (sector 3) pocket, or null when
		/// that pocket is empty.
		/// </summary>
		[ProtoMember(105)]
		private CandleColor? candleLeft = null;
		[ProtoMember(106)]
		private CandleColor? candleRight = null;
		[ProtoMember(107)]
		public bool IsComplete = false;
		[ProtoMember(108)]
		private bool wereGamePlayed = false;
		/// <summary>
		/// While set, arrow clicks and ResetPuzzle are ignored so they cannot interfere with the
		/// scripted solve.
		/// </summary>
		[ProtoMember(109)]
		private bool isSkipping = false;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B10b_Shed_Carousel_Front_CU/B10b_Shed_Carousel_Front_CU.scene";
		}

		private Area CloseButtonArea => this["CloseButtonArea"] as Area;
		private Area ArrowRGroup => this["ArrowRGroup"] as Area;
		private Area ArrowLGroup => this["ArrowLGroup"] as Area;
		private Area CU => this["CU"] as Area;
		private ExitArea Exit => this["Exit"] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();

			AddPlugin(new CloseupPlugin());
			PuzzlePlugin puzzlePlugin = new PuzzlePlugin();
			puzzlePlugin.MarkAsActiveAtMap();
			puzzlePlugin.Description = "[128]Place all candles to correct positions.";
			AddPlugin(puzzlePlugin);

			// Creates the SlotRed, SlotGreen and other slot widgets that every later "Slot" +
			// color lookup depends on.
			InitPuzzle();
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			GetPlugin<PuzzlePlugin>().Start();
			// The candles rise onto the ring only after the fan fade has finished.
			yield return Frame["BG"].Play("FadeFan");
			yield return SetCandlesOnRingTask();
		}

		public override void OnMouseDown()
		{
			base.OnMouseDown();

			if (!isSkipping)
			{
				if (Frame["ArrowLGroup"].IsMouseOver())
				{
					// Any arrow click marks the puzzle as played, even when a running rotation
					// makes RotateCW or RotateCCW ignore it.
					Frame["ArrowLGroup"].Play("PressAni");
					The.SoundManager.PlaySound("ButtonClick2");
					RotateCW();
					wereGamePlayed = true;
				}

				if (Frame["ArrowRGroup"].IsMouseOver())
				{
					Frame["ArrowRGroup"].Play("PressAni");
					The.SoundManager.PlaySound("ButtonClick2");
					RotateCCW();
					wereGamePlayed = true;
				}
			}
		}

		public override void OnEnter()
		{
			base.OnEnter();
			GetPlugin<PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, null);
		}

		/// <summary>
		/// With isFirst true, candles start Outside, ready for the OutsideToRing lift; with false,
		/// they go straight onto the ring. Both cases use the sectors Yellow 1, Red 2, Blue 4,
		/// Green 5.
		/// </summary>
		private void SetCandlesStartPositions(bool isFirst)
		{
			if (isFirst)
			{
				positions[CandleColor.Yellow].Level = Level.Outside;
				positions[CandleColor.Red].Level = Level.Outside;
				positions[CandleColor.Blue].Level = Level.Outside;
				positions[CandleColor.Green].Level = Level.Outside;
			}
			else
			{
				positions[CandleColor.Yellow].Level = Level.OnRing;
				positions[CandleColor.Red].Level = Level.OnRing;
				positions[CandleColor.Blue].Level = Level.OnRing;
				positions[CandleColor.Green].Level = Level.OnRing;
			}

			positions[CandleColor.Yellow].Sector = 1;
			positions[CandleColor.Red].Sector = 2;
			positions[CandleColor.Blue].Sector = 4;
			positions[CandleColor.Green].Sector = 5;
		}

		private void ResetPuzzle()
		{
			// Does nothing until the player has clicked an arrow, and does nothing during a skip.
			if (wereGamePlayed && !isSkipping)
			{
				wereGamePlayed = false;
				arrowLIndex = leftArrowStartIndex;
				arrowRIndex = rightArrowStartIndex;
				ringSector = 0;
				candleLeft = null;
				candleRight = null;
				IsComplete = false;

				// Pocket occupancy is read before positions is overwritten, so the motive
				// animations of occupied pockets can be played "Out" afterwards.
				bool isYellowLeftFocused = false;
				bool isGreenLeftFocused = false;
				foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
				{
					if (positions[color].Level == Level.Inside)
					{
						if (positions[color].Sector == 0)
							isYellowLeftFocused = true;
						if (positions[color].Sector == 3)
							isGreenLeftFocused = true;
					}
				}

				SetCandlesStartPositions(false);

				Frame["Ring"].Rotation = 0;
				Frame["GearGroup"].Rotation = 0;
				foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
				{
					Widget slot = Frame["Slot" + color];
					slot.Rotation = positions[color].Sector * 60;
					slot["Candle" + color].Visible = true;
					slot.Visible = true;
					slot.Play(positions[color].Level.ToString());
				}
				Frame["Slot"].Visible = false;

				if (isYellowLeftFocused)
					Frame["MotiveLAni"].Play("Out");
				if (isGreenLeftFocused)
					Frame["MotiveRAni"].Play("Out");
			}
		}

		private void SkipPuzzle()
		{
			Workflow.Add(SkipPuzzleTask());
		}

		/// <summary>
		/// Each slot is a deep clone of the hidden "Slot" template, turned to sector × 60 degrees
		/// and added beside it. The template itself is then hidden.
		/// </summary>
		private void InitPuzzle()
		{
			wereGamePlayed = false;
			positions[CandleColor.Yellow] = new CandlePosition();
			positions[CandleColor.Red] = new CandlePosition();
			positions[CandleColor.Blue] = new CandlePosition();
			positions[CandleColor.Green] = new CandlePosition();

			SetCandlesStartPositions(true);

			Widget slotTemplate = Frame["Slot"];
			foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
			{
				Widget slot = slotTemplate.DeepCloneFast<Widget>();
				slot.Id = "Slot" + color;
				slot.Rotation = positions[color].Sector * 60;
				slot["Candle" + color].Visible = true;
				slot.Visible = true;
				slot.Play(positions[color].Level.ToString());

				slotTemplate.Parent.PushNode(slot);
			}

			slotTemplate.Visible = false;
		}

		private void RotateCW()
		{
			// Clicks are ignored while any workflow task runs, so rotations never overlap and
			// positions stays in step with the animation.
			if (Workflow.TaskCount == 0)
			{
				Workflow.Add(RotateTask(arrowLIndex));
				if (arrowLIndex > maxArrowIndex)
					arrowLIndex = 1;
			}
		}

		private void RotateCCW()
		{
			if (Workflow.TaskCount == 0)
			{
				Workflow.Add(RotateTask(-arrowRIndex));
				if (arrowRIndex > maxArrowIndex)
					arrowRIndex = 1;
			}
		}

		private void CheckWin()
		{
			// Win layout: Yellow on the ring at 3, Blue on the ring at 0, Red in the left pocket,
			// Green in the right pocket.
			Dictionary<CandleColor, CandlePosition> solution = new Dictionary<CandleColor, CandlePosition>();
			solution[CandleColor.Yellow] = new CandlePosition { Level = Level.OnRing, Sector = 3 };
			solution[CandleColor.Red] = new CandlePosition { Level = Level.Inside, Sector = 0 };
			solution[CandleColor.Blue] = new CandlePosition { Level = Level.OnRing, Sector = 0 };
			solution[CandleColor.Green] = new CandlePosition { Level = Level.Inside, Sector = 3 };

			bool isCorrect = Make.ListOfEnum<CandleColor>().All(c => solution[c].Level == positions[c].Level && solution[c].Sector == positions[c].Sector);
			if (isCorrect)
				Workflow.Add(WinTask());
		}

		private IEnumerator<object> WinTask()
		{
			IsComplete = true;

			List<Node> slotLights = new List<Node>();
			foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
			{
				Widget slot = Frame["Slot" + color];
				slot["LightAni"].Play("Act");
				slotLights.Add(slot["LightAni"]);
			}
			// The workflow receives the list of light animation nodes before the puzzle is
			// completed and the closeup exits.
			yield return slotLights;

			GetPlugin<PuzzlePlugin>().Complete();
			TryExitBack();
		}

		/// <summary>
		/// Splits a move into single-sector RotateTask steps, for example -3 into three steps of
		/// -1.
		/// </summary>
		private IEnumerator<object> MakeRotationsTask(int deltaSectors)
		{
			int i = 0;
			while (i < Mathf.Abs(deltaSectors))
			{
				yield return RotateTask(Mathf.Sign(deltaSectors));
				i++;
			}
		}

		/// <summary>
		/// From the start layout, the moves +1, -3, -3, +1 reach the win layout. After +1, Green
		/// and Red drop into the pockets. After -3, both rise back to sectors 0 and 3. After -3
		/// again, Red and Green drop into the opposite pockets. The final +1 brings Yellow to 3 and
		/// Blue to 0 while both pockets are full.
		/// </summary>
		private IEnumerator<object> SkipPuzzleTask()
		{
			ResetPuzzle();
			isSkipping = true;
			yield return 0.5f;
			Frame["ArrowLGroup"].Play("PressAni");
			yield return RotateTask(arrowLIndex);
			yield return 0.5f;
			Frame["ArrowRGroup"].Play("PressAni");
			yield return RotateTask(-arrowRIndex);
			yield return 0.5f;
			Frame["ArrowRGroup"].Play("PressAni");
			yield return RotateTask(-arrowRIndex);
			yield return 0.5f;
			Frame["ArrowLGroup"].Play("PressAni");
			yield return RotateTask(arrowLIndex);
			yield return 0.5f;
		}

		private IEnumerator<object> RotateTask(int deltaSectors)
		{
			// The fast sound plays for a one-sector move and the slow one for the three-sector
			// move.
			if (Mathf.Abs(deltaSectors) == arrowLIndex)
				The.SoundManager.PlaySound("RatchetPuzzleWheelRotateFast");
			else
				The.SoundManager.PlaySound("RatchetPuzzleWheelRotateSlow");

			bool isRotated = false;
			float deltaRotation = Mathf.Abs(deltaSectors * 60);
			float direction = Mathf.Sign(deltaSectors);
			foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
			{
				if (positions[color].Level == Level.OnRing)
				{
					positions[color].Sector += deltaSectors;
					// This wraps the sector into 0 to 5: sector 2 moved by -3 gives -1, and (-1 +
					// 6) % 6 = 5. It holds for any delta of -6 or more.
					positions[color].Sector = (positions[color].Sector + 6) % 6;
				}
			}
			ringSector += deltaSectors;

			// Each frame reduces the remaining angle at 120 degrees per second, so a -3 move (180
			// degrees) takes 1.5 s. The ring and the on-ring slots are drawn at their target angle
			// minus what remains.
			UpdateHandler handler = delta =>
			{
				float SPEED = 120;
				if (delta * SPEED < deltaRotation)
				{
					deltaRotation -= delta * SPEED;
				}
				else
				{
					deltaRotation = 0;
					isRotated = true;
				}

				Frame["Ring"].Rotation = 60 * ringSector - direction * deltaRotation;
				// The gears turn opposite to the ring.
				Frame["GearGroup"].Rotation = -Frame["Ring"].Rotation;

				foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
				{
					if (positions[color].Level == Level.OnRing)
					{
						Widget slot = Frame["Slot" + color];
						slot.Rotation = 60 * positions[color].Sector - direction * deltaRotation;
					}
				}
			};
			Frame.Updated += handler;

			while (!isRotated)
				yield return 0;

			Frame.Updated -= handler;

			// Pocket moves happen only after the ring stops, and the win check sees their result.
			yield return MoveCandlesAfterRotationTask();

			CheckWin();
		}

		/// <summary>
		/// A pocket candle rises only when no ring candle sits in its sector. An empty pocket takes
		/// the ring candle in its sector. A full pocket under another ring candle stays unchanged.
		/// The task waits until all started slot animations finish.
		/// </summary>
		private IEnumerator<object> MoveCandlesAfterRotationTask()
		{
			List<Widget> moveList = new List<Widget>();
			CandleColor? insideQueue = null;
			CandleColor? ringQueue = null;
			foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
			{
				if (positions[color].Sector == 0 && positions[color].Level == Level.OnRing)
					insideQueue = color;
				if (positions[color].Sector == 3 && positions[color].Level == Level.OnRing)
					ringQueue = color;
			}

			if (insideQueue == null && candleLeft != null)
			{
				CandleColor color = candleLeft.GetValueOrDefault();
				positions[color].Level = Level.OnRing;
				candleLeft = null;
				Frame["MotiveLAni"].Play("Out");
				moveList.Add(Frame["Slot" + color].Play("InsideToRing"));
			}
			else if (insideQueue != null && candleLeft == null)
			{
				CandleColor color = insideQueue.GetValueOrDefault();
				positions[color].Level = Level.Inside;
				candleLeft = color;
				Frame["LeverLAni"].Play("Push");
				Frame["MotiveLAni"].Play("In");
				moveList.Add(Frame["Slot" + color].Play("RingToInside"));
			}

			if (ringQueue == null && candleRight != null)
			{
				CandleColor color = candleRight.GetValueOrDefault();
				positions[color].Level = Level.OnRing;
				candleRight = null;
				Frame["MotiveRAni"].Play("Out");
				moveList.Add(Frame["Slot" + color].Play("InsideToRing"));
			}
			else if (ringQueue != null && candleRight == null)
			{
				CandleColor color = ringQueue.GetValueOrDefault();
				positions[color].Level = Level.Inside;
				candleRight = color;
				Frame["LeverRAni"].Play("Push");
				Frame["MotiveRAni"].Play("In");
				moveList.Add(Frame["Slot" + color].Play("RingToInside"));
			}

			while (moveList.Any(w => w.IsRunning))
				yield return 0;
		}

		private IEnumerator<object> SetCandlesOnRingTask()
		{
			List<Widget> moveList = new List<Widget>();
			foreach (CandleColor color in Make.ListOfEnum<CandleColor>())
			{
				Widget slot = Frame["Slot" + color];
				slot.Play("OutsideToRing");
				// The level is set at once, while the lift animation is still running.
				positions[color].Level = Level.OnRing;

				moveList.Add(slot);
			}

			while (moveList.Any(w => w.IsRunning))
				yield return 0;
		}
	}
}
