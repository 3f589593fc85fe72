using System;
using System.Collections.Generic;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Providers.Icons;

public sealed class ViewModelFactory : IViewModelFactory
{
    private readonly global::SimpleInjector.Container _container;
    private readonly global::SimpleInjector.Scope _scope;

    public ViewModelFactory(
        global::SimpleInjector.Container container,
        global::SimpleInjector.Scope scope)
    {
        _container = container;
        _scope = scope;
    }

    public IUsageGraphViewModel CreateProfile(ISensorDeviceHolder holder)
    {
        var b = _scope.GetInstance<IUsageGraphViewModel>();
        b.ApplySample(holder);
        return b;
    }
    public IHwInfoComponentViewModel CreateHwInfoComponent(HwInfoComponentSection section)
    {
        var b = _scope.GetInstance<IHwInfoComponentViewModel>();
        b.ApplySection(section);
        return b;
    }
    public IComponentViewModel CreateIconItem(LandaraPackIconKind iconKind, HwInfoTreeNode node)
    {
        var b = _scope.GetInstance<IComponentViewModel>();
        b.Apply(iconKind, node);
        return b;
    }
    public IFlagsViewModel CreateComponent(HwInfoTreeNode node)
    {
        var b = _scope.GetInstance<IFlagsViewModel>();
        b.ApplySensor(node);
        return b;
    }
    public ISensorGraphSingleLineViewModel CreateSingleLineGraph()
    {
        var b = _scope.GetInstance<ISensorGraphSingleLineViewModel>();
        return b;
    }
    public ISensorTabViewModel CreateIconSource(LandaraPackIconKind iconKind, ISensorSelection selection)
    {
        var b = _scope.GetInstance<ISensorTabViewModel>();
        b.SetIconAndViewModel(iconKind, selection);
        return b;
    }
    public IKeyValueItem CreateSetting(string name, object value)
    {
        var b = _scope.GetInstance<IKeyValueItem>();
        b.Assign(name, value);
        return b;
    }
    public ComboBoxOption CreateNamedValue(string name, object value)
    {
        var b = _scope.GetInstance<ComboBoxOption>();
        b.UpdateOption(name, value);
        return b;
    }
    public ICoreSelectionItem CreateProgress(CpuLandaraAdvancedThreadSettings settings, int index)
    {
        var b = _scope.GetInstance<ICoreSelectionItem>();
        b.Apply(settings, index);
        return b;
    }
    public ISensorViewModel CreateSensorReading(ISensor sensor, int index)
    {
        var b = _scope.GetInstance<ISensorViewModel>();
        b.BindSensor(sensor, index);
        return b;
    }
    public ILocalizedEntry CreateLabelPair(Func<string> label, Func<string> value)
    {
        var b = _scope.GetInstance<ILocalizedEntry>();
        b.BindText(label, value);
        return b;
    }
    public IBenchmarkItemViewModel CreateChartSeries(IMemoryModuleInfo module, int index)
    {
        var b = _scope.GetInstance<IBenchmarkItemViewModel>();
        b.AddItems(module, index);
        return b;
    }
    public IStorageItemViewModel CreateLog(ITestItem item)
    {
        var b = _scope.GetInstance<IStorageItemViewModel>();
        b.Apply(item);
        return b;
    }
    public CpuBenchmarkScoreCardViewModel CreateProcessorTest(CpuBenchmarkResult result)
    {
        var b = _scope.GetInstance<CpuBenchmarkScoreCardViewModel>();
        ((ITestScoreViewModel)b).Update(result);
        return b;
    }
    public IBenchmarkHeader CreateBenchmarkHeader(BenchmarkResult result)
    {
        var b = _scope.GetInstance<IBenchmarkHeader>();
        ((ITestScoreViewModel)b).Update(result);
        return b;
    }
    public IMainViewModel CreateAppState()
    {
        var b = _scope.GetInstance<IMainViewModel>();
        return b;
    }
    public IBenchmarkScoreRankViewModel CreateModule(BenchmarkContext context)
    {
        var b = _scope.GetInstance<IBenchmarkScoreRankViewModel>();
        b.SetScore(context);
        return b;
    }
    public IBarGraphItemViewModel CreateBarGraphItem(BarGraphItem item, double maximum)
    {
        var b = _scope.GetInstance<IBarGraphItemViewModel>();
        b.ApplyBar(item, maximum);
        return b;
    }
    public IBarChartHost CreateScoreList(List<BarGraphItem> items)
    {
        var b = _scope.GetInstance<IBarChartHost>();
        b.SetBarItems(items);
        return b;
    }
    public ISensorGraphCollectionViewModel CreateSensorList(List<ISensor> sensors)
    {
        var b = _scope.GetInstance<ISensorGraphCollectionViewModel>();
        b.UpdateSensors(sensors);
        return b;
    }
    public ISensorDeviceHolder CreateSection()
    {
        return _scope.GetInstance<ISensorDeviceHolder>();
    }
    public ISensorGraphViewModel CreateSensorSelection(ISensorData sensor, bool isSelected)
    {
        var b = _container.GetInstance<ISensorGraphViewModel>();
        b.SetSensor(sensor, isSelected);
        return b;
    }
    public ITestResultViewModel CreateTestResultViewModel(TestResult result)
    {
        switch (result)
        {
            case CpuLandaraTestResult cpuLandaraResult:
            {
                var b = _container.GetInstance<ICpuTestViewModel>();
                b.ApplyResult(cpuLandaraResult);
                return b;
            }

            case CpuLinpackTestResult linpackResult:
            {
                var b = _container.GetInstance<ICpuLinpackResultHandler>();
                b.BindLinpackResult(linpackResult);
                return b;
            }

            case MemoryTestResult memoryResult:
            {
                var b = _container.GetInstance<IMemoryTestViewModel>();
                b.Update(memoryResult);
                return b;
            }

            case Gpu3dTestResult gpu3dResult:
            {
                var b = _container.GetInstance<IGpu3dResultViewModel>();
                b.ApplyResult(gpu3dResult);
                return b;
            }

            case GpuUnrealTestResult gpuUnrealResult:
            {
                var b = _container.GetInstance<IGpuUnrealResultObserver>();
                b.Update(gpuUnrealResult);
                return b;
            }

            case VramTestResult vramResult:
            {
                var b = _container.GetInstance<IVramResultHandler>();
                b.SetVramTestResult(vramResult);
                return b;
            }

            case PowerSupplyTestResult powerSupplyResult:
            {
                var b = _container.GetInstance<IPowerSupplyResultViewModel>();
                b.ApplyResult(powerSupplyResult);
                return b;
            }

            case MonitoringOnlyTest monitoringOnlyTest:
            {
                var b = _container.GetInstance<ITestLoader>();
                b.Load(monitoringOnlyTest);
                return b;
            }

            case CpuBenchmarkTestResult cpuBenchmarkResult:
            {
                var b = _container.GetInstance<ICpuBenchmarkResultHandler>();
                b.BindTestResult(cpuBenchmarkResult);
                return b;
            }

            case MemoryBenchmarkTestResult memoryBenchmarkResult:
            {
                var b = _container.GetInstance<IMemoryBenchmarkResultViewModel>();
                b.ApplyResult(memoryBenchmarkResult);
                return b;
            }
        }
        return null;
    }
    public IStabilityCertificateConfigViewModel CreateStabilityCertificateConfig(ITestSchedule schedule, StabilityCertificateType certificateType)
    {
        var b = _container.GetInstance<IStabilityCertificateConfigViewModel>();
        b.Apply(schedule, certificateType);
        return b;
    }
}
