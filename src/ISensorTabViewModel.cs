/*
 * A titled tab with an icon kind and an ISensorSelection view model, settable one at a time or
 * together through SetIconAndViewModel.
 */
using System.ComponentModel;
using GarteVio.Providers.Icons;

public interface ISensorTabViewModel : INotifyPropertyChanged
{
    string Title { get; }
    LandaraPackIconKind LandaraPackIconKind { get; set; }
    ISensorSelection UsageUserControlViewModel { get; set; }

    void SetIconAndViewModel( LandaraPackIconKind iconKind, ISensorSelection viewModel );
}
