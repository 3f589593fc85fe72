/*
 * Creates the application's view models and small bindable items, each from the arguments it
 * needs. Those arguments include sensors, hardware tree nodes and sections, benchmark results and
 * contexts, schedules, thread settings and localized title and tooltip delegates.
 */
using System;
using System.Collections.Generic;

using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Providers.Icons;

public interface IViewModelFactory
{
    IUsageGraphViewModel CreateProfile(ISensorDeviceHolder deviceHolder);

    IHwInfoComponentViewModel CreateHwInfoComponent(HwInfoComponentSection section);

    /// <summary>
    /// Takes the same icon kind and node pair as IComponentViewModel.Initialize.
    /// </summary>
    IComponentViewModel CreateIconItem(LandaraPackIconKind iconKind, HwInfoTreeNode node);

    IFlagsViewModel CreateComponent(HwInfoTreeNode node);

    ISensorTabViewModel CreateIconSource(LandaraPackIconKind iconKind, ISensorSelection selection);

    IKeyValueItem CreateSetting(string name, object value);

    ComboBoxOption CreateNamedValue(string name, object value);

    ICoreSelectionItem CreateProgress(CpuLandaraAdvancedThreadSettings settings, int index);

    /// <summary>
    /// Takes the same sensor and index pair as ISensorViewModel.BindSensor.
    /// </summary>
    ISensorViewModel CreateSensorReading(ISensor sensor, int index);

    ILocalizedEntry CreateLabelPair(Func<string> title, Func<string> toolTip);

    IBenchmarkItemViewModel CreateChartSeries(IMemoryModuleInfo module, int index);

    IStorageItemViewModel CreateLog(ITestItem item);

    CpuBenchmarkScoreCardViewModel CreateProcessorTest(CpuBenchmarkResult result);

    IMainViewModel CreateAppState();

    IBenchmarkHeader CreateBenchmarkHeader(BenchmarkResult result);

    IBenchmarkScoreRankViewModel CreateModule(BenchmarkContext context);

    IBarGraphItemViewModel CreateBarGraphItem(BarGraphItem item, double maxValue);

    IBarChartHost CreateScoreList(List<BarGraphItem> items);

    ISensorGraphCollectionViewModel CreateSensorList(List<ISensor> sensors);

    ISensorGraphSingleLineViewModel CreateSensorGraphSingleLine();

    /// <summary>
    /// Takes no arguments, and ISensorDeviceHolder has setters for both sensors and its device
    /// name, so the result can be filled in afterwards.
    /// </summary>
    ISensorDeviceHolder CreateSection();

    ISensorGraphViewModel CreateSensorSelection(ISensorData sensor, bool isReport);

    ITestResultViewModel CreateTestResultViewModel(TestResult result);

    /// <summary>
    /// Takes the same schedule and type that IStabilityCertificateConfigViewModel.Initialize
    /// accepts.
    /// </summary>
    IStabilityCertificateConfigViewModel CreateStabilityCertificateConfig(ITestSchedule schedule, StabilityCertificateType type);
}
