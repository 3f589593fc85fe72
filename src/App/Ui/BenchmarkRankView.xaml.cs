/*
 * Sealed WPF control whose constructor only loads its XAML-declared content.
 */
namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class BenchmarkRankView : UserControl
    {
        public BenchmarkRankView()
        {
            InitializeComponent();
        }
    }
}
