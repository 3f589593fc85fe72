/*
 * One log line: its text, a TestLogLineType and a TimeSpan time.
 */
using System;
using GarteVio.Data.Tests;

namespace GarteVio.Dto.Schedule
{
    public class LogLineDto
    {
        public LogLineDto()
        {
        }

        public TimeSpan Time { get; set; }
        public TestLogLineType Type { get; set; }
        public string LineStr { get; set; }
    }
}
