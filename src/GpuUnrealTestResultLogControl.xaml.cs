/*
 * Turns a GPU test result into rows of icon plus text that describe how its load intensity was
 * configured. Update stores the result and subscribes to its changes. It then uses IntensityType
 * to choose which group of rows to append to Properties. Each row holds lambdas instead of fixed
 * values, so its icon and text are evaluated again whenever Refresh is called. A change to the
 * result or to the localization source raises an empty-name notification and refreshes every row,
 * so values and translated labels stay current.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Interfaces.Models.Tests.GpuUnreal;
using SelneVel.Views;

#endregion

public sealed class GpuUnrealIntensityViewModel : ViewModelBase, IGpuUnrealResultObserver, ITestResultViewModel
{
    private readonly ILocalizationService localizationSource;
    private GpuUnrealTestResult result;
    private readonly ObservableCollection<IPackIconViewModel> properties;

    public GpuUnrealIntensityViewModel(ILocalizationService lc)
    {
        localizationSource = lc;
        localizationSource.PropertyChanged += LocalizationSourceOnPropertyChanged;

        properties = new ObservableCollection<IPackIconViewModel>();
    }

    public ObservableCollection<IPackIconViewModel> Properties => properties;

    /// <summary>
    /// Appends a suffix taken straight from the resource strings, not from the localization service
    /// as the other rows' unit suffixes are. With no result yet it yields an empty string.
    /// </summary>
    public string LoadIntensity => result != null ? result.Intensity + ResourceStrings.GetString(1375898052) : string.Empty;

    public void Update(GpuUnrealTestResult res)
    {
        result    =  res;
        result.PropertyChanged += (sender, args) =>
        {
            // The empty name refreshes computed properties such as LoadIntensity. Refresh
            // re-evaluates the row lambdas, which read the changed result fields.
            OnPropertyChanged(string.Empty);
            foreach (IPackIconViewModel prop in Properties)
            {
                prop.Refresh();
            }
        };

        // An IntensityType value not matched below adds no rows and throws nothing.
        switch (result.IntensityType)
        {
            case GpuUnrealIntensityType.Steady:
                AddSteadyIntensity();
                break;
            case GpuUnrealIntensityType.Variable:
                AddVariableIntensity();
                break;
            case GpuUnrealIntensityType.Switch:
                AddSwitchIntensity();
                break;
        }
    }

    private void AddSteadyIntensity()
    {
        // Steady mode adds three rows: the mode label, the steady level label and the current
        // intensity.
        Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                             () => localizationSource[ResourceStrings.GetString(1375874366)]));

        switch (result.SteadyIntensityType)
        {
            case GpuUnrealSteadyIntensityType.Light:
                Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                                     () => localizationSource[ResourceStrings.GetString(1375874369)]));
                break;
            case GpuUnrealSteadyIntensityType.Heavy:
                Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                                     () => localizationSource[ResourceStrings.GetString(1375874410)]));
                break;
            case GpuUnrealSteadyIntensityType.Extreme:
                Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                                     () => localizationSource[ResourceStrings.GetString(1375874483)]));
                break;
            case GpuUnrealSteadyIntensityType.Custom:
                Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                                     () => localizationSource[ResourceStrings.GetString(1375874526)]));
                break;
            // An unmatched steady level throws here, after the mode row has already been added to
            // Properties.
            default: throw new ArgumentOutOfRangeException();
        }

        Properties.Add(new PropertyContainer(() => PackIconKind.Fire,
                                             () => LoadIntensity));
    }

    /// <summary>
    /// Variable mode adds six rows. Minimum, maximum and step share one unit suffix, the interval
    /// uses another, and the last row shows the current intensity.
    /// </summary>
    private void AddVariableIntensity()
    {
        Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                             () => localizationSource[ResourceStrings.GetString(1375874536)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.ArrowDownBold,
                                             () => result.VariableMinIntensity + localizationSource[ResourceStrings.GetString(1375875597)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.ArrowUpBold,
                                             () => result.VariableMaxIntensity + localizationSource[ResourceStrings.GetString(1375875597)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.Stairs,
                                             () => result.VariableIntensityIncreaseStep + localizationSource[ResourceStrings.GetString(1375875597)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.TimerOutline,
                                             () => result.VariableIntensityIncreaseInterval + localizationSource[ResourceStrings.GetString(1375875665)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.Fire,
                                             () => LoadIntensity));
    }

    /// <summary>
    /// Switch mode adds four rows and has no current-intensity row. Its interval suffix uses a
    /// different key from the variable-mode interval.
    /// </summary>
    private void AddSwitchIntensity()
    {
        Properties.Add(new PropertyContainer(() => PackIconKind.FlaskOutline,
                                             () => localizationSource[ResourceStrings.GetString(1375875729)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.ArrowDownBold,
                                             () => result.SwitchFirstIntensity + localizationSource[ResourceStrings.GetString(1375875597)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.ArrowUpBold,
                                             () => result.SwitchSecondIntensity + localizationSource[ResourceStrings.GetString(1375875597)]));

        Properties.Add(new PropertyContainer(() => PackIconKind.TimerOutline,
                                             () => result.SwitchInterval + localizationSource[ResourceStrings.GetString(1375875764)]));
    }

    /// <summary>
    /// Rows keep lambdas that look up translations, so refreshing each row makes them fetch text in
    /// the new language.
    /// </summary>
    private void LocalizationSourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);
        foreach (IPackIconViewModel prop in Properties)
        {
            prop.Refresh();
        }
    }
}
