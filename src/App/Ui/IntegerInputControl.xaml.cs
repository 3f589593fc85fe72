/*
 * Filters typed input so that each text chunk must be an integer or a minus sign.
 */
namespace App.Ui
{
    using GarteVio.Data.Settings;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for IntegerInputControl.xaml
    /// </summary>
    public sealed partial class IntegerInputControl : UserControl
    {
        public IntegerInputControl()
        {
            InitializeComponent();
        }

        private void TextBoxPowerLimit_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each chunk is checked on its own, not the whole text. For example, "7" passes, "-"
            // passes only through the explicit check because int.TryParse fails on it, and "a" or
            // "." is blocked.
            if (!int.TryParse(e.Text, out _) && e.Text != "-")
            {
                e.Handled = true;
            }
        }
    }
}
