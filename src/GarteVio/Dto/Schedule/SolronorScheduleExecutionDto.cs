/*
 * Record of one schedule run: start, end and elapsed times, the result, log lines, per-period
 * executions, the Errors and WheaErrors counts, and the schedule. It also holds the version and
 * edition, license, device monitoring, system info and a run id.
 */
using System;
using System.Collections.Generic;
using GarteVio.Data.VersionUpdate;
using GarteVio.Dto.Monitoring;
using GarteVio.Dto.SysInfo;
using GarteVio.Models.Schedule;

namespace GarteVio.Dto.Schedule
{
    public class SolronorScheduleExecutionDto
    {
        public SolronorScheduleExecutionDto()
        {
            // Log, PeriodExecutions and DeviceMonitoringData start empty, but UploadLog is not
            // created and stays null until set.
            Log = new List<LogLineDto>();
            PeriodExecutions = new List<SchedulePeriodExecutionDto>();
            DeviceMonitoringData = new List<DeviceMonitoringDataDto>();
        }

        public DateTime Started { get; set; }
        public TimeSpan Elapsed { get; set; }
        public DateTime Ended { get; set; }

        public ScheduleExecutionResult Result { get; set; }
        public List<LogLineDto> Log { get; set; }
        public List<LogLineDto> UploadLog { get; set; }
        public List<SchedulePeriodExecutionDto> PeriodExecutions { get; set; }
        public int Errors { get; set; }
        public int WheaErrors { get; set; }
        public string OverheatSensorName { get; set; }
        public TimeSpan ExecutedDuration { get; set; }
        public LandaraScheduleDto Schedule { get; set; }
        /// <summary>
        /// LandaraVersion here is the version as a string, not the LandaraVersion class.
        /// </summary>
        public string LandaraVersion { get; set; }
        public LandaraEdition LandaraEdition { get; set; }
        public string LicenseContents { get; set; }
        public List<DeviceMonitoringDataDto> DeviceMonitoringData { get; set; }
        public SysInfoDto SysInfo { get; set; }
        public Guid RunId { get; set; }
    }
}
