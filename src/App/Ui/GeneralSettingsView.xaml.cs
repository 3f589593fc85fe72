namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class GeneralSettingsView : UserControl
    {
        /// <summary>
        /// WPF user control; the constructor just instantiates the content declared in XAML.
        /// </summary>
        public GeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
