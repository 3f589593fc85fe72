/*
 * Exposes a CpuLinpackConfig to WPF bindings: Version, Threads and MemoryMb read and write
 * straight through to the config object, and every label and tooltip is looked up in the
 * localization service on each read. When the language changes, the service's PropertyChanged
 * handler raises a notification with an empty name, so bound text is read again in the new
 * language.
 */
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;
using GarteVio.Interfaces.Translation;
using System.ComponentModel;

public sealed class LinpackConfigViewModel : ViewModelBase, INotifyPropertyChanged, ICpuLinpackViewModel, IConfigurable
{
    private CpuLinpackConfig config;
    private readonly ILocalizationService translationManager;

    public LinpackConfigViewModel(ILocalizationService translationManager)
    {
        this.translationManager = translationManager;
        this.translationManager.PropertyChanged += TranslationManager_PropertyChanged;
    }

    public string VersionTitle => translationManager[TranslationConstants.LinpackVersionTitle];
    public string VersionToolTip => translationManager[TranslationConstants.LinpackVersionToolTip];

    public string VersionAmd64Label => translationManager[TranslationConstants.LinpackVersionAmd64Label];
    public string VersionAmd64ToolTip => translationManager[TranslationConstants.LinpackVersionAmd64ToolTip];

    public string VersionV2012Label => translationManager[TranslationConstants.LinpackVersionV2012Label];
    public string VersionV2012ToolTip => translationManager[TranslationConstants.LinpackVersionV2012ToolTip];

    public string VersionV2019Label => translationManager[TranslationConstants.LinpackVersionV2019Label];
    public string VersionV2019ToolTip => translationManager[TranslationConstants.LinpackVersionV2019ToolTip];

    public string VersionV2021Label => translationManager[TranslationConstants.LinpackVersionV2021Label];
    public string VersionV2021ToolTip => translationManager[TranslationConstants.LinpackVersionV2021ToolTip];

    public string ThreadsTitle => translationManager[TranslationConstants.ThreadsTitle];
    public string ThreadsToolTip => translationManager[TranslationConstants.LinpackThreadsToolTip];

    public string ThreadsPhysicalOnlyLabel => translationManager[TranslationConstants.LinpackThreadsPhysicalOnlyLabel];
    public string ThreadsPhysicalOnlyToolTip => translationManager[TranslationConstants.LinpackThreadsPhysicalOnlyToolTip];

    public string ThreadsPhysicalAndVirtualLabel => translationManager[TranslationConstants.LinpackThreadsPhysicalAndVirtualLabel];
    public string ThreadsPhysicalAndVirtualToolTip => translationManager[TranslationConstants.LinpackThreadsPhysicalAndVirtualToolTip];

    public string MemoryTitle => translationManager[TranslationConstants.MemoryGpuUnrealTitle];
    public string MemoryToolTip => translationManager[TranslationConstants.MemoryGpuUnrealToolTip];

    public CpuLinpackConfig Config
    {
        get => config;
        // The single empty name handed to SetReferenceField is the INotifyPropertyChanged
        // convention for all properties, so swapping the config also refreshes Version, Threads
        // and MemoryMb, which read from it.
        set => SetReferenceField(ref config, value, new[] { string.Empty });
    }

    #region Bound controls

    public CpuLinpackVersion Version
    {
        // Until a config is assigned the control shows v2019; the setters in this region write
        // into config without a null check, so Config must be set before any bound control is
        // changed.
        get => config?.Version ?? CpuLinpackVersion.v2019;
        set
        {
            config.Version = value;
            OnPropertyChanged();
        }
    }

    public CpuLinpackThreads Threads
    {
        get => config?.Threads ?? CpuLinpackThreads.PhysicalAndVirtual;
        set
        {
            config.Threads = value;
            OnPropertyChanged();
        }
    }

    public string MemoryMb
    {
        // With a null config the whole ?. chain yields null and the box shows 512; otherwise it
        // shows the stored Memory value as text.
        get => config?.Memory.ToString() ?? "512";
        set
        {
            // Text that int.TryParse rejects, such as 12a, leaves Memory unchanged and raises no
            // notification; 1024 is stored as 1024.
            if (!int.TryParse(value, out var result))
            {
                return;
            }

            config.Memory = result;
            OnPropertyChanged();
        }
    }

    private void TranslationManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);
    }

    #endregion
}
