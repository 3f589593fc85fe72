/*
 * Code-behind of a WPF UserControl whose constructor just calls InitializeComponent.
 */
namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class BenchmarkPageView : UserControl
    {
        public BenchmarkPageView()
        {
            InitializeComponent();
        }
    }
}
