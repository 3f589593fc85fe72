/*
 * Fills an observable list of titled rows from a graphics card descriptor, adding vendor, codename
 * and firmware rows only when the descriptor returns a non-empty value for them. Rows keep the
 * descriptor's getter and a title lookup through the localizer rather than fixed strings.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

/// <summary>
/// GPU card of the system information overview: one per graphics card, with a row for each value
/// the card reports.
/// </summary>
public sealed class TestPropertyProvider : NotifyPropertyChangedBase, GpuOverviewViewModel, ComponentOverviewViewModel2, INotifyPropertyChanged
{
    private readonly ILocalizer _localizer;
    private readonly IViewModelFactory _viewModelFactory;
    private readonly ObservableCollection<ITitledValue> _properties;
    private IHwInfoDescriptor _descriptor;

    public TestPropertyProvider(ILocalizer localizer, IViewModelFactory viewModelFactory)
    {
        _localizer = localizer;
        _viewModelFactory = viewModelFactory;
        _properties = new ObservableCollection<ITitledValue>();
        // Every localizer change raises a change notice here as well; the subscription lasts as
        // long as the localizer does, since it is never removed.
        _localizer.PropertyChanged += (sender, e) => RaisePropertyChanged2(string.Empty);
    }

    public ObservableCollection<ITitledValue> Properties => _properties;

    public LandaraPackIconKind TitleIcon => LandaraPackIconKind.Gpu;

    public string Name => _descriptor?.Name;

    public void Initialize(IHwInfoDescriptor descriptor)
    {
        // The descriptor must not be null; rows are rebuilt from scratch, so a card with only a
        // vendor and a firmware version ends up with two rows, in that order.
        _descriptor = descriptor;
        _properties.Clear();
        if (!string.IsNullOrEmpty(descriptor.GetManufacturer()))
        {
            _properties.Add(_viewModelFactory.CreateTitledValue(() => _localizer["GpuVendorTitle"], descriptor.GetManufacturer));
        }
        if (!string.IsNullOrEmpty(descriptor.GetCodename()))
        {
            _properties.Add(_viewModelFactory.CreateTitledValue(() => _localizer["GpuCodenameTitle"], descriptor.GetCodename));
        }
        if (!string.IsNullOrEmpty(descriptor.GetFirmwareVersion()))
        {
            _properties.Add(_viewModelFactory.CreateTitledValue(() => _localizer["GpuBiosVersionTitle"], descriptor.GetFirmwareVersion));
        }
        RaisePropertyChanged2(string.Empty);
    }
}
