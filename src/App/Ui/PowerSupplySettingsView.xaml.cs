namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class PowerSupplySettingsView : UserControl
    {
        /// <summary>
        /// WPF UserControl whose constructor only instantiates the markup declared in its XAML.
        /// </summary>
        public PowerSupplySettingsView()
        {
            InitializeComponent();
        }
    }
}
