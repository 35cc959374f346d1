using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// The first page of Irving's sketch book: the lamp, sneaker and gun of the museum go to their
	/// places on the page. Only those tools and places are allowed; done once the first place is
	/// used.
	/// </summary>
	public class IrvingSketchBook : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var useLamp = location["UseLampArea"];
			var useSneaker = location["UseSneakerArea"];
			var useGun = location["UseGunArea"];
			location.AllowStonesByTutorial(new Stone[] {
				useLamp, useSneaker, useGun,
				location["MuseumLamp"], location["MuseumSneaker"], location["MuseumGun"]
			});
			dialog.Highlight(
				useLamp,
				useSneaker,
				useGun);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var useLamp = location["UseLampArea"];
			var useSneaker = location["UseSneakerArea"];
			var useGun = location["UseGunArea"];

			switch (stateIndex)
			{
				case 0:
					if (!useLamp.Enabled || !useSneaker.Enabled || !useGun.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
