/*
 * Filters keystrokes in a text box by marking the input event as handled, so only digits, one
 * extra resolved character, and values up to 999 get through.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class NumericInputView : UserControl
    {
        public NumericInputView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The cap checks the text as it would read after the keystroke, so no value above 999 is
        /// accepted.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            this.RejectNonNumericInput(e);

            var box = (TextBox)sender;
            // Builds the text as it would read after the keystroke by replacing the current
            // selection with the typed text. With "99" and the caret at the end, typing 9 gives
            // "999" and is kept, while one more 9 gives "9999" and is blocked.
            var text = box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.Text);
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var currentValue) && currentValue > 999)
            {
                e.Handled = true;
            }
        }

        private void RejectNonNumericInput(TextCompositionEventArgs e)
        {
            // Any text that parses as an integer passes, and so does the one resolved string;
            // everything else is blocked.
            if (!int.TryParse(e.Text, out _) && e.Text != StringResolver.ResolveString(-406605908))
            {
                e.Handled = true;
            }
        }
    }
}
