using System.Collections.Generic;
using ProtoBuf;

namespace MM6.RavenRelated
{
	/// <summary>
	/// The raven accessories the player has bought, saved with the profile.
	/// </summary>
	[ProtoContract]
	public class RavenAccessories
	{
		[ProtoMember(1)]
		List<RavenAccesory> bought = new List<RavenAccesory>();

		public void Buy(RavenAccesory accessory)
		{
			if (!bought.Contains(accessory)) {
				bought.Add(accessory);
			}
		}

		public bool IsBought(RavenAccesory accessory)
		{
			return bought.Contains(accessory);
		}
	}
}
