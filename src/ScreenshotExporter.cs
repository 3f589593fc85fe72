/*
 * Renders the report view offscreen into a PNG file. SetPrimaryValue builds a new report window on
 * each call and merges in one of two skin dictionaries created once in the constructor. It points
 * the window at the shared report view model after that model's graphs are built, lays the window
 * out at its natural size and encodes the result. The view model is reused across calls, so its
 * graphs are rebuilt on every export.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using App.Ui;
using GarteVio.Data.Settings;

public sealed class ScreenshotExporter : IReportUploader
{
    private readonly ISensorMonitor _sensorMonitor;

    private readonly SkinResourceDictionary _reportTableLightDictionary;
    private readonly SkinResourceDictionary _reportTableDarkDictionary;

    private readonly IRefreshable _reportSysInfoUserControlViewModel;

    private readonly SettingsProvider _settingsService;

    private readonly IViewModelFactory _viewModelFactory;

    public ScreenshotExporter(
        IRefreshable reportSysInfoUserControlViewModel,
        ISensorMonitor sensorMonitor,
        IViewModelFactory viewModelFactory,
        SettingsProvider settingsService)
    {
        const string reportTableLight = "/LANDARA;component/Report/ReportTableLight.xaml";
        const string reportTableDark = "/LANDARA;component/Report/ReportTableDark.xaml";

        _sensorMonitor = sensorMonitor;
        _viewModelFactory = viewModelFactory;
        _settingsService = settingsService;

        _reportSysInfoUserControlViewModel = reportSysInfoUserControlViewModel;

        // Relative pack URIs into the LANDARA assembly. Both dictionaries are built once, and the
        // same instances are merged into every report window.
        _reportTableLightDictionary = new SkinResourceDictionary() { SourceUri = new Uri(reportTableLight, UriKind.Relative) };
        _reportTableDarkDictionary = new SkinResourceDictionary() { SourceUri = new Uri(reportTableDark, UriKind.Relative) };
    }

    public void SetPrimaryValue(string imageLocationPath)
    {
        var reportWindow = new ReportBackwardCompability();

        // The dark table dictionary is used only for the Garlelix skin; every other skin gets the
        // light one.
        reportWindow.Resources.MergedDictionaries.Add(
            _settingsService.GetSettings().Skin == SkinEnum.Garlelix
            ? _reportTableDarkDictionary
            : _reportTableLightDictionary);

        // Graphs are built and resized before Measure, so the measured size includes them.
        _reportSysInfoUserControlViewModel.BuildGraphViewModels();

        reportWindow.DataContext = _reportSysInfoUserControlViewModel;
        _reportSysInfoUserControlViewModel.ResizeGraphs();

        // Desired size must be calculated first.
        reportWindow.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        reportWindow.Arrange(new Rect(reportWindow.DesiredSize));

        // Lay out the elements
        reportWindow.UpdateLayout();

        // Create a RenderTargetBitmap with that size and PBGRA32 format
        var bmpCopied = new RenderTargetBitmap(
            (int)reportWindow.DesiredSize.Width,
            (int)reportWindow.DesiredSize.Height,
            96d,
            96d,
            PixelFormats.Pbgra32);

        // The bitmap was sized at 96 DPI, where one device-independent unit equals one pixel. The
        // int casts drop fractions, so a width of 800.6 gives 800 pixels.
        bmpCopied.Render(reportWindow);

        var encoder = new PngBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(bmpCopied));

        // File.Create replaces any existing file at this path.
        using (var stream = File.Create(imageLocationPath))
        {
            encoder.Save(stream);
        }
    }

    public void SetSecondaryValue(string reportLocation)
    {
        _ = _sensorMonitor.RecordedTime.Count;
    }
}
