/// <summary>
/// One usage tab's device: the selected reading is drawn in the first graph, the default one in
/// the second.
/// </summary>
public sealed class DeviceEntry : DeviceUsageInfo
{
    private ISensorItem _selectedDevice;
    private ISensorItem _defaultDevice;

    public string DeviceName { get; set; }

    public ISensorItem GetSelectedDevice() => _selectedDevice;

    public void SetSelectedDevice(ISensorItem device) => _selectedDevice = device;

    public ISensorItem GetDefaultDevice() => _defaultDevice;

    public void SetDefaultDevice(ISensorItem device) => _defaultDevice = device;
}
