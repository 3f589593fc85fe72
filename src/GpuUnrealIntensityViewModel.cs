/*
 * Builds a list of icon-and-text rows describing a GPU test's load intensity, with one layout each
 * for steady, variable and switch modes. SetTestResult picks the layout from the result's
 * intensity type and subscribes to the result's changes. Every row's text is a delegate evaluated
 * on refresh. When either the result or the localizer changes, this raises an all-properties
 * notification and refreshes every row, so text follows the current values and language without
 * rebuilding the list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Data.Tests.GpuUnreal;
using MaterialDesignThemes.Wpf;
using GarteVio.Interfaces.Models.Tests.GpuUnreal;
using App.Ui;

public sealed class GpuUnrealIntensityViewModel : NotifyPropertyChangedBase, IGpuUnrealResultViewModel, IPropertyCollection, INotifyPropertyChanged
{
    private readonly ILocalizer localizer;

    private GpuUnrealTestResult testResult;

    private readonly ObservableCollection<IDisplayItem> properties;

    public GpuUnrealIntensityViewModel(ILocalizer localizer)
    {
        this.localizer = localizer;
        // Subscribed for the instance's lifetime, so a language switch re-localizes every row.
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
        properties = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties
    {
        get
        {
            return properties;
        }
    }

    public string LoadIntensity
    {
        get
        {
            if (testResult != null)
            {
                // Unlike the other rows, which append the localized PercentSign, this appends a
                // literal "%". For example, intensity 75 gives "75%".
                return testResult.Intensity + "%";
            }

            return string.Empty;
        }
    }

    public void SetTestResult(GpuUnrealTestResult testResult)
    {
        this.testResult = testResult;
        // The result must be non-null. Rows are appended to whatever the list already holds.
        this.testResult.PropertyChanged += OnTestResultPropertyChanged;
        // An intensity type outside these three cases adds no rows.
        switch (this.testResult.IntensityType)
        {
            case GpuUnrealIntensityType.Steady:
                AddSteadyProperties();
                break;
            case GpuUnrealIntensityType.Variable:
                AddVariableProperties();
                break;
            case GpuUnrealIntensityType.Switch:
                AddSwitchProperties();
                break;
        }
    }

    private void AddSteadyProperties()
    {
        // The first row names the mode, the second the steady preset, and the last the load.
        Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, GetSteadyText));
        switch (testResult.SteadyIntensityType)
        {
            case GpuUnrealSteadyIntensityType.Light:
                Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, GetLightText));
                break;
            case GpuUnrealSteadyIntensityType.Heavy:
                Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, GetHeavyText));
                break;
            case GpuUnrealSteadyIntensityType.Extreme:
                Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, GetExtremeText));
                break;
            case GpuUnrealSteadyIntensityType.Custom:
                Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, GetCustomText));
                break;
            default:
                // A steady preset outside the four listed cases throws, and the rows added above
                // remain in the list.
                throw new ArgumentOutOfRangeException();
        }

        // Row values are lambdas read on each refresh, so later result changes show without
        // rebuilding the list.
        Properties.Add(new IconValueViewModel(() => PackIconKind.Fire, () => LoadIntensity));
    }

    private void AddVariableProperties()
    {
        // Variable mode shows the minimum and maximum percentages, the step in percent, the
        // interval in seconds, and the load.
        Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, () => localizer["Variable"]));
        Properties.Add(new IconValueViewModel(() => PackIconKind.ArrowDownBold, () => testResult.VariableMinIntensity + localizer["PercentSign"]));
        Properties.Add(new IconValueViewModel(() => PackIconKind.ArrowUpBold, GetVariableMaxText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Stairs, GetVariableStepText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.TimerOutline, GetVariableIntervalText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Fire, () => LoadIntensity));
    }

    private void AddSwitchProperties()
    {
        // Switch mode has no load row; it shows the two intensities and the switch interval in
        // milliseconds.
        Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, GetSwitchText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.ArrowDownBold, () => testResult.SwitchFirstIntensity + localizer["PercentSign"]));
        Properties.Add(new IconValueViewModel(() => PackIconKind.ArrowUpBold, GetSwitchSecondText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.TimerOutline, () => testResult.SwitchInterval + localizer["TimeSpanMillisecondsAbbr"]));
    }

    private void OnTestResultPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
        // Each row is refreshed so its value lambda is evaluated again against the current
        // result.
        foreach (var property in Properties)
        {
            property.Refresh();
        }
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Refreshing the rows is needed because their texts come from the localizer at evaluation
        // time.
        RaisePropertyChanged2(string.Empty);
        foreach (var property in Properties)
        {
            property.Refresh();
        }
    }

    private string GetSteadyText()
    {
        return localizer["Steady"];
    }

    private string GetLightText()
    {
        return localizer["Light"];
    }

    private string GetHeavyText()
    {
        return localizer["Heavy"];
    }

    private string GetExtremeText()
    {
        return localizer["Extreme"];
    }

    private string GetCustomText()
    {
        return localizer["Custom"];
    }

    private string GetVariableMaxText()
    {
        return testResult.VariableMaxIntensity + localizer["PercentSign"];
    }

    private string GetVariableStepText()
    {
        return testResult.VariableIntensityIncreaseStep + localizer["PercentSign"];
    }

    private string GetVariableIntervalText()
    {
        return testResult.VariableIntensityIncreaseInterval + localizer["TimeSpanSecondsAbbr"];
    }

    private string GetSwitchText()
    {
        return localizer["switch"];
    }

    private string GetSwitchSecondText()
    {
        return testResult.SwitchSecondIntensity + localizer["PercentSign"];
    }
}
