/*
 * Bindable OxyPlot graph tile for one sensor: a PlotModel and PlotController, current, min, max
 * and average texts, an icon, a title brush and a PNG bitmap, with SetSensor, Reset and Move as
 * actions.
 */
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteVio.Providers.Icons;
using OxyPlot;

public interface ISensorGraphViewModel2 : INotifyPropertyChanged
{
    PlotModel Model { get; }

    PlotController PlotController { get; }

    SolidColorBrush TitleBackgroundColorBrush { get; }

    ISensor Sensor { get; set; }

    bool DoUpdate { get; set; }

    double YAxisMinimumMaxValue { get; set; }

    string Tooltip { get; }

    string SensorName { get; }

    string SensorValueStr { get; }

    LandaraPackIconKind IconKind { get; }

    string SensorMinValueStr { get; }

    string SensorMaxValueStr { get; }

    string FullName { get; }

    string SensorAvgValueStr { get; }

    BitmapSource PngImage { get; }

    /// <summary>
    /// Takes the sensor and the update flag together, mirroring the settable Sensor and DoUpdate
    /// pair.
    /// </summary>
    void SetSensor(ISensor sensor, bool doUpdate);

    void Reset();

    void Move(int x, int y);
}
