namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class VramSettingsView : UserControl
    {
        /// <summary>
        /// WPF control whose constructor does nothing but load the XAML.
        /// </summary>
        public VramSettingsView()
        {
            InitializeComponent();
        }
    }
}
