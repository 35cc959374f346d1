/*
 * A colouring puzzle: the player drops chalk tools onto seventeen painting areas, and each touch
 * fades that area's sub-layer image towards the chalk's colour over several frames. Initialize
 * sets every area to white and hidden, then pre-paints five areas and shows hints on four. OnEnter
 * hooks skip and reset into the puzzle plugin, shows the journal page once the river closeup has
 * been visited, and may start the puzzle. Touches run FillPart as Workflow tasks, and each fill
 * ends in CheckWin. When every colour matches, WinTask fades the picture out and enables the
 * Drawing tool. previousTouchedAreaId, waitingTouches and isSkipping keep overlapping tasks in
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B18_Museum_Drawing_PZ : Location
	{
		/// <summary>
		/// Hint opacity lost per unit of delta, so a hint at opacity 1 is gone once the deltas add
		/// up to 0.2.
		/// </summary>
		private const float hideHintSpeed = 5f;

		/// <summary>
		/// Fade rate for the finished DrawingPuzzle image: from opacity 1 it takes deltas totalling
		/// about 0.67.
		/// </summary>
		private const float drawingHideSpeed = 1.5f;

		/// <summary>
		/// Growth of the mix factor per unit of delta, so one colour change finishes after deltas
		/// totalling 0.2.
		/// </summary>
		private const float colorMixSpeed = 5f;

		/// <summary>
		/// Not serialized; ShowJournalPage creates it on first use and attaches it to this
		/// location's Frame.
		/// </summary>
		private Frame journalPageFrame;

		[ProtoMember(103)]
		private Dictionary<string, Color4> chalksColors = new Dictionary<string, Color4>();

		/// <summary>
		/// Each id must be a colour name, two digits and "Area". The code strips 4 characters to
		/// get the animation node and 6 to get the colour, so "Lilac03Area" gives "Lilac03" and
		/// "Lilac".
		/// </summary>
		[ProtoMember(104)]
		private string[] allAreas = new string[]
		{
			"Blue01Area",
			"Blue02Area",
			"Blue03Area",
			"Blue04Area",
			"Brown01Area",
			"Brown02Area",
			"Green01Area",
			"Lilac01Area",
			"Lilac02Area",
			"Lilac03Area",
			"Lilac04Area",
			"Red01Area",
			"Red02Area",
			"Yellow01Area",
			"Yellow02Area",
			"Yellow03Area",
			"Yellow04Area"
		};

		/// <summary>
		/// These areas are painted in their correct colour on setup and again after a reset, so the
		/// player never has to touch them.
		/// </summary>
		[ProtoMember(105)]
		private string[] alreadyPaintedAreas = new string[]
		{
			"Yellow04Area",
			"Red01Area",
			"Red02Area",
			"Brown02Area",
			"Blue02Area"
		};

		/// <summary>
		/// These areas start with a visible hint overlay at full opacity, which FillPart fades out.
		/// </summary>
		[ProtoMember(106)]
		private string[] hintedAreas = new string[]
		{
			"Blue01Area",
			"Blue03Area",
			"Brown01Area",
			"Green01Area"
		};

		/// <summary>
		/// Set only near the end of WinTask, after the name animations; ResetPuzzleTask clears it.
		/// </summary>
		[ProtoMember(101)]
		public bool IsComplete;

		/// <summary>
		/// While set, touches are swallowed, reset requests are ignored and FillPart leaves the
		/// cursor alone.
		/// </summary>
		[ProtoMember(102)]
		private bool isSkipping;

		/// <summary>
		/// Used by PartTouch to tell whether a touch repeats the last area.
		/// </summary>
		[ProtoMember(107)]
		private string previousTouchedAreaId;

		[ProtoMember(108)]
		private bool isPuzzleStarted;

		/// <summary>
		/// Records whether Hide must be played when the player leaves.
		/// </summary>
		[ProtoMember(109)]
		private bool wereJournalPageShowed;

		/// <summary>
		/// Not serialized; counts PartTouch tasks parked in their wait loop so the
		/// Workflow.TaskCount checks can leave them out.
		/// </summary>
		private int waitingTouches;

		public static class Ids
		{
			public const string Id = "B18_Museum_Drawing_PZ";

			public const string NoInfoArea = "NoInfoArea";

			public const string ChalksStandArea = "ChalksStandArea";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string ChalksSafeArea = "ChalksSafeArea";

			public const string Drawing = "Drawing";

			public const string YellowChalk = "YellowChalk";

			public const string GreenChalk = "GreenChalk";

			public const string BrownChalk = "BrownChalk";

			public const string RedChalk = "RedChalk";

			public const string BlueChalk = "BlueChalk";

			public const string LilacChalk = "LilacChalk";

			public const string Yellow02Area = "Yellow02Area";

			public const string Yellow04Area = "Yellow04Area";

			public const string Lilac04Area = "Lilac04Area";

			public const string Yellow03Area = "Yellow03Area";

			public const string Red02Area = "Red02Area";

			public const string Lilac01Area = "Lilac01Area";

			public const string Lilac02Area = "Lilac02Area";

			public const string Lilac03Area = "Lilac03Area";

			public const string Blue04Area = "Blue04Area";

			public const string Green01Area = "Green01Area";

			public const string Yellow01Area = "Yellow01Area";

			public const string Blue01Area = "Blue01Area";

			public const string Blue02Area = "Blue02Area";

			public const string Blue03Area = "Blue03Area";

			public const string Red01Area = "Red01Area";

			public const string Brown01Area = "Brown01Area";

			public const string Brown02Area = "Brown02Area";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B18_Museum_Drawing_PZ/B18_Museum_Drawing_PZ.scene";
		}

		/// <summary>
		/// Like the accessors that follow, it looks the node up by id and casts with "as", so a
		/// missing node or one of another type gives null.
		/// </summary>
		private Area NoInfoArea
		{
			get
			{
				return this["NoInfoArea"] as Area;
			}
		}

		private Area ChalksStandArea
		{
			get
			{
				return this["ChalksStandArea"] as Area;
			}
		}

		private Area CloseButtonArea
		{
			get
			{
				return this["CloseButtonArea"] as Area;
			}
		}

		private Area ChalksSafeArea
		{
			get
			{
				return this["ChalksSafeArea"] as Area;
			}
		}

		private Tool Drawing
		{
			get
			{
				return this["Drawing"] as Tool;
			}
		}

		private Tool YellowChalk
		{
			get
			{
				return this["YellowChalk"] as Tool;
			}
		}

		private Tool GreenChalk
		{
			get
			{
				return this["GreenChalk"] as Tool;
			}
		}

		private Tool BrownChalk
		{
			get
			{
				return this["BrownChalk"] as Tool;
			}
		}

		private Tool RedChalk
		{
			get
			{
				return this["RedChalk"] as Tool;
			}
		}

		private Tool BlueChalk
		{
			get
			{
				return this["BlueChalk"] as Tool;
			}
		}

		private Tool LilacChalk
		{
			get
			{
				return this["LilacChalk"] as Tool;
			}
		}

		private Area Yellow02Area
		{
			get
			{
				return this["Yellow02Area"] as Area;
			}
		}

		private Area Yellow04Area
		{
			get
			{
				return this["Yellow04Area"] as Area;
			}
		}

		private Area Lilac04Area
		{
			get
			{
				return this["Lilac04Area"] as Area;
			}
		}

		private Area Yellow03Area
		{
			get
			{
				return this["Yellow03Area"] as Area;
			}
		}

		private Area Red02Area
		{
			get
			{
				return this["Red02Area"] as Area;
			}
		}

		private Area Lilac01Area
		{
			get
			{
				return this["Lilac01Area"] as Area;
			}
		}

		private Area Lilac02Area
		{
			get
			{
				return this["Lilac02Area"] as Area;
			}
		}

		private Area Lilac03Area
		{
			get
			{
				return this["Lilac03Area"] as Area;
			}
		}

		private Area Blue04Area
		{
			get
			{
				return this["Blue04Area"] as Area;
			}
		}

		private Area Green01Area
		{
			get
			{
				return this["Green01Area"] as Area;
			}
		}

		private Area Yellow01Area
		{
			get
			{
				return this["Yellow01Area"] as Area;
			}
		}

		private Area Blue01Area
		{
			get
			{
				return this["Blue01Area"] as Area;
			}
		}

		private Area Blue02Area
		{
			get
			{
				return this["Blue02Area"] as Area;
			}
		}

		private Area Blue03Area
		{
			get
			{
				return this["Blue03Area"] as Area;
			}
		}

		private Area Red01Area
		{
			get
			{
				return this["Red01Area"] as Area;
			}
		}

		private Area Brown01Area
		{
			get
			{
				return this["Brown01Area"] as Area;
			}
		}

		private Area Brown02Area
		{
			get
			{
				return this["Brown02Area"] as Area;
			}
		}

		private Area CU
		{
			get
			{
				return this["CU"] as Area;
			}
		}

		private ExitArea Exit
		{
			get
			{
				return this["Exit"] as ExitArea;
			}
		}

		public override void Initialize()
		{
			base.Initialize();

			var closeupPlugin = new CloseupPlugin();
			// Drawing is named as the closeup's completion requirement, and Drawing stays disabled
			// until WinTask enables it.
			closeupPlugin.AddCompletionRequirements(new [] { Ids.Drawing });
			AddPlugin(closeupPlugin);

			AddPlugin(new PuzzlePlugin
			{
				Description = "[139]Colorize the painting using chalks. Check your journal for reference."
			});

			Disable(Drawing);

			Disable(NoInfoArea);

			// At mix factor 1, MixColors returns these exact bytes, which is why CheckWin can
			// compare colours with Equals.
			chalksColors["Yellow"] = new Color4(255, 223, 95, 255);
			chalksColors["Green"] = new Color4(35, 141, 35, 255);
			chalksColors["Brown"] = new Color4(95, 63, 31, 255);
			chalksColors["Red"] = new Color4(234, 40, 40, 255);
			chalksColors["Blue"] = new Color4(48, 116, 200, 255);
			chalksColors["Lilac"] = new Color4(255, 0, 255, 255);

			foreach (string areaId in allAreas)
			{
				Area area = this[areaId] as Area;
				// Every area accepts every chalk, so a wrong colour can be applied and later
				// painted over.
				area.RequiredToolsString = "BlueChalk,BrownChalk,GreenChalk,LilacChalk,RedChalk,YellowChalk";
				string aniName = areaId.Substring(0, areaId.Length - 4);
				// White marks an area as unpainted; no chalk uses it, so CheckWin fails until the
				// area is painted.
				Frame[aniName]["SubLayerImage"].Color = Color4.White;
				Frame[aniName]["SubLayerImage"].Visible = false;
			}

			SetupAlreadyPaintedPartsAndHints();
		}

		public override void OnEnter()
		{
			base.OnEnter();

			// Skip and reset requests from the puzzle plugin go to SkipPuzzle and ResetPuzzle.
			GetPlugin<PuzzlePlugin>().SetHandlers(SkipPuzzle, ResetPuzzle, null);

			if (The.Game.Locations.B03d_River_View_CU.IsVisited)
			{
				ShowJournalPage();
			}

			// If the chalk stand is already disabled, its touch has played, so the puzzle start is
			// tried again on each entry.
			if (!isPuzzleStarted && !ChalksStandArea.Enabled)
			{
				TryStartPuzzle();
			}
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
            // Runs every frame, so the safe area only takes touches while a tool is on the cursor.
            ChalksSafeArea.Enabled = The.Game.Cursor.Tool != null;
		}

		public override void OnLeave()
		{
			base.OnLeave();

			HideJournalPage();
		}

		private void SetupAlreadyPaintedPartsAndHints()
		{
			foreach (string areaId in alreadyPaintedAreas)
			{
				string aniName = areaId.Substring(0, areaId.Length - 4);
				string colorFromAreaId = areaId.Substring(0, areaId.Length - 6);
				// Pre-painted areas get their own correct colour, so CheckWin counts them as
				// matching.
				Frame[aniName]["SubLayerImage"].Color = chalksColors[colorFromAreaId];
				Frame[aniName]["SubLayerImage"].Visible = true;
			}

			foreach (string areaId in hintedAreas)
			{
				string aniName = areaId.Substring(0, areaId.Length - 4);
				// Opacity goes back to 1 so a later fade starts from fully visible, even after a
				// reset.
				Frame[aniName]["Hint"].Opacity = 1f;

				Frame[aniName]["Hint"].Visible = true;
			}
		}

		private void DisableAllPartAreas()
		{
			foreach (string areaId in allAreas)
			{
				Area area = this[areaId] as Area;

				area.Enabled = false;
			}
		}

		/// <summary>
		/// The tool is dropped and chalks and areas are disabled before the task starts, so the
		/// player cannot start new fills during the skip.
		/// </summary>
		private void SkipPuzzle()
		{
			if (The.Game.Cursor.Tool != null)
			{
				GetPlugin<BehaviourPlugin>().DropTool();
			}

			Disable(YellowChalk, LilacChalk, BlueChalk, RedChalk, GreenChalk, BrownChalk);
			DisableAllPartAreas();

			Workflow.Add(SkipPuzzleTask());
		}

		/// <summary>
		/// Ignored during a skip so a reset cannot wipe colours the skip is filling in.
		/// </summary>
		private void ResetPuzzle()
		{
			if (!isSkipping)
			{
				Workflow.Add(ResetPuzzleTask());
			}
		}

		/// <summary>
		/// Compares each area's colour with the chalk colour named in its id and stops at the first
		/// mismatch. Because Equals includes alpha, only colours written through MixColors or the
		/// setup code can match.
		/// </summary>
		private void CheckWin()
		{
			bool isPuzzleComplete = true;
			foreach (string areaId in allAreas)
			{
				string colorFromAreaId = areaId.Substring(0, areaId.Length - 6);
				string aniName = areaId.Substring(0, areaId.Length - 4);
				Color4 expectedColor = chalksColors[colorFromAreaId];
				Color4 actualColor = Frame[aniName]["SubLayerImage"].Color;
				if (!expectedColor.Equals(actualColor))
				{
					isPuzzleComplete = false;
					break;
				}
			}

			if (isPuzzleComplete)
			{
				if (The.Game.Cursor.Tool != null)
				{
					GetPlugin<BehaviourPlugin>().DropTool();
				}

				Disable(YellowChalk, LilacChalk, BlueChalk, RedChalk, GreenChalk, BrownChalk);
				Workflow.Add(WinTask());
			}
		}

		/// <summary>
		/// Without a visit to the river closeup, NoInfoArea is enabled instead, and touching it
		/// shows a message about the missing reference.
		/// </summary>
		private void TryStartPuzzle()
		{
			if (The.Game.Locations.B03d_River_View_CU.IsVisited)
			{
				Disable(NoInfoArea);

				GetPlugin<PuzzlePlugin>().Start();
			}
			else
			{
				Enable(NoInfoArea);
			}
		}

		/// <summary>
		/// The frame is created only once; later calls replay its Show animations.
		/// </summary>
		private void ShowJournalPage()
		{
			if (journalPageFrame == null)
			{
				journalPageFrame = new Frame("Shell/JournalPage");
				journalPageFrame.AddToNode(Frame);
			}

			if (journalPageFrame != null)
			{
				journalPageFrame.Play("Show");
				journalPageFrame["@EntryB01_DrawPicture"].Play("Show");
				wereJournalPageShowed = true;
			}
		}

		private void HideJournalPage()
		{
			if (wereJournalPageShowed && journalPageFrame != null)
			{
				journalPageFrame.Play("Hide");
				wereJournalPageShowed = false;
			}
		}

		/// <summary>
		/// Linear interpolation per channel, with alpha fixed at 255 and truncation on the byte
		/// cast. White to Blue at factor 0.5 gives R 255+0.5*(48-255)=151.5→151, G 185.5→185, B
		/// 227.5→227.
		/// </summary>
		private Color4 MixColors(Color4 start, Color4 end, float factor)
		{
			Vector3 colorOne;
			colorOne.X = start.R;
			colorOne.Y = start.G;
			colorOne.Z = start.B;

			Vector3 colorTwo;
			colorTwo.X = end.R;
			colorTwo.Y = end.G;
			colorTwo.Z = end.B;

			Vector3 mixed = colorOne + factor * (colorTwo - colorOne);

			return new Color4((byte)mixed.X, (byte)mixed.Y, (byte)mixed.Z, 255);
		}

		/// <summary>
		/// Shows the fill animation on the area, then fades the sub-layer from its current colour
		/// to the chalk's colour and runs CheckWin. With a null tool it does nothing.
		/// </summary>
		private IEnumerator<object> FillPart(Area area, Tool tool)
		{
			if (tool != null)
			{
				if (!isSkipping)
				{
					Cursor.Want(CursorType.Invisible);
					Cursor.ApplyWantedCursor();
					The.Game.Cursor.Tool = tool;
				}

				string aniName = area.Id.Substring(0, area.Id.Length - 4);
				string areaColor = area.Id.Substring(0, area.Id.Length - 6);
				// Chalk ids end in "Chalk", so removing 5 characters gives the colour key, for
				// example "BlueChalk" → "Blue".
				string chalkColor = tool.Id.Substring(0, tool.Id.Length - 5);
				Color4 toolColor = chalksColors[chalkColor];
				Widget subLayerImage = Frame[aniName]["SubLayerImage"];

				// Lowers the hint opacity each frame and clamps it at 0, so the wait loops that
				// test Opacity > 0 end.
				UpdateHandler hideHint = delta =>
				{
					float hintOpacity = Frame[aniName]["Hint"].Opacity;
					hintOpacity -= hideHintSpeed * delta;
					if (hintOpacity < 0)
					{
						hintOpacity = 0;
					}
					Frame[aniName]["Hint"].Opacity = hintOpacity;
				};

				bool isHintVisible = false;
				// A wrong colour on a hinted area fades the hint only when the pointer is over the
				// hint; the mouse is captured just for that test.
				if (hintedAreas.Contains(area.Id) &&
				   !areaColor.Equals(chalkColor))
				{
					Frame[aniName]["Hint"].Input.CaptureMouse();
					if (Frame[aniName]["Hint"].IsMouseOver())
					{
						Frame.Updating += hideHint;
						isHintVisible = true;
					}
					Frame[aniName]["Hint"].Input.ReleaseMouse();
				}

				// Repainting with the same colour is skipped, unless a hint fade was just started;
				// in that case the fill runs so the handler is removed.
				if (!subLayerImage.Color.Equals(toolColor) || isHintVisible)
				{
					Frame[aniName]["BaseImage"].Color = toolColor;
					yield return Frame[aniName].Play("Act");

					if (isHintVisible)
					{
						while (Frame[aniName]["Hint"].Opacity > 0)
						{
							yield return 0;
						}
						Frame.Updating -= hideHint;
						Frame[aniName]["Hint"].Visible = false;
					}

					float colorMixFactor = 0f;
					// The start colour is captured once, so the fade runs from the colour at the
					// time of the touch and not from frames already changed.
					Color4 oldColor = subLayerImage.Color;
					Color4 newColor = toolColor;

					UpdateHandler mixColor = delta =>
					{
						colorMixFactor += delta * colorMixSpeed;

						if (colorMixFactor > 1)
						{
							colorMixFactor = 1;
						}

						Color4 newMix = MixColors(oldColor, newColor, colorMixFactor);
						subLayerImage.Color = newMix;
					};

					Frame.Updating += mixColor;
					// The handler clamps the factor to exactly 1, so the loop ends with the
					// sub-layer holding exactly the chalk's colour.
					while (colorMixFactor < 1)
					{
						yield return 0;
					}
					Frame.Updating -= mixColor;

					subLayerImage.Visible = true;

					// A correct colour on a hinted area whose hint was not already fading fades
					// the hint after the paint has settled.
					if (hintedAreas.Contains(area.Id) &&
					   areaColor.Equals(chalkColor) &&
					   Frame[aniName]["Hint"].Visible &&
					   !isHintVisible)
					{
						Frame.Updating += hideHint;
						while (Frame[aniName]["Hint"].Opacity > 0)
						{
							yield return 0;
						}
						Frame.Updating -= hideHint;
						Frame[aniName]["Hint"].Visible = false;
					}
					// Every completed fill can finish the puzzle, including the fills run by a
					// skip.
					CheckWin();
				}
			}
		}

		private IEnumerator<object> ResetPuzzleTask()
		{
			// Reset waits until it is the only task in Workflow apart from touches still waiting
			// their turn, so no running fill can overwrite the restored colours after the reset.
			while (Workflow.TaskCount - waitingTouches > 1)
			{
				yield return 0;
			}

			// Runs only after the wait above, so no fill can change colours after this point.
			IsComplete = false;
			previousTouchedAreaId = null;

			if (The.Game.Cursor.Tool != null)
			{
				GetPlugin<BehaviourPlugin>().DropTool();
			}

			// Every area goes back to white and hidden first; the pre-painted ones are then
			// restored by SetupAlreadyPaintedPartsAndHints.
			foreach (string areaId in allAreas)
			{
				Area area = this[areaId] as Area;
				string aniName = areaId.Substring(0, areaId.Length - 4);
				Frame[aniName]["SubLayerImage"].Color = Color4.White;
				Frame[aniName]["SubLayerImage"].Visible = false;
			}

			SetupAlreadyPaintedPartsAndHints();

			foreach (string areaId in allAreas)
			{
				Area area = this[areaId] as Area;
				string aniName = areaId.Substring(0, areaId.Length - 4);
				// Replays Idle so any area stopped in its Act animation goes back to its rest
				// pose.
				Frame[aniName].Play("Idle");
			}

			yield return 0;
		}

		/// <summary>
		/// Fills only the areas whose colour is wrong, one at a time, each with its own correct
		/// chalk. The CheckWin at the end of the last fill then starts WinTask.
		/// </summary>
		private IEnumerator<object> SkipPuzzleTask()
		{
			isSkipping = true;

			foreach (string areaId in allAreas)
			{
				Area area = this[areaId] as Area;
				string aniName = area.Id.Substring(0, area.Id.Length - 4);
				string areaColor = area.Id.Substring(0, area.Id.Length - 6);
				Color4 toolColor = chalksColors[areaColor];
				Color4 subLayerImageColor = Frame[aniName]["SubLayerImage"].Color;

				if (!toolColor.Equals(subLayerImageColor))
				{
					string chalkName = areaColor + "Chalk";
					// The chalk node name is rebuilt from the colour, so "Red01Area" uses
					// "RedChalk".
					yield return FillPart(area, this[chalkName] as Tool);
				}
			}

			yield return 0;
		}

		private IEnumerator<object> WinTask()
		{
			yield return Frame["FrameAni"].Play("Start");
			// The player's profile name is written into both name labels before their Start
			// animations play.
			Frame["DrawingPuzzle"]["NameAni"]["DrawingPlayerName"].Text = The.Profile.Name;
			Frame["Drawing"]["DrawingPlayerName"].Text = The.Profile.Name;
			Frame["Drawing"]["NameAni"].Play("Start");
			yield return Frame["DrawingPuzzle"]["NameAni"].Play("Start");

			IsComplete = true;

			Widget img = Frame["DrawingPuzzle"];
			// Drawing is placed where the puzzle image is, so it appears in the same spot as that
			// image fades out.
			Drawing.Position = img.Position;
			Drawing.Visible = true;
			UpdateHandler hideImg = delta =>
			{
				float imgOpacity = img.Opacity;
				imgOpacity -= drawingHideSpeed * delta;
				if (imgOpacity < 0)
				{
					imgOpacity = 0;
				}
				img.Opacity = imgOpacity;
			};

			Frame.Updating += hideImg;
			while (img.Opacity > 0)
			{
				yield return 0;
			}
			Frame.Updating -= hideImg;
			img.Visible = false;

			// Areas are disabled only after the fade, so the picture stays in place until the
			// Drawing tool takes over.
			DisableAllPartAreas();
			Enable(Drawing);
			GetPlugin<PuzzlePlugin>().Complete();

			yield return 0;
		}

		[TouchHandler("NoInfoArea")]
		private void NoInfoAreaTouch()
		{
			BBT("[140]I need to find the reference for this painting.");
		}

		[TouchHandler("ChalksStandArea")]
		private IEnumerator<object> ChalksStandAreaTouch(Area area)
		{
			// The stand disables itself at once, so a second touch cannot replay the chalk
			// animations.
			Disable(area);
			Frame["BrownChalkAni"].Play("Show");
			// Both Show animations start together; only the lilac one is awaited before the puzzle
			// start is tried.
			yield return Frame["LilacChalkAni"].Play("Show");

			TryStartPuzzle();
		}

		[TouchHandler("Green01Area")]
		[TouchHandler("Red01Area")]
		[TouchHandler("Red02Area")]
		[TouchHandler("Lilac02Area")]
		[TouchHandler("Blue01Area")]
		[TouchHandler("Blue02Area")]
		[TouchHandler("Blue03Area")]
		[TouchHandler("Blue04Area")]
		[TouchHandler("Brown01Area")]
		[TouchHandler("Brown02Area")]
		[TouchHandler("Lilac01Area")]
		[TouchHandler("Yellow02Area")]
		[TouchHandler("Lilac03Area")]
		[TouchHandler("Lilac04Area")]
		[TouchHandler("Yellow01Area")]
		[TouchHandler("Yellow04Area")]
		[TouchHandler("Yellow03Area")]
		private IEnumerator<object> PartTouch(Area area, Tool tool)
		{
			if (!isSkipping)
			{
				// Touching the same area again waits until every other task left is a touch
				// waiting its turn, so two fills cannot run mixColor handlers on one widget at the
				// same time. Touching a different area does not wait.
				if (area.Id == previousTouchedAreaId)
				{
					waitingTouches++;
					while (Workflow.TaskCount > waitingTouches)
					{
						yield return 0;
					}
					waitingTouches--;
				}

				// Set before the fill starts, so a quick repeat touch on this area already waits.
				previousTouchedAreaId = area.Id;

				yield return FillPart(area, tool);
			}
			else
			{
				// During a skip, touches finish at once without painting.
				yield return 0;
			}
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			// A tool used on the chalk stand shows this text.
			ChalksStandArea.WrongToolUseBBTText = "[83]Not enough chalks for painting.";
		}
	}
}
