/// <summary>
/// Converts schedule objects to and from DTOs. Every Get method returns a DTO. The Map methods
/// mostly turn DTOs back into domain objects, except MapPeriodExecutionDto, which goes from domain
/// to DTO. A round trip pairs GetLandaraSchedule with MapLandaraSchedule, GetSchedulePeriod with
/// MapSchedulePeriod, and MapPeriodExecutionDto with MapPeriodExecution. A single ScheduleExecution
/// feeds five outputs: full, real-time, report, Solronor and checksum.
/// </summary>
public interface IScheduleDtoMapper
{
    GarteVio.Dto.Schedule.ScheduleExecutionDto GetScheduleExecution(ScheduleExecution p0);
    GarteVio.Dto.Schedule.SchedulePeriodExecutionDto MapPeriodExecutionDto(PeriodExecution2 p0);
    GarteVio.Dto.Schedule.LogLineDto GetLogLine(ILogLine p0);
    GarteVio.Dto.Schedule.RealTimeScheduleExecutionDto GetRealTimeExecution(ScheduleExecution p0);
    /// <summary>
    /// No method here turns the real-time DTO back into a ScheduleExecution; this one yields an
    /// ExecutionDto, the type IScheduleHandler.Handle accepts.
    /// </summary>
    ExecutionDto MapRealTimeExecution(GarteVio.Dto.Schedule.RealTimeScheduleExecutionDto p0);
    GarteVio.Dto.Schedule.LandaraScheduleDto GetLandaraSchedule(ISchedule p0);
    GarteVio.Dto.Schedule.SchedulePeriodDto GetSchedulePeriod(ITestSchedulePeriod p0);
    ITestSchedulePeriod MapSchedulePeriod(GarteVio.Dto.Schedule.SchedulePeriodDto p0);
    ISchedule MapLandaraSchedule(GarteVio.Dto.Schedule.LandaraScheduleDto p0);
    PeriodExecution2 MapPeriodExecution(GarteVio.Dto.Schedule.SchedulePeriodExecutionDto p0);
    GarteVio.Dto.Schedule.ReportScheduleDto GetReportSchedule(ScheduleExecution p0);
    GarteVio.Dto.Schedule.SolronorScheduleExecutionDto GetSolronorScheduleExecution(ScheduleExecution p0);
    /// <summary>
    /// The checksum DTO is built from the same ScheduleExecution as the other execution DTOs.
    /// </summary>
    ScheduleChecksumDto GetScheduleState(ScheduleExecution p0);
}
