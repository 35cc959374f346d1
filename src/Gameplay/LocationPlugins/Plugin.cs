/*
 * Base for location plugins: it holds the owning Location and offers empty virtual hooks that
 * subclasses override. Location has no ProtoMember attribute, so protobuf serialization does not
 * carry it.
 */
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class Plugin
	{
		public Location Location;

		virtual public void Initialize() { }
		virtual public void OnMouseDown() { }
		virtual public void OnMouseUp() { }
		virtual public void OnStateRefresh() { }
		virtual public void OnItemsStateChanged() { }
		virtual public void OnEnter() { }
		virtual public void OnLeave() { }
		virtual public void Update(float delta) { }
	}
}
