/// <summary>
/// Bindable sensor row that exposes a sensor item, its value text, a tooltip and a background
/// color. UpdateSensor takes a new sensor item and an integer. The blend helpers mix two bytes or
/// two colors by a double weight, and BlendColorGradient takes a position with three colors.
/// </summary>
public interface ISensorViewModel : System.ComponentModel.INotifyPropertyChanged
{
    ISensorItem Sensor { get; }
    
    string Value { get; }
    
    
    
    
    System.Windows.Media.Color BackgroundColor { get; }
    bool DoUpdate { get; set; }
    byte BlendByte(byte p0, byte p1, double p2);
    
    System.Windows.Media.Color BlendColor(System.Windows.Media.Color p0, System.Windows.Media.Color p1, double p2);
    
    System.Windows.Media.Color BlendColorGradient(double p0, System.Windows.Media.Color p1, System.Windows.Media.Color p2, System.Windows.Media.Color p3);
    string ToolTip { get; }
    
    void UpdateSensor(ISensorItem p0, int p1);
}
