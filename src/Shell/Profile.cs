/*
 * Holds three dialogs. Profiles mirrors the first five saved profiles onto fixed buttons and lets
 * the player switch, delete or create profiles. GamePaused deactivates the application and pauses
 * all audio until a click after its animation stops. Journal lays out recorded entries two per
 * turn on left and right pages, marks new ones with a show animation, and pages between turns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using Sugar;
using Sugar.Input;
using MM6.Shell.Core;

namespace MM6.Shell {
public class Profiles : Core.Dialog
{
	protected Scenes.Profiles scene { get { return (Scenes.Profiles)ParsedFrame; }}
	public Action NewProfileClicked;
	public Action ProfileChanged;
	
	public Profiles() : base(new Scenes.Profiles(), "Show")
	{
		UpdateProfileButtons();
	}
	
	void UpdateProfileButtons()
	{
		// Only five buttons exist, so profiles past the fifth never get a button.
		UpdateProfileButton(scene._BtnPlayer01.It, 0);
		UpdateProfileButton(scene._BtnPlayer02.It, 1);
		UpdateProfileButton(scene._BtnPlayer03.It, 2);
		UpdateProfileButton(scene._BtnPlayer04.It, 3);
		UpdateProfileButton(scene._BtnPlayer05.It, 4);
		
		// Delete needs more than one profile so that at least one always remains, and New is
		// limited by AppData.MaxProfiles.
		scene._BtnDelete.It.Enabled = The.Application.AppData.Profiles.Count > 1;
		scene._BtnNew.It.Enabled = The.Application.AppData.Profiles.Count < AppData.MaxProfiles;
	}
	
	void UpdateProfileButton(Button button, int profileIndex)
	{
		button.Visible = The.Application.AppData.Profiles.Count > profileIndex;
		if (button.Visible) {
			// The active profile's button is disabled, so it cannot be selected again.
			button.Enabled = The.Application.AppData.Profiles[profileIndex] != The.Profile;
			button["Caption"].Text = The.Application.AppData.Profiles[profileIndex].Name;
			int idx = profileIndex;
			// Clicked is replaced on every refresh, so handlers do not pile up across repeated
			// calls.
			button.Clicked = delegate() { ProfileBtnClick(idx); };
		}
	}
	
	void ProfileBtnClick(int profileIndex)
	{
		The.Application.AppData.CurrentProfile = profileIndex;
		ProfileChanged.SafeInvoke();
		UpdateProfileButtons();
	}
	
	[ButtonHandler ("@BtnDelete")]
	void BtnDeleteClick()
	{
		Action<bool> callback = delegate(bool isYes) {
			if (isYes) {
				// After the current profile is removed, the first remaining profile becomes
				// current, and the buttons are rebuilt.
				The.Application.AppData.Profiles.Remove(The.Profile);
				The.Application.AppData.CurrentProfile = 0;
				ProfileChanged.SafeInvoke();
				UpdateProfileButtons();
			}
		};
		// The delete runs later inside the callback, and only when the player answers yes.
		Confirmation.Ask("[22]Delete profile", "[23]Are you sure?", callback);
	}
	
	[ButtonHandler ("@BtnNew")]
	void BtnNewClick()
	{
		NewProfileClicked.SafeInvoke();
		if (The.Application.MainMenu != null)
			The.Application.MainMenu.ShowFrame();
		Close();
	}
	
	[ButtonHandler ("@BtnOk")]
	void BtnOkClick()
	{
		if (The.Application.MainMenu != null)
			The.Application.MainMenu.ShowFrame();
		Close();
	}
}

public class GamePaused : Core.Dialog
{
	protected Scenes.GamePaused scene { get { return (Scenes.GamePaused)ParsedFrame; }}
	
	/// <summary>
	/// Set while a pause dialog is open and cleared in Close, so other code can check for it and
	/// forward updates or rendering.
	/// </summary>
	public static GamePaused Instance;
	
	public GamePaused() : base(new Scenes.GamePaused())
	{
		Instance = this;
		The.Application.IsActive = false;
		AudioSystem.PauseAll();
	}

	public override void Close()
	{
		base.Close();
		Instance = null;
		The.Application.IsActive = true;
		AudioSystem.ResumeAll();
	}
	
	protected override void Update(float delta)
	{
		// A click closes the dialog only after its scene animation has stopped.
		if (scene.It.IsStopped && Input.WasMousePressed())
			Close();
	}
	
	public void ForceUpdate(float delta)
	{
		scene.It.Update(delta);
		AudioSystem.BumpAll();
	}
	
	public void AddToRenderChain(RenderChain chain)
	{
		scene.It.AddToRenderChain(chain);
	}
}
        
public class Journal : Core.Dialog
{
	protected Scenes.Journal scene { get { return (Scenes.Journal)ParsedFrame; }}
	
	/// <summary>
	/// The page index is static, so a newly opened journal starts on the turn last viewed unless
	/// new entries move it.
	/// </summary>
	static int currentTurn = 0;
	/// <summary>
	/// Tracks open journals; each one adds itself in the constructor and removes itself in Close.
	/// </summary>
	public static List<Journal> Instances = new List<Journal>();

	bool isNextVisible;
	bool isPrevVisible;

	List<Widget> entries = new List<Widget>();
	List<Widget> currentEntries = new List<Widget>();
	
	public Journal(params string[] entryIds) : base(new Scenes.Journal())
	{
		Instances.Add(this);

		if (The.GameScreen != null) {
			Widget bookmark = The.GameScreen.HUD.JournalControl.GetJournalWidget();
			Spline spline = scene._FlySpline.It;
			// The bookmark position is converted into the spline's normalized space and written
			// into its point, so the fly animation ends at the HUD journal bookmark.
			Vector2 position = bookmark.CalcPositionInSpaceOf(spline) / spline.Size;
			var last = spline.Find<SplinePoint>("HUDPositionPoint");
			last.Position = position;
		}

		foreach (string str in The.Game.JournalEntries) {
			entries.Add(scene._Entries.It[str]);
		}

		// Waiting entries are moved into the permanent list and then cleared. They count as new
		// only when no entry ids were passed in.
		foreach (string str in The.Game.WaitingJournalEntries) {
			The.Game.JournalEntries.Add(str);
			entries.Add(scene._Entries.It[str]);
			if (entryIds.Length == 0)
				currentEntries.Add(scene._Entries.It[str]);
		}
		The.Game.WaitingJournalEntries.Clear();
		
		// Explicitly passed ids are always recorded and shown as new.
		foreach (string str in entryIds) {
			The.Game.JournalEntries.Add(str);
			currentEntries.Add(scene._Entries.It[str]);
			entries.Add(scene._Entries.It[str]);
			if (str == "@EntryA01_StrangeDelivery")
				scene.RunAnimationShowFirstTime();
		}

		scene._Entries._Chapter_A.Visible = false;
		scene._Entries._Chapter_B.Visible = false;

		// Entries alternate between the left and right pages, so entry i belongs to turn i/2. Five
		// entries fill turns 0, 0, 1, 1 and 2.
		bool left = true;
		var tmp = new List<Widget>();
		foreach (Widget widget in entries) {
			Widget newWidget = widget.DeepCloneFast<Widget>();
			newWidget.TryRunAnimation(currentEntries.Contains(widget) ? "Show" : "Shown");
			newWidget.Position = Vector2.Zero;
			tmp.Add(newWidget);

			if (left)
				scene._Entries._Container._Left.It.PushNode(newWidget);
			else
				scene._Entries._Container._Right.It.PushNode(newWidget);
			
			left = !left;
		}
		// When there are new entries, the journal opens on the turn of the first one; index 5
		// gives turn 2.
		if (currentEntries.Count > 0) {
			int index = entries.IndexOf(currentEntries[0]);
			currentTurn = index / 2;
		}
		// The clones are what sit in the pages, so later visibility changes must act on them
		// rather than on the templates.
		entries = tmp;
		
		ShowCurrentTurn();
		
		scene._BtnRavenRoom.Visible = The.Profile.IsRavenRoomUnlocked;
	}

	public override void Close()
	{
		base.Close();
		Instances.Remove(this);
	}
	
	void ShowCurrentTurn()
	{
		int minTurn = 0;
		// Five entries give maxTurn = 4/2 = 2. For an empty list, integer division gives 0, which
		// the Max also guarantees.
		int maxTurn = Math.Max(0, (entries.Count - 1) / 2);
		
		currentTurn = Mathf.Clamp(currentTurn, minTurn, maxTurn);
		
		// The arrow groups animate only when their visibility actually changes, which avoids
		// replaying show or hide animations on every page turn.
		if (isNextVisible && currentTurn == maxTurn) {
			isNextVisible = false;
			scene._NextGroup.RunAnimationHide();
		}
		
		if (!isNextVisible && currentTurn < maxTurn) {
			isNextVisible = true;
			scene._NextGroup.RunAnimationShow();
		}
		
		if (isPrevVisible && currentTurn == minTurn) {
			isPrevVisible = false;
			scene._PrevGroup.RunAnimationHide();
		}

		if (!isPrevVisible && currentTurn > minTurn) {
			isPrevVisible = true;
			scene._PrevGroup.RunAnimationShow();
		}
		
		for (int i = 0; i < entries.Count; i++) {
			entries[i].Visible = i/2 == currentTurn;
		}
	}
	
	[ButtonHandler ("@BtnNext")]
	void BtnNextClick()
	{
		currentTurn++;
		The.SoundManager.PlaySound("TurnPage1");
		ShowCurrentTurn();
	}
	
	[ButtonHandler ("@BtnPrev")]
	void BtnPrevClick()
	{
		currentTurn--;
		The.SoundManager.PlaySound("TurnPage1");
		ShowCurrentTurn();
	}
	
	[ButtonHandler ("@BtnClose")]
	void BtnCloseClick()
	{
		Close();
	}
	
	[ButtonHandler ("@BtnAnywhere")]
	void BtnAnywhereClick()
	{
		Close();
	}
	
	[ButtonHandler ("@BtnRavenRoom")]
	void BtnRavenRoomClick()
	{
		new RavenRoom();
	}

	[ButtonHandler ("@BtnMap")]
	void BtnMapClick()
	{
		// The journal starts closing before the map dialog is created.
		Close();
		new Map();
	}
}
}
