namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class TestProgressView : UserControl
    {
        /// <summary>
        /// WPF control code-behind; InitializeComponent in the constructor is its only step.
        /// </summary>
        public TestProgressView()
        {
            InitializeComponent();
        }
    }
}
