/*
 * Bindable view of one sensor, attached through BindSensor with an index. It exposes value text, a
 * tooltip, a background color and an update switch. Public color helpers interpolate single
 * channels and whole colors, and build a low, middle and high gradient.
 */
using System.ComponentModel;
using System.Windows.Media;

public interface ISensorViewModel : INotifyPropertyChanged
{
    ISensor Sensor { get; }

    string Value { get; }

    Color BackgroundColor { get; }

    bool DoUpdate { get; set; }

    string ToolTip { get; }

    byte InterpolateChannel(byte from, byte to, double ratio);

    Color InterpolateColor(Color from, Color to, double ratio);

    Color GetGradientColor(double value, Color low, Color middle, Color high);

    void BindSensor(ISensor sensor, int index);
}
