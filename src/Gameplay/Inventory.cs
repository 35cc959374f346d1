/*
 * Keeps a serializable list of distinct tool names that never admits "Raven", and raises Changed
 * after every Add or Remove call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using ProtoBuf;
using Sugar;

namespace MM6.Gameplay
{
	[ProtoContract]
	public class Inventory
	{
		[ProtoMember(1)]
		public List<string> ToolNames = new List<String>();

		public event Action Changed;

		public int Count { get { return ToolNames.Count; } }
		public string this [int i] {
			get {
				// Out-of-range indexes return null rather than throwing.
				if (i >= 0 && i < ToolNames.Count) {
					return ToolNames [i];
				}
				return null;
			}
		}

		public void Add (string toolName)
		{
			if (toolName != "Raven" && !ToolNames.Contains (toolName)) {
				ToolNames.Add (toolName);
			}
			// Fires even when the name was skipped.
			Changed.SafeInvoke ();
		}

		public void Remove (string toolName)
		{
			ToolNames.Remove (toolName);
			Changed.SafeInvoke ();
		}
	}
}
