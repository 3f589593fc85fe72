/*
 * Edits a CpuLandaraAdvancedThreadSettings object for the advanced per-thread CPU load options.
 * Assigning CpuLandaraAdvancedThreadConfig is the entry point. It makes sure at least one core
 * index is listed, rebuilds ActiveCores with one factory-made item per logical core, and selects
 * the matching unit entry in both duration combo boxes. It then announces every dependent
 * property. After that, the setters write straight into the same settings object. A change to a
 * core's Active flag, or any change in the localization service, makes the error and title
 * properties be read again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

/// <summary>
/// View model for per-thread CPU load settings. It edits the assigned CpuLandaraAdvancedThreadSettings
/// in place. Members without a null check require CpuLandaraAdvancedThreadConfig to be set first.
/// </summary>
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable")]
[SuppressMessage("Naming", "CA1724:Type names should not match namespaces")]
public sealed class CpuAdvancedThreadViewModel : ViewModelBase, ICpuLandaraAdvancedThreadViewModel, INotifyPropertyChanged
{
    private readonly ITestContext _testContext;
    private readonly ILocalizationService _languageProvider;
    private readonly IViewModelFactory _viewModelFactory;
    private CpuLandaraAdvancedThreadSettings _cpuLandaraAdvancedThreadConfig;
    private ObservableCollection<ComboBoxOption> _coreCycleDurationUnitComboBoxItems;
    private ComboBoxOption? _selectedCoreCycleDurationUnitComboBoxItem;
    private ObservableCollection<ComboBoxOption> _coreSwapDurationUnitComboBoxItems;
    private ComboBoxOption? _selectedCoreSwapDurationUnitComboBoxItem;

    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters")]
    public CpuAdvancedThreadViewModel(ITestContext testContext, ILocalizationService languageProvider, IViewModelFactory viewModelFactory)
    {
        _testContext = testContext;
        _languageProvider = languageProvider;
        _viewModelFactory = viewModelFactory;
        ActiveCores = new ObservableCollection<ICoreSelectionItem>();
        // Each option pairs a localization key with a time unit. When a config is assigned,
        // FirstOrDefault picks the first option whose Value equals the unit stored in the config.
        CoreCycleDurationUnitComboBoxItems = new ObservableCollection<ComboBoxOption>
        {
            viewModelFactory.CreateNamedValue("globalTextMillisecond", CpuLandaraAdvancedThreadSettingsTimeUnit.Milliseconds),
            viewModelFactory.CreateNamedValue("globalTextSecond", CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds),
            viewModelFactory.CreateNamedValue("globalTextMinute", CpuLandaraAdvancedThreadSettingsTimeUnit.Minutes),
            viewModelFactory.CreateNamedValue("globalTextHour", CpuLandaraAdvancedThreadSettingsTimeUnit.Hours),
        };
        // A separate collection with the same four units, so each combo box owns its own option
        // instances.
        CoreSwapDurationUnitComboBoxItems = new ObservableCollection<ComboBoxOption>
        {
            viewModelFactory.CreateNamedValue("globalTextMillisecond", CpuLandaraAdvancedThreadSettingsTimeUnit.Milliseconds),
            viewModelFactory.CreateNamedValue("globalTextSecond", CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds),
            viewModelFactory.CreateNamedValue("globalTextMinute", CpuLandaraAdvancedThreadSettingsTimeUnit.Minutes),
            viewModelFactory.CreateNamedValue("globalTextHour", CpuLandaraAdvancedThreadSettingsTimeUnit.Hours)
        };
        // A language change re-raises all properties, so every localized title below is read
        // again.
        _languageProvider.PropertyChanged += OnLanguageProviderPropertyChanged;
    }

    /// <summary>
    /// Each title and tooltip is looked up on every read, which is why a blanket notification is
    /// enough after a language change.
    /// </summary>
    public string AdvancedThreadSettingsTitle => _languageProvider[@"cpuConfigurationAdvancedThreadSettingsTitle"];
    public string PhysicalCoresTitle => _languageProvider[@"cpuConfigurationPhysicalCoresTitle"];
    public string PhysicalCoresToolTip => _languageProvider[@"cpuConfigurationPhysicalCoresToolTip"];
    public string ThreadsTitle => _languageProvider[@"cpuConfigurationThreadsTitle"];
    public string ThreadsToolTip => _languageProvider[@"cpuConfigurationThreadsToolTip"];
    public string ThreadsPhysicalOnly => _languageProvider[@"cpuConfigurationThreadsPhysicalOnly"];
    public string ThreadsPhysicalOnlyToolTip => _languageProvider[@"cpuConfigurationThreadsPhysicalOnlyToolTip"];
    public string ThreadsPhysicalVirtual => _languageProvider[@"cpuConfigurationThreadsPhysicalVirtual"];
    public string ThreadsPhysicalVirtualToolTip => _languageProvider[@"cpuConfigurationThreadsPhysicalVirtualToolTip"];
    public string CoreCycleTitle => _languageProvider[@"cpuConfigurationCoreCycleTitle"];
    public string CoreCycleToolTip => _languageProvider[@"cpuConfigurationCoreCycleToolTip"];
    public string CoreCycleDisabled => _languageProvider[@"cpuConfigurationCoreCycleDisabled"];
    public string CoreCycleDisabledToolTip => _languageProvider[@"cpuConfigurationCoreCycleDisabledToolTip"];
    public string CoreCycleCycle => _languageProvider[@"cpuConfigurationCoreCycleCycle"];
    public string CoreCycleCycleToolTip => _languageProvider[@"cpuConfigurationCoreCycleCycleToolTip"];
    public string CoreSwapTitle => _languageProvider[@"cpuConfigurationCoreSwapTitle"];
    public string CoreSwapToolTip => _languageProvider[@"cpuConfigurationCoreSwapToolTip"];
    public string CoreSwapDisabled => _languageProvider[@"cpuConfigurationCoreSwapDisabled"];
    public string CoreSwapDisabledToolTip => _languageProvider[@"cpuConfigurationCoreSwapDisabledToolTip"];
    public string CoreSwapSwap => _languageProvider[@"cpuConfigurationCoreSwapSwap"];
    public string CoreSwapSwapToolTip => _languageProvider[@"cpuConfigurationCoreSwapSwapToolTip"];

    public CpuLandaraAdvancedThreadSettings CpuLandaraAdvancedThreadConfig
    {
        get => _cpuLandaraAdvancedThreadConfig;
        set
        {
            _cpuLandaraAdvancedThreadConfig = value;

            // An empty CoreActive list is given core index 0, so a newly assigned config never
            // starts with no core listed.
            if (_cpuLandaraAdvancedThreadConfig.CoreActive.Count == 0)
            {
                _cpuLandaraAdvancedThreadConfig.CoreActive.Add(0);
            }

            // Handlers are taken off the previous items before clearing, so cores from an earlier
            // config no longer trigger Error and HasError notifications.
            if (ActiveCores is not null && ActiveCores.Count > 0)
            {
                foreach (var activeCore in ActiveCores)
                {
                    activeCore.PropertyChanged -= OnActiveCorePropertyChanged;
                }

                ActiveCores.Clear();
            }

            var newCores = new List<ICoreSelectionItem>();

            // One item per logical core reported by the test options, indexed from 0. For example,
            // 8 logical cores give items 0 to 7, each built around the same settings object.
            for (var i = 0; i < _testContext.GetTestOptions().GetNumberOfLogicalCores(); i++)
            {
                var core = _viewModelFactory.CreateProgress(_cpuLandaraAdvancedThreadConfig, i);
                core.PropertyChanged += OnActiveCorePropertyChanged;
                newCores.Add(core);
            }

            // If no item reports Active, every item is switched on. The handlers are already
            // attached at this point.
            if (newCores.All(a => a.Active == false))
            {
                newCores.ForEach(a => a.Active = true);
            }

            // ActiveCores is a plain auto-property, so the view learns of the new collection only
            // from the notification at the end of this setter.
            ActiveCores = new ObservableCollection<ICoreSelectionItem>(newCores);
            // The selection goes through the selected-item setters, which write the chosen unit
            // back into the config. An unchanged selection writes nothing.
            SelectedCoreCycleDurationUnitComboBoxItem = CoreCycleDurationUnitComboBoxItems.FirstOrDefault(a => (CpuLandaraAdvancedThreadSettingsTimeUnit)a.Value == _cpuLandaraAdvancedThreadConfig.CycleActiveCoreIntervalUnit);
            SelectedCoreSwapDurationUnitComboBoxItem = CoreSwapDurationUnitComboBoxItems.FirstOrDefault(a => (CpuLandaraAdvancedThreadSettingsTimeUnit)a.Value == _cpuLandaraAdvancedThreadConfig.SwapActiveCoreIntervalUnit);

            // These properties read directly from the config, so each one is announced explicitly
            // after the new config is stored.
            NotifyPropertyChanged(nameof(HasError));
            NotifyPropertyChanged(nameof(Error));
            NotifyPropertyChanged(nameof(CycleCore));
            NotifyPropertyChanged(nameof(SwapCore));
            NotifyPropertyChanged(nameof(CycleActiveCoreInterval));
            NotifyPropertyChanged(nameof(SwapActiveCoreInterval));
            NotifyPropertyChanged(nameof(Threads));
            NotifyPropertyChanged(nameof(CpuLandaraAdvancedThreadConfig));
            NotifyPropertyChanged(nameof(ActiveCores));
        }
    }

    private void OnActiveCorePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only the Active flag matters here. Error and HasError are computed from CoreActive, so
        // both are announced again.
        if (e.PropertyName == nameof(ICoreSelectionItem.Active))
        {
            NotifyPropertyChanged(nameof(Error));
            NotifyPropertyChanged(nameof(CpuLandaraAdvancedThreadConfig));
            NotifyPropertyChanged(nameof(HasError));
        }
    }

    public ObservableCollection<ComboBoxOption> CoreCycleDurationUnitComboBoxItems
    {
        get => _coreCycleDurationUnitComboBoxItems;
        private set => SetProperty(ref _coreCycleDurationUnitComboBoxItems, value);
    }

    public ComboBoxOption? SelectedCoreCycleDurationUnitComboBoxItem
    {
        get => _selectedCoreCycleDurationUnitComboBoxItem;
        set
        {
            // SetProperty returns false when the value is unchanged, so choosing the same option
            // again does not rewrite the config.
            if (!SetProperty(ref _selectedCoreCycleDurationUnitComboBoxItem, value))
            {
                return;
            }

            // Without a config, the choice is only kept in the field. The option's Value is cast
            // back to a CpuLandaraAdvancedThreadSettingsTimeUnit.
            if (CpuLandaraAdvancedThreadConfig is not null)
            {
                CpuLandaraAdvancedThreadConfig.CycleActiveCoreIntervalUnit = (CpuLandaraAdvancedThreadSettingsTimeUnit)value.Value;
            }
        }
    }

    public ObservableCollection<ComboBoxOption> CoreSwapDurationUnitComboBoxItems
    {
        get => _coreSwapDurationUnitComboBoxItems;
        private set => SetProperty(ref _coreSwapDurationUnitComboBoxItems, value);
    }

    public ComboBoxOption? SelectedCoreSwapDurationUnitComboBoxItem
    {
        get => _selectedCoreSwapDurationUnitComboBoxItem;
        set
        {
            // Same flow as the cycle unit, but it writes SwapActiveCoreIntervalUnit.
            if (!SetProperty(ref _selectedCoreSwapDurationUnitComboBoxItem, value))
            {
                return;
            }

            if (CpuLandaraAdvancedThreadConfig is not null)
            {
                CpuLandaraAdvancedThreadConfig.SwapActiveCoreIntervalUnit = (CpuLandaraAdvancedThreadSettingsTimeUnit)value.Value;
            }
        }
    }

    public CpuLandaraAdvancedThreadSettingsCycle CycleCore
    {
        // With no config, this reports Disabled instead of failing.
        get => CpuLandaraAdvancedThreadConfig?.CycleActiveCore ?? CpuLandaraAdvancedThreadSettingsCycle.Disabled;
        set
        {
            // Writing the current value, or writing before a config exists, changes nothing and
            // raises no notification.
            if (CpuLandaraAdvancedThreadConfig is null || CpuLandaraAdvancedThreadConfig.CycleActiveCore == value)
            {
                return;
            }

            CpuLandaraAdvancedThreadConfig.CycleActiveCore = value;
            NotifyPropertyChanged();
        }
    }

    public CpuLandaraAdvancedThreadSettingsSwap SwapCore
    {
        get => CpuLandaraAdvancedThreadConfig?.SwapActiveCore ?? CpuLandaraAdvancedThreadSettingsSwap.Disabled;
        set
        {
            if (CpuLandaraAdvancedThreadConfig is null || CpuLandaraAdvancedThreadConfig.SwapActiveCore == value)
            {
                return;
            }

            CpuLandaraAdvancedThreadConfig.SwapActiveCore = value;
            NotifyPropertyChanged();
        }
    }

    public ObservableCollection<ICoreSelectionItem> ActiveCores { get; set; }

    public int SwapActiveCoreInterval
    {
        // The interval is a bare number; its unit is held in SwapActiveCoreIntervalUnit, which the
        // swap unit combo box sets. The setter notifies even when the value is unchanged.
        get => CpuLandaraAdvancedThreadConfig.SwapActiveCoreInterval;
        set
        {
            CpuLandaraAdvancedThreadConfig.SwapActiveCoreInterval = value;
            NotifyPropertyChanged();
        }
    }

    public int CycleActiveCoreInterval
    {
        // Its unit is held in CycleActiveCoreIntervalUnit, which the cycle unit combo box sets. As
        // with the swap interval, every write raises a notification.
        get => CpuLandaraAdvancedThreadConfig.CycleActiveCoreInterval;
        set
        {
            CpuLandaraAdvancedThreadConfig.CycleActiveCoreInterval = value;
            NotifyPropertyChanged();
        }
    }

    public CpuLandaraAdvancedThreadSettingsThreads Threads
    {
        get => CpuLandaraAdvancedThreadConfig.ThreadSettingsThreads;
        set
        {
            // An equal value returns early, so no redundant notification is raised.
            if (CpuLandaraAdvancedThreadConfig.ThreadSettingsThreads == value)
            {
                return;
            }

            CpuLandaraAdvancedThreadConfig.ThreadSettingsThreads = value;
            NotifyPropertyChanged();
        }
    }

    /// <summary>
    /// True only while CoreActive holds no index. Error returns the localized message in the same
    /// case and an empty string otherwise.
    /// </summary>
    public bool HasError => CpuLandaraAdvancedThreadConfig.CoreActive.Count == 0;

    public string Error => CpuLandaraAdvancedThreadConfig.CoreActive.Count == 0 ? _languageProvider[@"cpuConfigurationAdvancedThreadSettingsAtLeastOneCoreMustBeSelected"] : string.Empty;

    private void OnLanguageProviderPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        NotifyPropertyChanged(string.Empty);
    }
}
