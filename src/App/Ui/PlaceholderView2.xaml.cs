/*
 * Loads its XAML-defined layout and adds no behaviour of its own.
 */
using System.Windows.Controls;

namespace App.Ui
{
    public sealed partial class PlaceholderView2 : UserControl
    {
        public PlaceholderView2()
        {
            this.InitializeComponent();
        }
    }
}
