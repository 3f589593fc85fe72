namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class TestSelectionView : UserControl
    {
        /// <summary>
        /// UserControl whose construction builds the XAML-declared content and nothing more.
        /// </summary>
        public TestSelectionView()
        {
            InitializeComponent();
        }
    }
}
