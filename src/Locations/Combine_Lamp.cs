/*
 * Runs a combine screen where the lamp is finished by using both the matches and the flower on one
 * area, in either order, to produce the "LampOnFire" item. Two flags record which ingredient has
 * been used, and each use picks its steam animation by checking the other flag. Leaving before
 * both are used returns the lamp item to the inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class Combine_Lamp : Gameplay.Location
	{

		#region Ids
		public static class Ids
		{
			public const string Id = "Combine_Lamp";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string LampOnFire = "LampOnFire";
			public const string UseEverythingArea = "UseEverythingArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		#endregion

		#region Locators
		protected override string GetPath()
		{
			return "Locations/CombineTools/Combine_Lamp/Combine_Lamp.scene";
		}

		Area CloseButtonArea
		{
			get { return this["CloseButtonArea"] as Area; }
		}

		Tool LampOnFire
		{
			get { return this["LampOnFire"] as Tool; }
		}

		Area UseEverythingArea
		{
			get { return this["UseEverythingArea"] as Area; }
		}

		Area CU
		{
			get { return this["CU"] as Area; }
		}

		Area Exit
		{
			get { return this["Exit"] as Area; }
		}
		#endregion

		/// <summary>
		/// These flags are persisted, so a half-finished lamp keeps the ingredient already applied.
		/// The touch handler reads them to choose the steam animation.
		/// </summary>
		[ProtoMember(101)]
		public bool IsMatchesUsed;
		[ProtoMember(102)]
		public bool IsFlowerUsed;
		[ProtoMember(103)]
		bool isComplete;

		#region ILocation implementation
		public override void Initialize()
		{
			base.Initialize();

			var plugin = new CloseupPlugin();
			AddPlugin(plugin);
			var combinePlugin = new CombineLocationPlugin();
			AddPlugin(combinePlugin);
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			// After yielding 1.0f, the tutorial variant is chosen by whether the inventory still
			// holds Matches.
			yield return 1.0f;
			if (The.Game.Inventory.ToolNames.Contains("Matches"))
				The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.CombineTwo);
			else
				The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.CombineOne);
		}

		public override void OnLeave()
		{
			base.OnLeave();
			// Gives the lamp back unless both ingredients were applied.
			if (!isComplete)
				The.Game.Inventory.Add("AromaLamp");
		}

		[TouchHandler(Ids.Exit)]
		void ExitTouch()
		{
			GetPlugin<CombineLocationPlugin>().ExitBack();
		}

		[TouchHandler(Ids.UseEverythingArea)]
		IEnumerator<object> UseEverythingAreaTouch(Area area, Tool tool)
		{
			// The area stays disabled while the animations run, so a second use cannot start
			// mid-sequence. It is re-enabled only if the lamp is still unfinished.
			Disable(area);
			if (tool.Id == "Matches")
			{
				IsMatchesUsed = true;
				yield return Frame["Matches"].Play("Start");
				// The steam shows the Flower state only when the other ingredient is already in.
				// Matches alone give Empty and the flower alone gives Idle.
				Frame["SteamAni"].Play(IsFlowerUsed ? "Flower" : "Empty");
				Frame["Matches"].Play("Loop");
			}
			if (tool.Id == "Flower")
			{
				IsFlowerUsed = true;
				yield return Frame["FlowerGroup"].Play("Start");
				Frame["SteamAni"].Play(IsMatchesUsed ? "Flower" : "Idle");
			}
			// Whichever ingredient arrives second completes the lamp. isComplete stops OnLeave
			// from returning the lamp, and the exit is disabled before leaving with the lit lamp.
			if (IsMatchesUsed && IsFlowerUsed)
			{
				isComplete = true;
				Disable(Exit);
				The.Game.Inventory.Add("LampOnFire");

				GetPlugin<CombineLocationPlugin>().ExitBack();
			}
			else
				Enable(area);
			yield return 3;
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseEverythingArea.WrongToolUseBBTText = "[88]The lamp is not lit and there is nothing to extract fragrance from.";
		}
		#endregion
	}
}
