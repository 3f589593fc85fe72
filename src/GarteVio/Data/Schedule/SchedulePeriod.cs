/*
 * Describes one period of a test schedule: which test runs, for how long or with no end, the
 * settings for each test kind, and the version it was made with. A new period holds a default
 * config for each test, a 30-minute duration, IsInfinite set, and the CpuLandara test. Duration,
 * IsInfinite and TestType raise PropertyChanged so bound views update; the config properties and
 * Version do not. After JSON deserialization, InitializeConfigs replaces any null config with a
 * default, so code reading a loaded period can use each config without null checks.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Schedule {
    public class SchedulePeriod : INotifyPropertyChanged {
        private TimeSpan _duration;
        private TestType _testType;
        private bool _isInfinite;
        private string _version;
        private CpuLandaraConfig _cpuLandaraConfig;
        private CpuLinpackConfig _cpuLinpackConfig;
        private MemoryConfig _memoryConfig;
        private Gpu3dConfig _gpu3dConfig;
        private VramConfig _vramConfig;
        private PowerSupplyConfig _powerSupplyConfig;
        private CpuBenchmarkConfig _cpuBenchmarkConfig;
        private MemoryBenchmarkConfig _memoryBenchmarkConfig;

        public SchedulePeriod() {
            CpuLandaraConfig = new CpuLandaraConfig();
            CpuLinpackConfig = new CpuLinpackConfig();
            Gpu3dConfig = new Gpu3dConfig();
            MemoryConfig = new MemoryConfig();
            VramConfig = new VramConfig();
            PowerSupplyConfig = new PowerSupplyConfig();
            CpuBenchmarkConfig = new CpuBenchmarkConfig();
            MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
            // TimeSpan(0, 30, 0) is 0 hours, 30 minutes and 0 seconds. It goes through the setter,
            // but no handler can be attached yet during construction.
            Duration = new TimeSpan(0, 30, 0);
            IsInfinite = true;
            // TestType and Version are set through their fields, so no change event is raised for
            // them here.
            _testType = TestType.CpuLandara;
            // A new period is stamped with the running version; a loaded one takes the version
            // stored in its JSON.
            _version = CurrentVersion.Version;
        }

        public TimeSpan Duration {
            get {
                return _duration;
            }
            set {
                _duration = value;
                OnPropertyChanged("Duration");
            }
        }

        /// <summary>
        /// Required.Always makes Json.NET throw when the JSON lacks Version or has it null. The
        /// attribute also lets Json.NET use the private setter, so the stored value overwrites the
        /// one set by the constructor.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public string Version {
            get {
                return _version;
            }
            private set {
                _version = value;
            }
        }

        public bool IsInfinite {
            get {
                return _isInfinite;
            }
            set {
                _isInfinite = value;
                OnPropertyChanged("IsInfinite");
            }
        }

        public TestType TestType {
            get {
                return _testType;
            }
            set {
                _testType = value;
                OnPropertyChanged("TestType");
            }
        }

        /// <summary>
        /// Replacing a config object raises no PropertyChanged; whether changes inside a config are
        /// announced depends on that config type.
        /// </summary>
        public CpuLandaraConfig CpuLandaraConfig {
            get {
                return _cpuLandaraConfig;
            }
            set {
                _cpuLandaraConfig = value;
            }
        }

        public CpuLinpackConfig CpuLinpackConfig {
            get {
                return _cpuLinpackConfig;
            }
            set {
                _cpuLinpackConfig = value;
            }
        }

        public MemoryConfig MemoryConfig {
            get {
                return _memoryConfig;
            }
            set {
                _memoryConfig = value;
            }
        }

        public Gpu3dConfig Gpu3dConfig {
            get {
                return _gpu3dConfig;
            }
            set {
                _gpu3dConfig = value;
            }
        }

        public VramConfig VramConfig {
            get {
                return _vramConfig;
            }
            set {
                _vramConfig = value;
            }
        }

        public PowerSupplyConfig PowerSupplyConfig {
            get {
                return _powerSupplyConfig;
            }
            set {
                _powerSupplyConfig = value;
            }
        }

        public CpuBenchmarkConfig CpuBenchmarkConfig {
            get {
                return _cpuBenchmarkConfig;
            }
            set {
                _cpuBenchmarkConfig = value;
            }
        }

        public MemoryBenchmarkConfig MemoryBenchmarkConfig {
            get {
                return _memoryBenchmarkConfig;
            }
            set {
                _memoryBenchmarkConfig = value;
            }
        }

        /// <summary>
        /// Json.NET calls this after filling the object, which covers configs written as null in
        /// the JSON. Each replacement goes through the public setter and raises no event.
        /// </summary>
        [OnDeserialized]
        internal void InitializeConfigs(StreamingContext context) {
            if (CpuLandaraConfig == null) {
                CpuLandaraConfig = new CpuLandaraConfig();
            }
            if (CpuLinpackConfig == null) {
                CpuLinpackConfig = new CpuLinpackConfig();
            }
            if (MemoryConfig == null) {
                MemoryConfig = new MemoryConfig();
            }
            if (Gpu3dConfig == null) {
                Gpu3dConfig = new Gpu3dConfig();
            }
            if (VramConfig == null) {
                VramConfig = new VramConfig();
            }
            if (PowerSupplyConfig == null) {
                PowerSupplyConfig = new PowerSupplyConfig();
            }
            if (CpuBenchmarkConfig == null) {
                CpuBenchmarkConfig = new CpuBenchmarkConfig();
            }
            if (MemoryBenchmarkConfig == null) {
                MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An event goes out only when a handler is attached. Property names are passed as string
        /// literals, so renaming a property means renaming its string too.
        /// </summary>
        private void OnPropertyChanged(string propName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
