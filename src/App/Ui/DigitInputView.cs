/*
 * A user control whose text-input preview handler cancels any typed text that is neither a whole
 * number nor "-" by marking the event handled, so such text never reaches the box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class DigitInputView : UserControl
    {
        public DigitInputView()
        {
            this.InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            RejectNonNumericInput(e);
        }

        private void RejectNonNumericInput(TextCompositionEventArgs e)
        {
            // e.Text holds the text from this keystroke only: "7" passes, "-" passes, and "a" sets
            // Handled so it is dropped.
            if (!int.TryParse(e.Text, out _) && e.Text != "-")
            {
                e.Handled = true;
            }
        }
    }
}
