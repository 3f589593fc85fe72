/*
 * Code-behind whose sole job is running InitializeComponent for its XAML-defined content.
 */
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class DelegateHostView : UserControl
{
    public DelegateHostView()
    {
        InitializeComponent();
    }
}
