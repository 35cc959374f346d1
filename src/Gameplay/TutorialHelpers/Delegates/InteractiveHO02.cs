/*
 * Tutorial step with only the base Run; CheckCompletion always returns true.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class InteractiveHO02 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			return true;
		}
	}
}
