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
        /// The cap checks the text before the keystroke, so a value of 1000 or more blocks further
        /// input, while 999 still accepts one more digit and can reach four digits.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            this.RejectNonNumericInput(e);

            if (int.TryParse(((TextBox)sender).Text, out var currentValue) && currentValue > 999)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts text that parses as an int, plus one extra string; pasted text bypasses this
        /// event.
        /// </summary>
        private void RejectNonNumericInput(TextCompositionEventArgs e)
        {
            if (!int.TryParse(e.Text, out _) && e.Text != StringResolver.ResolveString(-406605908))
            {
                e.Handled = true;
            }
        }
    }
}
