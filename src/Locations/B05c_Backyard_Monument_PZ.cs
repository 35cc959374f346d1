/*
 * Runs a hunting-gear puzzle scene. The player assembles four weapons on pedestals from separate
 * pieces, and each finished weapon fires at the target in its slot. The hit reveals an animal
 * carving, and the carvings then go into a rotating slot; four inserted carvings win and expose a
 * seal whose pickup completes the location. Slot order is kept in weaponPositions and
 * stonePositions, both indexed by slot, and the methods that move frames keep those lists in step
 * with them. Update drives the slot rotation every frame, while touch handlers, skip and reset run
 * as Workflow tasks that change the same serialized fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{

	/// <summary>
	/// Serialized with protobuf-net, where the ProtoMember tag numbers below identify each saved
	/// field, so renumbering them stops existing saved data from mapping back onto these fields.
	/// </summary>
	[ProtoContract]
	public sealed class B05c_Backyard_Monument_PZ : Gameplay.Location
	{
		/// <summary>
		/// Scene node ids. They are used to look nodes up and also, joined with commas, as the
		/// RequiredToolsString values the handlers compare against, so renaming one affects both
		/// uses.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B05c_Backyard_Monument_PZ";
			public const string ExitBack = "ExitBack";
			public const string SetStoneArea = "SetStoneArea";
			public const string WeaponHawkArea = "WeaponHawkArea";
			public const string WeaponBowArea = "WeaponBowArea";
			public const string WeaponHarpoonArea = "WeaponHarpoonArea";
			public const string WeaponGunArea = "WeaponGunArea";
			public const string Hattock = "Hattock";
			public const string Glove = "Glove";
			public const string BulletBelt = "BulletBelt";
			public const string Hawk = "Hawk";
			public const string Arrow = "Arrow";
			public const string GunBarrel = "GunBarrel";
			public const string GunButt = "GunButt";
			public const string HarpoonStaff = "HarpoonStaff";
			public const string ArrowHead = "ArrowHead";
			public const string SolomonsSeal = "SolomonsSeal";
			public const string Fish = "Fish";
			public const string Buffalo = "Buffalo";
			public const string Bird = "Bird";
			public const string Hare = "Hare";
			public const string Bow = "Bow";
			public const string HarpoonString = "HarpoonString";
			public const string BowString = "BowString";
		}

		/// <summary>
		/// Countdown, in the units of Update's delta, during which the stopped slot stays enabled
		/// for the carving it shows; a finished rotation sets it to 3 or 0.
		/// </summary>
		[ProtoMember (101)] private float holdRotationTimer;
		/// <summary>
		/// Carvings already inserted; its count picks the CrossAni step, and a count of 4 wins.
		/// </summary>
		[ProtoMember (102)] private List<StoneType> setStones = new List<StoneType>();
		/// <summary>
		/// Set while an insertion plays so UpdateRotatingStone starts no new rotation; it stays set
		/// after the fourth insertion.
		/// </summary>
		[ProtoMember (103)] private bool isStoneRotationLocked;
		/// <summary>
		/// Weapon standing at each slot; index i pairs with the frame TargetNN numbered i + 1, so
		/// the default order puts the bow at Target01 and the hawk at Target04.
		/// </summary>
		[ProtoMember (104)] private List<WeaponType> weaponPositions = new List<WeaponType>{ WeaponType.Bow, WeaponType.Harpoon, WeaponType.Gun, WeaponType.Hawk };
		/// <summary>
		/// Weapons that have already fired; together with assembledWeapons this makes each weapon
		/// fire once.
		/// </summary>
		[ProtoMember (105)] private List<WeaponType> setWeapons = new List<WeaponType>();
		[ProtoMember (106)] private List<WeaponType> assembledWeapons = new List<WeaponType>();
		/// <summary>
		/// Weapon picked by a first bare click and waiting for a second click to swap with it; null
		/// when none is picked.
		/// </summary>
		[ProtoMember (107)] private WeaponType? selected = null;
		[ProtoMember (108)] public bool IsComplete = false;
		/// <summary>
		/// Carving behind each target slot, indexed like weaponPositions and reordered by
		/// BringToPosition.
		/// </summary>
		[ProtoMember (109)] private List<StoneType> stonePositions = new List<StoneType> { StoneType.Fish, StoneType.Buffalo, StoneType.Bird, StoneType.Hare };
		/// <summary>
		/// True from the start of a skip until its sequence ends; ResetPuzzle does nothing
		/// meanwhile.
		/// </summary>
		[ProtoMember (110)] private bool isSkipping = false;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B05c_Backyard_Monument_PZ/B05c_Backyard_Monument_PZ.scene";
		}

		/// <summary>
		/// Each accessor looks its node up by id on every use and yields null if the node is not of
		/// the cast type.
		/// </summary>
		private ExitArea ExitBack => this[Ids.ExitBack] as ExitArea;
		private Area SetStoneArea => this[Ids.SetStoneArea] as Area;
		private Area WeaponHawkArea => this[Ids.WeaponHawkArea] as Area;
		private Area WeaponBowArea => this[Ids.WeaponBowArea] as Area;
		private Area WeaponHarpoonArea => this[Ids.WeaponHarpoonArea] as Area;
		private Area WeaponGunArea => this[Ids.WeaponGunArea] as Area;
		private Tool Hattock => this[Ids.Hattock] as Tool;
		private Tool Glove => this[Ids.Glove] as Tool;
		private Tool BulletBelt => this[Ids.BulletBelt] as Tool;
		private Tool Hawk => this[Ids.Hawk] as Tool;
		private Tool Arrow => this[Ids.Arrow] as Tool;
		private Tool GunBarrel => this[Ids.GunBarrel] as Tool;
		private Tool GunButt => this[Ids.GunButt] as Tool;
		private Tool HarpoonStaff => this[Ids.HarpoonStaff] as Tool;
		private Tool ArrowHead => this[Ids.ArrowHead] as Tool;
		private Item SolomonsSeal => this[Ids.SolomonsSeal] as Item;
		private Tool Fish => this[Ids.Fish] as Tool;
		private Tool Buffalo => this[Ids.Buffalo] as Tool;
		private Tool Bird => this[Ids.Bird] as Tool;
		private Tool Hare => this[Ids.Hare] as Tool;
		private Tool Bow => this[Ids.Bow] as Tool;
		private Tool HarpoonString => this[Ids.HarpoonString] as Tool;
		private Tool BowString => this[Ids.BowString] as Tool;

		public override void Initialize()
		{
			base.Initialize();
			// The GetPlugin calls in the other methods depend on this plugin being added here.
			var puzzle = new Gameplay.LocationPlugins.PuzzlePlugin();
			puzzle.MarkAsActiveAtMap();
			puzzle.Description = "[120]Assemble four different hunter's gear at the foreground to hit each of the red target. Insert figurines in corresponding slots.";
			AddPlugin(puzzle);
			// Carvings and the seal stay disabled until shots and the win enable them; the slot is
			// enabled only by UpdateRotatingStone during a hold.
			Disable(Buffalo, Hare, Fish, Bird, SolomonsSeal);
			Disable(SetStoneArea);
			InitializeWeaponAreas();
		}

		protected override System.Collections.Generic.IEnumerator<object> OnFirstEnterTask()
		{
			// Starts the puzzle plugin only after the base first-enter work has finished.
			yield return base.OnFirstEnterTask();
			GetPlugin<Gameplay.LocationPlugins.PuzzlePlugin>().Start();
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Hooks the plugin's skip and reset actions to this location each time it is entered;
			// the third handler is left null.
			GetPlugin<Gameplay.LocationPlugins.PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, null);
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			UpdateRotatingStone(delta);
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			// Taking the seal, which WinTask enables, is what marks the location complete.
			if (SolomonsSeal.IsTaken) {
				IsComplete = true;
				TryExitBack();
			}
		}

		/// <summary>
		/// Cycles the carving slot Fish, Buffalo, Hare, Bird, then back to Fish. While AnimalsAni
		/// is stopped and holdRotationTimer has time left, the slot is enabled and the timer counts
		/// down. Once the hold runs out, and no insertion holds the lock, the slot is disabled and
		/// the next rotation starts. RequiredToolsString is set to the animal that rotation will
		/// show, or to null if that animal is already inserted. Nothing happens while the animation
		/// is running.
		/// </summary>
		void UpdateRotatingStone(float delta)
		{
			var frame = Frame["AnimalsAni"];
			if (frame.IsStopped) {
				if (holdRotationTimer > 0) {
					Enable(SetStoneArea);
					GetPlugin<Gameplay.LocationPlugins.BehaviourPlugin>().UpdateCursorsOnAreas();
					holdRotationTimer -= delta;
				} else {
					if (!isStoneRotationLocked) {
						Disable(SetStoneArea);
						// A null CurrentAnimation means no rotation has run yet, so it heads for
						// Fish just as after ToBird.
						if (frame.CurrentAnimation == null || frame.CurrentAnimation == "ToBird") {
							SetStoneArea.RequiredToolsString = setStones.Contains(StoneType.Fish) ? null : Ids.Fish;
							frame.RunAnimation("ToFish");
						} else if (frame.CurrentAnimation == "ToFish") {
							SetStoneArea.RequiredToolsString = setStones.Contains(StoneType.Buffalo) ? null : Ids.Buffalo;
							frame.RunAnimation("ToBuffalo");
						} else if (frame.CurrentAnimation == "ToBuffalo") {
							SetStoneArea.RequiredToolsString = setStones.Contains(StoneType.Hare) ? null : Ids.Hare;
							frame.RunAnimation("ToHare");
						} else if (frame.CurrentAnimation == "ToHare") {
							SetStoneArea.RequiredToolsString = setStones.Contains(StoneType.Bird) ? null : Ids.Bird;
							frame.RunAnimation("ToBird");
						}
						// When the rotation stops, a slot showing an inserted animal gets no hold
						// and the next frame rotates on. Otherwise it is held for 3. Example:
						// after ToFish with Fish not yet inserted, the slot requires Fish and
						// stays enabled until 3 units of delta have elapsed.
						frame.AnimationStopped += () => {
							if (SetStoneArea.RequiredToolsString == null) {
								holdRotationTimer = 0;
							} else {
								holdRotationTimer = 3;
							}
						};
					}
				}
			}
		}
		
		/// <summary>
		/// The bow, harpoon and gun pedestals each accept any of the three starting pieces, because
		/// placing one on another weapon's pedestal swaps that weapon there. The hawk pedestal
		/// accepts only the glove. Cursors are refreshed so they reflect the new requirements.
		/// </summary>
		void InitializeWeaponAreas()
		{
			WeaponBowArea.RequiredToolsString = Ids.Bow + "," + Ids.HarpoonStaff + "," + Ids.GunButt;
			WeaponHarpoonArea.RequiredToolsString = Ids.Bow + "," + Ids.HarpoonStaff + "," + Ids.GunButt;
			WeaponGunArea.RequiredToolsString = Ids.Bow + "," + Ids.HarpoonStaff + "," + Ids.GunButt;
			WeaponHawkArea.RequiredToolsString = Ids.Glove;
			GetPlugin<Gameplay.LocationPlugins.BehaviourPlugin>().UpdateCursorsOnAreas();
		}

		/// <summary>
		/// The flag is set before queuing so that a reset requested during the skip is ignored.
		/// </summary>
		void SkipPuzzle()
		{
			isSkipping = true;
			Workflow.Add(SkipPuzzleTask());
		}

		void ResetPuzzle()
		{
			if (!isSkipping) Workflow.Add(ResetPuzzleTask());
		}

		/// <summary>
		/// Exchanges the on-screen positions of two weapon frames and their places in
		/// weaponPositions, then sets the horizontal flip. The bow and harpoon are mirrored only at
		/// slot index 2, the gun everywhere except slot 2, and the hawk is never touched. Example:
		/// swapping Bow and Gun from the default order gives the bow index 2 and the gun index 0,
		/// so both get scale -1. Frame names come from the enum name plus "Ani".
		/// </summary>
		void SwapWeapons(WeaponType weaponA, WeaponType weaponB)
		{
			string weaponNameA = weaponA.ToString() + "Ani";
			string weaponNameB = weaponB.ToString() + "Ani";
			Vector2 weaponPositionA = Frame[weaponNameA].Position;
			Vector2 weaponPositionB = Frame[weaponNameB].Position;
			Frame[weaponNameA].Position = weaponPositionB;
			Frame[weaponNameB].Position = weaponPositionA;
			weaponPositions.Swap(weaponA, weaponB);
			int bowPos = weaponPositions.IndexOf(WeaponType.Bow);
			int harpoonPos = weaponPositions.IndexOf(WeaponType.Harpoon);
			int gunPos = weaponPositions.IndexOf(WeaponType.Gun);
			Frame["BowAni"].Scale = new Vector2(bowPos == 2 ? -1 : 1, 1);
			Frame["HarpoonAni"].Scale = new Vector2(harpoonPos == 2 ? -1 : 1, 1);
			Frame["GunAni"].Scale = new Vector2(gunPos != 2 ? -1 : 1, 1);
		}

		/// <summary>
		/// True only for a weapon that is assembled and not yet in setWeapons, so each weapon fires
		/// once.
		/// </summary>
		bool IsWeaponReadyToShot(WeaponType weapon)
		{
			bool isAssembled = assembledWeapons.Contains(weapon);
			bool isSet = setWeapons.Contains(weapon);
			return isSet ? false : isAssembled;
		}

		/// <summary>
		/// Moves the given carving behind slot positionIdx by trading scene positions with the
		/// carving already there, then swaps their two entries in stonePositions. Example: from
		/// Fish, Buffalo, Bird, Hare, calling BringToPosition(Buffalo, 2) trades Buffalo with Bird
		/// and leaves Fish, Bird, Buffalo, Hare. A carving already in place trades with itself and
		/// nothing changes.
		/// </summary>
		void BringToPosition(Item item, int positionIdx)
		{
			var items = new Dictionary<StoneType, Item> {
				{ StoneType.Fish, Fish },
				{ StoneType.Buffalo, Buffalo },
				{ StoneType.Bird, Bird },
				{ StoneType.Hare, Hare },
			};
			Item neededItem = items[stonePositions[positionIdx]];
			Vector2 itemPosition = neededItem.Position;
			neededItem.Position = item.Position;
			item.Position = itemPosition;
			// The reverse lookup from item to StoneType gives the carving's current slot.
			int currentPositionIdx = stonePositions.IndexOf(items.FindKey(item));
			stonePositions.Swap(currentPositionIdx, positionIdx);
		}

		/// <summary>
		/// Runs from whichever of the arrowhead and string steps comes second.
		/// </summary>
		IEnumerator<object> FinalizeHarpoon()
		{
			yield return Frame["HarpoonAni"].Play("Turn");
			yield return Frame["HarpoonAni"].Play("Shot");
			assembledWeapons.Add(WeaponType.Harpoon);
			yield return TryToShotWeaponsTask();
		}

		/// <summary>
		/// Waits until this is the only task in Workflow so no running handler or shot changes
		/// state mid-reset. It then clears progress, drops any held tool, returns the animations to
		/// idle or their first frame, and restores every piece. weaponPositions and stonePositions
		/// are not reset, and neither are the frame positions, so the swapped layout still agrees
		/// with the lists.
		/// </summary>
		IEnumerator<object> ResetPuzzleTask()
		{
			while (Workflow.TaskCount > 1) yield return 0;
			IsComplete = false;
			selected = null;
			assembledWeapons.Clear();
			setWeapons.Clear();
			setStones.Clear();
			// Drops a piece still held on the cursor before the pieces are restored below.
			if (The.Game.Cursor.Tool != null) GetPlugin<Gameplay.LocationPlugins.BehaviourPlugin>().DropTool();
			Frame["GunAni"].Play("Idle");
			Frame["GunAni"]["GunAni"].Play("Idle");
			Frame["GunAni"]["SelectAni"].Play("Hide");
			Frame["BowAni"].Play("Idle");
			Frame["BowAni"]["SelectAni"].Play("Hide");
			Frame["BowAni"]["ArrowAni"].IsRunning = false;
			Frame["BowAni"]["ArrowAni"].AnimationFrame = 0;
			Frame["HarpoonAni"].Play("Idle");
			Frame["HarpoonAni"]["SelectAni"].Play("Hide");
			Frame["HarpoonAni"]["HarpoonAni"].Play("Idle");
			Frame["HarpoonAni"]["HarpoonAni"]["HarpoonStringAni"].IsRunning = false;
			Frame["HarpoonAni"]["HarpoonAni"]["HarpoonStringAni"].AnimationFrame = 0;
			Frame["HarpoonAni"]["HarpoonAni"]["ArrowHeadAni"].IsRunning = false;
			Frame["HarpoonAni"]["HarpoonAni"]["ArrowHeadAni"].AnimationFrame = 0;
			Frame["HawkAni"].Play("Idle");
			Frame["HawkAni"]["HattockAni"].IsRunning = false;
			Frame["HawkAni"]["HattockAni"].AnimationFrame = 0;
			Frame["HawkAni"]["Bell01Ani"].IsRunning = false;
			Frame["HawkAni"]["Bell01Ani"].AnimationFrame = 0;
			Frame["HawkAni"]["Bell02Ani"].IsRunning = false;
			Frame["HawkAni"]["Bell02Ani"].AnimationFrame = 0;
			Frame["HawkAni"]["HawkWingAni"].IsRunning = false;
			Frame["HawkAni"]["HawkWingAni"].AnimationFrame = 0;
			Frame["Target01"].IsRunning = false;
			Frame["Target01"].AnimationFrame = 0;
			Frame["Target01"]["HitAni"].IsRunning = false;
			Frame["Target01"]["HitAni"].AnimationFrame = 0;
			Frame["Target02"].IsRunning = false;
			Frame["Target02"].AnimationFrame = 0;
			Frame["Target02"]["HitAni"].IsRunning = false;
			Frame["Target02"]["HitAni"].AnimationFrame = 0;
			Frame["Target03"].IsRunning = false;
			Frame["Target03"].AnimationFrame = 0;
			Frame["Target03"]["HitAni"].IsRunning = false;
			Frame["Target03"]["HitAni"].AnimationFrame = 0;
			Frame["Target04"].IsRunning = false;
			Frame["Target04"].AnimationFrame = 0;
			Frame["Target04"]["HitAni"].IsRunning = false;
			Frame["Target04"]["HitAni"].AnimationFrame = 0;
			Frame["AnimalsAni"]["FishAni"].IsRunning = false;
			Frame["AnimalsAni"]["FishAni"].AnimationFrame = 0;
			Frame["AnimalsAni"]["HareAni"].IsRunning = false;
			Frame["AnimalsAni"]["HareAni"].AnimationFrame = 0;
			Frame["AnimalsAni"]["BuffaloAni"].IsRunning = false;
			Frame["AnimalsAni"]["BuffaloAni"].AnimationFrame = 0;
			Frame["AnimalsAni"]["BirdAni"].IsRunning = false;
			Frame["AnimalsAni"]["BirdAni"].AnimationFrame = 0;
			Frame["CrossAni"].Play("Idle");
			Disable(Buffalo, Hare, Fish, Bird, SolomonsSeal);
			Disable(SetStoneArea);
			// Re-enables the pedestals that the shots disabled and restores their starting
			// requirements.
			Enable(WeaponGunArea, WeaponBowArea, WeaponHarpoonArea, WeaponHawkArea);
			InitializeWeaponAreas();
			GunButt.IsTaken = false;
			GunButt.Visible = true;
			GunButt.Enabled = true;
			GunBarrel.IsTaken = false;
			GunBarrel.Visible = true;
			GunBarrel.Enabled = true;
			BulletBelt.IsTaken = false;
			BulletBelt.Visible = true;
			BulletBelt.Enabled = true;
			Bow.IsTaken = false;
			Bow.Visible = true;
			Bow.Enabled = true;
			BowString.IsTaken = false;
			BowString.Visible = true;
			BowString.Enabled = true;
			Arrow.IsTaken = false;
			Arrow.Visible = true;
			Arrow.Enabled = true;
			HarpoonStaff.IsTaken = false;
			HarpoonStaff.Visible = true;
			HarpoonStaff.Enabled = true;
			ArrowHead.IsTaken = false;
			ArrowHead.Visible = true;
			ArrowHead.Enabled = true;
			HarpoonString.IsTaken = false;
			HarpoonString.Visible = true;
			HarpoonString.Enabled = true;
			Hawk.IsTaken = false;
			Hawk.Visible = true;
			Hawk.Enabled = true;
			Glove.IsTaken = false;
			Glove.Visible = true;
			Glove.Enabled = true;
			Hattock.IsTaken = false;
			Hattock.Visible = true;
			Hattock.Enabled = true;
			// Carvings are cleared but stay disabled until shots reveal them again.
			Buffalo.IsTaken = false;
			Buffalo.Enabled = false;
			Hare.IsTaken = false;
			Hare.Enabled = false;
			Fish.IsTaken = false;
			Fish.Enabled = false;
			Bird.IsTaken = false;
			Bird.Enabled = false;
			yield return 0;
		}

		/// <summary>
		/// Finishes the puzzle by feeding each still-visible piece to its handler, one weapon after
		/// another, and then inserting the carvings; a piece is hidden before it is fed in.
		/// ExitBack is enabled and isSkipping cleared only after the whole sequence, so reset stays
		/// blocked until then.
		/// </summary>
		IEnumerator<object> SkipPuzzleTask()
		{
			DisableAllStones();
			yield return Skip_CombineBowTask();
			yield return Skip_CombineHarpoonTask();
			yield return Skip_CombineGunTask();
			yield return Skip_CombineHawkTask();
			yield return Skip_SetStonesTask();
			Enable(ExitBack);
			isSkipping = false;
		}

		/// <summary>
		/// Only pieces still shown are fed in, each with its own tool, so the handler continues
		/// from the step already reached.
		/// </summary>
		IEnumerator<object> Skip_CombineBowTask()
		{
			if (Bow.Visible) {
				Bow.Visible = false;
				yield return WeaponBowAreaTouch(WeaponBowArea, Bow);
			}
			if (BowString.Visible) {
				BowString.Visible = false;
				yield return WeaponBowAreaTouch(WeaponBowArea, BowString);
			}
			if (Arrow.Visible) {
				Arrow.Visible = false;
				yield return WeaponBowAreaTouch(WeaponBowArea, Arrow);
			}
		}

		IEnumerator<object> Skip_CombineHarpoonTask()
		{
			if (HarpoonStaff.Visible) {
				HarpoonStaff.Visible = false;
				yield return WeaponHarpoonAreaTouch(WeaponHarpoonArea, HarpoonStaff);
			}
			if (ArrowHead.Visible) {
				ArrowHead.Visible = false;
				yield return WeaponHarpoonAreaTouch(WeaponHarpoonArea, ArrowHead);
			}
			if (HarpoonString.Visible) {
				HarpoonString.Visible = false;
				yield return WeaponHarpoonAreaTouch(WeaponHarpoonArea, HarpoonString);
			}
		}

		IEnumerator<object> Skip_CombineGunTask()
		{
			if (GunButt.Visible) {
				GunButt.Visible = false;
				yield return WeaponGunAreaTouch(WeaponGunArea, GunButt);
			}
			if (GunBarrel.Visible) {
				GunBarrel.Visible = false;
				yield return WeaponGunAreaTouch(WeaponGunArea, GunBarrel);
			}
			if (BulletBelt.Visible) {
				BulletBelt.Visible = false;
				yield return WeaponGunAreaTouch(WeaponGunArea, BulletBelt);
			}
		}

		/// <summary>
		/// The hawk handler takes no tool and follows only the area's requirement, so each call
		/// advances one step: Glove, then Hawk, then Hattock.
		/// </summary>
		IEnumerator<object> Skip_CombineHawkTask()
		{
			if (Glove.Visible) {
				Glove.Visible = false;
				yield return WeaponHawkAreaTouch(WeaponHawkArea);
			}
			if (Hawk.Visible) {
				Hawk.Visible = false;
				yield return WeaponHawkAreaTouch(WeaponHawkArea);
			}
			if (Hattock.Visible) {
				Hattock.Visible = false;
				yield return WeaponHawkAreaTouch(WeaponHawkArea);
			}
		}

		/// <summary>
		/// Polls every frame until all four carvings are hidden. A carving is inserted only when
		/// the stopped slot requires it, and the rotation driven by Update brings each one round.
		/// The fourth insertion runs WinTask.
		/// </summary>
		IEnumerator<object> Skip_SetStonesTask()
		{
			while(Fish.Visible || Buffalo.Visible || Hare.Visible || Bird.Visible) {
				if (Frame["AnimalsAni"].IsStopped) {
					if (SetStoneArea.RequiredToolsString == Ids.Fish && Fish.Visible) {
						Fish.Visible = false;
						yield return SetStoneAreaTouch(SetStoneArea, Fish);
					}
					if (SetStoneArea.RequiredToolsString == Ids.Buffalo && Buffalo.Visible) {
						Buffalo.Visible = false;
						yield return SetStoneAreaTouch(SetStoneArea, Buffalo);
					}
					if (SetStoneArea.RequiredToolsString == Ids.Hare && Hare.Visible) {
						Hare.Visible = false;
						yield return SetStoneAreaTouch(SetStoneArea, Hare);
					}
					if (SetStoneArea.RequiredToolsString == Ids.Bird && Bird.Visible) {
						Bird.Visible = false;
						yield return SetStoneAreaTouch(SetStoneArea, Bird);
					}
				}
				yield return 0;
			}
		}

		/// <summary>
		/// A first bare click highlights that weapon; a second click swaps it with the highlighted
		/// one, hides the highlight and clears the choice. Clicking the same weapon twice swaps it
		/// with itself, so it only deselects.
		/// </summary>
		IEnumerator<object> SelectWeaponTask(WeaponType weapon)
		{
			if (!selected.HasValue) {
				selected = weapon;
				Frame[weapon.ToString() + "Ani"]["SelectAni"].Play("Show");
			} else {
				SwapWeapons(weapon, selected.Value);
				Frame[selected.Value.ToString() + "Ani"]["SelectAni"].Play("Hide");
				selected = null;
				yield return TryToShotWeaponsTask();
			}
		}

		/// <summary>
		/// Completes the puzzle plugin and disables the slot. After the cap animation it enables
		/// the seal, and picking up the seal is handled in OnStateRefresh.
		/// </summary>
		IEnumerator<object> WinTask()
		{
			GetPlugin<Gameplay.LocationPlugins.PuzzlePlugin>().Complete();
			Disable(SetStoneArea);
			yield return Frame["CapAni"].Play("Start");
			Enable(SolomonsSeal);
		}

		/// <summary>
		/// Fires every assembled weapon that has not fired yet, in the fixed order bow, harpoon,
		/// gun, hawk.
		/// </summary>
		IEnumerator<object> TryToShotWeaponsTask()
		{
			if (IsWeaponReadyToShot(WeaponType.Bow)) yield return ShotBowTask();
			if (IsWeaponReadyToShot(WeaponType.Harpoon)) yield return ShotHarpoonTask();
			if (IsWeaponReadyToShot(WeaponType.Gun)) yield return ShotGunTask();
			if (IsWeaponReadyToShot(WeaponType.Hawk)) yield return ShotHawkTask();
		}

		/// <summary>
		/// Each shot task first records the weapon as fired and disables its pedestal. It then hits
		/// the target in the weapon's current slot and moves the matching carving behind it: bow to
		/// buffalo, harpoon to fish, gun to bird, hawk to hare. Finally it opens the target and
		/// enables the carving.
		/// </summary>
		IEnumerator<object> ShotBowTask()
		{
			setWeapons.Add(WeaponType.Bow);
			Disable(WeaponBowArea);
			int positionIndex = weaponPositions.IndexOf(WeaponType.Bow);
			// Slot index 0 maps to Target01 because the number is padded to two digits; a bow at
			// index 2 plays Target03.
			var targetAni = Frame["Target{0:00}", positionIndex + 1];
			yield return targetAni["HitAni"].Play("Bow");
			BringToPosition(Buffalo, positionIndex);
			yield return targetAni.Play("Open");
			Enable(Buffalo);
		}

		/// <summary>
		/// Same sequence as ShotBowTask; the harpoon reveals the fish.
		/// </summary>
		IEnumerator<object> ShotHarpoonTask()
		{
			setWeapons.Add(WeaponType.Harpoon);
			Disable(WeaponHarpoonArea);
			int positionIndex = weaponPositions.IndexOf(WeaponType.Harpoon);
			var targetAni = Frame["Target{0:00}", positionIndex + 1];
			yield return targetAni["HitAni"].Play("Harpoon");
			BringToPosition(Fish, positionIndex);
			yield return targetAni.Play("Open");
			Enable(Fish);
		}

		IEnumerator<object> ShotGunTask()
		{
			setWeapons.Add(WeaponType.Gun);
			Disable(WeaponGunArea);
			int positionIndex = weaponPositions.IndexOf(WeaponType.Gun);
			var targetAni = Frame["Target{0:00}", positionIndex + 1];
			yield return targetAni["HitAni"].Play("Gun");
			BringToPosition(Bird, positionIndex);
			yield return targetAni.Play("Open");
			Enable(Bird);
		}

		IEnumerator<object> ShotHawkTask()
		{
			int positionIndex = weaponPositions.IndexOf(WeaponType.Hawk);
			setWeapons.Add(WeaponType.Hawk);
			Disable(WeaponHawkArea);
			var targetAni = Frame["Target{0:00}", positionIndex + 1];
			yield return targetAni["HitAni"].Play("Hawk");
			BringToPosition(Hare, positionIndex);
			yield return targetAni.Play("Open");
			Enable(Hare);
		}

		/// <summary>
		/// A bare click selects the bow for swapping. Otherwise the bow is built Bow, BowString,
		/// Arrow: the first step is chosen by the tool and the later ones by RequiredToolsString.
		/// The area is disabled while a step plays and re-enabled afterwards, except after the last
		/// step, where the shot keeps it disabled.
		/// </summary>
		[TouchHandler(Ids.WeaponBowArea)]
		IEnumerator<object> WeaponBowAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool == null) {
				yield return SelectWeaponTask(WeaponType.Bow);
				Enable(area);
			} else if (tool.Id == Ids.Bow) {
				yield return Frame["BowAni"].Play("Bow");
				area.RequiredToolsString = Ids.BowString;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.BowString) {
				yield return Frame["BowAni"].Play("String");
				area.RequiredToolsString = Ids.Arrow;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.Arrow) {
				yield return Frame["BowAni"]["ArrowAni"].Play("Start");
				yield return Frame["BowAni"].Play("Turn");
				yield return Frame["BowAni"].Play("Shot");
				assembledWeapons.Add(WeaponType.Bow);
				yield return TryToShotWeaponsTask();
			} else if (tool.Id == Ids.HarpoonStaff) {
				SwapWeapons(WeaponType.Bow, WeaponType.Harpoon);
				yield return WeaponHarpoonAreaTouch(WeaponHarpoonArea, tool);
				Enable(area);
			} else if (tool.Id == Ids.GunButt) {
				SwapWeapons(WeaponType.Bow, WeaponType.Gun);
				yield return WeaponGunAreaTouch(WeaponGunArea, tool);
				Enable(area);
			}
		}

		/// <summary>
		/// Built staff first, then arrowhead and string in either order: the two-piece requirement
		/// narrows to whichever piece is left, and the second one finishes the harpoon. Unlike the
		/// bow and gun, every branch here is chosen by the tool's id. A bow or gun butt placed here
		/// swaps that weapon in.
		/// </summary>
		[TouchHandler(Ids.WeaponHarpoonArea)]
		IEnumerator<object> WeaponHarpoonAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool == null) {
				yield return SelectWeaponTask(WeaponType.Harpoon);
				Enable(area);
			} else if (tool.Id == Ids.HarpoonStaff) {
				yield return Frame["HarpoonAni"]["HarpoonAni"].Play("Stick");
				area.RequiredToolsString = Ids.ArrowHead + "," + Ids.HarpoonString;
				Enable(area);
			} else if (tool.Id == Ids.ArrowHead) {
				yield return Frame["HarpoonAni"]["ArrowHeadAni"].Play("Start");
				if (area.RequiredToolsString == Ids.ArrowHead + "," + Ids.HarpoonString) {
					area.RequiredToolsString = Ids.HarpoonString;
					Enable(area);
				} else {
					yield return FinalizeHarpoon();
				}
			} else if (tool.Id == Ids.HarpoonString) {
				yield return Frame["HarpoonAni"]["HarpoonStringAni"].Play("Start");
				if (area.RequiredToolsString == Ids.ArrowHead + "," + Ids.HarpoonString) {
					area.RequiredToolsString = Ids.ArrowHead;
					Enable(area);
				} else {
					yield return FinalizeHarpoon();
				}
			} else if (tool.Id == Ids.Bow) {
				SwapWeapons(WeaponType.Harpoon, WeaponType.Bow);
				yield return WeaponBowAreaTouch(WeaponBowArea, tool);
				Enable(area);
			} else if (tool.Id == Ids.GunButt) {
				SwapWeapons(WeaponType.Harpoon, WeaponType.Gun);
				yield return WeaponGunAreaTouch(WeaponGunArea, tool);
				Enable(area);
			}
		}

		/// <summary>
		/// Built Butt, Barrel, BulletBelt using the same tool-then-requirement choice as the bow.
		/// The last step turns the gun and records it as assembled; a bow or harpoon staff placed
		/// here swaps that weapon in.
		/// </summary>
		[TouchHandler(Ids.WeaponGunArea)]
		IEnumerator<object> WeaponGunAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool == null) {
				yield return SelectWeaponTask(WeaponType.Gun);
				Enable(area);
			} else if (tool.Id == Ids.GunButt) {
				yield return Frame["GunAni"]["GunAni"].Play("Butt");
				area.RequiredToolsString = Ids.GunBarrel;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.GunBarrel) {
				yield return Frame["GunAni"]["GunAni"].Play("Barrel");
				area.RequiredToolsString = Ids.BulletBelt;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.BulletBelt) {
				yield return Frame["GunAni"]["GunAni"].Play("Bullet");
				yield return Frame["GunAni"].Play("Turn");
				assembledWeapons.Add(WeaponType.Gun);
				yield return TryToShotWeaponsTask();
			} else if (tool.Id == Ids.Bow) {
				SwapWeapons(WeaponType.Gun, WeaponType.Bow);
				yield return WeaponBowAreaTouch(WeaponBowArea, tool);
				Enable(area);
			} else if (tool.Id == Ids.HarpoonStaff) {
				SwapWeapons(WeaponType.Gun, WeaponType.Harpoon);
				yield return WeaponHarpoonAreaTouch(WeaponHarpoonArea, tool);
				Enable(area);
			}
		}

		/// <summary>
		/// Chooses its step only from the area's requirement, Glove, then Hawk, then Hattock; the
		/// last step turns the hawk and records it as assembled.
		/// </summary>
		[TouchHandler(Ids.WeaponHawkArea)]
		IEnumerator<object> WeaponHawkAreaTouch(Area area)
		{
			Disable(area);
			if (area.RequiredToolsString == Ids.Glove) {
				yield return Frame["HawkAni"].Play("Glove");
				area.RequiredToolsString = Ids.Hawk;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.Hawk) {
				yield return Frame["HawkAni"].Play("Hawk");
				area.RequiredToolsString = Ids.Hattock;
				Enable(area);
			} else if (area.RequiredToolsString == Ids.Hattock) {
				yield return Frame["HawkAni"]["HattockAni"].Play("Start");
				yield return Frame["HawkAni"].Play("Turn");
				assembledWeapons.Add(WeaponType.Hawk);
				yield return TryToShotWeaponsTask();
			}
		}

		/// <summary>
		/// Locks the rotation, records the carving, plays its insertion, then turns CrossAni one
		/// step per carving inserted. Example: after the second insertion the count is 2 and Turn02
		/// plays. Insertions before the fourth release the lock; the fourth wins and keeps the lock
		/// set. An inserted animal cannot come again, because its slot requirement is null and it
		/// gets no hold.
		/// </summary>
		[TouchHandler(Ids.SetStoneArea)]
		IEnumerator<object> SetStoneAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			isStoneRotationLocked = true;
			if (tool.Id == Ids.Fish) {
				setStones.Add(StoneType.Fish);
				yield return Frame["AnimalsAni"]["FishAni"].Play("Start");
			} else if (tool.Id == Ids.Buffalo) {
				setStones.Add(StoneType.Buffalo);
				yield return Frame["AnimalsAni"]["BuffaloAni"].Play("Start");
			} else if (tool.Id == Ids.Hare) {
				setStones.Add(StoneType.Hare);
				yield return Frame["AnimalsAni"]["HareAni"].Play("Start");
			} else if (tool.Id == Ids.Bird) {
				setStones.Add(StoneType.Bird);
				yield return Frame["AnimalsAni"]["BirdAni"].Play("Start");
			}
			yield return Frame["CrossAni"].Play("Turn{0:00}", setStones.Count);
			if (setStones.Count == 4) {
				yield return WinTask();
			} else {
				isStoneRotationLocked = false;
			}
		}

		/// <summary>
		/// Sets the text shown when a wrong tool is used on each area.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			SetStoneArea.WrongToolUseBBTText = "[61]Some carvings goes in that slots.";
			WeaponHawkArea.WrongToolUseBBTText = "[62]Four kinds of hunter's gear are missing from pedestals.";
			WeaponBowArea.WrongToolUseBBTText = "[63]Four kinds of hunters gear are missing from pedestals.";
			WeaponHarpoonArea.WrongToolUseBBTText = "[62]Four kinds of hunter's gear are missing from pedestals.";
			WeaponGunArea.WrongToolUseBBTText = "[62]Four kinds of hunter's gear are missing from pedestals.";
		}

		/// <summary>
		/// protobuf-net saves these as their integer values, so reordering members changes what
		/// saved lists mean; member names also build frame names through ToString() plus "Ani".
		/// </summary>
		[ProtoContract]
		enum WeaponType
		{
			[ProtoEnum]Bow,
			[ProtoEnum]Harpoon,
			[ProtoEnum]Gun,
			[ProtoEnum]Hawk,
		}

		/// <summary>
		/// Saved in setStones and stonePositions by integer value, so reordering members changes
		/// saved meaning.
		/// </summary>
		[ProtoContract]
		enum StoneType
		{
			[ProtoEnum]Hare,
			[ProtoEnum]Fish,
			[ProtoEnum]Buffalo,
			[ProtoEnum]Bird,
		}

	}
}
