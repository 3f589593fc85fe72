/*
 * Code-behind for a view with a DataGrid whose pending row edit is committed when the grid
 * unloads.
 */
using System.Windows.Controls;

namespace App.Ui
{
    public sealed partial class GridCommitView
    {
        public GridCommitView()
        {
            InitializeComponent();
        }

        private void OnDataGridUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var grid = (DataGrid) sender;
            // Commits the current row edit and leaves editing mode, so values still being edited
            // are written to the bound item.
            grid.CommitEdit(DataGridEditingUnit.Row, true);
        }
    }
}
