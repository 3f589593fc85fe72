/*
 * Settings for the Linpack CPU test, defaulting to the 2019 version, physical and virtual threads
 * and a Memory of 2048, with a copy constructor that copies all three values.
 */
using GarteVio.Interfaces.Models.Tests.CpuLinpack;

namespace GarteVio.Data.Tests.Linpack
{
    public class CpuLinpackConfig : Placeholder
    {
        public CpuLinpackConfig()
        {
            Version = CpuLinpackVersion.v2019;
            Threads = CpuLinpackThreads.PhysicalAndVirtual;
            Memory = 2048;
        }

        public CpuLinpackConfig(CpuLinpackConfig cloneFrom)
        {
            Version = cloneFrom.Version;
            Threads = cloneFrom.Threads;
            Memory = cloneFrom.Memory;
        }

        public CpuLinpackVersion Version { get; set; }
        public CpuLinpackThreads Threads { get; set; }
        public int Memory { get; set; }
    }
}
