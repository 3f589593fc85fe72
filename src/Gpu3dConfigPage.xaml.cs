/*
 * Backs the 3D GPU test configuration page by exposing a Gpu3dConfig's mode, shader complexity and
 * usage limit for binding, along with localized labels. Shader complexity is picked from a fixed
 * list of items valued 1 to 8. Assigning Config selects the matching item, and choosing an item
 * writes its value back into the config. A language change refreshes every property, and a command
 * opens a GPU selection dialog for the config's GPU indexes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;

public sealed class GpuTestViewModel : ViewModelBase, Gpu3dTestViewModel, IConfigurable, INotifyPropertyChanged
{
    private readonly ITestContext _gpuService;
    private readonly ILocalizationService _languageService;
    private readonly IMainWindowDialogService _windowService;
    private Gpu3dConfig? _config;
    private ObservableCollection<IKeyValueItem> _shaderComplexityComboBoxItems;
    private IKeyValueItem? _selectedShaderComplexity;
    private readonly ICommand _openSelectGpuWindowCommand;

    public GpuTestViewModel(ITestContext gpuService, ILocalizationService languageService,
        IViewModelFactory viewModelFactory, IMainWindowDialogService windowService)
    {
        _gpuService = gpuService;
        _languageService = languageService;
        _windowService = windowService;

        _shaderComplexityComboBoxItems = new ObservableCollection<IKeyValueItem>();
        // Creates eight items with keys "1" to "8" and values 1 to 8.
        for (var i = 1; i < 9; i++)
            _shaderComplexityComboBoxItems.Add(viewModelFactory.CreateSetting(i.ToString(), i));

        _openSelectGpuWindowCommand = new RelayCommand(OnOpenSelectGpuWindow);
        _languageService.PropertyChanged += LanguageService_OnPropertyChanged;
    }

    public Gpu3dConfig? Config
    {
        get => _config;
        set
        {
            // The empty name refreshes all bindings for the new config. The selection is synced
            // only when the reference actually changed and is not null, and First throws if the
            // config holds a complexity outside 1 to 8.
            if (SetProperty(ref _config, value, new[] { string.Empty }) && _config != null)
                SelectedShaderComplexity = ShaderComplexityComboBoxItems.First(item => (int)item.Value == _config!.ShaderComplexity);
        }
    }

    public string GraphicCardTitle => _languageService[Strings.Page_OpenCL_GraphicCard];
    public string GraphicCardToolTip => _languageService[Strings.Page_OpenCL_GraphicCard_ToolTip];
    public string ErrorDetectionTitle => _languageService[Strings.Page_OpenCL_Error_Detection];
    public string ErrorDetectionToolTip => _languageService[Strings.Page_OpenCL_Error_Detection_Tool_Tip];
    public string ErrorDetectionEnabled => _languageService[Strings.Page_OpenCL_Error_Detection_Enabled];
    public string ErrorDetectionDisabled => _languageService[Strings.Page_OpenCL_Error_Detection_Disabled];
    public string ShaderComplexityTitle => _languageService[Strings.Page_OpenCL_ShaderComplexity];
    public string ShaderComplexityToolTip => _languageService[Strings.Page_OpenCL_ShaderComplexity_ToolTip];
    public string UsageLimitLabel => _languageService[Strings.Page_Stress_CPU_UsageLimit];
    public string UsageLimitToolTip => _languageService[Strings.Page_Stress_CPU_UsageLimitToolTip];

    public Gpu3dMode Mode
    {
        // Without a config this reports ErrorDetection, while the setter writes directly into the
        // config.
        get => _config?.Mode ?? Gpu3dMode.ErrorDetection;
        set { _config!.Mode = value; OnPropertyChanged(); }
    }

    public ObservableCollection<IKeyValueItem> ShaderComplexityComboBoxItems
    {
        get => _shaderComplexityComboBoxItems;
        private set => SetProperty(ref _shaderComplexityComboBoxItems, value);
    }

    public IKeyValueItem? SelectedShaderComplexity
    {
        get => _selectedShaderComplexity;
        set
        {
            if (!SetProperty(ref _selectedShaderComplexity, value)) return;
            // This line runs only when the selection really changed, and the cast expects the
            // item's Value to be a boxed int, like the items built in the constructor.
            if (_config != null) _config.ShaderComplexity = (int)_selectedShaderComplexity!.Value;
        }
    }

    public int UsageLimit
    {
        // Reports 100 when no config has been assigned.
        get => _config?.UsageLimit ?? 100;
        set { _config!.UsageLimit = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// The selection window is offered only when the sensor provider reports more than one GPU.
    /// </summary>
    public bool ShouldDisplaySelectGpuWindow => _gpuService.GetSensorProvider().GetGpus().Count > 1;

    public ICommand OpenSelectGpuWindow => _openSelectGpuWindowCommand;

    /// <summary>
    /// The handler is async void because it serves as a command callback, and it passes the
    /// config's GpuIndexes collection to the dialog.
    /// </summary>
    private async void OnOpenSelectGpuWindow(object? obj)
    {
        await _windowService.ShowSelectionDialogAsync(_config!.GpuIndexes);
    }

    private void LanguageService_OnPropertyChanged(object? sender, PropertyChangedEventArgs e) => OnPropertyChanged(string.Empty);
}
