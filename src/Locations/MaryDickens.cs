/*
 * Plays a monologue close-up in which a character hands the player a flower, then returns to the
 * location below. OnEnter queues the main task, which runs the voiced monologue, waits for the
 * player to click the flower and adds it to the inventory. A parallel timeout task can start the
 * hand-over animation early if the monologue runs long. GiveFlower's guard flag lets that
 * animation play once, whichever task calls it first.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay;

namespace MM6.Locations
{
	using Gameplay;

	[ProtoContract]
	public sealed class MaryDickens : Gameplay.Location
	{
		#region Ids
		public static class Ids
		{
			public const string Id = "MaryDickens";
			public const string TakeFlowerArea = "TakeFlowerArea";
			public const string CU = "CU";
		}
		#endregion

		#region Locators
		protected override string GetPath()
		{
			return "Locations/Monologues/MaryDickens/MaryDickens.scene";
		}

		Area TakeFlowerArea
		{
			get { return this["TakeFlowerArea"] as Area; }
		}

		Area CU
		{
			get { return this["CU"] as Area; }
		}

		#endregion

		[ProtoMember(101)]
		public bool IsFlowerTaken;
		[ProtoMember(102)]
		bool isFlowerGiven;
		[ProtoMember(103)]
		bool isMonologueOver;

		#region ILocation implementation
		public override void Initialize()
		{
			base.Initialize();

			var closeupPlugin = new CloseupPlugin();
			AddPlugin(new MonologuePlugin());
			AddPlugin(closeupPlugin);
			// The take area opens only after the monologue and the hand-over.
			Disable(TakeFlowerArea);
		}

		/// <summary>
		/// Builds a throwaway exit area pointing at the location under this one and changes
		/// location through it.
		/// </summary>
		void ExitBack()
		{
			var exitArea = new ExitArea { Id = "Exit" };
			exitArea.ExitTo = The.Game.Locations.GetNameOfLocationUnderCurrent();
			The.Game.ChangeLocation(exitArea);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			Workflow.Add(MonologueGiveFlowerTask());
		}

		IEnumerator<object> MonologueGiveFlowerTask()
		{
			The.GameScreen.HUD.Hide();
			// Set at the start of the task, before the flower is actually added to the inventory.
			IsFlowerTaken = true;
			Frame["MovieFoyer"].Visible = true;
			var movie = (Movie)Frame["MovieFoyer"];
			var mt = (MovieTexture)movie.Texture;
			mt.Stop();
			yield return Frame["MaryDickensZoom"].Play("Show");
			Frame["MaryDickensZoom"].Play("Flower");
			The.GameScreen.Monologue.AddCue("[148]I am Mary, Charles Diсkens' daughter. My father departed to visit his friend Washington Irving and never returned. I can not tell you more, it is not safe here. I can feel evil upstairs, it is somehow connected with my father and with you. The fragrance of this flower will help you to clear your home. Take it.");
			// Started before the cues run, so the timeout counts during the monologue. With a
			// 20.0f timeout and a monologue lasting longer, the flower is offered at 20.0f of
			// accumulated frame time. The GiveFlower call after the monologue then does nothing.
			Workflow.Add(GiveFlowerAfterTimeout(20.0f));
			yield return The.GameScreen.Monologue.RunCuesTask(Voiceover.A02_IAmMaryCharlesDickens);
			isMonologueOver = true;
			Frame["MaryDickensZoom"]["HeadAni"].Play("TalkToIdle");
			GiveFlower();
			yield return Frame["MaryDickensZoom"];
			Enable(TakeFlowerArea);
			// The flower enters the inventory only after the player clicks TakeFlowerArea.
			yield return WaitForClickTask();
			Disable(TakeFlowerArea);
			The.Game.Inventory.Add("Flower");
			yield return Frame["MaryDickensZoom"].Play("HandDown");
			yield return Frame["MaryDickensZoom"].Play("Hide");
			The.GameScreen.HUD.Show();
			ExitBack();
		}

		IEnumerator<object> GiveFlowerAfterTimeout(float timeout)
		{
			float timer = 0;
			// Frame time is summed through an Updated handler. The handler is removed once the
			// loop ends, so it stops counting after the task finishes.
			UpdateHandler handler = delta => timer += delta;
			Frame.Updated += handler;
			// Ends on whichever comes first: the timeout or the monologue finishing.
			while (timer < timeout && !isMonologueOver)
				yield return 0;
			Frame.Updated -= handler;
			GiveFlower();
		}

		void GiveFlower()
		{
			// isFlowerGiven is persisted, so once it is set the hand-over animation does not play
			// again.
			if (!isFlowerGiven)
			{
				isFlowerGiven = true;
				Frame["MaryDickensZoom"]["HeadAni"]["FlowerAni"].Play("Hide");
				Frame["MaryDickensZoom"].Play("GiveFlower");
			}
		}

		#endregion
	}
}
