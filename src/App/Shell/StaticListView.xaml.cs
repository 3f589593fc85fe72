/*
 * Code-behind whose PreviewKeyDown handler marks every key handled, so the list skips its own
 * keyboard handling.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Shell;

public sealed partial class StaticListView : UserControl
{
    public StaticListView()
    {
        InitializeComponent();
    }

    private void ListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        e.Handled = true;
    }
}
