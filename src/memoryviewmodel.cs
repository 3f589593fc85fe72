/*
 * Backs the memory test settings form by editing a MemoryConfig in place. The instruction set
 * choices are built once, and the AVX2 entry is added only when the system reports support for it.
 * Memory size is kept both in MiB and as a percent of physical memory. When a config is assigned,
 * the unit it uses is the source and the other value is derived from it, and each memory setter
 * rewrites the other value. Thread settings and the chosen instruction set are written straight
 * into the current config.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarteVio.Data.Tests.Memory;
using GarteVio.Interfaces.Models.Tests.Memory;

public sealed class MemoryViewModel : NotifyPropertyChangedBase, IMemoryViewModel, IConfigurable, INotifyPropertyChanged
{
    private readonly IRepositoryFactory _repositoryFactory;

    private readonly ILocalizer _localizer;

    private ObservableCollection<IInstructionSetItem> _instructionSetComboBoxItems;

    private MemoryConfig _config;

    private IInstructionSetItem _selectedInstructionSet;

    public MemoryViewModel(IRepositoryFactory repositoryFactory, ILocalizer localizer, IViewModelFactory viewModelFactory)
    {
        _repositoryFactory = repositoryFactory;
        _localizer = localizer;
        // The choices must exist before Config is assigned below, because the Config setter
        // searches them for the config's instruction set.
        InstructionSetComboBoxItems = new ObservableCollection<IInstructionSetItem>
        {
            viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406675011), MemoryInstructionSet.Auto),
            viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406627278), MemoryInstructionSet.Sse)
        };
        if (_repositoryFactory.GetSystemInfoProvider().SupportsAvx2())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406627308), MemoryInstructionSet.Avx2));
        }

        // Assigning through the property runs the unit conversion, the instruction set lookup and
        // the thread count default on the fresh config.
        Config = new MemoryConfig();
        _localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public string InstructionSetTitle => _localizer[StringResolver.ResolveString(-406674981)];

    public string InstructionSetToolTip => _localizer[StringResolver.ResolveString(-406675194)];

    public string MemoryTitle => _localizer[StringResolver.ResolveString(-406675165)];

    public string MemoryToolTip => _localizer[StringResolver.ResolveString(-406675143)];

    public string MemoryPercentLabel => _localizer[StringResolver.ResolveString(-406675107)];

    public string MemoryPercentToolTip => _localizer[StringResolver.ResolveString(-406675087)];

    public string MemoryMbLabel => _localizer[StringResolver.ResolveString(-406674787)];

    public string MemoryMbToolTip => _localizer[StringResolver.ResolveString(-406674764)];

    public string ThreadsTitle => _localizer[StringResolver.ResolveString(-406674729)];

    public string ThreadsToolTip => _localizer[StringResolver.ResolveString(-406674710)];

    public string ThreadsAutoTitle => _localizer[StringResolver.ResolveString(-406674929)];

    public string ThreadsAutoToolTip => _localizer[StringResolver.ResolveString(-406674907)];

    public string ThreadsFixedTitle => _localizer[StringResolver.ResolveString(-406674877)];

    public string ThreadsFixedToolTip => _localizer[StringResolver.ResolveString(-406674842)];

    public string ThreadCountTitle => _localizer[StringResolver.ResolveString(-406674555)];

    public string ThreadCountToolTip => _localizer[StringResolver.ResolveString(-406674523)];

    public MemoryConfig Config
    {
        get
        {
            return _config;
        }
        set
        {
            // A null config is ignored and the previous one kept, so once the constructor has run
            // _config is never null.
            if (value == null)
            {
                return;
            }

            _config = value;
            if (_config.MemoryMemUnit == MemoryMemUnit.MiB)
            {
                double percent = _config.MemoryInMiB / _repositoryFactory.GetLicenseRepository().GetPhysicalMemoryMiB() * 100d;
                // The derived percent is clamped to the range 10 to 95 and then truncated, so 97.3
                // is stored as 95 and 4.2 as 10.
                if (percent < 10d)
                {
                    percent = 10d;
                }

                if (percent > 95d)
                {
                    percent = 95d;
                }

                _config.MemoryInPercent = (int)percent;
            }
            else
            {
                // Percent to MiB truncates: with 16384 MiB physical and 90 percent, 14745.6
                // becomes 14745.
                double memoryInMiB = _repositoryFactory.GetLicenseRepository().GetPhysicalMemoryMiB() * _config.MemoryInPercent / 100d;
                _config.MemoryInMiB = (int)memoryInMiB;
            }

            // Writes the field directly, so nothing is written back into the config. The result is
            // null when the config's instruction set has no entry, as with AVX2 on a system that
            // does not report AVX2 support.
            _selectedInstructionSet = _instructionSetComboBoxItems.FirstOrDefault(item => (MemoryInstructionSet)item.Value == _config.InstructionSet);
            // A thread count of 0 is replaced by the system's thread count before bindings
            // refresh.
            if (value.FixedThreadCount == 0)
            {
                value.FixedThreadCount = _repositoryFactory.GetSystemInfoProvider().GetThreadCount();
            }

            // The empty name refreshes every binding, including all derived memory and thread
            // properties.
            RaisePropertyChanged2(string.Empty);
        }
    }

    public ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems
    {
        get
        {
            return _instructionSetComboBoxItems;
        }
        private set
        {
            SetReference(ref _instructionSetComboBoxItems, value, null, StringResolver.ResolveString(-406629565));
        }
    }

    public IInstructionSetItem SelectedInstructionSet
    {
        get
        {
            return _selectedInstructionSet;
        }
        set
        {
            if (!SetReference(ref _selectedInstructionSet, value, null, StringResolver.ResolveString(-406629535)))
            {
                return;
            }

            if (_config != null)
            {
                _config.InstructionSet = (MemoryInstructionSet)value.Value;
            }
        }
    }

    public string MemoryMb
    {
        get
        {
            if (_config != null)
            {
                return _config.MemoryInMiB.ToString();
            }

            return string.Empty;
        }
        set
        {
            // int.Parse throws on text that is not a whole number, whereas FixedThreadCount
            // ignores such input. The MiB value is stored unclamped, while the percent derived
            // from it is clamped to the range 10 to 95.
            _config.MemoryInMiB = int.Parse(value);
            double percent = _config.MemoryInMiB / _repositoryFactory.GetLicenseRepository().GetPhysicalMemoryMiB() * 100d;
            if (percent < 10d)
            {
                percent = 10d;
            }

            if (percent > 95d)
            {
                percent = 95d;
            }

            _config.MemoryInPercent = (int)percent;
            RaisePropertyChanged2(StringResolver.ResolveString(-406629291));
            RaisePropertyChanged2(StringResolver.ResolveString(-406674493));
        }
    }

    public bool IsMemoryInMiB
    {
        get
        {
            return _config.MemoryMemUnit == MemoryMemUnit.MiB;
        }
        set
        {
            // Switching units only changes which value is treated as the source, and neither
            // memory value is recomputed here.
            MemUnit = value ? MemoryMemUnit.MiB : MemoryMemUnit.Percent;
            RaisePropertyChanged2(StringResolver.ResolveString(-406674465));
        }
    }

    public MemoryMemUnit MemUnit
    {
        get
        {
            return _config?.MemoryMemUnit ?? MemoryMemUnit.Percent;
        }
        set
        {
            // Setting the same unit again returns without a notification.
            if (_config.MemoryMemUnit == value)
            {
                return;
            }

            _config.MemoryMemUnit = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406674453));
        }
    }

    public int MemoryPercent
    {
        get
        {
            if (_config == null)
            {
                // With no config, 90 is reported.
                return 90;
            }

            return _config.MemoryInPercent;
        }
        set
        {
            // Unlike the MiB path, the percent is stored as given with no clamping, and the MiB
            // value is derived from it.
            _config.MemoryInPercent = value;
            double memoryInMiB = _repositoryFactory.GetLicenseRepository().GetPhysicalMemoryMiB() * value / 100d;
            _config.MemoryInMiB = (int)memoryInMiB;
            RaisePropertyChanged2(StringResolver.ResolveString(-406629291));
            RaisePropertyChanged2(StringResolver.ResolveString(-406674493));
        }
    }

    public MemoryThreads Threads
    {
        get
        {
            return _config?.Threads ?? MemoryThreads.Auto;
        }
        set
        {
            if (_config.Threads == value)
            {
                return;
            }

            _config.Threads = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406592450));
        }
    }

    public string FixedThreadCount
    {
        get
        {
            if (_config != null)
            {
                return _config.FixedThreadCount.ToString();
            }

            // With no config, the system's thread count is shown instead.
            return _repositoryFactory.GetSystemInfoProvider().GetThreadCount().ToString();
        }
        set
        {
            int threadCount;
            // Text that does not parse as an int is dropped without a notification, leaving the
            // config unchanged.
            if (!int.TryParse(value, out threadCount))
            {
                return;
            }

            _config.FixedThreadCount = threadCount;
            RaisePropertyChanged2(StringResolver.ResolveString(-406671561));
        }
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
