/*
 * Code-behind for a numeric entry box that filters keystrokes and limits scrolling. A keystroke is
 * rejected unless it parses as an integer or equals one resource string, and when the resulting
 * text parses above 999; bring-into-view requests are dropped unless an arrow key is held.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Shell;

public sealed partial class NumericInputView : UserControl
{
    public NumericInputView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The check uses the text as it would read after this keystroke, and rejects it above 999.
    /// </summary>
    private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        // Each check can only set Handled to true, so a rejection here stands whatever the range
        // check finds.
        ValidateNumericInput(e);

        var box = (TextBox)sender;
        // Example: text 123 with 12 selected and 5 typed becomes 53; after 99, typing 9 gives 999
        // (allowed), another 9 gives 9999 (blocked).
        var text = box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.Text);
        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var currentValue) && currentValue > 999)
        {
            e.Handled = true;
        }
    }

    private void ValidateNumericInput(TextCompositionEventArgs e)
    {
        if (!int.TryParse(e.Text, out _) && e.Text != ResourceStrings.GetString(-2145973882))
        {
            e.Handled = true;
        }
    }

    private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
    {
        // While Up or Down is held the request goes through, so arrow navigation can still scroll
        // the box into view.
        if (Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up))
        {
            return;
        }

        e.Handled = true;
    }
}
