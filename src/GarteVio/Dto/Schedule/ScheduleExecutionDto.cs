/*
 * Holds the running state of one schedule execution: start, end and elapsed times, the outcome, a
 * log, one entry per executed period, error counts and the schedule being run.
 */
using GarteVio.Models.Schedule;
using System;
using System.Collections.Generic;

namespace GarteVio.Dto.Schedule
{
    public class ScheduleExecutionDto
    {
        /// <summary>
        /// The constructor creates empty Log and PeriodExecutions lists so callers can append
        /// without null checks. Schedule stays null until it is assigned.
        /// </summary>
        public ScheduleExecutionDto()
        {
            Log = new List<LogLineDto>();
            PeriodExecutions = new List<SchedulePeriodExecutionDto>();
        }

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

        public bool IsMonitoringEnabled { get; set; }
    }
}
