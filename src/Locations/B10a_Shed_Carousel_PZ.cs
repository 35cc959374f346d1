/*
 * Runs the shed carousel close-up, where two candles must be placed before the carousel puzzle
 * opens. Each candle placed on the one candle area sets its own flag, and ExitToPuzzle is enabled
 * only when both are set. On entry, OnEnter reads the carousel front close-up's completion and the
 * figurine close-up's plugin completion. When CheckFlagOnce returns true for either, it queues a
 * task that opens the cell or one that hides the lady and completes this close-up.
 */
namespace MM6.Locations
{
    using System.Collections.Generic;
    using Gameplay;
    using Gameplay.LocationPlugins;
    using Kumquat;
    using Lime;
    using ProtoBuf;

    [ProtoContract]
    public sealed class B10a_Shed_Carousel_PZ : Location
    {
        public static class Ids
        {
            public const string Id = "B10a_Shed_Carousel_PZ";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string UseCandlesArea = "UseCandlesArea";
            public const string ExitToPuzzle = "ExitToPuzzle";
            public const string ExitToFigurine = "ExitToFigurine";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }

        [ProtoMember(101)]
        private bool isBlueCandleSet;

        [ProtoMember(102)]
        private bool isGreenCandleSet;

        protected override string GetPath()
        {
            return "Locations/Chapter_B/B10a_Shed_Carousel_PZ/B10a_Shed_Carousel_PZ.scene";
        }

        private Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Area; } }
        private Area UseCandlesArea { get { return this[Ids.UseCandlesArea] as Area; } }
        private ExitArea ExitToPuzzle { get { return this[Ids.ExitToPuzzle] as ExitArea; } }
        private ExitArea ExitToFigurine { get { return this[Ids.ExitToFigurine] as ExitArea; } }
        private Area CU { get { return this[Ids.CU] as Area; } }
        private ExitArea Exit { get { return this[Ids.Exit] as ExitArea; } }

        public override void Initialize()
        {
            base.Initialize();
            AddPlugin(new CloseupPlugin());
            // Both exits start closed: the candles unlock the puzzle exit, and the finished puzzle
            // unlocks the figurine exit.
            Disable(ExitToFigurine, ExitToPuzzle);
        }

        public override void OnEnter()
        {
            base.OnEnter();

            var isPuzzleComplete = The.Game.Locations.B10b_Shed_Carousel_Front_CU.IsComplete;
            // The cell-opening task is queued only when CheckFlagOnce returns true for
            // PuzzleComplete with the current completion value.
            if (CheckFlagOnce("PuzzleComplete", isPuzzleComplete))
            {
                Workflow.Add(OpenCellTask());
            }

            var isFiguringTaken = The.Game.Locations.B10c_Shed_Carousel_Figurine_CU.GetPlugin<CloseupPlugin>().IsComplete;
            if (CheckFlagOnce("LadyTaken", isFiguringTaken))
            {
                // The lady is hidden at once, while completing this close-up waits for
                // WaitForShowTask.
                Frame["LadyAni"].Visible = false;
                Workflow.Add(CompleteCloseupTask());
            }
        }

        private IEnumerator<object> CompleteCloseupTask()
        {
            yield return WaitForShowTask();
            GetPlugin<CloseupPlugin>().Complete();
        }

        private IEnumerator<object> OpenCellTask()
        {
            // Done starts without waiting, the puzzle exit closes, and the figurine exit is
            // enabled only after the Open animation has been awaited.
            Frame["CarouselAni"].Play("Done");
            Disable(ExitToPuzzle);
            yield return Frame["CarouselAni"].Play("Open");
            Enable(ExitToFigurine);
        }

        [TouchHandler(Ids.UseCandlesArea)]
        private IEnumerator<object> UseCandlesAreaTouch(Area area, Tool tool)
        {
            // The area stays off while the blue candle animation runs. A tool that is neither
            // candle only re-enables it.
            Disable(area);
			if (tool.Id == "BlueCandle")
			{
				isBlueCandleSet = true;
				yield return Frame["BlueCandleAni"].Play("Start");
			}
			else if (tool.Id == "GreenCandle")
			{
				isGreenCandleSet = true;
			}

			// Example: placing green first leaves blue false, so the area comes back. Blue then
			// sets both, and ExitToPuzzle opens while the area stays disabled.
			if (!isGreenCandleSet || !isBlueCandleSet)
                Enable(area);
            else
				Enable(ExitToPuzzle);
        }

        [TouchWrongHandler(Ids.UseCandlesArea)]
        private void UseCandlesAreaWrongTouch(Area area)
        {
            // Once either candle is placed, the [127] text replaces the area's default wrong-tool
            // text.
            if (isGreenCandleSet || isBlueCandleSet)
            {
                BBT("[127]The candle is not in place.");
            }
            else
            {
                BBT(area.WrongToolUseBBTText);
            }
        }

        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
            UseCandlesArea.WrongToolUseBBTText = "[71]Some candles are not in place.";
        }
    }
}
