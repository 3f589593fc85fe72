/*
 * Creates view models and result views through a SimpleInjector scope or container, initializes
 * each with the caller's data and returns it. Most methods resolve from the scope;
 * CreateSensorGraphViewModel, CreateTestOutputViewModel and CreateCertificateConfigViewModel
 * resolve from the container. CreateTestOutputViewModel picks the view type from the runtime type
 * of a test result and returns null for types it does not map. Whether a call yields a new or a
 * shared instance depends on each type's registered lifestyle.
 */
using System;
using System.Collections.Generic;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Providers.Icons;
using GarteVio.Models.StabilityCertificate;
using SimpleInjector;

// SimpleInjector
public sealed class ViewModelFactory : IViewModelFactory
{
    /// <summary>
    /// Root container, used by the three methods that do not resolve through the scope.
    /// </summary>
    private readonly Container _container;
    /// <summary>
    /// For scoped registrations, resolving twice in this scope returns the same instance, so a
    /// second Create call re-initializes the object that the first caller already holds.
    /// </summary>
    private readonly Scope _scope;

    public ViewModelFactory(Container container, Scope scope)
    {
        this._container = container;
        this._scope = scope;
    }

    public IUsageGraphsViewModel CreateSystemInfoViewModel(DeviceUsageInfo deviceUsageInfo)
    {
        var model = this._scope.GetInstance<IUsageGraphsViewModel>();
        // Initialization runs before returning, so callers receive a view model already bound to
        // the given usage info.
        model.Initialize(deviceUsageInfo);
        return model;
    }
    public IHwInfoSectionViewModel CreateHwInfoSectionViewModel(HwInfoComponentSection hardwareSection)
    {
        var model = this._scope.GetInstance<IHwInfoSectionViewModel>();
        model.Update(hardwareSection);
        return model;
    }
    public IHwInfoComponentViewModel CreateIconViewModel(LandaraPackIconKind iconKind, HardwareComponent component)
    {
        var model = this._scope.GetInstance<IHwInfoComponentViewModel>();
        model.SetIconKind(iconKind, component);
        return model;
    }
    public IFlagsViewModel CreateAboutViewModel(HardwareComponent component)
    {
        var model = this._scope.GetInstance<IFlagsViewModel>();
        model.ApplySnapshot(component);
        return model;
    }
    public ISensorGraphViewModel CreateGraphPairViewModel()
    {
        var model = this._scope.GetInstance<ISensorGraphViewModel>();
        // Returned exactly as resolved, with no initialization step.
        return model;
    }
    public ITabItemViewModel CreateItemViewModel(LandaraPackIconKind iconKind, IUpdatableItem item)
    {
        var model = this._scope.GetInstance<ITabItemViewModel>();
        model.Initialize(iconKind, item);
        return model;
    }
    public ISettingItem CreateSettingItem(string title, object value)
    {
        var model = this._scope.GetInstance<ISettingItem>();
        // Title and value go to SetValue unchanged; CreateInstructionSetItem below does the same
        // for its own type.
        model.SetValue(title, value);
        return model;
    }
    public IInstructionSetItem CreateInstructionSetItem(string title, object value)
    {
        var model = this._scope.GetInstance<IInstructionSetItem>();
        model.SetValue(title, value);
        return model;
    }
    public ICpuCoreViewModel CreateSensorViewModel(CpuThreadSettings threadSettings, int index)
    {
        var model = this._scope.GetInstance<ICpuCoreViewModel>();
        model.SetThreadConfig(threadSettings, index);
        return model;
    }
    public ISensorViewModel CreateSquareGraphViewModel(ISensorItem sensor, int index)
    {
        var model = this._scope.GetInstance<ISensorViewModel>();
        model.UpdateSensor(sensor, index);
        return model;
    }
    public ITitledValue CreateTitledValue(Func<string> theFunc, Func<string> theFunc2)
    {
        var model = this._scope.GetInstance<ITitledValue>();
        model.Update(theFunc, theFunc2);
        return model;
    }
    public IMemoryModuleHandler CreateGraphViewModel(IMemoryModuleInfo moduleInfo, int index)
    {
        var model = this._scope.GetInstance<IMemoryModuleHandler>();
        model.SetModuleIndex(moduleInfo, index);
        return model;
    }
    public GpuOverviewViewModel CreateTestViewModel(IHwInfoDescriptor descriptor)
    {
        var model = this._scope.GetInstance<GpuOverviewViewModel>();
        model.Initialize(descriptor);
        return model;
    }
    public IScoreViewModel CreateCpuBenchmarkViewModel(CpuBenchmarkTest cpuBenchmarkTest)
    {
        var model = this._scope.GetInstance<IScoreViewModel>();
        ((IScoreResult)model).Update(cpuBenchmarkTest);
        return model;
    }
    public IHardwareView CreateMemoryBenchmarkViewModel(MemoryBenchmarkTest memoryBenchmarkTest)
    {
        var model = this._scope.GetInstance<IHardwareView>();
        ((IScoreResult)model).Update(memoryBenchmarkTest);
        return model;
    }
    public ISchedulePeriodViewModel CreateBenchmarkViewModel()
    {
        var model = this._scope.GetInstance<ISchedulePeriodViewModel>();
        return model;
    }
    public BenchmarkScoreRankViewModel CreateScoreViewModel(TestRecordBase testRecord)
    {
        var model = this._scope.GetInstance<BenchmarkScoreRankViewModel>();
        // LoadScore takes the base record type, so any TestRecordBase, such as a CpuBenchmarkTest,
        // can be passed.
        model.LoadScore(testRecord);
        return model;
    }
    public IBarGraphViewModel CreateBarItemViewModel(BarGraphEntry entry, double value)
    {
        var model = this._scope.GetInstance<IBarGraphViewModel>();
        model.UpdateBar(entry, value);
        return model;
    }
    public IBarChartViewModel CreateBarChartViewModel(List<BarGraphEntry> entries)
    {
        var model = this._scope.GetInstance<IBarChartViewModel>();
        model.Update(entries);
        return model;
    }
    public ISquareGraphCollectionViewModel CreateSensorTableViewModel(List<ISensorItem> sensors)
    {
        var model = this._scope.GetInstance<ISquareGraphCollectionViewModel>();
        model.Update(sensors);
        return model;
    }
    public DeviceUsageInfo CreateDeviceUsageInfo()
    {
        // The usage info object itself is returned, with no initializer called.
        return this._scope.GetInstance<DeviceUsageInfo>();
    }
    public ISensorGraphViewModel2 CreateSensorGraphViewModel(ISensor sensor, bool enabled)
    {
        // Resolved from the container rather than the scope, unlike the preceding methods.
        var model = this._container.GetInstance<ISensorGraphViewModel2>();
        model.SetSensor(sensor, enabled);
        return model;
    }
    public IPropertyCollection CreateTestOutputViewModel(TestResult testResult)
    {
        // Type patterns never match null, so a null result falls to default and yields null. The
        // first matching case wins, so if one result type ever derives from another, the derived
        // case must come first.
        switch (testResult)
        {
            //Cpu Tests
            case CpuLandaraTestResult cpuTest:
                // Each case resolves its own view type and hands it the typed result; the
                // initializer method name differs per view type.
                var ccs = this._container.GetInstance<ICpuLandaraResultConsumer>();
                ccs.Update(cpuTest);
                return ccs;
            case CpuLinpackTestResult gsProgressBarCpuLinpackTest:
                var pclt = this._container.GetInstance<ILinpackViewModel>();
                pclt.SetResult(gsProgressBarCpuLinpackTest);
                return pclt;

            //Memory Tests
            case MemoryTestResult gsProgressBarMemoryTest:
                var pmt = this._container.GetInstance<ITestResultView>();
                pmt.SetResult(gsProgressBarMemoryTest);
                return pmt;


            //Gpu Tests
            case Gpu3dTestResult gsProgressBarGpu3dTest:
                var pgt = this._container.GetInstance<ITestViewModel>();
                pgt.SetResult(gsProgressBarGpu3dTest);
                return pgt;
            case GpuUnrealTestResult gsProgressBarGpuUnrealTest:
                var pgut = this._container.GetInstance<IGpuUnrealResultViewModel>();
                pgut.SetTestResult(gsProgressBarGpuUnrealTest);
                return pgut;
            case VramTestResult gsProgressBarVramTest:
                var pvt = this._container.GetInstance<IVramTest>();
                pvt.Update(gsProgressBarVramTest);
                return pvt;

            //Power Tests
            case PowerSupplyTestResult gsProgressBarPowerSupplyTest:
                var pst = this._container.GetInstance<IPowerSupplyView>();
                pst.SetResult(gsProgressBarPowerSupplyTest);
                return pst;

            //Monitoring
            case MonitoringOnlyTestModel monitoringOnlyTest:
                // MonitoringOnlyTestModel is matched here as a TestResult subtype, although its
                // name calls it a model.
                var mot = this._container.GetInstance<IOxyGraphCollectionViewModel>();
                mot.Update(monitoringOnlyTest);
                return mot;

            //Benchmark Tests
            case CpuBenchmarkTestResult gsProgressBarCpuBenchmarkTest:
                var pcbt = this._container.GetInstance<ICpuBenchmarkResultViewModel>();
                pcbt.SetResult(gsProgressBarCpuBenchmarkTest);
                return pcbt;
            case MemoryBenchmarkTestResult gsProgressBarMemoryBenchmarkTest:
                var pmbt = this._container.GetInstance<IMemoryBenchmarkViewModel>();
                pmbt.SetResult(gsProgressBarMemoryBenchmarkTest);
                return pmbt;

            default:
                // Unmapped result types return null, so callers must check for null before using
                // the view.
                return null;
        }
    }
    public IStabilityCertificateConfig CreateCertificateConfigViewModel(ISchedule schedule, StabilityCertificateType type)
    {
        // Resolved from the container; the schedule and certificate type are applied through
        // Update.
        var model = this._container.GetInstance<IStabilityCertificateConfig>();
        model.Update(schedule, type);
        return model;
    }
}
