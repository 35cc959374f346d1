/*
 * Drives the mouse cursor in one of two modes: a static image set on the game view, or animated
 * nodes in a shared frame that follow the mouse while the system cursor shows the Invisible image.
 * Gameplay calls TryChange to pick a cursor from location state and the held tool. Want records
 * that choice, possibly overridden by difficulty, and ApplyWantedCursor then calls Set, which
 * updates Current and re-applies animation visibility. Separately, each instance draws the carried
 * tool in a layer given by SetGameScreenLayer and moves it to the mouse on every update.
 */
using System;
using System.Linq;
using Lime;
using Sugar;
using Kumquat;
using ProtoBuf;

namespace MM6
{
	[ProtoContract]
	public class Cursor
	{
		private Tool tool;
		public Tool Tool {
			get { return tool; }
			set {
				// Clearing the layer drops the previous tool's node, so SetGameScreenLayer must
				// have run before any tool is assigned.
				layer.Nodes.Clear();
				tool = value;
				if (tool != null) {
					tool.TryRunAnimation("Cursor");
					tool.Opacity = 1;
					tool.AddToNode(layer);
				}
				Changed.SafeInvoke();
			}
		}
		private Frame layer;
		private static readonly string cursorsFrameFolderStr = "Common/Cursors";
		private static readonly string cursorsFNameFormatStr = "Cursors.{0}.png";

		public event Action Changed;

		public static CursorType Current;
		private static CursorType wanted;

		#region Animated cursors
		private static Frame cursorsFrame = null;
		public static bool IsAnimated = true;
		private static bool isAnimatedFlgSetFirst = true;
		private static UpdateHandler isAnimatedFlgUpdateHandler;

		public bool IsAnimationEnabled
		{
			get { return IsAnimated; }
			set
			{
				IsAnimated = value;
				// Passing true makes Set redo the image and animation work even though Current is
				// unchanged.
				Set(Current, true);
			}
		}

		/// <summary>
		/// Every CursorType needs a static node named after it and an animated node with the suffix
		/// "Ani" in the frame. Static nodes are always hidden, and only the Ani node of Current is
		/// shown, restarted from frame 0.
		/// </summary>
		private static void ApplyAnimatedFlg()
		{
			if (IsAnimated) {
				if (cursorsFrame == null) {
					cursorsFrame = new Frame(cursorsFrameFolderStr);
					cursorsFrame.Layer = Shell.Core.Layers.Cursor;
				}
				// The mouse-following handler and the push into the world happen only once; later
				// calls just toggle visibility.
				if (isAnimatedFlgSetFirst) {
					isAnimatedFlgUpdateHandler = delta => {
						if (Current != CursorType.Invisible) {
							var node = cursorsFrame[Current.ToString() + "Ani"];
							node.Position = Input.MousePosition;
						}
					};
					cursorsFrame.Updating += isAnimatedFlgUpdateHandler;
					cursorsFrame.PushToNode(The.World);
					isAnimatedFlgSetFirst = false;
				}
				var cursorName = Current.ToString();
				var cursorsTypes = Enum.GetValues(typeof(CursorType));
				foreach (CursorType cursorsType in cursorsTypes) {
					var cName = cursorsType.ToString();
					cursorsFrame[cName].Visible = false;
					var cAnimation = cursorsFrame[cName + "Ani"];
					if (cName == cursorName) {
						if (Current != CursorType.Invisible) {
							cAnimation.Visible = true;
							cAnimation.AnimationFrame = 0;
							cAnimation.IsRunning = true;
						}
					} else {
						cAnimation.Visible = false;
						cAnimation.IsRunning = false;
					}
				}
				// Running the handler now places the active node at the mouse before the next
				// frame.
				cursorsFrame.Update(0);
			}
			else {
				if (cursorsFrame != null) {
					var cursorsTypes = Enum.GetValues(typeof(CursorType));
					foreach (CursorType cursorsType in cursorsTypes) {
						var cName = cursorsType.ToString();
						cursorsFrame[cName].Visible = false;
						var cAnimation = cursorsFrame[cName + "Ani"];
						cAnimation.Visible = false;
						cAnimation.IsRunning = false;
					}
				}
			}
		}
		#endregion
 
		public static void Want(CursorType cursor)
		{
			wanted = cursor;
			if (The.Profile != null && !The.Profile.DifficultySettings.IsCursorShowsActiveAreas) {
				// Force the "easy" cursor if difficult setting say so
				wanted = CursorType.Arrow;
			}
		}

		public static void ApplyWantedCursor()
		{
			Set(wanted, false);
		}

		public static void Set(CursorType cursor, bool isIgnoreStartCheck = false)
		{
			// Unchanged cursors skip all work unless the caller forces it.
			if (cursor != Current || isIgnoreStartCheck) {
				string cursorName = System.Enum.GetName(typeof(CursorType), cursor);
				Current = cursor;
				if (IsAnimated == false) {
					GameView.Instance.SetCursor(string.Format(cursorsFNameFormatStr, cursorName), GetHotSpot(cursorName));
				}
				else {
					// In animated mode the system cursor shows the Invisible image with hotspot
					// (0,0), so only the animated node is seen.
					GameView.Instance.SetCursor(string.Format(cursorsFNameFormatStr, CursorType.Invisible.ToString()), new IntVector2(0, 0));
				}
				ApplyAnimatedFlg();
			}
		}

		public void SetGameScreenLayer(Frame frame)
		{
			layer = frame;
			layer.Updating += Update;
		}

		void Update(float delta)
		{
			if (tool != null) {
				tool.Position = Input.MousePosition;
			}
		}

		public void TryChange()
		{
			var stone = The.Game.CurrentLocation.GetStoneUnderCursor();
			// By default we should use this cursor
			CursorType newCursor = CursorType.Arrow;
			if (!The.Game.CurrentLocation.IsLocked) {
				// During a cutscene, the cursor hides once the still timer passes 3.
				if (The.Game.CurrentLocation.IsCutSceneActive && The.Game.CurrentLocation.CutSceneCursorStillTimer > 3f) {
					newCursor = CursorType.Invisible;
				}
				else if (tool == null) {
					if (stone != null) {
						if (stone.CursorName != null) {
							CursorType cursorType;
                            if (!TryFindCursorByString(stone.CursorName, out cursorType)) {
    							// A stone naming a cursor that matches no CursorType is an error,
    							// not a fallback to Arrow.
    							throw new Lime.Exception("Cursor not found: {0}", stone.CursorName);
    						}
							newCursor = cursorType;
						}
						else if (stone is Tool) {
							newCursor = CursorType.Grab;
						}
					}
				}
				else {
					var area = stone as Area;
					bool isToolRequired = area != null && area.RequiredTools.Contains(The.Game.Cursor.Tool.Id);
					bool isRaven = tool.Id == "Raven";
					// The Raven shows its own cursor, RavenAct over an area that requires it. Any
					// other tool hides the cursor because the tool sprite already follows the
					// mouse.
					if (isToolRequired) {
						if (isRaven) {
							newCursor = CursorType.RavenAct;
						}
						else {
							newCursor = CursorType.Invisible;
						}
					}
					else {
						if (isRaven) {
							newCursor = CursorType.Raven;
						}
						else {
							newCursor = CursorType.Invisible;
						}
					}
				}
			}
            Want(newCursor);
		}

		public static bool TryFindCursorByString(string name, out CursorType cursorType)
		{
			bool isFind = false;
			CursorType resultCursorType = CursorType.Arrow;
            // The loop does not stop early, so the last match wins. With no match, cursorType
            // stays Arrow and false is returned.
            foreach (CursorType value in (CursorType[])Enum.GetValues(typeof(CursorType))) {
				if (value.ToString() == name) {
					isFind = true;
					resultCursorType = value;
				}
			}
			cursorType = resultCursorType;
			return isFind;
		}

		private static IntVector2 GetHotSpot(string cursorName)
		{
			// The frame is loaded on demand here only to read node geometry.
			if (cursorsFrame == null) {
				cursorsFrame = new Frame(cursorsFrameFolderStr);
			}
			var cursorNode = cursorsFrame[cursorName];
			// The hotspot is size times pivot, e.g. a 32x32 node with pivot (0.5, 0.5) gives (16,
			// 16).
			var cursorHotspot = cursorNode.Size * cursorNode.Pivot;
			return new IntVector2(cursorHotspot.X.Round(), cursorHotspot.Y.Round());
		}
    }
}
