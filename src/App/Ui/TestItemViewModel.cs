/*
 * Turns one SchedulePeriod into the icon, name and duration text shown for a schedule entry. These
 * are computed on each get. Any change inside the period, a replacement period or a culture change
 * raises a change for every property, so all three are re-read. An unknown TestType makes Icon and
 * Name throw ArgumentOutOfRangeException.
 */
namespace App.Ui
{
    using System;
    using System.ComponentModel;
    using LANDARA.Data.Schedule;
    using LANDARA.Models.Tests;

    /// <summary>
    /// ViewModel for a single scheduled test entry
    /// </summary>
    public sealed class TestItemViewModel : ITestItem, INotifyPropertyChanged
    {
        private SchedulePeriod _MPeriod;
        private readonly ILocalizer _MLocalizer;

        public TestItemViewModel(ILocalizer localizer)
        {
            _MLocalizer = localizer;
            _MLocalizer.PropertyChanged += OnCultureChanged;
        }

        public SchedulePeriod Period
        {
            get { return _MPeriod; }
            set
            {
                // Detaches from the old period before attaching to the new one. A replaced period
                // then no longer raises updates here, and no handler is attached twice.
                if (_MPeriod != null)
                {
                    _MPeriod.PropertyChanged -= OnPeriodChanged;
                }

                _MPeriod = value;
                if (_MPeriod != null)
                {
                    _MPeriod.PropertyChanged += OnPeriodChanged;
                }
                RaisePropertyChanged(string.Empty);
            }
        }

        private void OnPeriodChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(string.Empty);
        }

        public TestIconKind Icon
        {
            get
            {
                // With no period yet, the CPU icon is shown.
                if (_MPeriod == null)
                {
                    return TestIconKind.Cpu;
                }

                // Both CPU tests share one icon, and both GPU tests share another.
                switch (_MPeriod.TestType)
                {
                    case TestType.CpuLandara:
                        return TestIconKind.Cpu;
                    case TestType.CpuLinpack:
                        return TestIconKind.Cpu;
                    case TestType.Memtest:
                        return TestIconKind.Memory;
                    case TestType.Gpu3D:
                        return TestIconKind.Gpu;
                    case TestType.GpuMemtest:
                        return TestIconKind.Gpu;
                    case TestType.PowerSupply:
                        return TestIconKind.PowerSupply;
                    case TestType.MonitoringOnly:
                        return TestIconKind.Magnifier;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public string Name
        {
            get
            {
                if (_MPeriod == null)
                {
                    return string.Empty;
                }

                switch (_MPeriod.TestType)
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
                        // Only the monitoring-only name is localized; the others are constant
                        // names.
                        return _MLocalizer[ResourceStrings.Get(1273425467)];
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public string Duration
        {
            get
            {
                if (_MPeriod == null)
                {
                    return string.Empty;
                }

                // Infinite periods show a localized text instead of a length.
                if (_MPeriod.IsInfinite)
                {
                    return _MLocalizer[ResourceStrings.Get(1273424665)];
                }

                // Whole hours are shown as a count of hours, and anything else as total minutes;
                // each number is followed by a ResourceStrings separator and a localized suffix.
                // 120 minutes gives 2 with the first suffix, 90 gives 90 with the second, and zero
                // gives 0 as hours. Fractions are truncated, so 60.5 minutes counts as one whole
                // hour.
                if ((int)_MPeriod.Duration.TotalMinutes % 60 == 0)
                {
                    return ((int)_MPeriod.Duration.TotalHours).ToString() + ResourceStrings.Get(1273411487) + _MLocalizer[ResourceStrings.Get(1273425770)];
                }

                return ((int)_MPeriod.Duration.TotalMinutes).ToString() + ResourceStrings.Get(1273411487) + _MLocalizer[ResourceStrings.Get(1273425747)];
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnCultureChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
