// The program's resource class Strings, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace GarteVio.Providers.Languages
{
    /// <summary>
    /// Has the same simple name as Strings in GarteVio.App_GlobalResources, so a file importing
    /// both namespaces must qualify it or the reference is ambiguous.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// CpuBenchmarkTest is also the leading text of the four keys after it, whose suffixes are
        /// Avx, MultipleThread, SingleThread and Sse; a StartsWith test on "CpuBenchmarkTest"
        /// matches all five values.
        /// </summary>
        public const string CpuBenchmarkTest = nameof(CpuBenchmarkTest);
        public const string CpuBenchmarkTestAvx = nameof(CpuBenchmarkTestAvx);
        public const string CpuBenchmarkTestMultipleThread = nameof(CpuBenchmarkTestMultipleThread);
        public const string CpuBenchmarkTestSingleThread = nameof(CpuBenchmarkTestSingleThread);
        public const string CpuBenchmarkTestSse = nameof(CpuBenchmarkTestSse);
        /// <summary>
        /// MemoryBenchmarkTest prefixes Combined, Read and Write the same way, so the base value is
        /// a prefix of three other values.
        /// </summary>
        public const string MemoryBenchmarkTest = nameof(MemoryBenchmarkTest);
        public const string MemoryBenchmarkTestCombined = nameof(MemoryBenchmarkTestCombined);
        public const string MemoryBenchmarkTestRead = nameof(MemoryBenchmarkTestRead);
        public const string MemoryBenchmarkTestWrite = nameof(MemoryBenchmarkTestWrite);
        public const string ReportBenchmarkTitle = nameof(ReportBenchmarkTitle);
        /// <summary>
        /// Members are sorted by name ignoring case, each base key ahead of its longer variants;
        /// ReportMonitoringTable has five: Average, Line, Max, Min and Name.
        /// </summary>
        public const string ReportMonitoringTableAverage = nameof(ReportMonitoringTableAverage);
        public const string ReportMonitoringTableLine = nameof(ReportMonitoringTableLine);
        public const string ReportMonitoringTableMax = nameof(ReportMonitoringTableMax);
        public const string ReportMonitoringTableMin = nameof(ReportMonitoringTableMin);
        public const string ReportMonitoringTableName = nameof(ReportMonitoringTableName);
        public const string ReportOneLoop = nameof(ReportOneLoop);
        /// <summary>
        /// ReportScheduled precedes the ReportScheduleExecution keys because the sort ignores case:
        /// 'd' comes before 'e', whereas an ordinal sort would put uppercase 'E' first.
        /// </summary>
        public const string ReportScheduled = nameof(ReportScheduled);
        /// <summary>
        /// The ReportScheduleExecution prefix is shared by the 27 keys from here through
        /// ReportScheduleExecutionVoltage.
        /// </summary>
        public const string ReportScheduleExecutionCpuUsage = nameof(ReportScheduleExecutionCpuUsage);
        public const string ReportScheduleExecutionCurrent = nameof(ReportScheduleExecutionCurrent);
        public const string ReportScheduleExecutionError = nameof(ReportScheduleExecutionError);
        /// <summary>
        /// ErrorAtLeast extends the Error key, so matching on the shorter value by prefix would
        /// catch both.
        /// </summary>
        public const string ReportScheduleExecutionErrorAtLeast = nameof(ReportScheduleExecutionErrorAtLeast);
        public const string ReportScheduleExecutionFan = nameof(ReportScheduleExecutionFan);
        public const string ReportScheduleExecutionFrequency = nameof(ReportScheduleExecutionFrequency);
        public const string ReportScheduleExecutionGpuUsage = nameof(ReportScheduleExecutionGpuUsage);
        public const string ReportScheduleExecutionMemoryUsage = nameof(ReportScheduleExecutionMemoryUsage);
        public const string ReportScheduleExecutionMonitoringComponents = nameof(ReportScheduleExecutionMonitoringComponents);
        public const string ReportScheduleExecutionNoErrors = nameof(ReportScheduleExecutionNoErrors);
        public const string ReportScheduleExecutionOther = nameof(ReportScheduleExecutionOther);
        public const string ReportScheduleExecutionPower = nameof(ReportScheduleExecutionPower);
        /// <summary>
        /// The five Result keys end in Aborted, Canceled, Failed, Finished and Passed.
        /// </summary>
        public const string ReportScheduleExecutionResultAborted = nameof(ReportScheduleExecutionResultAborted);
        public const string ReportScheduleExecutionResultCanceled = nameof(ReportScheduleExecutionResultCanceled);
        public const string ReportScheduleExecutionResultFailed = nameof(ReportScheduleExecutionResultFailed);
        public const string ReportScheduleExecutionResultFinished = nameof(ReportScheduleExecutionResultFinished);
        public const string ReportScheduleExecutionResultPassed = nameof(ReportScheduleExecutionResultPassed);
        /// <summary>
        /// SysInfo is the base of five keys ending in Cpu, Gpu, Memory, Motherboard and
        /// PropertyValue.
        /// </summary>
        public const string ReportScheduleExecutionSysInfo = nameof(ReportScheduleExecutionSysInfo);
        public const string ReportScheduleExecutionSysInfoCpu = nameof(ReportScheduleExecutionSysInfoCpu);
        public const string ReportScheduleExecutionSysInfoGpu = nameof(ReportScheduleExecutionSysInfoGpu);
        public const string ReportScheduleExecutionSysInfoMemory = nameof(ReportScheduleExecutionSysInfoMemory);
        public const string ReportScheduleExecutionSysInfoMotherboard = nameof(ReportScheduleExecutionSysInfoMotherboard);
        public const string ReportScheduleExecutionSysInfoPropertyValue = nameof(ReportScheduleExecutionSysInfoPropertyValue);
        public const string ReportScheduleExecutionTemperature = nameof(ReportScheduleExecutionTemperature);
        public const string ReportScheduleExecutionTitle = nameof(ReportScheduleExecutionTitle);
        public const string ReportScheduleExecutionUsage = nameof(ReportScheduleExecutionUsage);
        public const string ReportScheduleExecutionVoltage = nameof(ReportScheduleExecutionVoltage);
        public const string ReportTestScheduleTitle = nameof(ReportTestScheduleTitle);
        public const string ReportTestSummary = nameof(ReportTestSummary);
        public const string ReportTitle = nameof(ReportTitle);
        /// <summary>
        /// Inside this class the simple name System binds to this constant, not the namespace, so
        /// code added here must write global::System to reach framework types.
        /// </summary>
        public const string System = nameof(System);
    }
}
