/*
 * Clears the inventory of every tool whose warehouse entry names this location as its combine
 * location when the player enters, then shows the "CombineClose" widget and wires the
 * "BtnCloseCombine" button to ExitBack. ExitBack leaves for the location beneath the current one,
 * and leaving hides the widget again. RequiredTools and IsAreasRequirementsIgnored are saved
 * through protobuf.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class CombineLocationPlugin : Plugin
	{
		[ProtoMember(1)]
		public List<string> RequiredTools = new List<string> ();

		[ProtoMember(2)]
		public bool IsAreasRequirementsIgnored;

		public override void OnEnter()
		{
			base.OnEnter();
			// Matches are gathered first and removed afterwards, so the inventory is not changed
			// while ToolNames is being enumerated.
			var allCombineTools = new List<string> ();
			foreach (var tname in The.Game.Inventory.ToolNames) {
				if (The.Warehouse [tname].CombineLocation == Location.Id) {
					allCombineTools.Add (tname);
				}
			}
			allCombineTools.ForEach (tn => The.Game.Inventory.Remove (tn));
			{
				var widget = Location.Frame.TryFind<Lime.Widget>("CombineClose");
				if (widget != null) {
					widget.RunAnimation("Show");
				}
				var btn = Location.Frame.TryFind<Lime.Button>("BtnCloseCombine");
				if (btn != null) {
					btn.Clicked = ExitBack;
				}
			}
		}

		public override void OnLeave()
		{
			base.OnLeave();
			Lime.Widget widget = Location.Frame.TryFind<Lime.Widget> ("CombineClose");
			if (widget != null) {
				widget.RunAnimation ("Hide");
			}
		}

		/// <summary>
		/// Appends without checking, so an id that is already present is kept twice.
		/// </summary>
		public void AddRequirements(params string[] toolIds)
		{
			RequiredTools.AddRange (toolIds);
		}

		public void ExitBack()
		{
			var exit = new Kumquat.ExitArea ();
			exit.Id = "Exit";
			// The target comes from the location stack, so this returns to whichever location lies
			// under the current one.
			exit.ExitTo = The.Game.Locations.GetNameOfLocationUnderCurrent ();
			The.Game.ChangeLocation (exit);
		}
	}
}
