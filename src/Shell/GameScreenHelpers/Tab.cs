/*
 * Base class for HUD bar tabs. It tracks visibility and plays the tab widget's "Show", "Shown",
 * "Hide" or "Hidden" animation, ignoring repeated calls. RequiredBarPosition and
 * IsHiddenStateAllowed forward to virtual methods, so subclasses such as PuzzleTab recompute them
 * on every read. The event, click, location and refresh hooks are empty here.
 */
using Lime;
using MM6.Gameplay;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class Tab
	{
		Widget tab;
		/// <summary>
		/// Starts false, so the first Show plays its animation.
		/// </summary>
		bool isVisible = false;
		public Bar.Position RequiredBarPosition
		{
			get { return GetRequiredBarPosition(); }
		}

		public bool IsHiddenStateAllowed
		{
			get { return GetIsHiddenStateAllowed(); }
		}

		public Tab(Widget tab)
		{
			this.tab = tab;
		}

		protected virtual Bar.Position GetRequiredBarPosition()
		{
			return Bar.Position.Compact;
		}

		protected virtual bool GetIsHiddenStateAllowed()
		{
			return true;
		}

		public virtual void RegisterEvents()
		{

		}

		public virtual void UnregisterEvents()
		{
		}

		public virtual void Click()
		{
		}

		public virtual void Show(bool immediately)
		{
			if (!isVisible)
			{
				isVisible = true;
				if (immediately)
				{
					// "Shown" and "Hidden" are the end-state animations used when no transition is
					// wanted.
					tab.TryRunAnimation("Shown");
				}
				else
				{
					tab.TryRunAnimation("Show");
				}
			}
		}

		public virtual void Hide(bool immediately)
		{
			if (isVisible)
			{
				isVisible = false;
				if (immediately)
				{
					tab.TryRunAnimation("Hidden");
				}
				else
				{
					tab.TryRunAnimation("Hide");
				}
			}
		}

		public virtual void OnLocationChanged()
		{
		}

		public virtual void OnStateRefresh()
		{
		}
	}
}
