/*
 * Backs the VRAM test settings, which are a graphics card picker and a memory amount given either
 * in MiB or as a percent of the chosen card's memory. The constructor fills the picker from the
 * GPUs in the log repository. Setting Config then selects the card at the config's GpuIndex.
 * Choosing a card writes its position in that GPU list back to GpuIndex. Once a card is selected,
 * setting either memory value recomputes the other from the card's total memory. All labels come
 * from the localizer and refresh together on a language change.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Data.Tests.Vram;
using GarteVio.Interfaces.Models.Tests.Vram;
using GarteVio.Providers.Localization;

public sealed class GraphicCardViewModel : NotifyPropertyChangedBase, IVramViewModel, IConfigurable
{
    private readonly IRepositoryFactory _hardwareConfigViewModel;
    private readonly ILocalizer _localizationProvider;
    /// <summary>
    /// Created in the constructor and replaced whenever Config is set; all memory and unit
    /// accessors read and write through it.
    /// </summary>
    private VramConfig? _vramConfig;
    private ObservableCollection<ISettingItem> _graphicCards;
    private ISettingItem? _selectedGraphicCard;
        
    public GraphicCardViewModel(IRepositoryFactory hardwareConfigViewModel, ILocalizer localizationProvider, IViewModelFactory viewModelProvider)
    {
        _hardwareConfigViewModel = hardwareConfigViewModel;
        _localizationProvider = localizationProvider;
        _vramConfig = new VramConfig();
        GraphicCardComboBoxItems = new ObservableCollection<ISettingItem>();
        foreach (var card in _hardwareConfigViewModel.GetLogRepository().GetGpus())
        {
            // Each item's label is the adapter's Description and its value is the adapter itself,
            // which SelectedGraphicCard later casts back to AdapterInfoBase.
            GraphicCardComboBoxItems.Add(viewModelProvider.CreateSettingItem(card.Description, card));
        }
            
        _localizationProvider.PropertyChanged += LocalizationProvider_PropertyChanged;
    }
        
    /// <inheritdoc />
    public string GraphicCardTitle => _localizationProvider[LocalizationIds.VramTest_GraphicCard];
        
    /// <inheritdoc />
    public string GraphicCardToolTip => _localizationProvider[LocalizationIds.VramTest_GraphicCard_Tooltip];
        
    /// <inheritdoc />
    public string MemoryTitle => _localizationProvider[LocalizationIds.VramTest_Memory];
        
    /// <inheritdoc />
    public string MemoryToolTip => _localizationProvider[LocalizationIds.VramTest_Memory_Tooltip];
        
    /// <inheritdoc />
    public string MemoryPercentLabel => _localizationProvider[LocalizationIds.VramTest_Memory_Percent];
        
    /// <inheritdoc />
    public string MemoryPercentToolTip => _localizationProvider[LocalizationIds.VramTest_Memory_Percent_Tooltip];
        
    /// <inheritdoc />
    public string MemoryMbLabel => _localizationProvider[LocalizationIds.VramTest_Memory_Mib];

    /// <inheritdoc />
    public string MemoryMbToolTip => _localizationProvider[LocalizationIds.VramTest_Memory_Mib_Tooltip];
        
    /// <inheritdoc />
    public ObservableCollection<ISettingItem> GraphicCardComboBoxItems
    {
        get => _graphicCards;
        private set => SetReference(ref _graphicCards, value, null, nameof(GraphicCardComboBoxItems));
    }
        
    /// <inheritdoc />
    public ISettingItem? SelectedGraphicCard
    {
        get => _selectedGraphicCard;
        set
        {
            if (SetReference(ref _selectedGraphicCard, value, null, nameof(SelectedGraphicCard)))
            {
                if (_vramConfig != null)
                {
                    // GpuIndex is the adapter's position in the repository's GPU list found
                    // through IndexOf, matching the item order built in the constructor; an
                    // adapter not in the list gives -1.
                    _vramConfig.GpuIndex = 
                        _hardwareConfigViewModel.GetLogRepository().GetGpus().IndexOf((AdapterInfoBase)SelectedGraphicCard!.Value);
                }
            }
        }
    }
        
    /// <inheritdoc />
    public string MemoryMb
    {
        get
        {
            if (_vramConfig != null)
            {
                return _vramConfig.MemoryInMiB.ToString();
            }

            return string.Empty;
        }
        set
        {
            // int.Parse throws on text that is not a whole number, before anything is stored.
            _vramConfig.MemoryInMiB = int.Parse(value);
            // The percentage is only derived when a card is selected.
            if (_selectedGraphicCard == null)
            {
                return;
            }

            var graphicCard = (AdapterInfoBase)_selectedGraphicCard.Value;
            // Example: 4096 MiB on an 8192 MiB card gives 4096 * 100 / 8192 = 50. With 512 MiB,
            // integer division gives 6, which the check below raises to 10.
            var percentage = _vramConfig.MemoryInMiB * 100 / graphicCard.GetTotalMemoryMiB();
            if (percentage < 10)
            {
                percentage = 10;
            }

            if (percentage > 95)
            {
                percentage = 95;
            }

            // Only the percent is clamped to 10 through 95; the MiB value stays exactly as
            // entered.
            _vramConfig.MemoryInPercent = percentage;
            RaisePropertyChanged2(nameof(MemoryPercent));
            RaisePropertyChanged2(nameof(MemoryMb));
        }
    }
        
    /// <inheritdoc />
    public bool IsMemoryInMiB
    {
        get => _vramConfig.MemoryMemUnit == VramMemUnit.MiB;
        set
        {
            // Going through MemUnit lets its setter raise IsMemoryInMiB, and MemUnit is raised
            // here, so both bindings update.
            MemUnit = value ? VramMemUnit.MiB : VramMemUnit.Percent;
            RaisePropertyChanged2(nameof(MemUnit));
        }
    }

    /// <inheritdoc />
    public VramMemUnit MemUnit 
    {
        get => _vramConfig?.MemoryMemUnit ?? VramMemUnit.Percent;
        set
        {
            // An unchanged unit returns early, so no notification is raised.
            if (_vramConfig.MemoryMemUnit == value)
            {
                return;
            }

            _vramConfig.MemoryMemUnit = value;
            RaisePropertyChanged2(nameof(IsMemoryInMiB));
        }
    }

    /// <inheritdoc />
    public int MemoryPercent
    {
        get
        {
            if (_vramConfig == null)
            {
                // 90 is reported only while there is no config.
                return 90;
            }
            return _vramConfig.MemoryInPercent;
        }
        set
        {
            _vramConfig.MemoryInPercent = value;
            if (_selectedGraphicCard == null)
            {
                return;
            }

            var graphicCard = (AdapterInfoBase)_selectedGraphicCard.Value;
            // Example: 75 percent of an 8192 MiB card is 8192 * 75 / 100 = 6144 MiB; unlike the
            // MiB setter, this path stores the percent unclamped.
            var memoryInMib = graphicCard.GetTotalMemoryMiB() * value / 100;
            _vramConfig.MemoryInMiB = memoryInMib;
            RaisePropertyChanged2(nameof(MemoryPercent));
            RaisePropertyChanged2(nameof(MemoryMb));
        }
    }
        
    /// <inheritdoc />
    public VramConfig? Config
    {
        get => _vramConfig;
        set
        {
            _vramConfig = value!;
            // An index at or past the number of GPUs is reset to 0, so the item lookup below stays
            // in range.
            if (_vramConfig.GpuIndex >= _hardwareConfigViewModel.GetLogRepository().GetGpus().Count)
            {
                _vramConfig.GpuIndex = 0;
            }
            
            // With no cards there is nothing to select, and no change notification is raised
            // either.
            if (GraphicCardComboBoxItems.Count == 0)
            {
                return;
            }
            
            SelectedGraphicCard = GraphicCardComboBoxItems[_vramConfig.GpuIndex];
            // An empty name refreshes every bound property, so both memory values and the unit
            // show the new config.
            RaisePropertyChanged2(string.Empty);
        }
    }

    /// <summary>
    /// Every label reads the localizer on each get, so one all-properties change updates them all.
    /// </summary>
    private void LocalizationProvider_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
