/*
 * Filters typing in the numeric boxes of the advanced settings view and keeps the view from
 * scrolling on its own. Only digits and a period get through, and any keystroke that would make
 * the box's value exceed 999 is dropped. Requests to bring an element into view are honoured only
 * while an Up or Down arrow key is held.
 */
namespace App.Views
{
    using System.Globalization;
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
        /// Applies the digit filter first, then blocks input that would make the text parse above
        /// 999.
        /// </summary>
        private void OnTextCompositionOnTextInput(object sender, TextCompositionEventArgs e)
        {
            OnTextInput(e);
            var box = (TextBox)sender;
            // Builds the text as it would look after the keystroke, with the selection replaced by
            // the typed text. For example, "123" with the "3" selected and "45" typed gives "12"
            // and then "1245", which is above 999 and is rejected.
            var text = box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.Text);
            // Invariant culture makes "." the decimal separator. Text that does not parse, such as
            // "1.2.", is not blocked here.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) && result > 999)
            {
                e.Handled = true;
            }
        }

        private void OnTextInput(TextCompositionEventArgs e)
        {
            // A digit string parses as an int and the period is let through explicitly. Any other
            // text is marked handled, so it never reaches the box.
            if (!int.TryParse(e.Text, out _) && e.Text != ".")
            {
                e.Handled = true;
            }
        }

        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Leaving the request unhandled while an arrow key is held lets keyboard navigation
            // scroll the target into view. Otherwise the request is swallowed, so the enclosing
            // scroll viewer does not jump.
            if (Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up))
            {
                return;
            }

            e.Handled = true;
        }
    }
}
