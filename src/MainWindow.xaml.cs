using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using SimpleInjector;

/// <summary>
/// Builds a flat list of sensor groups from the direct children of one node, found by name in the
/// monitoring service's sensor tree. The list is filled during construction and rebuilt on each
/// later call to Initialize.
/// </summary>
public sealed class ItemTreeLoader : ISysInfoProvider
{
    private readonly IMonitoringService monitoringService;
    private readonly ISensorFactory sensorFactory;
    /// <summary>
    /// Node whose children become the items; reassigned on every Initialize.
    /// </summary>
    private HwInfoTreeNode rootNode;
    /// <summary>
    /// Null until the constructor's call to Initialize assigns it.
    /// </summary>
    private global::System.Collections.Generic.List<ITestItem> items;

    public ItemTreeLoader(IMonitoringService service, ISensorFactory factory)
    {
        monitoringService = service;
        sensorFactory = factory;
        // The tree lookup runs during construction, so the monitoring service must already be able
        // to return its sensor tree when this loader is created. Any exception from the lookup
        // surfaces from the constructor.
        this.Initialize();
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public global::System.Collections.Generic.List<ITestItem> Items()
    {
        // Returns the live list, not a copy, so callers that add or remove entries change what
        // this loader exposes until the next Initialize replaces the list.
        return items;
    }

    private void SetItems(global::System.Collections.Generic.List<ITestItem> value)
    {
        items = value;
    }

    public void Initialize()
    {
        // Takes the first node whose name matches the resource string. Indexing the result assumes
        // the lookup returned at least one match.
        rootNode = monitoringService.GetSensorTree().FindNodesByName(ResourceStrings.GetString(1375907697))[0];
        // A new list is assigned instead of clearing the old one. A list obtained from Items
        // before a repeated Initialize keeps its old contents and no longer reflects the loader.
        this.SetItems(new global::System.Collections.Generic.List<ITestItem>());
        foreach (HwInfoTreeNode node in rootNode.GetChildren())
        {
            // One sensor group per direct child, in the order GetChildren yields them. Only direct
            // children are visited here.
            Items().Add(sensorFactory.CreateSensorGroup(node));
        }
    }
}

public static class StringShiftExtensions
{
    /// <summary>
    /// Adds saltValue to every UTF-16 code unit and wraps results that leave the range 0 to 65535,
    /// so a negative salt shifts the other way. For example, "AB" with salt 3 gives "DE". An empty
    /// string returns an empty string, and a null receiver makes ToCharArray throw
    /// NullReferenceException.
    /// </summary>
    public static string Shift(this global::System.String str, System.Int16 saltValue)
    {
        int index;
        int minChar = 0;
        int current = 65535;
        char[] chars;
        // maxValue is 65535 and minValue is 0; current is then reused as the per-character sum.
        int maxValue = System.Convert.ToInt32(current);
        int minValue = System.Convert.ToInt32(minChar);
        chars = str.ToCharArray();
        for (index = 0; index < chars.Length; index++)
        {
            // The sum lies between -32768 and 98302, because a char is 0 to 65535 and an Int16
            // salt is -32768 to 32767.
            current = System.Convert.ToInt32(chars[index]) + saltValue;
            if (current > maxValue)
            {
                // Values above the range are folded back by subtracting 65535. For example, code
                // unit 65534 with salt 5 gives 65539, which becomes 4. Given the bounds above, one
                // subtraction always lands in 1 to 32767.
                current = current - maxValue;
            }
            else if (current < minValue)
            {
                // Negative values are lifted by adding 65535. For example, code unit 2 with salt
                // -5 gives -3, which becomes 65532. One addition always lands in 32767 to 65534.
                current = current + maxValue;
            }
            // One wrap always brings the value inside 0 to 65535, so Convert.ToChar never receives
            // an out-of-range number here.
            chars[index] = System.Convert.ToChar(current);
        }
        // Every code unit value can be produced, so the result may hold unpaired surrogates or
        // other non-text units.
        string result = new string(chars);
        return result;
    }
}

public static class ContainerFactory
{
    /// <summary>
    /// Creates one container and fills it with the view model, command and window registrations,
    /// after the services added by ServiceRegistration. Scoped entries give one instance per scope
    /// and Transient entries a new instance on each resolve. The lifestyle chosen for a type
    /// therefore decides whether its consumers in the same scope share its state.
    /// </summary>
    public static SimpleInjector.Container CreateContainer()
    {
        SimpleInjector.Container container = new SimpleInjector.Container();

        // With the Flowing default there is no ambient scope. Scoped services are resolved through
        // a Scope object that is passed along, and every consumer resolved from that Scope shares
        // its scoped instances.
        container.Options.DefaultScopedLifestyle = ScopedLifestyle.Flowing;

        // Shared services are registered first. SimpleInjector by default refuses a second
        // registration for the same service type, so a type registered both there and below would
        // throw at registration time.
        ServiceRegistration.RegisterServices(container);
        container.Register<IViewModelFactory, ViewModelFactory>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ITextSink, TextSink>(SimpleInjector.Lifestyle.Scoped);

        // Chooses the split layout by the concrete type that asks for ISplitterViewModel; both
        // consumer types are registered further down this method. No lifestyle is passed, so these
        // conditional registrations use the container's default lifestyle, which is Transient
        // unless Options change it.
        container.RegisterConditional<ISplitterViewModel, SplitLayoutViewModel>(c => c.Consumer.ImplementationType == typeof(SelneVel.ViewModels.Monitoring.TestingAreaMonitoringUserControlViewModel));

        // Both predicates test exact type equality, so a subclass of either consumer type does not
        // match and falls through to the fallback below.
        container.RegisterConditional<ISplitterViewModel, MonitoringSplitLayoutViewModel>(c => c.Consumer.ImplementationType == typeof(SelneVel.ViewModels.Monitoring.MonitoringAreaMonitoringUserControlViewModel));
        // This is the fallback for every other consumer. It applies only when no earlier predicate
        // matched, so it must stay the last ISplitterViewModel registration.
        container.RegisterConditional<ISplitterViewModel, GridSizeViewModel>(c => !c.Handled);

        container.Register<ISensorDeviceHolder, SensorDeviceHolder>(SimpleInjector.Lifestyle.Transient);
        container.Register<IResetDialogCommand, ResetDialogCommand>(SimpleInjector.Lifestyle.Transient);
        container.Register<IHardwareObserver, ConfirmDialogCommand>(SimpleInjector.Lifestyle.Transient);
        container.Register<IHardwareInfoObserver, HardwareInfoObserver>(SimpleInjector.Lifestyle.Transient);
        container.Register<ICpuLandaraConfigObserver, AdvancedThreadConfigViewModel>(SimpleInjector.Lifestyle.Transient);
        // Abstract base classes such as CommandBase are registered like interfaces, so each of
        // them is satisfied by exactly one concrete type.
        container.Register<CommandBase, ShowDialogCommand2>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISelectionUpdatable, ShowDialogWithIdsCommand>(SimpleInjector.Lifestyle.Transient);
        container.Register<ConfirmCommandBase, ShowDialogCommand>(SimpleInjector.Lifestyle.Transient);
        container.Register<AsyncCommandBase, DialogPresenter>(SimpleInjector.Lifestyle.Transient);
        container.Register<ICommandHandler, CommandHandler>(SimpleInjector.Lifestyle.Transient);
        container.Register<IMainWindowDialogService, MainWindowDialogService>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMonitoringTabViewModel2, SensorTabsViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IKeyValueItem, NamedValue>(SimpleInjector.Lifestyle.Transient);
        container.Register<ComboBoxOption, ComboBoxOptionViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ILicenseViewModel, LicenseViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ILinkInfoViewModel, LinkInfoViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IAboutInfoViewModel, AboutViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IAutoUpdateViewModel, AutoUpdateViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IWaitingViewModel, CountdownViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IUnlockLicenseViewModel, UnlockLicenseViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IBarGraphItemViewModel, BarGraphViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IBarChartHost, LandaraBarsViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISensorGraphSingleLineViewModel, SensorChartViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISensorGraphCollectionViewModel, SensorGraphCollectionViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISensorGraphViewModel, SensorGraphViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISensorViewModel, SensorTileViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IMonitoringGraphTableViewModel, MonitoringPanelViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISensorFilterViewModel, SensorFilterViewModel2>(SimpleInjector.Lifestyle.Transient);
        // This type and the one on the next line are the consumer types keyed in the conditional
        // ISplitterViewModel registrations above. Swapping the implementation type changes which split
        // layout they receive.
        container.Register<IMonitoringPageViewModel, SelneVel.ViewModels.Monitoring.TestingAreaMonitoringUserControlViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMonitoringPanelViewModel, SelneVel.ViewModels.Monitoring.MonitoringAreaMonitoringUserControlViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ISensorTableViewModel, SensorTableViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISensorTabViewModel, UsageItemViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IUsageGraphViewModel, SelneVel.Views.UsageGraphViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISquareGraphHost, SelneVel.Views.SquareGraphHostViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IBenchmarkViewModel, BenchmarkViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IAdvancedTestViewModel, TestScreenViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ISysInfoViewModel2, SysInfoHeaderViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMonitoringTabViewModel, MonitoringAreaViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ISettingsViewModel, SettingsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IGeneralSettingsPage, GeneralSettingsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ISecuritySettingsViewModel, StopConditionsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMonitoringSettingsViewModel, MonitoringSettingsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ILogViewModel, LogViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IComplexScheduleViewModel, ScheduleViewModel2>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IScheduleTestViewModel, ScheduleTestViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IDurationInputViewModel, SchedulePeriodViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IDurationViewModel, DurationViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMainViewModel, TestSelectionViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMonitoringViewModel, MonitoringViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IRealTimeDialogViewModel, RealTimeDialogViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IGraphViewModel2, SensorMonitorViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ILicenseInfoViewModel, HelpViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IBenchmarkScoreRankViewModel, BenchmarkRankViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IBenchmarkResultViewModel, BenchmarkResultViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<CpuBenchmarkScoreCardViewModel, CpuBenchmarkViewModel2>(SimpleInjector.Lifestyle.Transient);
        container.Register<IBenchmarkView, MemoryBenchmarkViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IBenchmarkHeader, BenchmarkHeaderViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IBenchmarkScoreViewModel, BenchmarkSelectionViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ICpuBenchmarkSettingsViewModel, SelneVel.Views.CpuBenchmarkSettingsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMemoryBenchmarkViewModel, SelneVel.Views.MemoryBenchmarkViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ICpuTestViewModel, CpuLandaraTestViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ICpuLinpackResultHandler, CpuLinpackViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IMemoryTestViewModel, MemoryViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IGpu3dResultViewModel, Gpu3dResultViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IGpuUnrealResultObserver, GpuUnrealIntensityViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IVramResultHandler, VramTestViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IPowerSupplyResultViewModel, PowerSupplyResultViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ITestLoader, GpuUnrealMonitorViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ICpuBenchmarkResultHandler, CpuBenchmarkViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IMemoryBenchmarkResultViewModel, MemoryBenchmarkResultViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ICoreSelectionItem, CoreActiveViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ICpuLandaraAdvancedThreadViewModel, CpuAdvancedThreadViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ICpuLandaraPageViewModel, CpuLandaraViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ICpuLinpackViewModel, LinpackConfigViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMemoryConfigViewModel, MemoryConfigViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<Gpu3dTestViewModel, GpuTestViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IGpuSelectViewModel, GpuSelectionViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IGpuUnrealViewModel, GpuUnrealConfigViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IVramSettingsViewModel, VramSettingsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IPowerSupplyTestViewModel, PowerSupplyViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMonitoringOnlyPageViewModel, MonitoringOnlyViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IProgressViewModel, ScheduleExecutionViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ITestItem2, TestResultViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IReportActionsViewModel, ReportActionsViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<ILocalizedEntry, DynamicTextViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<CpuComponentOverviewViewModel, CpuPropertyPage>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMotherboardOverviewViewModel, MotherboardInfoViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IBenchmarkItemViewModel, PropertyGroupViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<MemoryComponentOverviewViewModel, MemoryPropertyPage>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IStorageItemViewModel, StorageItemViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IComponentOverviewViewModel, ComponentOverviewViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IComponentViewModel, SelneVel.Views.ComponentViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IHwInfoComponentViewModel, SelneVel.Views.HwInfoComponentViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IFlagsViewModel, CpuFlagsViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IComponentSectionsViewModel, HwInfoSectionsViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<ISysInfoViewModel, SysInfoViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IStabilityCertificateConfigViewModel, StabilityCertificateConfigViewModel>(SimpleInjector.Lifestyle.Transient);
        container.Register<IStabilityCertificateViewModel, StabilityCertificateViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IComingSoonViewModel, ComingSoonViewModel>(SimpleInjector.Lifestyle.Scoped);
        container.Register<IMainWindowViewModel, MainWindowViewModel>(SimpleInjector.Lifestyle.Scoped);
        // MainWindow is registered as a concrete type with Scoped lifestyle, so resolving it twice
        // from the same Scope returns the same window.
        container.Register<SelneVel.Views.MainWindow>(SimpleInjector.Lifestyle.Scoped);

        // Nothing has been resolved yet, so the container stays open for further registrations
        // until its first resolve locks it.
        return container;
    }
}

/// <summary>
/// Observable collection that also forwards property changes of its elements. Each member's
/// PropertyChanged is raised again as an ItemChanged notification carrying the member's current
/// index and the original event arguments. Subscriptions follow membership through the constructors
/// and through add, remove, replace and clear.
/// </summary>
public sealed class ObservableItemCollection<T0> : global::System.Collections.ObjectModel.ObservableCollection<T0> where T0 : System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Backing delegate for ItemChanged. It is updated only by the compare-and-swap loops below and
    /// is read once per raise.
    /// </summary>
    private global::System.EventHandler<ItemChangedEventArgs> itemChanged;

    public ObservableItemCollection()
    {
    }

    /// <summary>
    /// The base constructor copies the items without raising CollectionChanged, so the initial
    /// members must be subscribed here. The parameterless constructor starts empty and has nothing
    /// to subscribe.
    /// </summary>
    public ObservableItemCollection(global::System.Collections.Generic.List<T0> items) : base(items)
    {
        SubscribeItems();
    }

    public ObservableItemCollection(global::System.Collections.Generic.IEnumerable<T0> items) : base(items)
    {
        SubscribeItems();
    }

    /// <summary>
    /// Lock-free add: the handler is combined with a snapshot of the field, and the result is
    /// swapped in only if the field still holds that snapshot. If another thread changed the field
    /// meanwhile, the loop retries on the new value, so no concurrent add or remove is lost.
    /// </summary>
    public void AddItemChangedHandler(global::System.EventHandler<ItemChangedEventArgs> handler)
    {
        global::System.EventHandler<ItemChangedEventArgs> current = itemChanged;
        global::System.EventHandler<ItemChangedEventArgs> previous;
        do
        {
            previous = current;
            global::System.EventHandler<ItemChangedEventArgs> combined = (global::System.EventHandler<ItemChangedEventArgs>)global::System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref itemChanged, combined, previous);
        } while (current != previous);
    }

    public void RemoveItemChangedHandler(global::System.EventHandler<ItemChangedEventArgs> handler)
    {
        global::System.EventHandler<ItemChangedEventArgs> current = itemChanged;
        global::System.EventHandler<ItemChangedEventArgs> previous;
        do
        {
            previous = current;
            // Delegate.Remove drops the last matching occurrence and returns the list unchanged
            // when the handler is absent. Removing an unknown handler therefore just completes
            // after one successful swap.
            global::System.EventHandler<ItemChangedEventArgs> remaining = (global::System.EventHandler<ItemChangedEventArgs>)global::System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref itemChanged, remaining, previous);
        } while (current != previous);
    }

    protected override void OnCollectionChanged(global::System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
        // Replace appears in both checks, so the outgoing item is unsubscribed and the incoming
        // one subscribed. Move keeps membership and touches no subscriptions, while Reset is
        // handled by ClearItems.
        if (args.Action == global::System.Collections.Specialized.NotifyCollectionChangedAction.Remove || args.Action == global::System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
        {
            foreach (T0 oldItem in args.OldItems)
            {
                oldItem.PropertyChanged -= new global::System.ComponentModel.PropertyChangedEventHandler(OnItemPropertyChanged);
            }
        }
        if (args.Action == global::System.Collections.Specialized.NotifyCollectionChangedAction.Add || args.Action == global::System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
        {
            foreach (T0 newItem in args.NewItems)
            {
                // Adding the same instance twice subscribes it twice. One property change then
                // raises ItemChanged twice, both times with the index of the instance's first
                // occurrence.
                newItem.PropertyChanged += new global::System.ComponentModel.PropertyChangedEventHandler(OnItemPropertyChanged);
            }
        }
        // Subscriptions change before the base raises CollectionChanged, so listeners to that
        // event already see the new items wired.
        base.OnCollectionChanged(args);
    }

    /// <summary>
    /// The null-conditional call reads the field once. A handler removed on another thread during a
    /// raise can still run from that snapshot, and with no handlers nothing happens.
    /// </summary>
    protected void RaiseItemChanged(ItemChangedEventArgs args)
    {
        itemChanged?.Invoke(this, args);
    }

    /// <summary>
    /// Packs the element's index together with its original arguments, so listeners learn both
    /// which element changed and which property.
    /// </summary>
    protected void RaiseItemChanged(int index, System.ComponentModel.PropertyChangedEventArgs args)
    {
        this.RaiseItemChanged(new ItemChangedEventArgs(index, args));
    }

    /// <summary>
    /// Clear raises a Reset event whose arguments carry no old items. The members are therefore
    /// unsubscribed here, while base.Items still holds them.
    /// </summary>
    protected override void ClearItems()
    {
        foreach (System.ComponentModel.INotifyPropertyChanged item in base.Items)
        {
            item.PropertyChanged -= new global::System.ComponentModel.PropertyChangedEventHandler(OnItemPropertyChanged);
        }
        base.ClearItems();
    }

    private void SubscribeItems()
    {
        foreach (System.ComponentModel.INotifyPropertyChanged item in base.Items)
        {
            item.PropertyChanged += new global::System.ComponentModel.PropertyChangedEventHandler(OnItemPropertyChanged);
        }
    }

    /// <summary>
    /// Finds the index by a linear IndexOf search, which relies on the item's equality. Each
    /// property change therefore scans the collection.
    /// </summary>
    private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
    {
        var item = (T0)sender;
        int index = base.Items.IndexOf(item);
        // A sender not found in the collection throws ArgumentException. The exception propagates
        // to the code that raised PropertyChanged on the item.
        if (index < 0)
        {
            throw new global::System.ArgumentException(ResourceStrings.GetString(1375899109));
        }
        this.RaiseItemChanged(index, args);
    }
}

public static partial class MemoryBenchmarkTypeExtensions
{
    /// <summary>
    /// Maps each of the three memory benchmark kinds to its localized display text. Any other
    /// value, such as an undefined number cast to the enum, throws ArgumentOutOfRangeException
    /// carrying that value.
    /// </summary>
    public static string ToDisplayName(this global::GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType type)
    {
        switch (type)
        {
            case global::GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Read:
                return ResourceStrings.GetString(1375897389);
            case global::GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Write:
                return ResourceStrings.GetString(1375897418);
            case global::GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Combined:
                return ResourceStrings.GetString(1375897448);
            default:
                throw new global::System.ArgumentOutOfRangeException(ResourceStrings.GetString(1375897481), type, null);
        }
    }
}

/// <summary>
/// Split layout for the testing-area monitoring view, selected by the conditional registration in
/// ContainerFactory. The two pane sizes are kept as strings in the shared settings object, and this
/// class converts them to and from WPF GridLength values for binding. It raises its own
/// notifications only when the settings object reports a change to one watched setting.
/// </summary>
public sealed class SplitLayoutViewModel : ViewModelBase, ISplitterViewModel, System.ComponentModel.INotifyPropertyChanged
{
    private readonly IStorageProvider globalSettingsStore;

    private readonly global::System.Windows.GridLengthConverter GridLengthConverter;

    public SplitLayoutViewModel(IStorageProvider storageProvider)
    {
        globalSettingsStore = storageProvider;
        // The lambda turns one watched settings change into two property notifications on this
        // view model, so bound views reread their sizes. Because it captures this instance, the
        // settings object keeps the view model reachable for as long as that object lives.
        globalSettingsStore.Settings().PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler((object sender, System.ComponentModel.PropertyChangedEventArgs args) =>
        {
            if (args.PropertyName == ResourceStrings.GetString(1375896932))
            {
                OnPropertyChanged(ResourceStrings.GetString(1375869493));
                OnPropertyChanged(ResourceStrings.GetString(1375869472));
            }
        });
        // Created after the subscription; nothing reads it until a size property is accessed.
        GridLengthConverter = new global::System.Windows.GridLengthConverter();
    }

    /// <summary>
    /// Raw stored text for the first pane. The setter writes straight through to the settings
    /// object and raises no notification itself.
    /// </summary>
    public string FirstSize
    {
        get
        {
            return globalSettingsStore.Settings().TestingGraphSize;
        }
        set
        {
            globalSettingsStore.Settings().TestingGraphSize = value;
        }
    }

    /// <summary>
    /// The value is parsed from the stored string: "Auto" gives Auto, "150" gives 150 pixels, and
    /// "2*" gives 2 star. The 1-star fallback applies when the converter cannot read the string or
    /// returns something other than a GridLength.
    /// </summary>
    public global::System.Windows.GridLength FirstGridSize
    {
        get
        {
            try
            {
                var gridLength = GridLengthConverter.ConvertFromString(FirstSize);
                if (gridLength is global::System.Windows.GridLength)
                {
                    var gridLength1 = (System.Windows.GridLength)gridLength;
                    return gridLength1;
                }
            }
            catch
            {
            }
            // One-star fallback, used for example for text such as "abc" that the converter
            // rejects.
            return new global::System.Windows.GridLength(1.0, global::System.Windows.GridUnitType.Star);
        }
        set
        {
            // Stores the converter's text form, so 2 star is saved as "2*" and Auto as "Auto", and
            // the next read parses it back to the same GridLength.
            FirstSize = GridLengthConverter.ConvertToString(value);
        }
    }

    /// <summary>
    /// Stored text for the second pane, backed by TestingTableSize, with the same write-through
    /// behaviour as FirstSize.
    /// </summary>
    public string SecondSize
    {
        get
        {
            return globalSettingsStore.Settings().TestingTableSize;
        }
        set
        {
            globalSettingsStore.Settings().TestingTableSize = value;
        }
    }

    /// <summary>
    /// Uses the same parsing and one-star fallback as FirstGridSize, but reads from SecondSize.
    /// </summary>
    public global::System.Windows.GridLength SecondGridSize
    {
        get
        {
            try
            {
                var gridLength = GridLengthConverter.ConvertFromString(SecondSize);
                if (gridLength is global::System.Windows.GridLength)
                {
                    var gridLength1 = (System.Windows.GridLength)gridLength;
                    return gridLength1;
                }
            }
            catch
            {
            }
            return new global::System.Windows.GridLength(1.0, global::System.Windows.GridUnitType.Star);
        }
        set
        {
            // Written back as converter text, so both panes round-trip through the settings object
            // in the same way.
            SecondSize = GridLengthConverter.ConvertToString(value);
        }
    }
}
