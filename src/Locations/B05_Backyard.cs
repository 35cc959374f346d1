/*
 * Drives the backyard scene. Flags saved through protobuf record the waterfall, wheel and ivy
 * states. Initialize hides the wheel close-up exit, the board and the path and plate exits. On
 * each entry, OnEnter reads progress stored on the plate close-up, wheel close-up and path puzzle
 * locations, then plays matching animations or changes exits. Touch handlers react to the stuck
 * wheel and to tool use on the ivy area, and the overrides supply the scene path, wrong-tool texts
 * and music.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay.GoalHelpers;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B05_Backyard : Location
	{
		/// <summary>
		/// String keys for scene objects. The private properties below repeat the same strings as
		/// literals, so renaming an object means changing both places.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B05_Backyard";
			public const string ExitToShed = "ExitToShed";
			public const string ExitToPathPZ = "ExitToPathPZ";
			public const string ExitToPlateCU = "ExitToPlateCU";
			public const string ExitToPawerSaw = "ExitToPawerSaw";
			public const string ExitBack = "ExitBack";
			public const string ExitToWheelCU = "ExitToWheelCU";
			public const string WheelStuckArea = "WheelStuckArea";
			public const string UseShearsArea = "UseShearsArea";
			public const string Board = "Board";
			public const string Clover = "Clover";
		}
		
		/// <summary>
		/// Serialized with protobuf field numbers 101 to 103. These numbers identify the fields in
		/// saved data, so they must stay stable.
		/// </summary>
		[ProtoMember(101)]
		public bool IsWaterfallOpened = false;		
		[ProtoMember(102)]
		public bool IsWheelRotationRestored = false;
		[ProtoMember(103)]
		public bool IsIvyCut = false;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B05_Backyard/B05_Backyard.scene";
		}
		
		/// <summary>
		/// Each property looks its object up by name on every access. Because it uses as, it yields
		/// null if the object is missing or has another type.
		/// </summary>
		private ExitArea ExitToShed { get { return this["ExitToShed"] as ExitArea; } }
		private ExitArea ExitToPathPZ { get { return this["ExitToPathPZ"] as ExitArea; } }
		private ExitArea ExitToPlateCU { get { return this["ExitToPlateCU"] as ExitArea; } }
		private ExitArea ExitToPawerSaw { get { return this["ExitToPawerSaw"] as ExitArea; } }
		private ExitArea ExitBack { get { return this["ExitBack"] as ExitArea; } }
		private ExitArea ExitToWheelCU { get { return this["ExitToWheelCU"] as ExitArea; } }
		private Area WheelStuckArea { get { return this["WheelStuckArea"] as Area; } }
		private Area UseShearsArea { get { return this["UseShearsArea"] as Area; } }
		private Tool Board { get { return this["Board"] as Tool; } }
		private Item Clover { get { return this["Clover"] as Item; } }

		/// <summary>
		/// The board is enabled later by RunWheelTask, and the path and plate exits are enabled by
		/// the shears handler.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			Disable(ExitToWheelCU);
			Disable(Board);
			Disable(ExitToPathPZ);
			Disable(ExitToPlateCU);
		}

		/// <summary>
		/// Runs on every entry and reads completion state from other locations. Each branch is
		/// gated by CheckFlagOnce with its own named flag. The wheel task is queued on Workflow
		/// instead of being run here.
		/// </summary>
		public override void OnEnter()
		{
			base.OnEnter();
			var plateCUFinished = The.Game.Locations.B05b_Backyard_Plate_CU.IsComplete;
			CheckFlagOnce("PlatePuzzleComplete", plateCUFinished);
			var wheelCUFinished = The.Game.Locations.B05d_Wheel_CU.IsComplete;
			if (CheckFlagOnce("WheelCleared", wheelCUFinished)) {
				Workflow.Add(RunWheelTask());
			}
			var boardPzFinished = The.Game.Locations.B08_Backyard_Path_PZ.IsPuzzleComplete;
			if (CheckFlagOnce("BoardPuzzleComplete", boardPzFinished)) {
				// PathPzAni is told to play Lever when the board puzzle is done, and Done once the
				// lever is taken. If both conditions pass on the same entry, both calls run, in
				// that order.
				Frame["PathPzAni"].Play("Lever");
			}
			var isLeverTaken = The.Game.Locations.B08_Backyard_Path_PZ.IsLeverTaken;
			if (CheckFlagOnce("GotLever", isLeverTaken)) {
				Frame["PathPzAni"].Play("Done");
			}
			var isAllToolsTaken = The.Game.Locations.B08_Backyard_Path_PZ.IsAllToolsTaken;
			if (CheckFlagOnce("PathPuzzleNoMoreRequired", isAllToolsTaken)) {
				// Once every tool has been taken from the path puzzle, its exit is hidden again.
				Disable(ExitToPathPZ);
			}
		}
		
		/// <summary>
		/// Yields the base first-entry task before marking the backyard goal completed and starting
		/// the voiceover line.
		/// </summary>
		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			The.Game.Goals.SetCompleted(Goal.FindAWayToTheBackyard);
			Say(Voiceover.B05_Player_WowWhatAWonderfulView, "[121]Wow, what a wonderful view!");
		}

		private IEnumerator<object> OpenWaterfallTask()
		{
			IsWaterfallOpened = true;
			yield return 1.0f;
			Effects.Earthquake(1.5f, 4f);
			yield return Frame.Play("Waterfall");
			BBT("[122]The secret passage behind the waterfall!");
		}
		
		/// <summary>
		/// The flag is set before the Wheel animation plays. The board becomes usable only after
		/// that animation finishes, and then the raven flies down to the HUD.
		/// </summary>
		private IEnumerator<object> RunWheelTask()
		{
			IsWheelRotationRestored = true;
			yield return Frame.Play("Wheel");
			Enable(Board);
			yield return The.GameScreen.FlyRavenDownToHUD();
		}
		
		/// <summary>
		/// Disables the area so it can't be touched again. Then it changes location through the
		/// wheel close-up exit before yielding on the raven flight to the area.
		/// </summary>
		[TouchHandler("WheelStuckArea")]
		private IEnumerator<object> WheelStuckAreaTouch(Area area)
		{
			Disable(area);
			The.Game.ChangeLocation(ExitToWheelCU);
			yield return The.GameScreen.FlyRavenTo(area, false);
		}
		
		/// <summary>
		/// IsIvyCut is set before the cut animation yields. Afterwards the tool goes back into the
		/// inventory by its Id, and the two exits hidden by Initialize are enabled.
		/// </summary>
		[TouchHandler("UseShearsArea")]
		private IEnumerator<object> UseShearsAreaTrouch(Area area, Tool tool)
		{
			Disable(area);
			IsIvyCut = true;
			yield return Frame["FabricAni"].Play("Cut");
			The.Game.Inventory.Add(tool.Id);
			Enable(ExitToPathPZ);
			Enable(ExitToPlateCU);
		}
		
		/// <summary>
		/// Hint texts shown when a wrong tool is used on the wheel area or the ivy area.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			WheelStuckArea.WrongToolUseBBTText = "[64]It seems there is a nest on a top of the wheel?";
			UseShearsArea.WrongToolUseBBTText = "[65]What's hidden behind those leaves?";
		}
		
		/// <summary>
		/// RelaxingTrack, played once, not looped and not exclusive.
		/// </summary>
		protected override void InitDefaultMusic()
		{
			this.Music = new LocationMusicData {
				TrackName = "RelaxingTrack",
				IsLooped = false,
				IsExclusive = false,
			};
		}
	}
}
