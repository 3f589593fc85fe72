/*
 * CPU benchmark submission built on the empty BenchmarkDto base: the score, license contents,
 * local date, edition, version text, system info and sensor list. Version is a plain string here,
 * not a LandaraVersion, and Sensors starts null.
 */
using System;
using System.Collections.Generic;
using GarteVio.Data.VersionUpdate;
using GarteVio.Dto.Monitoring;
using GarteVio.Dto.SysInfo;

namespace GarteVio.Dto.Benchmark.Cpu
{
    public class CpuBenchmarkDto : BenchmarkDto
    {
        public CpuBenchmarkDto() : base()
        {
        }

        public CpuBenchmarkScoreDto Score { get; set; }
        public string LicenseContents { get; set; }
        public DateTime LocalDate { get; set; }
        public LandaraEdition Edition { get; set; }
        public string Version { get; set; }
        public SysInfoDto SysInfo { get; set; }
        public List<SensorDto> Sensors { get; set; }
    }
}
