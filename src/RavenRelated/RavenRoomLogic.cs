using System;
using System.Collections.Generic;
using System.Linq;
using Lime;

namespace MM6.RavenRelated
{
	/// <summary>
	/// Drives the accessories of a raven room scene: each RavenAccesory has a widget named after it
	/// plus "Group". Bought ones show as bought, the others can be bought with raven coins.
	/// </summary>
	public class RavenRoomLogic
	{
		List<RavenAccessoryData> accessories = new List<RavenAccessoryData>();

		/// <summary>
		/// Set by the owner before each Update; no accessory reacts to the mouse while it is on.
		/// </summary>
		public bool IsHoverLocked;

		/// <summary>
		/// The accessory that acted last; only it flies the raven back when its action ends.
		/// </summary>
		public RavenAccesory ActingAccessory;

		public bool IsRavenInRoom;

		public Shell.GameScreenHelpers.CoinMeter CoinMeter { get; private set; }

		/// <summary>
		/// Busy while a buy dialog is open or an accessory acts.
		/// </summary>
		public bool IsBusy
		{
			get { return accessories.Any(a => a.IsBusy); }
		}

		public RavenRoomLogic(Frame frame, Shell.GameScreenHelpers.CoinMeter coinMeter)
		{
			CoinMeter = coinMeter;
			foreach (RavenAccesory accessory in Enum.GetValues(typeof(RavenAccesory))) {
				// Widget is assigned last, because its first animation depends on the other fields.
				var data = new RavenAccessoryData {
					Accessory = accessory,
					IsBought = The.Profile.RavenAccessories.IsBought(accessory),
					Logic = this,
					Widget = frame[accessory + "Group"]
				};
				// The accessories not yet bought appear one after another.
				data.Show(accessories.Count * 0.1f);
				accessories.Add(data);
			}
		}

		public void Update(float delta)
		{
			foreach (var data in accessories) {
				data.IsHoverLocked = IsHoverLocked;
				data.Update(delta);
			}
		}

		public void StopActions()
		{
			foreach (var data in accessories) {
				data.StopAction();
			}
		}
	}
}
