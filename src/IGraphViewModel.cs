using System.ComponentModel;
using OxyPlot;

/// <summary>
/// Minimal OxyPlot contract: a plot model and the controller that handles its input.
/// </summary>
public interface IGraphViewModel : INotifyPropertyChanged
{
    PlotModel Model { get; }
    PlotController PlotController { get; }
}
