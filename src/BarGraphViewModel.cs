/*
 * Prepares one bar of a chart for display: ApplyBar stores the item and the scale maximum, builds
 * the three background brushes and fills their colors from the current skin, then refreshes those
 * colors on each Skin change. Bar width is the value's share of MaximumValue times ControlWidth.
 * The red-to-green gradient is stretched so its full ramp spans the maximum, not just the bar.
 * BackgroundBrush chooses one of the three brushes by the item's type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using GarteVio.Data.Benchmark;
using GarteVio.Data.Benchmark.Upload;
using GarteVio.Data.Settings;

public sealed class BarGraphViewModel : ViewModelBase, IBarGraphItemViewModel, INotifyPropertyChanged
{
    private readonly IStorageProvider _storageProvider;

    private readonly Point _startPoint = new Point(0, 0.5);
    private readonly Point _endPoint = new Point(1, 0.5);
    /// <summary>
    /// The same stop objects go into every gradient ApplyBar builds, so later Color or Offset
    /// writes change the shown gradient in place.
    /// </summary>
    private readonly GradientStop _startStop = new GradientStop(Colors.DarkRed, 0);
    private readonly GradientStop _endStop = new GradientStop(Colors.Green, 1);

    private double _controlWidth;
    private double _maximumValue;
    private BarGraphItem _barGraphItem;
    private LinearGradientBrush _defaultBackground;
    private SolidColorBrush _ownBackground;
    private SolidColorBrush _sameHardwareBackground;

    public BarGraphViewModel(IStorageProvider storageProvider)
    {
        this._storageProvider = storageProvider;
    }

    /// <summary>
    /// Runs only after ApplyBar has created the brushes, because the four setters write into the
    /// stops and the solid brushes; each setter also reports BackgroundBrush as changed.
    /// </summary>
    private void UpdateColors()
    {
        // Each theme lookup is told only whether the Garlelix skin is active.
        this.StartColor = ChartThemes.gqn(this._storageProvider.Settings().Skin == SkinEnum.Garlelix);
        this.EndColor = ChartThemes.gqo(this._storageProvider.Settings().Skin == SkinEnum.Garlelix);
        this.OwnColor = ChartThemes.gqm(this._storageProvider.Settings().Skin == SkinEnum.Garlelix);
        this.SameHardwareColor = ChartThemes.gql(this._storageProvider.Settings().Skin == SkinEnum.Garlelix);
    }

    #region Properties

    public BarGraphItem BarGraphItem
    {
        get => this._barGraphItem;

        set
        {
            if (!this.SetProperty(ref this._barGraphItem, value))
                return;

            // Stretches the ramp to the full scale: Value 50 with MaximumValue 100 gives 1 / 0.5 =
            // 2, so green sits at twice the bar's width and the bar shows only the first half of
            // the ramp.
            this._endStop.Offset = 1 / (this.BarGraphItem.Value / this.MaximumValue);
            // An empty property name tells WPF bindings that every property may have changed.
            this.OnPropertyChanged(string.Empty);
        }

    }

    public double ControlWidth
    {
        get => this._controlWidth;

        set
        {
            // A zero width is ignored, so BarWidth keeps using the last non-zero width.
            if (value == 0)
                return;

            this.SetPropertyOnChange<double>(ref this._controlWidth, value, nameof(this.BarWidth));
        }
    }

    public double MaximumValue
    {
        get => this._maximumValue;

        set
        {
            if (!this.SetPropertyOnChange<double>(ref this._maximumValue, value, nameof(this.BarWidth)))
                return;

            // Reads the item's Value, so an item must be set before the maximum changes; ApplyBar
            // keeps that order.
            this._endStop.Offset = 1 / (this.BarGraphItem.Value / this.MaximumValue);
        }
    }

    public Color StartColor
    {
        get => this._startStop.Color;
        set
        {
            this._startStop.Color = value;
            this.OnPropertyChanged(nameof(this.StartColor));
            this.OnPropertyChanged(nameof(this.BackgroundBrush));
        }
    }

    public Color EndColor
    {
        get => this._endStop.Color;
        set
        {
            this._endStop.Color = value;
            this.OnPropertyChanged(nameof(this.EndColor));
            this.OnPropertyChanged(nameof(this.BackgroundBrush));
        }
    }

    public Color OwnColor
    {
        get => this._ownBackground.Color;
        set
        {
            this._ownBackground.Color = value;
            this.OnPropertyChanged(nameof(this.OwnColor));
            this.OnPropertyChanged(nameof(this.BackgroundBrush));
        }
    }

    public Color SameHardwareColor
    {
        get => this._sameHardwareBackground.Color;
        set
        {
            this._sameHardwareBackground.Color = value;
            this.OnPropertyChanged(nameof(this.SameHardwareColor));
            this.OnPropertyChanged(nameof(this.BackgroundBrush));
        }
    }

    public Brush BackgroundBrush
    {
        get
        {
            // With no item, or with a type not listed below, the gradient brush is used.
            if (this.BarGraphItem == null)
                return this._defaultBackground;

            switch (this.BarGraphItem.Type)
            {
                case BarGraphItemType.Default:
                    return this._defaultBackground;
                case BarGraphItemType.SameHardware:
                    return this._sameHardwareBackground;

                case BarGraphItemType.Own:
                    return this._ownBackground;

                default:
                    return this._defaultBackground;
            }
        }
    }

    #endregion

    public void ApplyBar(BarGraphItem item, double maximumValue)
    {
        this.BarGraphItem = item;
        this.MaximumValue = maximumValue;

        // Each call builds fresh brushes; UpdateColors then fills the solid brushes and the shared
        // stops.
        this._defaultBackground = new LinearGradientBrush
        {
            StartPoint = this._startPoint,
            EndPoint = this._endPoint
        };

        this._defaultBackground.GradientStops.Add(this._startStop);
        this._defaultBackground.GradientStops.Add(this._endStop);

        this._ownBackground = new SolidColorBrush();
        this._sameHardwareBackground = new SolidColorBrush();

        this.UpdateColors();

        // Only a change to the Skin property triggers a recolor; other settings changes are
        // ignored.
        this._storageProvider.Settings().PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(GarteVio.Data.Settings.Settings.Skin))
                this.UpdateColors();
        };
    }
    
    #region Computed Properties

    /// <summary>
    /// Value 50, MaximumValue 200 and ControlWidth 400 give 50 / 200 * 400 = 100 pixels.
    /// </summary>
    public double BarWidth => this.BarGraphItem.Value / this.MaximumValue * this._controlWidth;

    public string Title
    {
        get
        {
            // Gives an empty string rather than null when no item is set; SubTitle and Value do
            // the same.
            if (this._barGraphItem != null)
                return this._barGraphItem.Title;

            return string.Empty;
        }
    }

    public string SubTitle
    {
        get
        {
            if (this._barGraphItem != null)
                return this._barGraphItem.SubTitle;

            return string.Empty;
        }
    }

    /// <summary>
    /// False when there is no item or its tooltip list is null; otherwise ListExtensions.HasItems
    /// decides.
    /// </summary>
    public bool HasToolTips => this._barGraphItem != null && this._barGraphItem.ToolTips != null && ListExtensions.HasItems(this._barGraphItem.ToolTips);

    public List<BarGraphItemToolTip> ToolTips => this._barGraphItem?.ToolTips;

    public string Value
    {
        get
        {
            if (this._barGraphItem != null)
                return ValueFormatter.FormatCents(this._barGraphItem.Value);

            return string.Empty;
        }
    }

    #endregion
}
