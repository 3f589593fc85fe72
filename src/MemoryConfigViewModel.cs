/*
 * Edits a memory test configuration for a settings view, keeping the memory amount in MiB and as a
 * percentage of available space in step with each other. The constructor builds the
 * instruction-set options and then assigns a default MemoryConfig through Config. The Config
 * setter derives the missing memory figure, picks the matching option and fills in a thread count.
 * After that, the bound properties read and write straight into the current MemoryConfig and raise
 * change notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarteVio.Data.Tests.Memory;
using GarteVio.Interfaces.Models.Tests.Memory;

public sealed class MemoryConfigViewModel : ViewModelBase, IMemoryConfigViewModel, IConfigurable, INotifyPropertyChanged
{
  private readonly ITestContext _testContext;
  private readonly ILocalizationService _languageDictionary;
  private ObservableCollection<ComboBoxOption> _instructionSetComboBoxItems;
  private MemoryConfig _config;
  private ComboBoxOption _selectedInstructionSet;

  public MemoryConfigViewModel(ITestContext testContext, ILocalizationService languageDictionary, IViewModelFactory viewModelFactory)
  {
    _testContext = testContext;
    _languageDictionary = languageDictionary;
    // The list always starts with the Auto option, whose label comes from ResourceStrings, and
    // SSE. AVX2 is appended only when the test options report AVX2 support, so a config that asks
    // for AVX2 on a machine without it finds no matching entry.
    var instructionSetComboBoxItems = new ObservableCollection<ComboBoxOption>
    {
      viewModelFactory.CreateNamedValue(ResourceStrings.GetString(1375981460), (object) MemoryInstructionSet.Auto),
      viewModelFactory.CreateNamedValue("SSE", (object) MemoryInstructionSet.Sse),
    };

    if (_testContext.GetTestOptions().IsAvx2Supported())
    {
      instructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue("AVX2", (object) MemoryInstructionSet.Avx2));
    }

    // This must be set before Config below, because the Config setter looks up the selected option
    // in this list. Config is assigned through its setter rather than the field, so even the
    // default config gets its derived memory value and thread count.
    InstructionSetComboBoxItems = instructionSetComboBoxItems;

    Config = new MemoryConfig();
    _languageDictionary.PropertyChanged += OnLanguageChanged;
  }

  private void OnLanguageChanged(object? sender, PropertyChangedEventArgs e)
  {
    // An empty property name tells bindings that every property changed, so all localized strings
    // are read again.
    NotifyOfPropertyChange(string.Empty);
  }

  public string InstructionSetTitle => _languageDictionary["View.Test.Cpu.InstructionSet.Title"];
  public string InstructionSetToolTip => _languageDictionary["View.Test.Cpu.InstructionSet.Tooltip"];

  public string MemoryTitle => _languageDictionary["View.Test.Memory.Title"];
  public string MemoryToolTip => _languageDictionary["View.Test.Memory.Tooltip"];

  public string MemoryPercentLabel => _languageDictionary["View.Test.Memory.Percent.Title"];
  public string MemoryPercentToolTip => _languageDictionary["View.Test.Memory.Percent.Tooltip"];

  public string MemoryMbLabel => _languageDictionary["View.Test.Memory.Mb.Title"];
  public string MemoryMbToolTip => _languageDictionary["View.Test.Memory.Mb.Tooltip"];

  public string ThreadsTitle => _languageDictionary["View.Test.Threads.Title"];
  public string ThreadsToolTip => _languageDictionary["View.Test.Threads.Tooltip"];

  public string ThreadsAutoTitle => _languageDictionary["View.Test.Threads.Auto.Title"];
  public string ThreadsAutoToolTip => _languageDictionary["View.Test.Threads.Auto.Tooltip"];

  public string ThreadsFixedTitle => _languageDictionary["View.Test.Threads.Fixed.Title"];
  public string ThreadsFixedToolTip => _languageDictionary["View.Test.Threads.Fixed.Tooltip"];

  public string ThreadCountTitle => _languageDictionary["View.Test.Threads.Count.Title"];
  public string ThreadCountToolTip => _languageDictionary["View.Test.Threads.Count.Tooltip"];

  public MemoryConfig Config
  {
    get => _config;
    set
    {
      // A null assignment is ignored and the previous config stays in place.
      if (value == null)
      {
        return;
      }

      _config = value;
      // Whichever unit the config is stored in is treated as the source, and the other figure is
      // computed from it.
      if (_config.MemoryMemUnit == MemoryMemUnit.MiB)
      {
        var memoryInPercent = (_config.MemoryInMiB / _testContext.GetScheduleInfo().RoundedAvailableSpaceInMib()) * 100.0;
        // The derived percentage is clamped to 10..95: a result of 4 is stored as 10 and a result
        // of 120 as 95, then truncated to int.
        if (memoryInPercent < 10)
        {
          memoryInPercent = 10;
        }

        if (memoryInPercent > 95)
        {
          memoryInPercent = 95;
        }

        _config.MemoryInPercent = (int) memoryInPercent;
      }
      else
      {
        // Percent to MiB: with 16000 MiB available and 50 percent, 16000 * 50 / 100.0 = 8000.0,
        // stored as 8000. Any fraction is truncated, not rounded.
        var memoryInMib = (_testContext.GetScheduleInfo().RoundedAvailableSpaceInMib() * _config.MemoryInPercent) / 100.0;
        _config.MemoryInMiB = (int)memoryInMib;
      }

      // FirstOrDefault yields null when the config's instruction set is not in the list, leaving
      // no option selected.
      _selectedInstructionSet = InstructionSetComboBoxItems.FirstOrDefault(x => (MemoryInstructionSet)x.Value == _config.InstructionSet);

      // A zero thread count is treated as unset and replaced by the number of logical cores,
      // written into the assigned object itself.
      if (value.FixedThreadCount == 0)
      {
        value.FixedThreadCount = _testContext.GetTestOptions().LogicalCores();
      }

      NotifyOfPropertyChange(string.Empty);
    }
  }

  public ObservableCollection<ComboBoxOption> InstructionSetComboBoxItems
  {
    get => _instructionSetComboBoxItems;
    private set => SetAndNotifyIfChanged(ref _instructionSetComboBoxItems, value);
  }

  public ComboBoxOption SelectedInstructionSet
  {
    get => _selectedInstructionSet;
    set
    {
      // The option's Value is cast to MemoryInstructionSet, so every entry in
      // InstructionSetComboBoxItems must carry that enum.
      if (!SetAndNotifyIfChanged(ref _selectedInstructionSet, value))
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
      // int.Parse throws on text that is not a whole number, whereas FixedThreadCount ignores such
      // input.
      _config.MemoryInMiB =int.Parse(value);

      // Only the derived percentage is clamped to 10..95; the MiB value typed in is kept as
      // entered.
      var memoryInPercent = (_config.MemoryInMiB / _testContext.GetScheduleInfo().RoundedAvailableSpaceInMib()) * 100.0;
      if (memoryInPercent < 10)
      {
        memoryInPercent = 10;
      }

      if (memoryInPercent > 95)
      {
        memoryInPercent = 95;
      }

      _config.MemoryInPercent = (int)memoryInPercent;

      NotifyOfPropertyChange(nameof(MemoryPercent));
      NotifyOfPropertyChange(nameof(MemoryMb));
    }
  }
  
  public bool IsMemoryInMiB
  {
    get => _config.MemoryMemUnit == MemoryMemUnit.MiB;
    set
    {
      // This routes through MemUnit, which raises its own notification only when the unit actually
      // changes; this property's notification is raised every time.
      MemUnit = value ? MemoryMemUnit.MiB : MemoryMemUnit.Percent;

      NotifyOfPropertyChange(nameof(IsMemoryInMiB));
    }
  }

  public MemoryMemUnit MemUnit
  {
    get => _config?.MemoryMemUnit ?? MemoryMemUnit.Percent;
    set
    {
      if (_config.MemoryMemUnit == value)
      {
        return;
      }
      _config.MemoryMemUnit = value;
      NotifyOfPropertyChange(nameof(MemUnit));
    }
  }

  public int MemoryPercent
  {
    get
    {
      if (_config == null)
      {
        // With no config loaded, the view shows 90 percent.
        return 90;
      }

      return _config.MemoryInPercent;
    }
    set
    {
      // The percentage itself is stored unclamped; only the MiB figure is derived from it, by the
      // same truncating formula as the Config setter.
      _config.MemoryInPercent = value;
      var memoryInMib = (_testContext.GetScheduleInfo().RoundedAvailableSpaceInMib() * value) / 100.0;
      _config.MemoryInMiB = (int) memoryInMib;

      NotifyOfPropertyChange(nameof(MemoryPercent));
      NotifyOfPropertyChange(nameof(MemoryMb));
    }
  }

  public MemoryThreads Threads
  {
    get => _config?.Threads ?? MemoryThreads.Auto;
    set
    {
      if (_config.Threads == value)
      {
        return;
      }
      _config.Threads = value;
      NotifyOfPropertyChange(nameof(Threads));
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
      // Without a config, the view shows the logical core count, the same value the Config setter
      // substitutes for zero.
      return _testContext.GetTestOptions().LogicalCores().ToString();
    }
    set
    {
      // Text that does not parse as an int is dropped without notification, so the config keeps
      // its previous count.
      if (!int.TryParse(value,out var intValue))
      {
        return;
      }

      _config.FixedThreadCount = intValue;
      NotifyOfPropertyChange(nameof(FixedThreadCount));
    }
  }
}
