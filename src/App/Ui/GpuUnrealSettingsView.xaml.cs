namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class GpuUnrealSettingsView : UserControl
    {
        /// <summary>
        /// WPF control code-behind; constructing it loads the markup and nothing else.
        /// </summary>
        public GpuUnrealSettingsView()
        {
            InitializeComponent();
        }
    }
}
