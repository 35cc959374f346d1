/*
 * The bar tab used on puzzle locations. Both the bar position and whether the hidden state is
 * allowed come from the current PuzzlePlugin's IsInfoVisible, so ToggleInfoVisibility changes both
 * at once. Show also reveals the lock ring's puzzle buttons, closes the clover lid and copies the
 * puzzle description; Hide removes the puzzle buttons. With no plugin, the info counts as not
 * visible.
 */
using Sugar;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class PuzzleTab : Tab
	{
		MM6.Scenes.GameScreen.HUD.Bar.TabPuzzle tabScene;
		LockRing lockRing;
		MM6.Shell.GameScreenHelpers.CloversControl cloversControl;

		public PuzzleTab(MM6.Scenes.GameScreen.HUD.Bar.TabPuzzle tabScene, LockRing lockRing, MM6.Shell.GameScreenHelpers.CloversControl cloversControl) : base(tabScene.It)
		{
			this.tabScene = tabScene;
			this.lockRing = lockRing;
			this.cloversControl = cloversControl;
		}

		/// <summary>
		/// Visible info needs the full bar; otherwise the bar is hidden.
		/// </summary>
		protected override Bar.Position GetRequiredBarPosition()
		{
			if(!GetIsInfoVisible()){
				return Bar.Position.Hidden;
			}
			return Bar.Position.Full;
		}

		protected override bool GetIsHiddenStateAllowed()
		{
			return !GetIsInfoVisible();
		}

		public override void Show(bool immediately)
		{
			// The base call runs first so the tab animation starts before the extra widgets
			// change.
			base.Show(immediately);
			lockRing.ShowPuzzleButtons();
			cloversControl.CloseLid();
			PuzzlePlugin plugin;
			// Without a plugin, the info text keeps whatever it showed before.
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin))
			{
				tabScene._PuzzleInfo.It.Text = plugin.Description;
			}
		}

		public override void Hide(bool immediately)
		{
			base.Hide(immediately);
			lockRing.HidePuzzleButtons();
		}

		public void ToggleInfoVisibility()
		{
			PuzzlePlugin plugin;
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin))
			{
				plugin.IsInfoVisible = !plugin.IsInfoVisible;
			}
		}

		private bool GetIsInfoVisible()
		{
			var visible = false;
			PuzzlePlugin plugin;
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin))
			{
				visible = plugin.IsInfoVisible;
			}
			return visible;
		}
	}
}
