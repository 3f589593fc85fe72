/*
 * Code-behind for the help panel; the constructor only loads its XAML content.
 */
namespace HardwareReport {
    public sealed partial class HelpPanel {
        public HelpPanel() {
            InitializeComponent();
        }
    }
}
