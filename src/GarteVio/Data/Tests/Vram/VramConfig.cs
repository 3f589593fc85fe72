/*
 * Settings for a VRAM test: a GPU index, a memory amount in MiB, a memory amount in percent, and a
 * MemoryMemUnit value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GarteVio.Interfaces.Models.Tests.Vram;

namespace GarteVio.Data.Tests.Vram
{
    public class VramConfig : Placeholder
    {
        private int _gpuIndex;
        private int _memoryInMiB;
        private int _memoryInPercent;
        private VramMemUnit _memoryMemUnit;

        public VramConfig()
        {
            // Defaults are 80 percent with the unit set to Percent, while MemoryInMiB and GpuIndex
            // stay 0.
            MemoryInPercent = 80;
            MemoryMemUnit = VramMemUnit.Percent;
        }

        public int GpuIndex
        {
            get { return _gpuIndex; }
            set { _gpuIndex = value; }
        }

        public int MemoryInMiB
        {
            get { return _memoryInMiB; }
            set { _memoryInMiB = value; }
        }

        public int MemoryInPercent
        {
            get { return _memoryInPercent; }
            set { _memoryInPercent = value; }
        }

        /// <summary>
        /// With Newtonsoft's StringEnumConverter the unit is written to JSON as its enum name
        /// rather than its number, and it is read back from that name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public VramMemUnit MemoryMemUnit
        {
            get { return _memoryMemUnit; }
            set { _memoryMemUnit = value; }
        }
    }
}
