/// <summary>
/// Editable, observable sensor series that carries device and series names, a list of OxyPlot
/// points, and a yes/no flag.
/// </summary>
public interface IDeviceSeries : ISensorItem, System.ComponentModel.IEditableObject, System.ComponentModel.INotifyPropertyChanged
{
    System.Collections.Generic.List<OxyPlot.DataPoint> OxyRealTimePoints { get; set; }
    
    string DeviceName { get; set; }
    string Name { get; set; }
    
    bool IsYesNo { get; set; }
    
}
