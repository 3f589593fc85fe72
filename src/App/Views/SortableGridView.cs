/*
 * Keeps the data grid's column sort arrows in step with the view model's SortDescription. When a
 * SortableGridViewModel becomes the data context, the view stores it, applies its current sort at
 * once, hands a clearing handler to ebg and listens for SortDescription changes to reapply.
 * Columns are matched to the sort by the path of their clipboard content binding.
 */
namespace App.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Linq;
using System;

/// <summary>
/// Shows a data grid whose column sort arrows follow the sort description of its view model.
/// </summary>
public sealed partial class SortableGridView : UserControl
{
    private SortableGridViewModel viewModel;

    public SortableGridView()
    {
        InitializeComponent();

        DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Reads DataContext rather than e.NewValue; any other type leaves the stored view model
        // and subscriptions unchanged.
        if (!(DataContext is SortableGridViewModel benchmarkViewModel))
        {
            return;
        }

        viewModel = benchmarkViewModel;
        ApplySortDescription(resultsGrid, viewModel.SortDescription);

        viewModel.ebg(OnSortCleared);
        viewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    private void OnResultsGridUnloaded(object sender, RoutedEventArgs e)
    {
        var dataGrid = (DataGrid)sender;
        // Commits a pending row edit and leaves edit mode when the grid unloads.
        dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(viewModel.SortDescription))
        {
            ApplySortDescription(resultsGrid, viewModel.SortDescription);
        }
    }

    private void OnSortCleared(object? sender, EventArgs e)
    {
        ClearSortDirections();
    }

    /// <summary>
    /// Removes every column's arrow without touching the view model's SortDescription.
    /// </summary>
    private void ClearSortDirections()
    {
        foreach (var item in resultsGrid.Columns)
        {
            item.SortDirection = null;
        }
    }

    private void ApplySortDescription(DataGrid dataGrid, System.ComponentModel.SortDescription sortDescription)
    {
        foreach (var column in dataGrid.Columns)
        {
            column.SortDirection = null;
        }

        // Each column checked before a match needs a Binding as its ClipboardContentBinding; a
        // PropertyName matching no path leaves all arrows cleared.
        var sortedColumn = dataGrid.Columns.FirstOrDefault(candidate => ((Binding)candidate.ClipboardContentBinding).Path.Path == sortDescription.PropertyName);

        if (sortedColumn is not null)
        {
            sortedColumn.SortDirection = sortDescription.Direction;
        }
    }
}
