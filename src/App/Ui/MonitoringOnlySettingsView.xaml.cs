namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class MonitoringOnlySettingsView : UserControl
    {
        /// <summary>
        /// UserControl code-behind for WPF; the constructor does nothing besides loading the XAML.
        /// </summary>
        public MonitoringOnlySettingsView()
        {
            InitializeComponent();
        }
    }
}
