/*
 * Bindable, editable sensor contract. Settable fields place it by location, sub-location, two
 * indexes, reading location, class and device type. UpdateValue accepts a new reading, while
 * read-only members expose current, minimum, maximum and average values and their display strings.
 * A double-to-string Formatter, OxyPlot data points and the last read outcome are also exposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

using OxyPlot;

public interface ISensor : IEditableObject, INotifyPropertyChanged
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

    void UpdateValue(double value);

    Func<double, string> Formatter { get; }

    SensorReadOutcome SensorReadResult { get; }

    bool IsWheaSensor { get; set; }

    void NotifyDisplayChanged();

    /// <summary>
    /// Enabled-change handlers are added and removed through these two methods instead of a public
    /// event.
    /// </summary>
    void SubscribeEnabledChanged(EventHandler<EventArgs> handler);

    void UnsubscribeEnabledChanged(EventHandler<EventArgs> handler);
}
