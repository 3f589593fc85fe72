/*
 * Backs the CPU test settings screen by exposing a CpuLandaraConfig's options as bindable
 * properties. User edits are written straight into that config, and each label and tool tip is
 * translated. The instruction-set list is built once in the constructor from what the system info
 * provider reports as supported. Assigning Config syncs the selection and the advanced thread view
 * model, fills in a thread count when none is set, and then raises a change for every property.
 * The enum and text setters dereference the config, so they need Config assigned first; a
 * localizer change re-raises every property so the texts refresh.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests.CpuLandara;


public sealed class CpuLandaraViewModel : NotifyPropertyChangedBase, ICpuLandaraViewModel2, IConfigurable
{
    private readonly IRepositoryFactory _diContainer;
    private readonly ILocalizer _translationManager;
    /// <summary>
    /// Null until Config is assigned. Until then the getters below fall back to fixed defaults.
    /// </summary>
    private CpuLandaraConfig? _config;
    private ObservableCollection<IInstructionSetItem> _instructionSetComboBoxItems;
    private IInstructionSetItem? _selectedInstructionSet;
    private readonly ICommand _openAdvancedThreadSettingsCommand;

    public CpuLandaraViewModel(IRepositoryFactory diContainer, ILocalizer translationManager, IViewModelFactory viewModelFactory,
        ICpuAdvancedThreadViewModel advancedThreadViewModel, IDialogHostController dialogService)
    {
        _diContainer = diContainer;
        _translationManager = translationManager;
        // Any property change on the localizer, such as a language switch, makes every bound text
        // reload through TranslationManagerOnPropertyChanged.
        _translationManager.PropertyChanged += TranslationManagerOnPropertyChanged;

        CpuLandaraAdvancedThreadSettingsUserControlViewModel = advancedThreadViewModel;

        // Hands the current config's advanced thread settings to the dialog host, so it assumes
        // Config is set before the command runs.
        _openAdvancedThreadSettingsCommand = new RelayCommand(async _ =>
        {
            await dialogService.RunTestStepAsync(Config!.AdvancedThreadConfig);
        });

        // Auto and Sse are always offered. Avx follows when IsMemorySupported is true, then Avx2
        // and Avx512 when the provider reports them, so the order is fixed and entries are only
        // appended.
        InstructionSetComboBoxItems = new ObservableCollection<IInstructionSetItem>
        {
            viewModelFactory
                .CreateInstructionSetItem("Auto",
                    CpuLandaraInstructionSet.Auto),
            viewModelFactory.CreateInstructionSetItem("Sse",
                CpuLandaraInstructionSet.Sse)
        };
        if (_diContainer.GetSystemInfoProvider().IsMemorySupported())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(
                "Avx", CpuLandaraInstructionSet.Avx)
            );
        }

        if (_diContainer.GetSystemInfoProvider().SupportsAvx2())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(
                "Avx2", CpuLandaraInstructionSet.Avx2)
            );
        }

        if (_diContainer.GetSystemInfoProvider().SupportsAvx512())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(
                "Avx512", CpuLandaraInstructionSet.Avx512)
            );
        }
    }

    public CpuLandaraConfig? Config
    {
        get => _config;
        set
        {
            // This is a reference comparison, so assigning the same config object again skips the
            // resync and the change event.
            if (_config == value)
            {
                return;
            }

            _config = value;
            // Writes the field directly rather than through the SelectedInstructionSet setter, so
            // nothing is written back to the config. If the config names a set not in the list,
            // for example Avx512 on a machine without it, the selection becomes null.
            _selectedInstructionSet = _instructionSetComboBoxItems
                .FirstOrDefault(item => (CpuLandaraInstructionSet)item.Value == _config.LandaraInstructionSet);

            // Points the advanced thread view model at this config's thread settings, so the
            // dialog edits them.
            CpuLandaraAdvancedThreadSettingsUserControlViewModel.CpuLandaraAdvancedThreadConfig = value.AdvancedThreadConfig;
            // Zero counts as unset and is replaced in the config itself. For example, a fresh
            // config on a 16-thread machine gets 16.
            if (value.FixedThreadCount == 0)
            {
                value.FixedThreadCount = _diContainer.GetSystemInfoProvider().GetThreadCount();
            }

            // An empty name is the usual INotifyPropertyChanged signal that all properties
            // changed, so every binding re-reads, including the selection set above.
            RaisePropertyChanged2(string.Empty);
        }
    }

    public ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems
    {
        get => _instructionSetComboBoxItems;
        // Set only by the constructor; later entries are added to the same collection, which
        // reports its own changes.
        private set => SetReference(ref _instructionSetComboBoxItems, value, null, nameof(InstructionSetComboBoxItems));
    }

    public IInstructionSetItem? SelectedInstructionSet
    {
        get => _selectedInstructionSet;
        set
        {
            // When SetReference reports no change, the config write below is skipped.
            if (!SetReference(ref _selectedInstructionSet, value, null, nameof(SelectedInstructionSet)))
            {
                return;
            }

            // Before Config is assigned, a selection only updates the view model.
            if (_config is not null)
            {
                _config.LandaraInstructionSet = (CpuLandaraInstructionSet)value!.Value;
            }
        }
    }

    /// <summary>
    /// Each text property looks up its English text as the localizer key on every read, so the
    /// values follow the current language.
    /// </summary>
    public string DataSetTitle => _translationManager["Dataset"];
    public string DataSetToolTip => _translationManager["Extremely important. Larger dataset means more RAM Voltage/Power draw. Not testing big dataset means you wont be testing RAM as much."];

    public string DataSetSmallLabel => _translationManager["Small"];

    public string DataSetSmallToolTip =>
        _translationManager[
            "Tests CPU or/and RAM stability. If your CPU and RAM state is not safe, LANDARA will report error early in the test."];

    public string DataSetMediumLabel => _translationManager["Medium"];

    public string DataSetMediumToolTip =>
        _translationManager[
            "Tests CPU and RAM stability. If your CPU and RAM state is not safe, LANDARA will report error early in the test."];

    public string DataSetLargeLabel => _translationManager["Large"];

    public string DataSetLargeToolTip =>
        _translationManager[
            "Tests CPU stability. If your CPU state is not safe, LANDARA won't detect error early in the test."];

    public string ModeTitle => _translationManager["Mode"];
    public string ModeTooltip => _translationManager["Modes of LANDARA"];

    public string ModeNormalLabel => _translationManager["Normal"];

    public string ModeNormalToolTip =>
        _translationManager[
            "Generates less heat so tighter voltage/current limits can be used. Recommended if you're overheating (95C+) using \"Maximum\" mode"];

    public string ModeExtremeLabel => _translationManager["Extreme"];

    public string ModeExtremeToolTip =>
        _translationManager[
            "Runs tests more aggressively and allows higher voltage/current limits"];

    public string LoadTypeTitle => _translationManager["Load Type"];
    public string LoadTypeTooltip => _translationManager["Very Important. Determines how LANDARA will stress your processor over time."];

    public string LoadTypeVariableLabel => _translationManager["Variable"];

    public string LoadTypeVariableToolTip =>
        _translationManager[
            "Rapidly changes CPU load. Oscillates between 0.2 and 1.8 amps before starting calculations. May detect unstable overclocks faster than Steady Mode. Might not be as hard on the CPU as Steady mode, depending on the CPU."];

    public string LoadTypeSteadyLabel => _translationManager["Steady"];

    public string LoadTypeSteadyToolTip =>
        _translationManager[
            "Normal CPU load while making calculations; 0.2 amps while not"];

    public string InstructionSetTitle => _translationManager["Instruction Set"];

    public string InstructionSetToolTip =>
        _translationManager[
            "Lets you select the instruction set that will be used during the test. For example you can select Avx512 if you CPU supports it."];

    public string ThreadsTitle => _translationManager["Threads"];

    public string ThreadsToolTip =>
        _translationManager[
            "Determines how many threads will be used during the test."];

    public string ThreadsAutoTitle => _translationManager["Auto"];

    public string ThreadsAutoToolTip =>
        _translationManager[
            "LANDARA will use all your logical cores for this test."];

    public string ThreadsFixedTitle => _translationManager["Fixed"];

    public string ThreadsFixedToolTip =>
        _translationManager[
            "Lets you set the number of threads that you want to use for this test."];

    public string ThreadsAdvancedTitle => _translationManager["Advanced"];

    public string ThreadsAdvancedToolTip =>
        _translationManager[
            "Lets you choose how many threads and with which core affinity you want to use for this test."];

    public string StartAtCycleTitle => _translationManager["Start At Cycle"];

    public string StartAtCycleToolTip =>
        _translationManager[
            "Lets you start the test at a certain cycle. Useful if your test was interrupted and you want to start it again from where it stopped."];

    public string ThreadCountTitle => _translationManager["Thread Count"];

    public string ThreadCountToolTip =>
        _translationManager[
            "How many threads you want to use during the test. You can select a number between 1 and the maximum logical cores your CPU has (so not including your excluded cores in Settings)."];

    public string AdvancedThreadSettingsTitle => _translationManager["Advanced Thread Settings"];

    public string AdvancedThreadSettingsToolTip =>
        _translationManager[
            "Lets you set the number of threads that LANDARA will create after launching the test. Each thread will get assigned to the cores you select."];

    /// <summary>
    /// With no config these four getters report Large, Normal, Variable and Auto. Their setters
    /// write through to the config and raise a change for that property alone.
    /// </summary>
    public CpuLandaraDataSet DataSet
    {
        get => _config?.DataSet ?? CpuLandaraDataSet.Large;
        set
        {
            _config!.DataSet = value;
            RaisePropertyChanged2(nameof(DataSet));
        }
    }

    public CpuLandaraMode Mode
    {
        get => _config?.Mode ?? CpuLandaraMode.Normal;
        set
        {
            _config!.Mode = value;
            RaisePropertyChanged2(nameof(Mode));
        }
    }

    public CpuLandaraLoadType LoadType
    {
        get => _config?.LoadType ?? CpuLandaraLoadType.Variable;
        set
        {
            _config!.LoadType = value;
            RaisePropertyChanged2(nameof(LoadType));
        }
    }

    public CpuLandaraThreads Threads
    {
        get => _config?.Threads ?? CpuLandaraThreads.Auto;
        set
        {
            _config!.Threads = value;
            RaisePropertyChanged2(nameof(Threads));
        }
    }

    /// <summary>
    /// Exposed as text for an input box. Without a config it shows the machine's thread count, for
    /// example "16".
    /// </summary>
    public string FixedThreadCount
    {
        get => _config is null
            ? _diContainer.GetSystemInfoProvider().GetThreadCount().ToString()
            : _config.FixedThreadCount.ToString();
        set
        {
            // Input that does not parse, such as "abc" or an empty box, is dropped without raising
            // a change. Any parsed integer is stored as given.
            if (!int.TryParse(value, out var intValue))
            {
                return;
            }

            _config!.FixedThreadCount = intValue;
            RaisePropertyChanged2(nameof(FixedThreadCount));
        }
    }

    public string StartAtCycle
    {
        // Shows "0" while no config is set and follows the same parse-or-ignore rule as
        // FixedThreadCount.
        get => _config is null ? "0" : _config.StartAtCycle.ToString();
        set
        {
            if (!int.TryParse(value, out var intValue))
            {
                return;
            }

            _config!.StartAtCycle = intValue;
            RaisePropertyChanged2(nameof(StartAtCycle));
        }
    }

    public ICommand OpenAdvancedThreadSettingsCommand => _openAdvancedThreadSettingsCommand;

    /// <summary>
    /// Supplied by the constructor and never replaced. Each Config assignment pushes the advanced
    /// thread settings into it.
    /// </summary>
    public ICpuAdvancedThreadViewModel CpuLandaraAdvancedThreadSettingsUserControlViewModel { get; }

    /// <summary>
    /// Re-raises every property so each translated text above is fetched again in the new language.
    /// </summary>
    private void TranslationManagerOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
