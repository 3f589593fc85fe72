/*
 * Turns one scheduled test configuration into the icon, name and duration text of a schedule list
 * entry. The Period setter moves the PropertyChanged subscription from the old config to the new
 * one. Any change on the config, or in the localization service, raises a blanket notification so
 * that all three display properties are recomputed.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using GarteVio.Models.Tests;
using GarteVio.Providers.Icons;

[SuppressMessage("Design", "CA1063:Implement IDisposable Correctly")]
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable")]
public sealed class TestPeriodViewModel : ViewModelBase, IScheduleListItem, INotifyPropertyChanged
{
    private readonly ILocalizationService _languageProvider;
    private ITestConfig2? _period;

    public TestPeriodViewModel(ILocalizationService languageProvider)
    {
        _languageProvider = languageProvider;

        // A language change re-raises every property, so Name and Duration pick up the new
        // translations.
        _languageProvider.PropertyChanged += (sender, args) =>
        {
            NotifyPropertyChanged(string.Empty);
        };
    }

    // ReSharper disable once UnusedMember.Global
    public ITestConfig2? Period
    {
        get => _period;
        set
        {
            // The old value is captured before SetProperty replaces the field, so its handler can
            // still be removed. An unchanged assignment returns early and keeps the existing
            // subscription.
            var oldValue = _period;

            if (!SetProperty(ref _period, value))
            {
                return;
            }

            if (oldValue is not null)
            {
                oldValue.PropertyChanged -= OnPropertyChanged;
            }

            if (_period is not null)
            {
                _period.PropertyChanged += OnPropertyChanged;
            }

            NotifyPropertyChanged(string.Empty);
        }
    }

    // ReSharper disable once UnusedMember.Local
    private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        NotifyPropertyChanged(string.Empty);
    }

    public LandaraPackIconKind Icon
    {
        // A null period falls back to the CPU icon. A TestType not listed here throws
        // ArgumentOutOfRangeException from the getter.
        get => _period is null
            ? LandaraPackIconKind.Cpu
            : _period.TestType switch
            {
                TestType.CpuLandara => LandaraPackIconKind.Cpu,
                TestType.CpuLinpack => LandaraPackIconKind.Cpu,
                TestType.Memtest => LandaraPackIconKind.Memory,
                TestType.Gpu3D => LandaraPackIconKind.Gpu,
                TestType.GpuUnreal => LandaraPackIconKind.Gpu,
                TestType.Vram => LandaraPackIconKind.Gpu,
                TestType.PowerSupply => LandaraPackIconKind.PowerSupply,
                TestType.MonitoringOnly => LandaraPackIconKind.Magnifier,
                _ => throw new global::System.ArgumentOutOfRangeException()
            };
    }

    [SuppressMessage("Performance", "CA1308:Normalize strings to uppercase")]
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters")]
    public string Name
    {
        // Each test type maps to its own translation key. A null period gives an empty name, and
        // an unlisted type throws.
        get => _period is null
            ? string.Empty
            : _period.TestType switch
            {
                TestType.CpuLandara => _languageProvider[CpuLandara.LocalContentTranslationKey],
                TestType.CpuLinpack => _languageProvider[CpuLinpack.LocalContentTranslationKey],
                TestType.Memtest => _languageProvider[Memtest.LocalContentTranslationKey],
                TestType.Gpu3D => _languageProvider[Gpu3D.LocalContentTranslationKey],
                TestType.GpuUnreal => _languageProvider[Gpu3DUnreal.LocalContentTranslationKey],
                TestType.Vram => _languageProvider[VramV3.LocalContentTranslationKey],
                TestType.PowerSupply => _languageProvider[PsuTest.LocalContentTranslationKey],
                TestType.MonitoringOnly => _languageProvider[MonitoringOnly.LocalContentTranslationKey],
                _ => throw new global::System.ArgumentOutOfRangeException()
            };
    }

    public string Duration
    {
        get
        {
            if (_period is null)
            {
                return string.Empty;
            }

            // An infinite period shows the localized infinite text, whatever its Duration holds.
            if (_period.IsInfinite)
            {
                return _languageProvider["globalTextInfinite"];
            }

            // Whole hours are shown in hours and anything else in minutes. For example, 120
            // minutes gives "2" plus the hour unit character, and 90 minutes gives "90" plus the
            // minute unit character. A zero duration also passes this test and shows 0 hours.
            if ((int)_period.Duration.TotalMinutes % 60 == 0)
            {
                return $"{(int)_period.Duration.TotalHours}{_languageProvider["globalTextUnitCharacterHour"]}";
            }

            // The int cast drops partial minutes, so 90.5 minutes shows as 90.
            return $"{(int)_period.Duration.TotalMinutes}{_languageProvider["globalTextUnitCharacterMinute"]}";
        }
    }
}
