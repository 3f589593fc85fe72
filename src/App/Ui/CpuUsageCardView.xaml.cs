namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class CpuUsageCardView : UserControl
    {
        /// <summary>
        /// UserControl code-behind; constructing it loads the markup via InitializeComponent.
        /// </summary>
        public CpuUsageCardView()
        {
            InitializeComponent();
        }
    }
}
