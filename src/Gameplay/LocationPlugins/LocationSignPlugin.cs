/*
 * Shows the location-sign caption for whatever stone is under the cursor, or hides the sign. This
 * runs each update, only while this plugin's location is current and is not a closeup. Fake areas
 * registered through RegisterFakeArea take priority over an ExitArea's own ExitTo. That area-id to
 * location-id map is persisted as protobuf member 101.
 */
using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class LocationSignPlugin : Plugin
	{
		[ProtoMember(101)]
		Dictionary<string, string> fakeAreas = new Dictionary<string, string>();

		public override void Update(float delta)
		{
			base.Update(delta);
			if (The.Game.CurrentLocation == Location && !Utils.IsCloseup(Location))
			{
				Stone stone = Location.GetStoneUnderCursor();
				ExitArea exit = stone as ExitArea;
				Area area = stone as Area;

				string caption = null;
				// A caption is only looked up when the cursor is off the HUD, with the back button
				// as the one HUD exception.
				if (!The.GameScreen.HUD.IsMouseOver() || The.GameScreen.GetBackButton().IsMouseOver())
				{
					if (area != null && fakeAreas.ContainsKey(area.Id))
					{
						caption = GetCaption(fakeAreas[area.Id]);
					}
					else if (exit != null)
					{
						caption = GetCaption(exit.ExitTo);
					}
				}

				if (caption != null)
				{
					The.GameScreen.LocationSign.Show(caption);
				}
				else
				{
					The.GameScreen.LocationSign.Hide();
				}
			}
		}

		public void RegisterFakeArea(Area area, string locationId)
		{
			fakeAreas[area.Id] = locationId;
		}

		private string GetCaption(string locationId)
		{
			// The caption key is the text before the first underscore, so "Hall_02" looks up
			// "Hall". An id without an underscore makes IndexOf return -1 and Substring throw.
			var locationPrefix = locationId.Substring(0, locationId.IndexOf("_"));
			var captions = LocationCollection.Captions;
			if (captions.ContainsKey(locationPrefix))
			{
				var caption = captions[locationPrefix].Localize();
				caption = caption.Replace("%PlayerName%", The.Profile.Name);
				return caption;
			}

			// A prefix with no caption returns null, which makes Update hide the sign.
			return null;
		}

	}
}
