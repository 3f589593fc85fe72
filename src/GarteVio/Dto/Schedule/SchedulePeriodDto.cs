/*
 * Describes one period of a schedule: which test runs, for how long, and a config object for each
 * test kind. Every config property is created in the constructor and recreated in
 * OnDeserializedMethod if deserialization leaves it null. As a result, code reading a period can
 * dereference any config, whatever TestType is set to.
 */
using GarteVio.Models.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.MemoryBench;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System;

namespace GarteVio.Dto.Schedule
{
    public class SchedulePeriodDto
    {
        public SchedulePeriodDto()
        {
            CpuLandaraConfig = new CpuLandaraConfig();
            CpuLinpackConfig = new CpuLinpackConfig();
            Gpu3dConfig = new Gpu3dConfig();
            GpuUnrealConfig = new GpuUnrealConfig();
            MemoryConfig = new MemoryConfig();
            VramConfig = new VramConfig();
            PowerSupplyConfig = new PowerSupplyConfig();
            CpuBenchmarkConfig = new CpuBenchmarkConfig();
            MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
            // A new period defaults to a 30-minute Duration, infinite mode and the CpuLandara
            // test.
            Duration = new TimeSpan(0, 30, 0);
            IsInfinite = true;
            TestType = TestType.CpuLandara;
            // Version is filled from StringResolver when the object is built in code. On JSON
            // input, the Required.Always attribute on Version makes Newtonsoft throw if the
            // property is missing or null, so JSON input cannot fall back on this default.
            Version = StringResolver.ResolveString(-406592150);
        }

        public TimeSpan Duration { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string Version { get; set; }

        public bool IsInfinite { get; set; }

        public TestType TestType { get; set; }

        public CpuLandaraConfig CpuLandaraConfig { get; set; }
        public CpuLinpackConfig CpuLinpackConfig { get; set; }
        public MemoryConfig MemoryConfig { get; set; }
        public Gpu3dConfig Gpu3dConfig { get; set; }
        public GpuUnrealConfig GpuUnrealConfig { get; set; }
        public VramConfig VramConfig { get; set; }
        public PowerSupplyConfig PowerSupplyConfig { get; set; }
        public CpuBenchmarkConfig CpuBenchmarkConfig { get; set; }
        public MemoryBenchmarkConfig MemoryBenchmarkConfig { get; set; }

        /// <summary>
        /// Newtonsoft runs the constructor before populating the object, so configs absent from the
        /// JSON keep their defaults. A config explicitly written as null would still overwrite its
        /// instance, and this hook puts a fresh default back in each such slot.
        /// </summary>
        [OnDeserialized()]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (CpuLandaraConfig == null) CpuLandaraConfig = new CpuLandaraConfig();
            if (CpuLinpackConfig == null) CpuLinpackConfig = new CpuLinpackConfig();
            if (MemoryConfig == null) MemoryConfig = new MemoryConfig();
            if (Gpu3dConfig == null) Gpu3dConfig = new Gpu3dConfig();
            if (GpuUnrealConfig == null) GpuUnrealConfig = new GpuUnrealConfig();
            if (VramConfig == null) VramConfig = new VramConfig();
            if (PowerSupplyConfig == null) PowerSupplyConfig = new PowerSupplyConfig();
            if (CpuBenchmarkConfig == null) CpuBenchmarkConfig = new CpuBenchmarkConfig();
            if (MemoryBenchmarkConfig == null) MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
        }
    }
}
