namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class TestingAreaView : UserControl
    {
        /// <summary>
        /// Sealed WPF control whose constructor only calls InitializeComponent on itself.
        /// </summary>
        public TestingAreaView()
        {
            InitializeComponent();
        }
    }
}
