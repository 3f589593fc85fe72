namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class TestSummaryView : UserControl
    {
        /// <summary>
        /// WPF UserControl code-behind; the constructor just loads the markup.
        /// </summary>
        public TestSummaryView()
        {
            InitializeComponent();
        }
    }
}
