/*
 * Holds the data behind one section of an HTML schedule report, one section for each executed test
 * period. The constructor only stores services. Init must run before any data property is read,
 * because nearly every property reads SchedulePeriodExecution and Init is what sets it. Init turns
 * the period into a window of whole seconds measured from the schedule's start. It uses that same
 * window for the per-sensor tables it builds from the monitoring service and for the HTML charts
 * it takes from the supplied sensor view models. Text labels are looked up through the localizer
 * each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Report;
using SelneVel.ViewModels.Report;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Wpf;
using GarteVio.Models.Tests;
using GarteVio.Data.Report;
using SensorEnums.Interfaces;
using GarteVio.Models.Log;
using GarteVio.Monitoring;
using GarteVio.Models.Data;
using SelneVel.Misc;
using SelneVel.ViewModels.Charts;
using GarteVio.Providers.Languages;

namespace GarteVio.Providers.Report
{
    public class SchedulePeriodExecutionHtmlViewModel : BaseViewModel
    {
        private readonly SysInfo2 _sysInfo;
        private readonly ILocalizer _translator;
        private readonly MonitoringService _monitoring;
        private readonly ViewModelFactory _baseViewModelFactory;
        /// <summary>
        /// Sensor view models keyed by class, as supplied to Init; they produce the HTML charts.
        /// </summary>
        private Dictionary<SensorClass, SensorViewModel> _vmDict;

        public SchedulePeriodExecutionHtmlViewModel(ViewModelFactory baseViewModelFactory, SysInfo2 sysInfo, ILocalizer translator, MonitoringService monitoring)
        {
            _sysInfo = sysInfo;
            _translator = translator;
            _monitoring = monitoring;
            _baseViewModelFactory = baseViewModelFactory;
        }

        public ScheduleExecution ScheduleExecution { get; private set; }
        public SchedulePeriodExecution SchedulePeriodExecution { get; private set; }
        public int Index { get; private set; }
        /// <summary>
        /// Alternates between two CSS classes by position. Index 0 gives "section-1", 1 gives
        /// "section-2", 2 gives "section-1" again.
        /// </summary>
        public string SectionClass => "int-column section-" + ((Index%2)+1);
        public TestProperties TestProperties { get; private set; }
        /// <summary>
        /// Reads through to the period, so it fails with a null reference if read before Init.
        /// </summary>
        public List<LogEntry> Log => SchedulePeriodExecution.Log;
        /// <summary>
        /// Maps the test type to a CSS class, and several test types share a class. Any test type
        /// not listed throws, so adding a TestType needs a case here and in Title.
        /// </summary>
        public string TestTypeClass
        {
            get
            {
                switch (SchedulePeriodExecution.TestType)
                {
                    case TestType.MonitoringOnly:
                        return "monitoring";
                    case TestType.CpuLandara:
                    case TestType.CpuLinpack:
                        return "cpu";
                    case TestType.Gpu3D:
                    case TestType.Vram:
                        return "gpu";
                    case TestType.Memtest:
                        return "memtest";
                    case TestType.PowerSupply:
                        return "ps";
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Numbers sections from 1: Index 0 gives a title formatted with 1, followed by the
        /// localized test type name.
        /// </summary>
        public string Title
        {
            get
            {
                var prefix = string.Format(GarteVio.Properties.Resources.TestTitle, Index + 1);
                switch (SchedulePeriodExecution.TestType)
                {
                    case TestType.MonitoringOnly:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypeMonitoring;
                    case TestType.CpuLandara:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypeCpuLandara;
                    case TestType.CpuLinpack:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypeCpuLinpack;
                    case TestType.Gpu3D:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypeGpu3D;
                    case TestType.Memtest:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypeVirtualMemoryTest;
                    case TestType.Vram:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypeGpuVramTest;
                    case TestType.PowerSupply:
                        return prefix + " - " + GarteVio.Properties.Resources.TestTypePowerSupply;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// A period that is not infinite is shown as stable; an infinite one as stable and testing.
        /// </summary>
        public string ScheduleTypeClass => !SchedulePeriodExecution.IsInfinite ? "log log-stable" : "log log-stable-and-testing";
        public string ScheduleType => !SchedulePeriodExecution.IsInfinite ? _translator["Stable"] : _translator["Stable and testing"];
        public bool IsInfinite => SchedulePeriodExecution.IsInfinite;
        /// <summary>
        /// Any nonzero error count gets the error class. Zero keeps the stable class, matching the
        /// wording chosen by Errors.
        /// </summary>
        public string ErrorsClass => SchedulePeriodExecution.Result.Errors != 0 ? "log log-error" : "log log-stable";
        /// <summary>
        /// With errors, formats the count together with the localized total-errors label. With zero
        /// errors, looks the no-errors resource string up in the localizer.
        /// </summary>
        public string Errors => SchedulePeriodExecution.Result.Errors != 0 ? string.Format(GarteVio.Properties.Resources.TestErrorsFound, SchedulePeriodExecution.Result.Errors, _translator[Text.Total_errors]) : _translator[GarteVio.Properties.Resources.TestNoErrorsFound];
        public string PlannedDuration => SchedulePeriodExecution.Duration.ToCustomString();
        public string ActualDuration => SchedulePeriodExecution.ExecutedDuration.ToCustomString();
        public string CpuUsage => _translator[Text.CPU_usage];
        public string GpuUsage => _translator["GPU usage"];
        public string MemoryUsage => _translator[Text.Memory_usage];
        public string Temperature => _translator[Text.Temperature];
        public string Voltage => _translator[Text.Voltage];
        public string Power => _translator[Text.Power];
        public string Current => _translator[Text.Current];
        public string Fan => _translator[Text.Fan];
        public string Frequency => _translator[Text.Frequency];
        public string Usage => _translator[Text.Usage];
        public string Other => _translator[Text.Other];
        public string TemperatureChart { get; private set; }
        public string VoltageChart { get; private set; }
        public string FanChart { get; private set; }
        public string PowerChart { get; private set; }
        public string CurrentChart { get; private set; }
        public string FrequencyChart { get; private set; }
        public string UsageChart { get; private set; }
        public List<ComponentUsageHtmlViewModel> ComponentUsageHtmlViewModels { get; private set; }
        public List<ComponentTableData> TemperatureTableData { get; private set; }
        public List<ComponentTableData> VoltageTableData { get; private set; }
        public List<ComponentTableData> FanTableData { get; private set; }
        public List<ComponentTableData> PowerTableData { get; private set; }
        public List<ComponentTableData> CurrentTableData { get; private set; }
        public List<ComponentTableData> FrequencyTableData { get; private set; }
        public List<ComponentTableData> UsageTableData { get; private set; }
        public List<ComponentTableData> OthersTableData { get; private set; }

        /// <summary>
        /// Must be called once before the view reads this object. vmDict must contain Temperature,
        /// Voltage, Fan, Power, Current, Frequency and Usage, or the indexer throws
        /// KeyNotFoundException. Other sensors appear only as a table, with no chart.
        /// </summary>
        public void Init(ScheduleExecution scheduleExecution, SchedulePeriodExecution schedulePeriodExecution, Dictionary<SensorClass, SensorViewModel> vmDict, int index)
        {
            ScheduleExecution = scheduleExecution;
            SchedulePeriodExecution = schedulePeriodExecution;
            Index = index;
            // Test properties come from the period's own result, not from the whole schedule.
            TestProperties = _baseViewModelFactory.CreateTestProperties(schedulePeriodExecution.Result);

            _vmDict = vmDict;
            // Start offset in whole seconds from the schedule's start; the int cast truncates. A
            // period that begins 330.4 s into the schedule and ran 90.7 s gives start 330 and end
            // 330 + 90 = 420.
            var start = (int)(SchedulePeriodExecution.Started - ScheduleExecution.Started).TotalSeconds;
            var end = start + (int)SchedulePeriodExecution.ExecutedDuration.TotalSeconds;

            // ToList takes a snapshot of each sensor group as it is at Init; sensors added to the
            // monitoring service later are not reflected. Every table uses the same start and end,
            // so all tables cover the same window.
            TemperatureTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.TemperatureSensors.ToList(), start, end);
            VoltageTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.VoltageSensors.ToList(), start, end);
            FanTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.FanSensors.ToList(), start, end);
            PowerTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.PowerSensors.ToList(), start, end);
            CurrentTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.CurrentSensors.ToList(), start, end);
            FrequencyTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.FrequencySensors.ToList(), start, end);
            UsageTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.UsageSensors.ToList(), start, end);
            OthersTableData = TableDataBuilder.CreateComponentTableData(ScheduleExecution, _monitoring.OtherSensors.ToList(), start, end);

            // Charts use the same window as the tables, so the graphs and tables for a period line
            // up.
            TemperatureChart = vmDict[SensorClass.Temperature].GetHtmlGraph(start, end);
            VoltageChart = vmDict[SensorClass.Voltage].GetHtmlGraph(start, end);
            FanChart = vmDict[SensorClass.Fan].GetHtmlGraph(start, end);
            PowerChart = vmDict[SensorClass.Power].GetHtmlGraph(start, end);
            CurrentChart = vmDict[SensorClass.Current].GetHtmlGraph(start, end);
            FrequencyChart = vmDict[SensorClass.Frequency].GetHtmlGraph(start, end);
            UsageChart = vmDict[SensorClass.Usage].GetHtmlGraph(start, end);

            // Starts empty; nothing in Init fills it.
            ComponentUsageHtmlViewModels = new List<ComponentUsageHtmlViewModel>();
        }
    }
}
