/*
 * Offers instruction-set choices for a power supply test and keeps the chosen one in the current
 * PowerSupplyConfig. Assigning Config selects the matching entry, and picking an entry writes it
 * back into the config. Auto and SSE entries are always present; AVX, AVX2 and AVX-512 are
 * appended only when the test options report support. Every label is read from the localization
 * service, and a language change re-notifies all properties. A command opens a selection dialog on
 * the config's GPU indexes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Translation;

public sealed class PowerSupplyViewModel : ViewModelBase, IPowerSupplyTestViewModel, IConfigurable, INotifyPropertyChanged
{
    private readonly ITestContext testContext;
    private readonly ILocalizationService translationService;
    private readonly IMainWindowDialogService dialogService;
    private ObservableCollection<ComboBoxOption> instructionSetComboBoxItems;
    private ComboBoxOption selectedInstructionSet;
    private PowerSupplyConfig config;
    private readonly ICommand openSelectGpuWindowCommand;

    public PowerSupplyViewModel(
        ITestContext testContext,
        ILocalizationService localizationService,
        IViewModelFactory viewModelFactory,
        IMainWindowDialogService dialogService)
    {
        this.testContext = testContext;
        translationService = localizationService;
        this.dialogService = dialogService;
        ObservableCollection<ComboBoxOption> observableCollection = [
            viewModelFactory.CreateNamedValue(TranslationKey.InstructionSetAuto, CpuLandaraInstructionSet.Auto),
            viewModelFactory.CreateNamedValue(TranslationKey.InstructionSetClassic, CpuLandaraInstructionSet.Sse)
        ];
        InstructionSetComboBoxItems = observableCollection;
        // The checks run in order, so the list is Auto, SSE, then whichever of AVX, AVX2 and
        // AVX-512 are supported.
        if(testContext.GetTestOptions().SupportsAvx())
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue(TranslationKey.InstructionSetAvx, CpuLandaraInstructionSet.Avx));
        if(testContext.GetTestOptions().SupportsAvx2())
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue(TranslationKey.InstructionSetAvx2, CpuLandaraInstructionSet.Avx2));
        if(testContext.GetTestOptions().SupportsAvx512())
            InstructionSetComboBoxItems.Add(viewModelFactory.CreateNamedValue(TranslationKey.InstructionSetAvx512, CpuLandaraInstructionSet.Avx512));
        openSelectGpuWindowCommand = new RelayCommand(OpenSelectGpu);
        translationService.PropertyChanged += TranslationChangedEventHandler;
    }

    public string InstructionSetTitle => translationService[TranslationKey.CpuLandaraInstructionSetTitle];

    public string InstructionSetToolTip => translationService[TranslationKey.CpuLandaraInstructionSetToolTip];

    public string GraphicCardTitle => translationService[TranslationKey.SelectedGraphicCardsTitle];

    public string GraphicCardToolTip => translationService[TranslationKey.SelectedGraphicCardsToolTip];

    public ObservableCollection<ComboBoxOption> InstructionSetComboBoxItems
    {
        get => instructionSetComboBoxItems;
        private set => this.SetProperty(ref instructionSetComboBoxItems, value);
    }

    public ComboBoxOption SelectedInstructionSet
    {
        get => selectedInstructionSet;
        set
        {
            if(!this.SetProperty(ref selectedInstructionSet, value))return;
            // A selection made while no config is assigned is not stored anywhere, and a null
            // selection leaves the config's value unchanged.
            if(config != null && value != null)config.CpuLandaraInstructionSet = (CpuLandaraInstructionSet)value.Value;
        }
    }

    public PowerSupplyConfig Config
    {
        get => config;
        set
        {
            config = value;
            // Config must not be null here, since the lambda reads it and the list is never empty.
            // If the stored set is not offered, for example Avx512 on a CPU without support, the
            // selection becomes null and the config keeps Avx512.
            SelectedInstructionSet =
                InstructionSetComboBoxItems.FirstOrDefault(option => (CpuLandaraInstructionSet)option.Value == config.CpuLandaraInstructionSet);
            DoPropertyChanged(string.Empty);
        }
    }

    public ICommand OpenSelectGpuWindow => openSelectGpuWindowCommand;

    /// <summary>
    /// The GPU selection is offered only when the sensor provider returns more than one entry.
    /// </summary>
    public bool ShouldDisplaySelectGpuWindow => testContext.GetSensorProvider().GetSensors().Count > 1;

    private async void OpenSelectGpu(object parameter)
    {
        // Reads config when the command runs, so Config must be assigned before the command
        // executes.
        await dialogService.ShowSelectionDialogAsync(config.GpuIndexes);
    }

    private void TranslationChangedEventHandler(object sender, PropertyChangedEventArgs e)
    {
        DoPropertyChanged(string.Empty);
    }
}
