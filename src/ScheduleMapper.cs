/*
 * Converts schedule and execution models to transfer objects and back. Outbound methods build DTOs
 * from a ScheduleExecution or ISchedule by nesting GetLandaraSchedule, MapPeriodExecutionDto and
 * GetLogLine. Several of them also attach live readings taken at call time from the fan
 * controller, system information, settings or stored state. Inbound methods start from objects
 * made by ModelFactory and fill them field by field, and MapRealTimeExecution reuses
 * MapLandaraSchedule and MapPeriodExecution. Each period result travels in one typed DTO slot per
 * TestType, picked by matching switches on each side, and GetScheduleState serializes the fullest
 * execution DTO to JSON and attaches a wrapped hash of it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using GarteVio.Dto.Schedule;
using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.Tests;

public sealed class ScheduleMapper : IScheduleDtoMapper
{
    private readonly IFanController _fanController;
    private readonly ModelFactory _modelFactory;
    private readonly ISysInfoDtoMapper _sysInfoDtoMapper;
    /// <summary>
    /// Read only in GetRealTimeExecution, for the current Monitoring flag.
    /// </summary>
    private readonly SettingsProvider _settingsProvider;
    /// <summary>
    /// Read only in GetSolronorScheduleExecution, for the decoded license contents.
    /// </summary>
    private readonly IStateStore _stateStore;
    /// <summary>
    /// Converts stability certificate configs in both directions: ToDto while building a schedule
    /// model and ToModel while building its DTO.
    /// </summary>
    private readonly IScheduleMapper _scheduleMapper;

    public ScheduleMapper(IFanController fanController, ModelFactory modelFactory, ISysInfoDtoMapper sysInfoDtoMapper, SettingsProvider settingsProvider, IStateStore stateStore, IScheduleMapper scheduleMapper)
    {
        _fanController = fanController;
        _modelFactory = modelFactory;
        _sysInfoDtoMapper = sysInfoDtoMapper;
        _settingsProvider = settingsProvider;
        _stateStore = stateStore;
        _scheduleMapper = scheduleMapper;
    }

    /// <summary>
    /// Builds the report DTO. Unlike GetScheduleExecution, it stamps application info and reads
    /// device monitoring data and system information when called, so two calls for the same
    /// execution can differ in those fields.
    /// </summary>
    public GarteVio.Dto.Schedule.ReportScheduleDto GetReportSchedule(ScheduleExecution source)
    {
        return new GarteVio.Dto.Schedule.ReportScheduleDto
        {
            LandaraVersion = AppInfo.Version,
            HwInfoVersion = AppInfo.GetChannelName(),
            Elapsed = source.Elapsed,
            Ended = source.Ended,
            Errors = source.Errors,
            ExecutedDuration = source.ExecutedDuration,
            Log = source.Log.Select(GetLogLine).ToList(),
            Schedule = GetLandaraSchedule(source.Schedule),
            OverheatSensorName = source.OverheatSensorName,
            PeriodExecutions = source.PeriodExecutions.Select(MapPeriodExecutionDto).ToList(),
            Result = source.Result,
            DeviceMonitoringData = _fanController.GetDeviceMonitoringData(),
            Started = source.Started,
            SysInfo = _sysInfoDtoMapper.GetSysInfo(),
            WheaErrors = source.WheaErrors,
            StabilityCertificateUrl = source.StabilityCertificateUrl
        };
    }

    /// <summary>
    /// Rebuilds a schedule model from its DTO, letting the factory pick the concrete schedule by
    /// ScheduleType.
    /// </summary>
    public ISchedule MapLandaraSchedule(GarteVio.Dto.Schedule.LandaraScheduleDto source)
    {
        var dto = _modelFactory.CreateSchedule(source.ScheduleType);

        dto.Comments = source.Comments;

        // Clearing first means the result holds only the source's periods, in source order,
        // whatever CreateSchedule put there.
        dto.Periods.Clear();

        foreach (var periodDto in source.Periods)
        {
            dto.Periods.Add(MapSchedulePeriod(periodDto));
        }

        dto.StabilityCertificateConfigs.Clear();

        foreach (StabilityCertificateInfo config in source.StabilityCertificateConfigs)
        {
            dto.StabilityCertificateConfigs.Add(_scheduleMapper.ToDto(config));
        }

        // Each of the four checks below appends a default config for a type still missing after
        // the copy, so the result has at least one Cpu, Gpu, Memory and System config. For
        // example, a source with only a Gpu config yields Gpu, then default Cpu, Memory and System
        // in that order. Duplicates from the source are kept as they are.
        if (!dto.StabilityCertificateConfigs.Any(x => x.GetCertificateType() == StabilityCertificateType.Cpu))
        {
            var cpuConfig = new CertificateInfo();
            cpuConfig.SetCertificateType(StabilityCertificateType.Cpu);
            dto.StabilityCertificateConfigs.Add(cpuConfig);
        }

        if (!dto.StabilityCertificateConfigs.Any(x => x.GetCertificateType() == StabilityCertificateType.Gpu))
        {
            var gpuConfig = new CertificateInfo();
            gpuConfig.SetCertificateType(StabilityCertificateType.Gpu);
            dto.StabilityCertificateConfigs.Add(gpuConfig);
        }

        if (!dto.StabilityCertificateConfigs.Any(x => x.GetCertificateType() == StabilityCertificateType.Memory))
        {
            var memoryConfig = new CertificateInfo();
            memoryConfig.SetCertificateType(StabilityCertificateType.Memory);
            dto.StabilityCertificateConfigs.Add(memoryConfig);
        }

        if (!dto.StabilityCertificateConfigs.Any(x => x.GetCertificateType() == StabilityCertificateType.System))
        {
            var systemConfig = new CertificateInfo();
            systemConfig.SetCertificateType(StabilityCertificateType.System);
            dto.StabilityCertificateConfigs.Add(systemConfig);
        }

        return dto;
    }

    /// <summary>
    /// Builds the schedule DTO, passing periods through GetSchedulePeriod and certificate configs
    /// through ToModel in their existing order. No default configs are added on this side.
    /// </summary>
    public GarteVio.Dto.Schedule.LandaraScheduleDto GetLandaraSchedule(ISchedule source)
    {
        return new GarteVio.Dto.Schedule.LandaraScheduleDto
        {
            Title = source.Title,
            Comments = source.Comments,
            ScheduleType = source.ScheduleType,
            Periods = source.Periods.Select(GetSchedulePeriod).ToList(),
            StabilityCertificateConfigs = source.StabilityCertificateConfigs.Select(_scheduleMapper.ToModel).ToList(),
            StabilityCertificateType = source.StabilityCertificateType
        };
    }

    /// <summary>
    /// Plain property copy, called per period by GetLandaraSchedule.
    /// </summary>
    public SchedulePeriodDto GetSchedulePeriod(ITestSchedulePeriod source)
    {
        return new SchedulePeriodDto
        {
            CpuBenchmarkConfig = source.CpuBenchmarkConfig,
            CpuLinpackConfig = source.CpuLinpackConfig,
            CpuLandaraConfig = source.CpuLandaraConfig,
            Duration = source.Duration,
            Gpu3dConfig = source.Gpu3dConfig,
            GpuUnrealConfig = source.GpuUnrealConfig,
            IsInfinite = source.IsInfinite,
            MemoryBenchmarkConfig = source.MemoryBenchmarkConfig,
            MemoryConfig = source.MemoryConfig,
            PowerSupplyConfig = source.PowerSupplyConfig,
            TestType = source.TestType,
            VramConfig = source.VramConfig,
            Version = source.Version
        };
    }

    /// <summary>
    /// Inverse of GetSchedulePeriod, starting from a factory-made period. MapLandaraSchedule calls
    /// it once per period.
    /// </summary>
    public ITestSchedulePeriod MapSchedulePeriod(SchedulePeriodDto source)
    {
        var dto = _modelFactory.CreateSchedulePeriod();

        dto.CpuBenchmarkConfig = source.CpuBenchmarkConfig;
        dto.CpuLinpackConfig = source.CpuLinpackConfig;
        dto.CpuLandaraConfig = source.CpuLandaraConfig;
        dto.Duration = source.Duration;
        dto.Gpu3dConfig = source.Gpu3dConfig;
        dto.GpuUnrealConfig = source.GpuUnrealConfig;
        dto.IsInfinite = source.IsInfinite;
        dto.MemoryBenchmarkConfig = source.MemoryBenchmarkConfig;
        dto.MemoryConfig = source.MemoryConfig;
        dto.PowerSupplyConfig = source.PowerSupplyConfig;
        dto.TestType = source.TestType;
        dto.VramConfig = source.VramConfig;

        return dto;
    }

    /// <summary>
    /// Real-time snapshot with the same execution fields as GetScheduleExecution, plus the fan
    /// controller's live monitoring DTO and the current Monitoring setting, both read when called.
    /// </summary>
    public RealTimeScheduleExecutionDto GetRealTimeExecution(ScheduleExecution source)
    {
        return new RealTimeScheduleExecutionDto
        {
            Started = source.Started,
            Elapsed = source.Elapsed,
            Ended = source.Ended,
            ExecutedDuration = source.ExecutedDuration,
            OverheatSensorName = source.OverheatSensorName,
            Result = source.Result,
            Schedule = GetLandaraSchedule(source.Schedule),
            PeriodExecutions = source.PeriodExecutions.Select(MapPeriodExecutionDto).ToList(),
            Errors = source.Errors,
            WheaErrors = source.WheaErrors,
            Log = source.Log.Select(GetLogLine).ToList(),
            RealTimeMonitoring = _fanController.GetRealTimeMonitoringDto(),
            IsMonitoringEnabled = _settingsProvider.GetSettings().Monitoring
        };
    }

    /// <summary>
    /// Inverse of GetRealTimeExecution. The factory's monitoring view model is filled through its
    /// ScheduleExecution view, and the live monitoring DTO is converted back by the fan controller.
    /// </summary>
    public ExecutionDto MapRealTimeExecution(RealTimeScheduleExecutionDto source)
    {
        var dto = _modelFactory.CreateMonitoringViewModel();
        ScheduleExecution execution = dto;

        execution.Elapsed = source.Elapsed;
        execution.Ended = source.Ended;
        execution.ExecutedDuration = source.ExecutedDuration;
        // Log lines are rebuilt through ToLogLine into a new ObservableCollection, which replaces
        // whatever Log the factory object held.
        execution.Log = new ObservableCollection<ILogLine>(source.Log.Select(ToLogLine).ToList());
        execution.OverheatSensorName = source.OverheatSensorName;
        execution.Schedule = MapLandaraSchedule(source.Schedule);
        execution.Result = source.Result;
        dto.RealTimeMonitoring = _fanController.ConvertRealTimeMonitoring(source.RealTimeMonitoring);
        dto.IsMonitoringEnabled = source.IsMonitoringEnabled;

        // Each period is added through AddPeriodExecution in source order, after the schedule and
        // the other fields have been set.
        foreach (var periodExecution in source.PeriodExecutions)
        {
            execution.AddPeriodExecution(MapPeriodExecution(periodExecution));
        }

        return dto;
    }

    /// <summary>
    /// Execution DTO without application, system or live monitoring data. It shares
    /// MapPeriodExecutionDto and GetLogLine with the other outbound methods.
    /// </summary>
    public ScheduleExecutionDto GetScheduleExecution(ScheduleExecution source)
    {
        return new ScheduleExecutionDto
        {
            Started = source.Started,
            Elapsed = source.Elapsed,
            Ended = source.Ended,
            ExecutedDuration = source.ExecutedDuration,
            OverheatSensorName = source.OverheatSensorName,
            Result = source.Result,
            PeriodExecutions = source.PeriodExecutions.Select(MapPeriodExecutionDto).ToList(),
            Errors = source.Errors,
            WheaErrors = source.WheaErrors,
            Log = source.Log.Select(GetLogLine).ToList(),
            Schedule = GetLandaraSchedule(source.Schedule)
        };
    }

    /// <summary>
    /// Copies the common period fields, then fills exactly one typed result property, chosen by
    /// TestType.
    /// </summary>
    public SchedulePeriodExecutionDto MapPeriodExecutionDto(PeriodExecution2 source)
    {
        var resultDto = new SchedulePeriodExecutionDto
        {
            Duration = source.Duration,
            Started = source.Started,
            Ended = source.Ended,
            ExecutedDuration = source.ExecutedDuration,
            IsInfinite = source.IsInfinite,
            TestType = source.TestType,

            Log = source.Log.Select(GetLogLine).ToList(),
            StartX = source.StartX,
            EndX = source.EndX,
            BenchStarted = source.BenchStarted,
            BenchStopped = source.BenchStopped
        };

        // Precondition: source.Result must be of the result class matching TestType, or the
        // explicit cast throws InvalidCastException. MonitoringOnly sets no result slot, and any
        // TestType not listed throws ArgumentOutOfRangeException. A new TestType needs a case here
        // and in MapPeriodExecution.
        switch (source.TestType)
        {
            case TestType.CpuLandara:
                resultDto.CpuLandaraTestResult = (GarteVio.Data.Tests.Landara.CpuLandaraTestResult) source.Result;
                break;
            case TestType.CpuLinpack:
                resultDto.CpuLinpackTestResult = (GarteVio.Data.Tests.Linpack.CpuLinpackTestResult) source.Result;
                break;
            case TestType.Memtest:
                resultDto.MemoryTestResult = (GarteVio.Data.Tests.Memory.MemoryTestResult) source.Result;
                break;
            case TestType.Gpu3D:
                resultDto.Gpu3dTestResult = (GarteVio.Data.Tests.Gpu3d.Gpu3dTestResult) source.Result;
                break;
            case TestType.GpuUnreal:
                resultDto.GpuUnrealTestResult = (GarteVio.Data.Tests.GpuUnreal.GpuUnrealTestResult)source.Result;
                break;
            case TestType.Vram:
                resultDto.VramTestResult = (GarteVio.Data.Tests.Vram.VramTestResult) source.Result;
                break;
            case TestType.PowerSupply:
                resultDto.PowerSupplyTestResult = (GarteVio.Data.Tests.PowerSupply.PowerSupplyTestResult) source.Result;
                break;
            case TestType.CpuBenchmark:
                resultDto.CpuBenchmarkTestResult = (GarteVio.Data.Tests.CpuBench.CpuBenchmarkTestResult)source.Result;
                break;
            case TestType.MemoryBenchmark:
                resultDto.MemoryBenchmarkTestResult = (GarteVio.Data.Tests.MemoryBench.MemoryBenchmarkTestResult)source.Result;
                break;
            case TestType.MonitoringOnly:
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        return resultDto;
    }

    /// <summary>
    /// Inverse of MapPeriodExecutionDto, starting from a factory-made period execution.
    /// </summary>
    public PeriodExecution2 MapPeriodExecution(SchedulePeriodExecutionDto source)
    {
        var dto = _modelFactory.CreatePeriodExecution();

        dto.Duration = source.Duration;
        dto.Started = source.Started;
        dto.Ended = source.Ended;
        dto.ExecutedDuration = source.ExecutedDuration;
        dto.IsInfinite = source.IsInfinite;
        dto.TestType = source.TestType;
        // Appends to the factory object's existing Log rather than replacing it.
        dto.Log.AddRange(source.Log.Select(ToLogLine).ToList());

        // Reads back the single typed slot that MapPeriodExecutionDto filled for this TestType and
        // ignores the others. MonitoringOnly leaves Result as the factory set it, and unlisted
        // values throw.
        switch (source.TestType)
        {
            case TestType.CpuLandara:
                dto.Result = source.CpuLandaraTestResult;
                break;
            case TestType.CpuLinpack:
                dto.Result = source.CpuLinpackTestResult;
                break;
            case TestType.Memtest:
                dto.Result = source.MemoryTestResult;
                break;
            case TestType.Gpu3D:
                dto.Result = source.Gpu3dTestResult;
                break;
            case TestType.GpuUnreal:
                dto.Result = source.GpuUnrealTestResult;
                break;
            case TestType.Vram:
                dto.Result = source.VramTestResult;
                break;
            case TestType.PowerSupply:
                dto.Result = source.PowerSupplyTestResult;
                break;
            case TestType.CpuBenchmark:
                dto.Result = source.CpuBenchmarkTestResult;
                break;
            case TestType.MemoryBenchmark:
                dto.Result = source.MemoryBenchmarkTestResult;
                break;

            case TestType.MonitoringOnly:
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        return dto;
    }

    /// <summary>
    /// Mapping for <see cref="GarteVio.Dto.Schedule.SolronorScheduleExecutionDto"/>.
    /// </summary>
    public GarteVio.Dto.Schedule.SolronorScheduleExecutionDto GetSolronorScheduleExecution(ScheduleExecution scheduleExecution)
    {
        // Beyond the other execution DTOs, this adds the upload log, edition, version and run id.
        // Device monitoring data, system information and the decoded license contents are read
        // from the services at call time, not from the execution.
        var dto = new GarteVio.Dto.Schedule.SolronorScheduleExecutionDto
        {
            Elapsed = scheduleExecution.Elapsed,
            Ended = scheduleExecution.Ended,
            Errors = scheduleExecution.Errors,
            ExecutedDuration = scheduleExecution.ExecutedDuration,
            Log = scheduleExecution.Log.Select(GetLogLine).ToList(),
            UploadLog = scheduleExecution.UploadLog.Select(GetLogLine).ToList(),
            Schedule = GetLandaraSchedule(scheduleExecution.Schedule),
            OverheatSensorName = scheduleExecution.OverheatSensorName,
            PeriodExecutions = scheduleExecution.PeriodExecutions.Select(MapPeriodExecutionDto).ToList(),
            Result = scheduleExecution.Result,
            DeviceMonitoringData = _fanController.GetDeviceMonitoringData(),
            Started = scheduleExecution.Started,
            SysInfo = _sysInfoDtoMapper.GetSysInfo(),
            WheaErrors = scheduleExecution.WheaErrors,
            LandaraEdition = AppInfo.GetEdition(),
            LandaraVersion = AppInfo.Version,
            LicenseContents = _stateStore.GetState().DecodedContents,
            RunId = scheduleExecution.RunId
        };

        return dto;
    }

    /// <summary>
    /// Converts <see cref="ScheduleExecution"/> to <see cref="ScheduleChecksumDto"/>
    /// </summary>
    public ScheduleChecksumDto GetScheduleState(ScheduleExecution scheduleExecution)
    {
        // The hash covers exactly this JSON. Any change to the DTO's fields, the resolver or the
        // null handling changes the checksum for the same execution, and so do the live readings
        // taken inside GetSolronorScheduleExecution.
        var executionDto = GetSolronorScheduleExecution(scheduleExecution);
        // Null-valued properties are left out of the JSON entirely, so a null field and an absent
        // field serialize and hash the same.
        var executionJson = JsonConvert.SerializeObject(executionDto, new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new ScheduleSerializationResolver()
        });

        var uploadDto = new ScheduleChecksumDto
        {
            SolronorScheduleExecutionDto = executionJson,
        };

        // The hash is taken of the same JSON string that the returned DTO carries.
        string hashString = CryptoHelper.HashMd5(uploadDto.SolronorScheduleExecutionDto);

        // A fixed literal and the current UTC tick count are appended to the hash before wrapping,
        // so two calls on identical input still produce different Checksum values.
        uploadDto.Checksum = CryptoHelper.EncryptAndWrap(hashString + "9234j" + DateTime.UtcNow.Ticks.ToString());

        return uploadDto;
    }

    /// <summary>
    /// Outbound log line copy, used for execution, period and upload logs. ToLogLine is its
    /// inverse.
    /// </summary>
    public LogLineDto GetLogLine(ILogLine source)
    {
        return new LogLineDto
        {
            Type = source.Type,
            Time = source.Time,
            LineStr = source.LineStr
        };
    }

    /// <summary>
    /// Builds the model log line through the factory from the three DTO fields.
    /// MapRealTimeExecution and MapPeriodExecution store the results in their ILogLine logs.
    /// </summary>
    public ITestLogListener ToLogLine(LogLineDto source)
    {
        return _modelFactory.CreateTestLogLine(source.Type, source.Time, source.LineStr);
    }
}
