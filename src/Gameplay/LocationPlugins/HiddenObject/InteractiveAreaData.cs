/*
 * Holds one interactive area's Id together with its hidden items and the names of its widget and
 * animation. The list is stored by reference, and only the area's Id is kept.
 */
using System.Collections.Generic;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins.HiddenObject
{
	public class InteractiveAreaData
	{
		public List<Item> HiddenItems { get; private set; }
		public string AreaId { get; private set; }
		public string WidgetName { get; private set; }
		public string AnimationName { get; private set; }
		
		public InteractiveAreaData(List<Item> hiddenItems, Area area, string widgetName, string animationName)
		{
			HiddenItems = hiddenItems;
			AreaId = area.Id;
			WidgetName = widgetName;
			AnimationName = animationName;
		}
	}
}
