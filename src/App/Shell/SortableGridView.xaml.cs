/*
 * Mirrors a GridDataModel's sort state onto a DataGrid's column header arrows. When the
 * DataContext becomes such a model it is stored, its current SortDescription is painted, and its
 * SortCleared and PropertyChanged events are hooked to clear or repaint the arrows. Sorting the
 * rows is left to the model.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Shell;

public sealed partial class SortableGridView : UserControl
{
    private GridDataModel _model;

    public SortableGridView()
    {
        InitializeComponent();
        DataContextChanged += OnDataContextChanged;
    }

    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only this resource-keyed property name repaints; other model changes leave the arrows
        // unchanged.
        if (e.PropertyName == ResourceStrings.GetString(-2145973468))
        {
            ApplySortDescription(GridControl, _model.SortDescription);
        }
    }

    private void OnSortCleared(object sender, EventArgs e)
    {
        ClearSortDirections();
    }

    /// <summary>
    /// Commits and leaves any row edit in progress, so a half-finished edit is written back when
    /// the grid unloads.
    /// </summary>
    private void GridControl_OnUnloaded(object sender, RoutedEventArgs e)
    {
        ((DataGrid)sender).CommitEdit(DataGridEditingUnit.Row, true);
    }

    private void ClearSortDirections()
    {
        foreach (var column in GridControl.Columns)
        {
            column.SortDirection = null;
        }
    }

    /// <summary>
    /// Resetting every column first means at most one arrow shows. Example: a descending sort on
    /// Name clears all arrows, then marks descending the column whose clipboard binding path is
    /// Name.
    /// </summary>
    private void ApplySortDescription(DataGrid dataGrid, SortDescription sortDescription)
    {
        foreach (var column in dataGrid.Columns)
        {
            column.SortDirection = null;
        }

        // Columns match by exact ClipboardContentBinding path, so each column needs a Binding
        // there for this search.
        var sortedColumn = dataGrid.Columns.FirstOrDefault(column =>
            ((Binding)column.ClipboardContentBinding).Path.Path == sortDescription.PropertyName);

        // With no matching path, every arrow stays cleared.
        if (sortedColumn != null)
        {
            sortedColumn.SortDirection = sortDescription.Direction;
        }
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Reads DataContext rather than e.NewValue; a context of another type leaves the earlier
        // model stored.
        var model = DataContext as GridDataModel;
        if (model == null)
        {
            return;
        }

        _model = model;
        // Painting before subscribing shows the model's sort as it stands when attached.
        ApplySortDescription(GridControl, _model.SortDescription);
        _model.SortCleared += OnSortCleared;
        _model.PropertyChanged += OnModelPropertyChanged;
    }
}
