/*
 * Loads every scene and, for each SimpleText and RichText, measures the current text and every
 * keyed value of its "Text" animator. Each text is checked against the widget's width and 1.5
 * times its height.
 */
using System;
using System.Collections.Generic;
using Sugar;
using Lime;


namespace MM6.Tests
{
	public class AllTextsInBoundsTest : Test
	{
		protected override string GetName()
		{
			return "All texts in bounds.";
		}

		public override bool Run()
		{
			foreach (Frame scene in EnumerateScenes())
			{
				CheckScene(scene);
			}

			return ErrorMessages == null;
		}

		private void CheckScene(Frame scene)
		{
			foreach (RichText richText in scene.Descendants<RichText>())
			{
				CheckText(richText);
			}

			foreach (SimpleText simpleText in scene.Descendants<SimpleText>())
			{
				CheckText(simpleText);
			}
		}

		private void CheckText(Widget textWidget)
		{
			List<string> texts = new List<string>();
			texts.Add(textWidget.Text);

			// Animator keys are collected so that text set by animation is also measured. The cast
			// throws if the "Text" animator has another type.
			Animator<string> animator = (Animator<string>)textWidget.Animators["Text"];

			foreach (var k in animator.Keys)
			{
				texts.Add(k.Value);
			}

			foreach (string text in texts)
			{
				// Text is overwritten on the widget so it can be measured. The last candidate
				// stays set on this freshly loaded scene instance.
				textWidget.Text = text;

				Vector2 size;

				if (textWidget is SimpleText)
				{
					size = ((SimpleText)textWidget).MeasureText();
				}
				else if (textWidget is RichText)
				{
					size = ((RichText)textWidget).MeasureText();
				}
				else
				{
					throw new Lime.Exception("Widget must be RichText or SimpleText.");
				}

				// Height gets 50% slack while width gets none. For example, a 100x20 widget
				// accepts 90x29 but reports 90x31, since 31 > 30.
				if (size.X > textWidget.Width || size.Y > textWidget.Height * 1.5f)
				{
					AddErrorMessage(
						"{0}: {1}x{2} > {3}x{4}",
						textWidget.GetPathInScene(),
						size.X.Round(),
						size.Y.Round(),
						textWidget.Size.X.Round(),
						textWidget.Size.Y.Round()
					);
				}
			}
		}
	}
}
