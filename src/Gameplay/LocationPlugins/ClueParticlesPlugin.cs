/*
 * Makes sparkles appear on interesting objects one at a time. Every two seconds the next id in a
 * saved list is looked up, and a pink star animation is placed at a random point on it. The list
 * holds visible areas with act, grab or zoom cursors, then visible tools, then visible forward
 * exits into closeups, and it is rebuilt on entry and on item or state changes. It stays empty in
 * combines, in hidden-object scenes and when the difficulty setting turns sparkles off, so Update
 * keeps running but highlights nothing.
 */
using System.Collections.Generic;
using Lime;
using Sugar;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;
using MM6.Shell;

namespace MM6.Gameplay.LocationPlugins
{
	[ProtoContract]
	public class ClueParticlesPlugin : Plugin
	{
		[ProtoMember(1)]
		private List<string> highlightedStones = new List<string>();
		
		[ProtoMember(2)]
		private int highlightIndex;
		
		[ProtoMember(3)]
		private float highlightTimer;
		
		public override void OnEnter()
		{
			base.OnEnter();

			RefreshHighlightedStonesList();
		}

		public override void OnItemsStateChanged()
		{
			base.OnItemsStateChanged();

			RefreshHighlightedStonesList();
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();

			RefreshHighlightedStonesList();
		}
		
		public override void Update(float delta)
		{
			base.Update(delta);
			
			highlightTimer += delta;
			
			// The timer must be strictly over two seconds; it resets to zero, so any overshoot is
			// dropped.
			if (highlightTimer > 2f) {
				highlightTimer = 0f;
				HighlightNext();
			}
		}

		public void RefreshHighlightedStonesList()
		{
			highlightedStones.Clear();
			
			var hasHOPlugin = Location.GetHOPlugin() != null;
			var isInteractiveHO = Location.TryGetPlugin<InteractiveHOPlugin>();
			var isItCobmine = Utils.IsCombine(Location);
			if (!isItCobmine && !hasHOPlugin && !isInteractiveHO && The.Profile.DifficultySettings.IsActiveAreasSparkle) {
				highlightedStones.AddRange(GetAreasOfInterest());
				highlightedStones.AddRange(GetTools());
				highlightedStones.AddRange(GetExitsToCloseup());
			}
		}

		private void HighlightNext()
		{
			if (highlightedStones.Count > 0) {
				// The list can shrink on rebuild while the index is kept; for example, with 3 ids
				// and index 3 it wraps to 0.
				if (highlightIndex >= highlightedStones.Count) {
					highlightIndex = 0;
				}
				var stone = Location[highlightedStones[highlightIndex]];
				HighlightStone(stone);
				highlightIndex++;
			}
		}

		private void HighlightStone(Stone stone)
		{
			var position = GetRandomPositionOnStone(stone);
			var pinkSparkle = new ClueHighlight()._PinkStar;
			pinkSparkle.It.Unlink();
			pinkSparkle.It.PushToNode(Location.Frame);
			pinkSparkle.It.Position = position;
			pinkSparkle.RunAnimationStart();
			// The star removes itself from the frame once its animation stops.
			pinkSparkle.It.AnimationStopped += () => {
				pinkSparkle.It.Unlink();
			};
		}

		private Vector2 GetRandomPositionOnStone(Stone stone)
		{
			int attempts = 20;
			bool success = false;
			Vector2 position = new Vector2();
			
			// Points are sampled in the stone's local box and hit-tested in world space, so points
			// that miss the stone are skipped; the loop runs all 20 tries and keeps the last hit.
			for (int i = 0; i < attempts; ++i) {
				Vector2 randomPosition = new Vector2(Mathf.RandomFloat(0, stone.Width), Mathf.RandomFloat(0, stone.Height));
				Vector2 stoneSpaceRandomPosition = stone.CalcTransitionToSpaceOf(The.World).TransformVector(randomPosition);
				if (stone.HitTest(stoneSpaceRandomPosition)) {
					success = true;
					position = stone.CalcTransitionToSpaceOf(Location.Frame).TransformVector(randomPosition);
				}
			}
			
			if (!success) {
				// If no sample hit, the stone's own position in the frame is used.
				position = stone.CalcPositionInSpaceOf(Location.Frame);
			}
			
			return position;
		}

		private List<string> GetAreasOfInterest()
		{
			var list = new List<string>();
			foreach (var a in Location.Frame.Descendants<Area>()) {
				var isVisible = a.Visible && a.Enabled;
				var hasSparkleCursor = a.CursorName == CursorType.Act.ToString() || a.CursorName == CursorType.Grab.ToString() || a.CursorName == CursorType.Zoom.ToString();
				if (isVisible) {
					if (hasSparkleCursor) {
						list.Add(a.Id);
					}
				}
			}
			return list;
		}

		private List<string> GetTools()
		{
			var list = new List<string>();
			foreach (var t in Location.Frame.Descendants<Tool>()) {
				var isVisible = t.Visible && t.Enabled && t.GloballyVisible;
				if (isVisible) {
					list.Add(t.Id);
				}
			}
			return list;
		}

		private List<string> GetExitsToCloseup()
		{
			var list = new List<string>();
			foreach (var a in Location.Frame.Descendants<ExitArea>()) {
				var isVisible = a.Visible && a.Enabled;
				var isBack = a.IsExitBack;
				// The target location is looked up for every exit, including hidden exits and back
				// exits.
				var isCloseUp = Utils.IsCloseup(The.Game.Locations[a.ExitTo]);
				if (isVisible && !isBack) {
					if (isCloseUp) {
						list.Add(a.Id);
					}
				}
			}
			return list;
		}
	}
}
