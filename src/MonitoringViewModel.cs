/*
 * Backs the monitoring table's filter and grouping controls. The label properties read their text
 * through the localizer, and the other properties read and write a shared SensorFilterSettings
 * object held in MonitoringTableConfig. Each setter updates that settings object first and then
 * raises a change notification for its own property. MonitoringTableConfig must be assigned before
 * any grouping, sorting or filter property is used, since they all dereference it with no null
 * check. Replacing the config, or any change reported by the localizer, re-raises notifications
 * for the whole view model so that bindings re-read every value.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using GarteVio.Data.Config;
using GarteVio.Models.SysInfo;

public sealed class MonitoringViewModel : NotifyPropertyChangedBase, ISensorFilterViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer m_LanguageManager;
    /// <summary>
    /// Null until MonitoringTableConfig is set; all grouping, sorting and device-filter properties
    /// read and write through it.
    /// </summary>
    private SensorFilterSettings m_SensorsDataGroup;
    private string m_GroupingGroupName;
    private string m_FilterGroupName;
    ICommand m_ResetSortCommand;

    public MonitoringViewModel(ILocalizer languageManager)
    {
        m_LanguageManager = languageManager;
        m_LanguageManager.PropertyChanged += HandleLanguageChanged;
        
        // Each instance gets its own random GUID names, so two view models never produce the same
        // group name.
        m_GroupingGroupName = Guid.NewGuid().ToString();
        m_FilterGroupName = Guid.NewGuid().ToString();
        
        // The lambda reads MonitoringTableConfig when the command runs, not when it is built, so
        // it resets whichever settings object is assigned at that time.
        ResetSortCommand = new RelayCommand(a => MonitoringTableConfig.ResetSort());
    }
    
    /// <summary>
    /// Each label looks up its text through the localizer on every read, so bindings pick up new
    /// text after a broad change notification.
    /// </summary>
    public string ResetColumnSortingLabel => m_LanguageManager[StringResolver.ResolveString(-406620137)];
    public string FilterTitle => m_LanguageManager[StringResolver.ResolveString(-406620111)];
    public string FilterAllLabel => m_LanguageManager[StringResolver.ResolveString(-406620087)];
    public string FilterOnlyEnabledLabel => m_LanguageManager[StringResolver.ResolveString(-406620051)];
    public string GroupTitle => m_LanguageManager[StringResolver.ResolveString(-406619754)];
    public string GroupByDeviceLabel => m_LanguageManager[StringResolver.ResolveString(-406619736)];
    public string NoGroupLabel => m_LanguageManager[StringResolver.ResolveString(-406619686)];
    public string CpuLabel => m_LanguageManager[StringResolver.ResolveString(-406619653)];
    public string GpuLabel => m_LanguageManager[StringResolver.ResolveString(-406619895)];
    public string MemoryLabel => m_LanguageManager[StringResolver.ResolveString(-406619865)];
    public string MotherboardLabel => m_LanguageManager[StringResolver.ResolveString(-406619856)];
    public string StorageLabel => m_LanguageManager[StringResolver.ResolveString(-406619818)];
    public string OtherLabel => m_LanguageManager[StringResolver.ResolveString(-406626184)];
    public ICommand ResetSortCommand
    {
        get => m_ResetSortCommand;
        private set => m_ResetSortCommand = value;
    }

    public SensorFilterSettings MonitoringTableConfig
    {
        get => m_SensorsDataGroup;
        set
        {
            // When SetReference reports no change, the broad notification below is skipped.
            if (!SetReference(ref m_SensorsDataGroup, value, null, StringResolver.ResolveString(-406619808)))
            {
                return;
            }
            
            // An empty property name tells binding clients that every property may have changed,
            // so the grouping, sorting and filter properties re-read the new settings object.
            RaisePropertyChanged2(string.Empty);
        }
    }
    private void HandleLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any property change on the localizer, whatever its name, refreshes all bindings so every
        // label re-reads its text.
        RaisePropertyChanged2(string.Empty);
    }

    public SensorGroupEnum SensorGroup
    {
        get => m_SensorsDataGroup.SensorGroup;
        set
        {
            // Unlike the sort and filter setters, this one has no equality check, so assigning the
            // current group still raises a notification.
            m_SensorsDataGroup.SensorGroup = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406591201));
        }
    }
    
    public SortDescription SortDescription
    {
        get => m_SensorsDataGroup.SortDescription;
        set
        {
            // Skips the settings call and the notification when the sort is unchanged.
            if (m_SensorsDataGroup.SortDescription == value)
            {
                return;
            }

            // The settings object applies the new sort itself and is given this view model as an
            // argument.
            m_SensorsDataGroup.SetSortDescription(this, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406591187));
        }
    }
    
    public EnabledSensorFilterEnum EnabledSensorFilter
    {
        get => m_SensorsDataGroup.EnabledSensorFilter;
        set
        {
            if (m_SensorsDataGroup.EnabledSensorFilter == value)
            {
                return;
            }
            
            m_SensorsDataGroup.EnabledSensorFilter = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406591161));
        }
    }
    
    public bool IsCpuSensorsIncluded 
    { 
        // Each device checkbox maps to whether that DeviceType is in DeviceTypeFilters; the setter
        // passes true or false to SetDeviceTypeFilter, which does the adding or removing.
        get => m_SensorsDataGroup.DeviceTypeFilters.Contains(DeviceType.Cpu);
        set
        {
            m_SensorsDataGroup.SetDeviceTypeFilter(DeviceType.Cpu, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406619516));
        }
    }
    
    public bool IsGpuSensorsIncluded
    {
        get => m_SensorsDataGroup.DeviceTypeFilters.Contains(DeviceType.Gpu);
        set
        {
            m_SensorsDataGroup.SetDeviceTypeFilter(DeviceType.Gpu, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406619493));
        }
    }
    
    public bool IsMotherboardSensorsIncluded 
    {
        get => m_SensorsDataGroup.DeviceTypeFilters.Contains(DeviceType.Motherboard);
        set
        {
            m_SensorsDataGroup.SetDeviceTypeFilter(DeviceType.Motherboard, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406619458));
        }
    }
    
    public bool IsMemorySensorsIncluded 
    {
        get => m_SensorsDataGroup.DeviceTypeFilters.Contains(DeviceType.Memory);
        set
        {
            m_SensorsDataGroup.SetDeviceTypeFilter(DeviceType.Memory, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406619427));
        }
    }
    
    public bool IsStorageSensorsIncluded
    {
        get => m_SensorsDataGroup.DeviceTypeFilters.Contains(DeviceType.Storage);
        set
        {
            m_SensorsDataGroup.SetDeviceTypeFilter(DeviceType.Storage, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406619393));
        }
    }
    
    public bool IsOtherDeviceSensorsIncluded
    {
        get => m_SensorsDataGroup.DeviceTypeFilters.Contains(DeviceType.Other);
        set
        {
            m_SensorsDataGroup.SetDeviceTypeFilter(DeviceType.Other, value);
            RaisePropertyChanged2(StringResolver.ResolveString(-406619618));
        }
    }

    public string GroupingGroupName
    {
        get => m_GroupingGroupName;
        private set => SetField(ref m_GroupingGroupName, value, null, StringResolver.ResolveString(-406619587));
    }
    
    public string FilterGroupName
    {
        get => m_FilterGroupName;
        private set => SetField(ref m_FilterGroupName, value, null, StringResolver.ResolveString(-406619563));
    }
}
