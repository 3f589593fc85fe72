/*
 * Filters typing into a text box: anything other than a whole number or "-" is cancelled, and so
 * is any keystroke once the box already holds three or more characters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class LengthLimitedInputView : UserControl
    {
        public LengthLimitedInputView()
        {
            this.InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!int.TryParse(e.Text, out _) && e.Text != "-")
            {
                e.Handled = true;
            }
            else if (((TextBox)sender).Text.Length >= 3)
            {
                e.Handled = true;
            }
        }
    }
}
