/*
 * WPF user control code-behind; its constructor only loads the XAML markup.
 */
namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class BenchmarkAreaView : UserControl
    {
        public BenchmarkAreaView()
        {
            InitializeComponent();
        }
    }
}
