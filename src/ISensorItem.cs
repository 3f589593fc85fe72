/*
 * Bindable, editable sensor reading: location fields, sensor class and device type describe where
 * it comes from, current, min, max and average values appear both as doubles and as strings, and
 * OxyRealTimePoints holds plotted points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using OxyPlot;

public interface ISensorItem : IEditableObject, INotifyPropertyChanged
{
    string UsageClass { get; set; }

    bool IsExpanded { get; set; }

    SensorLocationEnum Location { get; set; }

    SensorLocationEnum SubLocation { get; set; }

    int LocationIndex { get; set; }

    int LocationIndex2 { get; set; }

    ReadingLocationEnum ReadingLocation { get; set; }

    SensorClass SensorClass { get; set; }

    DeviceType DeviceType { get; set; }

    /// <summary>
    /// Held as a double, not a DateTime or TimeSpan.
    /// </summary>
    double LastUpdateTime { get; }

    bool IsYesNo { get; }

    string Name { get; }

    string DeviceName { get; }

    double Value { get; }

    double MinValue { get; }

    double MaxValue { get; }

    double AvgValue { get; }

    string ValueStr { get; }

    string AvgValueStr { get; }

    string MinValueStr { get; }

    string MaxValueStr { get; }

    string Unit { get; }

    bool IsAvailable { get; }

    bool IsEnabled { get; set; }

    List<DataPoint> OxyRealTimePoints { get; }

    void ShowAsPercentageOf(double maxValue);

    Func<double, string> Formatter { get; }

    RawHardwareRecord SensorReadResult { get; }

    bool IsWheaSensor { get; set; }

    void ResetMinMax();

    /// <summary>
    /// Value changes are reported through this add/remove pair, separately from
    /// INotifyPropertyChanged.
    /// </summary>
    void AddValueChangedHandler(EventHandler<EventArgs> handler);

    void RemoveValueChangedHandler(EventHandler<EventArgs> handler);
}
