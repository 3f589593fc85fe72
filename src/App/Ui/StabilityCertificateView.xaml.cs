namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class StabilityCertificateView : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF control; constructing it only loads the XAML-defined content.
        /// </summary>
        public StabilityCertificateView()
        {
            InitializeComponent();
        }
    }
}
