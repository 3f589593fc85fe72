/// <summary>
/// Reads the whole list of device series, or replaces it in one call.
/// </summary>
public interface IDeviceSeriesStore
{
    System.Collections.Generic.List<IDeviceSeries> GetDeviceSeries();
    void SetDeviceSeries(System.Collections.Generic.List<IDeviceSeries> p0);
}
