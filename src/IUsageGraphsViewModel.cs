/*
 * Updatable, bindable pair of sensor graph view models, each with its own Visibility, set up
 * through Initialize with a DeviceUsageInfo.
 */
using System.ComponentModel;
using System.Windows;

public interface IUsageGraphsViewModel : IUpdatableItem, INotifyPropertyChanged
{
    ISensorGraphViewModel FirstOxyGraphSingleLineUserControlViewModel { get; }

    ISensorGraphViewModel SecondOxyGraphSingleLineUserControlViewModel { get; }

    Visibility IsUsageGraph1Visible { get; }

    Visibility IsUsageGraph2Visible { get; }

    void Initialize(DeviceUsageInfo usageInfo);
}
