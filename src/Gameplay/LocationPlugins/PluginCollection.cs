/*
 * Holds a location's plugins in a list and hands out a cached array copy for Count and indexing,
 * rebuilding that copy after any change. While empty it points at shared static empties so nothing
 * is allocated; Add and Push create a private list first. Adding assigns the owning location to
 * the plugin, while Remove and Clear reset it to null.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

using Lime;
using Kumquat;

#endregion

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public sealed class PluginCollection : ICollection<Plugin>
	{
		/// <summary>
		/// These shared instances are never written to; every mutating method swaps in its own list
		/// before adding.
		/// </summary>
		static List<Plugin> emptyList = new List<Plugin>();
		static Plugin[] emptyArray = new Plugin[0];
		List<Plugin> pluginList = emptyList;
		/// <summary>
		/// Null marks the cached array as stale; AsArray rebuilds it on next access.
		/// </summary>
		Plugin[] pluginArray = null;
		Location location;

		public PluginCollection()
		{
		}

		public PluginCollection(Location location)
		{
			this.location = location;
		}

		#region ICollection<Plugin>

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)pluginList).GetEnumerator();
		}

		public IEnumerator<Plugin> GetEnumerator()
		{
			return pluginList.GetEnumerator();
		}

		public bool Remove(Plugin plugin)
		{
			bool removed = false;
			if (pluginList.Remove(plugin)) {
				plugin.Location = null;
				removed = true;
				pluginArray = null;
			}
			// Undo the allocation if the list was empty.
			if (pluginList.Count == 0) {
				pluginList = emptyList;
			}
			return removed;
		}

		bool ICollection<Plugin>.IsReadOnly {
			get {
				return false;
			}
		}

		public int Count {
			get {
				return AsArray.Length;
			}
		}

		public Plugin[] AsArray {
			get {
				if (pluginArray == null) {
					if (pluginList.Count > 0) {
						pluginArray = pluginList.ToArray();
					} else {
						pluginArray = emptyArray;
					}
				}
				return pluginArray;
			}
		}

		public Plugin this[int index] {
			get {
				return AsArray[index];
			}
		}

		void ICollection<Plugin>.CopyTo(Plugin[] n, int index)
		{
			pluginList.CopyTo(n, index);
		}

		public bool Contains(Plugin plugin)
		{
			return pluginList.Contains(plugin);
		}

		public void Add(Plugin plugin)
		{
			pluginArray = null;
			if (pluginList == emptyList) {
				pluginList = new List<Plugin>();
			}
			plugin.Location = location;
			pluginList.Add(plugin);
		}

		public void Push(Plugin plugin)
		{
			pluginArray = null;
			if (pluginList == emptyList) {
				pluginList = new List<Plugin>();
			}
			plugin.Location = location;
			// Inserting at index 0 puts the plugin first in both enumeration and AsArray.
			pluginList.Insert(0, plugin);
		}

		public void Clear()
		{
			foreach (var i in pluginList)
				i.Location = null;	
			pluginArray = null;
			pluginList = emptyList;
		}

		#endregion
	}
}
