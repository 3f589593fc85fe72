/*
 * Wraps one test schedule period for a period button, exposing its icon, localized name and
 * duration text. Setting Period moves the PropertyChanged subscription from the old period to the
 * new one. A change in the period or in the localizer announces all properties as changed, so
 * bound views read the computed getters again. With no period, Icon falls back to the CPU icon and
 * Name and Duration are empty. A test type outside the handled list makes Icon and Name throw.
 */
using System;
using System.ComponentModel;
using GarteVio.Models.Tests;
using GarteVio.Providers.Icons;

public sealed class TestPeriodViewModel : NotifyPropertyChangedBase, IPeriodButtonViewModel
{
    private ITestSchedulePeriod innerModel;

    private readonly ILocalizer Localizer;

    /// <summary>
    ///     Executed synchronously, when this instance is created
    /// </summary>
    public TestPeriodViewModel(ILocalizer localizationProvider)
    {
        Localizer = localizationProvider;
        // A language change re-announces all properties, since Name and Duration are localized.
        Localizer.PropertyChanged += (x, c) => RaisePropertyChanged2(string.Empty);
    }

    /// <summary>
    ///     Test scenario
    /// </summary>
    public ITestSchedulePeriod Period
    {
        set
        {
            // The old period is captured before SetReference overwrites the field, so its handler
            // can still be detached.
            var old = innerModel;

            // When SetReference reports false, the setter stops here and leaves the subscriptions
            // untouched.
            if (!SetReference(ref innerModel, value, null, StringResolver.ResolveString(-406621092)))
                return;

            // Detaching first keeps a replaced period from still raising changes on this view
            // model.
            if (old != null)
                old.PropertyChanged -= OnPeriodPropertyChanged;

            if (innerModel != null)
                innerModel.PropertyChanged += OnPeriodPropertyChanged;
            // All properties are announced again because Icon, Name and Duration all derive from
            // the period.
            RaisePropertyChanged2(string.Empty);
        }

        get { return innerModel; }
    }

    /// <summary>
    ///     Invoked on test`s properties change
    /// </summary>
    private void OnPeriodPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }

    /// <summary>
    ///     Scenario icon
    /// </summary>
    public LandaraPackIconKind Icon
    {
        get
        {
            // With no period the CPU icon is shown, the same as for both CPU test types.
            if (innerModel == null)
                return LandaraPackIconKind.Cpu;

            switch (innerModel.TestType)
            {
                case TestType.CpuLandara:
                    return LandaraPackIconKind.Cpu;
                case TestType.CpuLinpack:
                    return LandaraPackIconKind.Cpu;
                case TestType.Memtest:
                    return LandaraPackIconKind.Memory;
                case TestType.Gpu3D:
                    return LandaraPackIconKind.Gpu;
                case TestType.GpuUnreal:
                    return LandaraPackIconKind.Gpu;
                case TestType.Vram:
                    return LandaraPackIconKind.Gpu;
                case TestType.PowerSupply:
                    return LandaraPackIconKind.PowerSupply;
                case TestType.MonitoringOnly:
                    return LandaraPackIconKind.Magnifier;
                default:
                    // A test type not listed here throws instead of falling back to an icon.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    ///     Scenario name
    /// </summary>
    public string Name
    {
        get
        {
            // With no period the name is empty, not an exception.
            if (innerModel == null)
                return string.Empty;

            switch (innerModel.TestType)
            {
                case TestType.CpuLandara:
                    return Localizer[StringResolver.ResolveString(-406596012)];
                case TestType.CpuLinpack:
                    return Localizer[StringResolver.ResolveString(-406596342)];
                case TestType.Memtest:
                    return Localizer[StringResolver.ResolveString(-406596085)];
                case TestType.Gpu3D:
                    return Localizer[StringResolver.ResolveString(-406595037)];
                case TestType.GpuUnreal:
                    return Localizer[StringResolver.ResolveString(-406594801)];
                case TestType.Vram:
                    return Localizer[StringResolver.ResolveString(-406597334)];
                case TestType.PowerSupply:
                    return Localizer[StringResolver.ResolveString(-406595635)];
                case TestType.MonitoringOnly:
                    return Localizer[StringResolver.ResolveString(-406596038)];
                default:
                    // Like Icon, an unlisted test type throws rather than showing a default name.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    ///     Scenario duration in minutes
    /// </summary>
    public string Duration
    {
        get
        {
            if (innerModel == null)
                return string.Empty;

            // An infinite period shows only a localized label, whatever its Duration holds.
            if (innerModel.IsInfinite) return Localizer[StringResolver.ResolveString(-406620702)];

            // Whole-hour durations are shown in hours: 120 minutes gives 2 with the hours label. A
            // zero duration also passes this check and shows 0 hours.
            if ((int) innerModel.Duration.TotalMinutes % 60 == 0)
                return ((int) innerModel.Duration.TotalHours) + StringResolver.ResolveString(-406593299) + Localizer[StringResolver.ResolveString(-406620683)];
            // Other durations show truncated minutes, for example 90 minutes shows 90 and 45.8
            // minutes shows 45, with the minutes label.
            return ((int) innerModel.Duration.TotalMinutes) + StringResolver.ResolveString(-406593299) + Localizer[StringResolver.ResolveString(-406620918)];
        }
    }
}
