/*
 * A serializable location plugin that adds no behaviour to the Plugin base.
 */
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class MonologuePlugin : Plugin
	{
		public MonologuePlugin()
		{
		}
	}
}
