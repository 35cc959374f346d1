/*
 * Tracks whether a puzzle has started and finished, and a skip charge from 0 to 1 that the HUD
 * fills over time when solving is on. Skip needs a full charge. Bisque can be used once and spends
 * half the charge. The puzzle code registers the actions through SetHandlers, and skip, bisque and
 * reset run them only while the puzzle is active. The progress fields are saved with protobuf; the
 * handlers and the map mark are not.
 */
using System;
using Kumquat;
using Lime;
using Sugar;
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class PuzzlePlugin : Plugin
	{
		const float bisqueCharge = 0.5f;

		[ProtoMember(1)]
		float skipCharge;
		
		[ProtoMember(2)]
		bool isSkipped;
		
		[ProtoMember(3)]
		bool isStarted;
		
		[ProtoMember(4)]
		bool isFinished;
		
		[ProtoMember(5)]
		bool isBisqued;

		[ProtoMember(6)]
		public string Description = "NO DESCRIPTION";
		
		[ProtoMember(7)]
		public bool IsInfoVisible;
		
		Action skipHandler;
		
		Action bisqueHandler;
		
		Action resetHandler;
		
		/// <summary>
		/// This is not a protobuf member, so it is not saved and starts false when the state is
		/// loaded.
		/// </summary>
		bool isMarkedAsActiveAtMap;
		
		public float SkipCharge { get { return skipCharge; } }
		
		public bool IsActive {
			get {
				return isStarted && !isFinished;
			}
		}

		public bool IsActiveAtMap {
			get {
				return IsActive || isMarkedAsActiveAtMap;
			}
		}
		
		public bool IsBisqueEnabled {
			get {
				return IsActive
					&& !isBisqued
					&& !isSkipped
					&& skipCharge >= bisqueCharge;
			}
		}
		
		public bool IsSkipEnabled {
			get {
				return IsActive
					&& !isSkipped
					&& skipCharge >= 1.0f;
			}
		}

		public void UpdateFromHUD(float delta)
		{
			if (The.Profile.DifficultySettings.IsSolveOn) {
				// Each second of delta adds 1/SolveRechargeTime. For example, with a recharge time
				// of 60, a delta of 0.5 adds about 0.0083. The sum is clamped to the range 0 to 1.
				skipCharge = Mathf.Clamp(skipCharge + delta / The.Game.SolveRechargeTime, 0, 1);
			}
		}
		
		public void ForcedSkipPuzzle()
		{
			// Even with a full charge, the skip still goes through IsSkipEnabled, so it does
			// nothing on a puzzle that is inactive or already skipped.
			skipCharge = 1f;
			TrySkipPuzzle();
		}

		public void TrySkipPuzzle()
		{
			if (IsSkipEnabled) {
				isSkipped = true;
				skipHandler.SafeInvoke();
			}
		}

		public void TryBisquePuzzle()
		{
			if (IsBisqueEnabled) {
				isBisqued = true;
				// For example, a charge of 1.0 drops to 0.5. A skip then needs the charge to
				// refill, and isBisqued blocks a second bisque.
				skipCharge -= bisqueCharge;
				bisqueHandler.SafeInvoke();
			}
		}
		
		public void ResetPuzzle()
		{
			if (IsActive) {
				resetHandler.SafeInvoke();
			}
		}
		
		public void SetHandlers(
			Action skipHandler,
			Action resetHandler,
			Action bisqueHandler
		)
		{
			this.skipHandler = skipHandler;
			this.resetHandler = resetHandler;
			this.bisqueHandler = bisqueHandler;
		}

		public void Start()
		{
			isStarted = true;
			// With this command-line flag, every start fills the charge, so skip and bisque are
			// available at once.
			if (CommandLineFlag.UnlimitedHint.IsSet()) {
				skipCharge = 1.0f;
			}
			The.GameScreen.StateRefresh();
		}

		public void Complete()
		{
			isFinished = true;
			The.Game.Scenario.MakeStepCompletePuzzle();
			The.GameScreen.StateRefresh();
		}

		public void MarkAsActiveAtMap()
		{
			isMarkedAsActiveAtMap = true;
		}
	}
}
