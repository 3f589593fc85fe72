/*
 * Bindable filter, sort and grouping options for the sensor table: whether only enabled sensors
 * show, which device kinds are included, how sensors are grouped, and the current sort. Each
 * option has labels for the view, and the combined choices can be read or replaced as one
 * SensorFilterSettings.
 */
using System.ComponentModel;
using System.Windows.Input;
using GarteVio.Data.Config;

#pragma warning disable 1591

public interface ISensorFilterViewModel : INotifyPropertyChanged {
    string FilterTitle { get; }
    string FilterAllLabel { get; }
    string FilterOnlyEnabledLabel { get; }
    string CpuLabel { get; }
    string GpuLabel { get; }
    string MemoryLabel { get; }
    string MotherboardLabel { get; }
    string StorageLabel { get; }
    string OtherLabel { get; }
    SortDescription SortDescription { get; set; }
    EnabledSensorFilterEnum EnabledSensorFilter { get; set; }
    bool IsCpuSensorsIncluded { get; set; }
    bool IsGpuSensorsIncluded { get; set; }
    bool IsMotherboardSensorsIncluded { get; set; }
    bool IsMemorySensorsIncluded { get; set; }
    bool IsStorageSensorsIncluded { get; set; }
    bool IsOtherDeviceSensorsIncluded { get; set; }
    string GroupTitle { get; }
    string GroupByDeviceLabel { get; }
    string NoGroupLabel { get; }
    SensorGroupEnum SensorGroup { get; set; }
    ICommand ResetSortCommand { get; }
    string ResetColumnSortingLabel { get; }
    string GroupingGroupName { get; }
    string FilterGroupName { get; }
    SensorFilterSettings MonitoringTableConfig { get; set; }
}
