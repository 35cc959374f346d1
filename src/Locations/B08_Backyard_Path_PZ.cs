/*
 * Runs a backyard trap-plan puzzle. Touching the eight scattered pieces collects them, and once
 * all eight are found the view lowers and the pieces become draggable onto a grid of 5 rows by 11
 * columns. A shared int grid records blocked cells as -1, free cells as 0 and cells covered by
 * piece k-1 as k. The drag-and-drop take, snap and drop handlers read and write that grid through
 * IsSnappable. When every piece sits on its solution cell the lever is enabled, and taking it
 * plays an exit sequence; skip places the pieces through the same take and drop path.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Lime;
using Kumquat;
using MM6.Locations;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Toolbox;

namespace MM6.Locations
{
	/// <summary>
	/// Puzzle progress is kept in protobuf members, so grid occupancy, piece placements and flags
	/// travel with the saved location.
	/// </summary>
	[ProtoContract]
	public sealed class B08_Backyard_Path_PZ : Location
	{
		/// <summary>
		/// The PartNNAni ids name the touchable pieces; PartTouch parses the two digits after the
		/// "Part" prefix.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B08_Backyard_Path_PZ";
			public const string ExitBack = "ExitBack";
			public const string MessageArea = "MessageArea";
			public const string ClothAni = "ClothAni";
			public const string EraserAni = "EraserAni";
			public const string Part05Ani = "Part05Ani";
			public const string Part01Ani = "Part01Ani";
			public const string Part02Ani = "Part02Ani";
			public const string Part03Ani = "Part03Ani";
			public const string Part04Ani = "Part04Ani";
			public const string Part06Ani = "Part06Ani";
			public const string Part07Ani = "Part07Ani";
			public const string Part08Ani = "Part08Ani";
			public const string Lever = "Lever";
		}

		/// <summary>
		/// One draggable piece: its 4x4 shape, its current top-left grid cell (null while off the
		/// grid) and the cell it must occupy to count as solved.
		/// </summary>
		[ProtoContract]
		class PartData
		{// class PartData
			[ProtoMember(2)]
			public string Id;

			[ProtoMember(3)]
			public int? Row;

			[ProtoMember(4)]
			public int? Col;

			[ProtoMember(5)]
			public int SolutionRow;

			[ProtoMember(6)]
			public int SolutionCol;

			/// <summary>
			/// Shape mask in piece-local coordinates, indexed row first; true cells cover grid
			/// cells once the piece is placed.
			/// </summary>
			[ProtoMember(1)]
			public SerializableArray2D<bool> Map = new SerializableArray2D<bool>(4, 4);

			/// <summary>
			/// Bounding extent measured from the mask's top-left corner and set by RegisterPart;
			/// these have no ProtoMember, so they are outside the saved contract.
			/// </summary>
			public int Width;
			public int Height;

			/// <summary>
			/// False while the piece is off the grid; otherwise compares the dropped top-left cell
			/// with the solution cell.
			/// </summary>
			public bool IsPositionRight
			{
				get
				{
					return Row.HasValue && Col.HasValue &&
						Row.Value == SolutionRow && Col.Value == SolutionCol;
				}
			}

		} // class PartData

		const string path = "Locations/Chapter_B/B08_Backyard_Path_PZ/B08_Backyard_Path_PZ.scene";
		/// <summary>
		/// Pixel size of one grid cell, used to turn a drag position into a cell and a cell back
		/// into a position.
		/// </summary>
		private const float cellSize = 73;

		[ProtoMember(102)]
		List<PartData> parts = new List<PartData>();

		/// <summary>
		/// 5 rows by 11 columns. Piece index k-1 is stored as k, so TakeHandler can free exactly
		/// one piece's cells without touching blocked (-1) cells.
		/// </summary>
		[ProtoMember(103)]
		SerializableArray2D<int> map = new SerializableArray2D<int>(5, 11);

		[ProtoMember(104)]
		public bool IsPuzzleComplete;

		/// <summary>
		/// Reaching 8 starts the puzzle in PartTouch.
		/// </summary>
		[ProtoMember(105)]
		private int partsFound;

		[ProtoMember(106)]
		public bool IsLeverTaken;

		/// <summary>
		/// Positions of Part01..Part08, recorded in that order by StartPuzzleTask; ResetPuzzle
		/// reads it by part index.
		/// </summary>
		[ProtoMember(107)]
		List<Vector2> startPartsPositions = new List<Vector2>();

		/// <summary>
		/// Set once skipping begins, so later ResetPuzzle calls leave the auto-placement alone.
		/// </summary>
		[ProtoMember(108)]
		private bool isPuzzleSkipping;

		[ProtoMember(109)]
		public bool IsAllToolsTaken;

		/// <summary>
		/// '#' marks a cell no piece may cover; each string is one row of the 5x11 grid.
		/// </summary>
		private static readonly string[] initMapData = new string[] {
			".#.........",
			".##..###...",
			"..####.#...",
			".......#...",
			".......#...",
		};

		private Lime.Sound waterWheelSound;
		private Lime.Sound waterSplashesSound;

		protected override string GetPath()
		{
			return path;
		}

		ExitArea ExitBack { get { return this["ExitBack"] as ExitArea; } }
		Area MessageArea { get { return this["MessageArea"] as Area; } }
		Area ClothAni { get { return this["ClothAni"] as Area; } }
		Area EraserAni { get { return this["EraserAni"] as Area; } }
		Area Part05Ani { get { return this["Part05Ani"] as Area; } }
		Area Part01Ani { get { return this["Part01Ani"] as Area; } }
		Area Part02Ani { get { return this["Part02Ani"] as Area; } }
		Area Part03Ani { get { return this["Part03Ani"] as Area; } }
		Area Part04Ani { get { return this["Part04Ani"] as Area; } }
		Area Part06Ani { get { return this["Part06Ani"] as Area; } }
		Area Part07Ani { get { return this["Part07Ani"] as Area; } }
		Area Part08Ani { get { return this["Part08Ani"] as Area; } }
		Tool Lever { get { return this["Lever"] as Tool; } }

		/// <summary>
		/// Pieces are registered in order, so the first call becomes Part01 and the last Part08.
		/// The two numbers are the solution row and column of the shape's top-left corner.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			PuzzlePlugin puzzlePlugin = new PuzzlePlugin();
			puzzlePlugin.Description = "[123]Restore the original plan of traps. All traps must be used.";
			AddPlugin(puzzlePlugin);
			AddPlugin(new DragAndDropPlugin());

			RegisterPart(new string[] {
					"#...",
					"#.#.",
					"###.",
					"....",
					}, 2, 8);

			RegisterPart(new string[] {
					"#...",
					"#...",
					"##..",
					"#...",
					}, 0, 0);

			RegisterPart(new string[] {
					"####",
					"..##",
					"....",
					"....",
					}, 0, 6);

			RegisterPart(new string[] {
					".#..",
					"####",
					"....",
					"....",
					}, 3, 0);

			RegisterPart(new string[] {
					".#..",
					".#..",
					"##..",
					"#...",
					}, 0, 9);

			RegisterPart(new string[] {
					"###.",
					"..##",
					"....",
					"....",
					}, 3, 2);

			RegisterPart(new string[] {
					"####",
					".##.",
					"....",
					"....",
					}, 0, 2);

			RegisterPart(new string[] {
					".#..",
					"##..",
					".#..",
					"....",
					}, 2, 5);

			InitMap(initMapData);

			// The lever stays unusable until CheckWin's room animation finishes.
			Disable(Lever);
		}

		public override void OnEnter()
		{
			base.OnEnter();

			// Take frees the piece's cells, snap previews a cell-aligned position, and drop
			// commits or rejects the placement.
			GetPlugin<DragAndDropPlugin>().TakeHandler = TakeHandler;
			GetPlugin<DragAndDropPlugin>().DropHandler = DropHandler;
			GetPlugin<DragAndDropPlugin>().SnapHandler = SnapHandler;

			GetPlugin<PuzzlePlugin>().SetHandlers(
				SkipPuzzle,
				ResetPuzzle,
				null);

			// The water-wheel loops play only once the wheel in B05_Backyard has been restored;
			// OnLeave stops them under the same condition.
			if (The.Game.Locations.B05_Backyard.IsWheelRotationRestored) {
				waterWheelSound = The.SoundManager.PlaySound("WheelWater", true);
				waterSplashesSound = The.SoundManager.PlaySound("WaterWheelSplashes", true);

				waterWheelSound.Volume = 0.25f;
				waterSplashesSound.Volume = 0.25f;
			}
		}

		public override void OnLeave()
		{
			base.OnLeave();

			if (The.Game.Locations.B05_Backyard.IsWheelRotationRestored)
			{
				waterWheelSound.Stop();
				waterSplashesSound.Stop();
			}
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();

			// IsLeverTaken latches, so the exit sequence is queued only the first time the lever
			// is seen taken.
			if (!IsLeverTaken && Lever.IsTaken)
			{
				IsLeverTaken = true;
				Workflow.Add(GoUpTask());
			}

			IsAllToolsTaken = Lever.IsTaken;
		}

		/// <summary>
		/// Overwrites every covered cell, which also wipes any piece occupancy; it is used both at
		/// setup and on reset.
		/// </summary>
		private void InitMap(string[] rows)
		{
			for (int row = 0; row < rows.Length; row++)
			{
				var mapRow = rows[row];
				for (int col = 0; col < mapRow.Length; col++)
				{
					map[row, col] = mapRow.Substring(col, 1) == "#" ? -1 : 0;
				}
			}
		}

		/// <summary>
		/// Width and Height come from the largest column and row holding '#', not from the string
		/// lengths. In the first shape, filled cells reach column 2 and row 2, which gives a 3 by 3
		/// box.
		/// </summary>
		private void RegisterPart(string[] rows, int solutionRow, int solutionCol)
		{// RegisterPart
			PartData partData = new PartData();
			int width = 0, height = 0;
			for (int row = 0; row < rows.Length; row++)
			{// for
				var mapRow = rows[row];
				for (int col = 0; col < mapRow.Length; col++)
				{// for
					partData.Map[row, col] = mapRow.Substring(col, 1) == "#";
					if (partData.Map[row, col])
					{
						if (col > width) width = col;
						if (row > height) height = row;
					}
				}// for
			}// for
			// Ids follow registration order with two digits, matching the Part01..Part08 widget
			// names that GetPartIdx parses.
			partData.Id = String.Format("Part{0:00}", parts.Count + 1);
			partData.Width = width + 1;
			partData.Height = height + 1;
			partData.SolutionRow = solutionRow;
			partData.SolutionCol = solutionCol;
			parts.Add(partData);
		}// RegisterPart

		private void TakeHandler(Widget widget)
		{// TakeHandler
			// While the puzzle plugin isn't active the take is ignored, and the piece keeps its
			// cells in the grid.
			if (!GetPlugin<PuzzlePlugin>().IsActive)
				return;
			widget.Play("Cursor");
			// The piece's container is re-linked under its grandparent with PushToNode; a valid
			// drop re-links it with AddToNode.
			var parent = widget.Parent.Parent;
			widget.Parent.Unlink();
			widget.Parent.PushToNode(parent);
			var partIdx = GetPartIdx(widget);
			// Frees this piece's cells so they don't block its own next placement.
			for (int row = 0; row < map.RowCount; row++)
			{
				for (int col = 0; col < map.ColCount; col++)
				{
					if (map[row, col] == partIdx + 1)
					{
						map[row, col] = 0;
					}
				}
			}
		}// TakeHandler

		/// <summary>
		/// Rounds the offset from the Sticks node, taken in the piece's parent space, to whole
		/// cells. An offset of (150, 80) gives col 150/73 = 2.05, rounded to 2, and row 80/73 =
		/// 1.10, rounded to 1. The results may be negative or past the grid; IsSnappable rejects
		/// those.
		/// </summary>
		private void CalcRowAndColumnFor(Widget widget, out int row, out int col)
		{// CalcRowAndColumnFor
			var sticks = Frame["Sticks"];
			var position = widget.Position;
			var leftTop = sticks.CalcPositionInSpaceOf(widget.Parent.AsWidget);
			row = ((position.Y - leftTop.Y) / cellSize).Round();
			col = ((position.X - leftTop.X) / cellSize).Round();
		}// CalcRowAndColumnFor

		private void DropHandler(Widget widget)
		{// DropHandler
			int row, col;
			CalcRowAndColumnFor(widget, out row, out col);
			var partIdx = GetPartIdx(widget);
			var partData = parts[partIdx];
			// Only true mask cells are stamped, so the empty corners of a piece's box may overlap
			// other pieces.
			if (IsSnappable(partIdx, row, col))
			{
				partData.Row = row;
				partData.Col = col;
				for (int i = row; i < row + partData.Height; i++)
				{
					for (int j = col; j < col + partData.Width; j++)
					{
						if (partData.Map[i - row, j - col])
						{
							map[i, j] = partIdx + 1;
						}
					}
				}
				var parent = widget.Parent.Parent;
				widget.Parent.Unlink();
				widget.Parent.AddToNode(parent);

				// A piece on its solution cell is locked by removing it from dragging; other
				// pieces stay draggable.
				widget.Play("Done");
				if (partData.IsPositionRight)
				{
					widget.Play("Right");
					GetPlugin<DragAndDropPlugin>().UnregisterDraggableWidgets(widget.Id);
				}

				// Runs after every valid drop, so the last correct drop completes the puzzle.
				CheckWin();
			}
			else
			{
				// A rejected drop leaves the piece off the grid; its old cells were already freed
				// by TakeHandler.
				partData.Row = null;
				partData.Col = null;
				widget.Play("Location");
			}
		}// DropHandler

		/// <summary>
		/// Returns the cell-aligned position when the drop would be valid, and otherwise the
		/// unchanged position; row 1, col 2 snaps to leftTop + (146, 73).
		/// </summary>
		private Vector2 SnapHandler(Widget widget)
		{// SnapHandler
			var sticks = Frame["Sticks"];
			var position = widget.Position;
			var leftTop = sticks.CalcPositionInSpaceOf(widget.Parent.AsWidget);
			int row, col;
			CalcRowAndColumnFor(widget, out row, out col);
			var partIdx = GetPartIdx(widget);
			if (IsSnappable(partIdx, row, col))
			{
				position = leftTop + new Vector2(cellSize * col, cellSize * row);
			}
			return position;
		}// SnapHandler

		/// <summary>
		/// The top-left cell must leave room for the bounding box: with 5 rows and 11 columns, a
		/// 3x3 piece allows rows 0..2 and columns 0..8. Within that range, any filled mask cell
		/// landing on a non-zero cell (blocked or occupied) rejects the spot.
		/// </summary>
		private bool IsSnappable(int partIdx, int row, int col)
		{// IsSnappable
			var partData = parts[partIdx];
			bool snappable = true;
			bool rowOutRange = row < 0 || row > map.RowCount - partData.Height;
			bool colOutRange = col < 0 || col > map.ColCount - partData.Width;
			bool inRange = !rowOutRange && !colOutRange;
			if (inRange)
			{
				for (int i = row; i < row + partData.Height; i++)
				{
					for (int j = col; j < col + partData.Width; j++)
					{
						if (partData.Map[i - row, j - col] && map[i, j] != 0)
						{
							snappable = false;
						}
					}
				}
			}
			return inRange && snappable;
		}// IsSnappable

		/// <summary>
		/// Reads the two digits after the four-character prefix: Part03 gives 3, which becomes
		/// index 2.
		/// </summary>
		private int GetPartIdx(Widget widget)
		{
			return int.Parse(widget.Id.Substring(4, 2)) - 1;
		}

		private void CheckWin()
		{// CheckWin
			var isComplete = true;
			foreach (var pd in parts)
			{
				isComplete = isComplete && pd.IsPositionRight;
			}
			if (isComplete)
			{
				IsPuzzleComplete = true;
				StopPuzzle();
				GetPlugin<PuzzlePlugin>().Complete();
				The.Game.NewJournalEntry("@EntryB02_TrapPath");
				Frame["RoomAni"].Visible = true;
				Frame["RoomAni"].Play("Start");
				Frame["RoomAni"].AnimationStopped += delegate
				{
					Enable(Lever);
				};
			}
		}// CheckWin

		/// <summary>
		/// Removes all pieces from dragging by their Part01.. widget ids.
		/// </summary>
		private void StopPuzzle()
		{
			for (int i = 1; i <= parts.Count; i++)
			{
				var part = Frame["Part{0:00}", i];
				GetPlugin<DragAndDropPlugin>().UnregisterDraggableWidgets(part.Id);
			}
		}

		private void SkipPuzzle()
		{// SkipPuzzle
			StopPuzzle();
			Workflow.Add(SkipPuzzleTask());
		}// SkipPuzzle

		/// <summary>
		/// Does nothing while skipping. Otherwise it rebuilds the grid, clears every placement,
		/// makes each piece draggable again and returns it to its recorded start position.
		/// </summary>
		private void ResetPuzzle()
		{// ResetPuzzle
			if (!isPuzzleSkipping)
			{
				IsPuzzleComplete = false;
				InitMap(initMapData);
				for (int i = 0; i < parts.Count; i++)
				{
					parts[i].Row = null;
					parts[i].Col = null;
					var part = Frame["Part{0:00}", i + 1];
					GetPlugin<DragAndDropPlugin>().RegisterDraggableWidgets(part.Id);
					var parent = part.Parent.Parent;
					part.Parent.Unlink();
					part.Parent.PushToNode(parent);
					part.Play("Location");
					part.Position = startPartsPositions[i];
				}
			}
		}// ResetPuzzle

		/// <summary>
		/// Queued from OnStateRefresh after the lever is taken. It raises the view, shows a line,
		/// pauses, plays the scratch animation, then leaves through the back exit.
		/// </summary>
		private IEnumerator<object> GoUpTask()
		{
			yield return Frame.Play("GoUp");
			BBT("[124]I can mark the last task as finished.");

			yield return 2f;

			yield return Frame["ScratchAni"].Play("Start");

			yield return 1.5f;

			TryExitBack();
		}

		/// <summary>
		/// Resets first and only then sets isPuzzleSkipping, so no later reset undoes the work.
		/// Each pass moves every piece not yet solved through TakeHandler, onto its solution cell
		/// and through DropHandler, which stamps the grid and runs CheckWin. There are up to 10
		/// passes, with a 0.75 pause after each move.
		/// </summary>
		private IEnumerator<object> SkipPuzzleTask()
		{
			ResetPuzzle();
			isPuzzleSkipping = true;
			yield return 0.75f;
			var sticks = Frame["Sticks"];
			for (int i = 0; i < 10; i++)
			{
				foreach (var pd in parts)
				{
					if (!pd.IsPositionRight)
					{
						var pWidget = Frame["Part{0:00}", parts.IndexOf(pd) + 1];
						var leftTop = sticks.CalcPositionInSpaceOf(pWidget.Parent.AsWidget);
						TakeHandler(pWidget);
						// The solution column maps to X and the row to Y, the inverse of
						// CalcRowAndColumnFor, so the drop lands exactly on the solution cell.
						pWidget.Position = leftTop + new Vector2(
							pd.SolutionCol * cellSize,
							pd.SolutionRow * cellSize
							);
						DropHandler(pWidget);
						yield return 0.75f;
					}
				}
			}
		}

		/// <summary>
		/// Registers each piece only after the view lowers and the puzzle starts, and records its
		/// position for later resets.
		/// </summary>
		private IEnumerator<object> StartPuzzleTask()
		{
			yield return Frame.Play("GoDown");
			GetPlugin<PuzzlePlugin>().Start();
			for (int i = 1; i <= 8; i++)
			{
				var part = Frame["Part{0:00}", i];
				GetPlugin<DragAndDropPlugin>().RegisterDraggableWidgets(part.Id);
				startPartsPositions.Add(part.Position);
			}
		}

		/// <summary>
		/// The area is disabled so each piece counts once, and the matching fill animation plays
		/// (Part05Ani gives Full05Ani). The eighth collected piece disables the message area and
		/// starts the puzzle.
		/// </summary>
		[TouchHandler(Ids.Part06Ani)]
		[TouchHandler(Ids.Part04Ani)]
		[TouchHandler(Ids.Part03Ani)]
		[TouchHandler(Ids.Part07Ani)]
		[TouchHandler(Ids.Part08Ani)]
		[TouchHandler(Ids.Part05Ani)]
		[TouchHandler(Ids.Part01Ani)]
		[TouchHandler(Ids.Part02Ani)]
		IEnumerator<object> PartTouch(Area area)
		{// IEnumerator<object> PartTouch
			Disable(area);
			var idx = int.Parse(area.Id.Substring(4, 2));
			Frame["Full{0:00}Ani", idx].Play("Fill");
			yield return area.Play("Start");
			partsFound++;
			if (partsFound == 8)
			{// if
				Disable(MessageArea);
				yield return StartPuzzleTask();
			}// if
		}// IEnumerator<object> PartTouch

		/// <summary>
		/// One-shot decoration: it is disabled, then plays its animation once.
		/// </summary>
		[TouchHandler(Ids.EraserAni)]
		IEnumerator<object> EraserAniTouch(Area area)
		{
			Disable(area);
			yield return area.Play("Start");
		}

		[TouchHandler(Ids.ClothAni)]
		IEnumerator<object> ClothAniTouch(Area area)
		{
			Disable(area);
			yield return area.Play("Start");
		}

		[TouchHandler(Ids.MessageArea)]
		void MessageAreaTouch()
		{
			BBT("[125]Irving has designed and setup numerous traps on the lawn to his house to protect himself.");
		}
	}
}
