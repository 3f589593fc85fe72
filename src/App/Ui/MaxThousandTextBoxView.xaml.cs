using System.Globalization;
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
        /// Rejects anything except digits and ".", and rejects any input that would make the
        /// text parse above 1000.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            ValidateTextInput(e);
            if (e.Handled) { return; }
            // This tests the text as it would be after the keystroke.
            var box = (TextBox)sender;
            var text = box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.Text);
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                if (value > 1000)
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
