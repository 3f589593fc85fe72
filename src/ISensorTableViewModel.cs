/*
 * Sensor table contract: column header, sensor-class, device, filter and action label strings. It
 * holds the settable Sensors list, an ICollectionView, optional-column toggles, a sort
 * description, a class filter and a filter config. A sensors-changed notification is exposed
 * through subscribe and unsubscribe methods rather than a C# event member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Models.SysInfo;

public interface ISensorTableViewModel : INotifyPropertyChanged
{
    string DeviceLabel              { get; }
    string NameLabel                { get; }
    string ValueLabel               { get; }
    string MinValueLabel            { get; }
    string MaxValueLabel            { get; }
    List<ISensor> Sensors           { get; set; }
    /// <summary>
    /// ICollectionView is the WPF abstraction for sorting, filtering and grouping a collection;
    /// SortDescription below is the element type of its SortDescriptions.
    /// </summary>
    ICollectionView SensorsCollectionView { get; }

    /// <summary>
    /// Each optional column pairs a settable bool with a read-only Visibility, so through this
    /// interface the bool is the only way to change that column's visibility.
    /// </summary>
    bool ShowDeviceTypeColumn { get; set; }
    Visibility IsDeviceTypeColumnVisible { get; }

    bool ShowSensorClassColumn { get; set; }
    Visibility IsSensorClassColumnVisible { get; }

    string TemperatureLabel         { get; }
    string VoltageLabel             { get; }
    string CurrentLabel             { get; }
    string PowerLabel               { get; }
    string FanLabel                 { get; }
    string FrequencyLabel           { get; }
    string UsageLabel               { get; }
    string OtherLabel               { get; }

    string CpuLabel                 { get; }
    string GpuLabel                 { get; }
    string MemoryLabel              { get; }
    string MotherboardLabel         { get; }
    string StorageLabel             { get; }

    string FilterTitle              { get; }
    string FilterAllLabel           { get; }
    string FilterOnlyEnabledLabel   { get; }

    bool ShowEnabledColumn { get; set; }
    Visibility IsEnabledColumnVisible { get; }

    SortDescription SortDescription { get; set; }

    string MonitoringActionsTitle { get; }
    string MonitoringResetMinMaxTitle { get; }
    string MonitoringResetColumnSorting { get; }

    ICommand ResetMinMaxCommand { get; }

    string AvgValueLabel { get; }
    SensorClass SensorClassFilter { get; set; }

    SensorFilterViewModel  MonitoringTableConfig { get; set; }

    /// <summary>
    /// Passes the sensor list and filter config together; both also have their own setters, Sensors
    /// and MonitoringTableConfig.
    /// </summary>
    void UpdateSensors( List<ISensor> sensors,
                        SensorFilterViewModel config );

    /// <summary>
    /// Handlers are added and removed through this method pair instead of a C# event.
    /// </summary>
    void SubscribeSensorsChanged( EventHandler<EventArgs> handler );
    void UnsubscribeSensorsChanged( EventHandler<EventArgs> handler );
}
