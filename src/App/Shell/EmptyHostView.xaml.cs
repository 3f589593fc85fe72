/*
 * Code-behind that just calls InitializeComponent to load this view's XAML markup.
 */
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class EmptyHostView : UserControl
{
    public EmptyHostView()
    {
        InitializeComponent();
    }
}
