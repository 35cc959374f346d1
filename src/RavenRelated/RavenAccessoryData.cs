/*
 * Tracks one purchasable raven-room accessory: its price, display name, bought and shown state,
 * and its widget animations. Assigning Widget looks up the OverGroup and SelectionGroup children
 * and plays the initial state, so IsBought should be set before Widget. While the widget is idle
 * and shown, Update refreshes the affordability display when coins change, toggles hover, and
 * starts ProcessClickTask on click. That task shows an info dialog if the item is unaffordable, a
 * confirm dialog that purchases on yes if affordable, or makes the raven act if already bought.
 * IsBeingShopped and isActing together make up IsBusy.
 */
using Lime;
using System.Collections.Generic;
using MM6.Gameplay;
using MM6.Shell;
using MM6.Shell.Core;

namespace MM6.RavenRelated
{
	public class RavenAccessoryData
	{
		#region Dictionaries

		/// <summary>
		/// Coin prices. An Accessory missing from this table throws KeyNotFoundException in
		/// IsEnoughCoins and ProcessClickTask.
		/// </summary>
		private Dictionary<RavenAccesory, int> AccessoriesPrices = new Dictionary<RavenAccesory, int>
		{
			{RavenAccesory.Minigame, 10},
			{RavenAccesory.Camera, 10},
			{RavenAccesory.Raven_Feeder, 3},
			{RavenAccesory.Wind_Chimes, 10},
			{RavenAccesory.Perch, 1},
			{RavenAccesory.Raven_Bath, 10},
			{RavenAccesory.JewelBox, 10},
			{RavenAccesory.Gramophone, 10},
		};

        /// <summary>
        /// These labels are passed unchanged to RavenRoomBuyDialog as the item name.
        /// </summary>
        private Dictionary<RavenAccesory, string> AccessoriesNames = new Dictionary<RavenAccesory, string>
        {
            {RavenAccesory.Minigame, "[12]Minigame"},
            {RavenAccesory.Camera, "[13]Camera"},
            {RavenAccesory.Raven_Feeder, "[14]Raven Feeder"},
            {RavenAccesory.Wind_Chimes, "[15]Wind Chimes"},
            {RavenAccesory.Perch, "[16]Perch"},
            {RavenAccesory.Raven_Bath, "[18]Raven Bath"},
            {RavenAccesory.JewelBox, "[19]Jewel Box"},
            {RavenAccesory.Gramophone, "[20]Gramophone"},
		};
		#endregion

		private Widget widget;

		public Widget Widget 
		{
			get { return widget; }
			set { SetWidget(value);}
		}
		public RavenAccesory Accessory;
		public bool IsBought;
		public bool IsHoverLocked;
		
		public bool IsBeingShopped;
		public bool IsShown;
		public bool IsBusy { get { return IsBeingShopped || isActing; } }
		
		public RavenRoomLogic Logic;
		
		#region Overlays
		
		private bool isHovered;
		private bool isActing;
		
		private Widget selectionGroup;
		private Widget overGroup;
		
		#endregion
		
		private void SetWidget(Widget value)
		{
			widget = value;
			
			overGroup = widget["OverGroup"];
			selectionGroup = widget["SelectionGroup"];

		    // Unbought items show affordability. Bought ones are marked shown at once and play
		    // Bought on the widget itself, so Show skips its animation for them.
		    if (!IsBought)
		    {
		        selectionGroup.Play(IsEnoughCoins() ? "EnoughCoins" : "NotEnoughCoins");
		    }
		    else
		    {
                IsShown = true;
                widget.Play("Bought");
		    }
		}

	    private bool IsEnoughCoins()
	    {
	        return The.Profile.CoinsCollected >= AccessoriesPrices[Accessory];
	    }

	    /// <summary>
	    /// Only the first call schedules ShowTask; later calls do nothing while IsShown is true.
	    /// </summary>
	    public void Show(float delay)
		{
            if (!IsShown)
            {
                IsShown = true;
                widget.Tasks.Add(ShowTask(delay));
            }
		}
		
		private IEnumerator<object> ShowTask(float delay)
		{
			yield return delay;
			yield return widget.Play("Show");
			if (IsBought)
			{
				yield return widget.Play("Buy");
			}
		}
		
		public void Update(float delta)
		{
			// Nothing reacts while any widget animation plays or before the item is shown.
			if (widget.IsStopped && IsShown)
			{
				// lastPlayerCoins starts at 0, so the first Update with a non-zero balance
				// refreshes the selection.
				if (lastPlayerCoins != The.Profile.CoinsCollected)
				{
					lastPlayerCoins = The.Profile.CoinsCollected;
					RefreshSelection();
				}
				
				// On and Off play only on hover transitions, not every frame.
				bool result = !IsHoverLocked && widget.IsMouseOver();

				if (result && !isHovered)
				{
					overGroup.Play("On");
					isHovered = true;
				}
				else if (!result && isHovered)
				{
					overGroup.Play("Off");
					isHovered = false;
				}
				// A press counts only while the widget is hovered and hover is not locked.
				if (result && Input.WasMousePressed())
				{
					Click();
				}
			}
		}

		int lastPlayerCoins;

        private void RefreshSelection()
        {
            if (!IsBought)
            {
                selectionGroup.Play(IsEnoughCoins() ? "EnoughCoins" : "NotEnoughCoins");
            }
            else
            {
                selectionGroup.Play("Bought");
            }
        }
		
		private void Click()
		{
			if (!IsHoverLocked && !IsBeingShopped)
			{
				widget.Tasks.Add(ProcessClickTask());
			}
		}
		
		private IEnumerator<object> ProcessClickTask()
		{
			if (!IsBought)
			{
				var itemPrice = AccessoriesPrices[Accessory];
				var accessoryName = AccessoriesNames[Accessory];
				// Unaffordable: the task waits frame by frame until the dialog closes, and
				// IsBeingShopped blocks further clicks meanwhile.
				if (itemPrice > The.Profile.CoinsCollected)
				{
					IsBeingShopped = true;
					RavenRoomBuyDialog dialog = new RavenRoomBuyDialog(accessoryName, itemPrice, true);
					while (!dialog.IsClosed)
					{
						yield return 0;
					}
					IsBeingShopped = false;
					yield break;
				}
				
				IsBeingShopped = true;

				RavenRoomBuyDialog dialog2 = new RavenRoomBuyDialog(accessoryName, itemPrice, false);
				// Affordable: the task ends at once. The BeforeHide callback clears IsBeingShopped
				// and purchases only if Yes was chosen.
				dialog2.BeforeHide = () =>
				{
					IsBeingShopped = false;
					if (dialog2.IsYes)
						Purchase(itemPrice);
				};
				yield break;
			}
			// Bought: acts only when idle and the raven is not in flight. ActingAccessory is set
			// and other actions are stopped first, so only the latest accessory flies the raven
			// back.
			if (widget.IsStopped && !isActing)
			{
				if (The.GameScreen == null || !The.GameScreen.IsRavenInFlight)
				{
					Logic.ActingAccessory = Accessory;
					Logic.StopActions();
					Act();
				}
			}
		}
		
		private void Purchase(int itemPrice)
		{
			// isActing stays true until the Buy animation ends; a Minigame then acts immediately
			// instead of clearing it.
			isActing = true;
		    The.Profile.RavenAccessories.Buy(Accessory);
            The.Profile.CoinsCollected -= itemPrice;
            Logic.CoinMeter.SpendSomeCoins();
            IsBought = true;
			widget.Play("Buy");
			widget.AnimationStopped += () =>
			{
				if (Accessory == RavenAccesory.Minigame)
				{
					Act();
				}
				else
				{
					isActing = false;
				}
			};
		}
		
		private void Act()
		{
			widget.Tasks.Add(ActAccessoryTask());
		}
		
		private IEnumerator<object> ActAccessoryTask()
		{
			isActing = true;
			if (The.GameScreen != null && !Logic.IsRavenInRoom)
			{
				Logic.IsRavenInRoom = true;
				// The raven flies to a RavenTarget child if one exists, otherwise to the widget.
				// The shared IsRavenInRoom flag stops a second flight when the raven is already
				// there.
				var w = widget.TryFind<Widget>("RavenTarget") ?? widget;
				yield return The.GameScreen.FlyRavenTo(w, true);
			}
			yield return widget.Play("Act");
			// The raven returns to the HUD only if no other accessory has taken over the action
			// during Act.
			if (The.GameScreen != null && Logic.IsRavenInRoom && Logic.ActingAccessory == Accessory)
			{
				Logic.IsRavenInRoom = false;
				yield return The.GameScreen.FlyRavenDownToHUD();
			}
			isActing = false;
		}


		/// <summary>
		/// Jumps to ActSkip only if Act has not yet reached the ActSkip marker; the widget must
		/// define that marker.
		/// </summary>
		public void StopAction()
		{
			if (isActing)
			{
				Marker actSkipMarker = widget.Markers["ActSkip"];
				if (widget.AnimationFrame < actSkipMarker.Frame)
				{
					widget.Play("ActSkip");
				}
			}
		}
	}
}
