namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class UsageGraphsView : UserControl
    {
        /// <summary>
        /// UserControl code-behind; constructing it loads the element tree declared in XAML.
        /// </summary>
        public UsageGraphsView()
        {
            InitializeComponent();
        }
    }
}
