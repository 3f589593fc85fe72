/*
 * Supports a control that hosts data grids. It commits a pending cell edit when a grid unloads,
 * and it passes mouse-wheel input from inner elements up to their parent so the surrounding layout
 * can scroll.
 */
namespace App.Ui
{
    using GarteVio.Data.Settings;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GridScrollHost.xaml
    /// </summary>
    public sealed partial class GridScrollHost : UserControl
    {
        public GridScrollHost()
        {
            InitializeComponent();
        }

        private void OnCellControlUnloaded(object sender, RoutedEventArgs e)
        {
            var dataGrid = (DataGrid)sender;
            // The handler must be attached to a DataGrid, or the cast throws. Passing true commits
            // the cell and leaves edit mode.
            dataGrid.CommitEdit(DataGridEditingUnit.Cell, true);
        }

        private void OnUiElementPreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {   // Manually bubble-up event to DataGrid scroll works
            if (!e.Handled)
            {
                // The original event is marked handled so the inner element cannot consume it. A
                // new wheel event with the same delta is then raised on the parent, and if that
                // parent is null or not a UIElement, the input is dropped.
                e.Handled = true;
                var eventArg = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent,
                    Source = sender
                };
                var parent = ((Control) sender).Parent as UIElement;
                parent?.RaiseEvent(eventArg);
            }
        }
    }
}
