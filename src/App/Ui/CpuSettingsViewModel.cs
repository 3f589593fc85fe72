/*
 * Holds one LandaraKernelConfig and exposes it to a WPF settings view as bindable text, selections
 * and visibility. Labels are read from ILocalizer on each get. Memory is kept in two linked forms,
 * MiB and percent of total system memory. Assigning Config derives whichever form its MemoryUnit
 * does not hold, and the MemoryMb and MemoryPercent setters each rewrite the other field. The
 * thread-count and instruction-set choice dictionaries are built once in the constructor. A
 * culture change rewrites their localized values in place and then raises a change for every
 * property.
 */
namespace App.Ui
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// ViewModel for CPU test settings
    /// </summary>
    public sealed class CpuSettingsViewModel : ICpuConfigurationStore, INavigable, INotifyPropertyChanged
    {
        private readonly SystemContext _MSystemContext;
        private readonly ILocalizer _MLocalizer;
        private readonly AppServices _MServices;

        /// <summary>
        /// Never null once the constructor has run, because Config ignores null. The setters below
        /// rely on that, while the getters still check.
        /// </summary>
        private LandaraKernelConfig _MCpuConfiguration;
        private IDictionary<string, string> _MThreadCountDict;
        private IDictionary<InstructionSet, string> _MInstructionSetDict;
        
        [MethodLogAspect]
        public CpuSettingsViewModel(SystemContext systemContext, AppServices services, ILocalizer localizer)
        {
            _MSystemContext = systemContext;
            _MServices = services;
            _MLocalizer = localizer;

            // Assigning through Config rather than the field runs the MiB/percent derivation for
            // the fresh config. The fields are assigned first because Config reads
            // _MSystemContext, and both dictionaries read _MLocalizer.
            Config = new LandaraKernelConfig();
            InstructionSetDict = CreateDictIset();
            ThreadCountDict = CreateThreadCounter();
            _MLocalizer.PropertyChanged += OnCultureChanged;
        }

        #region Labels

        public string ThreadCountLabel => _MLocalizer["ContentCpuThreadsText"];

        public string ThreadCountToolTip => _MLocalizer["ContentCpuThreadsDescriptionText"];

        public string MemoryMbLabel => _MLocalizer["ContentMemorySizeInMbText"];

        public string MemoryMbToolTip => _MLocalizer["ContentMemoryMbDescriptionText"];

        public string MemoryPercentSwitchLabel => _MLocalizer["ContentMemoryPercentSwitchText"];

        public string MemoryMbSwitchLabel => _MLocalizer["ContentMemoryMbSwitchText"];

        public string MemoryPercentLabel => _MLocalizer["ContentMemorySizeInPercentText"];

        public string MemoryPercentToolTip => _MLocalizer["ContentMemoryPercentDescriptionText"];

        public string InstructionSetLabel => _MLocalizer["ContentInstructionSetText"];

        public string InstructionSetToolTip => _MLocalizer["ContentInstructionSetDescriptionText"];

        #endregion

        public LandaraKernelConfig Config
        {
            get { return _MCpuConfiguration; }
            set
            {
                // A null config is dropped and the previous one kept, which keeps
                // _MCpuConfiguration non-null.
                if (value == null)
                {
                    return;
                }

                _MCpuConfiguration = value;
                // In MiB mode the percent is derived from MiB and clamped to 10–95. For example,
                // 8192 MiB of 16384 MiB total gives 50, while 1000 MiB gives about 6.1 and is
                // stored as 10. The MiB value itself is left unclamped.
                if (_MCpuConfiguration.MemoryUnit == MemoryUnits.MiB)
                {
                    var memoryMib = _MSystemContext.MemorySysInfo.GetTotalMemory();
                    double percent = (double)_MCpuConfiguration.MemoryInMiB / memoryMib * 100;
                    if (percent < 10)
                    {
                        percent = 10;
                    }
                    if (percent > 95)
                    {
                        percent = 95;
                    }
                    _MCpuConfiguration.MemoryInPercent = (int)percent;
                }
                else
                {
                    // In percent mode MiB is derived and truncated: 90% of 16384 gives 14745.6,
                    // stored as 14745. The percent is not clamped here.
                    double mememoryValue = _MSystemContext.MemorySysInfo.GetTotalMemory() * _MCpuConfiguration.MemoryInPercent / 100d;
                    _MCpuConfiguration.MemoryInMiB = (int)mememoryValue;
                }
                // An empty property name tells WPF bindings that every property may have changed,
                // so all labels and values re-read the new config.
                RaisePropertyChanged(string.Empty);
            }
        }

        public IDictionary<string, string> ThreadCountDict
        {
            get { return _MThreadCountDict; }
            private set { _MThreadCountDict = value; }
        }

        public string MemoryMb
        {
            get
            {
                return _MCpuConfiguration != null
                    ? _MCpuConfiguration.MemoryInMiB.ToString()
                    : string.Empty;
            }
            set
            {
                // int.Parse throws FormatException on non-numeric text before anything is stored.
                // The entered MiB is kept as typed and only the derived percent is clamped: 20000
                // MiB on a 16384 MiB machine gives about 122 and stores 95.
                _MCpuConfiguration.MemoryInMiB = int.Parse(value);
                var memoryMib = (double)_MSystemContext.MemorySysInfo.GetTotalMemory();
                double percent = _MCpuConfiguration.MemoryInMiB / memoryMib * 100;
                if (percent < 10)
                {
                    percent = 10;
                }
                if (percent > 95)
                {
                    percent = 95;
                }
                _MCpuConfiguration.MemoryInPercent = (int)percent;
                // Raising both keeps the MiB and percent inputs in step.
                RaisePropertyChanged(nameof(MemoryMb));
                RaisePropertyChanged(nameof(MemoryPercent));
            }
        }

        public int MemoryPercent
        {
            get
            {
                // The fallback of 90 is only reachable before Config is first set in the
                // constructor.
                return _MCpuConfiguration == null
                    ? 90
                    : _MCpuConfiguration.MemoryInPercent;
            }
            set
            {
                // The percent is stored without clamping, and MiB is then derived and truncated;
                // for example, 50 on 16384 MiB total gives 8192.
                _MCpuConfiguration.MemoryInPercent = value;
                var memoryMib = _MSystemContext.MemorySysInfo.GetTotalMemory();
                double memoryValue = memoryMib * value / 100d;
                _MCpuConfiguration.MemoryInMiB = (int)memoryValue;
                RaisePropertyChanged(nameof(MemoryMb));
                RaisePropertyChanged(nameof(MemoryPercent));
            }
        }

        public bool IsMemoryMiB
        {
            // True means MiB units and false means percentage. The setter re-raises both
            // visibility properties so the view shows only the input for the chosen unit.
            get { return _MCpuConfiguration.MemoryUnit == MemoryUnits.MiB; }
            set
            {
                _MCpuConfiguration.MemoryUnit = value ? MemoryUnits.MiB : MemoryUnits.Percentage;
                RaisePropertyChanged(nameof(IsMemoryPercentVisible));
                RaisePropertyChanged(nameof(IsMemoryMiBVisible));
                RaisePropertyChanged(nameof(IsMemoryMiB));
            }
        }

        public Visibility IsMemoryPercentVisible
            => _MCpuConfiguration.MemoryUnit == MemoryUnits.Percentage ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsMemoryMiBVisible
            => _MCpuConfiguration.MemoryUnit == MemoryUnits.MiB ? Visibility.Visible : Visibility.Collapsed;

        public string ThreadCount
        {
            // The value is one of the keys of ThreadCountDict, defaulting to the auto marker
            // before a config exists. The setter raises no change notification.
            get { return _MCpuConfiguration != null ? _MCpuConfiguration.ThreadCount : CommonConstants.AutoThreadMarker; }
            set { _MCpuConfiguration.ThreadCount = value; }
        }

        public IDictionary<InstructionSet, string> InstructionSetDict
        {
            get { return _MInstructionSetDict; }
            private set { _MInstructionSetDict = value; }
        }

        public InstructionSet SelectedInstructionSet
        {
            // Defaults to Sse when no config exists.
            get { return _MCpuConfiguration?.InstructionSet ?? InstructionSet.Sse; }
            set
            {
                _MCpuConfiguration.InstructionSet = value;
                RaisePropertyChanged(nameof(MemoryPercent));
                RaisePropertyChanged(nameof(MemoryMb));
            }
        }

        private IDictionary<string, string> CreateThreadCounter()
        {
            // Keys are the stored ThreadCount values and values are the displayed text. Only the
            // auto entry shows localized text; the others show the key itself. Entries go auto,
            // then 1 to 16, then the marker constants. Add throws ArgumentException if any two
            // keys coincide.
            Dictionary<string, string> data = new Dictionary<string, string>
            {
                { CommonConstants.AutoThreadMarker, _MLocalizer["ContentAutoSettingsText"] }
            };
            for (int i = 1; i <= 16; i++)
            {
                data.Add(i.ToString(), i.ToString());
            }
            data.Add(CommonConstants.AllThreadsInDetect, CommonConstants.AllThreadsInDetect);
            data.Add(CommonConstants.WithoutThreadInDetect, CommonConstants.WithoutThreadInDetect);
            data.Add(CommonConstants.CPUThreadMarker, CommonConstants.CPUThreadMarker);
            data.Add(CommonConstants.LogicalThreadMarker, CommonConstants.LogicalThreadMarker);
            data.Add(CommonConstants.BigLITTLETestsMarker, CommonConstants.BigLITTLETestsMarker);
            data.Add(CommonConstants.LITTLETestsMarker, CommonConstants.LITTLETestsMarker);
            data.Add(ResourceStrings.Get(1273371189), ResourceStrings.Get(1273371189));
            return data;
        }

        private void CreateStandaloneDictIset()
        {
            // Relabels the existing entries in place. Avx is relabelled only when already present,
            // so a culture change never adds it.
            InstructionSetDict[InstructionSet.Auto] = _MLocalizer["ContentAutoSettingsText"];
            InstructionSetDict[InstructionSet.Sse] = _MLocalizer["ContentDetectIsetSseText"];
            if (InstructionSetDict.ContainsKey(InstructionSet.Avx))
            {
                InstructionSetDict[InstructionSet.Avx] = _MLocalizer["ContentDetectIsetAvxText"];
            }
        }

        private IDictionary<InstructionSet, string> CreateDictIset()
        {
            Dictionary<InstructionSet, string> data = new Dictionary<InstructionSet, string>
            {
                { InstructionSet.Auto, _MLocalizer["ContentAutoSettingsText"] },
                { InstructionSet.Sse, _MLocalizer["ContentDetectIsetSseText"] }
            };
            // Avx is offered only when the system context reports support for it.
            if (_MSystemContext.CpuSysInfo.IsAvxSupported())
            {
                data.Add(InstructionSet.Avx, _MLocalizer["ContentDetectIsetAvxText"]);
            }
            return data;
        }

        private void CreateStandaloneThreadCounter()
        {
            // Only the auto entry carries localized text, so it is the only one refreshed.
            ThreadCountDict[CommonConstants.AutoThreadMarker] = _MLocalizer["ContentAutoSettingsText"];
        }

        void OnCultureChanged(object sender, PropertyChangedEventArgs e)
        {
            // Updating the dictionaries in place raises no notification of its own, so the closing
            // empty-name change makes bindings read the new text.
            CreateStandaloneThreadCounter();
            CreateStandaloneDictIset();
            RaisePropertyChanged(string.Empty);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
