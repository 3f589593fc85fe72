/*
 * Backs the settings screen for a power-supply test config. It offers an instruction-set choice
 * built from the supported extensions, shows translated labels, and opens a GPU selection dialog.
 * Assigning Config finds the matching list entry through the SelectedInstructionSet setter, which
 * writes the choice back into the config, and then raises a change for every property. A localizer
 * change also re-raises every property.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public sealed class GpuLandaraViewModel : NotifyPropertyChangedBase, IPowerSupplyViewModel, IConfigurable
{
    private readonly IRepositoryFactory _hardwareInfoApplication;
    private readonly ILocalizer _translationManager;
    private readonly IDialogHostController _windowNavigationManager;

    private ObservableCollection<IInstructionSetItem> _instructionSetComboBoxItems;

    private IInstructionSetItem? _selectedInstructionSet;
    private PowerSupplyConfig? _openClConfig;
    private readonly ICommand _openSelectGpuWindow;


    public GpuLandaraViewModel(IRepositoryFactory hardwareInfoApplication, ILocalizer translationManager,
        IViewModelFactory viewModelFactory, IDialogHostController windowNavigationManager)
    {
        _hardwareInfoApplication = hardwareInfoApplication;
        _translationManager = translationManager;
        _windowNavigationManager = windowNavigationManager;
        // Starts with Auto and Sse. Avx, Avx2 and Avx512 are appended in that order as the system
        // info provider reports support.
        InstructionSetComboBoxItems = new ObservableCollection<IInstructionSetItem>
        {
            viewModelFactory
                .CreateInstructionSetItem("Auto",
                    CpuLandaraInstructionSet.Auto),
            viewModelFactory.CreateInstructionSetItem("Sse",
                CpuLandaraInstructionSet.Sse)
        };

        if (hardwareInfoApplication.GetSystemInfoProvider().IsMemorySupported())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(
                "Avx", CpuLandaraInstructionSet.Avx)
            );
        }

        if (hardwareInfoApplication.GetSystemInfoProvider().SupportsAvx2())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(
                "Avx2", CpuLandaraInstructionSet.Avx2)
            );
        }

        if (hardwareInfoApplication.GetSystemInfoProvider().SupportsAvx512())
        {
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateInstructionSetItem(
                "Avx512", CpuLandaraInstructionSet.Avx512)
            );
        }
        // Passes the config's GPU index list to the selection dialog, so Config must be set before
        // the command runs.
        _openSelectGpuWindow = new RelayCommand(async _ =>
        {
            await _windowNavigationManager.SelectGpusAsync(Config!.GpuIndexes);
        });

        _translationManager.PropertyChanged += TranslationManagerOnPropertyChanged;
    }

    public string InstructionSetTitle => _translationManager["Instruction Set"];

    public string InstructionSetToolTip =>
        _translationManager[
            "Lets you select the instruction set that will be used during the test. For example you can select Avx512 if you CPU supports it."];

    public string GraphicCardTitle => _translationManager["Graphic Card"];
    public string GraphicCardToolTip => _translationManager["Selects the graphic card used during the test."];

    public ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems
    {
        get => _instructionSetComboBoxItems;
        private set => SetReference(ref _instructionSetComboBoxItems, value, null, nameof(InstructionSetComboBoxItems));
    }

    public IInstructionSetItem? SelectedInstructionSet
    {
        get => _selectedInstructionSet;
        set
        {
            if (!SetReference(ref _selectedInstructionSet, value, null, nameof(SelectedInstructionSet)))
            {
                return;
            }

            // A null selection or a missing config leaves the config untouched.
            if (_openClConfig is not null && value is not null)
            {
                _openClConfig.CpuLandaraInstructionSet = (CpuLandaraInstructionSet)value.Value;
            }
        }
    }

    public PowerSupplyConfig? Config
    {
        get => _openClConfig;
        set
        {
            // There is no equality check, so every assignment, even of the same object, resyncs
            // and notifies.
            _openClConfig = value;
            // Goes through the property setter, so the found entry is written back into the
            // config. If no entry matches, the selection becomes null and the config keeps its own
            // value.
            SelectedInstructionSet = InstructionSetComboBoxItems
                .FirstOrDefault(item => (CpuLandaraInstructionSet)item.Value == _openClConfig!.CpuLandaraInstructionSet)!;
            RaisePropertyChanged2(string.Empty);
        }
    }

    public ICommand OpenSelectGpuWindow => _openSelectGpuWindow;
    /// <summary>
    /// Recomputed on each read; the GPU picker is shown only when the log repository lists more
    /// than one GPU.
    /// </summary>
    public bool ShouldDisplaySelectGpuWindow => _hardwareInfoApplication.GetLogRepository().GetGpus().Count > 1;

    private void TranslationManagerOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // An empty name makes bindings re-read every translated text.
        RaisePropertyChanged2(string.Empty);
    }
}
