/*
 * Bindable state for the sensor table: the sensor items and a collection view over them, switches
 * for optional columns with matching WPF visibilities, a sensor class filter, the current sort and
 * a min/max reset command. ApplyTableConfig takes the sensors together with SensorFilterSettings,
 * and refresh handlers can be added and removed so other code hears table refreshes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Models.SysInfo;

#pragma warning disable 1591

public interface ISensorTableViewModel : INotifyPropertyChanged {
    string DeviceLabel { get; }
    string NameLabel { get; }
    string ValueLabel { get; }
    string MinValueLabel { get; }
    string MaxValueLabel { get; }
    List<ISensorItem>? Sensors { get; set; }
    /// <summary>
    /// An ICollectionView lets sorting and filtering apply without changing the underlying list.
    /// </summary>
    ICollectionView SensorsCollectionView { get; }
    /// <summary>
    /// Each Show flag pairs with a read-only Visibility, so code sets the bool while the view binds
    /// the visibility.
    /// </summary>
    bool ShowDeviceTypeColumn { get; set; }
    Visibility IsDeviceTypeColumnVisible { get; }
    bool ShowSensorClassColumn { get; set; }
    Visibility IsSensorClassColumnVisible { get; }
    string TemperatureLabel { get; }
    string VoltageLabel { get; }
    string CurrentLabel { get; }
    string PowerLabel { get; }
    string FanLabel { get; }
    string FrequencyLabel { get; }
    string UsageLabel { get; }
    string OtherLabel { get; }
    string CpuLabel { get; }
    string GpuLabel { get; }
    string MemoryLabel { get; }
    string MotherboardLabel { get; }
    string StorageLabel { get; }
    string FilterTitle { get; }
    string FilterAllLabel { get; }
    string FilterOnlyEnabledLabel { get; }
    bool ShowEnabledColumn { get; set; }
    Visibility IsEnabledColumnVisible { get; }
    SortDescription SortDescription { get; set; }
    string MonitoringActionsTitle { get; }
    string MonitoringResetMinMaxTitle { get; }
    string MonitoringResetColumnSorting { get; }
    ICommand ResetMinMaxCommand { get; }
    string AvgValueLabel { get; }
    SensorClass SensorClassFilter { get; set; }
    SensorFilterSettings MonitoringTableConfig { get; set; }
    void ApplyTableConfig(List<ISensorItem> sensors, SensorFilterSettings tableConfig);
    void AddRefreshHandler(EventHandler<EventArgs> handler);
    void RemoveRefreshHandler(EventHandler<EventArgs> handler);
}
