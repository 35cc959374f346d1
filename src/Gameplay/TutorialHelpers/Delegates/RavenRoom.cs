using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using MM6.RavenRelated;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Points at the raven's accessories, bought with raven coins; every object is blocked and a
	/// click after the dialog stops ends it.
	/// </summary>
	public class RavenRoom : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Stone[] {
			});
			var widgets = new List<Widget>();
			foreach (RavenAccesory accessory in Enum.GetValues(typeof(RavenAccesory)))
			{
				widgets.Add(location.Frame[accessory + "Group"]);
			}
			dialog.Highlight(
				widgets.ToArray()
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			switch (stateIndex)
			{
				case 0:
					if (dialog.IsStopped && Input.WasMousePressed())
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
