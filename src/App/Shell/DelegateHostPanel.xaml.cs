/*
 * Code-behind that only builds the panel's XAML-declared content via InitializeComponent.
 */
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class DelegateHostPanel : UserControl
{
    public DelegateHostPanel()
    {
        InitializeComponent();
    }
}
