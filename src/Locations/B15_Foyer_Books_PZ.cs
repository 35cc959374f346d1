/*
 * Runs a book-swapping puzzle over twenty book widgets on two shelves. Initialize records each
 * book's starting position as its target slot, then shuffles all books across both shelves. Clicks
 * are accepted only after the missing BookA01 is inserted: one click selects a book, the next
 * swaps it with another. After each swap the top-shelf joins are relit and CheckWin tests both
 * shelves. Solving both runs WinTask, which sets IsComplete for the foyer to read, while the skip
 * replays swaps and the reset reshuffles onto the same targets.
 */
using System;
using System.Collections.Generic;
using MM6.Gameplay;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
using System.Linq;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B15_Foyer_Books_PZ : Location
	{
		#region Ids
		public static class Ids
		{
			public const string Id = "B15_Foyer_Books_PZ";
			public const string ExitBack = "ExitBack";
			public const string UseBookArea = "UseBookArea";
		}
		#endregion

		#region Locals
		/// <summary>
		/// Index i holds the starting scene position of BookA(i+1) or BookB(i+1). The bottom shelf
		/// must match this list exactly, while the top shelf accepts any rotation of its order.
		/// </summary>
		[ProtoMember(101)]
		List<Vector2> bookAPositions = new List<Vector2>();

		[ProtoMember(102)]
		List<Vector2> bookBPositions = new List<Vector2>();
		#endregion
		#region Persistence

		/// <summary>
		/// Id of the selected book, or null; a highlight clone named BookOverlay marks it.
		/// </summary>
		[ProtoMember(103)]
		string selected;

		[ProtoMember(104)]
		public bool IsComplete;

		[ProtoMember(105)]
		bool isSkipping;

		[ProtoMember(106)]
		bool isAComplete;

		[ProtoMember(107)]
		bool isBComplete;

		[ProtoMember(108)]
		bool isStarted;

		/// <summary>
		/// Both values are taken from the scene before shuffling. LightTopShelfBooks treats a Y
		/// below bottomShelfBookY as the top shelf and uses the spacing to find adjacent books.
		/// </summary>
		[ProtoMember(109)]
		float bottomShelfBookY;

		[ProtoMember(110)]
		float distanceBetweenBooks;	

		[ProtoMember(111)]
		public bool IsBookInserted;
		#endregion
		#region Location overrides

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B15_Foyer_Books_PZ/B15_Foyer_Books_PZ.scene";
		}

		#endregion
		#region Node accessors

		ExitArea ExitBack { get { return this[Ids.ExitBack] as ExitArea; } }

		Area UseBookArea { get { return this[Ids.UseBookArea] as Area; } }

		#endregion
		#region Location overrides

		public override void Initialize()
		{
			base.Initialize();
			var pp = new PuzzlePlugin();
			pp.Description = "[136]Use books to create two pictures on both shelves. Any two books could be swapped.";
			AddPlugin(pp);
			bottomShelfBookY = Frame["BookB01"].Position.Y;
			distanceBetweenBooks = Frame["BookA02"].Position.X - Frame["BookA01"].Position.X;
			ShuffleBooks(true);
			// Hidden until UseBookArea inserts it, though the shuffle has already given it a slot.
			Frame["BookA01"].Visible = false;
		}

		public override void OnEnter()
		{
			base.OnEnter();
			GetPlugin<PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, null);
		}

		public override void OnMouseDown()
		{
			base.OnMouseDown();
			// Clicks are ignored before the book is inserted and while a skip replays. A click on
			// no book clears the selection.
			if (!isSkipping && isStarted)
			{
				var underCursor = GetBookUnderCursor();
				if (selected == null && underCursor != null)
				{
					SelectBook(underCursor);				
				}
				else if (underCursor != null)
				{
					SwapSelectedWith(underCursor);
				}
				else
				{
					SelectBook(null);
				}
			}
		}

		/// <summary>
		/// Swaps positions, possibly across shelves, and clears the selection before CheckWin so no
		/// overlay is left behind.
		/// </summary>
		void SwapSelectedWith(Widget hit)
		{
			var one = hit;
			var other = Frame[selected];
			var newPos = one.Position;
			one.Position = other.Position;
			other.Position = newPos;
			LightTopShelfBooks();
			SelectBook(null);
			CheckWin();
			The.SoundManager.PlaySound("BookMove1");
		}

		/// <summary>
		/// A null argument removes the overlay; otherwise a clone with additive blending is pushed
		/// into the book's parent as the highlight.
		/// </summary>
		void SelectBook(Widget hit)
		{
			if (hit == null)
			{
				var overlay = Frame.TryFind<Widget>("BookOverlay");
				if (overlay != null)
				{
					overlay.Unlink();
				}
				selected = null;
			}
			else
			{
				selected = hit.Id;
				var newOverlay = hit.DeepCloneFast<Widget>();
				newOverlay.Id = "BookOverlay";
				newOverlay.Blending = Blending.Add;
				newOverlay.PushToNode(hit.Parent);
				The.SoundManager.PlaySound("BookMove2");
			}
		}

		/// <summary>
		/// For each BookA, the slot index j it occupies minus its own index i gives a cyclic
		/// offset. Example with 10 slots: BookA01 in slot 3 gives 3, and BookA08 in slot 0 gives
		/// 0-7+10 = 3. The top shelf is valid only if all offsets match and no BookA is off the top
		/// slots (j = -1).
		/// </summary>
		void CheckWin()
		{
			var isAValid = true;
			var aEnds = new List<int>();
			for (int i = 0; i < bookAPositions.Count; i++)
			{
				var j = bookAPositions.IndexOf(Frame["BookA{0:00}", (i + 1)].Position);
				var end = j - i;
				if (end < 0)
				{
					end += bookAPositions.Count;
				}
				aEnds.Add(end);

				if (j < 0)
				{
					isAValid = false;
				}
			}

			var aloop = true;
			foreach (int ae in aEnds)
			{
				aloop &= ae == aEnds[0];
			}
			isAValid &= aloop;

			var isBValid = true;
			for (int i = 0; i < bookBPositions.Count; i++)
			{
				isBValid &= Frame["BookB{0:00}", (i + 1)].Position == bookBPositions[i];
			}

			// The completion flags make each shelf's victory animation play once and drop that
			// shelf's books from GetBooks, locking them.
			if (isAValid && !isAComplete)
			{
				isAComplete = true;
				Frame["VictoryTopAni"].Play("Start");
			}

			if (isBValid && !isBComplete)
			{
				isBComplete = true;
				Frame["VictoryBottomAni"].Play("Start");
			}

			if (isAValid && isBValid)
			{
				Workflow.Add(WinTask());
			}
		}

		IEnumerator<object> WinTask()
		{
			IsComplete = true;
			GetPlugin<PuzzlePlugin>().Complete();
			TryExitBack();
			yield return Frame["VictoryTopAni"];
			yield return Frame["VictoryBottomAni"];
			BBT("[137]Jack-o-lantern is the Headless Horseman's weapon of choice.");
			yield return 3f;
		}

		/// <summary>
		/// When several books report the cursor over them, the last one in GetBooks order wins.
		/// </summary>
		Widget GetBookUnderCursor()
		{
			var books = GetBooks();
			Widget result = null;
			foreach (Widget book in books)
			{
				if (book.IsMouseOver()) result = book;
			}
			return result;
		}

		Widget GetBookAt(Vector2 position)
		{
			Widget result = null;
			var books = GetBooks();
			foreach (var book in books)
			{
				if (book.Position == position) { result = book; }
			}
			return result;
		}

		List<Widget> GetBooks()
		{
			var result = new List<Widget>();
			for (int i = 0; i < 10; i++)
			{
				var bookA = Frame["BookA{0:00}", (i + 1)];
				var bookB = Frame["BookB{0:00}", (i + 1)];
				if (!isAComplete)
				{
					result.Add(bookA);
				}
				if (!isBComplete)
				{
					result.Add(bookB);
				}
			}	
			return result;
		}

		/// <summary>
		/// Only Initialize passes true to record targets; resets keep the originals. Every book
		/// draws a random slot from the combined slots of both shelves.
		/// </summary>
		void ShuffleBooks(bool isFirst)
		{
			var books = new List<Widget>();
			for (int i = 0; i < 10; i++)
			{
				var bookA = Frame["BookA{0:00}", (i + 1)];
				var bookB = Frame["BookB{0:00}", (i + 1)];
				if (isFirst)
				{
					this.bookAPositions.Add(bookA.Position);
					this.bookBPositions.Add(bookB.Position);
				}
				books.Add(bookA);
				books.Add(bookB);
			}

			var positions = new List<Vector2>();
			positions.AddRange(bookAPositions);
			positions.AddRange(bookBPositions);
			positions.Shuffle();
			int count = Math.Min(books.Count, positions.Count);
			for (int i = 0; i < count; i++)
			{
				books[i].Position = positions[i];
			}

			LightTopShelfBooks();
		}

		/// <summary>
		/// Resets every half to Wrong, then looks for another top-shelf BookA within one spacing to
		/// the right of each top-shelf BookA. If that neighbour is next in sequence, or BookA01
		/// after BookA10, both joining halves show Right, matching CheckWin's rotation rule.
		/// </summary>
		void LightTopShelfBooks()
		{
			for (int i = 0; i < bookAPositions.Count; i++)
			{
				var bookA = Frame["BookA{0:00}", (i + 1)];
				bookA["Left"].Play("Wrong");
				bookA["Right"].Play("Wrong");
			}
			for (int j = 0; j < bookAPositions.Count; j++)
			{
				var bookA = Frame["BookA{0:00}", (j + 1)];
				if (bookA.Y < bottomShelfBookY)
				{
					var open = -1;
					for (int i = 0; i < bookAPositions.Count; i++)
					{
						if (i != j)
						{
							var right = Frame["BookA{0:00}", (i + 1)];
							if (right.Position.Y < bottomShelfBookY && right.Position.X > bookA.X &&
							    right.Position.X - bookA.X <= distanceBetweenBooks)
							{
								open = i;
								break;
							}
						}
					}
					if (open != -1)
					{
						if (open == (j + 1) || (open == 0 && j == (bookAPositions.Count - 1)))
						{
							bookA["Right"].Play("Right");
							Frame["BookA{0:00}", (open + 1)]["Left"].Play("Right");
						}
						else
						{
							bookA["Right"].Play("Wrong");
							Frame["BookA{0:00}", (open + 1)]["Left"].Play("Wrong");
						}
					}
					else
					{
						bookA["Right"].Play("Wrong");
					}
				}
			}
		}

		void SkipPuzzle()
		{
			if (selected != null)
			{
				SelectBook(null);
			}
			Workflow.Add(SkipPuzzleTask());
		}

		void ResetPuzzle()
		{
			if (!isSkipping)
			{
				if (selected != null)
				{
					SelectBook(null);
				}
				IsComplete = false;
				isAComplete = false;
				isBComplete = false;
				ShuffleBooks(false);
			}
		}

		/// <summary>
		/// For each index in turn, selects that book and swaps it with the unlocked book on its
		/// target slot. The swaps' own CheckWin calls trigger the victory, and isSkipping blocks
		/// clicks and resets meanwhile.
		/// </summary>
		IEnumerator<object> SkipPuzzleTask()
		{
			isSkipping = true;

			for (int i = 0; i < bookAPositions.Count; i++)
			{
				SelectBook(Frame["BookA{0:00}", (i + 1)]);
				yield return 0.2f;
				var bookToSwap = GetBookAt(bookAPositions[i]);
				if (bookToSwap != null)
				{
					SwapSelectedWith(bookToSwap);
					yield return 0.2f;
				}
			}
			for (int i = 0; i < bookBPositions.Count; i++)
			{
				SelectBook(Frame["BookB{0:00}", (i + 1)]);
				yield return 0.2f;
				var bookToSwap = GetBookAt(bookBPositions[i]);
				if (bookToSwap != null)
				{
					SwapSelectedWith(bookToSwap);
					yield return 0.2f;
				}
			}
		}
		#endregion
		#region Touch handlers

		/// <summary>
		/// IsBookInserted is read by the foyer on entry. Clicks and the plugin start only after one
		/// yield.
		/// </summary>
		[TouchHandler(Ids.UseBookArea)]
		IEnumerator<object> UsetBookAreaTouch(Area area)
		{
			Disable(area);
			IsBookInserted = true;
			Frame["BookA01"].Visible = true;
			LightTopShelfBooks();
			yield return 0;
			isStarted = true;
			GetPlugin<PuzzlePlugin>().Start();
		}
		#endregion

		#region Tool handlers

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseBookArea.WrongToolUseBBTText = "[78]One of the books is missing.";
		}
		#endregion
	}
}
