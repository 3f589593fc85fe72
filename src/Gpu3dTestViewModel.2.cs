/*
 * Presents a 3D GPU test result as three icon-and-text display items: error detection mode, shader
 * complexity and usage limit. SetResult stores the result, subscribes to its changes and adds
 * items that read the matching properties through lambdas. A change in the result or in the
 * localizer announces all properties as changed and refreshes each item, so the text follows the
 * current values.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;

public sealed class Gpu3dTestViewModel : NotifyPropertyChangedBase, ITestViewModel, IPropertyCollection
{
    private readonly ILocalizer Localizer;

    private Gpu3dTestResult GpuTest;
    private readonly ObservableCollection<IDisplayItem> Items;

    /// <summary>
    ///     Executed synchronously, when this instance is created
    /// </summary>
    public Gpu3dTestViewModel(ILocalizer localizationProvider)
    {
        Localizer = localizationProvider;
        // A language change re-raises every property and refreshes each item, so the localized
        // mode text is rebuilt.
        Localizer.PropertyChanged += (x, c) =>
        {
            RaisePropertyChanged2(string.Empty);

            foreach (var i in Properties) i.Refresh();
        };
        Items = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties => Items;

    /// <summary>
    ///     Error detection mode
    /// </summary>
    public string ErrorDetection
    {
        get
        {
            // With no result set, or when the mode is ErrorDetection, the second text is shown;
            // any other mode gives the first.
            if (GpuTest != null && GpuTest.Mode != Gpu3dMode.ErrorDetection)
                return Localizer[StringResolver.ResolveString(-406633959)];

            return Localizer[StringResolver.ResolveString(-406633915)];
        }
    }

    /// <summary>
    ///     Shader complexity limit
    /// </summary>
    public string ShaderComplexity
    {
        // Without a result the complexity text is empty.
        get { return GpuTest != null ? GpuTest.ShaderComplexity.ToString() : string.Empty; }
    }

    /// <summary>
    ///     Usage limit
    /// </summary>
    public string UsageLimit
    {
        // The usage limit is formatted by ValueFormatter as microseconds; without a result the
        // text is empty.
        get { return GpuTest != null ? ValueFormatter.FormatMicroseconds(GpuTest.UsageLimit) : string.Empty; }
    }

    /// <summary>
    ///     Add 3dgpu test to visualize it`s state
    /// </summary>
    public void SetResult(Gpu3dTestResult gpuTest)
    {
        GpuTest = gpuTest;
        GpuTest.PropertyChanged += OnGpu3dPropertyChanged;

        // Each item reads the property on every Refresh, so it always reflects the current result.
        Properties.Add(new IconValueViewModel(() => PackIconKind.Magnify, () => ErrorDetection));
        Properties.Add(new IconValueViewModel(() => PackIconKind.VideoPlus, () => ShaderComplexity));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Speedometer, () => UsageLimit));
    }

    /// <summary>
    ///     Invoked on model`s properties are changed
    /// </summary>
    private void OnGpu3dPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);

        foreach (var i in Properties) i.Refresh();
    }
}
