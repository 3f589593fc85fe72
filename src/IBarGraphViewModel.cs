/// <summary>
/// Contract for one bindable bar in a benchmark bar graph, raising change notifications for WPF
/// bindings. It exposes the entry, sizing inputs and the colors used for default, same-hardware and
/// own bars. ControlWidth and MaximumValue are settable, while BarWidth is read-only, so the width
/// is left to the implementation. UpdateBar takes a new entry together with a double.
/// </summary>
public interface IBarGraphViewModel : System.ComponentModel.INotifyPropertyChanged
{
    void UpdateBar(BarGraphEntry p0, double p1);
    BarGraphEntry BarGraphItem { get; set; }
    
    double ControlWidth { get; set; }
    double MaximumValue { get; set; }
    double BarWidth { get; }
    string Title { get; }
    
    System.Windows.Media.Brush BackgroundBrush { get; }
    
    System.Windows.Media.Color StartColor { get; set; }
    
    System.Windows.Media.Color EndColor { get; set; }
    
    System.Windows.Media.Color OwnColor { get; set; }
    string SubTitle { get; }
    string Value { get; }
    System.Windows.Media.Color SameHardwareColor { get; set; }
    
    bool HasToolTips { get; }
    
    System.Collections.Generic.List<GarteVio.Data.Benchmark.Upload.BarGraphItemToolTip> ToolTips { get; }
}
