/*
 * Loads every scene and validates the font of each SimpleText and of each TextStyle inside a
 * RichText. A font passes only when it has a name, the name is not "<Default>", and the loaded
 * font instance contains at least one character.
 */
using System;
using System.Linq;
using Sugar;
using Lime;


namespace MM6.Tests
{
	public class AllFontsAreCorrectTest : Test
	{
		protected override string GetName()
		{
			return "All text fonts are correct.";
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

		/// <summary>
		/// RichText fonts live on its TextStyle children, so those are checked one by one. Anything
		/// else reaching this method is cast to SimpleText, as CheckScene passes only these two
		/// types.
		/// </summary>
		private void CheckText(Widget textWidget)
		{
			RichText richText = textWidget as RichText;

			if (richText != null)
			{
				foreach (TextStyle style in richText.Descendants<TextStyle>())
				{
					CheckFont(style.Font, style.GetPathInScene());
				}
			}
			else
			{
				SimpleText simpleText = (SimpleText)textWidget;
				CheckFont(simpleText.Font, simpleText.GetPathInScene());
			}
		}

		/// <summary>
		/// Each failure returns early, so a font gets at most one message. The character count is
		/// the final signal that the name resolved to a real font.
		/// </summary>
		private void CheckFont(SerializableFont font, string objectPath)
		{
			if (string.IsNullOrEmpty(font.Name))
			{
				AddErrorMessage("{0}: no font name", objectPath);

				return;
			}

			if (font.Name == "<Default>")
			{
				AddErrorMessage("{0}: font name is default", objectPath);

				return;
			}

			int charCount = font.Instance.Chars.Count();

			if (charCount == 0)
			{
				AddErrorMessage("{0}: incorrect font name", objectPath);
			}
		}
	}
}
