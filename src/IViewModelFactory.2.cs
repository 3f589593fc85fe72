/*
 * Factory contract: each method returns one view model or helper object built from the arguments
 * it takes, typed mostly as an interface and in a few cases as a concrete class.
 */
using System;
using System.Collections.Generic;
using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Providers.Icons;

public interface IViewModelFactory
{
    IUsageGraphsViewModel CreateSystemInfoViewModel(DeviceUsageInfo usageInfo);

    IHwInfoSectionViewModel CreateHwInfoSectionViewModel(HwInfoComponentSection section);

    IHwInfoComponentViewModel CreateIconViewModel(LandaraPackIconKind iconKind, HardwareComponent component);

    /// <summary>
    /// The return type is IFlagsViewModel, built from a hardware component.
    /// </summary>
    IFlagsViewModel CreateAboutViewModel(HardwareComponent component);

    ITabItemViewModel CreateItemViewModel(LandaraPackIconKind iconKind, IUpdatableItem item);

    ISettingItem CreateSettingItem(string displayName, object value);

    IInstructionSetItem CreateInstructionSetItem(string translatorKey, object value);

    /// <summary>
    /// The return type is ICpuCoreViewModel, built from thread settings and an index.
    /// </summary>
    ICpuCoreViewModel CreateSensorViewModel(CpuThreadSettings settings, int index);

    ISensorViewModel CreateSquareGraphViewModel(ISensorItem sensor, int index);

    /// <summary>
    /// Takes functions rather than strings, matching the parameters of ITitledValue.Update.
    /// </summary>
    ITitledValue CreateTitledValue(Func<string> titleProvider, Func<string> valueProvider);

    /// <summary>
    /// The return type is IMemoryModuleHandler, built for one memory module and its index.
    /// </summary>
    IMemoryModuleHandler CreateGraphViewModel(IMemoryModuleInfo module, int index);

    /// <summary>
    /// Returns the concrete GpuOverviewViewModel for a hardware info descriptor.
    /// </summary>
    GpuOverviewViewModel CreateTestViewModel(IHwInfoDescriptor descriptor);

    IScoreViewModel CreateCpuBenchmarkViewModel(CpuBenchmarkTest test);

    /// <summary>
    /// Takes no arguments and returns an ISchedulePeriodViewModel.
    /// </summary>
    ISchedulePeriodViewModel CreateBenchmarkViewModel();

    IHardwareView CreateMemoryBenchmarkViewModel(MemoryBenchmarkTest test);

    BenchmarkScoreRankViewModel CreateScoreViewModel(TestRecordBase record);

    /// <summary>
    /// Takes a single entry plus a maxValue, unlike CreateBarChartViewModel below, which takes the
    /// whole list.
    /// </summary>
    IBarGraphViewModel CreateBarItemViewModel(BarGraphEntry entry, double maxValue);

    IBarChartViewModel CreateBarChartViewModel(List<BarGraphEntry> entries);

    /// <summary>
    /// The return type is ISquareGraphCollectionViewModel for a sensor list.
    /// </summary>
    ISquareGraphCollectionViewModel CreateSensorTableViewModel(List<ISensorItem> sensors);

    ISensorGraphViewModel CreateGraphPairViewModel();

    DeviceUsageInfo CreateDeviceUsageInfo();

    ISensorGraphViewModel2 CreateSensorGraphViewModel(ISensor sensor, bool doUpdate);

    IPropertyCollection CreateTestOutputViewModel(TestResult result);

    IStabilityCertificateConfig CreateCertificateConfigViewModel(ISchedule schedule, StabilityCertificateType type);
}
