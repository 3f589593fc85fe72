/*
 * Code-behind for a WPF user control; its content comes from the XAML that InitializeComponent
 * loads.
 */
namespace SelneVel.Views
{
    using System.Windows.Controls;

    public sealed partial class SensorSelectionDialog : UserControl
    {
        public SensorSelectionDialog()
        {
            InitializeComponent();
        }
    }
}
