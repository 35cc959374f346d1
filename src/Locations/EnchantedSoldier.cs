/*
 * Plays a monologue in which the soldier hands over a paddle, then returns the player to the
 * location beneath this one. Initialize adds close-up and monologue plugins and disables the take
 * area, and every OnEnter queues MonologueTakePaddleTask on the workflow. That task hides the HUD
 * and plays the zoom, head and voiced-cue steps in order. It enables the take area only while it
 * waits for a click, then adds the paddle to the inventory, plays the closing animations, shows
 * the HUD again and calls ExitBack.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using MM6.Gameplay;
using MM6.Scenes;
using ProtoBuf;
namespace MM6.Locations
{
	[ProtoContract]
	public sealed class EnchantedSoldier : Location
	{
		protected override string GetPath()
		{
			return "Locations/Monologues/EnchantedSoldier/EnchantedSoldier.scene";
		}

		public static class Ids
		{
			public const string Id = "EnchantedSoldier";
			public const string TakePaddleArea = "TakePaddleArea";
			public const string CU = "CU";
		}

		Area TakePaddleArea => this["TakePaddleArea"] as Area;
		Area CU => this["CU"] as Area;

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new Gameplay.LocationPlugins.CloseupPlugin());
			AddPlugin(new Gameplay.LocationPlugins.MonologuePlugin());
			Disable(TakePaddleArea);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			Workflow.Add(MonologueTakePaddleTask());
		}

		void ExitBack()
		{
			var exitArea = new ExitArea();
			exitArea.Id = "Exit";
			// The exit is built in code rather than taken from a scene node, and it targets
			// whatever location is reported as being under the current one.
			exitArea.ExitTo = The.Game.Locations.GetNameOfLocationUnderCurrent();
			The.Game.ChangeLocation(exitArea);
		}

		IEnumerator<object> MonologueTakePaddleTask()
		{
			The.GameScreen.HUD.Hide();
			yield return Extensions.Play(Frame["EnchantedSoldierZoom"], "Show");
			The.GameScreen.Monologue.AddCue("[147]This ridiculous wooden stuff is totally unbecoming for an experienced warrior like me. Take it. Return my halberd, which has faithfully served me for three hundred years, and thy fortune is assurred.");
			yield return Extensions.Play(Frame["EnchantedSoldierZoom"]["HeadAni"], "IdleToTalk");
			yield return The.GameScreen.Monologue.RunCuesTask(Voiceover.B14_Soldier_ThisRidiculousWoodenStuff);
			// This is not yielded, so the head starts returning to idle while the GivePaddle
			// animation begins.
			Extensions.Play(Frame["EnchantedSoldierZoom"]["HeadAni"], "TalkToIdle");
			yield return Extensions.Play(Frame["EnchantedSoldierZoom"], "GivePaddle");
			Enable(TakePaddleArea);
			yield return WaitForClickTask(null);
			// Disabling the area right after the click leaves only one accepted click before the
			// paddle is added.
			Disable(TakePaddleArea);
			yield return Extensions.Play(Frame["Paddle01Group"], "Hide");
			The.Game.Inventory.Add("Paddle");
			yield return Extensions.Play(Frame["EnchantedSoldierZoom"], "Back");
			yield return Extensions.Play(Frame["EnchantedSoldierZoom"], "Hide");
			The.GameScreen.HUD.Show();
			ExitBack();
		}
	}
}
