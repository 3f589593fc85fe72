namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class TestDurationView : UserControl
    {
        /// <summary>
        /// Code-behind of a WPF UserControl that only loads its XAML.
        /// </summary>
        public TestDurationView()
        {
            InitializeComponent();
        }
    }
}
