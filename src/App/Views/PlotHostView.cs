namespace App.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

/// <summary>
/// Hosts an OxyPlot view showing the model of its plot view model.
/// </summary>
public sealed partial class PlotHostView : UserControl
{
    private ISensorGraphViewModel2 plotViewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="PlotHostView"/> class.
    /// </summary>
    public PlotHostView()
    {
        InitializeComponent();
        // The plot model comes from the view model in the data context, so wiring waits for that
        // context.
        DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Ignores other context types and a repeat of the same view model, so it does not
        // subscribe twice.
        if (e.NewValue is not ISensorGraphViewModel2 viewModel ||
            plotViewModel == viewModel)
        {
            return;
        }
        if (plotViewModel is not null)
        {
            // Detaches from the old view model so it no longer drives this plot.
            plotViewModel.PropertyChanged -= OnViewModelPropertyChanged;
        }

        plotViewModel = viewModel;
        plotViewModel.PropertyChanged += OnViewModelPropertyChanged;

        // Shows the current model at once instead of waiting for its next change.
        plotView.Model = plotViewModel.Model;
    }

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // A new model instance must be assigned again, because the plot view keeps showing the old
        // one.
        if (string.Equals(e.PropertyName, nameof(plotViewModel.Model), StringComparison.Ordinal))
        {
            plotView.Model = plotViewModel.Model;
        }
    }
}
