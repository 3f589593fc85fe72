/*
 * Holds the data for one benchmark upload: a score paired with a hash, plus license contents,
 * local date, edition, version, system info and sensor uploads, all as settable properties.
 */
using System;
using System.Collections.Generic;
using GarteVio.Data.Benchmark.Upload.Hardware;
using GarteVio.Data.Benchmark.Upload.Monitoring;
using GarteVio.Data.VersionUpdate;

namespace GarteVio.Data.Benchmark.Upload
{
    public class BenchmarkScoreUpload
    {
        public int Score { get; set; }
        public string Hash { get; set; }
    }
    public class BenchmarkUpload
    {
        public BenchmarkScoreUpload Score { get; set; }
        public string LicenseContents { get; set; }
        public DateTime LocalDate { get; set; }
        public LandaraEdition Edition { get; set; }
        public string Version { get; set; }
        public SysInfoUpload SysInfo { get; set; }
        public List<SensorUpload> SensorUploads { get; set; }

        /// <summary>
        /// Starts SensorUploads as an empty list, so readings can be added without a null check.
        /// </summary>
        public BenchmarkUpload()
        {
            SensorUploads = new List<SensorUpload>();
        }
    }
}
