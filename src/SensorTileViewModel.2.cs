/*
 * Provides the view model for one sensor tile, which shows the sensor's value, a tooltip with its
 * index, and a background colour blended between two skin-dependent colours by the value.
 * UpdateSensor must set the sensor before Value or BackgroundColor is read, since both read it.
 * Each monitoring tick re-raises change notifications, but only while DoUpdate is true. A change
 * of the Skin setting swaps both colours and refreshes every binding.
 */
using System;
using System.Windows.Media;

using GarteVio.Data.Settings;

public sealed class SensorTileViewModel : NotifyPropertyChangedBase, ISensorViewModel
{
    private readonly ILocalizer resourceService;

    private readonly CollectorContext collectorContext;

    private readonly SettingsProvider settingsProvider;

    private ISensorItem sensor;

    /// <summary>
    /// Holds the index passed to UpdateSensor; the tooltip formats it into the localized text.
    /// </summary>
    private int counter;

    private Color minColor = Color.FromRgb(66, 66, 66);

    private Color maxColor = Color.FromRgb(211, 47, 47);

    private bool doUpdate;

    public SensorTileViewModel(CollectorContext collectorContext, ILocalizer resourceService, SettingsProvider settingsProvider)
    {
        this.collectorContext = collectorContext;

        this.resourceService = resourceService;

        this.settingsProvider = settingsProvider;

        this.resourceService.PropertyChanged += (sender, args) => this.RaisePropertyChanged2(string.Empty);

        // While DoUpdate is false, ticks raise nothing, so bindings keep their last values.
        this.collectorContext.MonitoringTick += (sender, args) =>
            {
                if (!this.DoUpdate)
                {
                    return;
                }

                this.RaisePropertyChanged2(nameof(this.BackgroundColor));
                this.RaisePropertyChanged2(string.Empty);
            };

        this.settingsProvider.GetSettings().PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Skin")
                {
                    this.UpdateColorScheme();
                }
            };

        this.UpdateColorScheme();
    }

    /// <summary>
    /// Runs once in the constructor, replacing the initial field colours, and again whenever Skin
    /// changes.
    /// </summary>
    private void UpdateColorScheme()
    {
        // Both colours depend only on whether the Garlelix skin is chosen.
        this.minColor = ColorPalette.GetBackgroundColor(this.settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        this.maxColor = ColorPalette.GetWarningColor(this.settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        this.RaisePropertyChanged2(string.Empty);
    }

    public void UpdateSensor(ISensorItem newSensor, int sensorIndex)
    {
        this.sensor = newSensor;
        this.counter = sensorIndex;
    }

    public ISensorItem Sensor => this.sensor;

    public string Value => this.Sensor.ValueStr;

    public string ToolTip => string.Format(this.resourceService["SensorOverview"], this.counter);

    /// <summary>
    /// Treats the value as a percentage: 0 gives minColor, 100 gives maxColor, 25 blends a quarter
    /// of the way.
    /// </summary>
    public Color BackgroundColor => this.BlendColor(this.minColor, this.maxColor, this.sensor.Value / 100.0);

    public bool DoUpdate
    {
        get
        {
            return this.doUpdate;
        }

        set
        {
            // A real change also raises BackgroundColor and the empty name, so every binding
            // refreshes at once.
            this.SetStruct(ref this.doUpdate, value, new[] { nameof(this.BackgroundColor), string.Empty }, nameof(this.DoUpdate));
        }
    }

    /// <summary>
    /// Math.Round rounds midpoints to even by default: from 0 to 5 at ratio 0.5 gives 2.5, which
    /// becomes 2.
    /// </summary>
    public byte BlendByte(byte from, byte to, double ratio)
    {
        // The rounded difference is cast to int, so a negative difference is subtracted. Example:
        // from 200 to 100 at ratio 0.5 gives -50, and the result is 150.
        return (byte)(from + (int)Math.Round(ratio * (to - from)));
    }

    public Color BlendColor(Color from, Color to, double ratio)
    {
        return Color.FromArgb(
            this.BlendByte(from.A, to.A, ratio),
            this.BlendByte(from.R, to.R, ratio),
            this.BlendByte(from.G, to.G, ratio),
            this.BlendByte(from.B, to.B, ratio));
    }

    /// <summary>
    /// Each half is stretched to a full blend: ratio 0.25 is halfway from low to middle, and 0.75
    /// is halfway from middle to high.
    /// </summary>
    public Color BlendColorGradient(double ratio, Color low, Color middle, Color high)
    {
        if (ratio < 0.5)
        {
            return this.BlendColor(low, middle, ratio / 0.5);
        }

        if (ratio == 0.5)
        {
            return middle;
        }

        return this.BlendColor(middle, high, (ratio - 0.5) / 0.5);
    }
}
