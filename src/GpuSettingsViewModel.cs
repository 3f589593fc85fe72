/*
 * Exposes a GPU 3D test configuration to a settings view: localized labels and tooltips, the test
 * mode, a shader complexity picker with values 1 through 8, a usage limit, and a command that
 * opens a GPU selection dialog. Assigning Config refreshes the bindings and selects the matching
 * complexity item. Changing the selection writes its value back into that same config object. When
 * the localizer signals a language change, all properties are raised again so the labels are
 * re-read.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;
using SelneVel.MultiLanguage;

public sealed class GpuSettingsViewModel : NotifyPropertyChangedBase, IGpu3dViewModel, IConfigurable
{
    private readonly IRepositoryFactory repositoryFactory;
    private readonly ILocalizer stringsProvider;
    private readonly IDialogHostController selectGpu3DWindowService;
    private Gpu3dConfig config;
    private ObservableCollection<ISettingItem> shaderComplexityComboBoxItems;
    private ISettingItem selectedShaderComplexity;
    private readonly ICommand openSelectGpuWindowCommand;

    public GpuSettingsViewModel(
        IRepositoryFactory repositoryFactory,
        ILocalizer stringsProvider,
        IViewModelFactory monitoringComboBoxItemFactory,
        IDialogHostController selectGpu3DWindowService)
    {
        this.repositoryFactory = repositoryFactory;
        this.stringsProvider = stringsProvider;
        this.selectGpu3DWindowService = selectGpu3DWindowService;

        shaderComplexityComboBoxItems = new ObservableCollection<ISettingItem>();

        // Creates eight items, each labelled and valued with its number from 1 to 8. The Config
        // setter depends on finding the config's complexity among these values.
        for (int index = 1; index < 9; index++)
        {
            shaderComplexityComboBoxItems.Add(monitoringComboBoxItemFactory.CreateSettingItem(index.ToString(), index));
        }

        openSelectGpuWindowCommand = new RelayCommand(OpenSelectGpu3DWindow);
        stringsProvider.PropertyChanged += StringsProviderOnPropertyChanged;
    }

    public Gpu3dConfig Config
    {
        get => config;
        set
        {
            // Passing string.Empty as an extra property name asks WPF to refresh every binding,
            // since WPF treats an empty name as all properties. This makes Mode, UsageLimit and
            // the labels read from the new config.
            if (!SetReference(ref config, value, new[] { string.Empty }, nameof(Config)))
            {
                return;
            }

            // First throws if no item matches, so the config's ShaderComplexity must be between 1
            // and 8.
            SelectedShaderComplexity = ShaderComplexityComboBoxItems.First(a => (int)a.Value == config.ShaderComplexity);
        }
    }

    public string GraphicCardTitle => stringsProvider[nameof(MultiLingualStrings.Gpu3dGpuSettingLabel)];
    public string GraphicCardToolTip => stringsProvider[nameof(MultiLingualStrings.Gpu3dGpuSettingTooltip)];

    public string ErrorDetectionTitle => stringsProvider[nameof(MultiLingualStrings.Gpu3dErrorDetectionSettingLabel)];
    public string ErrorDetectionToolTip => stringsProvider[nameof(MultiLingualStrings.Gpu3dErrorDetectionSettingTooltip)];
    public string ErrorDetectionEnabled => stringsProvider[nameof(MultiLingualStrings.Enabled)];
    public string ErrorDetectionDisabled => stringsProvider[nameof(MultiLingualStrings.Disabled)];

    public string ShaderComplexityTitle => stringsProvider[nameof(MultiLingualStrings.Gpu3dShaderComplexitySettingLabel)];
    public string ShaderComplexityToolTip => stringsProvider[nameof(MultiLingualStrings.Gpu3dShaderComplexitySettingTooltip)];
    public string UsageLimitLabel => stringsProvider[nameof(MultiLingualStrings.Gpu3dUsageUpperLimitSettingLabel)];
    public string UsageLimitToolTip => stringsProvider[nameof(MultiLingualStrings.Gpu3dUsageUpperLimitSettingTooltip)];

    public Gpu3dMode Mode
    {
        // Without a config, Mode reads as ErrorDetection and UsageLimit as 100. Their setters, by
        // contrast, need a config to be assigned first.
        get => config?.Mode ?? Gpu3dMode.ErrorDetection;
        set
        {
            config.Mode = value;
            RaisePropertyChanged2(nameof(ShaderComplexityComboBoxItems));
        }
    }

    public ObservableCollection<ISettingItem> ShaderComplexityComboBoxItems
    {
        get => shaderComplexityComboBoxItems;
        private set => SetReference(ref shaderComplexityComboBoxItems, value, null, nameof(ShaderComplexityComboBoxItems));
    }

    public ISettingItem SelectedShaderComplexity
    {
        get => selectedShaderComplexity;
        set
        {
            if (!SetReference(ref selectedShaderComplexity, value, null, nameof(SelectedShaderComplexity)))
            {
                return;
            }

            // A selection made before any config exists only changes the picker.
            if (config != null)
            {
                config.ShaderComplexity = (int)selectedShaderComplexity.Value;
            }
        }
    }

    public int UsageLimit
    {
        get => config?.UsageLimit ?? 100;
        set
        {
            config.UsageLimit = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406592362));
        }
    }

    /// <summary>
    /// Queries the log repository on each read and shows the selector only when more than one GPU
    /// is known.
    /// </summary>
    public bool ShouldDisplaySelectGpuWindow => repositoryFactory.GetLogRepository().GetGpus().Count > 1;

    public ICommand OpenSelectGpuWindow => openSelectGpuWindowCommand;

    private async void OpenSelectGpu3DWindow(object obj)
    {
        // The dialog is handed the config's GpuIndexes collection directly.
        await selectGpu3DWindowService.SelectGpusAsync(config.GpuIndexes);
    }

    private void StringsProviderOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty name refreshes every property, so all localized strings are read again after a
        // language change.
        RaisePropertyChanged2(string.Empty);
    }
}
