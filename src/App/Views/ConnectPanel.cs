/*
 * Code-behind for a user control whose constructor only loads its markup-defined content.
 */
namespace App.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

public sealed partial class ConnectPanel : UserControl
{
    public ConnectPanel()
    {
        this.InitializeComponent();
    }
}
