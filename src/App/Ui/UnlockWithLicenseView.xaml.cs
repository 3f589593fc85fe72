namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class UnlockWithLicenseView : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF control; construction loads the XAML content.
        /// </summary>
        public UnlockWithLicenseView()
        {
            InitializeComponent();
        }
    }
}
