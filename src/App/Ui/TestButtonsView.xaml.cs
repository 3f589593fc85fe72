namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class TestButtonsView : UserControl
    {
        /// <summary>
        /// Sealed WPF control; the constructor instantiates the XAML markup and stops.
        /// </summary>
        public TestButtonsView()
        {
            InitializeComponent();
        }
    }
}
