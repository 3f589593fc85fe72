/*
 * Code-behind for a text box that accepts only typed digits and '.' and holds at most three
 * characters.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class DigitsOnlyTextBoxView
    {
        public DigitsOnlyTextBoxView()
        {
            InitializeComponent();
        }

        private void NumericTextBox(object sender, TextCompositionEventArgs e)
        {
            // Each typed text is tested on its own: int.TryParse accepts a digit, and '.' is
            // allowed separately.
            var isValid = int.TryParse(e.Text, out var _) ||
                          e.Text == ".";

            if (!isValid) { e.Handled = true; return; }

            var textBox = (TextBox)sender;

            // The length is checked before the new text is added. With "12." already present, any
            // further keystroke is refused.
            if (textBox.Text.Length >= 3)
            {
                e.Handled = true;
                return;
            }

            return;
        }
    }
}
