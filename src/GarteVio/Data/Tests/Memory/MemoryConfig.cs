/*
 * Settings for the memory test, where MemoryMemUnit chooses whether the amount is given in MiB or
 * in percent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GarteVio.Interfaces.Models.Tests.Memory;

namespace GarteVio.Data.Tests.Memory
{
    public class MemoryConfig : Placeholder
    {
        public MemoryConfig()
        {
            FixedThreadCount = 0;
            MemoryInPercent = 80;
            // With Percent as the default unit, MemoryInPercent's 80 is the amount that applies,
            // while MemoryInMiB stays 0; Threads is not assigned and starts at the enum's default
            // value.
            MemoryMemUnit = MemoryMemUnit.Percent;
            InstructionSet = MemoryInstructionSet.Auto;
        }

        /// <summary>
        ///     Memory in MiB
        /// </summary>
        public int MemoryInMiB { get; set; }

        /// <summary>
        ///     Memory in percent from 1-100%
        /// </summary>
        public int MemoryInPercent { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public MemoryMemUnit MemoryMemUnit { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public MemoryThreads Threads { get; set; }
        public int FixedThreadCount { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public MemoryInstructionSet InstructionSet { get; set; }

        /// <summary>
        /// Json.NET calls ShouldSerialize methods by property name to decide whether to write that
        /// property, so only the amount matching the current unit is written: with MiB selected,
        /// MemoryInPercent is left out of the JSON.
        /// </summary>
        public bool ShouldSerializeMemoryInMiB()
        {
            return MemoryMemUnit == MemoryMemUnit.MiB;
        }
        public bool ShouldSerializeMemoryInPercent()
        {
            return MemoryMemUnit == MemoryMemUnit.Percent;
        }
    }
}
