/*
 * Base for tutorial steps. Tutorial.Run creates one with the parameterless constructor, calls
 * Initialize and then Run, and reads progress back through StateIndex. The base CheckCompletion
 * never reports completion.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers
{
	public class TutorialDelegate
	{
		protected Location location;
		protected int stateIndex = 0;

		public int StateIndex
		{ 
			get { return stateIndex; } 
		}

		public TutorialDelegate() { }

		public void Initialize(Location location, int stateIndex)
		{
			this.location = location;
			this.stateIndex = stateIndex;
		}

		virtual public bool CheckCompletion(Shell.TutorialScene dialog) { return false; }
		virtual public void Run(Shell.TutorialScene dialog) { }
	}
}
