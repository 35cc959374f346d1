/*
 * Replaces a placeholder coin-meter frame from a parsed scene with a live coin-meter scene and
 * drives its show, hide and spend animations. Both constructors insert the new scene where the
 * placeholder was and then unlink the placeholder. isVisible keeps repeated Show or Hide calls
 * from restarting animations, and the number shown comes from The.Profile.CoinsCollected.
 */
using Lime;
using Kumquat;
using Sugar;

namespace MM6.Shell.GameScreenHelpers
{
	using Scenes;
	using System.Collections.Generic;

	public class CoinMeter
	{
		public CoinMeter(GameScreen.HUD.CoinMeter parsedFrame)
		{
			scene = new Scenes.CoinMeter();
			scene.It.InsertToNodesBefore(parsedFrame.It);
			parsedFrame.It.Unlink();
			scene._BtnCoinMeter.It.Clicked = BtnCoinMeterClick;
		}


		public CoinMeter(RavenRoom.CoinMeter parsedFrame)
		{
			scene = new Scenes.CoinMeter();
			scene.It.InsertToNodesBefore(parsedFrame.It);
			parsedFrame.It.Unlink();
			scene._BtnCoinMeter.It.Clicked = BtnCoinMeterClick;
		}

		/// <summary>
		/// When hidden, schedules a brief show-then-hide sequence without changing isVisible; when
		/// already shown, it only refreshes the count.
		/// </summary>
		public void ShowAndHide()
		{
			if (!isVisible) {
				scene.It.Tasks.Add(ShowGotCoinAnimation());
			} else {
				this.Show();
			}
		}

		public void Show()
		{
			UpdateText();
			if (!isVisible) {
				isVisible = true;
				scene.RunAnimationShow();
			}
		}

		public void Hide()
		{
			if (isVisible) {
				isVisible = false;
				scene.RunAnimationHide();
			}
		}

		public void HideFast()
		{
			if (isVisible) {
				isVisible = false;
				scene.RunAnimationHideFast();
			}
		}

		public void SpendSomeCoins()
		{
			scene.It.Tasks.Add(ShowSpendCoinsAnimation());
		}

		/// <summary>
		/// Opens the Raven room only if none is open, the profile has unlocked it, and the player
		/// is not already in that location.
		/// </summary>
		private void BtnCoinMeterClick()
		{
			if (Shell.RavenRoom.Instance == null && The.Profile.IsRavenRoomUnlocked && The.Game.CurrentLocation.Id != "A04_RavenRoom") {
				new Shell.RavenRoom();
			}
		}

		IEnumerator<object> ShowGotCoinAnimation()
		{
			UpdateText();
			yield return 0.5f;
			yield return scene.RunAnimationShow();
			yield return 1.0f;
			yield return scene.RunAnimationHide();
		}

		/// <summary>
		/// Changes the number only when the spend animation passes its ChangeValueHere marker,
		/// stops running or is hidden, so the count changes in step with the animation.
		/// </summary>
		IEnumerator<object> ShowSpendCoinsAnimation()
		{
			scene._CoinMeterAni.RunAnimationSpend();
			var changeValueMarker = scene._CoinMeterAni.It.GetMarker("ChangeValueHere");
			var wereChangeValueFramePassed = false;
			while (!wereChangeValueFramePassed && scene._CoinMeterAni.It.IsRunning && scene._CoinMeterAni.Visible) {
				wereChangeValueFramePassed = scene._CoinMeterAni.It.WereMarkerPassed(changeValueMarker);
				yield return 0;
			}
			UpdateText();
		}

		void UpdateText()
		{
			scene._Collected.It.Text = string.Format("{0}", The.Profile.CoinsCollected);
		}

		bool isVisible;
		Scenes.CoinMeter scene;
	}
}
