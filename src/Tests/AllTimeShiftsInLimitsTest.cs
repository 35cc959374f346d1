/*
 * Loads every scene and reports each ParticleEmitter whose TimeShift is above 20.
 */
using Sugar;
using Lime;


namespace MM6.Tests
{
	public class AllTimeShiftsInLimitsTest : Test
	{
		protected override string GetName()
		{
			return "All time shifts in limits.";
		}

		public override bool Run()
		{
			foreach (Frame scene in EnumerateScenes())
			{
				CheckScene(scene);
			}

			return ErrorMessages == null;
		}

		private void CheckScene(Frame scene)
		{
			foreach (ParticleEmitter pe in scene.Descendants<ParticleEmitter>())
			{
				CheckParticleEmitter(pe);
			}
		}

		private void CheckParticleEmitter(ParticleEmitter pe)
		{
			// The comparison is strict, so a TimeShift of exactly 20 passes.
			if (pe.TimeShift > 20f)
			{
				AddErrorMessage("{0}: TimeShift {1} > 20", pe.GetPathInScene(), pe.TimeShift);
			}
		}

	}
}
