/*
 * Exposes the sort, grouping and filter settings of a SensorFilterViewModel, held in
 * MonitoringTableConfig, as bindable properties along with localized labels. Every setting
 * property reads and writes straight through to that object, so MonitoringTableConfig must be
 * assigned before any of them is used. Assigning a new one re-notifies everything, and a language
 * change likewise re-notifies all properties so the labels reload.
 */
using System;
using System.ComponentModel;
using GarteVio.Data.Config;
using GarteVio.Models.SysInfo;

public sealed class SensorFilterViewModel2 : ViewModelBase, ISensorFilterViewModel, INotifyPropertyChanged
{
  private readonly ILocalizationService _languageDictionary;
  private SensorFilterViewModel _monitoringTableConfig;
  private string _groupingGroupName;
  private string _filterGroupName;

  public SensorFilterViewModel2(ILocalizationService languageDictionary)
  {
    _languageDictionary = languageDictionary;

    // The command parameter is ignored. The command reads MonitoringTableConfig when it executes,
    // so it acts on whichever config is current at that time.
    ResetSortCommand = new RelayCommand((_) =>
    {
      MonitoringTableConfig.ResetSort();
    });
    // A fresh GUID string per instance gives each view model its own pair of group names, so two
    // instances never share one.
    GroupingGroupName = Guid.NewGuid().ToString();
    FilterGroupName = Guid.NewGuid().ToString();
    _languageDictionary.PropertyChanged += OnLanguageChanged;
  }

  private void OnLanguageChanged(object? sender, PropertyChangedEventArgs e)
  {
    NotifyOfPropertyChange(string.Empty);
  }

  /// <summary>
  /// Each label looks up its key on every read, so after a language change the notification alone
  /// is enough to show the new text.
  /// </summary>
  public string ResetColumnSortingLabel => _languageDictionary["ViewModel.Sensor.ResetSortTootip"];

  public string FilterTitle => _languageDictionary["ViewModel.Sensor.Filter.Title"];

  public string FilterAllLabel => _languageDictionary["ViewModel.Sensor.Filter.All"];

  public string FilterOnlyEnabledLabel => _languageDictionary["ViewModel.Sensor.Filter.Enabled"];

  public string GroupTitle => _languageDictionary["ViewModel.Sensor.Group.Title"];

  public string GroupByDeviceLabel => _languageDictionary["ViewModel.Sensor.Group.ByDevice"];

  public string NoGroupLabel => _languageDictionary["ViewModel.Sensor.Group.None"];

  public string CpuLabel => _languageDictionary["ViewModel.Sensor.Group.Cpu"];

  public string GpuLabel => _languageDictionary["ViewModel.Sensor.Group.Gpu"];

  public string MemoryLabel => _languageDictionary["ViewModel.Sensor.Group.Memory"];

  public string MotherboardLabel => _languageDictionary["ViewModel.Sensor.Group.Motherboard"];

  public string StorageLabel => _languageDictionary["ViewModel.Sensor.Group.Storage"];

  public string OtherLabel => _languageDictionary["ViewModel.Sensor.Group.Other"];
  public System.Windows.Input.ICommand ResetSortCommand { get; private set; }

  public SensorFilterViewModel MonitoringTableConfig
  {
    get => _monitoringTableConfig;
    // Re-notifying every property on change is needed because all the setting properties below
    // read from this object.
    set
    {
      if (!SetAndNotifyIfChanged(ref _monitoringTableConfig,value))
      {
        return;
      }
      NotifyOfPropertyChange(string.Empty);
    }
  }

  public SensorGroupEnum SensorGroup
  {
    get => _monitoringTableConfig.SensorGroup;
    // There is no equality check here, unlike the other setters: every assignment is written
    // through and notified.
    set
    {
      _monitoringTableConfig.SensorGroup = value;
      NotifyOfPropertyChange(nameof(SensorGroup));
    }
  }

  public SortDescription SortDescription
  {
    get => _monitoringTableConfig.SortDescription;
    set
    {
      if ( _monitoringTableConfig.SortDescription == value)
      {
        return;
      }

      // The change goes through ApplySortDescription, with this instance passed along, rather than
      // by setting the property directly; an equal description is skipped.
      _monitoringTableConfig.ApplySortDescription(this, value);
      NotifyOfPropertyChange(nameof(SortDescription));
    }
  }

  public EnabledSensorFilterEnum EnabledSensorFilter
  {
    get => _monitoringTableConfig.EnabledSensorFilter;
    set
    {
      if (_monitoringTableConfig.EnabledSensorFilter == value)
      {
        return;
      }
      _monitoringTableConfig.EnabledSensorFilter = value;
      NotifyOfPropertyChange(nameof(EnabledSensorFilter));
    }
  }

  public bool IsCpuSensorsIncluded
  {
    // Each device flag reports whether its DeviceType is in DeviceTypeFilters. Setting it to true
    // or false asks SetDeviceTypeFilter to include or exclude that type.
    get => _monitoringTableConfig.DeviceTypeFilters.Contains(DeviceType.Cpu);
    set
    {
      _monitoringTableConfig.SetDeviceTypeFilter(DeviceType.Cpu, value);
      NotifyOfPropertyChange(nameof(IsCpuSensorsIncluded));
    }
  }

  public bool IsGpuSensorsIncluded
  {
    get => _monitoringTableConfig.DeviceTypeFilters.Contains(DeviceType.Gpu);
    set
    {
      _monitoringTableConfig.SetDeviceTypeFilter(DeviceType.Gpu, value);
      NotifyOfPropertyChange(nameof(IsGpuSensorsIncluded));
    }
  }

  public bool IsMotherboardSensorsIncluded
  {
    get => _monitoringTableConfig.DeviceTypeFilters.Contains (DeviceType.Motherboard);
    set
    {
      _monitoringTableConfig.SetDeviceTypeFilter(DeviceType.Motherboard, value);
      NotifyOfPropertyChange(nameof(IsMotherboardSensorsIncluded));
    }
  }

  public bool IsMemorySensorsIncluded
  {
    get => _monitoringTableConfig.DeviceTypeFilters.Contains(DeviceType.Memory);
    set
    {
      _monitoringTableConfig.SetDeviceTypeFilter(DeviceType.Memory, value);
      NotifyOfPropertyChange(nameof(IsMemorySensorsIncluded));
    }
  }

  public bool IsStorageSensorsIncluded
  {
    get => _monitoringTableConfig.DeviceTypeFilters.Contains(DeviceType.Storage);
    set
    {
      _monitoringTableConfig.SetDeviceTypeFilter(DeviceType.Storage, value);
      NotifyOfPropertyChange(nameof(IsStorageSensorsIncluded));
    }
  }

  public bool IsOtherDeviceSensorsIncluded
  {
    get => _monitoringTableConfig.DeviceTypeFilters.Contains(DeviceType.Other);
    set
    {
      _monitoringTableConfig.SetDeviceTypeFilter(DeviceType.Other, value);
      NotifyOfPropertyChange(nameof(IsOtherDeviceSensorsIncluded));
    }
  }

  /// <summary>
  /// Both names are set only in the constructor; the private setters keep them fixed for the
  /// lifetime of the instance.
  /// </summary>
  public string GroupingGroupName
  {
    get => _groupingGroupName;
    private set => SetAndNotifyIfChanged(ref _groupingGroupName, value);
  }

  public string FilterGroupName
  {
    get => _filterGroupName;
    private set => SetAndNotifyIfChanged(ref _filterGroupName, value);
  }
}
