/*
 * Code-behind for the host panel. It returns a MainWindowAutomationPeer built around the
 * application's main window instead of a default peer for this control.
 */
using System.Windows.Automation.Peers;

namespace HardwareReport {
    public sealed partial class MainWindowHostPanel {
        public MainWindowHostPanel() {
            InitializeComponent();
        }

        protected override AutomationPeer OnCreateAutomationPeer() {
            // Return custom AutomationPeer Instance.
            return new MainWindowAutomationPeer(System.Windows.Application.Current.MainWindow);
        }
    }
}
