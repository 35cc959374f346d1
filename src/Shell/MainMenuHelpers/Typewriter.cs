/*
 * Drives the main menu typewriter where the player types a profile name. The scene's Updated event
 * advances a Workflow of coroutine tasks, which handle applying the name, the duplicate-name
 * message and the carriage slides. The caller must also call Update every frame to read the
 * keyboard. The object is idle, inviting (waiting for a first key) or active (typing). Activate
 * and Cancel move it between these states, and applying a valid name ends it. Text input is
 * appended at most once per frame, guarded by a flag that Update clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using static MM6.Scenes.MainMenu;
using Sugar;

namespace MM6.Shell.MainMenuHelpers
{
	public class Typewriter
	{
		/// <summary>
		/// The carriage sits at this X minus the typed text's width, so it moves left as the name
		/// grows.
		/// </summary>
		private const float maxRightCaretPosition = 309;

		private TypeWriter_Ani scene;
		private Workflow workflow;
		public bool IsActive { get; private set; }
		public bool IsInviting { get; private set; }
		private float originalCaretPositionX;
		private float textCursorTimer;
		private string playerName;
		private bool isCaretMoving;
		private bool isNameExistingMessageDisplaying;
		private bool isTextInputApplied;
		public System.Action Entered;
		public System.Action Activated;
		public System.Action EnterCancelled;
		public System.Action ProfileChanged;
		/// <summary>
		/// These keys are checked apart from the keyboard widgets. They can add text but play no
		/// key animation or sound.
		/// </summary>
		private Key[] rusAdditionalKeys = new Key[] { Key.RussianS, Key.RussianZ, Key.RussianTch, Key.RussianYa, Key.RussianE, Key.RussianShch };
		/// <summary>
		/// A text input equal to one of these is dropped when it arrives through the extra keys.
		/// </summary>
		private string[] unusedChars = { "[", "]", "{", "}", ";", ":", "'", "\"", ".", ",", "<", ">" };

public Typewriter (TypeWriter_Ani scene)
{
			this.scene = scene;
			this.workflow = new Workflow ();
			// This falls back to an empty string so the length checks and appends in Update never
			// see null.
			this.playerName = The.Profile.Name ?? "";
			scene._BtnInvite.Visible = false;
			scene._PlayerName.It.Text = playerName;
			scene.It.Updated += workflow.Update;
			scene._PaperGroup.RunAnimationDef ();
			scene._BtnOkGroup.Visible = false;
			scene._BtnOk.It.Clicked = () => {
				workflow.Add (ApplyNameTask ());
			};
			scene._BtnCancel.It.Clicked = () => {
				Cancel ();
			};
			scene._BtnInvite.It.Clicked = () => {
				IsInviting = false;
				Activate ();
			};
			scene._BtnChangeProfile.It.Clicked = BtnChangeProfileClick;
			// The starting carriage X is kept so that Cancel and a successful apply can return the
			// carriage there.
			originalCaretPositionX = scene._CarriageMoveMe_Ani.It.X;
		}

		public void Update(float delta) 
		{
			// Cleared every frame so that at most one Input.TextInput is appended per frame,
			// whichever path gets there first.
			isTextInputApplied = false;
			if (IsActive) {
				textCursorTimer += delta;

				var textWidget = scene._PlayerName.It;

				// Letter keys stop adding text at 16 characters. Backspace still works, and on an
				// empty name it does nothing.
				if (playerName.Length < 16) {
					foreach (var key in GetPressedLetterWidgets()) {
						EnterLetter(key);
					}
				}
				if (Input.WasKeyPressed(Key.BackSpace)) {
					playerName = playerName.Substring(0, Math.Max(0, playerName.Length - 1));
				}
				if (Input.WasKeyPressed(Key.Enter) || Input.WasKeyPressed(Key.NumPadEnter)) {
					workflow.Add(ApplyNameTask());
				}
				ProcessRusAdditionalKeys();

				textWidget.Text = playerName;
				if (!isCaretMoving) {
					// The carriage is placed from the text width before the cursor is appended,
					// and not while a MoveCaretTask slide owns it.
					scene._CarriageMoveMe_Ani.It.X = maxRightCaretPosition - textWidget.MeasureText().X;
				}
				// The "|" cursor shows only while the timer is above its rounded value, so it
				// blinks as the timer grows.
				textWidget.Text = playerName + (textCursorTimer > textCursorTimer.Round() ? "|" : "");

				if (Input.WasKeyPressed(Key.Escape)) {
					Cancel();
				}
			} else if (IsInviting) {
				var pressedKeys = GetPressedLetterWidgets();
				// The extra keys already append their text here and set the flag, so the following
				// EnterLetter calls only animate and cannot add it twice.
				bool rusKeyPressed = ProcessRusAdditionalKeys();
				if (pressedKeys.Count() > 0 || rusKeyPressed) {
					Activate();
				}
				if (pressedKeys.Count() > 0) {
					foreach (var keyWidget in pressedKeys) {
						EnterLetter(keyWidget);
					}
				}
			}
		}

		private bool IsCancelEnabled()
		{
			// Cancelling is allowed only if there is another profile or the current one already
			// has a name.
			return The.Application.AppData.Profiles.Count > 1 || The.Profile.Name != null;
		}

		private void Cancel()
		{
			if (IsCancelEnabled()) {
				EnterCancelled.SafeInvoke ();
				scene._BtnOkGroup.RunAnimationHide ();
				scene._BtnCancelGroup.RunAnimationHide ();
				IsActive = false;
				// The displayed text goes back to the saved profile name and the typed text is
				// discarded.
				scene._PlayerName.It.Text = The.Profile.Name;
				scene._CarriageMoveMe_Ani.It.X = originalCaretPositionX;
				scene._CarriageMoveMe_Ani.RunAnimationPaperRolled ();
			}
		}

		private void EnterLetter(Widget keyGroup)
		{
			var keyName = keyGroup.Id;
			The.SoundManager.PlaySound("Typewriter/Key{0}".Format(Mathf.RandomInt(6)));
			RotateHammer(keyGroup);
			keyGroup.Play("Press");
			// Space plays the key press but not the scene's typing animation.
			if (keyName != Key.Space.ToString()) {
				scene.RunAnimationType();
			}
			if (!isTextInputApplied) {
				isTextInputApplied = true;
				playerName += Input.TextInput;
			}
		}

		private List<Widget> GetPressedLetterWidgets()
		{
			var resultList = new List<Widget>();
			// Every Key value is tried, except Pipe. A key counts only if the keyboard has a
			// widget whose Id equals the key's name.
			foreach (var key in Make.ListOfEnum<Key>()) {
				if(key == Key.Pipe) continue;
				if (Input.WasKeyPressed(key)) {
					var widgetId = key.ToString();
					var widget = scene._KeyBoard_Ani.It.TryFind<Widget>(widgetId);
					if (widget != null) {
						resultList.Add (widget);
					}
				}
			}
			return resultList;
		}

		private bool ProcessRusAdditionalKeys()
		{
			var isKeyApplied = false;
			foreach (var key in rusAdditionalKeys) {
				// This uses the same 16-character limit and once-per-frame flag as letter keys.
				if (Input.WasKeyPressed(key) && playerName.Length < 16 && !isTextInputApplied) {
					var textInput = Input.TextInput;
					foreach (var unusedChar in unusedChars) {
						if (textInput == unusedChar) {
							textInput = ""; 
							break;
						}
					}
					if (!string.IsNullOrEmpty(textInput)) {
						playerName += textInput;
						isTextInputApplied = true;
						isKeyApplied = true;
					}
				}
			}
			return isKeyApplied;
		}

		/// <summary>
		/// Only shows the invite button. Typing starts on that button's click or on the next key
		/// Update sees while inviting.
		/// </summary>
		public void Invite()
		{
			scene._BtnInvite.Visible = true;
			IsInviting = true;
		}

		private void Activate()
		{
			Activated.SafeInvoke ();
			IsActive = true;
			IsInviting = false;
			scene._BtnInvite.Visible = false;
			scene._BtnOkGroup.Visible = true;
			scene._BtnOkGroup.RunAnimationShow();
			// The two-button layout includes cancel, and it is chosen only when IsCancelEnabled
			// allows cancelling.
			if (IsCancelEnabled()) {
				scene._EnterNameButtons.RunAnimationTwo();
			} else {
				scene._EnterNameButtons.RunAnimationOne();
			}
			scene._BtnCancelGroup.RunAnimationShow();
			scene._CarriageMoveMe_Ani.RunAnimationTypeName();
			scene._PlayerName.It.HAlignment = HAlignment.Left;
			// This slides the carriage to the far right start of an empty line.
			workflow.Add(MoveCaretTask(maxRightCaretPosition));
		}

		private void RotateHammer(Widget key)
		{
			var hammer = scene._Hammer_RotateMe.It;
			var vector = key.CalcPositionInSpaceOf(hammer.Parent.AsWidget) - hammer.Position;
			// The angle in degrees from the hammer to the key, less 90. For example, a key
			// straight to the right, vector (100,0), gives -90.
			hammer.Rotation = (float)(Math.Atan2(vector.Y, vector.X) / Math.PI * 180) - 90;
		}

		private IEnumerator<object> ApplyNameTask()
		{
			scene._PlayerName.It.Text = playerName;
			var isPlayerNameEmpty = string.IsNullOrEmpty (playerName);
			var validPlayerName = playerName;
			// Spaces are trimmed only for the duplicate check and the stored name; the emptiness
			// test above uses the untrimmed text.
			if (validPlayerName != null) {
				validPlayerName = validPlayerName.Trim ();
			}
			bool ProfileExist = false;
			if (The.Application.AppData.Profiles != null) {
				foreach (Profile p in The.Application.AppData.Profiles) {
					// The comparison uses the current culture and is case sensitive, so names that
					// differ only in case count as different.
					if (p.Name != null && p.Name.Equals (validPlayerName, StringComparison.CurrentCulture)) {
						ProfileExist = true;
						// The flag keeps repeated Enter presses from stacking duplicate-name
						// messages.
						if (!isNameExistingMessageDisplaying) {
							workflow.Add (ShowNameExistingMessageTask ());
						}
						break;
					}
				}
			}
			if (!isPlayerNameEmpty && !ProfileExist) {

				scene._BtnOkGroup.RunAnimationHide();
				scene._BtnCancelGroup.RunAnimationHide();
				The.SoundManager.PlaySound("Typewriter/Karetka");
				// Typing stops at once, before the slide and paper animations finish.
				IsActive = false;
				if (The.Profile.Name == null) {
					// A current profile with no name is removed before the new one is added.
					The.Application.AppData.Profiles.Remove (The.Profile);
				}
				The.Application.AppData.Profiles.Add(new Profile(validPlayerName));
				// The new profile was added last, so its index becomes the current one.
				The.Application.AppData.CurrentProfile = The.Application.AppData.Profiles.Count - 1;
				The.Application.SaveAppData();
				yield return MoveCaretTask (originalCaretPositionX);
				yield return scene._CarriageMoveMe_Ani.RunAnimationPaperRoll ();
				// Entered fires only after the carriage has returned and the paper roll has
				// finished.
				Entered.SafeInvoke();
			}
		}

		private IEnumerator<object> ShowNameExistingMessageTask()
		{
			isNameExistingMessageDisplaying = true;
			yield return scene._AlreadyExist.RunAnimationShow();
			yield return 1.5f;
			yield return scene._AlreadyExist.RunAnimationHide();
			isNameExistingMessageDisplaying = false;
		}

		private IEnumerator<object> MoveCaretTask(float targetPositionX)
		{
			// A slide under way ends first, so two never push the carriage against each other.
			while (isCaretMoving) {
				yield return null;
			}
			isCaretMoving = true;
			UpdateHandler caretMover = delta =>
			{
				// Speed is in X units per update's delta. For example, X=100 with target 309 and
				// delta 0.1 moves to 130; a remaining gap under one step snaps to the target.
				float slideSpeed = 300;
				float distance = (targetPositionX - scene._CarriageMoveMe_Ani.It.X);
				if (Mathf.Abs(distance) > slideSpeed * delta) {
					scene._CarriageMoveMe_Ani.It.X += Mathf.Sign(distance) * slideSpeed * delta;
				} else {
					scene._CarriageMoveMe_Ani.It.X = targetPositionX;
					isCaretMoving = false;
				}
			};
			scene.It.Updated += caretMover;
			while (isCaretMoving) {
				yield return null;
			}
			// The handler is detached after the slide so finished slides do not keep running each
			// frame.
			scene.It.Updated -= caretMover;
		}

		private void BtnChangeProfileClick()
		{
			if (The.Application.MainMenu != null) {
				// This only builds the profiles screen and wires its callbacks; nothing else
				// happens to it here.
				The.Application.MainMenu.HideFrame ();
			}
			var profilesScreen = new Profiles ();
			profilesScreen.ProfileChanged = () => 
			{
				scene._PlayerName.It.Text = The.Profile.Name;
				The.Application.SaveAppData();
				ProfileChanged.SafeInvoke();
			};
			profilesScreen.NewProfileClicked = () =>
			{
				// A new profile starts from an empty name and goes straight into typing.
				playerName = "";
				scene._PlayerName.It.Text = playerName;
				Activate();
			};
		}
	}
}
