/*
 * Settings for a 3D GPU test, defaulting to error detection mode, shader complexity 3, a usage
 * limit of 100, an empty GPU index list and TestAllGpus off.
 */
using GarteVio.Interfaces.Models.Tests.Gpu3d;
using System.Collections.Generic;

namespace GarteVio.Data.Tests.Gpu3d
{
    public class Gpu3dConfig : Placeholder
    {
        public Gpu3dConfig()
        {
            Mode = Gpu3dMode.ErrorDetection;
            ShaderComplexity = 3;
            UsageLimit = 100;
            GpuIndexes = new List<int>();
            TestAllGpus = false;
        }
        public Gpu3dMode Mode { get; set; }
        public int UsageLimit { get; set; }
        public int ShaderComplexity { get; set; }
        public List<int> GpuIndexes { get; set; }
        public bool TestAllGpus { get; set; }
    }
}
