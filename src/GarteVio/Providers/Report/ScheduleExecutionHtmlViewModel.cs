/*
 * Gathers what an HTML report of one schedule execution needs: localized captions, formatted
 * start, end and duration values, result and error styling, system-information tables, and
 * monitoring tables and charts. The system-information tables come from SysInfo2 once, in the
 * constructor. Every monitoring table, chart, per-component usage view model and per-period view
 * model is rebuilt from the MonitoringService each time ScheduleExecution is set to a different
 * value. Most execution-dependent getters dereference ScheduleExecution directly, so it has to be
 * set before the view reads them, and the table-data properties hold no list until that first
 * rebuild.
 */
namespace GarteVio.Providers.Report
{
    using App.Shell;
    using Languages;
    using Models.SysInfo;
    using Models.Tests;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ScheduleExecutionHtmlViewModel : BindingSource
    {
        private readonly SysInfo2 _sysInfo;
        private readonly ILocalizer _translator;
        private readonly ProviderFactory _providerFactory;
        private readonly MonitoringService _monitoring;
        private readonly AppSettings _settings;
        private ScheduleExecution? _scheduleExecution;

        /// <summary>
        /// Builds one CPU table per CPU and one GPU table per GPU, then a single motherboard table.
        /// The memory list starts with one general table, followed by one table per memory chip
        /// found in that same general list, so two chips give three memory tables.
        /// </summary>
        public ScheduleExecutionHtmlViewModel(
            SysInfo2 sysInfo,
            ProviderFactory providerFactory,
            ILocalizer translator,
            MonitoringService monitoring,
            AppSettings settings,
            IBenchmarkResultAggregator benchmarkResultAggregator)
        {
            _sysInfo = sysInfo;
            _providerFactory = providerFactory;
            _translator = translator;
            _monitoring = monitoring;
            _settings = settings;
            SchedulePeriodExecutionHtmlViewModels = new List<BaseViewModel>();
            CpuSysInfos = new List<SysInfoTableViewModel>();
            GpuSysInfos = new List<SysInfoTableViewModel>();
            MotherboardSysInfos = new List<SysInfoTableViewModel>();
            MemorySysInfos = new List<SysInfoTableViewModel>();
            // ToList copies the device collection before the loop walks it.
            foreach (var cpuInfo in sysInfo.CpuInfos.ToList())
            {
                CpuSysInfos.Add(_providerFactory.BuildSysInfoHtml(SysInfoDeviceType.Cpu, cpuInfo.CreateGeneralInfoList()));
            }
            foreach (var gpuInfo in sysInfo.GpuInfos.ToList())
            {
                GpuSysInfos.Add(_providerFactory.BuildSysInfoHtml(SysInfoDeviceType.Gpu,
                    gpuInfo.CreateGeneralInfoList()));
            }
            MotherboardSysInfos.Add(_providerFactory.BuildSysInfoHtml(SysInfoDeviceType.Motherboard,
                sysInfo.MotherboardInfos.CreateGeneralInfoList()));
            MemorySysInfos.Add(_providerFactory.BuildSysInfoHtml(SysInfoDeviceType.Memory,
                sysInfo.MemoryInfos.CreateGeneralInfoList()));
            foreach (var memoryChip in sysInfo.MemoryInfos.CreateGeneralInfoList().GetMemoryChips())
            {
                MemorySysInfos.Add(_providerFactory.BuildSysInfoHtml(SysInfoDeviceType.Memory,
                    memoryChip));
            }
            BenchmarkResultAggregator = benchmarkResultAggregator;
        }

        /// <summary>
        /// Read from the translator on each access rather than stored, so it reflects whatever
        /// language the translator reports at that moment.
        /// </summary>
        public string LanguageCode => _translator.CurrentTwoLetterLanguageCode;

        public ScheduleExecution? ScheduleExecution
        {
            get => _scheduleExecution;
            set
            {
                // Assigning the same execution again (equal by ==) skips the rebuild, so charts
                // and tables are regenerated only when the execution changes.
                if (_scheduleExecution == value)
                {
                    return;
                }
                _scheduleExecution = value;
                // _ReBuild reads the new execution through both the property and the backing
                // field, so the field has to be assigned first.
                _ReBuild();
            }
        }

        /// <summary>
        /// Get-only: the same list instance is cleared and refilled on each rebuild, so a reference
        /// taken earlier sees the new contents.
        /// </summary>
        public List<BaseViewModel> SchedulePeriodExecutionHtmlViewModels { get;  }
        
        /// <summary>
        /// Chart HTML for each sensor class. All seven are null until the first rebuild, and the
        /// other-sensors group gets a table but no chart.
        /// </summary>
        public string? TemperatureChart { get; private set; }
        
        public string? VoltageChart { get; private set; }
        
        public string? FanChart { get; private set; }
        
        public string? PowerChart { get; private set; }

        public string? CurrentChart { get; private set; }

        public string? FrequencyChart { get; private set; }
        
        public string? UsageChart { get; private set; }

        /// <summary>
        /// Each table list comes from TableDataBuilder for the matching sensor group; the null!
        /// initializer means it holds no list until the first rebuild.
        /// </summary>
        public List<Data.Report.ComponentTableData> TemperatureTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> VoltageTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> FanTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> PowerTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> CurrentTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> FrequencyTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> UsageTableData { get; private set; } = null!;

        public List<Data.Report.ComponentTableData> OthersTableData { get; private set; } = null!;
        
        /// <summary>
        /// One view model for the system-wide usage pair comes first, then one per device pair in
        /// the order the monitoring service lists them. The whole list is replaced on each rebuild.
        /// </summary>
        public List<global::ComponentUsageHtmlViewModel> ComponentUsageHtmlViewModels { get; private set; } = null!;
        
        /// <summary>
        /// True when at least one period runs without end; an execution with no periods gives
        /// false.
        /// </summary>
        public bool IsInfinite => ScheduleExecution!.PeriodExecutions.Any(x => x.IsInfinite);

        /// <summary>
        /// Started and Duration go through DurationFormatter, while StartedAtDate and StartedAtTime
        /// below format the raw DateTime directly.
        /// </summary>
        public string Started => DurationFormatter.FormatDateTime(ScheduleExecution!.Started);

        public string Duration => DurationFormatter.FormatDuration(ScheduleExecution!.Duration);

        public string ReportTitle => _translator[Strings.ReportTitle];

        public string TestScheduleTitle => _translator[Strings.ReportTestScheduleTitle];

        public string TestSummaryTitle => _translator[Strings.ReportTestSummary];
        
        public string MonitoringTableLineTitle => _translator[Strings.ReportMonitoringTableLine];
        
        public string MonitoringTableNameTitle => _translator[Strings.ReportMonitoringTableName];
        
        public string MonitoringTableMinTitle => _translator[Strings.ReportMonitoringTableMin];
        
        public string MonitoringTableMaxTitle => _translator[Strings.ReportMonitoringTableMax];
        
        public string MonitoringTableAverageTitle => _translator[Strings.ReportMonitoringTableAverage];

        public string BenchmarkTitle => _translator[Strings.ReportBenchmarkTitle];
        
        public string CpuBenchmarkTitle => _translator[Strings.CpuBenchmarkTest];

        public string MemoryBenchmarkTitle => _translator[Strings.MemoryBenchmarkTest];

        public string ScheduleExecutionTitle => _translator[Strings.ReportScheduleExecutionTitle];

        /// <summary>
        /// When no period is infinite, this picks the plain schedule image. Any infinite period,
        /// even one of several, picks the one-loop image. ScheduleType applies the same test to
        /// choose its caption.
        /// </summary>
        public string ScheduleTypeClass => 
            !ScheduleExecution!.PeriodExecutions.Any(x => x.IsInfinite) ? "ImageSchedule" : "ImageOneLoopSchedule";

        public string ScheduleType => 
            !ScheduleExecution!.PeriodExecutions.Any(x => x.IsInfinite) ? _translator[Strings.ReportScheduled] : _translator[Strings.ReportOneLoop];

        /// <summary>
        /// Maps the result to a CSS class. Passed and Finished share Success, Failed and Aborted
        /// share Failed, and Canceled has its own image class. A result outside these five throws
        /// ArgumentOutOfRangeException when the view reads it.
        /// </summary>
        public string ExecutionResultClass
        {
            get
            {
                switch (ScheduleExecution!.Result)
                {
                    case global::ExecutionResult.Passed:
                        return "Success";
                    case global::ExecutionResult.Canceled:
                        return "ImageCanceled";
                    case global::ExecutionResult.Failed:
                        return "Failed";
                    case global::ExecutionResult.Finished:
                        return "Success";
                    case global::ExecutionResult.Aborted:
                        return "Failed";
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Covers the same five cases as ExecutionResultClass, each with its own localized caption;
        /// any other value throws.
        /// </summary>
        public string ExecutionResult
        {
            get
            {
                switch (ScheduleExecution!.Result)
                {
                    case global::ExecutionResult.Passed:
                        return _translator[Strings.ReportScheduleExecutionResultPassed];
                    case global::ExecutionResult.Canceled:
                        return _translator[Strings.ReportScheduleExecutionResultCanceled];
                    case global::ExecutionResult.Failed:
                        return _translator[Strings.ReportScheduleExecutionResultFailed];
                    case global::ExecutionResult.Finished:
                        return _translator[Strings.ReportScheduleExecutionResultFinished];
                    case global::ExecutionResult.Aborted:
                        return _translator[Strings.ReportScheduleExecutionResultAborted];
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Any non-zero error count, including a negative one, is styled as Failed.
        /// </summary>
        public string ErrorsClass => ScheduleExecution!.Errors != 0 ? "Failed" : "Success";

        /// <summary>
        /// This localized format string is filled with the error count and the localized
        /// "at least" word. A count of zero shows the no-errors text instead.
        /// </summary>
        public string Errors => ScheduleExecution!.Errors != 0 ?
            string.Format(_translator[Strings.ReportScheduleExecutionError], ScheduleExecution!.Errors, _translator[Strings.ReportScheduleExecutionErrorAtLeast]) : _translator[Strings.ReportScheduleExecutionNoErrors];

        public string CpuUsage => _translator[Strings.ReportScheduleExecutionCpuUsage];
        
        public string GpuUsage => _translator[Strings.ReportScheduleExecutionGpuUsage];

        public string MemoryUsage => _translator[Strings.ReportScheduleExecutionMemoryUsage];

        public string Temperature => _translator[Strings.ReportScheduleExecutionTemperature];

        public string Voltage => _translator[Strings.ReportScheduleExecutionVoltage];

        public string Power => _translator[Strings.ReportScheduleExecutionPower];

        public string Current => _translator[Strings.ReportScheduleExecutionCurrent];

        public string Fan => _translator[Strings.ReportScheduleExecutionFan];

        public string Frequency => _translator[Strings.ReportScheduleExecutionFrequency];

        public string Usage => _translator[Strings.ReportScheduleExecutionUsage];

        public string Other => _translator[Strings.ReportScheduleExecutionOther];

        public string Monitoring => _translator[Strings.ReportScheduleExecutionMonitoringComponents];

        public string SysInfo => _translator[Strings.ReportScheduleExecutionSysInfo];

        public string SysInfoCpu => _translator[Strings.ReportScheduleExecutionSysInfoCpu];

        public string SysInfoGpu => _translator[Strings.ReportScheduleExecutionSysInfoGpu];

        public string SysInfoMotherboard =>
            _translator[Strings.ReportScheduleExecutionSysInfoMotherboard];

        public string SysInfoMemory => _translator[Strings.ReportScheduleExecutionSysInfoMemory];

        public string SysInfoPropertyName => _translator[Strings.ReportMonitoringTableName];

        public string SysInfoPropertyValue => _translator[Strings.ReportScheduleExecutionSysInfoPropertyValue];

        public string CpuBenchmarkSingleThreadTitle => _translator[Strings.CpuBenchmarkTestSingleThread];

        public string CpuBenchmarkMultipleThreadTitle => _translator[Strings.CpuBenchmarkTestMultipleThread];

        public string CpuBenchmarkSseTitle => _translator[Strings.CpuBenchmarkTestSse];

        public string CpuBenchmarkAvxTitle => _translator[Strings.CpuBenchmarkTestAvx];

        public string MemoryBenchmarkReadTitle => _translator[Strings.MemoryBenchmarkTestRead];

        public string MemoryBenchmarkWriteTitle => _translator[Strings.MemoryBenchmarkTestWrite];

        public string MemoryBenchmarkCombinedTitle => _translator[Strings.MemoryBenchmarkTestCombined];

        /// <summary>
        /// ToString("d") uses the short date pattern of the current thread culture, not the
        /// translator's language. The times are 24-hour, e.g. 14:05.
        /// </summary>
        public string StartedAtDate => ScheduleExecution!.Started.ToString("d");

        public string StartedAtTime => ScheduleExecution!.Started.ToString("HH:mm");

        public string EndedAtDate => ScheduleExecution!.Ended.ToString("d");

        public string EndedAtTime => ScheduleExecution!.Ended.ToString("HH:mm");

        public List<LogEntry> Log => ScheduleExecution!.Log;

        /// <summary>
        /// Formats ExecutedDuration, which is a separate value from the one behind the Duration
        /// property.
        /// </summary>
        public string ActualDuration => DurationFormatter.FormatDuration(ScheduleExecution!.ExecutedDuration);

        // ReSharper disable once MemberCanBeMadeStatic.Global
        public string LandaraVersion => AppInfo.Version;

        // ReSharper disable once MemberCanBeMadeStatic.Global
        public string HwInfoVersion => AppInfo.GetFileVersion();

        /// <summary>
        /// Settings are read on every access. A value appears only when the temperature alert is
        /// enabled and the result is Failed. Any other result, such as Aborted, gives null, and so
        /// does a disabled alert.
        /// </summary>
        public string? MaxTemperature
        {
            get
            {
                var settings = _settings.GetSettings();
                if (settings.IsTemperatureAlertValueEnabled &&
                    ScheduleExecution!.Result == global::ExecutionResult.Failed)
                {
                    return DurationFormatter.FormatTemperature(settings.TemperatureAlertValue);
                }
                return null;
            }
        }
        
        /// <summary>
        /// These lists are filled once in the constructor and never touched by a rebuild, so they
        /// describe the machine rather than the execution.
        /// </summary>
        public List<SysInfoTableViewModel> CpuSysInfos { get; }

        public List<SysInfoTableViewModel> GpuSysInfos { get; }

        public List<SysInfoTableViewModel> MotherboardSysInfos { get; }
        
        public List<SysInfoTableViewModel> MemorySysInfos { get; }

        public bool IncludeBenchmarkScores { get; private set; }
        
        public bool HasCpuBenchmarkScores  { get; private set; }
        
        public bool HasMemoryBenchmarkScores  { get; private set; }

        /// <summary>
        /// Kept exactly as the constructor received it; no method of this class calls it.
        /// </summary>
        public IBenchmarkResultAggregator BenchmarkResultAggregator { get; }

        /// <summary>
        /// Regenerates every execution-dependent table, chart and child view model. Sensor lists
        /// come from the monitoring service at call time and are passed to the builders together
        /// with the execution.
        /// </summary>
        private void _ReBuild()
        {
            TemperatureTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.TemperatureSensors.ToList());
            VoltageTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.VoltageSensors.ToList());
            FanTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.FanSensors.ToList());
            PowerTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.PowerSensors.ToList());
            CurrentTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.CurrentSensors.ToList());
            FrequencyTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.FrequencySensors.ToList());
            UsageTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.UsageSensors.ToList());
            OthersTableData = TableDataBuilder.BuildTableData(
                ScheduleExecution!, _monitoring.OtherSensors.ToList());

            // The chart providers are kept in a dictionary keyed by sensor class because the same
            // providers are handed to every period view model below. Dictionary.Add throws on a
            // duplicate key, so each class is added once.
            var chartProviders = new Dictionary<SensorClass, SensorViewModel>();            
            chartProviders.Add(SensorClass.Temperature, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.TemperatureSensors.ToList()));
            chartProviders.Add(SensorClass.Voltage, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.VoltageSensors.ToList()));
            chartProviders.Add(SensorClass.Fan, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.FanSensors.ToList()));
            chartProviders.Add(SensorClass.Power, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.PowerSensors.ToList()));
            chartProviders.Add(SensorClass.Current, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.CurrentSensors.ToList()));
            chartProviders.Add(SensorClass.Frequency, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.FrequencySensors.ToList()));
            chartProviders.Add(SensorClass.Usage, _providerFactory.BuildChartProviderForTimeSeries(_monitoring.UsageSensors.ToList()));

            TemperatureChart = chartProviders[SensorClass.Temperature].GetChartHtml();
            VoltageChart = chartProviders[SensorClass.Voltage].GetChartHtml();
            FanChart = chartProviders[SensorClass.Fan].GetChartHtml();
            PowerChart = chartProviders[SensorClass.Power].GetChartHtml();
            CurrentChart = chartProviders[SensorClass.Current].GetChartHtml();
            FrequencyChart = chartProviders[SensorClass.Frequency].GetChartHtml();
            UsageChart = chartProviders[SensorClass.Usage].GetChartHtml();
            
            // A new list is created each time, unlike SchedulePeriodExecutionHtmlViewModels, so
            // references taken earlier keep the old component view models.
            ComponentUsageHtmlViewModels = new List<global::ComponentUsageHtmlViewModel>();
            ComponentUsageHtmlViewModels.Add(
                _providerFactory.BuildComponentUsageHtmlViewModel(
                    ScheduleExecution!, _monitoring.SystemUsageSensorPair));
            foreach (var deviceUsageSensor in _monitoring.DeviceUsageSensorPairs)
            {
                ComponentUsageHtmlViewModels.Add(
                    _providerFactory.BuildComponentUsageHtmlViewModel(
                        ScheduleExecution!, deviceUsageSensor));
            }
        
            // Clearing first keeps periods from an earlier execution from piling up in the reused
            // list.
            SchedulePeriodExecutionHtmlViewModels.Clear();
            for (var i = 0; i < _scheduleExecution!.PeriodExecutions.Count; i++)
            {
                // Benchmark periods get no period view model; they only affect the benchmark flags
                // set below.
                if (TestTypeHelper.IsBenchmark(_scheduleExecution!.PeriodExecutions[i].TestType))
                {
                    continue;
                }
                // i is the position in the full period list, not a count of the view models added.
                // For periods non-benchmark, benchmark, non-benchmark, the two view models receive
                // 0 and 2.
                SchedulePeriodExecutionHtmlViewModels.Add(
                    _providerFactory.BuildSchedulePeriodExecutionHtmlViewModel(
                        _scheduleExecution!, _scheduleExecution!.PeriodExecutions[i], chartProviders, i));
            }

            // IncludeBenchmarkScores is true when any period is a benchmark by TestTypeHelper. The
            // two flags after it test directly for the CpuBenchmark and MemoryBenchmark test
            // types.
            IncludeBenchmarkScores = _scheduleExecution.PeriodExecutions.Any(x => TestTypeHelper.IsBenchmark(x.TestType));
            HasCpuBenchmarkScores = _scheduleExecution.PeriodExecutions.Any(x => x.TestType == TestType.CpuBenchmark);
            HasMemoryBenchmarkScores = _scheduleExecution.PeriodExecutions.Any(x => x.TestType == TestType.MemoryBenchmark);
        }
    }
}
