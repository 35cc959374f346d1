/*
 * Collects the ids of items sharing one group and answers questions about the ones not yet taken,
 * resolving each id to an item only when it is asked for. Every property reads items through the
 * indexer, and GetItem loads the location on first use and caches each resolved item by its
 * position. Hidden and combine checks ask the location's hidden-object plugin, and both report
 * true when that plugin is absent. Only LocationId and the item ids are serialized.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins.HiddenObject
{
	[ProtoContract]
	public class Group
	{
		[ProtoMember(1)]
		public string LocationId;

		[ProtoMember(2)]
		List<string> itemNames = new List<string>();

		Location location;
		/// <summary>
		/// Keyed by position in itemNames rather than by id; Add only appends, so a cached position
		/// keeps pointing at the same id. A lookup that finds nothing is cached as null too.
		/// </summary>
		Dictionary<int, Item> cache = new Dictionary<int, Item>();

		public Item this [int index] { get { return GetItem(index); } }
		public bool IsCombine { get { return GetIsCombine(); } }
		public bool IsHidden { get { return GetIsHidden(); } }
		public string Id { get { return this[0].GroupId; } }
		/// <summary>
		/// With three untaken items this yields the localized caption followed by " (3)". With one
		/// or none it returns the first item's Caption as stored.
		/// </summary>
		public string Caption { get { return (UntakenCount > 1) ? string.Format("{0} ({1})", this[0].Caption.Localize(), UntakenCount) : this[0].Caption; } }
		public int Count { get { return itemNames.Count; } }
		public bool IsTaken { get { return UntakenCount == 0; } }
		public int UntakenCount { get { return GetUntakenCount(); } }

		public void Add(Item item)
		{
			itemNames.Add(item.Id);
		}

		public Item GetFirstUntakenItem()
		{
			for (int i = 0; i < Count; i++) {
				if (!this[i].IsTaken) {
					return this[i];
				}
			}
			return null;
		}

		int GetUntakenCount()
		{
			int result = 0;
			for (int i = 0; i < Count; i++) {
				if (!this[i].IsTaken) {
					result++;
				}
			}
			return result;
		}

		Item GetItem(int index)
		{
			if (location == null) {
				location = The.Game.Locations[LocationId];
			}
			Item result;
			if (!cache.TryGetValue(index, out result)) {
				// Searches only the stones of the location named by LocationId.
				result = location.Stones.Find(st => st.Id == itemNames[index]) as Item;
				cache[index] = result;
			}
			return result;
		}

		/// <summary>
		/// Only the first untaken item decides the answer. If every item is taken, or there is no
		/// plugin, the group counts as hidden.
		/// </summary>
		bool GetIsHidden()
		{
			if (location == null) {
				location = The.Game.Locations[LocationId];
			}
			var result = true;
			var plugin = location.GetHOPlugin();
			if (plugin != null) {
				var stop = false;
				var i = 0;
				while (!stop && i < Count) {
					var item = this[i++];
					if (!item.IsTaken) {
						if (!plugin.IsItemHidden(item)) {
							result = false;
						}
						stop = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// True only when every untaken item is a combine item, so a fully taken group also reports
		/// true.
		/// </summary>
		bool GetIsCombine()
		{
			if (location == null) {
				location = The.Game.Locations[LocationId];
			}
			var result = true;
			var plugin = location.GetHOPlugin();
			if (plugin != null) {
				for (int i = 0; i < Count; i++) {
					if (!this[i].IsTaken && !plugin.IsItemCombine(this[i])) {
						result = false;
					}
				}
			}
			return result;
		}
	}
}
