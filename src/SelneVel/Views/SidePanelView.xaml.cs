/*
 * Builds the side panel's content, creates a vertically stretched StatusPanelView that it keeps in
 * a field, and subscribes to DataContext changes.
 */
namespace SelneVel.Views {
    using System.Windows;
    using System.Windows.Controls;

    public sealed partial class SidePanelView : UserControl {
        private StatusPanelView _statusPanel;

        public SidePanelView() {
            this.InitializeComponent();

            this._statusPanel = new StatusPanelView();
            this._statusPanel.VerticalAlignment = VerticalAlignment.Stretch;
            this.DataContextChanged += this.OnDataContextChanged;
        }
    }
}
