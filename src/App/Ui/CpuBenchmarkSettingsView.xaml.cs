namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class CpuBenchmarkSettingsView : UserControl
    {
        /// <summary>
        /// WPF UserControl code-behind; the constructor loads the XAML and adds no behavior.
        /// </summary>
        public CpuBenchmarkSettingsView()
        {
            InitializeComponent();
        }
    }
}
