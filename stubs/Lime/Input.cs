// Stand-in for the Lime engine (headless): keyboard and mouse, fed from standard input one action a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lime
{
	public enum Key
	{
		Unknown, Mouse0, Mouse1, MouseMiddle,
		Escape, Enter, NumPadEnter, BackSpace, Space, ShiftLeft, ControlLeft, AltLeft, AltRight,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Pipe,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Number0, Number1, Number2, Number3, Number4, Number5, Number6, Number7, Number8, Number9,
		RussianE, RussianS, RussianShch, RussianTch, RussianYa, RussianZ,
	}

	// Actions, one a line: "key <Key>[+<Key>...]", "type <text>", "click <widget id>", "wait <seconds>",
	// "deactivate", "activate", "quit". The window closes one second of game time after the input ends.
	public static class Input
	{
		static readonly HashSet<Key> down = new HashSet<Key>(), pressed = new HashSet<Key>(), released = new HashSet<Key>();
		static readonly Queue<char> typing = new Queue<char>();
		static int waitFrames;
		static bool inputEnded;
		public static Widget MouseOverWidget;
		public static Vector2 MousePosition;
		public static string TextInput = "";
		// Counts the frames, so that a click is taken once in its frame.
		internal static int FrameCount;

		public static bool IsKeyPressed(Key key) { return down.Contains(key); }
		public static bool WasKeyPressed(Key key) { return pressed.Contains(key); }
		public static bool WasMousePressed(int button = 0) { return pressed.Contains(button == 0 ? Key.Mouse0 : Key.Mouse1); }
		public static bool WasMouseReleased(int button = 0) { return released.Contains(button == 0 ? Key.Mouse0 : Key.Mouse1); }

		// Sets up the input of the next frame; false when the window is closed. Keys pressed in a frame
		// are released in the next one, which takes no other action.
		internal static bool NextFrame(Application app)
		{
			FrameCount++;
			pressed.Clear();
			released.Clear();
			released.UnionWith(down);
			down.Clear();
			TextInput = "";
			if (released.Count > 0) {
				return true;
			}
			if (typing.Count > 0) {
				Type(typing.Dequeue());
				return true;
			}
			if (waitFrames > 0) {
				waitFrames--;
				return true;
			}
			if (inputEnded) {
				return false;
			}
			var line = Console.In.ReadLine();
			if (line == null) {
				inputEnded = true;
				waitFrames = (int)(1 / Application.FrameTime);
				return true;
			}
			line = line.TrimStart();
			var space = line.IndexOf(' ');
			var action = space < 0 ? line : line.Substring(0, space);
			var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (action) {
				case "":
					break;
				case "key":
					var keys = new List<Key>();
					foreach (var name in argument.Split('+')) {
						Key key;
						if (!Enum.TryParse(name.Trim(), true, out key)) {
							Console.Error.WriteLine("Unknown key: {0}", name);
							return true;
						}
						keys.Add(key);
					}
					keys.ForEach(Press);
					break;
				case "type":
					// The text is typed as written after the action's space, spaces at its ends included.
					foreach (var c in space < 0 ? "" : line.Substring(space + 1)) {
						typing.Enqueue(c);
					}
					if (typing.Count > 0) {
						Type(typing.Dequeue());
					}
					break;
				case "click":
					var widget = FindVisibleWidget(argument);
					if (widget == null) {
						Console.Error.WriteLine("No visible widget to click: {0}", argument);
						break;
					}
					MouseOverWidget = widget;
					MousePosition = widget.GlobalCenter;
					Press(Key.Mouse0);
					break;
				case "wait":
					float seconds;
					if (!float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
						Console.Error.WriteLine("Bad wait: {0}", argument);
						break;
					}
					waitFrames = Math.Max(0, (int)Math.Round(seconds / Application.FrameTime) - 1);
					break;
				case "deactivate":
					app.OnDeactivate();
					break;
				case "activate":
					app.OnActivate();
					break;
				case "quit":
					return false;
				default:
					Console.Error.WriteLine("Unknown action: {0}", line);
					break;
			}
			return true;
		}

		static void Press(Key key)
		{
			down.Add(key);
			pressed.Add(key);
		}

		// A character comes as text input, with the key that makes it pressed when there is one.
		static void Type(char c)
		{
			TextInput = c.ToString();
			Key key;
			if (c == ' ') {
				Press(Key.Space);
			} else if (char.IsDigit(c)) {
				Press(Key.Number0 + (c - '0'));
			} else if (c < 128 && char.IsLetter(c) && Enum.TryParse(char.ToUpperInvariant(c).ToString(), out key)) {
				Press(key);
			}
		}

		// The first visible widget with that id in the world, depth first.
		static Widget FindVisibleWidget(string id)
		{
			return World.Instance.Descendants<Widget>().FirstOrDefault(w => w.Id == id && w.GloballyVisible);
		}
	}
}
