/*
 * Restricts a text box to digits and "-". It also cancels any keystroke that would make the box's
 * text parse as an integer above 999. Bring-into-view requests are swallowed unless an up or down
 * arrow key is held down.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class NumericInputView3 : UserControl
    {
        public NumericInputView3()
        {
            this.InitializeComponent();
        }

        private void OnValuePreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // This may set Handled; the range test below can only set it as well, never clear it,
            // so a keystroke goes through only if both checks pass.
            RejectNonNumericInput(e);

            // The limit is tested on the text as it would read after this keystroke.
            TextBox compTempValueTextBox = (TextBox)sender;
            // The selection is removed before the input is inserted: "950" with "50" selected,
            // typing "9", gives "99", which is accepted.
            string hypotheticalText = compTempValueTextBox.Text.Remove(compTempValueTextBox.SelectionStart, compTempValueTextBox.SelectionLength).Insert(compTempValueTextBox.SelectionStart, e.Text);
            // Text that does not parse, such as a lone "-", is left to the first check.
            if (int.TryParse(hypotheticalText, out var _))
            {
                if (int.Parse(hypotheticalText) > 999)
                {
                    e.Handled = true;
                }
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
            // Returning without setting Handled lets an enclosing ScrollViewer bring the box into
            // view while arrow keys are held; any other request stops here.
            if (System.Windows.Input.Keyboard.IsKeyDown(Key.Down) || System.Windows.Input.Keyboard.IsKeyDown(Key.Up))
            {
                return;
            }

            // Set the RequestBringInfoViewEventArg to Handled
            e.Handled = true;
        }
    }
}
