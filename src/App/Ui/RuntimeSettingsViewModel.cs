/*
 * Exposes a RuntimeConfig to a settings view as three values: a version choice from three resource
 * strings, a logical-core flag and a memory value. Until Config is assigned, the getters return
 * defaults: the third option, true and empty text. The setters write straight into the config, so
 * Config must be set before the view edits anything. Assigning Config, or any localizer change,
 * raises a change for every property, while each setter raises only its own name. Two private
 * converters map the version string and VersionType in both directions.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Ui
{
    public sealed class RuntimeSettingsViewModel : ViewModelBase2, INavigable, INotifyPropertyChanged
    {
        #region Fields

        private readonly ILocalizer _localizer;

        private readonly SystemContext _systemContext;

        /// <summary>
        /// Null until Config is set; the getters check for that, but the setters assume it is
        /// present.
        /// </summary>
        private RuntimeConfig _cfg;

        /// <summary>
        /// Holds the three option strings that the converters compare against, and VersionList
        /// returns this same list.
        /// </summary>
        private readonly List<string> _combineOptionsList;

        #endregion

        #region Constructors

        [MethodLogAspect]
        public RuntimeSettingsViewModel(SystemContext systemContext, ILocalizer localizer)
        {
            _systemContext = systemContext;
            _localizer = localizer;

            // The third entry is also the fallback for a missing config and for unmatched values
            // in both converters.
            _combineOptionsList = new List<string>() { ResourceStrings.rn(1273423216), ResourceStrings.rn(1273422048), ResourceStrings.rn(1273422061) };

            _localizer.PropertyChanged += OnConfigChanged;
        }
        #endregion

        #region Properties

        public List<string> VersionList => _combineOptionsList;

        public string VersionLabel => _localizer[ResourceStrings.rn(1273423207)];

        public string UseLogicalCoresLabel => _localizer[ResourceStrings.rn(1273423168)];

        public string MemoryMbLabel => _localizer[ResourceStrings.rn(1273423253)];

        public string VersionToolTip => _localizer[ResourceStrings.rn(1273423340)];

        public string UseLogicalCoresToolTip => _localizer[ResourceStrings.rn(1273423309)];

        public string MemoryToolTip => _localizer[ResourceStrings.rn(1273422884)];

        public RuntimeConfig Config
        {
            get => _cfg;
            set
            {
                _cfg = value;
                // An empty name refreshes every binding, since the version, core and memory values
                // all come from the new config.
                OnPropertyChanged(string.Empty);
            }
        }

        public string SelectedVersion
        {
            // Maps the stored enum to its display string; with no config the third option is
            // shown.
            get => _cfg != null ? ConvertCombineOptionsToType(_cfg.Version) : ResourceStrings.rn(1273422061);
            set
            {
                _cfg.Version = ConvertTypeToCombineOptions(value);
                OnPropertyChanged(nameof(SelectedVersion));
            }
        }

        public bool UseLogicalCores
        {
            // Defaults to true while no config is assigned.
            get => _cfg?.UseLogicalCores ?? true;
            set
            {
                _cfg.UseLogicalCores = value;
                OnPropertyChanged(nameof(UseLogicalCores));
            }
        }

        public string MemoryMb
        {
            get
            {
                return _cfg != null ? _cfg.Memory.ToString() : string.Empty;
            }
            set
            {
                // int.Parse throws on text that is not a whole number, such as empty or decimal
                // text, so only numeric text can be stored.
                _cfg.Memory = int.Parse(value);
                OnPropertyChanged(nameof(MemoryMb));
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Matches the display string against the three options; anything else, including null,
        /// falls back to AllOutput.
        /// </summary>
        private VersionType ConvertTypeToCombineOptions(string value)
        {
            if (value == ResourceStrings.rn(1273423216))
            {
                return VersionType.NotConsole;
            }
            if (value == ResourceStrings.rn(1273422048))
            {
                return VersionType.IsConsole;
            }
            if (value == ResourceStrings.rn(1273422061))
            {
                return VersionType.AllOutput;
            }
            return VersionType.AllOutput;
        }

        /// <summary>
        /// Inverse of ConvertTypeToCombineOptions, where an enum value outside the three known ones
        /// displays as the third option.
        /// </summary>
        private string ConvertCombineOptionsToType(VersionType value)
        {
            switch (value)
            {
                case VersionType.NotConsole:
                    return ResourceStrings.rn(1273423216);
                case VersionType.IsConsole:
                    return ResourceStrings.rn(1273422048);
                case VersionType.AllOutput:
                    return ResourceStrings.rn(1273422061);
                default:
                    return ResourceStrings.rn(1273422061);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Relays localizer changes as a full refresh, so every label and tooltip re-reads its
        /// localized text.
        /// </summary>
        private void OnConfigChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
