/*
 * Wraps a SchedulePeriod for display, turning its TestType into an icon and a name and its
 * Duration into a short text. Setting Period moves the PropertyChanged subscription from the old
 * period to the new one. Changes from the period or from the language ConfigStore are raised again
 * as this object's PropertyChanged with no single property named, so Icon, Name and Duration are
 * read again. Each getter returns a fallback when no period is set and throws
 * ArgumentOutOfRangeException for a TestType it does not map.
 */
using System;
using System.ComponentModel;
using LANDARA.Data.Schedule;
using LANDARA.Models.Tests;

namespace GpuMonitor
{
    /// <summary>
    /// Presents a <see cref="SchedulePeriod"/> with its icon, name and duration.
    /// </summary>
    public sealed class TestItemViewModel : ObservableModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Only Name reads from this store, for the monitoring-only label, yet its change events
        /// refresh every getter.
        /// </summary>
        private readonly ConfigStore _language;

        public TestItemViewModel(ConfigStore language)
        {
            _language = language;
            // Subscribed from construction onward so a language switch refreshes the displayed
            // name.
            _language.PropertyChanged += LanguageOnPropertyChanged;
        }

        /// <summary>
        /// Null until Period is first set, and every getter checks for that.
        /// </summary>
        private SchedulePeriod _period;

        /// <summary>
        /// Gets or sets the presented <see cref="SchedulePeriod"/>.
        /// </summary>
        public SchedulePeriod Period
        {
            get { return _period; }
            set
            {
                // Detaching from the old period first stops a replaced period from still
                // triggering refreshes on this item.
                if (_period != null)
                {
                    _period.PropertyChanged -= PeriodOnPropertyChanged;
                }

                _period = value;
                // A null value is accepted and leaves the item with no period subscription.
                if (_period != null)
                {
                    _period.PropertyChanged += PeriodOnPropertyChanged;
                }
                // Raised on every assignment, even when the same period is set again.
                OnPropertyChanged(string.Empty);
            }
        }

        private void PeriodOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passed on without a property name, since TestType, IsInfinite and Duration each feed
            // a getter here.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Gets the icon to represent the period in the GUI.
        /// </summary>
        public dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd Icon
        {
            get
            {
                if (_period == null)
                {
                    // With no period the icon falls back to Cpu, while Name and Duration fall back
                    // to empty text.
                    return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.Cpu;
                }

                // Both CPU tests share the Cpu icon and both GPU tests share the Gpu icon; any
                // TestType not listed throws.
                switch (_period.TestType)
                {
                    case TestType.CpuLandara:
                    case TestType.CpuLinpack:
                        return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.Cpu;
                    case TestType.Memtest:
                        return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.Memory;
                    case TestType.Gpu3D:
                    case TestType.GpuMemtest:
                        return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.Gpu;
                    case TestType.PowerSupply:
                        return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.PowerSupply;
                    case TestType.MonitoringOnly:
                        return dje_zEHMAS9DRQ7JLSJ5UJKDN8ZF9XD2CSW5PUADNQ28W_ejd.Magnifier;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Gets the name of the period.
        /// </summary>
        public string Name
        {
            get
            {
                if (_period == null)
                {
                    return string.Empty;
                }

                switch (_period.TestType)
                {
                    case TestType.CpuLandara:
                        return TestNames.CpuLandaraName;
                    case TestType.CpuLinpack:
                        return TestNames.CpuLinpackName;
                    case TestType.Memtest:
                        return TestNames.MemtestName;
                    case TestType.Gpu3D:
                        return TestNames.Gpu3DName;
                    case TestType.GpuMemtest:
                        return TestNames.GpuMemtestName;
                    case TestType.PowerSupply:
                        return TestNames.PowerSupplyName;
                    case TestType.MonitoringOnly:
                        // Only the monitoring-only entry is looked up in the language store; the
                        // other names come from TestNames.
                        return _language[LocalStrings.of(1229238438)];
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Gets the duration of the period as formatted string.
        /// </summary>
        public string Duration
        {
            get
            {
                if (_period == null)
                {
                    return string.Empty;
                }

                // IsInfinite is checked before Duration is read, so an infinite period never
                // reaches the minute arithmetic.
                if (_period.IsInfinite)
                {
                    return LocalStrings.of(1229238470);
                }

                // A whole number of hours is shown in hours, anything else in total minutes, with
                // both values truncated by the int cast. For example, 120 minutes gives 2 followed
                // by the string for key 1229238513, and 90 minutes gives 90 followed by the string
                // for key 1229238526. 30 seconds truncates to 0 minutes, passes the test, and
                // shows 0 hours.
                if ((int)_period.Duration.TotalMinutes % 60 == 0)
                {
                    return ((int)_period.Duration.TotalHours) + LocalStrings.of(1229238513);
                }
                else
                {
                    return ((int)_period.Duration.TotalMinutes) + LocalStrings.of(1229238526);
                }
            }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LanguageOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised without a property name because a language change can alter Name.
            OnPropertyChanged(string.Empty);
        }
    }
}
