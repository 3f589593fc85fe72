/*
 * Holds a list of device series and starts with an empty list. SetDeviceSeries stores the caller's
 * own list, so both share it, and null is accepted.
 */
using System.Collections.Generic;

public sealed class ItemsContainer : IDeviceSeriesStore
{
    private List<IDeviceSeries> _deviceSeries;

    public ItemsContainer()
    {
        SetDeviceSeries(new List<IDeviceSeries>());
    }

    public List<IDeviceSeries> GetDeviceSeries()
    {
        return _deviceSeries;
    }

    public void SetDeviceSeries(List<IDeviceSeries> deviceSeries)
    {
        _deviceSeries = deviceSeries;
    }
}
