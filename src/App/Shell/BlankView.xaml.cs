/*
 * Code-behind that only loads this control's XAML content through InitializeComponent.
 */
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class BlankView : UserControl
{
    public BlankView()
    {
        InitializeComponent();
    }
}
