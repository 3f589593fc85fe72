/*
 * Limits typing in the numeric input box to digits and a period.
 */
namespace App.Views
{
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for NumericInputUserControl.xaml
    /// </summary>
    public sealed partial class NumericInputUserControl
    {
        public NumericInputUserControl()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each text composition is tested as a whole. A digit string parses as an int and "."
            // is allowed explicitly; anything else is marked handled, so the box never receives
            // it.
            if (!int.TryParse(e.Text, out _) && e.Text != ".")
            {
                e.Handled = true;
            }
        }
    }
}
