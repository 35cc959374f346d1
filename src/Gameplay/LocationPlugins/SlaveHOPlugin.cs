using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	/// <summary>
	/// Marks a close-up whose hidden objects belong to the hidden-object scene of another location,
	/// the master.
	/// </summary>
	[ProtoContract]
	public class SlaveHOPlugin : Plugin
	{
		[ProtoMember(1)]
		string masterLocationId;

		public void SetMasterLocationId(string locationId)
		{
			masterLocationId = locationId;
		}

		/// <summary>
		/// Null while the master has no hidden-object scene.
		/// </summary>
		public HiddenObjectPlugin GetMasterPlugin()
		{
			HiddenObjectPlugin plugin;
			The.Game.Locations[masterLocationId].TryGetPlugin(out plugin);
			return plugin;
		}
	}
}
