/*
 * Code-behind only: the constructor builds this control from its XAML file.
 */
namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class CertificateConfigView : UserControl
    {
        public CertificateConfigView()
        {
            InitializeComponent();
        }
    }
}
