namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class MemoryBenchmarkSettingsView : UserControl
    {
        /// <summary>
        /// WPF UserControl code-behind; the constructor only loads the element tree from XAML.
        /// </summary>
        public MemoryBenchmarkSettingsView()
        {
            InitializeComponent();
        }
    }
}
