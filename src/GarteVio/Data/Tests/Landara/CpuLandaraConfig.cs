/*
 * Settings for the Landara CPU test, with defaults in the parameterless constructor and a copy
 * constructor for cloning. The advanced thread settings live in a read-only field that each
 * constructor creates and that is exposed only through a getter. A clone therefore gets its own
 * CpuThreadSettings instance, filled by a JSON round trip, instead of sharing the source's.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace GarteVio.Data.Tests.Landara
{
    public class CpuLandaraConfig : Placeholder
    {
        public CpuLandaraConfig()
        {
            DataSet = CpuLandaraDataSet.Large;
            LandaraInstructionSet = CpuLandaraInstructionSet.Auto;
            Mode = CpuLandaraMode.Normal;
            Threads = CpuLandaraThreads.Auto;
            // LoadType is not assigned here and starts at the enum's default value.
            _AdvancedThreadConfig = new CpuThreadSettings();
            FixedThreadCount = 0;
            StartAtCycle = 1;
        }

        /// <summary>
        /// The copy constructor copies all settings, including a separate copy of
        /// AdvancedThreadConfig.
        /// </summary>
        public CpuLandaraConfig(CpuLandaraConfig cloneFrom)
        {
            DataSet = cloneFrom.DataSet;
            Mode = cloneFrom.Mode;
            LandaraInstructionSet = cloneFrom.LandaraInstructionSet;
            LoadType = cloneFrom.LoadType;
            Threads = cloneFrom.Threads;
            FixedThreadCount = cloneFrom.FixedThreadCount;
            StartAtCycle = cloneFrom.StartAtCycle;
            _AdvancedThreadConfig = new CpuThreadSettings();
            // Serializing the source settings and populating the fresh instance copies the
            // serialized values, so later edits to one config's thread settings leave the other
            // unchanged.
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(cloneFrom.AdvancedThreadConfig), _AdvancedThreadConfig);
        }

        /// <summary>
        /// DataSet is written to and read from JSON as the enum member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public CpuLandaraDataSet DataSet { get; set; }
        public CpuLandaraInstructionSet LandaraInstructionSet { get; set; }
        public CpuLandaraLoadType LoadType { get; set; }
        public CpuLandaraMode Mode { get; set; }
        public CpuLandaraThreads Threads { get; set; }
        public int FixedThreadCount { get; set; }
        public int StartAtCycle { get; set; }

        /// <summary>
        /// Assigned in both constructors and never replaced, so AdvancedThreadConfig is never null
        /// and thread settings are changed by editing this instance.
        /// </summary>
        private readonly CpuThreadSettings _AdvancedThreadConfig;
        public CpuThreadSettings AdvancedThreadConfig => _AdvancedThreadConfig;
    }
}
