/*
 * Keeps a plot view's Model in step with an ISensorGraphViewModel2 taken from DataContext. Each
 * new view model gets the PropertyChanged subscription moved from the old one, supplies the plot's
 * Model only if none is set, and later replaces it when it reports the matching property change.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class PlotHostView : UserControl
{
    private ISensorGraphViewModel2 _viewModel;

    public PlotHostView()
    {
        InitializeComponent();
        DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var viewModel = e.NewValue as ISensorGraphViewModel2;
        if (viewModel == null || ReferenceEquals(_viewModel, viewModel))
        {
            return;
        }

        // Detaching first stops a replaced view model from still driving this plot.
        if (_viewModel != null)
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
        }

        _viewModel = viewModel;
        _viewModel.PropertyChanged += OnViewModelPropertyChanged;

        // An existing Model is kept here; only a later property notification swaps it.
        if (plotView.Model == null)
        {
            plotView.Model = _viewModel.Model;
        }
    }

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // After this self-detach, the same instance is ignored by the reference check, so updates
        // resume only when a different view model arrives.
        if (e.PropertyName == ResourceStrings.GetString(-2145936748))
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
        }

        if (e.PropertyName == ResourceStrings.GetString(-2145935321))
        {
            plotView.Model = _viewModel.Model;
        }
    }
}
