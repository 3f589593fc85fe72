namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class MonitoringSettingsView : UserControl
    {
        /// <summary>
        /// WPF control code-behind; InitializeComponent in the constructor builds it from markup.
        /// </summary>
        public MonitoringSettingsView()
        {
            InitializeComponent();
        }
    }
}
