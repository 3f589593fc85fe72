/*
 * WPF UserControl code-behind; construction builds the element tree from the XAML.
 */
namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class BenchmarkScoresView : UserControl
    {
        public BenchmarkScoresView()
        {
            InitializeComponent();
        }
    }
}
