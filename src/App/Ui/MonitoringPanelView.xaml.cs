namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class MonitoringPanelView : UserControl
    {
        /// <summary>
        /// Sealed WPF UserControl that loads its XAML in the constructor.
        /// </summary>
        public MonitoringPanelView()
        {
            InitializeComponent();
        }
    }
}
