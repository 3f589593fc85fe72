/*
 * Code-behind that only loads the panel's markup-defined content.
 */
namespace App.Views;

using System.Windows;
using System.Windows.Controls;

public sealed partial class ThemePanel : UserControl
{
    public ThemePanel()
    {
        this.InitializeComponent();
    }
}
