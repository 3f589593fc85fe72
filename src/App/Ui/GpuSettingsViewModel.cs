/*
 * Exposes a GpuConfig to a WPF view. The adapter list comes from DxAdapterSysInfo, and the
 * selected index picks the GraphicsCardInfo whose total video memory is the base for the
 * MiB/percent conversions. _MGraphicCardInfo is set only in the SelectedGraphicCardId setter, so
 * that setter must run before MemoryMb or MemoryPercent is written; the constructor and Config
 * both do so. Culture changes only re-raise every property, since labels are read from the
 * localizer on each get.
 */
namespace App.Ui
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// View Model for GpuSettingsView
    /// </summary>
    public sealed class GpuSettingsViewModel : IGpuConfigurationStore, INavigable, INotifyPropertyChanged
    {
        private readonly SystemContext _MSystemContext;
        private readonly ILocalizer _MLocalizer;
        private readonly AppServices _MServices;

        /// <summary>
        /// This is the card for the current GpuIndex. It is refreshed by every
        /// SelectedGraphicCardId assignment, even when the index is unchanged.
        /// </summary>
        private GraphicsCardInfo _MGraphicCardInfo;
        private GpuConfig _MGpuConfig;
        private List<string> _MGraphicCardList;
        
        [MethodLogAspect]
        public GpuSettingsViewModel(SystemContext systemContext, AppServices services, ILocalizer localizer)
        {
            _MSystemContext = systemContext;
            _MServices = services;
            _MLocalizer = localizer;

            _MGpuConfig = new GpuConfig();
            // Primes _MGraphicCardInfo for the default index. The setter then returns early
            // because the index is unchanged.
            SelectedGraphicCardId = _MGpuConfig.GpuIndex;

            GraphicCardList = new List<string>();
            // Descriptions are listed in collection order, so a list position equals the GpuIndex
            // for that card.
            foreach (var cardInfo in _MSystemContext.DxAdapterSysInfo.GetGraphicsCardInfoCollection())
            {
                GraphicCardList.Add(cardInfo.Description);
            }
            _MLocalizer.PropertyChanged += OnCultureChanged;
        }

        #region Labels

        public string GraphicCardLabel => _MLocalizer["ContentGraphicCardText"];

        public string MemoryPercentSwitchLabel => _MLocalizer["ContentMemoryPercentSwitchText"];

        public string MemoryMbSwitchLabel => _MLocalizer["ContentMemoryMbSwitchText"];

        public string MemoryPercentLabel => _MLocalizer["ContentMemorySizeInPercentText"];

        public string MemoryPercentToolTip => _MLocalizer["ContentMemoryPercentDescriptionText"];

        public string MemoryMbLabel => _MLocalizer["ContentMemorySizeInMbText"];

        public string MemoryMbToolTip => _MLocalizer["ContentMemoryMbDescriptionText"];
        #endregion

        public List<string> GraphicCardList
        {
            get { return _MGraphicCardList; }
            set { _MGraphicCardList = value; }
        }

        public GpuConfig Config
        {
            get { return _MGpuConfig; }
            set
            {
                _MGpuConfig = value;
                // A stored index past the current adapter count is reset to 0; for example, index
                // 3 with two adapters becomes 0.
                if (_MGpuConfig.GpuIndex >= _MSystemContext.DxAdapterSysInfo.GetGraphicsCardInfoCollection().Count)
                {
                    _MGpuConfig.GpuIndex = 0;
                }
                // Refreshes _MGraphicCardInfo for the new index. No memory recomputation happens
                // here, because the index already matches.
                SelectedGraphicCardId = _MGpuConfig.GpuIndex;
                RaisePropertyChanged(string.Empty);
            }
        }

        public int SelectedGraphicCardId
        {
            get { return _MGpuConfig?.GpuIndex ?? 0; }
            set
            {
                _MGraphicCardInfo = _MSystemContext.DxAdapterSysInfo.GetGraphicsCardInfoCollection()[value];
                // When the index is the same, only the card info is refreshed.
                if (value == _MGpuConfig.GpuIndex)
                {
                    return;
                }

                if (value >= _MSystemContext.DxAdapterSysInfo.GetGraphicsCardInfoCollection().Count)
                {
                    return;
                }

                _MGpuConfig.GpuIndex = value;
                int mememoryValue;

                // When IsMemoryPercent is true, the stored percentage is reapplied to the new card
                // with integer arithmetic; for example, 70% of 8192 MiB gives 5734 MiB.
                if (IsMemoryPercent)
                {
                    mememoryValue = _MGraphicCardInfo.GetTotalVideoMemory() * _MGpuConfig.MemoryInPercent / 100;
                    _MGpuConfig.MemoryInMiB = mememoryValue;
                    RaisePropertyChanged(nameof(MemoryMb));
                }
                RaisePropertyChanged(nameof(MemoryPercent));
            }
        }

        public string MemoryMb
        {
            get
            {
                return _MGpuConfig != null
                    ? _MGpuConfig.MemoryInMiB.ToString()
                    : string.Empty;
            }
            set
            {
                // Parsing throws on non-numeric text. The MiB value is stored unclamped, and the
                // percent of the selected card's video memory is clamped to 10–95: 4096 of 8192
                // gives 50, and 500 of 8192 gives about 6.1, stored as 10.
                _MGpuConfig.MemoryInMiB = int.Parse(value);
                var memoryMib = (double)_MGraphicCardInfo.GetTotalVideoMemory();
                double percent = _MGpuConfig.MemoryInMiB / memoryMib * 100;
                if (percent < 10)
                {
                    percent = 10;
                }
                if (percent > 95)
                {
                    percent = 95;
                }
                _MGpuConfig.MemoryInPercent = (int)percent;
                RaisePropertyChanged(nameof(MemoryMb));
                RaisePropertyChanged(nameof(MemoryPercent));
            }
        }

        public int MemoryPercent
        {
            // Defaults to 70 when no config exists.
            get { return _MGpuConfig?.MemoryInPercent ?? 70; }
            set
            {
                _MGpuConfig.MemoryInPercent = value;
                // Integer division truncates: 33% of 1000 MiB gives 330, and 70% of 1001 gives
                // 700.
                int mememoryValue = (_MGraphicCardInfo.GetTotalVideoMemory() * value) / 100;
                _MGpuConfig.MemoryInMiB = mememoryValue;
                RaisePropertyChanged(nameof(MemoryMb));
                RaisePropertyChanged(nameof(MemoryPercent));
            }
        }

        public bool IsMemoryPercent
        {
            // True when the unit is MiB and false for Percentage. The setter maps the same way and
            // re-raises both visibility properties.
            get { return _MGpuConfig.MemoryUnit == MemoryUnits.MiB; }
            set
            {
                _MGpuConfig.MemoryUnit = value ? MemoryUnits.MiB : MemoryUnits.Percentage;
                RaisePropertyChanged(nameof(IsMemoryPercentVisible));
                RaisePropertyChanged(nameof(IsMemoryMiBVisible));
                RaisePropertyChanged(nameof(IsMemoryPercent));
            }
        }

        public Visibility IsMemoryPercentVisible
            => _MGpuConfig.MemoryUnit == MemoryUnits.Percentage ? Visibility.Visible : Visibility.Collapsed;
        
        public Visibility IsMemoryMiBVisible
            => _MGpuConfig.MemoryUnit == MemoryUnits.MiB ? Visibility.Visible : Visibility.Collapsed;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnCultureChanged(object sender, PropertyChangedEventArgs e)
        {
            // Labels read the localizer on each get, so re-raising every property is enough. The
            // adapter descriptions are left as reported.
            RaisePropertyChanged(string.Empty);
        }
    }
}
