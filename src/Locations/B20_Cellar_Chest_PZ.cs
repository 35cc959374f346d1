/*
 * Runs a drag-and-drop puzzle in which porcelain figurines go into slots, opening only after both
 * touch areas have been used. Each FigureData pairs a small widget with a large draggable one, and
 * the large widget's authored scene position is that figure's correct slot. Drops pass through
 * SnapHandler and then DropHandler. Once every figure is placed, ShowPuzzleResult marks each one
 * right or wrong, sends wrong ones back to their starts and calls CheckWin. The boolean fields
 * gate input so that clicks, reset and skip cannot interleave with the result display or the skip
 * sequence.
 */
using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B20_Cellar_Chest_PZ : Gameplay.Location
	{
		/// <summary>
		/// Set when the lady's touch animation ends; TryStartPuzzle needs both this and
		/// isPriestSet.
		/// </summary>
		[ProtoMember(101)] private bool isLadySet;
		[ProtoMember(102)] private bool isPriestSet;
		/// <summary>
		/// One entry per registered figurine, in RegisterFigure order; CheckComplition compares the
		/// placed count with Count, so with the nine figures from Initialize all nine must be
		/// placed.
		/// </summary>
		[ProtoMember(103)] List<FigureData> figures = new List<FigureData>();
		/// <summary>
		/// Becomes true only at the end of TryStartPuzzle, and OnMouseDown ignores clicks until
		/// then.
		/// </summary>
		[ProtoMember(104)] private bool isStarted;
		[ProtoMember(105)] public bool IsComplete;
		/// <summary>
		/// Set by SkipPuzzleTask; while it is true, OnMouseDown and ResetPuzzle do nothing.
		/// </summary>
		[ProtoMember(106)] private bool isSkipping;
		/// <summary>
		/// Set on any drop that snaps to a slot and cleared by ResetPuzzle; SkipPuzzleTask uses it
		/// to decide whether to reset first.
		/// </summary>
		[ProtoMember(107)] private bool wereGamePlayed;
		/// <summary>
		/// True while ShowPuzzleResult runs; it blocks clicks, skip and reset so figure states
		/// don't change during evaluation.
		/// </summary>
		[ProtoMember(108)] bool isResultShowing;

	    protected override string GetPath()
		{
			return "Locations/Chapter_B/B20_Cellar_Chest_PZ/B20_Cellar_Chest_PZ.scene";
		}

		public static class Ids
		{
			public const string Id = "B20_Cellar_Chest_PZ";
		    
			public const string ExitBack = "ExitBack";
			public const string PriestArea = "PriestArea";
			public const string LadyArea = "LadyArea";
		}

		private ExitArea ExitBack => this[Ids.ExitBack] as ExitArea;
		private Area PriestArea => this[Ids.PriestArea] as Area;
		private Area LadyArea => this[Ids.LadyArea] as Area;

	    public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new Gameplay.LocationPlugins.PuzzlePlugin {
				Description = "[142]Find the logical place for all porcelain figurines."
			});
			AddPlugin(new Gameplay.LocationPlugins.DragAndDropPlugin());

		    // Registration order fixes the iteration order everywhere, including the order in
		    // which SkipPuzzleTask places figures one by one.
		    RegisterFigure("Basket");
		    RegisterFigure("Dog");
		    RegisterFigure("Flamingo");
		    RegisterFigure("Sombrero");
		    RegisterFigure("Goose");
		    RegisterFigure("Pig");
		    RegisterFigure("Duck");
		    RegisterFigure("Swan");
		    RegisterFigure("Easel");
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			Say(Gameplay.Voiceover.B19_Player_ItSeemsTheEnchantedSoldier,
				"[143]It seems the Enchanted Soldier keeps his treasure in this very chest.");
		}

		public override void OnEnter()
		{
			base.OnEnter();

            // Bound on each entry, so the drag plugin routes snapping and drops to this location's
            // methods.
            GetPlugin<Gameplay.LocationPlugins.DragAndDropPlugin>().SnapHandler = SnapHandler;
            GetPlugin<Gameplay.LocationPlugins.DragAndDropPlugin>().DropHandler = DropHandler;

            // Skip and reset route here; the third handler is left null.
            GetPlugin<Gameplay.LocationPlugins.PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, null);
		}

        public override void OnMouseDown()
        {
            // IsDragging is read before base.OnMouseDown runs, so the check below sees the state
            // as it was at the click.
            var isDragging = GetPlugin<Gameplay.LocationPlugins.DragAndDropPlugin>().IsDragging;

            base.OnMouseDown();
            if (isStarted && IsComplete == false && isSkipping == false && isDragging == false && isResultShowing == false)
            {
                foreach (var figure in figures)
                {
                    var small = Frame[figure.Id];
                    var large = Frame[figure.LargeId];

                    // && binds tighter than ||, so a small figure is picked only if it is not
                    // placed, while a large figure is picked whenever it is under the mouse.
                    if (small.IsMouseOver() && figure.IsSetToPlace == false || large.IsMouseOver())
                    {
                        if (small.IsMouseOver())
                        {
                            small.Play("Hide");
                            large.Position = small.Position;
                            large.Visible = true;
                            large.Play("Show");
                        }

                        large[figure.Id + "Add"].Visible = false;
                        figure.IsSetToPlace = false;
                        
                        // The slot is found by the large widget's current position, so lifting a
                        // figure out of a slot frees that slot; a figure just taken from the tray
                        // matches no slot unless its start coincides with one.
                        var existingFigureSlot = GetFigureSlot(figure);
                        if (existingFigureSlot != null)
                            existingFigureSlot.IsSlotBusy = false;
                       
                        figure.IsPlaceCorrect = false;
                        GetPlugin<Gameplay.LocationPlugins.DragAndDropPlugin>().StartDrag(large);
                    }
                }
            }
        }

        private void RegisterFigure(string id)
        {
            // OriginalPosition is the large widget's authored position, which is the correct slot;
            // the large widget is then moved onto the small one so both start at the tray spot.
            var fd = new FigureData
            {
                Id = id,
                LargeId = id + "Large",
                OriginalPosition = Frame[id + "Large"].Position,
                StartPosition = Frame[id].Position,
                IsSetToPlace = false,
                IsPlaceCorrect = false,
                IsSlotBusy = false
            };
            figures.Add(fd);
            Frame[fd.LargeId].Position = Frame[fd.Id].Position;
        }

        /// <summary>
        /// Returns the figure whose slot exactly equals the large widget's current position, or
        /// null, so only widgets sitting exactly on slot coordinates match.
        /// </summary>
        private FigureData GetFigureSlot(FigureData figure)
        {
            FigureData result = null;
            foreach (var fig in figures)
            {
                if (fig.OriginalPosition == Frame[figure.LargeId].Position)
                {
                    result = fig;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the last free slot that is under 20 units away; for example, a widget at (105, 0)
        /// with free slots at (100, 0) and (110, 0) gets (110, 0). Returns null when no free slot
        /// is that close.
        /// </summary>
        private Vector2? GetSnapPosition(Widget widget)
        {
            Vector2? result = null;
            foreach (var fig in figures)
            {
                if (!fig.IsSlotBusy)
                {
                    if ((fig.OriginalPosition - widget.Position).Length < 20)
                        result = fig.OriginalPosition;
                }
            }
            return result;
        }

		private void SkipPuzzle()
		{
            if(isResultShowing == false)
    			Workflow.Add(SkipPuzzleTask());
		}

		private void ResetPuzzle()
		{
			// Ignored while a running task is changing figure states.
			if(isSkipping == false && isResultShowing == false)
			{
				wereGamePlayed = false;
				IsComplete = false;
				foreach(var fig in figures)
				{
					var small = Frame[fig.Id];
					var large = Frame[fig.LargeId];
					var add = large[fig.Id+"Add"];
					// Only placed figures have their widgets moved back to their start positions.
					if(fig.IsSetToPlace)
					{
						add.Visible = false;
						large.Visible = false;
						small.Position = fig.StartPosition;
						large.Position = fig.StartPosition;
						small.Play("Show");
					}
					// Flags are cleared on every figure, so all slots become free.
					fig.IsSetToPlace = false;
                    fig.IsPlaceCorrect = false;
                    fig.IsSlotBusy = false;
				}

			}
		}
        
		/// <summary>
		/// Precondition: widget is a registered large widget, matched by LargeId.
		/// </summary>
		private void DropHandler(Widget widget)
		{
            var snapPosition = GetSnapPosition(widget);
            FigureData figure = null;
            foreach (var fig in figures)
            {
                if (widget.Id == fig.LargeId)
                    figure = fig;
            }

            // With a snap, the slot at that position becomes busy, and the dropped figure counts
            // as correct only if the slot is its own.
            if (snapPosition != null)
            {
                var isCorrect = false;
                foreach (var fig in figures)
                {
                    if (fig.OriginalPosition == snapPosition)
                    {
                        isCorrect = widget.Id == fig.LargeId;
                        figure.IsSetToPlace = true;
                        figure.IsPlaceCorrect = isCorrect;
                        fig.IsSlotBusy = true;
                        break;
                    }
                }
                
                The.SoundManager.PlaySound("ClayFragment");

			    wereGamePlayed = true;
				CheckComplition();
			}
			else
            {
                // No free slot is near, so the figure returns to the tray as its small widget.
                widget.Play("Hide");
                Frame[figure.Id].Play("Show");
            }
		}  
			
		/// <summary>
		/// With nine figures, the result display starts on the ninth placement, whether that
		/// placement is right or wrong.
		/// </summary>
		private void CheckComplition()
		{
			var count = 0;
            foreach (var fig in figures)
			{
				if(fig.IsSetToPlace) 
					count++;
			}

			if(count == figures.Count)
				Workflow.Add(ShowPuzzleResult());
		}

		/// <summary>
		/// Wins only if every large widget sits exactly on its own slot; otherwise the puzzle stays
		/// open.
		/// </summary>
		private void CheckWin()
		{
			var isWin = true;
		    foreach (var fig in figures)
		    {
		        isWin = isWin && Frame[fig.LargeId].Position == fig.OriginalPosition;   
		    }

		    if (isWin)
			{
				IsComplete = true;
				The.SoundManager.PlaySound("EtherialPadPositiveChord");
				GetPlugin<Gameplay.LocationPlugins.PuzzlePlugin>().Complete();
				TryExitBack();
			}
		}

		/// <summary>
		/// Re-sorts the figurine layer, then returns the matching free slot, or the widget's own
		/// position if there is none.
		/// </summary>
		private Vector2 SnapHandler(Widget widget)
		{
            SortFigurinesByY();
			var result = GetSnapPosition(widget);
			return result != null ? result.GetValueOrDefault() : widget.Position;
		}

        void SortFigurinesByY()
        {
            // Sign(b.Y - a.Y) puts nodes with larger Y earlier in the list, so layer order follows
            // vertical position.
            Frame["Figurines"].Nodes.Sort((a, b) => Mathf.Sign(b.AsWidget.Y - a.AsWidget.Y));
        }

        IEnumerator<object> ShowPuzzleResult()
        {
            isResultShowing = true;
            foreach(var fig in figures)
            {
                Frame[fig.LargeId][fig.Id + "Add"].Visible = true;
                // IsPlaceCorrect was set at drop time.
                Frame[fig.LargeId][fig.Id + "Add"].Play(fig.IsPlaceCorrect ? "Right" : "Wrong");
            }
            // Pauses the task so the markers stay visible before wrong figures are sent back.
            yield return 1f;

            var anyWrong = false;
            
            foreach (var fig in figures)
            {
                var small = Frame[fig.Id];
                var large = Frame[fig.LargeId];
                var add = large[fig.Id+"Add"];
                add.Visible = false;
                if(fig.IsSetToPlace && !fig.IsPlaceCorrect)
                {
                    fig.IsSetToPlace = false;
                    // The slot must be found before the large widget moves to its start, because
                    // GetFigureSlot matches on the current position.
                    var existingFigureSlot = GetFigureSlot(fig);
                    if (existingFigureSlot != null)
                        existingFigureSlot.IsSlotBusy = false;
                    
                    large.Visible = false;
                    
                    small.Position = fig.StartPosition;
                    large.Position = fig.StartPosition;
                    small.Play("Show");
                    anyWrong = true;
                }
            }
            
            if (anyWrong)
                The.SoundManager.PlaySound("PuzzleReset");

            // Correct figures keep their places, so CheckWin succeeds only when no figure was
            // wrong.
            CheckWin();
            isResultShowing = false;
        }

        [ProtoContract]
        private class FigureData
		{
            [ProtoMember(1)] public string Id;
            [ProtoMember(2)] public string LargeId;
		    [ProtoMember(3)] public Vector2 OriginalPosition;
		    [ProtoMember(4)] public Vector2 StartPosition;
            [ProtoMember(5)] public bool IsSetToPlace;
            [ProtoMember(6)] public bool IsPlaceCorrect;
            [ProtoMember(7)] public bool IsSlotBusy;
		}

        /// <summary>
        /// isSkipping stays set throughout, so clicks and reset are ignored while figures are
        /// placed one at a time.
        /// </summary>
        IEnumerator<object> SkipPuzzleTask()
		{
			if(wereGamePlayed)
			{
				ResetPuzzle();
				isSkipping = true;
				yield return 0.75f;
			}
			else 
				isSkipping = true;

		    // Dropping at the origin finds no snap unless a free slot lies within 20 units of (0,
		    // 0), so DropHandler turns every figure back into its small tray widget.
		    foreach (var figure in figures)
		    {
		        var largeWidget = Frame[figure.LargeId];
		        largeWidget.Position = new Vector2(0, 0);
		        DropHandler(largeWidget);
		    }

            foreach(var fd in figures)
			{
				var smallWidget = Frame[fd.Id];
				var largeWidget = Frame[fd.LargeId];
				// A null snap means the figure still shows as small, so its large widget is
				// brought in first.
				var snap = GetSnapPosition(largeWidget);
				if(snap == null)
				{
					smallWidget.Play("Hide");
					largeWidget.Visible = true;
					largeWidget.Play("Show");
				}
				// At its own slot the distance is 0, so DropHandler marks the figure placed and
				// correct; after the last figure, CheckComplition starts ShowPuzzleResult, which
				// ends in CheckWin.
				largeWidget.Position = fd.OriginalPosition;
				SortFigurinesByY();
				DropHandler(largeWidget);
				yield return 0.75f;
			}

		}


		/// <summary>
		/// Called from both touch handlers; only the second of the two to finish passes the check.
		/// </summary>
		IEnumerator<object> TryStartPuzzle()
		{
			if(isPriestSet && isLadySet)
			{
				yield return Frame["LocationAni"].Play("Act");

				foreach(var fd in figures)
				{
					Frame[fd.Id].Play("Idle");
				}

				yield return Frame["LidAni"].Play("Act");

				GetPlugin<Gameplay.LocationPlugins.PuzzlePlugin>().Start();
				isStarted = true;
			}
		}

	    [TouchHandler(Ids.LadyArea)]
		IEnumerator<object> LadyAreaTouch(Area area)
		{
			// Disabling the area first keeps this handler from running again.
			Disable(area);
			yield return Frame["LadyAni"].Play("Start");
			isLadySet = true;
			yield return TryStartPuzzle();
		}
			
		[TouchHandler(Ids.PriestArea)]
		IEnumerator<object> PriestAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["PriestAni"].Play("Start");
			isPriestSet = true;
			yield return TryStartPuzzle();
		}
	
		[TouchWrongHandler(Ids.LadyArea)]
		void LadyAreaWrongTouch(Area area)
		{
            // Once the other figurine is set, only one is still missing.
            if (isPriestSet)
			    BBT("[144]Porcelain figurine is missing.");
            else
				BBT(area.WrongToolUseBBTText);
		}

		[TouchWrongHandler(Ids.PriestArea)]
		void PriestAreaWrongTouch(Area area)
		{
            if (isLadySet)
                BBT("[144]Porcelain figurine is missing.");
            else
				BBT(area.WrongToolUseBBTText);
		}

		/// <summary>
		/// Both areas default to the two-missing text until the other area is set.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
		    base.InitWrongToolUseBBTs();
            PriestArea.WrongToolUseBBTText = "[84]Two porcelain figurines are missing.";
            LadyArea.WrongToolUseBBTText = "[84]Two porcelain figurines are missing.";
		}

	}
}
