/*
 * Code-behind doing nothing beyond loading the XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class SplashView : UserControl
{
    public SplashView()
    {
        InitializeComponent();
    }
}
