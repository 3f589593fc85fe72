/*
 * Keeps a DataGrid's column sort arrows in step with the sort held by the view model in the
 * DataContext. When the DataContext becomes a matching view model, the view model is stored and
 * the arrows are set from its SortDescription. A refresh handler is then registered that clears
 * every arrow. PropertyChanged is also watched, so a change to the sort property reapplies the
 * arrows.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Ui
{
    /// <summary>
    /// Interaction logic for MemtestLog.xaml
    /// </summary>
    public sealed partial class MemtestLog
    {
        private ISensorTableViewModel _viewModel;

        public MemtestLog()
        {
            this.InitializeComponent();

            this.DataContextChanged += this.OnDataContextChanged;
        }

        /// <summary>
        /// Only the one property name checked below triggers re-marking; other view model changes
        /// are ignored.
        /// </summary>
        private void OnDataContextUpdated(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == StringResolver.ResolveString(-406591187))
            {
                this.UpdateColumnSort(this.SortGrid, this._viewModel.SortDescription);
            }
        }

        private void OnDataGridUnloaded(object sender, RoutedEventArgs e)
        {
            var dataGrid = (DataGrid)sender;
            // Committing the pending row edit when the grid unloads pushes values still being
            // edited to their source before the grid goes away.
            dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
        }

        private void ClearDataGridColumnSort()
        {
            foreach (DataGridColumn column in this.SortGrid.Columns)
            {
                column.SortDirection = null;
            }
        }

        private void UpdateColumnSort(DataGrid dataGrid, SortDescription description)
        {
            // Remove sort for all columns.
            foreach (DataGridColumn dataGridColumn in dataGrid.Columns)
            {
                dataGridColumn.SortDirection = null;
            }

            // Get current sort column.
            var sortColumn = dataGrid.Columns.FirstOrDefault(x => ((Binding)x.ClipboardContentBinding).Path.Path == description.PropertyName);
            if (sortColumn != null)
            {
                // Reset sort and apply.
                sortColumn.SortDirection = description.Direction;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext that is not this view model type leaves the previously stored view
            // model in place.
            if (!(this.DataContext is ISensorTableViewModel newViewModel))
            {
                return;
            }

            this._viewModel = newViewModel;
            this.UpdateColumnSort(this.SortGrid, this._viewModel.SortDescription);

            // When the sort description is updated.
            this._viewModel.AddRefreshHandler((_, __) => this.ClearDataGridColumnSort());

            // Subscribe to any view model updates.
            this._viewModel.PropertyChanged += this.OnDataContextUpdated;
        }
    }
}
