/*
 * Validates two numeric text boxes on preview input. Both accept only digits and "-". One cancels
 * keystrokes that would push its value above 999, and the other cancels those that would leave its
 * value outside 1 to 100. Each handler builds the text the box would hold after the keystroke with
 * GetProspectiveText and tests that text, so selected text counts as replaced. Bring-into-view
 * requests are swallowed except while an up or down arrow key is held.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class PercentInputView : UserControl
    {
        public PercentInputView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Caps the size box at 999, judged on the text as it would read after the keystroke replaces
        /// any selection.
        /// </summary>
        private void OnSizePreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            RejectNonNumericInput(e);

            TextBox testSizeTextBox = (TextBox)sender;
            // Selected text is replaced by the input. For "12" with the caret at 1, typing "5" gives
            // "152".
            string hypotheticalText = GetProspectiveText(testSizeTextBox, e.Text);
            if (int.TryParse(hypotheticalText, out var _))
            {
                if (int.Parse(hypotheticalText) > 999)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Keeps the percent within 1 to 100. With "10" and the caret at the end, typing "1" gives
        /// "101", which is cancelled; typing "0" into an empty box gives 0, which is also
        /// cancelled.
        /// </summary>
        private void OnPercentPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            RejectNonNumericInput(e);

            TextBox testSizeTextBox = (TextBox)sender;
            string hypotheticalText = GetProspectiveText(testSizeTextBox, e.Text);
            int memory_tested_percent;
            if (int.TryParse(hypotheticalText, out memory_tested_percent))
            {
                if (memory_tested_percent <= 0 || memory_tested_percent > 100)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// With a selection, the selected span is cut out and the input takes its place: for "12"
        /// with "2" selected, input "5" gives "15". With no selection, the input goes in at the
        /// caret.
        /// </summary>
        private string GetProspectiveText(TextBox textBox, string input)
        {
            if (textBox.SelectionLength > 0)
            {
                return textBox.Text.Substring(0, textBox.SelectionStart) + input + textBox.Text.Substring(textBox.SelectionStart + textBox.SelectionLength);
            }
            else
            {
                return textBox.Text.Insert(textBox.CaretIndex, input);
            }
        }

        private void RejectNonNumericInput(TextCompositionEventArgs e)
        {
            if (!int.TryParse(e.Text, out _) && e.Text != "-")
            {
                e.Handled = true;
            }
        }

        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(Key.Down) || System.Windows.Input.Keyboard.IsKeyDown(Key.Up))
            {
                return;
            }

            // Set the RequestBringInfoViewEventArg to Handled
            e.Handled = true;
        }
    }
}
