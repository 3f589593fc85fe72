namespace App.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GpuSettingsView.xaml
    /// </summary>
    public sealed partial class GpuSettingsView : UserControl
    {
        public GpuSettingsView()
        {
            // Loads the control tree declared in the matching XAML file; bindings resolve after
            // this.
            InitializeComponent();
        }
    }
}
