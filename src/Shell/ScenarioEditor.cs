/*
 * Builds an in-game debug panel listing the current scenario flow's steps. Each row has a red
 * remove button and step text that turns green when the step is complete. StepMade recolors the
 * rows and appends any made step that matches no non-temporary step as a temporary entry. Save
 * writes C# source for Flow.CreateFlow, generated from the step list, to a path relative to the
 * working directory. Close must be called to drop the StepMade subscription and clear Instance.
 */
using System;
using Lime;
using Ninja;
using Kumquat;
using System.Collections.Generic;
using Sugar;
using Button = Lime.Button;
using Node = Lime.Node;
using MM6.Gameplay.ScenarioHelpers;
using System.IO;


namespace MM6.Shell
{
	public class ScenarioEditor
	{
		/// <summary>
		/// Set by each constructor call, so a second editor replaces the reference to the first;
		/// Close sets it to null.
		/// </summary>
		public static ScenarioEditor Instance;

		Frame frame;
		ListView listView;
		List<StepSlot> slots = new List<StepSlot>();

		public ScenarioEditor()
		{
			Instance = this;

			frame = new Frame();
			frame.Layer = Core.Layers.CheatsMenu;
			frame.PushToNode(The.GameScreen.GetOverHUDLayer());
			frame.Updated += Update;
			frame.Update(0);

			CreateFrameWidgets();
			CreateSlots();

			// A null step only recolors existing rows and never adds a temporary step.
			OnStepMade(null);
			The.Game.Scenario.StepMade += OnStepMade;
		}

		public void Close()
		{
			The.Game.Scenario.StepMade -= OnStepMade;

			frame.Unlink();
			Instance = null;
		}

		void CreateFrameWidgets()
		{
			frame.Size = new Vector2(350, 768);
			// Pivot (1,0) makes Position the top-right corner, so X equal to the parent width puts
			// the panel flush against the parent's right edge.
			frame.Pivot = new Vector2(1, 0);
			frame.Position = new Vector2(frame.Parent.AsWidget.Width, 0);

			new PopupMenu.RoundedRectangle
			{
				Size = frame.Size,
				InnerColor = Color4.DarkGray,
				OuterColor = Color4.Gray,
				CornerRadius = 2,
			}.PushToNode(frame);

			var container = new Frame
			{
				Size = frame.Size - new Vector2(10, 10),
				Pivot = Vector2.Half,
			};
			container.PushToNode(frame);
			container.CenterOnParent();
			// The container starts at 340x758, centered at (175,384). Shrinking it to 728 tall and
			// moving it up 15 makes it span y 5 to 733, which leaves room below for the 30-pixel
			// Save button.
			container.Size -= new Vector2(0, 30);
			container.Position -= new Vector2(0, 15);

			var button = new Button
			{
				Id = "BtnSave",
				Size = new Vector2(90, 30),
				Position = new Vector2(frame.Width - 10, frame.Height - 5),
				Pivot = Vector2.One,
			};
			button.PushToNode(frame);

			var bg = new PopupMenu.RoundedRectangle
			{
				Size = button.Size,
				InnerColor = new Color4(0, 196, 0),
				OuterColor = Color4.Black,
				CornerRadius = 5,
			};
			bg.PushToNode(button);
			bg.CenterOnParent();

			bg.Animators.Add(new Vector2Animator
			{
				TargetProperty = "Scale",
				Keys =
				{
					{0, Vector2.One},
					{5, new Vector2(1.05f, 1.05f)},
					{10, new Vector2(0.9f, 0.9f)},
				},
			});

			// Stop markers sit at the same frames as the animator keys, so Normal, Focus and Press
			// show scales 1, 1.05 and 0.9.
			button.Markers.AddStopMarker("Normal", 0);
			button.Markers.AddStopMarker("Focus", 5);
			button.Markers.AddStopMarker("Press", 10);

			var buttonText = new SimpleText
			{
				Text = "Save",
				Size = button.Size,
				VAlignment = VAlignment.Center,
				HAlignment = HAlignment.Center,
				FontHeight = 20f,
			};
			buttonText.PushToNode(button);
			buttonText.CenterOnParent();

			listView = new ListView(container);
		}

		void CreateSlots()
		{
			foreach (var step in The.Game.Scenario.Flow.Steps)
			{
				CreateSlot(step);
			}
		}

		void CreateSlot(Step step)
		{
			var slot = new Frame
			{
				Size = new Vector2(listView.Frame.Width, 30),
				Pivot = Vector2.Zero,
			};

			new PopupMenu.RoundedRectangle
			{
				Size = slot.Size,
				InnerColor = step.IsTemporary ? Color4.Gray : Color4.DarkGray,
				OuterColor = Color4.DarkGray,
				CornerRadius = 3,
			}.PushToNode(slot);

			new SimpleText
			{
				// Update and OnStepMade look up the row's children by the ids "Text" and "Button".
				Id = "Text",
				Font = new SerializableFont("ArialNarrow"),
				Text = step.ToString(),
				Size = slot.Size - new Vector2(30, 0),
				Position = new Vector2(35, 0),
				VAlignment = VAlignment.Center,
				HAlignment = HAlignment.Left,
				OverflowMode = TextOverflowMode.Ellipsis,
				FontHeight = 16,
			}.PushToNode(slot);

			var button = new Button
			{
				Id = "Button",
				Size = new Vector2(20, 20),
				Position = new Vector2(5, 5),
				Pivot = Vector2.Zero,
			};
			button.PushToNode(slot);

			var bg = new PopupMenu.RoundedRectangle
			{
				Size = button.Size,
				InnerColor = new Color4(196, 0, 0),
				OuterColor = Color4.Black,
				CornerRadius = 5,
			};
			bg.PushToNode(button);
			bg.CenterOnParent();

			bg.Animators.Add(new Vector2Animator
			{
				TargetProperty = "Scale",
				Keys =
				{
					{0, Vector2.One},
					{5, new Vector2(1.1f, 1.1f)},
					{10, new Vector2(0.9f, 0.9f)},
				},
			});

			button.Markers.AddStopMarker("Normal", 0);
			button.Markers.AddStopMarker("Focus", 5);
			button.Markers.AddStopMarker("Press", 10);

			listView.Add(slot);
			var stepSlot = new StepSlot
			{
				Step = step,
				Slot = slot,
			};
			slots.Add(stepSlot);
		}

		void Update(float delta)
		{
			if (frame.HitTest(Input.MousePosition))
			{
				frame.X = frame.Parent.AsWidget.Width;
			}
			else
			{
				// When not hovered, the panel's left edge lands at parent width minus 171, so a
				// 171-pixel strip stays visible. Hovering slides the whole 350-pixel panel into
				// view.
				frame.X = frame.Parent.AsWidget.Width + frame.Width - 171;
			}

			// Clicks are found by polling a mouse press and hit-testing each button. If several
			// remove buttons report the mouse over them, the last one wins. Removal waits until
			// after the loop because removing from slots inside the foreach would change the list
			// during enumeration.
			if (Input.WasMousePressed())
			{
				StepSlot removed = null;
				foreach (var slot in slots)
				{
					var button = slot.Slot["Button"];
					if (button.IsMouseOver())
					{
						removed = slot;
					}
				}

				if (removed != null)
					OnRemoveButtonClick(removed);

				if (frame["BtnSave"].IsMouseOver())
				{
					Save();
				}
			}
		}

		void Save()
		{
			// Resolves three directories up from the working directory and joins it with backslash
			// separators.
			var path = System.IO.Path.GetFullPath("../../..");
			var file = string.Format("{0}\\MM6.Game\\Gameplay\\ScenarioHelpers\\Flow.Generated.cs", path);
			System.IO.File.WriteAllText(file, GenerateFileCode());
		}

		string GenerateFileCode()
		{
			var result = @"using MM6.Locations;

namespace MM6.Gameplay.ScenarioHelpers
{
	public partial class Flow
	{
		public void CreateFlow()
		{
			<%STEPS%>
		}
	}
}
";
			result = result.Replace("<%STEPS%>", GenerateSteps());
			return result;
		}

		string GenerateSteps()
		{
			// The leading newline and three tabs per step put each step's Code() on its own line
			// inside the CreateFlow body of the template.
			var result = "\n";
			foreach (var step in The.Game.Scenario.Flow.Steps)
			{
				result = result + "\t\t\t" + step.Code() + "\n";
			}
			return result;
		}

		void OnRemoveButtonClick(StepSlot ss)
		{
			// Removes the step from the flow, the list view and slots together so the three stay
			// in sync.
			The.Game.Scenario.Flow.Steps.Remove(ss.Step);
			listView.Remove(ss.Slot);
			slots.Remove(ss);
		}

		void OnStepMade(Step step)
		{
			var found = false;
			foreach (var ss in slots)
			{
				var text = (SimpleText)ss.Slot["Text"];
				text.Color = ss.Step.IsComplete ? Color4.Green : Color4.White;

				// Temporary steps are skipped when matching. If the same unmatched step is made
				// twice, it is appended twice as two grey rows.
				if (step != null && !ss.Step.IsTemporary)
					if (ss.Step.IsSame(step))
						found = true;
			}

			if (!found && step != null)
			{
				step.IsTemporary = true;
				The.Game.Scenario.Flow.Steps.Add(step);
				CreateSlot(step);
			}
		}

		/// <summary>
		/// Pairs a flow step with its row frame so a click on the row can remove both.
		/// </summary>
		class StepSlot
		{
			public Step Step;
			public Frame Slot;
		}
	}
}
