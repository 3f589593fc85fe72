namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class LinpackSettingsView : UserControl
    {
        /// <summary>
        /// Sealed control code-behind: construction loads the XAML via InitializeComponent.
        /// </summary>
        public LinpackSettingsView()
        {
            InitializeComponent();
        }
    }
}
