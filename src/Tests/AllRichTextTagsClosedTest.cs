/*
 * Checks that every RichText in every enumerated scene parses without error, for its base text and
 * for each key of its "Text" animator. Each error is recorded with the node's scene path, and the
 * test passes only when no message was added.
 */
using System.Collections.Generic;

using Lime;
using Sugar;

namespace MM6.Tests
{
	public class AllRichTextTagsClosedTest : Test
	{
		protected override string GetName()
		{
			return "All RichText tags closed.";
		}

		public override bool Run()
		{
			foreach (var scene in EnumerateScenes())
			{
				CheckScene(scene);
			}
			return ErrorMessages == null;
		}

		void CheckScene(Frame scene)
		{
			foreach (var rt in scene.Descendants<RichText>())
			{
				CheckRichText(rt);
			}
		}

		void CheckRichText(RichText rt)
		{
			var strings = new List<string>();
			strings.Add(rt.Text);
			var animator = (Animator<string>)rt.Animators["Text"];
			foreach (var i in animator.Keys)
			{
				strings.Add(i.Value);
			}
			foreach (var s in strings)
			{
				rt.Text = s;
				if (rt.ErrorMessage != null)
					AddErrorMessage("{0}: {1}", rt.GetPathInScene(), rt.ErrorMessage);
			}
		}
	}
}
