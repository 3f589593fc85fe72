/*
 * Accepts typed text only when it parses as an int or equals one resolved string; any other input
 * is marked handled, so it is not inserted.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Ui
{
    public sealed partial class IntegerTextBox : UserControl
    {
        public IntegerTextBox()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!int.TryParse(e.Text, out _) && !(e.Text == StringResolver.ResolveString(-406605908)))
            {
                // Setting Handled on the preview event stops the text before the box receives it.
                e.Handled = true;
            }
        }
    }
}
