namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class LicenseRequiredDialog : UserControl
    {
        /// <summary>
        /// WPF UserControl; the constructor builds it from its XAML markup.
        /// </summary>
        public LicenseRequiredDialog()
        {
            InitializeComponent();
        }
    }
}
