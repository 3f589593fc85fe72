using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class MaxThousandTextBoxView
    {
        public MaxThousandTextBoxView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rejects anything except digits and ".", and rejects all further input once the current
        /// text parses above 999.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            ValidateTextInput(e);
            // This tests the text before the keystroke, so a value such as 999 can still grow to
            // 9990.
            if (int.TryParse(((TextBox)sender).Text, out var value))
            {
                if (value > 999)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void ValidateTextInput(TextCompositionEventArgs e)
        {
            var isValid = int.TryParse(e.Text, out var _) ||
                          e.Text == ".";

            if (!isValid) { e.Handled = true; }
        }

        /// <summary>
        /// Stops the scroll that focusing would cause, unless the change comes from the Up or Down
        /// arrow keys.
        /// </summary>
        private void OnRequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Up) ||
                Keyboard.IsKeyDown(Key.Down))
            {
                // we wan't this to scroll
                return;
            }

            e.Handled = true;
        }
    }
}
