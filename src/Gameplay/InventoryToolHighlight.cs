/*
 * Pairs a highlight effect with the tool it belongs to.
 */
namespace MM6.Gameplay
{
	using ExtendedWidgets;
	using Kumquat;

	public class InventoryToolHighlight
	{
		public HighlightEffect highlight;
		public Tool tool;
	}
}
