/*
 * Code-behind for a view that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace App.Ui
{
    public sealed partial class EmptyPageView
    {
        public EmptyPageView()
        {
            InitializeComponent();
        }
    }
}
