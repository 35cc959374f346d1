/*
 * Drives the B17b Russian-corner location. BoxOfChalk is the only completion requirement, and the
 * exit, bottle area, raven area, sap and bottle all start disabled. On entry, CheckFlagOnce under
 * the key TreeHarmed, fed with whether B17f_RussianCorner_CU is complete, gates the sap animation
 * and the queuing of ReturnRavenTask, which enables UseBottleArea. Touching that area plays the
 * sap action and hands BirchSap to TakeTool. Touching UseRavenArea changes location to
 * ExitToSupercloseup and flies the raven to the area.
 */
using System.Collections.Generic;
using Kumquat;
using MM6;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B17b_Museum_RussianCorner_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B17b_Museum_RussianCorner_CU/B17b_Museum_RussianCorner_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B17b_Museum_RussianCorner_CU";
			public const string BoxOfChalk = "BoxOfChalk";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string ExitToSupercloseup = "ExitToSupercloseup";
			public const string BirchSap = "BirchSap";
			public const string UseBottleArea = "UseBottleArea";
			public const string UseRavenArea = "UseRavenArea";
			public const string EmptyBottle = "EmptyBottle";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Tool BoxOfChalk => this[Ids.BoxOfChalk] as Tool;
		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		ExitArea ExitToSupercloseup => this[Ids.ExitToSupercloseup] as ExitArea;
		Tool BirchSap => this[Ids.BirchSap] as Tool;
		Area UseBottleArea => this[Ids.UseBottleArea] as Area;
		Area UseRavenArea => this[Ids.UseRavenArea] as Area;
		Tool EmptyBottle => this[Ids.EmptyBottle] as Tool;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			closeupPlugin.AddCompletionRequirements(Ids.BoxOfChalk);
			AddPlugin(closeupPlugin);
			
			Disable(ExitToSupercloseup);
			
			Disable(UseBottleArea);
			Disable(BirchSap);
			Disable(UseRavenArea);
			Disable(EmptyBottle);
			
		}
		
		public override void OnEnter()
		{
			base.OnEnter();
			
			if (CheckFlagOnce("TreeHarmed", The.Game.Locations.B17f_RussianCorner_CU.IsComplete))
			{
				Frame["BirchSapAni"].Play("Sap");
				// OnEnter is not an iterator, so the task is handed to Workflow instead of being
				// yielded here.
				Workflow.Add(ReturnRavenTask());
			}
		}
		
		IEnumerator<object> ReturnRavenTask()
		{
			// Enabled before the raven flight is awaited, so the bottle area can be touched while
			// the raven is still moving.
			Enable(UseBottleArea);
			
			yield return The.GameScreen.FlyRavenDownToHUD();				
		}

		[TouchHandler(Ids.UseRavenArea)]
		IEnumerator<object> UseRavenAreaTouch(Area area)
		{
			Disable(area);
			
			// The location change is requested first; the flight to the touched area is yielded on
			// after it.
			The.Game.ChangeLocation(ExitToSupercloseup);
			
			yield return The.GameScreen.FlyRavenTo(area, false);
		}
		[TouchHandler(Ids.UseBottleArea)]
		IEnumerator<object> UseBottleAreaTouch(Area area)
		{
			Disable(area);

			yield return Frame["BirchSapAni"].Play("Act");

			
			Enable(BirchSap);
			BirchSap.Visible = true;
			// Placed at the touched area's position, so TakeTool starts from where the bottle was
			// used.
			BirchSap.Position = area.Position;

			GetPlugin<BehaviourPlugin>().TakeTool(BirchSap);
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			
			UseRavenArea.WrongToolUseBBTText = "[79]The resin on the split is very solid. Can I see a woodpecker anywhere?";
		}
	}
}
