/*
 * Memory benchmark submission with the same fields as the CPU one, except that Score is a
 * MemoryBenchmarkScoreDto. Sensors starts null and Version is plain text.
 */
using System;
using System.Collections.Generic;
using GarteVio.Data.VersionUpdate;
using GarteVio.Dto.Monitoring;
using GarteVio.Dto.SysInfo;

namespace GarteVio.Dto.Benchmark.Memory
{
    public class MemoryBenchmarkDto : BenchmarkDto
    {
        public MemoryBenchmarkDto() : base()
        {
        }

        public MemoryBenchmarkScoreDto Score { get; set; }
        public string LicenseContents { get; set; }
        public DateTime LocalDate { get; set; }
        public LandaraEdition Edition { get; set; }
        public string Version { get; set; }
        public SysInfoDto SysInfo { get; set; }
        public List<SensorDto> Sensors { get; set; }
    }
}
