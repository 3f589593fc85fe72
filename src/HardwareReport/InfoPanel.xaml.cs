/*
 * Code-behind for the info panel; the constructor only loads its XAML content.
 */
namespace HardwareReport {
    public sealed partial class InfoPanel {
        public InfoPanel() {
            InitializeComponent();
        }
    }
}
