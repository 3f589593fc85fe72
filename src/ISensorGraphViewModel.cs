/*
 * Single-sensor OxyPlot graph over ISensorData. Besides the plot model and controller, it exposes
 * min, max and average value strings, a full name and a title background brush. It also has a
 * BitmapSource PngImage with UpdatePngImage and SetSize methods taking a width and height.
 */
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteVio.Providers.Icons;
using OxyPlot;

public interface ISensorGraphViewModel : INotifyPropertyChanged
{
    PlotModel Model { get; }
    PlotController PlotController { get; }
    SolidColorBrush TitleBackgroundColorBrush { get; }
    ISensorData Sensor { get; set; }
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
    /// Sets the sensor and doUpdate in one call, in place of the separate Sensor and DoUpdate
    /// setters.
    /// </summary>
    void SetSensor( ISensorData sensor, bool doUpdate );
    void Refresh();
    void SetSize( int width, int height );
    void UpdatePngImage( int width, int height );
}
