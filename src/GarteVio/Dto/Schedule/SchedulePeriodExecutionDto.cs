/*
 * Records what happened in one executed schedule period: planned and actual times, whether it ran
 * infinitely, a log, the test type and a result object for each test kind. The constructor creates
 * an empty log and one empty result per test kind, so any result can be reached without null
 * checks whatever TestType is.
 */
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Tests;
using System;
using System.Collections.Generic;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.MemoryBench;

namespace GarteVio.Dto.Schedule
{
    public class SchedulePeriodExecutionDto
    {
        /// <summary>
        /// Unlike SchedulePeriodDto, there is no post-deserialization hook here. A result or Log
        /// explicitly set to null in the input stays null.
        /// </summary>
        public SchedulePeriodExecutionDto()
        {
            Log = new List<LogLineDto>();

            CpuLandaraTestResult = new CpuLandaraTestResult();
            CpuLinpackTestResult = new CpuLinpackTestResult();
            MemoryTestResult = new MemoryTestResult();
            Gpu3dTestResult = new Gpu3dTestResult();
            GpuUnrealTestResult = new GpuUnrealTestResult();
            VramTestResult = new VramTestResult();
            PowerSupplyTestResult = new PowerSupplyTestResult();
            CpuBenchmarkTestResult = new CpuBenchmarkTestResult();
            MemoryBenchmarkTestResult = new MemoryBenchmarkTestResult();
        }

        /// <summary>
        /// Duration is the planned length and ExecutedDuration a separately stored value. Nothing
        /// here derives one from the other or from Started and Ended.
        /// </summary>
        public TimeSpan Duration { get; set; }
        public DateTime Started { get; set; }
        public DateTime Ended { get; set; }
        public TimeSpan ExecutedDuration { get; set; }
        public bool IsInfinite { get; set; }

        /// <summary>
        /// These four markers are plain doubles rather than DateTime values. Their scale is set by
        /// whoever fills them, not by this class.
        /// </summary>
        public double StartX { get; set; }
        public double EndX { get; set; }
        public double BenchStarted { get; set; }
        public double BenchStopped { get; set; }

        public List<LogLineDto> Log { get; set; }
        public TestType TestType { get; set; }

        public CpuLandaraTestResult CpuLandaraTestResult { get; set; }
        public CpuLinpackTestResult CpuLinpackTestResult { get; set; }
        public MemoryTestResult MemoryTestResult { get; set; }
        public Gpu3dTestResult Gpu3dTestResult { get; set; }
        public GpuUnrealTestResult GpuUnrealTestResult { get; set; }
        public VramTestResult VramTestResult { get; set; }
        public PowerSupplyTestResult PowerSupplyTestResult { get; set; }
        public CpuBenchmarkTestResult CpuBenchmarkTestResult { get; set; }
        public MemoryBenchmarkTestResult MemoryBenchmarkTestResult { get; set; }
    }
}
