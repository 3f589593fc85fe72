/*
 * Drives one bar of a bar chart: its width is the entry's value over a shared maximum, scaled to
 * the control width, and its background brush depends on the entry type. UpdateBar must run first.
 * It sets the entry and the maximum, builds the gradient and solid brushes, applies colours for
 * the current skin, and subscribes to settings so that a Skin change recolours the bar. The two
 * gradient stops are fields shared with the gradient brush and changed in place. The end stop's
 * offset is recomputed whenever the entry or the maximum changes.
 */
using System.ComponentModel;
using GarteVio.Data.Settings;
using GarteVio.Data.Benchmark;
using GarteVio.Data.Benchmark.Upload;
using System.Windows;
using System.Windows.Media;

public sealed class BarGraphItemViewModel : NotifyPropertyChangedBase, IBarGraphViewModel, INotifyPropertyChanged
{
    private readonly SettingsProvider settingsProvider;

    private double controlWidth;

    private double maximumValue;

    private BarGraphEntry barGraphItem;

    private LinearGradientBrush gradientBrush;

    private SolidColorBrush ownBrush;

    private SolidColorBrush sameHardwareBrush;

    /// <summary>
    /// The gradient runs left to right at mid-height, in the brush's relative 0 to 1 coordinates.
    /// </summary>
    private readonly Point startPoint = new(0.0, 0.5);

    private readonly Point endPoint = new(1.0, 0.5);

    /// <summary>
    /// Both stops are added to gradientBrush by reference, so changing their colour or offset
    /// alters the brush already on screen.
    /// </summary>
    private readonly GradientStop startStop = new(Colors.DarkRed, 0.0);

    private readonly GradientStop endStop = new(Colors.Green, 1.0);

    public BarGraphItemViewModel(SettingsProvider settingsProvider)
    {
        this.settingsProvider = settingsProvider;
    }

    private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only a Skin change triggers recolouring; every other settings change is ignored.
        if (e.PropertyName == "Skin")
        {
            UpdateColors();
        }
    }

    private void UpdateColors()
    {
        // Every colour is chosen by whether the skin is Garlelix.
        StartColor = ColorPalette.GetHighlightColor(settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        EndColor = ColorPalette.GetSelectionColor(settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        OwnColor = ColorPalette.GetTextColor(settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        SameHardwareColor = ColorPalette.GetAccentColor(settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
    }

    public BarGraphEntry BarGraphItem
    {
        get
        {
            return barGraphItem;
        }
        set
        {
            if (!this.SetReference(ref barGraphItem, value, null, "BarGraphItem"))
            {
                return;
            }

            // The offset is the inverse of the bar's share of the maximum. For example, value 50
            // and maximum 200 give 1.0 / 0.25 = 4.0, so a quarter-length bar shows only the first
            // quarter of the red-to-green ramp and all bars share one colour scale.
            endStop.Offset = 1.0 / (BarGraphItem.Value / MaximumValue);
            // An empty property name tells bindings that every property changed, so Title, Value,
            // BarWidth and BackgroundBrush are all reread.
            RaisePropertyChanged2(string.Empty);
        }
    }

    public double ControlWidth
    {
        get
        {
            return controlWidth;
        }
        set
        {
            // A zero width is ignored, which keeps the last nonzero width for BarWidth.
            if (value == 0.0)
            {
                return;
            }

            this.SetStruct(ref controlWidth, value, ["BarWidth"]);
        }
    }

    public double MaximumValue
    {
        get
        {
            return maximumValue;
        }
        set
        {
            if (!this.SetStruct(ref maximumValue, value, ["BarWidth"]))
            {
                return;
            }

            // This dereferences BarGraphItem, so an entry must already be set before MaximumValue
            // changes.
            endStop.Offset = 1.0 / (BarGraphItem.Value / MaximumValue);
        }
    }

    public Color StartColor
    {
        get
        {
            return startStop.Color;
        }
        set
        {
            startStop.Color = value;
            RaisePropertyChanged2("StartColor");
            RaisePropertyChanged2("BackgroundBrush");
        }
    }

    public Color EndColor
    {
        get
        {
            return endStop.Color;
        }
        set
        {
            endStop.Color = value;
            RaisePropertyChanged2("EndColor");
            RaisePropertyChanged2("BackgroundBrush");
        }
    }

    public Color OwnColor
    {
        get
        {
            return ownBrush.Color;
        }
        set
        {
            ownBrush.Color = value;
            RaisePropertyChanged2("OwnColor");
            RaisePropertyChanged2("BackgroundBrush");
        }
    }

    public Color SameHardwareColor
    {
        get
        {
            return sameHardwareBrush.Color;
        }
        set
        {
            sameHardwareBrush.Color = value;
            RaisePropertyChanged2("SameHardwareColor");
            RaisePropertyChanged2("BackgroundBrush");
        }
    }

    public Brush BackgroundBrush
    {
        get
        {
            // Without an entry, and for Default or unlisted types, the gradient is used; only
            // SameHardware and Own get solid colours.
            if (BarGraphItem == null)
            {
                return gradientBrush;
            }

            return BarGraphItem.Type switch
            {
                BarGraphItemType.Default => gradientBrush,
                BarGraphItemType.SameHardware => sameHardwareBrush,
                BarGraphItemType.Own => ownBrush,
                _ => gradientBrush,
            };
        }
    }

    public void UpdateBar(BarGraphEntry entry, double maximum)
    {
        BarGraphItem = entry;
        MaximumValue = maximum;
        // Brushes are created after the entry and maximum are set, and before UpdateColors, whose
        // setters write into these brushes. The colour properties therefore need UpdateBar to have
        // run.
        gradientBrush = new LinearGradientBrush
        {
            StartPoint = startPoint,
            EndPoint = endPoint
        };
        gradientBrush.GradientStops.Add(startStop);
        gradientBrush.GradientStops.Add(endStop);
        ownBrush = new SolidColorBrush();
        sameHardwareBrush = new SolidColorBrush();
        UpdateColors();
        settingsProvider.GetSettings().PropertyChanged += OnSettingsPropertyChanged;
    }

    public double BarWidth
    {
        get
        {
            // For example, value 50, maximum 200 and control width 400 give 50 / 200 × 400 = 100.
            return BarGraphItem.Value / MaximumValue * controlWidth;
        }
    }

    public string Title
    {
        get
        {
            if (barGraphItem != null)
            {
                return barGraphItem.Title;
            }

            return string.Empty;
        }
    }

    public string SubTitle
    {
        get
        {
            if (barGraphItem != null)
            {
                return barGraphItem.SubTitle;
            }

            return string.Empty;
        }
    }

    public bool HasToolTips
    {
        get
        {
            return barGraphItem != null && barGraphItem.ToolTips != null && ListHelper.HasItems(barGraphItem.ToolTips);
        }
    }

    public System.Collections.Generic.List<BarGraphItemToolTip> ToolTips
    {
        get
        {
            return barGraphItem?.ToolTips;
        }
    }

    public string Value
    {
        get
        {
            if (barGraphItem != null)
            {
                return ValueFormatter.FormatHundredths(barGraphItem.Value);
            }

            return string.Empty;
        }
    }
}
