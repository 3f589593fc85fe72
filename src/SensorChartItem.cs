using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using OxyPlot;

/// <summary>
/// A recorded sensor series, rebuilt from a saved real-time snapshot for the status dialog.
/// The statistics are taken from OxyRealTimePoints, which must hold at least one point.
/// </summary>
public sealed class SensorChartItem : SensorAxisViewModel, IDeviceSeries, ISensorItem, IEditableObject, INotifyPropertyChanged
{
    private bool _isEnabled;
    private EventHandler<EventArgs> _isEnabledChanged;

    public SensorChartItem(ILocalizer localizer) : base(localizer)
    {
    }

    public List<DataPoint> OxyRealTimePoints { get; set; }

    public string Name { get; set; }

    public string DeviceName { get; set; }

    public bool IsYesNo
    {
        get => isToggle;
        set => isToggle = value;
    }

    public DeviceType DeviceType { get; set; }

    public SensorLocationEnum SubLocation { get; set; }

    public ReadingLocationEnum ReadingLocation { get; set; }

    public int LocationIndex { get; set; }

    public int LocationIndex2 { get; set; }

    public bool IsWheaSensor { get; set; }

    public double LastUpdateTime => 0;

    public bool IsAvailable => true;

    public RawHardwareRecord SensorReadResult => default(RawHardwareRecord);

    public double Value => OxyRealTimePoints.Last().Y;

    public double MinValue => OxyRealTimePoints.Min(p => p.Y);

    public double MaxValue => OxyRealTimePoints.Max(p => p.Y);

    public double AvgValue => OxyRealTimePoints.Average(p => p.Y);

    public string ValueStr => FormatValue(Value);

    public string MinValueStr => FormatValue(MinValue);

    public string MaxValueStr => FormatValue(MaxValue);

    public string AvgValueStr => FormatValue(AvgValue);

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (SetStruct(ref _isEnabled, value, null, nameof(IsEnabled)))
            {
                _isEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public void AddValue(double value)
    {
    }

    public void AddValueChangedHandler(EventHandler<EventArgs> handler)
    {
        _isEnabledChanged += handler;
    }

    public void RemoveValueChangedHandler(EventHandler<EventArgs> handler)
    {
        _isEnabledChanged -= handler;
    }
}
