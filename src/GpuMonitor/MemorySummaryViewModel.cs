/*
 * Builds a memory summary for display. The constructor makes one PropertyQuery for each key in a
 * fixed list, matches each one against the memory properties of SystemInfo, and keeps a formatted
 * DisplayItem for every match. ComponentName is read from the ConfigStore on each access. Any
 * settings change is raised again as this object's PropertyChanged event, so bound views read the
 * name again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GpuMonitor
{
    /// <summary>
    /// Represents a <see cref="INotifyPropertyChanged"/> memory summary containing <see cref="DisplayItem"/>'s.
    /// </summary>
    public sealed class MemorySummaryViewModel : ViewModelBase, IComponentSummary, INotifyPropertyChanged
    {
        private readonly SystemInfo _systemInfo;
        private readonly ConfigStore _settings;
        private readonly PropertyFormatter _formatter;
        /// <summary>
        /// One query per key, in the order of the key array; only the constructor reads this list,
        /// while it builds the display list.
        /// </summary>
        private readonly List<PropertyQuery> _relevantProperties;
        /// <summary>
        /// Filled once in the constructor and returned unchanged by DisplayProperties; this class
        /// never rebuilds it after a settings change.
        /// </summary>
        private readonly List<DisplayItem> _displayProperties;

        /// <summary>
        /// Constructs a new <see cref="MemorySummaryViewModel"/> using the specified <see cref="SystemInfo"/>.
        /// </summary>
        /// <param name="systemInfo"></param>
        /// <param name="settings"></param>
        /// <param name="formatter"></param>
        public MemorySummaryViewModel(SystemInfo systemInfo, ConfigStore settings, PropertyFormatter formatter)
        {
            _systemInfo = systemInfo;
            _formatter = formatter;
            _settings = settings;
            // Every settings change is passed on through SettingsOnPropertyChanged from
            // construction onward.
            _settings.PropertyChanged += SettingsOnPropertyChanged;
            _displayProperties = new List<DisplayItem>();

            _relevantProperties = new List<PropertyQuery>();
            // Four keys, each resolved through LocalStrings.of into the value given to bpq; their
            // order sets the order of DisplayProperties.
            foreach (int key in new[] { 1229237181, 1229237205, 1229237238, 1229236252 })
            {
                PropertyQuery query = new PropertyQuery();
                query.bpq(LocalStrings.of(key));
                query.bps(string.Empty);
                _relevantProperties.Add(query);
            }

            foreach (PropertyQuery property in _relevantProperties)
            {
                // The first memory property whose brn() equals the query's bpp() is used;
                // FirstOrDefault yields null when none matches.
                SysInfoProperty infoProperty =
                    ((IEnumerable<SysInfoProperty>)_systemInfo.MemorySysInfo.Properties).FirstOrDefault(x => x.brn() == property.bpp());

                // Unmatched queries are skipped, so the list may hold fewer than four items, or
                // none.
                if (infoProperty != null)
                {
                    // avb receives both the matched property and the query's bpr() value.
                    DisplayProperties.Add(_formatter.avb(infoProperty, property.bpr()));
                }
            }
        }

        /// <inheritdoc />
        public List<DisplayItem> DisplayProperties
        {
            get { return _displayProperties; }
        }

        /// <inheritdoc />
        public string ComponentName
        {
            get
            {
                // Looked up on each call, so the name follows the current settings rather than a
                // cached copy.
                return _settings[LocalStrings.of(1229236275)];
            }
        }

        /// <inheritdoc />
        public dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd IconKind
        {
            // Fixed value that does not depend on settings or system data.
            get { return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.Memory; }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // No single property is named, because a settings change can alter ComponentName.
            OnPropertyChanged(string.Empty);
        }
    }
}
