/*
 * Code-behind that loads this view's XAML markup and adds no logic.
 */
using System.Windows.Controls;

namespace App.Ui
{
    public sealed partial class PlainXamlView
    {
        public PlainXamlView()
        {
            InitializeComponent();
        }
    }
}
