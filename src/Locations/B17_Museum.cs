using System;
using System.Collections.Generic;
using System.Linq;
using Lime;
using Kumquat;
using Sugar;
using System.Collections;
using MM6.Gameplay;
using MM6.Gameplay.GoalHelpers;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay.TutorialHelpers;
using MM6.Shell.GameScreenHelpers;
using ProtoBuf;

namespace MM6.Locations
{
	/// <summary>
	/// Saved through protobuf-net; each ProtoMember tag from 101 to 115 below identifies its field
	/// in stored data, so a saved value is read back only into the field that still carries its
	/// tag.
	/// </summary>
	[ProtoContract]
	public sealed class B17_Museum : Location
	{
		#region Ids
		/// <summary>
		/// Each constant is the name of a scene node, used by the lookup properties below and as
		/// the argument of the TouchHandler attributes on the touch handlers.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B17_Museum";
			public const string RightPageArea = "RightPageArea";
			public const string OpenBookArea = "OpenBookArea";

			public const string Compass = "Compass";
			public const string Page04Area_03 = "Page04Area_03";
			public const string Page04Area_02 = "Page04Area_02";
			public const string Page04Area_01 = "Page04Area_01";
			public const string BoatArea_02 = "BoatArea_02";
			public const string BoatArea_01 = "BoatArea_01";
			public const string UseFeatherArea = "UseFeatherArea";
			public const string UseCandleArea = "UseCandleArea";
			public const string UseUmbrellaArea = "UseUmbrellaArea";
			public const string UseHatArea = "UseHatArea";
			public const string Page02Area_03 = "Page02Area_03";
			public const string Page02Area_02 = "Page02Area_02";
			public const string Page02Area_01 = "Page02Area_01";
			public const string UseGunArea = "UseGunArea";
			public const string UseLampArea = "UseLampArea";
			public const string UseSneakerArea = "UseSneakerArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string BookSafeArea = "BookSafeArea";

			public const string ExitToDrawing = "ExitToDrawing";
			public const string ExitToRussianCorner = "ExitToRussianCorner";
			public const string ExitToCabinet = "ExitToCabinet";
			public const string ExitToSafe = "ExitToSafe";
			public const string ExitToSpanishCorner = "ExitToSpanishCorner";

			public const string UseDrawingArea = "UseDrawingArea";
			public const string TakeSketchbookArea = "TakeSketchbookArea";

			public const string MuseumGun = "MuseumGun";
			public const string MuseumDeer = "MuseumDeer";
			public const string MuseumSail = "MuseumSail";
			public const string MuseumHat = "MuseumHat";
			public const string MuseumSneaker = "MuseumSneaker";
			public const string MuseumUmbrella = "MuseumUmbrella";
			public const string MuseumLamp = "MuseumLamp";
			public const string MuseumCabin = "MuseumCabin";
			public const string MuseumFeather = "MuseumFeather";
			public const string MuseumArrow = "MuseumArrow";
			public const string MuseumCandle = "MuseumCandle";
			public const string MuseumPumpkin = "MuseumPumpkin";
			public const string MuseumPegs = "MuseumPegs";
			public const string MuseumBoatWheel = "MuseumBoatWheel";
			public const string MuseumSign = "MuseumSign";

			public const string Clover = "Clover";
			public const string ExitBack = "ExitBack";
		}
		#endregion Ids

		[ProtoMember(101)]
		bool isCompassTaken;

		/// <summary>
		/// Maps the Id of each stone from GetBookRelatedStones to whether it was enabled when the
		/// sketchbook was taken. SetAreasStateForBookHide reads every key, so it needs
		/// SetAreasStateForBookShow to have run first; the compass, whose pickup leads to the hide
		/// step, is only enabled after the show step.
		/// </summary>
		[ProtoMember(102)]
		Dictionary<string, bool> areaForBookStates = new Dictionary<string, bool>();

		/// <summary>
		/// Set when the sketchbook tools start fading in; Update shows RagBull only while this is
		/// true and the deer has not been taken.
		/// </summary>
		[ProtoMember(103)]
		bool isBookToolsEnabled;

		/// <summary>
		/// Set by RightPageAreaTouch. AnimatePageText stops typing a first text part when it sees
		/// this and clears it when it ends, and each page task clears it before typing.
		/// </summary>
		[ProtoMember(104)]
		private bool rightPageClicked;

		/// <summary>
		/// True once a first text part has finished, whether typed out or cut short; a later
		/// right-page touch then stops the voiceover instead of completing text. Reset at the start
		/// of every AnimatePageText call.
		/// </summary>
		[ProtoMember(105)]
		private bool wereFirstTextPartSkipped;

		/// <summary>
		/// The werePageNFirstPartWritten flags let the page check tasks wait until that page's
		/// first text part is done before playing the page animation and typing the second part.
		/// </summary>
		[ProtoMember(106)]
		private bool werePage1FirstPartWritten;

		[ProtoMember(107)]
		private bool werePage2FirstPartWritten;

		[ProtoMember(108)]
		private bool werePage4FirstPartWritten;

		/// <summary>
		/// True while a second text part is typed; Update then stops re-enabling RightPageArea, so
		/// second parts cannot be cut short.
		/// </summary>
		[ProtoMember(109)]
		private bool isSecondTextPartWriting = false;

		/// <summary>
		/// Set 0.35 after leaving with the book open (see FinalizePageWritting). It makes
		/// AnimatePageText skip its per-character delays and makes WaitForLeftPageAnimation stop
		/// waiting. It is cleared on entry and at the end of each AnimatePageText.
		/// </summary>
		[ProtoMember(110)]
		private bool isLocationLeaved;

		/// <summary>
		/// Copied to ExitBack.Enabled by Update while SketchBookState is 1; the page tasks set it
		/// false around page animations.
		/// </summary>
		[ProtoMember(111)]
		private bool isExitAllowed = true;

		/// <summary>
		/// Set to 1 by TakeSketchbookAreaTouch and to 2 at the end of CloseBookTask; Update and
		/// OnLeave treat only the value 1 specially.
		/// </summary>
		[ProtoMember(112)]
		// 0 - не начата, значение по умолчанию,
		// 1 - книга в процессе,
		// 2 - закрыта, завершена
		public int SketchBookState;

		/// <summary>
		/// Counts page-two placements; each handler disables its area before counting, so the count
		/// reaches 3 once all three areas are used. It is saved with the location.
		/// </summary>
		[ProtoMember(113)]
		private int page02_TakenSum;

		/// <summary>
		/// The same kind of count for the two boat areas; reaching 2 opens page four.
		/// </summary>
		[ProtoMember(114)]
		private int page03_3_TakenSum;

		/// <summary>
		/// The same kind of count for the three page-four areas; reaching 3 leads to the compass
		/// page.
		/// </summary>
		[ProtoMember(115)]
		private int page04_TakenSum;


		protected override string GetPath()
		{
			return "Locations/Chapter_B/B17_Museum/B17_Museum.scene";
		}

		/// <summary>
		/// These properties look the node up by its Ids name on every access and cast with as, so a
		/// node that is missing or of another type gives null.
		/// </summary>
		private Area RightPageArea
		{
			get { return this[Ids.RightPageArea] as Area; }
		}

		private Area OpenBookArea
		{
			get { return this[Ids.OpenBookArea] as Area; }
		}

		private Tool Compass
		{
			get { return this[Ids.Compass] as Tool; }
		}

		private Area Page04Area_03
		{
			get { return this[Ids.Page04Area_03] as Area; }
		}

		private Area Page04Area_02
		{
			get { return this[Ids.Page04Area_02] as Area; }
		}

		private Area Page04Area_01
		{
			get { return this[Ids.Page04Area_01] as Area; }
		}

		private Area BoatArea_02
		{
			get { return this[Ids.BoatArea_02] as Area; }
		}

		private Area BoatArea_01
		{
			get { return this[Ids.BoatArea_01] as Area; }
		}

		private Area UseFeatherArea
		{
			get { return this[Ids.UseFeatherArea] as Area; }
		}

		private Area UseCandleArea
		{
			get { return this[Ids.UseCandleArea] as Area; }
		}

		private Area UseUmbrellaArea
		{
			get { return this[Ids.UseUmbrellaArea] as Area; }
		}

		private Area UseHatArea
		{
			get { return this[Ids.UseHatArea] as Area; }
		}

		private Area Page02Area_03
		{
			get { return this[Ids.Page02Area_03] as Area; }
		}

		private Area Page02Area_02
		{
			get { return this[Ids.Page02Area_02] as Area; }
		}

		private Area Page02Area_01
		{
			get { return this[Ids.Page02Area_01] as Area; }
		}

		private Area UseGunArea
		{
			get { return this[Ids.UseGunArea] as Area; }
		}

		private Area UseLampArea
		{
			get { return this[Ids.UseLampArea] as Area; }
		}

		private Area UseSneakerArea
		{
			get { return this[Ids.UseSneakerArea] as Area; }
		}

		private Area CloseButtonArea
		{
			get { return this[Ids.CloseButtonArea] as Area; }
		}

		private Area BookSafeArea
		{
			get { return this[Ids.BookSafeArea] as Area; }
		}

		private ExitArea ExitToDrawing
		{
			get { return this[Ids.ExitToDrawing] as ExitArea; }
		}

		private ExitArea ExitToRussianCorner
		{
			get { return this[Ids.ExitToRussianCorner] as ExitArea; }
		}

		private ExitArea ExitToCabinet
		{
			get { return this[Ids.ExitToCabinet] as ExitArea; }
		}

		private ExitArea ExitToSafe
		{
			get { return this[Ids.ExitToSafe] as ExitArea; }
		}

		private ExitArea ExitToSpanishCorner
		{
			get { return this[Ids.ExitToSpanishCorner] as ExitArea; }
		}

		private Area UseDrawingArea
		{
			get { return this[Ids.UseDrawingArea] as Area; }
		}

		private Area TakeSketchbookArea
		{
			get { return this[Ids.TakeSketchbookArea] as Area; }
		}

		private Tool MuseumGun
		{
			get { return this[Ids.MuseumGun] as Tool; }
		}

		private Tool MuseumDeer
		{
			get { return this[Ids.MuseumDeer] as Tool; }
		}

		private Tool MuseumSail
		{
			get { return this[Ids.MuseumSail] as Tool; }
		}

		private Tool MuseumHat
		{
			get { return this[Ids.MuseumHat] as Tool; }
		}

		private Tool MuseumSneaker
		{
			get { return this[Ids.MuseumSneaker] as Tool; }
		}

		private Tool MuseumUmbrella
		{
			get { return this[Ids.MuseumUmbrella] as Tool; }
		}

		private Tool MuseumLamp
		{
			get { return this[Ids.MuseumLamp] as Tool; }
		}

		private Tool MuseumCabin
		{
			get { return this[Ids.MuseumCabin] as Tool; }
		}

		private Tool MuseumFeather
		{
			get { return this[Ids.MuseumFeather] as Tool; }
		}

		private Tool MuseumArrow
		{
			get { return this[Ids.MuseumArrow] as Tool; }
		}

		private Tool MuseumCandle
		{
			get { return this[Ids.MuseumCandle] as Tool; }
		}

		private Tool MuseumPumpkin
		{
			get { return this[Ids.MuseumPumpkin] as Tool; }
		}

		private Tool MuseumPegs
		{
			get { return this[Ids.MuseumPegs] as Tool; }
		}

		private Tool MuseumBoatWheel
		{
			get { return this[Ids.MuseumBoatWheel] as Tool; }
		}

		private Tool MuseumSign
		{
			get { return this[Ids.MuseumSign] as Tool; }
		}

		private Item Clover
		{
			get { return this[Ids.Clover] as Item; }
		}

		private ExitArea ExitBack
		{
			get { return this[Ids.ExitBack] as ExitArea; }
		}

		public override void Initialize()
		{
			base.Initialize();

			// Registers items by name with HOSyncPlugin, linked to the two close-up location types
			// given as type arguments.
			var hoSync = new HOSyncPlugin();
			hoSync.SyncItem<B17a_Museum_SpanishCorner_CU>("Hat", "Hat");
			hoSync.SyncItem<B17a_Museum_SpanishCorner_CU>("Halberd", "Halberd");
			hoSync.SyncItem<B17c_Museum_Cabinet_CU>("Photo", "Photo");
			AddPlugin(hoSync);

			// Start state: the compass, the safe exit, the book's click areas and every sketchbook
			// drop area stay off until the sketchbook flow enables them page by page.
			Disable(new Stone[]
			{
				Compass,
				ExitToSafe,
				BookSafeArea,
				OpenBookArea,

				BoatArea_01,
				BoatArea_02,
				UseGunArea,
				UseSneakerArea,
				UseLampArea,
				Page02Area_01,
				Page02Area_02,
				Page02Area_03,
				UseCandleArea,
				UseFeatherArea,
				UseUmbrellaArea,
				UseHatArea,
				Page04Area_01,
				Page04Area_02,
				Page04Area_03,
				RightPageArea
			});

			// Sketchbook tools start disabled and fully transparent; the EnablePage methods enable
			// them, and ShowBookToolsTask fades their opacity up to 1.
			GetSketchbookTools().ForEach(tool => Disable(tool));

			GetSketchbookTools().ForEach(tool => tool.Opacity = 0f);

			// RagBull starts hidden at zero opacity so that its fade in ShowBookToolsTask begins
			// from transparent; from then on, Update sets its visibility every frame.
			Frame["Rag"].Visible = true;
			Frame["RagBull"].Visible = false;
			Frame["RagBull"].Opacity = 0f;
		}

		protected override void Update(float delta)
		{
			base.Update(delta);

			// Every frame, the sail shadow is shown only until the sail is taken.
			Frame["Sail_Sha"].Visible = !MuseumSail.IsTaken;
			Frame["RagBull"].Visible = !MuseumDeer.IsTaken && isBookToolsEnabled;

			// While the book is open, RightPageArea is usable only while a sketchbook voiceover
			// plays. It is disabled as soon as none plays, and it is re-enabled during playback
			// unless a second text part is being typed, in which case its state is left as it is.
			if (SketchBookState == 1)
			{
				if (!IsVoiceoverPlaying())
					RightPageArea.Enabled = false;
				else if (!isSecondTextPartWriting)
					RightPageArea.Enabled = true;

				// ExitBack follows isExitAllowed only while the book is open; in states 0 and 2 it
				// is forced on every frame.
				ExitBack.Enabled = isExitAllowed;
			}
			else
			{
				ExitBack.Enabled = true;
			}
		}

		public override void OnLeave()
		{
			base.OnLeave();

			// Leaving with the book open queues FinalizePageWritting, so any typing or page wait
			// still running finishes without its delays.
			if (SketchBookState == 1)
			{
				Workflow.Add(FinalizePageWritting());
			}

			// Hints are switched back on because the page tasks turn them off around their
			// animations and may not yet have turned them on again.
			HintControl.IsHintsOff = false;
		}

		/// <summary>
		/// After the 0.35 yield, it sets isLocationLeaved; OnEnter clears the flag again.
		/// </summary>
		private IEnumerator<object> FinalizePageWritting()
		{
			yield return 0.35f;
			isLocationLeaved = true;
		}

		/// <summary>
		/// Builds a new list of the 15 tools that the sketchbook pages enable, two or three per
		/// page step; the compass is not among them.
		/// </summary>
		private List<Tool> GetSketchbookTools()
		{
			return new List<Tool>
			{
				MuseumGun,
				MuseumLamp,
				MuseumSneaker,
				MuseumSign,
				MuseumArrow,
				MuseumPegs,
				MuseumFeather,
				MuseumCandle,
				MuseumUmbrella,
				MuseumHat,
				MuseumPumpkin,
				MuseumDeer,
				MuseumCabin,
				MuseumSail,
				MuseumBoatWheel
			};
		}

		public override void OnEnter()
		{
			base.OnEnter();

			// Cleared on entry so that text typed after returning uses its normal delays again.
			isLocationLeaved = false;

			// Plays the easel's second animation when CheckFlagOnce returns true for the Drawing
			// flag, given whether the drawing puzzle location is complete.
			if (CheckFlagOnce("Drawing", The.Game.Locations.B18_Museum_Drawing_PZ.IsComplete))
			{
				Frame["EaselAni"].Play("Easel02");
			}
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();

			// isCompassTaken is saved and guards this block, so CloseBookTask is queued only once,
			// on the first refresh after the compass is picked up.
			if (!isCompassTaken && Compass.IsTaken)
			{
				isCompassTaken = true;
				Workflow.Add(CloseBookTask());
			}
		}

		/// <summary>
		/// Acts only when UseDrawingArea is disabled, which UseDrawingAreaTouch does before calling
		/// this. It plays the door animation to its end and then enables the safe exit.
		/// </summary>
		IEnumerator<object> CheckSafe()
		{
			if (!UseDrawingArea.Enabled)
			{
				yield return Frame["DoorAni"].Play("Act");
				Enable(ExitToSafe);
			}
		}

		/// <summary>
		/// Fades every sketchbook tool and RagBull from 0 to 1 over 0.5 through a per-frame
		/// handler, then plays the background's Objects animation. It runs as its own workflow task
		/// alongside the page-one animation.
		/// </summary>
		IEnumerator<object> ShowBookToolsTask()
		{
			isBookToolsEnabled = true;

			float time = 0.5f;
			List<Tool> tools = GetSketchbookTools();

			UpdateHandler fadeInHandler = delta =>
			{
				time -= delta;

				// Opacity rises linearly with elapsed time. After 0.2 has passed, time is 0.3 and
				// opacity is 1 - 0.3 / 0.5 = 0.4; the clamp holds the last frame, where time has
				// dropped below zero, at 1.
				float opacity = Mathf.Clamp(1f - time / 0.5f, 0f, 1f);
				tools.ForEach(tool => tool.Opacity = opacity);
				Frame["RagBull"].Opacity = opacity;
			};
			Frame.Updated += fadeInHandler;

			// Yields each frame until the handler has used up the time; the handler is then
			// removed so it stops setting opacity.
			while (time > 0)
			{
				yield return 0;
			}

			Frame.Updated -= fadeInHandler;
			yield return Frame["BG"].Play("Objects");
		}

		[TouchHandler(Ids.UseDrawingArea)]
		IEnumerator<object> UseDrawingAreaTouch(Area area)
		{
			// Disabled before the animation; CheckSafe relies on this area being disabled.
			Disable(area);
			yield return Frame["DrawingAni"].Play("Start");
			yield return CheckSafe();
		}

		[TouchHandler(Ids.TakeSketchbookArea)]
		IEnumerator<object> TakeSketchbookAreaTouch(Area area)
		{
			Disable(area);

			// The state becomes 1 first; then the exits and the drawing area are saved and
			// disabled before the book appears.
			SketchBookState = 1;
			SetAreasStateForBookShow();

			yield return ShowBookAndOpenPage01Task();

			yield return 0;
		}

		/// <summary>
		/// Enables BookSafeArea. For each stone from GetBookRelatedStones, it records the current
		/// enabled state under the stone's Id and then disables the stone. Running it again
		/// overwrites the entries, so only the latest record is restored.
		/// </summary>
		private void SetAreasStateForBookShow()
		{
			Enable(BookSafeArea);

			var toBookRelated = GetBookRelatedStones();
			foreach (var item in toBookRelated)
			{
				//logically that array can't contain duplicated keys
				areaForBookStates[item.Id] = item.Enabled;
				Disable(item);
			}
		}

		/// <summary>
		/// Reverses SetAreasStateForBookShow: it disables BookSafeArea and enables only the stones
		/// recorded as enabled, leaving stones recorded as disabled untouched.
		/// </summary>
		private void SetAreasStateForBookHide()
		{
			Disable(BookSafeArea);

			var toBookRelated = GetBookRelatedStones();
			foreach (var item in toBookRelated)
			{
				if (areaForBookStates[item.Id])
				{
					Enable(item);
				}
			}
		}

		/// <summary>
		/// The six stones the open book covers: the five exits other than ExitBack, plus the
		/// drawing area.
		/// </summary>
		private List<Stone> GetBookRelatedStones()
		{
			var toBookRelated = new List<Stone>
			{
				ExitToRussianCorner,
				ExitToSpanishCorner,
				ExitToSafe,
				ExitToCabinet,
				ExitToDrawing,
				UseDrawingArea
			};
			return toBookRelated;
		}

		/// <summary>
		/// Enables OpenBookArea and waits until a mouse press over the Page01TextAni widget, or
		/// autoplay, sets the timer to 1.5; nothing else changes the timer, so it works as a flag.
		/// In autoplay it then reports a click on OpenBookArea to the scenario. Finally it disables
		/// the area.
		/// </summary>
		IEnumerator<object> WaitForClickToTurnPage()
		{
			float timer = 0;
			UpdateHandler clickHandler = delta =>
			{
				if (Frame["Page01TextAni"].Input.WasMousePressed(0) && Frame["Page01TextAni"].IsMouseOver() ||
				    Scenario.IsAutoPlayModeOn)
					timer = 1.5f;
			};

			Enable(OpenBookArea);
			Frame.Updated += clickHandler;

			while (timer < 1.5f)
			{
				yield return 0;
			}

			Frame.Updated -= clickHandler;

			if (Scenario.IsAutoPlayModeOn)
			{
				The.Game.Scenario.MakeStepClick(OpenBookArea);
			}

			Disable(OpenBookArea);
		}

		/// <summary>
		/// A voiceover is any playing, non-looping Audio under the SketchBook node whose sample
		/// path contains Voiceover, so looping sounds never count. The page tasks, Update and
		/// CloseBookTask all wait on this test.
		/// </summary>
		bool IsVoiceoverPlaying()
		{
			bool result = false;
			foreach (var audio in Frame["SketchBook"].Descendants<Audio>())
			{
				bool isVoiceover = audio.Sample != null && audio.Sample.Path.Contains("Voiceover");
				if (isVoiceover && audio.IsPlaying() && audio.Looping == false)
				{
					result = true;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Stops every audio that IsVoiceoverPlaying would count, not only the first one.
		/// </summary>
		void StopPlayingVoiceover()
		{
			foreach (var audio in Frame["SketchBook"].Descendants<Audio>())
			{
				bool isVoiceover = audio.Sample != null && audio.Sample.Path.Contains("Voiceover");
				if (isVoiceover && audio.IsPlaying() && audio.Looping == false)
				{
					audio.Stop();
				}
			}
		}

		/// <summary>
		/// Types the localized, pre-wrapped text into the widget's Text child, one character per
		/// delay. A first part enables RightPageArea and can be cut short by rightPageClicked. A
		/// second part disables the area, always types to the end, and is appended after whatever
		/// the first part left.
		/// </summary>
		IEnumerator<object> AnimatePageText(Widget pageWidget, string text, bool isFirstPart, float delay)
		{
			wereFirstTextPartSkipped = false;

			var pageText = (SimpleText) pageWidget["Text"];
			pageText.Color = Color4.Black;
			pageText.OverflowMode = TextOverflowMode.Ellipsis;
			string locText = PreprocessText(text.Localize(), pageText);

			int fullTextLength = locText.Length;
			int charIndex = 0;

			if (isFirstPart)
			{
				Enable(RightPageArea);
				isSecondTextPartWriting = false;
			}
			else
			{
				Disable(RightPageArea);
				isSecondTextPartWriting = true;
			}

			// The loop ends when the text runs out or, for a first part only, on a right-page
			// click. Once the location has been left, the delay is skipped, so the rest of the
			// text is added without yielding.
			while (!((rightPageClicked) && (isFirstPart)) && (charIndex < fullTextLength))
			{
				pageText.Text += locText[charIndex++];
				if (!isLocationLeaved)
				{
					yield return delay;
				}
			}

			if (isFirstPart)
			{
				// For a first part, the full text is set again, which covers both the skipped and
				// the fully typed case; the newline separates it from the second part typed later.
				pageText.Text = locText;
				pageText.Text += '\n';
				wereFirstTextPartSkipped = true;
			}

			// Clearing both flags here means a click or a leave affects only the text being typed
			// at that moment.
			rightPageClicked = false;
			isLocationLeaved = false;
		}

		/// <summary>
		/// Word-wraps text for textControl by inserting a newline wherever the next word would make
		/// the measured line wider than the control. A space that starts the text, or that follows
		/// another space, is kept inside the next word instead of ending a word.
		/// </summary>
		string PreprocessText(string text, SimpleText textControl)
		{
			text = text + ' ';    // add final space to correct process of last word

			string result = "";
			string lineBuf = "";
			string wordBuf = "";

			float maxLineWidth = textControl.Width;

			for (int idx = 0; idx < text.Length; ++idx)
			{
				char ch = text[idx];

				if (ch != ' ')
				{
					wordBuf += ch;
				}
				else
				{
					bool isMultiSpace = false;
					if (idx == 0)
					{
						isMultiSpace = true;
					}
					else
					{
						if (text[idx - 1] == ' ')
						{
							isMultiSpace = true;
						}
					}

					if (isMultiSpace)
					{
						wordBuf += ch;
					}
					else
					{
						lineBuf += wordBuf + ' ';
						// Example for a control that fits 'ab ' but not 'ab cd ', with text 'ab cd
						// ': at the first space, result becomes 'ab '. At the added final space,
						// lineBuf 'ab cd ' is too wide, so lineBuf restarts as 'cd ' and result
						// becomes 'ab \ncd '. A word wider than the control on its own still gets
						// a newline placed before it.
						if (textControl.MeasureTextLine(lineBuf).X > maxLineWidth)
						{
							lineBuf = wordBuf + ' ';
							result += '\n';
						}

						result += wordBuf + ' ';
						wordBuf = "";
					}
				}
			}

			// The result keeps a trailing space after its last word.
			return result;
		}

		/// <summary>
		/// Starts the animation and waits while it runs, but stops waiting as soon as the location
		/// has been left, so the page tasks carry on.
		/// </summary>
		IEnumerator<object> WaitForLeftPageAnimation(Widget widget, string animationStartName)
		{
			widget.Play(animationStartName);

			while (widget.IsRunning && isLocationLeaved == false)
			{
				yield return 0;
			}
		}

		/// <summary>
		/// The page-one path: show the book, wait for a click, open it, and wait again. Then start
		/// the tools fade as a separate task, play page one, enable its stones, run the sketchbook
		/// tutorial and type the first text part.
		/// </summary>
		IEnumerator<object> ShowBookAndOpenPage01Task()
		{
			Frame["SketchbookAni"].Play("Take");
			yield return Frame["SketchBook"].Play("ShowBook");

			yield return WaitForClickToTurnPage();
			yield return Frame["SketchBook"].Play("OpenPage");

			yield return WaitForClickToTurnPage();
			Workflow.Add(ShowBookToolsTask());
			yield return Frame["SketchBook"].Play("Page01");
			EnablePage01Stones();
			rightPageClicked = false;
			The.Game.Tutorial.Run(this, TutorialType.IrvingSketchBook);
			Frame["SketchBook"]["Page01TextAni"].Play("Start");
			yield return AnimatePageText(Frame["Page01TextAni"], "[155]str1", true, 0.047f);
			werePage1FirstPartWritten = true;
		}

		/// <summary>
		/// Page one: three drop areas and their three tools.
		/// </summary>
		private void EnablePage01Stones()
		{
			Enable(new[] {UseLampArea, UseSneakerArea, UseGunArea});
			Enable(new []{MuseumLamp, MuseumSneaker, MuseumGun});
		}
		
		/// <summary>
		/// Each page-one handler disables its own area, plays the PuzzleRight sound and the
		/// object's animation, then calls CheckPage01.
		/// </summary>
		[TouchHandler(Ids.UseLampArea)]
		IEnumerator<object> UseLampAreaTouch(Area area)
		{
			Disable(area);
			The.SoundManager.PlaySound("PuzzleRight",false,null,0,50);

			yield return Frame["SketchBook"]["LampAni"].Play("Start");

			yield return CheckPage01();
		}

		[TouchHandler(Ids.UseGunArea)]
		IEnumerator<object> UseGunAreaTouch(Area area)
		{
			Disable(area);
			The.SoundManager.PlaySound("PuzzleRight",false,null,0,50);

			yield return Frame["SketchBook"]["GunAni"].Play("Start");

			yield return CheckPage01();
		}

		[TouchHandler(Ids.UseSneakerArea)]
		IEnumerator<object> UseSneakerAreaTouch(Area area)
		{
			Disable(area);
			The.SoundManager.PlaySound("PuzzleRight",false,null,0,50);

			yield return Frame["SketchBook"]["SneakerAni"].Play("Start");

			yield return CheckPage01();
		}

		/// <summary>
		/// Moves on only when all three page-one tools are taken and all three areas are disabled;
		/// calls made before the last placement return without doing anything. It waits for the
		/// first text part and its voiceover, locks ExitBack during the left page animation, and
		/// then types the second part.
		/// </summary>
		IEnumerator<object> CheckPage01()
		{
			bool isAllTaken = MuseumGun.IsTaken && MuseumLamp.IsTaken && MuseumSneaker.IsTaken;
			bool isAllDisabled = !UseLampArea.Enabled && !UseSneakerArea.Enabled && !UseGunArea.Enabled;

			if (isAllTaken && isAllDisabled)
			{
				HintControl.IsHintsOff = true;
				// Placements can finish before the first text part does, so this waits for it.
				while (!werePage1FirstPartWritten)
				{
					yield return 0;
				}

				while (IsVoiceoverPlaying())
				{
					yield return 0;
				}

				isExitAllowed = false;

				yield return WaitForLeftPageAnimation(Frame["SketchBook"]["Page_01Ani"]["PageAni"], "Start");
				
				
				// Not awaited, so this animation runs while the text is typed.
				Frame["SketchBook"]["Page01TextAni"].Play("Continue");
				isExitAllowed = true;
				yield return AnimatePageText(Frame["Page01TextAni"], "[541]str2", false, 0.047f); 
				while (IsVoiceoverPlaying())
				{
					yield return 0;
				}
				HintControl.IsHintsOff = false;
				yield return WaitForClickToTurnPage();
				yield return ShowPage02Task();
			}
		}

		/// <summary>
		/// Page two opens the same way as page one, with a faster typing delay of 0.032.
		/// </summary>
		IEnumerator<object> ShowPage02Task()
		{
			yield return Frame["SketchBook"].Play("Page02");
			EnablePage02Stones();
			rightPageClicked = false;
			Frame["SketchBook"]["Page02TextAni"].Play("Start");
			yield return AnimatePageText(Frame["Page02TextAni"], "[156]str3", true, 0.032f); 
			werePage2FirstPartWritten = true;
		}

		private void EnablePage02Stones()
		{
			Enable(Page02Area_01);
			Enable(Page02Area_02);
			Enable(Page02Area_03);

			Enable(new []{MuseumSign, MuseumPegs, MuseumArrow});
		}
		
		/// <summary>
		/// Page-two handlers count placements in page02_TakenSum instead of testing the tools, and
		/// go to CheckPage02 once the count reaches 3.
		/// </summary>
		[TouchHandler(Ids.Page02Area_01)]
		IEnumerator<object> Page02Area_01Touch(Area area)
		{
			Disable(area);
			page02_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["BoltAni"].Play("Start");

			if (page02_TakenSum >= 3)
			{
				yield return CheckPage02();
			}
		}

		[TouchHandler(Ids.Page02Area_02)]
		IEnumerator<object> Page02Area_02Touch(Area area)
		{
			Disable(area);
			page02_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["PegsAni"].Play("Start");

			if (page02_TakenSum >= 3)
			{
				yield return CheckPage02();
			}
		}

		[TouchHandler(Ids.Page02Area_03)]
		IEnumerator<object> Page02Area_03Touch(Area area)
		{
			Disable(area);
			page02_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["PlateAni"].Play("Start");

			if (page02_TakenSum >= 3)
			{
				yield return CheckPage02();
			}
		}

		/// <summary>
		/// Follows the same sequence as the second half of CheckPage01, except that hints are
		/// switched off only after the waits. It ends by opening page three.
		/// </summary>
		IEnumerator<object> CheckPage02()
		{
			while (!werePage2FirstPartWritten)
			{
				yield return 0;
			}
			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}
			HintControl.IsHintsOff = true;
			isExitAllowed = false;
			
			yield return WaitForLeftPageAnimation(Frame["SketchBook"]["Page_02Ani"]["PageAni"], "Start");
			
			Frame["SketchBook"]["Page02TextAni"].Play("Continue");
			isExitAllowed = true;
			yield return AnimatePageText(Frame["Page02TextAni"], "[542]str4", false, 0.030f);

			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}

			HintControl.IsHintsOff = false;
			
			yield return WaitForClickToTurnPage();
			yield return ShowPage03Task();
		}

		/// <summary>
		/// Page three sets no written flag; its second text part is typed later by ShowPage04Task.
		/// </summary>
		IEnumerator<object> ShowPage03Task()
		{
			yield return Frame["SketchBook"].Play("Page03");
			EnablePage03Stones();
			rightPageClicked = false;
			Frame["SketchBook"]["Page03TextAni"].Play("Start");
			yield return AnimatePageText(Frame["Page03TextAni"], "[157]str5", true, 0.040f); 
		}

		/// <summary>
		/// Page three has three steps in the same left-page widget: feather and candle, then
		/// umbrella and hat, then the boat areas.
		/// </summary>
		private void EnablePage03Stones()
		{
			Enable(UseFeatherArea);
			Enable(UseCandleArea);

			Enable(new []{MuseumFeather, MuseumCandle});
		}
		
		[TouchHandler(Ids.UseFeatherArea)]
		IEnumerator<object> UseFeatherAreaTouch(Area area)
		{
			Disable(area);
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);
			// Also hides the FeatherSlot node, which only this handler does.
			Frame["FeatherSlot"].Visible = false;

			yield return Frame["SketchBook"]["FeatherAni"].Play("Start");

			yield return CheckPage03();
		}

		[TouchHandler(Ids.UseCandleArea)]
		IEnumerator<object> UseCandleAreaTouch(Area area)
		{
			Disable(area);

			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["CandleAni"].Play("Start");

			yield return CheckPage03();
		}

		/// <summary>
		/// Requires both tools taken and both areas disabled. It then plays the Letter step of the
		/// page's location animation with ExitBack locked and hints off, and enables the umbrella
		/// and hat step.
		/// </summary>
		IEnumerator<object> CheckPage03()
		{
			bool isAllTaken = MuseumFeather.IsTaken && MuseumCandle.IsTaken;
			bool isAllDisabled = !UseFeatherArea.Enabled && !UseCandleArea.Enabled;

			if (isAllTaken && isAllDisabled)
			{
				HintControl.IsHintsOff = true;
				isExitAllowed = false;
				yield return WaitForLeftPageAnimation(Frame["SketchBook"]["Page_03Ani"]["LocationAni"], "Letter");
				isExitAllowed = true;
				HintControl.IsHintsOff = false;
				EnablePage03_2Stones();
			}
		}

		private void EnablePage03_2Stones()
		{
			Enable(UseUmbrellaArea);
			Enable(UseHatArea);

			Enable(new []{MuseumUmbrella, MuseumHat});
		}

		[TouchHandler(Ids.UseUmbrellaArea)]
		IEnumerator<object> UseUmbrellaAreaTouch(Area area)
		{
			Disable(area);
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["UmbrellaAni"].Play("Start");

			yield return CheckPage03_2();
		}

		[TouchHandler(Ids.UseHatArea)]
		IEnumerator<object> UseHatAreaTouch(Area area)
		{
			Disable(area);
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["HatAni"].Play("Start");

			yield return CheckPage03_2();
		}

		/// <summary>
		/// The same test for the umbrella and hat; when both are placed, it moves on to the Away
		/// step.
		/// </summary>
		IEnumerator<object> CheckPage03_2()
		{
			bool isAllTaken = MuseumUmbrella.IsTaken && MuseumHat.IsTaken;
			bool isAllDisabled = !UseUmbrellaArea.Enabled && !UseHatArea.Enabled;

			if (isAllTaken && isAllDisabled)
			{
				yield return ShowPage03_3Task();
			}
		}

		/// <summary>
		/// Plays the Away step with ExitBack locked and hints off, then enables the boat step.
		/// </summary>
		IEnumerator<object> ShowPage03_3Task()
		{
			HintControl.IsHintsOff = true;
			isExitAllowed = false;
			yield return WaitForLeftPageAnimation(Frame["SketchBook"]["Page_03Ani"]["LocationAni"], "Away");
			isExitAllowed = true;
			HintControl.IsHintsOff = false;
			EnablePage03_3Stones();
		}

		private void EnablePage03_3Stones()
		{
			Enable(BoatArea_01);
			Enable(BoatArea_02);

			Enable(new []{MuseumBoatWheel, MuseumSail});
		}

		/// <summary>
		/// The boat handlers also receive the tool but count placements in page03_3_TakenSum; two
		/// placements lead to ShowPage04Task.
		/// </summary>
		[TouchHandler(Ids.BoatArea_01)]
		IEnumerator<object> BoatArea_01Touch(Area area, Tool tool)
		{
			Disable(area);
			page03_3_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["SailAni"].Play("Start");

			if (page03_3_TakenSum >= 2)
			{
				yield return ShowPage04Task();
			}
		}

		[TouchHandler(Ids.BoatArea_02)]
		IEnumerator<object> BoatArea_02Touch(Area area, Tool tool)
		{
			Disable(area);
			page03_3_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["WheelAni"].Play("Start");

			if (page03_3_TakenSum >= 2)
			{
				yield return ShowPage04Task();
			}
		}

		/// <summary>
		/// Plays the Ship step, then finishes page three: it waits for any voiceover, types the
		/// second text part, and waits for that voiceover and a click. It then opens page four and
		/// types its first part. ExitBack is locked only during the Ship step.
		/// </summary>
		IEnumerator<object> ShowPage04Task()
		{
			HintControl.IsHintsOff = true;
			isExitAllowed = false;
			yield return WaitForLeftPageAnimation(Frame["SketchBook"]["Page_03Ani"]["LocationAni"], "Ship");
			isExitAllowed = true;
			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}
			Frame["SketchBook"]["Page03TextAni"].Play("Continue");
			yield return AnimatePageText(Frame["Page03TextAni"], "[543]str6", false, 0.03f);

			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}

			HintControl.IsHintsOff = false;
			
			yield return WaitForClickToTurnPage();
			yield return Frame["SketchBook"].Play("Page04");
			EnablePage04Stones();
			rightPageClicked = false;
			Frame["SketchBook"]["Page04TextAni"].Play("Start");
			yield return AnimatePageText(Frame["Page04TextAni"], "[158]str7", true, 0.045f); 
			werePage4FirstPartWritten = true;
		}

		/// <summary>
		/// Page four: three areas and the pumpkin, cabin and deer tools.
		/// </summary>
		private void EnablePage04Stones()
		{
			Enable(Page04Area_01);
			Enable(Page04Area_02);
			Enable(Page04Area_03);

			Enable(new []{MuseumPumpkin, MuseumCabin, MuseumDeer});
		}

		/// <summary>
		/// Page-four handlers count in page04_TakenSum; the third placement leads to
		/// ShowCompassPageTask.
		/// </summary>
		[TouchHandler(Ids.Page04Area_01)]
		IEnumerator<object> Page04Area_01Touch(Area area)
		{
			Disable(area);
			page04_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["PumpkinAni"].Play("Start");

			if (page04_TakenSum >= 3)
			{
				yield return ShowCompassPageTask();
			}
		}

		[TouchHandler(Ids.Page04Area_02)]
		IEnumerator<object> Page04Area_02Touch(Area area)
		{
			Disable(area);
			page04_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["RoofAni"].Play("Start");

			if (page04_TakenSum >= 3)
			{
				yield return ShowCompassPageTask();
			}
		}

		[TouchHandler(Ids.Page04Area_03)]
		IEnumerator<object> Page04Area_03Touch(Area area)
		{
			Disable(area);
			page04_TakenSum++;
			The.SoundManager.PlaySound("PuzzleRight", false, null, 0, 50);

			yield return Frame["SketchBook"]["RamHeadAni"].Play("Start");

			if (page04_TakenSum >= 3)
			{
				yield return ShowCompassPageTask();
			}
		}

		/// <summary>
		/// Sets rightPageClicked so that a first text part being typed is completed at once. After
		/// a first part has finished, a further touch stops the playing voiceover and disables the
		/// area, and Update keeps it disabled while no voiceover plays.
		/// </summary>
		[TouchHandler(Ids.RightPageArea)]
		IEnumerator<object> RightPageAreaTouch(Area area)
		{
			rightPageClicked = true;

			if (wereFirstTextPartSkipped)
			{
				StopPlayingVoiceover();
				Disable(area);
			}
			
			yield return 0;
		}

		/// <summary>
		/// Hints go off before the waits. ExitBack stays locked through the page animation, the
		/// second text part and its voiceover, whereas earlier pages release it before typing.
		/// After a click, the compass page appears, the compass is enabled, and its text is typed
		/// as a second part so it cannot be cut short.
		/// </summary>
		IEnumerator<object> ShowCompassPageTask()
		{
			HintControl.IsHintsOff = true;
			while (!werePage4FirstPartWritten)
			{
				yield return 0;
			}
			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}
			isExitAllowed = false;

			// Both animations start without being awaited and run while the text is typed.
			Frame["SketchBook"]["Page_04Ani"]["Page_04"].Play("Start");
			Frame["SketchBook"]["Page04TextAni"].Play("Continue");
			yield return AnimatePageText(Frame["Page04TextAni"], "[544]str8", false, 0.047f); 
			
			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}
			isExitAllowed = true;
			HintControl.IsHintsOff = false;
			
			yield return WaitForClickToTurnPage();
			yield return Frame["SketchBook"].Play("Compas");
			Enable(Compass);
			Disable(RightPageArea);
			Frame["SketchBook"]["PageCompass"].Play("Start");
			yield return AnimatePageText(Frame["PageCompass"], "[159]str9", false, 0.047f); 
		}

		/// <summary>
		/// Runs from OnStateRefresh after the compass is taken. It waits for the voiceover, pauses
		/// 1.5, hides the compass page text, closes and hides the book, restores the areas saved
		/// when the book was taken, and speaks the line.
		/// </summary>
		IEnumerator<object> CloseBookTask()
		{
			while (IsVoiceoverPlaying())
			{
				yield return 0;
			}

			yield return 1.5f;
			Frame["PageCompass"]["Text"].Visible = false;
			yield return Frame["SketchBook"].Play("CloseBook");

			yield return Frame["SketchBook"].Play("HideBook");
			Frame["SketchBook"].Visible = false;
			SetAreasStateForBookHide();
			Say(Voiceover.B17_TheWritersHaveLeftForSleepy, "[138]The writers have left for Sleepy Hollow! I need to repair the boat.");
			// Waits while BBT.IsActive() is true. Only then does the state become 2, which ends
			// Update's gating of ExitBack; ExitBack is also enabled directly, and the goals are
			// updated.
			while (The.GameScreen.BBT.IsActive())
			{
				yield return 0;
			}

			SketchBookState = 2;

			Enable(ExitBack);
			The.Game.Goals.SetCompleted(Goal.InvestigateIrvingDestination);
			The.Game.Goals.Set(Goal.SailToSleepyHollow);
		}

		/// <summary>
		/// Gives every sketchbook drop area the same WrongToolUseBBTText and the drawing area its
		/// own.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();

			Page04Area_01.WrongToolUseBBTText = "[81]I need to find missing items.";
			Page04Area_02.WrongToolUseBBTText = "[81]I need to find missing items.";
			Page04Area_03.WrongToolUseBBTText = "[81]I need to find missing items.";
			BoatArea_01.WrongToolUseBBTText = "[81]I need to find missing items.";
			BoatArea_02.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseFeatherArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseCandleArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseUmbrellaArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseHatArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			Page02Area_01.WrongToolUseBBTText = "[81]I need to find missing items.";
			Page02Area_02.WrongToolUseBBTText = "[81]I need to find missing items.";
			Page02Area_03.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseGunArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseLampArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseSneakerArea.WrongToolUseBBTText = "[81]I need to find missing items.";
			UseDrawingArea.WrongToolUseBBTText = "[82]The picture is missing.";
		}
	}
}
