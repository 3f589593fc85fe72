/*
 * A WPF view model that exposes a GpuUnrealConfig object to data binding. Most numeric properties
 * read and write the config directly, and each change raises notifications for both the number and
 * a paired display string that joins the number to a localized unit. The intensity increase
 * interval is the exception: it is held locally as a count plus a minutes-or-seconds flag and
 * turned into the config's TimeSpan whenever either part changes. Assigning Config reverses that
 * conversion and selects the matching steady intensity item, so Config should be set before the
 * interval properties are used. Localization changes refresh every bound label.
 */
#region using

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Interfaces.Models.Tests.GpuUnreal;

#endregion

public sealed class GpuUnrealConfigViewModel : ViewModelBase, IGpuUnrealViewModel, IConfigurable, global::System.ComponentModel.INotifyPropertyChanged
{
    private readonly IRepositoryFactory _repositoryFactory;
    private readonly ILocalizer _localizationProvider;
    private readonly IDialogHostController _dialogService;
    private readonly IStateStore _stateStore;
    /// <summary>
    /// Filled once in the constructor. Each item's Value must be a GpuUnrealSteadyIntensityType,
    /// because the Config and SelectedSteadyIntensityType setters cast it back to that enum.
    /// </summary>
    private ObservableCollection<IInstructionSetItem> steadyIntensityTypeComboBoxItems;
    private GpuUnrealConfig config;
    /// <summary>
    /// These two fields hold the interval as the user sees it.
    /// SetVariableIntensityIncreaseIntervalDefaults writes them from the config's TimeSpan, and the
    /// matching property setters write them back.
    /// </summary>
    private int _variableIntensityIncreaseInterval;
    private IInstructionSetItem steadyIntensityTypeSelectedItem;
    private bool _isVariableIntensityIncreaseIntervalInMinutes;

    public GpuUnrealConfigViewModel(IRepositoryFactory repositoryFactory, ILocalizer localizationProvider, IDialogHostController dialogService, IViewModelFactory viewModelFactory, IStateStore stateStore)
    {
        _repositoryFactory = repositoryFactory;
        _localizationProvider = localizationProvider;
        _dialogService = dialogService;
        _stateStore = stateStore;
        // The first argument of each item is the display key and the second is the enum value. All
        // four GpuUnrealSteadyIntensityType members offered here have their own item, which the
        // Config setter needs in order to find a match.
        ObservableCollection<IInstructionSetItem> steadyIntensityTypeComboBoxItems1 = new ObservableCollection<IInstructionSetItem>();
        ((System.Collections.ObjectModel.Collection<IInstructionSetItem>)steadyIntensityTypeComboBoxItems1).Add(viewModelFactory.CreateInstructionSetItem("Light", GpuUnrealSteadyIntensityType.Light));
        ((System.Collections.ObjectModel.Collection<IInstructionSetItem>)steadyIntensityTypeComboBoxItems1).Add(viewModelFactory.CreateInstructionSetItem("Heavy", GpuUnrealSteadyIntensityType.Heavy));
        ((System.Collections.ObjectModel.Collection<IInstructionSetItem>)steadyIntensityTypeComboBoxItems1).Add(viewModelFactory.CreateInstructionSetItem("Extreme", GpuUnrealSteadyIntensityType.Extreme));
        ((System.Collections.ObjectModel.Collection<IInstructionSetItem>)steadyIntensityTypeComboBoxItems1).Add(viewModelFactory.CreateInstructionSetItem("Custom", GpuUnrealSteadyIntensityType.Custom));
        this.SteadyIntensityTypeComboBoxItems = steadyIntensityTypeComboBoxItems1;
        this.OpenSelectGpuWindow = (ICommand)new RelayCommand(new System.Action<object>(this.OnOpenSelectGpuWindow));
        ((global::System.ComponentModel.INotifyPropertyChanged)this._localizationProvider).PropertyChanged += new global::System.ComponentModel.PropertyChangedEventHandler(this.LocalizationProvider_OnPropertyChanged);
    }

    /// <summary>
    /// True only while the licence is valid.
    /// </summary>
    public bool HasLicense => this._stateStore.GetState().IsValid;

    public GpuUnrealConfig Config
    {
        get => this.config;
        set
        {
            // If SetReference reports that the config did not change, the interval fields and the
            // selected item are left as they are.
            if (!this.SetReference<GpuUnrealConfig>(ref this.config, value, new string[1]
            {
        string.Empty
            }, "Config"))
                return;
            // This step dereferences the new config, so the value assigned to Config must not be
            // null.
            this.SetVariableIntensityIncreaseIntervalDefaults();
            // This picks the item whose Value equals the config's SteadyIntensityType. Going
            // through the property setter writes that same type back into the config and refreshes
            // the visibility that depends on it.
            this.SelectedSteadyIntensityType = this.SteadyIntensityTypeComboBoxItems.FirstOrDefault<IInstructionSetItem>(a => (GpuUnrealSteadyIntensityType)a.Value == this.config.SteadyIntensityType);
        }
    }

    /// <summary>
    /// Each label is looked up in the localizer every time it is read. That is why one refresh with
    /// an empty name after a language change is enough to update all of them.
    /// </summary>
    public string GraphicCardTitle => this._localizationProvider["arg_device_index_long"];

    public string GraphicCardToolTip => this._localizationProvider["arg_device_index_short"];

    public string TestTypeTitle => this._localizationProvider["type"];

    public string TestTypeToolTip => this._localizationProvider["arg_gpu_opengl_use_variable_short"];

    public string TestTypeSteady => this._localizationProvider["steady"];

    public string TestTypeSteadyToolTip => this._localizationProvider["arg_gpu_opengl_steady_intensity_short"];

    public string TestTypeVariable => this._localizationProvider["variable"];

    public string TestTypeVariableToolTip => this._localizationProvider["arg_variable_note"];

    public string TestTypeSwitch => this._localizationProvider["switch"];

    public string TestTypeSwitchToolTip => this._localizationProvider["arg_switch_note"];

    public string SteadyIntensityIntensityTitle => this._localizationProvider["watt"];

    public string SteadyIntensityCustomTitle => this._localizationProvider["custom"];

    public string SteadyIntensityCustomTooltip => this._localizationProvider["custom_tooltip"];

    public string VariableIntensityIntensityTitle => this._localizationProvider["initial_watt"];

    public string VariableIntensityIntensityToolTip => this._localizationProvider["variable_intensity_min_intensity_short"];

    public string VariableIntensityIntensityTo => this._localizationProvider["maximum_watt"];

    public string VariableIntensityIntensityIncreaseTitle => this._localizationProvider["watt_increase"];

    public string VariableIntensityIntensityIncreaseToolTip => this._localizationProvider["variable_intensity_max_intensity_short"];

    public string VariableIntensityIntensityIncreaseEvery => this._localizationProvider["increase_every"];

    public string VariableIntensityIntensityIncreaseSeconds => this._localizationProvider["Seconds"];

    public string SwitchIntensityFirstIntensityTitle => this._localizationProvider["first_intensity"];

    public string SwitchIntensityFirstIntensityToolTip => this._localizationProvider["switch_first_intensity_short"];

    public string SwitchIntensitySecondIntensityTitle => this._localizationProvider["second_intensity"];

    public string SwitchIntensitySecondIntensityToolTip => this._localizationProvider["switch_second_intensity_short"];

    public string SwitchIntensitySwitchEveryTitle => this._localizationProvider["switch_every"];

    public string SwitchIntensitySwitchEveryToolTip => this._localizationProvider["switch_every_short"];

    public string SwitchIntensitySwitchEveryMilliseconds => this._localizationProvider["Milliseconds"];

    public string MinutesLabel => this._localizationProvider["label_minutes"];

    public string SecondsLabel => this._localizationProvider["label_seconds"];

    /// <summary>
    /// The number and the unit are joined with no space between them. For example, 150 is shown as
    /// "150" followed directly by the localized watt text.
    /// </summary>
    private string GetIntensityStr(int intensity) => intensity + "" + this._localizationProvider["watt"];

    private string GetMillisStr(int millis) => millis + "" + this._localizationProvider["Milliseconds"];

    /// <summary>
    /// Getter and setter follow the pattern used by the other pass-through properties. With no
    /// config the getter returns 0 and the setter does nothing. Otherwise the value is stored in
    /// the config and both the number and its display string are announced, because the string is
    /// computed on each read and is not stored.
    /// </summary>
    public int SteadyIntensity
    {
        get => this.config?.SteadyLoad ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.SteadyLoad = value;
            this.OnPropertyChanged("SteadyIntensity");
            this.OnPropertyChanged("SteadyIntensityStr");
        }
    }

    public string SteadyIntensityStr => this.GetIntensityStr(this.SteadyIntensity);

    public int VariableMinIntensity
    {
        get => this.config?.VariableMinIntensity ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.VariableMinIntensity = value;
            this.OnPropertyChanged("VariableMinIntensity");
            this.OnPropertyChanged("VariableMinIntensityStr");
        }
    }

    public string VariableMinIntensityStr => this.GetIntensityStr(this.VariableMinIntensity);

    public int VariableMaxIntensity
    {
        get => this.config?.VariableMaxIntensity ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.VariableMaxIntensity = value;
            this.OnPropertyChanged("VariableMaxIntensity");
            this.OnPropertyChanged("VariableMaxIntensityStr");
        }
    }

    public string VariableMaxIntensityStr => this.GetIntensityStr(this.VariableMaxIntensity);

    public int VariableIntensityIncreaseStep
    {
        get => this.config?.VariableIntensityIncreaseStep ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.VariableIntensityIncreaseStep = value;
            this.OnPropertyChanged("VariableIntensityIncreaseStep");
            this.OnPropertyChanged("VariableIntensityIncreaseStepStr");
        }
    }

    public string VariableIntensityIncreaseStepStr => this.GetIntensityStr(this.VariableIntensityIncreaseStep);

    /// <summary>
    /// The conversion runs even when SetProperty finds the value unchanged. It dereferences config,
    /// so setting this before Config is assigned throws.
    /// </summary>
    public int VariableIntensityIncreaseInterval
    {
        get => this._variableIntensityIncreaseInterval;
        set
        {
            this.SetProperty<int>(ref this._variableIntensityIncreaseInterval, value, null, "VariableIntensityIncreaseInterval");
            this.SetVariableIntensityIncreaseIntervalTimeSpan();
        }
    }

    /// <summary>
    /// Changing the unit keeps the number and reinterprets it. For example, 5 in seconds becomes
    /// five minutes when the flag is switched on.
    /// </summary>
    public bool IsVariableIntensityIncreaseIntervalInMinutes
    {
        get => this._isVariableIntensityIncreaseIntervalInMinutes;
        set
        {
            this.SetProperty<bool>(ref this._isVariableIntensityIncreaseIntervalInMinutes, value, null, "IsVariableIntensityIncreaseIntervalInMinutes");
            this.SetVariableIntensityIncreaseIntervalTimeSpan();
        }
    }

    private void SetVariableIntensityIncreaseIntervalTimeSpan()
    {
        // With the flag on, 5 gives a TimeSpan of 00:05:00. With the flag off, 5 gives 00:00:05.
        this.config.VariableIntensityIncreaseIntervalTimeSpan = this._isVariableIntensityIncreaseIntervalInMinutes ? new TimeSpan(0, this.VariableIntensityIncreaseInterval, 0) : new TimeSpan(0, 0, this.VariableIntensityIncreaseInterval);
    }

    private void SetVariableIntensityIncreaseIntervalDefaults()
    {
        // Whole minutes are shown in minutes and anything else in seconds. 120 s gives minutes and
        // 2; 90 s gives seconds and 90; a zero span counts as whole minutes and shows 0 minutes.
        // Fractions of a second are dropped by the int cast.
        this._isVariableIntensityIncreaseIntervalInMinutes = (int)this.config.VariableIntensityIncreaseIntervalTimeSpan.TotalSeconds % 60 == 0;
        // The fields are assigned directly rather than through the properties. Each property
        // setter converts back into the config at once, and it would do so while the other field
        // still held its old value.
        if (_isVariableIntensityIncreaseIntervalInMinutes)
            this._variableIntensityIncreaseInterval = (int)this.config.VariableIntensityIncreaseIntervalTimeSpan.TotalMinutes;
        else
            this._variableIntensityIncreaseInterval = (int)this.config.VariableIntensityIncreaseIntervalTimeSpan.TotalSeconds;
        // These notifications are raised by hand because the direct field writes above do not
        // raise any.
        this.OnPropertyChanged("IsVariableIntensityIncreaseIntervalInMinutes");
        this.OnPropertyChanged("VariableIntensityIncreaseInterval");
    }

    public int SwitchIntensityFirstIntensity
    {
        get => this.config?.SwitchFirstIntensity ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.SwitchFirstIntensity = value;
            this.OnPropertyChanged("SwitchIntensityFirstIntensity");
            this.OnPropertyChanged("SwitchIntensityFirstIntensityStr");
        }
    }


    public string SwitchIntensityFirstIntensityStr => this.GetIntensityStr(this.SwitchIntensityFirstIntensity);

    public int SwitchIntensitySecondIntensity
    {
        get => this.config?.SwitchSecondIntensity ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.SwitchSecondIntensity = value;
            this.OnPropertyChanged("SwitchIntensitySecondIntensity");
            this.OnPropertyChanged("SwitchIntensitySecondIntensityStr");
        }
    }

    public string SwitchIntensitySecondIntensityStr => this.GetIntensityStr(this.SwitchIntensitySecondIntensity);
    public int SwitchIntensityInterval
    {
        get => this.config?.SwitchInterval ?? 0;
        set
        {
            if (this.config == null)
                return;
            this.config.SwitchInterval = value;
            this.OnPropertyChanged("SwitchIntensityInterval");
            this.OnPropertyChanged("SwitchIntensityIntervalStr");
        }
    }


    /// <summary>
    /// Switch intervals are shown in milliseconds, unlike the variable increase interval, which
    /// uses minutes or seconds.
    /// </summary>
    public string SwitchIntensityIntervalStr => this.GetMillisStr(this.SwitchIntensityInterval);

    public IInstructionSetItem SelectedSteadyIntensityType
    {
        get => this.steadyIntensityTypeSelectedItem;
        set
        {
            // A changed selection is cast to the steady type and stored in the config when a
            // config exists. The custom intensity field and the wattage are then refreshed,
            // because the Custom type controls whether that field is shown.
            if (!this.SetReference<IInstructionSetItem>(ref this.steadyIntensityTypeSelectedItem, value, null, "SelectedSteadyIntensityType"))
                return;
            if (this.config != null)
                this.config.SteadyIntensityType = (GpuUnrealSteadyIntensityType)value.Value;
            this.OnPropertyChanged("IsSteadyIntensityVisible");
            this.OnPropertyChanged("SteadyIntensity");
            this.OnPropertyChanged("SteadyIntensityStr");
        }
    }

    public ObservableCollection<IInstructionSetItem> SteadyIntensityTypeComboBoxItems
    {
        get => this.steadyIntensityTypeComboBoxItems;
        // Only the constructor sets this property. Setting it also announces SteadyIntensity and
        // SteadyIntensityStr.
        private set => this.SetReference<ObservableCollection<IInstructionSetItem>>(ref this.steadyIntensityTypeComboBoxItems, value, new string[2]
        {
    "SteadyIntensity",
    "SteadyIntensityStr"
        }, nameof(SteadyIntensityTypeComboBoxItems));
    }

    public GpuUnrealIntensityType IntensityType
    {
        // With no config the getter reports Steady. The setter still raises its notifications when
        // config is null, unlike the numeric setters, which return early.
        get => this.config?.IntensityType ?? GpuUnrealIntensityType.Steady;
        set
        {
            if (this.config != null)
                this.config.IntensityType = value;
            this.OnPropertyChanged("IntensityType");
            this.OnPropertyChanged("IsSteadyIntensityVisible");
            this.OnPropertyChanged("IsVariableIntensityVisible");
            this.OnPropertyChanged("SteadyIntensity");
            this.OnPropertyChanged("SteadyIntensityStr");
        }
    }

    /// <summary>
    /// This is visible only when the test type is Steady and the steady type is Custom. With no
    /// config, the null-conditional comparison is false, so the &amp;&amp; never reads config a
    /// second time and the result is Collapsed.
    /// </summary>
    public Visibility IsSteadyIntensityVisible => this.config?.IntensityType == GpuUnrealIntensityType.Steady && this.config.SteadyIntensityType == GpuUnrealSteadyIntensityType.Custom ? Visibility.Visible : Visibility.Collapsed;

    public Visibility IsVariableIntensityVisible => this.config?.IntensityType == GpuUnrealIntensityType.Variable ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// The repository is queried each time this is read. GPU selection is offered only when more
    /// than one GPU is listed.
    /// </summary>
    public bool ShouldDisplaySelectGpuWindow => this._repositoryFactory.GetLogRepository().GetGpus().Count > 1;

    public ICommand OpenSelectGpuWindow { get; }

    private async void OnOpenSelectGpuWindow(object obj)
    {
        // The config's GPU index collection is passed to the dialog service. This handler reads
        // config, so it needs Config to be set before the command runs.
        await this._dialogService.SelectGpusAsync(this.config.GpuIndexes);
    }

    private void LocalizationProvider_OnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
    {
        // WPF treats an empty property name as a change to every property, so all localized labels
        // and display strings are read again.
        this.OnPropertyChanged(string.Empty);
    }
}
