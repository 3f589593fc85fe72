/*
 * Code-behind for an editable data grid view. It passes mouse wheel scrolling from the grid up to
 * its parent, so the surrounding container scrolls, and it commits a pending row edit when the
 * grid unloads.
 */
namespace App.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for DataGridEditView.xaml
    /// </summary>
    public sealed partial class DataGridEditView
    {
        public DataGridEditView()
        {
            InitializeComponent();
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                // Marking the original event handled stops the grid from scrolling itself. A copy
                // is then raised as a plain MouseWheel event on the logical parent. If the parent
                // is not a UIElement, the wheel is simply consumed.
                e.Handled = true;

                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent,
                    Source = sender
                };

                var parent = ((Control)sender).Parent as UIElement;

                parent?.RaiseEvent(eventArg);
            }
        }

        private void OnDataGridUnloaded(object sender, RoutedEventArgs e)
        {
            var dataGrid = (DataGrid)sender;
            // Commits the row being edited so that values typed but not yet committed are kept
            // when the view goes away.
            dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
        }
    }
}
