/*
 * One OxyPlot line graph for a single sensor. It exposes the PlotModel and PlotController, the
 * sensor with its name, value string, device name, icon and tooltip, and methods to set the
 * sensor, refresh and reset the graph range.
 */
using System.ComponentModel;
using GarteVio.Providers.Icons;
using OxyPlot;

public interface ISensorGraphSingleLineViewModel : INotifyPropertyChanged
{
    PlotModel Model { get; }
    PlotController PlotController { get; }
    ISensor Sensor { get; set; }
    bool DoUpdate { get; set; }
    double YAxisMinimumMaxValue { get; set; }
    string SensorName { get; }
    string SensorValueStr { get; }
    LandaraPackIconKind IconKind { get; }
    string Tooltip { get; }
    string DeviceName { get; }

    void SetSensor( ISensor sensor );
    void Refresh();
    void ResetGraphRange();
}
