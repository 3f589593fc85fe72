namespace App.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for AdvancedSettingsUserControl.xaml
    /// </summary>
    public sealed partial class AdvancedSettingsUserControl
    {
        public AdvancedSettingsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the digit filter first, then blocks further input once the text already parses
        /// above 999.
        /// </summary>
        private void OnTextCompositionOnTextInput(object sender, TextCompositionEventArgs e)
        {
            OnTextInput(e);
            // Checks the text before the new character, so 999 still accepts one more digit (9999
            // is possible).
            if (int.TryParse(((TextBox)sender).Text, out var result) && result > 999)
            {
                e.Handled = true;
            }
        }

        private void OnTextInput(TextCompositionEventArgs e)
        {
            // Lets through single digits and a dot; int.TryParse also accepts a lone "-" or "+"?
            // No, it rejects them, so those are blocked.
            if (!int.TryParse(e.Text, out _) && e.Text != ".")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Scrolling into view is suppressed except while the Up or Down arrow is held, so keyboard
        /// navigation still follows focus.
        /// </summary>
        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up))
            {
                return;
            }

            e.Handled = true;
        }
    }
}
