/*
 * Filters typed text so the box accepts only digits or a dot, up to three characters.
 */
namespace App.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

public sealed partial class NumericInputPanel : UserControl
{
    public NumericInputPanel()
    {
        this.InitializeComponent();
    }

    private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        if (!int.TryParse(e.Text, out var nValue) && e.Text != ".")
        {
            e.Handled = true;
        }
        else if (((TextBox)sender).Text.Length >= 3)
        {
            // The length is that of the text before this input, so "12" accepts a third character
            // and "123" rejects any.
            e.Handled = true;
        }
    }
}
