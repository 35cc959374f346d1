/*
 * Runs a text editor for BBT strings. The constructor seeds the scene's editor and title. Each
 * frame, Update handles held Backspace, Ctrl+V paste, Enter and Escape, then redraws the display
 * text with a caret. OK hands the text to Accepted before closing.
 */
using System;
using Lime;
using Sugar;
using Sugar.Logic;

namespace MM6.Shell
{
    /// <summary>
    /// Dialog for editing bbt text.
    /// </summary>
    public class EditBBT : Core.Dialog
    {
        public Action<string> Accepted;

        private float caretTimer = 0f;

        protected new Scenes.EditBBT scene
        {
            get { return base.scene as Scenes.EditBBT; }
        }

        private float? backspaceTimer;

        public EditBBT(string currentText, string areaId)
            : base(new Scenes.EditBBT(), "Show")
        {
            // Strips every leading [9], e.g. [9][9]abc becomes abc, before editing.
            while (currentText.StartsWith("[9]")) // [9]bbt content
            {
                currentText = currentText.Substring(3);
            }
            scene._Edit.It.Text = currentText;
            scene._Edit.It.Autofocus = true;
            scene._Title.It.Text = areaId;
        }

        protected override void Update(float delta)
        {
            base.Update(delta);

            // Clicking Backspace during a certain time removes 1 character, then hold it to remove > 1
            if (Input.WasKeyPressed(Key.BackSpace)) backspaceTimer = 0.5f;
            if (Input.IsKeyPressed(Key.BackSpace))
            {
                // Null while not armed: null minus delta stays null and the lifted comparison is
                // false, so a key held since before the dialog opened deletes nothing.
                backspaceTimer -= delta;
                // After a 0.5 s hold, one character goes each 0.08 s; a long frame loops, e.g.
                // timer 0.02 with delta 0.2 deletes three.
                while (backspaceTimer <= 0f)
                {
                    backspaceTimer += 0.08f; // Speed factor

                    if (scene._Edit.It.Text.Length > 0)
                        scene._Edit.It.Text = scene._Edit.It.Text.Substring(0, scene._Edit.It.Text.Length - 1);
                }
            }
            else
            {
                backspaceTimer = null;
            }

            // Special case to enable paste textFromClipboard
            if (Input.IsKeyPressed(Key.ControlLeft) && Input.WasKeyPressed(Key.V))
            {
                String textFromClipboard = System.Windows.Forms.Clipboard.GetText();
                scene._Edit.It.Text += textFromClipboard;
            }

            // Enter accepts, Escape cancels
            if (Input.WasKeyPressed(Key.Enter)) BtnOkClick();
            if (Input.WasKeyPressed(Key.Escape)) BtnCancelClick();

            caretTimer += delta;
            // E.g. 1.3 rounds to 1 and hides the caret, 1.7 rounds to 2 and shows it, so it blinks
            // once a second.
            bool isCaretVisible = Math.Round(caretTimer) > caretTimer;

            // Caret
            scene._Text.It.Text = scene._Edit.It.Text + (isCaretVisible ? "|" : "");
        }

        [Core.ButtonHandler("@BtnOk")]
        private void BtnOkClick()
        {
            // Accepted gets the text before Close runs.
            Accepted.SafeInvoke(scene._Edit.It.Text);
            Close();
        }

        [Core.ButtonHandler("@BtnCancel")]
        private void BtnCancelClick()
        {
            Close();
        }
    }
}
