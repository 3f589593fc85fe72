/*
 * Backs the screen where a schedule period's test is chosen and configured. The constructor keeps
 * one settings view model per test type and maps each TestType to it. Assigning Period pushes that
 * period's per-test configs into those view models and shows the one that matches its test type.
 * SelectedTestType only switches the shown view model and the period's type. Test names and
 * tooltips are looked up in the localizer on every read, and any localizer change raises a change
 * for all properties so bound text is refreshed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.Tests;

public sealed class TestSelectionViewModel : NotifyPropertyChangedBase, ISchedulePeriodViewModel, INotifyPropertyChanged {
    /// <summary>
    /// Starts as a fresh TestProfile, but the constructor does not pass it to the child view
    /// models, so SelectedTestViewModel stays null until Period or SelectedTestType is assigned.
    /// </summary>
    private ITestSchedulePeriod period;
    private readonly ILocalizer localization;
    private readonly IStateStore stateStore;
    private readonly IDurationSettings complexSchedulePeriodDurationUserControlViewModel;
    private readonly ITestDurationViewModel simpleSchedulePeriodDurationUserControlViewModel;
    private readonly IUnlockWithLicenseViewModel unlockWithLicenseUserControlViewModel;
    private readonly IDictionary<TestType, IConfigurable> testSelectionScreenViewModels;
    private IConfigurable selectedTestViewModel;

    public TestSelectionViewModel(ICpuLandaraViewModel2 cpuLandara,
                                  ICpuLinpackViewModel cpuLinpack, IMemoryViewModel memory,
                                  IGpuUnrealViewModel gpuUnreal, IPowerSupplyViewModel powerSupply,
                                  IMonitoringOnlyViewModel monitoringOnly, ILocalizer localization,
                                  IVramViewModel vram,
                                  IDurationSettings complexSchedulePeriodDurationUserControlViewModel, 
                                  ITestDurationViewModel simpleSchedulePeriodDurationUserControlViewModel,
                                  IGpu3dViewModel gpu3d, IStateStore stateStore,
                                  IUnlockWithLicenseViewModel unlockWithLicenseUserControlViewModel) {
        period = new TestProfile();
        CpuLandaraUserControlViewModel = cpuLandara;
        CpuLinpackUserControlViewModel = cpuLinpack;
        MemoryUserControlViewModel = memory;
        Gpu3dUserControlViewModel = gpu3d;
        GpuUnrealUserControlViewModel = gpuUnreal;
        VramUserControlViewModel = vram;
        this.stateStore = stateStore;
        PowerSupplyUserControlViewModel = powerSupply;
        MonitoringOnlyUserControlViewModel = monitoringOnly;
        this.complexSchedulePeriodDurationUserControlViewModel = complexSchedulePeriodDurationUserControlViewModel;
        this.simpleSchedulePeriodDurationUserControlViewModel = simpleSchedulePeriodDurationUserControlViewModel;
        this.unlockWithLicenseUserControlViewModel = unlockWithLicenseUserControlViewModel;
        // Eight distinct keys; Dictionary.Add would throw on a repeated one. MonitoringOnly gets
        // an entry here although Period never assigns it a config.
        var testSelectionScreenViewModels = new Dictionary<TestType, IConfigurable>();
        testSelectionScreenViewModels.Add(TestType.CpuLandara, CpuLandaraUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.CpuLinpack, CpuLinpackUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.Memtest, MemoryUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.Gpu3D, Gpu3dUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.GpuUnreal, GpuUnrealUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.Vram, VramUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.PowerSupply, PowerSupplyUserControlViewModel);
        testSelectionScreenViewModels.Add(TestType.MonitoringOnly, MonitoringOnlyUserControlViewModel);
        this.testSelectionScreenViewModels = testSelectionScreenViewModels;
        this.localization = localization;
        localization.PropertyChanged += OnLocalizationOnPropertyChanged;
    }

    /// <summary>
    /// The eight settings view models are fixed at construction. The same instances are the values
    /// in testSelectionScreenViewModels, so config pushed through these properties reaches
    /// whichever one SelectedTestViewModel shows.
    /// </summary>
    public ICpuLandaraViewModel2 CpuLandaraUserControlViewModel { get; }
    public ICpuLinpackViewModel CpuLinpackUserControlViewModel { get; }
    public IMemoryViewModel MemoryUserControlViewModel { get; }
    public IGpu3dViewModel Gpu3dUserControlViewModel { get; }
    public IGpuUnrealViewModel GpuUnrealUserControlViewModel { get; }
    public IVramViewModel VramUserControlViewModel { get; }
    public IPowerSupplyViewModel PowerSupplyUserControlViewModel { get; }
    public IMonitoringOnlyViewModel MonitoringOnlyUserControlViewModel { get; }

    /// <summary>
    /// Each tooltip is a fresh localizer lookup with a resolved key, so it follows the current
    /// language without caching.
    /// </summary>
    public string CpuLandaraDescriptionToolTip => localization[StringResolver.ResolveString(-406620612)];
    public string CpuLinpackDescriptionToolTip => localization[StringResolver.ResolveString(-406620589)];
    public string MemoryDescriptionToolTip => localization[StringResolver.ResolveString(-406620555)];
    public string Gpu3dDescriptionToolTip => localization[StringResolver.ResolveString(-406620277)];
    public string GpuUnrealDescriptionToolTip => localization[StringResolver.ResolveString(-406620256)];
    public string VramDescriptionToolTip => localization[StringResolver.ResolveString(-406620221)];
    public string PowerSupplyDescriptionToolTip => localization[StringResolver.ResolveString(-406620188)];
    public string MonitoringOnlyDescriptionToolTip => localization[StringResolver.ResolveString(-406620409)];

    /// <summary>
    /// Set only from Period and SelectedTestType. It is null for a period whose type has no entry.
    /// </summary>
    public IConfigurable SelectedTestViewModel {
        get { return selectedTestViewModel; }
        private set { SetReference(ref selectedTestViewModel, value, null, StringResolver.ResolveString(-406620382)); }
    }

    public ITestSchedulePeriod Period {
        get { return period; }
        set {
            // SetReference returns false when the same period is assigned again, so nothing below
            // runs and no notifications are raised.
            if (!SetReference(ref period, value, null, StringResolver.ResolveString(-406621092))) return;
            // Only the simple duration view model is handed the period; the complex one is exposed
            // unchanged.
            SimpleSchedulePeriodDurationUserControlViewModel.Period = value;
            CpuLandaraUserControlViewModel.Config = this.period.CpuLandaraConfig;
            CpuLinpackUserControlViewModel.Config = this.period.CpuLinpackConfig;
            MemoryUserControlViewModel.Config = this.period.MemoryConfig;
            Gpu3dUserControlViewModel.Config = this.period.Gpu3dConfig;
            GpuUnrealUserControlViewModel.Config = this.period.GpuUnrealConfig;
            VramUserControlViewModel.Config = this.period.VramConfig;
            PowerSupplyUserControlViewModel.Config = this.period.PowerSupplyConfig;
            // The settings view model that belongs to the new period's test type is shown; a
            // benchmark period has none.
            SelectedTestViewModel = testSelectionScreenViewModels.TryGetValue(this.period.TestType, out var testViewModel) ? testViewModel : null;
            // By the INotifyPropertyChanged convention, an empty property name signals that all
            // properties may have changed. This refreshes SelectedTestType, the names and the
            // license flag together.
            RaisePropertyChanged2(string.Empty);
        }
    }
    public TestType SelectedTestType {
        get { return period.TestType; }
        set {
            if (period.TestType == value) return;
            // The indexer throws KeyNotFoundException for a type without an entry. Because it runs
            // before period.TestType is written, the period keeps its old type in that case. The
            // configs already pushed by Period are left unchanged.
            SelectedTestViewModel = testSelectionScreenViewModels[value];
            period.TestType = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406623857));
        }
    }

    public IDurationSettings ComplexSchedulePeriodDurationUserControlViewModel =>
        complexSchedulePeriodDurationUserControlViewModel;

    public ITestDurationViewModel SimpleSchedulePeriodDurationUserControlViewModel =>
        simpleSchedulePeriodDurationUserControlViewModel;

    public IUnlockWithLicenseViewModel UnlockWithLicenseUserControlViewModel => unlockWithLicenseUserControlViewModel;

    public string CpuLandaraName => localization[StringResolver.ResolveString(-406620346)];
    public string CpuLinpackName => localization[StringResolver.ResolveString(-406620331)];
    public string MemoryName => localization[StringResolver.ResolveString(-406620308)];
    public string Gpu3dName => localization[StringResolver.ResolveString(-406622074)];
    public string GpuUnrealName => localization[StringResolver.ResolveString(-406622060)];
    public string VramName => localization[StringResolver.ResolveString(-406622037)];
    public string PowerSupplyName => localization[StringResolver.ResolveString(-406622009)];
    public string MonitoringOnlyName => localization[StringResolver.ResolveString(-406622000)];

    /// <summary>
    /// Read from the state store on every get. It has no change notification of its own and is
    /// refreshed by the all-properties changes raised by Period or the localizer.
    /// </summary>
    public bool HasLicense => stateStore.GetState().IsValid;

    /// <summary>
    /// Raises a change for every property, since each name and tooltip getter reads the localizer
    /// and cannot tell which text changed.
    /// </summary>
    private void OnLocalizationOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs) {
        RaisePropertyChanged2(string.Empty);
    }
}
