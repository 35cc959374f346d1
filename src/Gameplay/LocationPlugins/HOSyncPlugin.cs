using System;
using System.Collections.Generic;
using ProtoBuf;
using Lime;
using Kumquat;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class HOSyncPlugin : Plugin
	{
		[ProtoContract]
		private struct SyncData
		{
			[ProtoMember(1)]
			public string LocationId;
			[ProtoMember(2)]
			public string WidgetId;
			[ProtoMember(3)]
			public string HOItemId;
		}
		
		[ProtoMember(1)]
		private List<SyncData> syncs = new List<SyncData>();
		
		/// <summary>
		/// The key is the location type name, so SyncItem&lt;Foo&gt; looks up the location "Foo".
		/// </summary>
		public void SyncItem<T>(string widgetId, string hoItemId) where T : Location
		{
			string locId = typeof(T).Name;
			var sync = new SyncData
			{
				LocationId = locId,
				WidgetId = widgetId,
				HOItemId = hoItemId
			};
			syncs.Add(sync);
		}
		
		/// <summary>
		/// On every entry, each synced item already taken in the source location is marked taken
		/// here and its widget is hidden.
		/// </summary>
		public override void OnEnter ()
		{
			base.OnEnter ();
			foreach (var sync in syncs)
			{
				var loc = The.Game.Locations[sync.LocationId];
				// The cast throws if the node is not an Item.
				var item = (Item)loc[sync.HOItemId];
				if (item.IsTaken)
				{
					Location.SetFlag(Flags.TakeTool(sync.HOItemId));
					Location.Frame[sync.WidgetId].Visible = false;
				}
			}
		}
	}
}
