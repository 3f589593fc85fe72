namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class CpuLandaraSettingsView : UserControl
    {
        /// <summary>
        /// WPF control code-behind; the constructor's one step loads the XAML markup.
        /// </summary>
        public CpuLandaraSettingsView()
        {
            InitializeComponent();
        }
    }
}
