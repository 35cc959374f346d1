/*
 * Drives the HUD clover counter: the "need" and "have" texts, a lid that opens and closes, and the
 * take, show and hide animations. Two flags remember what is currently displayed, so Reset plays
 * an animation only when the location's clover state differs from that display. StartUp puts the
 * widget and both flags back to their initial values: lid at frame zero, empty, count 0, lid open,
 * nothing taken.
 */
using Lime;
using MM6.Gameplay;

namespace MM6.Shell.GameScreenHelpers
{
	public class CloversControl
	{
		private MM6.Scenes.GameScreen.HUD.CloversControl scene;
		private bool wereTaken;
		private bool isOpened = true;

		public CloversControl(MM6.Scenes.GameScreen.HUD.CloversControl scene)
		{
			this.scene = scene;
		}

		public void CloseLid()
		{
			scene._LidAni.RunAnimationClose();
		}

		public void OpenLid()
		{
			scene._LidAni.RunAnimationOpen();
		}

		public void SetEmpty()
		{
			scene.RunAnimationEmpty();
		}

		public void SetNeedCloversCount(int needCloversCount)
		{
			scene._CloversNeed.It.Text = needCloversCount.ToString();
		}

		public void SetHaveCloversCount(int haveCloversCount)
		{
			scene._CloversHave.It.Text = haveCloversCount.ToString();
		}

		/// <summary>
		/// Marks the clover as taken, so a later Reset that reports it as not taken plays Hide.
		/// </summary>
		public void SetTaken(int collectedCloversCount)
		{
			SetHaveCloversCount(collectedCloversCount);
			scene.RunAnimationTake();
			wereTaken = true;
		}

		public void StartUp()
		{
			scene._LidAni.It.IsRunning = false;
			scene._LidAni.It.AnimationFrame = 0;
			SetEmpty();
			SetHaveCloversCount(0);
			isOpened = true;
			wereTaken = false;
		}

		/// <summary>
		/// Runs two independent toggles. Example: wereTaken and isOpened are true and Reset(false,
		/// false) is called; Hide runs and wereTaken becomes false, then CloseLid runs and isOpened
		/// becomes false. Repeating the same call changes nothing.
		/// </summary>
		public void Reset(bool isCloverExistsOnLocation, bool isCloverTakenOnLocation)
		{
			if (wereTaken)
			{
				if (!isCloverTakenOnLocation)
				{
					scene.RunAnimationHide();
					wereTaken = false;
				}
			}
			else
			{
				if (isCloverTakenOnLocation)
				{
					scene.RunAnimationShow();
					wereTaken = true;
				}
			}

			if (isOpened)
			{
				if (!isCloverExistsOnLocation)
				{
					CloseLid();
					isOpened = false;
				}
			}
			else
			{
				if (isCloverExistsOnLocation)
				{
					OpenLid();
					isOpened = true;
				}
			}
		}

		/// <summary>
		/// Returns the centre of the clover icon in the container's coordinates: the converted
		/// position plus half the size. For example, position (100,40) with size (20,30) gives
		/// (110,55).
		/// </summary>
		public Vector2 GetCloverDestinationPosition(Widget containerWidget)
		{
			Vector2 position;
			var widget = scene._CloverON.It;
			position = widget.CalcPositionInSpaceOf(containerWidget);
			position = position + widget.Size * 0.5f;
			return position;
		}

		public Widget GetFXWidget()
		{
			return scene._FX.It;
		}
	}
}
