namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class MonitoringAreaView : UserControl
    {
        /// <summary>
        /// WPF control; constructing it runs the XAML-generated InitializeComponent alone.
        /// </summary>
        public MonitoringAreaView()
        {
            InitializeComponent();
        }
    }
}
