/*
 * Shows a confirmation dialog with a title and text, either as a Yes/No question or as an Ok-only
 * notice, and reports the outcome through the BeforeHide callback.
 */
using System;
using Lime;
using MM6.Scenes;
using MM6.Shell.Core;

namespace MM6.Shell
{
	public class Confirmation : Dialog
	{
		protected new Scenes.Confirmation scene => (Scenes.Confirmation)base.scene;

		/// <summary>
		/// The Yes/No form passes IsYes to the callback. IsYes is true only if Yes was pressed, so
		/// closing with No gives false.
		/// </summary>
		static public void Ask(string title, string text, Action<bool> resultAction)
		{
			var dialog = new Confirmation(title, text, false);
			dialog.BeforeHide = () => resultAction(dialog.IsYes);
		}

		/// <summary>
		/// The Ok-only form calls the callback with no result.
		/// </summary>
		static public void Ask(string title, string text, Action resultAction)
		{
			var dialog = new Confirmation(title, text, true);
			dialog.BeforeHide = resultAction;
		}

		public bool IsYes { get; private set; }

		/// <summary>
		/// isOkOnly shows either the Ok button or the Yes and No pair, never both.
		/// </summary>
		public Confirmation(string title, string text, bool isOkOnly) : base(new Scenes.Confirmation(), "Show")
		{
			scene._Title.It.Text = title;
			scene._Text.It.Text = text;
			scene._BtnYes.Visible = !isOkOnly;
			scene._BtnNo.Visible = !isOkOnly;
			scene._BtnOk.Visible = isOkOnly;
		}

		[ButtonHandler("@BtnYes")]
		void BtnYesClick()
		{
			IsYes = true;
			Close();
		}

		[ButtonHandler("@BtnNo")]
		void BtnNoClick()
		{
			Close();
		}

		[ButtonHandler("@BtnOk")]
		void BtnOkClick()
		{
			Close();
		}
	}
}
