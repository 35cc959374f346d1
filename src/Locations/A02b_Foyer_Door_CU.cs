/*
 * Handles the foyer door close-up. Using the right item on the candle area lights the lamp, shows
 * the medallion and unlocks the puzzle exit. A wrong item shows a message and a partial reveal,
 * then re-enables the area so the player can try again. On entry, if the door puzzle's chains are
 * removed, the medallion is hidden and the fog fades.
 */
using System.Collections.Generic;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using Lime;
using ProtoBuf;
namespace MM6.Locations
{
    [ProtoContract]
    public sealed class A02b_Foyer_Door_CU : Location
    {
        public static class Ids
        {
            public const string Id = "A02b_Foyer_Door_CU";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string ExitToPuzzle = "ExitToPuzzle";
            public const string UseCandleArea = "UseCandleArea";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }


        #region Data

        #region Properties

        Area CloseButtonArea { get { return this[A02b_Foyer_Door_CU.Ids.CloseButtonArea] as Area; } }

		ExitArea ExitToPuzzle { get { return this[A02b_Foyer_Door_CU.Ids.ExitToPuzzle] as ExitArea; } }

		Area UseCandleArea { get { return this[A02b_Foyer_Door_CU.Ids.UseCandleArea] as Area; } }
        
		Area CU { get { return this[A02b_Foyer_Door_CU.Ids.CU] as Area; } }
        
		ExitArea Exit { get { return this[A02b_Foyer_Door_CU.Ids.Exit] as ExitArea; } }

        #endregion

        
        #endregion

        #region Override

        protected override string GetPath()
		{
			return "Locations/Chapter_A/A02b_Foyer_Door_CU/A02b_Foyer_Door_CU.scene";
		}

        public override void Initialize()
        {
            base.Initialize();
            var cp = new CloseupPlugin();
            this.AddPlugin(cp);
            // The puzzle stays closed until UseCandleAreaTouch finishes.
            Disable(ExitToPuzzle);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // The same check the foyer makes on the door puzzle's IsChainsRemoved; here it hides
            // the medallion and fades the fog.
            if (CheckFlagOnce("RemoveGreenFog", The.Game.Locations.A02d_Foyer_Door_PZ.IsChainsRemoved))
            {
                Workflow.Add(RemoveGreenFogTask());
            }
        }
		
		IEnumerator<object> RemoveGreenFogTask()
        {
            Frame["MedalionAni"].Visible = false;
            yield return Frame["FogAdd"].Play("Hide");
        }
        
		#endregion

		#region Touch

		[TouchHandler(A02b_Foyer_Door_CU.Ids.UseCandleArea)]
        IEnumerator<object> UseCandleAreaTouch(Area area)
        {
            // Stays disabled after success, so the lamp and medallion animations run only once.
            Disable(area);
            yield return Frame["LampAni"].Play("Show");
            yield return Frame["MedalionAni"].Play("Show02");
            Enable(ExitToPuzzle);
        }

        [TouchWrongHandler(A02b_Foyer_Door_CU.Ids.UseCandleArea)]
        IEnumerator<object> UseCandleAreaWrongTouch(Area area)
        {
            // Disabled while Show01 plays and enabled afterwards, so the right item can still be
            // used later.
            Disable(area);
            BBT(area.WrongToolUseBBTText);
            yield return Frame["MedalionAni"].Play("Show01");
            Enable(area);
        }

        #endregion
        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
            // Text that UseCandleAreaWrongTouch shows through area.WrongToolUseBBTText.
            UseCandleArea.WrongToolUseBBTText = "[28]The intruder set a block on the lock to my study. I have to reveal it!";
        }		
    }
}
