/*
 * Tracks the tools the player must find in an interactive hidden-object scene and the area hiding
 * each one, and turns a hint request into a highlight.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class InteractiveHOPlugin : Plugin
	{
		[ProtoMember(1)]
		private List<string> toolsToFind = new List<string>();

		[ProtoMember(2)]
		private Dictionary<string, string> hiders = new Dictionary<string, string>();

		public ReadOnlyCollection<string> ToolsToFind { get { return toolsToFind.AsReadOnly(); } }

		public void RegisterTools(params string[] toolIds)
		{
			toolsToFind.AddRange(toolIds);
		}

		public void UnregisterTools(params string[] toolIds)
		{
			foreach (var id in toolIds) {
				toolsToFind.Remove(id);
			}
			The.GameScreen.StateRefresh();
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			Location.GetPlugin<HintHighlightPlugin>().ClearHighlights();
		}

		public bool TryRunHint()
		{
			bool success = false;
			if (toolsToFind.Count > 0) {
				Stone stoneToHighlight = null;
				// The first untaken item in registration order wins, and later ones are ignored.
				foreach (var id in toolsToFind) {
					var itemToFind = (Item)Location[id];
					if (stoneToHighlight == null && !itemToFind.IsTaken) {
						stoneToHighlight = itemToFind;
					}
				}
				if (stoneToHighlight != null) {
					// Every hinted tool needs a HideBy entry, or the dictionary lookup throws; a
					// disabled item is hinted through its hiding area.
					var area = Location[hiders[stoneToHighlight.Id]] as Area;
					if (area != null && !stoneToHighlight.Enabled) {
						stoneToHighlight = area;
					}
					Location.GetPlugin<HintHighlightPlugin>().ClearHighlights();
					Location.GetPlugin<HintHighlightPlugin>().PutHighlightTo(stoneToHighlight);
					success = true;
				}
				// The hint charge is spent whenever tools remain, even if none could be
				// highlighted.
				if (!CommandLineFlag.UnlimitedHint.IsSet()) {
					The.Game.HintCharge = 0f;
				}
			}
			return success;
		}

		public void HideBy(Tool tool, Area area)
		{
			// Dictionary.Add throws if the tool is already hidden by an area.
			hiders.Add(tool.Id, area.Id);
		}
	}
}
