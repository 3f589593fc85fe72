/*
 * View model for a CPU test settings page. It exposes the test config's fields as bindable
 * properties, builds the instruction-set choices from what the test context reports as supported,
 * and serves localized labels and tooltips. Config must be assigned before the editable properties
 * are set, and the getters fall back to defaults while it is null. Assigning Config also syncs the
 * selected instruction set and hands the advanced-thread sub-config to its own view model.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Data.Tests.Landara;
using Application = GarteVio.Interfaces.Models.Tests.CpuLandara.CpuLandaraInstructionSet;
using System.Windows.Input;
using System.ComponentModel;

public sealed class CpuLandaraViewModel : ViewModelBase, ICpuLandaraPageViewModel, IConfigurable, INotifyPropertyChanged
{
    /// <summary>
    /// Supplies the test options that are queried for CPU feature support and for the default
    /// thread count.
    /// </summary>
    private readonly ITestContext testContext;

    private readonly ILocalizationService localization;

    /// <summary>
    /// Null until Config is assigned; the property setters write straight into this object.
    /// </summary>
    private CpuLandaraConfig config;

    private ObservableCollection<ComboBoxOption> instructionSetItems;

    private ComboBoxOption selectedInstructionSet;

    private readonly ICommand openAdvancedThreadSettingsCommand;

    private readonly ICpuLandaraAdvancedThreadViewModel advancedThreadViewModel;

    public CpuLandaraViewModel(ITestContext testContext, ILocalizationService localization, IViewModelFactory viewModelFactory, ICpuLandaraAdvancedThreadViewModel advancedThreadViewModel, IMainWindowDialogService dialogService)
    {
        this.testContext = testContext;
        this.localization = localization;
        // An empty property name is the INotifyPropertyChanged way of saying all properties
        // changed, so every localized label is re-read after the localization service changes.
        this.localization.PropertyChanged += delegate
        {
            RaisePropertyChanged(string.Empty);
        };
        this.advancedThreadViewModel = advancedThreadViewModel;
        // The lambda reads Config when it runs, so the dialog receives the advanced-thread config
        // of whichever config is current at that moment, not the one present at construction.
        openAdvancedThreadSettingsCommand = new RelayCommand(async delegate
        {
            await dialogService.OpenAdvancedThreadSettingsAsync(Config.AdvancedThreadConfig);
        });
        // Auto and SSE are always offered. The AVX tiers are appended in increasing order, each
        // only when the options report it as supported, so a CPU with AVX and AVX2 but no AVX-512
        // gets four entries.
        InstructionSetComboBoxItems = new ObservableCollection<ComboBoxOption>
        {
            viewModelFactory.CreateNamedValue(ResourceStrings.GetString(1375900660), Application.Auto),
            viewModelFactory.CreateNamedValue(ResourceStrings.GetString(1375900488), Application.Sse)
        };
        if (testContext.GetTestOptions().IsAvxSupported())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue(ResourceStrings.GetString(1375900522), Application.Avx));
        }

        if (testContext.GetTestOptions().IsAvx2Supported())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue(ResourceStrings.GetString(1375900556), Application.Avx2));
        }

        if (testContext.GetTestOptions().IsAvx512Supported())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue(ResourceStrings.GetString(1375900591), Application.Avx512));
        }
    }

    public CpuLandaraConfig Config
    {
        get
        {
            return config;
        }
        set
        {
            // Assigning the same config again returns early and skips the resync and all
            // notifications.
            if (config == value)
            {
                return;
            }

            config = value;
            // The config field must already be set here because the predicate reads it. The
            // backing field is written directly, so the match is not written back into the config.
            // The result is null when no option matches, for example a stored AVX-512 choice on a
            // machine whose options do not report it.
            selectedInstructionSet = instructionSetItems.FirstOrDefault(MatchesCurrentInstructionSet);
            CpuLandaraAdvancedThreadSettingsUserControlViewModel.CpuLandaraAdvancedThreadConfig = value.AdvancedThreadConfig;
            // A fixed count of zero is replaced on the passed-in config object itself by the test
            // context's thread count, so the value shown after assignment is not 0.
            if (value.FixedThreadCount == 0)
            {
                value.FixedThreadCount = testContext.GetTestOptions().GetThreadCount();
            }

            // Raised once, after every field is synced, so bindings read a consistent state.
            RaisePropertyChanged(string.Empty);
        }
    }

    public ObservableCollection<ComboBoxOption> InstructionSetComboBoxItems
    {
        get
        {
            return instructionSetItems;
        }
        private set
        {
            this.SetProperty(ref instructionSetItems, value, null, ResourceStrings.GetString(1375978014));
        }
    }

    public ComboBoxOption SelectedInstructionSet
    {
        get
        {
            return selectedInstructionSet;
        }
        set
        {
            // SetProperty returns false for an unchanged value, so choosing the same option again
            // leaves the config untouched.
            if (!this.SetProperty(ref selectedInstructionSet, value, null, ResourceStrings.GetString(1375978016)))
            {
                return;
            }

            // Without a config the choice is kept only for display. A later Config assignment
            // recomputes the selection from that config instead of applying this choice.
            if (config != null)
            {
                // Every option built in the constructor holds a CpuLandaraInstructionSet value, so
                // this cast matches them.
                config.LandaraInstructionSet = (CpuLandaraInstructionSet)value.Value;
            }
        }
    }

    /// <summary>
    /// Each label and tooltip below is fetched by key from the localization service on every read,
    /// so nothing is cached here.
    /// </summary>
    public string DataSetTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978077)];
        }
    }

    public string DataSetToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978105)];
        }
    }

    public string DataSetSmallLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874117)];
        }
    }

    public string DataSetSmallToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978135)];
        }
    }

    public string DataSetMediumLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874145)];
        }
    }

    public string DataSetMediumToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978171)];
        }
    }

    public string DataSetLargeLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874206)];
        }
    }

    public string DataSetLargeToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978176)];
        }
    }

    public string ModeTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978212)];
        }
    }

    public string ModeTooltip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978269)];
        }
    }

    public string ModeNormalLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874052)];
        }
    }

    public string ModeNormalToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978296)];
        }
    }

    public string ModeExtremeLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874084)];
        }
    }

    public string ModeExtremeToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978330)];
        }
    }

    public string LoadTypeTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978365)];
        }
    }

    public string LoadTypeTooltip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978394)];
        }
    }

    public string LoadTypeVariableLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874234)];
        }
    }

    public string LoadTypeVariableToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978425)];
        }
    }

    public string LoadTypeSteadyLabel
    {
        get
        {
            return localization[ResourceStrings.GetString(1375874266)];
        }
    }

    public string LoadTypeSteadyToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978433)];
        }
    }

    public string InstructionSetTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375978471)];
        }
    }

    public string InstructionSetToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977483)];
        }
    }

    public string ThreadsTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977553)];
        }
    }

    public string ThreadsToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977549)];
        }
    }

    public string ThreadsAutoTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977579)];
        }
    }

    public string ThreadsAutoToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977606)];
        }
    }

    public string ThreadsFixedTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977641)];
        }
    }

    public string ThreadsFixedToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977669)];
        }
    }

    public string ThreadsAdvancedTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977705)];
        }
    }

    public string ThreadsAdvancedToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977736)];
        }
    }

    public string StartAtCycleTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977775)];
        }
    }

    public string StartAtCycleToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977842)];
        }
    }

    public string ThreadCountTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977879)];
        }
    }

    public string ThreadCountToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977912)];
        }
    }

    public string AdvancedThreadSettingsTitle
    {
        get
        {
            return localization[ResourceStrings.GetString(1375878016)];
        }
    }

    public string AdvancedThreadSettingsToolTip
    {
        get
        {
            return localization[ResourceStrings.GetString(1375977947)];
        }
    }

    /// <summary>
    /// While config is null, each enum getter returns a fixed default: Large, Normal, Variable and
    /// Auto.
    /// </summary>
    public CpuLandaraDataSet DataSet
    {
        get
        {
            return config?.DataSet ?? CpuLandaraDataSet.Large;
        }
        set
        {
            config.DataSet = value;
            RaisePropertyChanged(ResourceStrings.GetString(1375898286));
        }
    }

    public CpuLandaraMode Mode
    {
        get
        {
            return config?.Mode ?? CpuLandaraMode.Normal;
        }
        set
        {
            config.Mode = value;
            RaisePropertyChanged(ResourceStrings.GetString(1375898315));
        }
    }

    public CpuLandaraLoadType LoadType
    {
        get
        {
            return config?.LoadType ?? CpuLandaraLoadType.Variable;
        }
        set
        {
            config.LoadType = value;
            RaisePropertyChanged(ResourceStrings.GetString(1375898332));
        }
    }

    public CpuLandaraThreads Threads
    {
        get
        {
            return config?.Threads ?? CpuLandaraThreads.Auto;
        }
        set
        {
            config.Threads = value;
            RaisePropertyChanged(ResourceStrings.GetString(1375898358));
        }
    }

    public string FixedThreadCount
    {
        get
        {
            // Without a config the displayed count is the test context's thread count, the same
            // value the Config setter fills in for a zero count.
            return config?.FixedThreadCount.ToString() ?? testContext.GetTestOptions().GetThreadCount().ToString();
        }
        set
        {
            // Non-numeric text is dropped silently, leaving the config unchanged with no
            // notification. Signed numbers such as "-3" parse and are stored as they are.
            if (!int.TryParse(value, out var result))
            {
                return;
            }

            config.FixedThreadCount = result;
            RaisePropertyChanged(ResourceStrings.GetString(1375977962));
        }
    }

    public string StartAtCycle
    {
        get
        {
            return config?.StartAtCycle.ToString() ?? ResourceStrings.GetString(1375910071);
        }
        set
        {
            // Same parsing rule as FixedThreadCount: "12" stores 12 and "12a" is ignored.
            if (!int.TryParse(value, out var result))
            {
                return;
            }

            config.StartAtCycle = result;
            RaisePropertyChanged(ResourceStrings.GetString(1375979009));
        }
    }

    public ICommand OpenAdvancedThreadSettingsCommand
    {
        get
        {
            return openAdvancedThreadSettingsCommand;
        }
    }

    /// <summary>
    /// The same instance given to the constructor; the Config setter pushes each new
    /// advanced-thread config into it.
    /// </summary>
    public ICpuLandaraAdvancedThreadViewModel CpuLandaraAdvancedThreadSettingsUserControlViewModel
    {
        get
        {
            return advancedThreadViewModel;
        }
    }
    
    /// <summary>
    /// Used as the FirstOrDefault predicate in the Config setter. It compares each option's unboxed
    /// value with the config field, so that field has to be set before the search runs.
    /// </summary>
    private bool MatchesCurrentInstructionSet(ComboBoxOption option)
    {
        return (CpuLandaraInstructionSet)option.Value == config.LandaraInstructionSet;
    }
}
