/*
 * Opens the raven room as a dialog that embeds the room location and a coin meter and hands both
 * to RavenRoomLogic. Instance refers to this dialog from construction until Close clears it.
 */
using Lime;
using Kumquat;
using MM6.Shell.Core;
using MM6.Scenes;
using CoinMeter = MM6.Shell.GameScreenHelpers.CoinMeter;
using MM6.Shell.GameScreenHelpers;
using MM6.RavenRelated;
using Yuzu;

namespace MM6.Shell
{
	public class RavenRoom : Dialog
	{
		protected new MM6.Scenes.RavenRoom scene { get { return (MM6.Scenes.RavenRoom)base.scene; } }

		public static RavenRoom Instance;
		MM6.RavenRelated.RavenRoomLogic logic;
		MM6.Shell.GameScreenHelpers.CoinMeter coinMeter;

		public RavenRoom() : base(new MM6.Scenes.RavenRoom(), "Show")
		{
			Instance = this;
			// The location loads with the lamp, niblick, flower and windmill props set to their
			// Hide state, and with the coin and clover nodes invisible.
			Frame f = new Frame("Locations/Chapter_A/A04_RavenRoom/A04_RavenRoom");
			f.IsRunning = true;
			f["LampAni"].Play("Hide");
			f["NiblickAni"].Play("Hide");
			f["Flower_01Ani"].Play("Hide");
			f["WindMillAni"].Play("Hide");
			f["Raven_Coin"].Visible = false;
			f["Clover"].Visible = false;
			f.PushToNode(scene._Location.It);

			coinMeter = new CoinMeter(scene._CoinMeter);
			coinMeter.Show();

			logic = new RavenRoomLogic(f, coinMeter);
		}

		public override void Close()
		{
			Instance = null;
			base.Close();
		}

		[ButtonHandler("@BtnClose")]
		void BtnCloseClick()
		{
			scene._BtnClose.Visible = false;
			coinMeter.HideFast();
			Close();
		}

		protected override void Update(float delta)
		{
			base.Update(delta);

			if (logic != null) {
				// Each frame, the logic is told whether the pointer is over the close button
				// before it updates.
				var isMouseOver = scene._BtnClose.It.IsMouseOver();
				logic.IsHoverLocked = isMouseOver;
				logic.Update(delta);
			}
		}
	}
}
