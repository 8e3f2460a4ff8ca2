/*
 * The program's message boxes, all captioned with the product name unless a caption is given.
 * A hideable confirmation offers "Do not show this message again"; once ticked, the answer given
 * is kept in the registry under its key and returned from then on without asking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    public static class Messaging
    {
        /// <summary>
        /// Subkey of the options root; each hidden message is a DWORD value named by its key that
        /// holds the remembered DialogResult as a number.
        /// </summary>
        private const string hiddenMessagesKeyPath = "Software\\Melretro\\PointCheck\\HiddenMessages";

        public static DialogResult ShowConfirmation(string message)
        {
            return MessageBox.Show(message, Globals.productName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void ShowError(string message)
        {
            // The error overloads all end in the four-argument one, filling in no owner and the
            // product name as caption when those are left out.
            ShowError(null, message, Globals.productName);
        }

        public static void ShowError(string message, string caption)
        {
            ShowError(null, message, caption);
        }

        public static void ShowError(IWin32Window owner, string message)
        {
            ShowError(owner, message, Globals.productName);
        }

        public static void ShowError(IWin32Window owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, Globals.productName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformation(string message, string caption)
        {
            ShowInformation(null, message, caption);
        }

        public static void ShowInformation(IWin32Window owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowHideableConfirmation(string key, string message, MessageBoxButtons buttons)
        {
            // CreateSubKey opens the key and makes it when absent, so the first lookup on a fresh
            // profile finds an empty key rather than none.
            using (RegistryKey hidden = CoreGlobals.optionsRootKey.CreateSubKey(hiddenMessagesKeyPath))
            {
                object stored = hidden.GetValue(key);
                // Only a DWORD read back as an int counts as a remembered answer; a missing value
                // or one of another kind asks again.
                if (stored is int)
                {
                    // The number is cast straight back, so a stored 6 returns DialogResult.Yes and
                    // a stored 7 returns DialogResult.No.
                    return (DialogResult)(int)stored;
                }

                bool doNotShowAgain;
                DialogResult answer = ShowWithCheckBox(message, out doNotShowAgain);
                // Closing the window with its title-bar button gives Cancel, and that answer is
                // never stored, so the question comes back next time even with the box ticked.
                if (doNotShowAgain && answer != DialogResult.Cancel)
                {
                    hidden.SetValue(key, (int)answer, RegistryValueKind.DWord);
                }
                return answer;
            }
        }

        /// <summary>
        /// Builds the dialog in code rather than using MessageBox, which has no check box.
        /// </summary>
        private static DialogResult ShowWithCheckBox(string message, out bool doNotShowAgain)
        {
            // The program asks only Yes/No questions this way.
            DialogResult[] results = { DialogResult.Yes, DialogResult.No };

            using (Form form = new Form())
            {
                form.Text = Globals.productName;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                FlowLayoutPanel layout = new FlowLayoutPanel();
                layout.FlowDirection = FlowDirection.TopDown;
                // One column: otherwise Mono wraps the button row into a second column past the edge.
                layout.WrapContents = false;
                layout.AutoSize = true;
                layout.Padding = new Padding(10);
                Label label = new Label();
                label.Text = message;
                label.AutoSize = true;
                // A height of 0 leaves the height unlimited, so a long message wraps at 420 pixels
                // and the auto-sized form grows downward.
                label.MaximumSize = new Size(420, 0);
                CheckBox check = new CheckBox();
                check.Text = "Do not show this message again";
                check.AutoSize = true;
                FlowLayoutPanel buttonRow = new FlowLayoutPanel();
                buttonRow.AutoSize = true;
                foreach (DialogResult result in results)
                {
                    Button button = new Button();
                    // The caption is the enum name, so the buttons read "Yes" and "No".
                    button.Text = result.ToString();
                    button.DialogResult = result;
                    buttonRow.Controls.Add(button);
                }
                // Enter presses the first button (Yes) and Esc the last (No), so Esc returns No
                // and can be remembered, unlike closing the window.
                form.AcceptButton = (Button)buttonRow.Controls[0];
                form.CancelButton = (Button)buttonRow.Controls[buttonRow.Controls.Count - 1];
                layout.Controls.AddRange(new Control[] { label, check, buttonRow });
                form.Controls.Add(layout);

                DialogResult answer = form.ShowDialog();
                // The check box is read after ShowDialog returns but before the using block
                // disposes the form and its controls.
                doNotShowAgain = check.Checked;
                return answer;
            }
        }
    }
}
