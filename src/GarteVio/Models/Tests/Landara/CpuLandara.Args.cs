using System;

namespace GarteVio.Models.Tests.Landara
{
    public partial class CpuLandara
    {
        /// <summary>
        /// The run options the CLI reads from the channel: Value0 certificate run, Value1 mode, Value2 thread count,
        /// Value3 instruction set, Value4 data set, Value5 load type, Value6 start cycle, Value7 thread mode,
        /// Value8-Value12 the advanced thread settings (threads, cycle, cycle ms, swap, swap ms), Value13 the count
        /// of active cores listed in Values.
        /// </summary>
        private unsafe LandaraRunOptions BuildArgs(bool isStabilityCertificate)
        {
            var advanced = Config.AdvancedThreadConfig;
            var options = new LandaraRunOptions
            {
                Value0 = Convert.ToUInt64(isStabilityCertificate),
                Value1 = (ulong)Config.Mode,
                Value2 = (ulong)Result.ThreadCount,
                Value3 = (ulong)Result.LandaraInstructionSet,
                Value4 = (ulong)Config.DataSet,
                Value5 = (ulong)Config.LoadType,
                Value6 = (ulong)Config.StartAtCycle,
                Value7 = (ulong)Config.Threads,
                Value8 = (ulong)advanced.ThreadSettingsThreads,
                Value9 = (ulong)advanced.CycleActiveCore,
                Value10 = (ulong)advanced.GetCycleIntervalMilliseconds(),
                Value11 = (ulong)advanced.SwapActiveCore,
                Value12 = (ulong)advanced.GetSwapIntervalMilliseconds(),
                Value13 = (ulong)Math.Min(advanced.CoreActive.Count, 2048),
            };
            for (var i = 0; i < (int)options.Value13; i++)
            {
                options.Values[i] = (ulong)advanced.CoreActive[i];
            }

            return options;
        }
    }
}
