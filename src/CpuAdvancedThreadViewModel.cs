/*
 * Presents a thread-settings object to the view and writes user edits straight back into it.
 * Setting CpuLandaraAdvancedThreadConfig is the entry point. It guarantees the active-core list is
 * non-empty and rebuilds one per-core view model for each logical thread reported by the system
 * info provider. It also selects the matching time-unit items and raises change notifications for
 * the properties that read through the config. Per-core Active changes and localizer changes are
 * forwarded as property-change notifications, so bound labels and error state refresh. Threads,
 * HasError, Error and the interval properties dereference the config without a null check, so it
 * must be assigned before the view reads them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

/// <summary>
///     Advanced thread settings ViewModel
/// </summary>
public sealed class CpuAdvancedThreadViewModel : NotifyPropertyChangedBase, ICpuAdvancedThreadViewModel, INotifyPropertyChanged
{
    /// <summary>
    /// Only used to reach the system info provider for the logical thread count when a config is
    /// assigned.
    /// </summary>
    private readonly IRepositoryFactory _appSettingsService;
    /// <summary>
    /// Indexed by property name to produce every localized label; its PropertyChanged triggers a
    /// full refresh.
    /// </summary>
    private readonly ILocalizer _languageService;
    /// <summary>
    /// Builds both the time-unit combo items and the per-core view models.
    /// </summary>
    private readonly IViewModelFactory _cpuLandaraAdvancedThreadSettingsFactory;

    /// <summary>
    /// Builds the two unit lists before any config exists, so the selection lookups in the config
    /// setter have items to search. ActiveCores starts as an empty collection so bindings see a
    /// list before the first config arrives.
    /// </summary>
    public CpuAdvancedThreadViewModel(IRepositoryFactory appSettingsService, ILocalizer languageService, IViewModelFactory cpuLandaraAdvancedThreadSettingsFactory)
    {
        _appSettingsService = appSettingsService;
        _languageService = languageService;
        _cpuLandaraAdvancedThreadSettingsFactory = cpuLandaraAdvancedThreadSettingsFactory;

        ActiveCores = new ObservableCollection<ICpuCoreViewModel>();

        // Each item pairs a localization key with a time-unit enum value; the selection setters
        // cast Value back to CpuLandaraAdvancedThreadSettingsTimeUnit, so every item must carry
        // that enum type.
        ObservableCollection<IInstructionSetItem> coreCycleDurationUnitComboBoxItems = new ObservableCollection<IInstructionSetItem>();
        coreCycleDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Milliseconds", CpuLandaraAdvancedThreadSettingsTimeUnit.Milliseconds));
        coreCycleDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Seconds", CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds));
        coreCycleDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Minutes", CpuLandaraAdvancedThreadSettingsTimeUnit.Minutes));
        coreCycleDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Hours", CpuLandaraAdvancedThreadSettingsTimeUnit.Hours));
        CoreCycleDurationUnitComboBoxItems = coreCycleDurationUnitComboBoxItems;

        // The swap unit list is a separate collection from the cycle list, holding the same four
        // units in the same order.
        ObservableCollection<IInstructionSetItem> coreSwapDurationUnitComboBoxItems = new ObservableCollection<IInstructionSetItem>();
        coreSwapDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Milliseconds", CpuLandaraAdvancedThreadSettingsTimeUnit.Milliseconds));
        coreSwapDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Seconds", CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds));
        coreSwapDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Minutes", CpuLandaraAdvancedThreadSettingsTimeUnit.Minutes));
        coreSwapDurationUnitComboBoxItems.Add(cpuLandaraAdvancedThreadSettingsFactory.CreateInstructionSetItem("Settings_Hours", CpuLandaraAdvancedThreadSettingsTimeUnit.Hours));
        CoreSwapDurationUnitComboBoxItems = coreSwapDurationUnitComboBoxItems;

        // Subscribed for the view model's lifetime; any language change re-raises every property
        // so all label getters are re-read.
        languageService.PropertyChanged += LanguageServiceOnPropertyChanged;
    }

    #region Title

    /// <summary>
    /// Each label property looks up the localizer with its own property name as the key, so
    /// renaming a property changes the key it resolves.
    /// </summary>
    public string AdvancedThreadSettingsTitle => _languageService[nameof(AdvancedThreadSettingsTitle)];

    #endregion

    #region Physical

    public string PhysicalCoresTitle => _languageService[nameof(PhysicalCoresTitle)];
    public string PhysicalCoresToolTip => _languageService[nameof(PhysicalCoresToolTip)];

    #endregion

    #region Threads

    public string ThreadsTitle => _languageService[nameof(ThreadsTitle)];
    public string ThreadsToolTip => _languageService[nameof(ThreadsToolTip)];
    public string ThreadsPhysicalOnly => _languageService[nameof(ThreadsPhysicalOnly)];
    public string ThreadsPhysicalOnlyToolTip => _languageService[nameof(ThreadsPhysicalOnlyToolTip)];
    public string ThreadsPhysicalVirtual => _languageService[nameof(ThreadsPhysicalVirtual)];
    public string ThreadsPhysicalVirtualToolTip => _languageService[nameof(ThreadsPhysicalVirtualToolTip)];

    #endregion

    #region CoreCycle

    public string CoreCycleTitle => _languageService[nameof(CoreCycleTitle)];
    public string CoreCycleToolTip => _languageService[nameof(CoreCycleToolTip)];
    public string CoreCycleDisabled => _languageService[nameof(CoreCycleDisabled)];
    public string CoreCycleDisabledToolTip => _languageService[nameof(CoreCycleDisabledToolTip)];
    public string CoreCycleCycle => _languageService[nameof(CoreCycleCycle)];
    public string CoreCycleCycleToolTip => _languageService[nameof(CoreCycleCycleToolTip)];

    #endregion

    #region CoreSwap

    public string CoreSwapTitle => _languageService[nameof(CoreSwapTitle)];
    public string CoreSwapToolTip => _languageService[nameof(CoreSwapToolTip)];
    public string CoreSwapDisabled => _languageService[nameof(CoreSwapDisabled)];
    public string CoreSwapDisabledToolTip => _languageService[nameof(CoreSwapDisabledToolTip)];
    public string CoreSwapSwap => _languageService[nameof(CoreSwapSwap)];
    public string CoreSwapSwapToolTip => _languageService[nameof(CoreSwapSwapToolTip)];

    #endregion

    /// <summary>
    /// Assigning a config replaces the whole view state; the setter mutates the assigned object (it
    /// may add core 0) and dereferences value without a null check.
    /// </summary>
    public CpuThreadSettings CpuLandaraAdvancedThreadConfig
    {
        get => _cpuLandaraAdvancedThreadConfig;
        set
        {
            // Stored before the steps below so the core view models created in the loop receive
            // this same object. An empty CoreActive list gets core 0 added, e.g. [] becomes [0],
            // which keeps HasError false right after assignment.
            _cpuLandaraAdvancedThreadConfig = value;

            // Make sure there's at least one value included
            if (_cpuLandaraAdvancedThreadConfig.CoreActive.Count == 0)
                _cpuLandaraAdvancedThreadConfig.CoreActive.Add(0);
            
            // Remove any previous PropertyChanged methods
            if (ActiveCores != null && ActiveCores.Count > 0)
            {
                // Detaching handlers from the old per-core view models stops them from raising
                // notifications on this view model after they are discarded.
                foreach (var core in ActiveCores)
                    core.PropertyChanged -= AvailableCores_OnPropertyChanged;
                
                // Cleared even though a new collection is assigned below, so anything still
                // holding the old collection sees it emptied.
                ActiveCores.Clear();
            }

            // Fill available logical core list
            List<ICpuCoreViewModel> activeCores = new List<ICpuCoreViewModel>();
            // One view model per logical thread index, from 0 to the reported count minus one; a
            // count of 8 yields indices 0 through 7. The count is re-queried on each loop
            // iteration.
            for (int i = 0; i < _appSettingsService.GetSystemInfoProvider().GetThreadCount(); i++)
            {
                // Each core view model receives the shared config and its thread index. The
                // handler is attached before the select-all step, so Active changes made there
                // already reach AvailableCores_OnPropertyChanged.
                ICpuCoreViewModel cpuLandaraAdvancedThreadSettingsCoreActiveViewModel = _cpuLandaraAdvancedThreadSettingsFactory.CreateSensorViewModel(_cpuLandaraAdvancedThreadConfig, i);
                cpuLandaraAdvancedThreadSettingsCoreActiveViewModel.PropertyChanged += AvailableCores_OnPropertyChanged;
                activeCores.Add(cpuLandaraAdvancedThreadSettingsCoreActiveViewModel);
            }
            
            // Select all if there aren't any selected
            if (activeCores.All(a => a.Active == false))
                activeCores.ForEach(a => a.Active = true);
            
            // A new collection replaces the old one rather than refilling it, so the explicit
            // notification on the next line is what makes the view rebind.
            ActiveCores = new ObservableCollection<ICpuCoreViewModel>(activeCores);
            RaisePropertyChanged2(nameof(ActiveCores));

            // Picks the unit item whose enum value matches the config's cycle unit. Going through
            // the property setter writes that same unit back into the config, which leaves the
            // value unchanged.
            SelectedCoreCycleDurationUnitComboBoxItem = CoreCycleDurationUnitComboBoxItems.FirstOrDefault(a => (CpuLandaraAdvancedThreadSettingsTimeUnit)a.Value == _cpuLandaraAdvancedThreadConfig.CycleActiveCoreIntervalUnit);
            // Same lookup for the swap unit, done through a named predicate method instead of a
            // lambda.
            SelectedCoreSwapDurationUnitComboBoxItem = CoreSwapDurationUnitComboBoxItems.FirstOrDefault(SwapActiveCoreIntervalUnitComboBoxItemsUnitEquals);

            // These read through the new config, so the view must re-read them after it is swapped.
            RaisePropertyChanged2(nameof(CycleCore));
            RaisePropertyChanged2(nameof(SwapCore));
            RaisePropertyChanged2(nameof(CycleActiveCoreInterval));
            RaisePropertyChanged2(nameof(SwapActiveCoreInterval));
            RaisePropertyChanged2(nameof(Threads));
            // HasError and Error depend on CoreActive, which may have just gained core 0.
            RaisePropertyChanged2(nameof(HasError));
            RaisePropertyChanged2(nameof(Error));
        }
    }

    /// <summary>
    /// Only changes to a core's Active flag are forwarded; other property changes of the core view
    /// models are ignored. HasError, Error and CycleCore are re-raised so the view re-reads them
    /// from the config.
    /// </summary>
    private void AvailableCores_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ICpuCoreViewModel.Active))
        {
            RaisePropertyChanged2(nameof(HasError));
            RaisePropertyChanged2(nameof(Error));
            RaisePropertyChanged2(nameof(CycleCore));
        }
    }

    /// <summary>
    /// Private setter: the list is fixed after construction.
    /// </summary>
    public ObservableCollection<IInstructionSetItem> CoreCycleDurationUnitComboBoxItems
    {
        get => _coreCycleDurationUnitComboBoxItems;
        private set => this.SetReference(ref _coreCycleDurationUnitComboBoxItems, value, null, StringResolver.ResolveString(-406629639));
    }

    /// <summary>
    /// Selected cycle unit; a change writes the item's enum value into the config when one is
    /// assigned.
    /// </summary>
    public IInstructionSetItem SelectedCoreCycleDurationUnitComboBoxItem
    {
        get => _selectedCoreCycleDurationUnitComboBoxItem;
        set
        {
            // Stops when SetReference returns false, leaving the config untouched.
            if (!this.SetReference(ref _selectedCoreCycleDurationUnitComboBoxItem, value, null, StringResolver.ResolveString(-406629842)))
                return;

            // Before any config is assigned, the selection is stored but nothing is written.
            if (CpuLandaraAdvancedThreadConfig != null)
                CpuLandaraAdvancedThreadConfig.CycleActiveCoreIntervalUnit = (CpuLandaraAdvancedThreadSettingsTimeUnit)value.Value;
        }
    }

    public ObservableCollection<IInstructionSetItem> CoreSwapDurationUnitComboBoxItems
    {
        get => _coreSwapDurationUnitComboBoxItems;
        private set => this.SetReference(ref _coreSwapDurationUnitComboBoxItems, value, null, StringResolver.ResolveString(-406629794));
    }

    /// <summary>
    /// Mirror of the cycle-unit selection, writing SwapActiveCoreIntervalUnit instead.
    /// </summary>
    public IInstructionSetItem SelectedCoreSwapDurationUnitComboBoxItem
    {
        get => _selectedCoreSwapDurationUnitComboBoxItem;
        set
        {
            if (!this.SetReference(ref _selectedCoreSwapDurationUnitComboBoxItem, value, null, StringResolver.ResolveString(-406629498)))
                return;

            if (CpuLandaraAdvancedThreadConfig != null)
                CpuLandaraAdvancedThreadConfig.SwapActiveCoreIntervalUnit = (CpuLandaraAdvancedThreadSettingsTimeUnit)value.Value;
        }
    }

    /// <summary>
    /// Reads fall back to Disabled while no config is assigned. Writes are ignored then, and also
    /// when the value is unchanged, so no redundant notification is raised.
    /// </summary>
    public CpuLandaraAdvancedThreadSettingsCycle CycleCore
    {
        get => CpuLandaraAdvancedThreadConfig?.CycleActiveCore ?? CpuLandaraAdvancedThreadSettingsCycle.Disabled;
        set
        {
            if (CpuLandaraAdvancedThreadConfig == null || CpuLandaraAdvancedThreadConfig.CycleActiveCore == value)
                return;

            CpuLandaraAdvancedThreadConfig.CycleActiveCore = value;
            RaisePropertyChanged2(nameof(CycleCore));
        }
    }

    /// <summary>
    /// Same pattern as CycleCore, applied to the swap mode.
    /// </summary>
    public CpuLandaraAdvancedThreadSettingsSwap SwapCore
    {
        get => CpuLandaraAdvancedThreadConfig?.SwapActiveCore ?? CpuLandaraAdvancedThreadSettingsSwap.Disabled;
        set
        {
            if (CpuLandaraAdvancedThreadConfig == null || CpuLandaraAdvancedThreadConfig.SwapActiveCore == value)
                return;

            CpuLandaraAdvancedThreadConfig.SwapActiveCore = value;
            RaisePropertyChanged2(nameof(SwapCore));
        }
    }

    /// <summary>
    /// Public setter with no notification of its own; the config setter raises ActiveCores
    /// explicitly after replacing it.
    /// </summary>
    public ObservableCollection<ICpuCoreViewModel> ActiveCores { get; set; }

    /// <summary>
    /// Unlike CycleCore and SwapCore, the interval properties have no null guard and raise a
    /// notification even when the value is unchanged.
    /// </summary>
    public int SwapActiveCoreInterval
    {
        get => CpuLandaraAdvancedThreadConfig.SwapActiveCoreInterval;
        set
        {
            CpuLandaraAdvancedThreadConfig.SwapActiveCoreInterval = value;
            RaisePropertyChanged2(nameof(SwapActiveCoreInterval));
        }
    }

    public int CycleActiveCoreInterval
    {
        get => CpuLandaraAdvancedThreadConfig.CycleActiveCoreInterval;
        set
        {
            CpuLandaraAdvancedThreadConfig.CycleActiveCoreInterval = value;
            RaisePropertyChanged2(nameof(CycleActiveCoreInterval));
        }
    }

    /// <summary>
    /// Threads compares before writing, but like the intervals it requires a config to be assigned.
    /// </summary>
    public CpuLandaraAdvancedThreadSettingsThreads Threads
    {
        get => CpuLandaraAdvancedThreadConfig.ThreadSettingsThreads;
        set
        {
            if (CpuLandaraAdvancedThreadConfig.ThreadSettingsThreads == value)
                return;

            CpuLandaraAdvancedThreadConfig.ThreadSettingsThreads = value;
            RaisePropertyChanged2(nameof(Threads));
        }
    }

    /// <summary>
    /// An error exists exactly when CoreActive is empty. The config setter adds core 0 to an empty
    /// list, so this can only become true through later changes to that list.
    /// </summary>
    public bool HasError => CpuLandaraAdvancedThreadConfig.CoreActive.Count == 0;
    /// <summary>
    /// The error text is the localized string keyed by the property name when there is an error,
    /// and empty otherwise.
    /// </summary>
    public string Error => CpuLandaraAdvancedThreadConfig.CoreActive.Count == 0 ? _languageService[nameof(Error)] : string.Empty;

    #region Private Members

    /// <summary>
    /// Backing field for the config; null until the first assignment.
    /// </summary>
    private CpuThreadSettings _cpuLandaraAdvancedThreadConfig;
    private ObservableCollection<IInstructionSetItem> _coreCycleDurationUnitComboBoxItems;
    private IInstructionSetItem _selectedCoreCycleDurationUnitComboBoxItem;
    private ObservableCollection<IInstructionSetItem> _coreSwapDurationUnitComboBoxItems;
    private IInstructionSetItem _selectedCoreSwapDurationUnitComboBoxItem;
    /// <summary>
    /// Predicate for the swap-unit lookup: compares an item's Value, cast to the time-unit enum,
    /// with the config's swap unit.
    /// </summary>
    private bool SwapActiveCoreIntervalUnitComboBoxItemsUnitEquals(IInstructionSetItem a) => (CpuLandaraAdvancedThreadSettingsTimeUnit)a.Value == _cpuLandaraAdvancedThreadConfig.SwapActiveCoreIntervalUnit;

    /// <summary>
    ///     Issue language updates from here
    /// </summary>
    private void LanguageServiceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name signals, by the INotifyPropertyChanged convention, that all
        // properties changed, so every localized label is re-read at once.
        RaisePropertyChanged2(string.Empty);
    }

    #endregion
}
