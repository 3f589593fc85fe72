/*
 * Carries a finished schedule run for reporting. It holds the same timing, result, log, per-period
 * and error-count data as ScheduleExecutionDto, plus the schedule itself, optional system
 * information, device monitoring samples and a stability certificate link. Nothing is initialized
 * here, so every list and reference stays null until a caller or deserializer sets it.
 */
using GarteVio.Models.Schedule;
using GarteVio.Dto.SysInfo;
using GarteVio.Dto.Monitoring;
using System;
using System.Collections.Generic;

namespace GarteVio.Dto.Schedule
{
    public class ReportScheduleDto
    {
        public string LandaraVersion { get; set; }

        /// <summary>
        /// Nullable, unlike LandaraVersion, so a report can be built without any HwInfo version.
        /// </summary>
        public string? HwInfoVersion { get; set; }

        public DateTime Started { get; set; }
        public TimeSpan Elapsed { get; set; }
        public DateTime Ended { get; set; }

        public ScheduleExecutionResult Result { get; set; }
        public List<LogLineDto> Log { get; set; }

        public List<SchedulePeriodExecutionDto> PeriodExecutions { get; set; }

        public int Errors { get; set; }
        public int WheaErrors { get; set; }

        public string? OverheatSensorName { get; set; }
        public TimeSpan ExecutedDuration { get; set; }

        public LandaraScheduleDto Schedule { get; set; }
        public SysInfoDto? SysInfo { get; set; }
        public List<DeviceMonitoringDataDto>? DeviceMonitoringData { get; set; }

        public string? StabilityCertificateUrl { get; set; }
    }
}
