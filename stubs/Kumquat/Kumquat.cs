// Replacement for the Kumquat quest framework: stones (scene widgets the player touches), touch attributes, Router, Warehouse.
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using ProtoBuf;

namespace Kumquat
{
	// Saved with the scene: members 1-99, subtypes from 100 (Stone itself is Frame's subtype 200, see Utils).
	[ProtoContract]
	[ProtoInclude(100, typeof(Area))]
	[ProtoInclude(101, typeof(Item))]
	public class Stone : Frame
	{
		[ProtoMember(1)]
		public string CursorName { get; set; }
	}

	[ProtoContract]
	[ProtoInclude(100, typeof(ExitArea))]
	public class Area : Stone
	{
		List<string> requiredTools = new List<string>();
		string requiredToolsString;

		// Tool ids separated by commas; RequiredTools is parsed from it.
		[ProtoMember(1)]
		public string RequiredToolsString
		{
			get { return requiredToolsString; }
			set
			{
				requiredToolsString = value;
				requiredTools = (value ?? "").Split(',').Select(s => s.Trim()).Where(s => s != "").ToList();
			}
		}

		public List<string> RequiredTools { get { return requiredTools; } }

		[ProtoMember(2)]
		public string WrongToolUseBBTText { get; set; }

		// Set by the location from its touch-handler methods; the one who handles the touch calls them.
		public Action<Tool> Touched;
		public Action<Tool> TouchedWrong;
	}

	[ProtoContract]
	public class ExitArea : Area
	{
		[ProtoMember(1)]
		public string ExitTo { get; set; }
		[ProtoMember(2)]
		public bool IsExitBack { get; set; }
		[ProtoMember(3)]
		public string StepsSound { get; set; }
	}

	[ProtoContract]
	[ProtoInclude(100, typeof(Tool))]
	public class Item : Stone
	{
		[ProtoMember(1)]
		public bool IsTaken { get; set; }
		[ProtoMember(2)]
		public string Caption { get; set; }
		[ProtoMember(3)]
		public string GroupId { get; set; }
		[ProtoMember(4)]
		public string FlightAnimation { get; set; }
		// Ids of the areas that cover the item.
		[ProtoMember(5)]
		public List<string> HiderIds { get; set; } = new List<string>();

		public bool IsClover() { return Id == "Clover"; }
		public bool IsCoin() { return Id == "Raven_Coin"; }
	}

	[ProtoContract]
	public class Tool : Item
	{
		[ProtoMember(1)]
		public bool IsDraggable { get; set; }
		[ProtoMember(2)]
		public string CombineLocation { get; set; }
		[ProtoMember(3)]
		public bool IsInteractiveHOOnly { get; set; }

		// The mouse button went up over the tool in this frame.
		public bool WasClicked() { return Lime.Input.WasMouseReleased() && IsMouseOver(); }
	}

	// Marks a location's method that runs when the area of that id is touched with a right tool (or no tool is needed).
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class TouchHandler : Attribute
	{
		public string AreaName;
		public TouchHandler(string areaName) { AreaName = areaName; }
	}

	// Marks a location's method that runs when the area of that id is touched with a wrong tool.
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class TouchWrongHandler : TouchHandler
	{
		public TouchWrongHandler(string areaName) : base(areaName) { }
	}

	// The links between locations (an exit of From leads to To); Route finds the way.
	[ProtoContract]
	public class Router
	{
		[ProtoContract]
		public class Link
		{
			[ProtoMember(1)]
			public string From;
			[ProtoMember(2)]
			public string To;
		}

		[ProtoMember(1)]
		public List<Link> Links = new List<Link>();

		// The ids of the locations passed on a shortest way, the last being `to` (none when from is to); null when there is no way.
		public List<string> Route(string from, string to)
		{
			var cameFrom = new Dictionary<string, string> { { from, null } };
			var queue = new Queue<string>();
			queue.Enqueue(from);
			while (queue.Count > 0) {
				var current = queue.Dequeue();
				if (current == to) {
					var route = new List<string>();
					for (var id = to; id != from; id = cameFrom[id]) {
						route.Insert(0, id);
					}
					return route;
				}
				foreach (var link in Links.Where(l => l.From == current && !cameFrom.ContainsKey(l.To))) {
					cameFrom[link.To] = current;
					queue.Enqueue(link.To);
				}
			}
			return null;
		}
	}

	// Every tool of the game by id.
	[ProtoContract]
	public class Warehouse
	{
		[ProtoMember(1)]
		public Dictionary<string, Tool> Tools = new Dictionary<string, Tool>();

		public Tool this[string toolId] { get { return Tools[toolId]; } }
	}

	public static class Utils
	{
		// Makes the stones part of the node model, so scenes and saved games hold them with their state.
		public static void PopulateSerializerByKumquatTypes()
		{
			Serialization.Serializer[typeof(Frame)].AddSubType(200, typeof(Stone));
		}
	}
}

namespace Kumquat.Extensions { /* The game names this namespace only in using directives. */ public static class ExtensionsNamespace { } }
