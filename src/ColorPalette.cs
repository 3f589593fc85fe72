/*
 * Supplies the program's colors from two sources: four lists of eleven color strings produced by
 * StringResolver, and fixed accent, text, highlight, selection, background and warning colors that
 * each pick one of two values by a bool. The index-based methods turn list entries into WPF
 * SolidColorBrushes or OxyPlot OxyColors. The WPF methods parse with ColorConverter and fall back
 * to opaque white when the result is not a Color, while the OxyPlot methods hand the string
 * straight to OxyColor.Parse. One index i selects matching entries across the lists, so valid
 * indices run from 0 to 10.
 */
using System.Windows.Media;
using OxyPlot;
using Color = System.Windows.Media.Color;

public static class ColorPalette
{
    /// <summary>
    /// Holds eleven entries, so CreateBrush, and ParseOxyColor with lightMode false, accept i from
    /// 0 to 10; a negative or larger i throws ArgumentOutOfRangeException from the list indexer.
    /// </summary>
    public static readonly System.Collections.Generic.List<string> PrimaryColorKeys = new System.Collections.Generic.List<string>(new[]
    {
        StringResolver.ResolveString(-406593527),
        StringResolver.ResolveString(-406593509),
        StringResolver.ResolveString(-406593491),
        StringResolver.ResolveString(-406593473),
        StringResolver.ResolveString(-406593471),
        StringResolver.ResolveString(-406593453),
        StringResolver.ResolveString(-406593435),
        StringResolver.ResolveString(-406593417),
        StringResolver.ResolveString(-406593415),
        StringResolver.ResolveString(-406593141),
        StringResolver.ResolveString(-406593123),
    });

    /// <summary>
    /// Within this class, only ParseOxyColor reads this list, and only when lightMode is true; it
    /// has the same length as PrimaryColorKeys, so one index picks the partner color.
    /// </summary>
    public static readonly System.Collections.Generic.List<string> SecondaryColorKeys = new System.Collections.Generic.List<string>(new[]
    {
        StringResolver.ResolveString(-406593105),
        StringResolver.ResolveString(-406593103),
        StringResolver.ResolveString(-406593085),
        StringResolver.ResolveString(-406593067),
        StringResolver.ResolveString(-406593049),
        StringResolver.ResolveString(-406593047),
        StringResolver.ResolveString(-406593029),
        StringResolver.ResolveString(-406593267),
        StringResolver.ResolveString(-406593249),
        StringResolver.ResolveString(-406593247),
        StringResolver.ResolveString(-406593229),
    });

    /// <summary>
    /// Paired with DarkBrushKeys by index: CreateThemedBrush and ParseOxyThemedColor read
    /// DarkBrushKeys[i] when darkTheme is true and LightBrushKeys[i] otherwise.
    /// </summary>
    public static readonly System.Collections.Generic.List<string> LightBrushKeys = new System.Collections.Generic.List<string>(new[]
    {
        StringResolver.ResolveString(-406593211),
        StringResolver.ResolveString(-406593195),
        StringResolver.ResolveString(-406593179),
        StringResolver.ResolveString(-406593163),
        StringResolver.ResolveString(-406592891),
        StringResolver.ResolveString(-406592875),
        StringResolver.ResolveString(-406592859),
        StringResolver.ResolveString(-406592843),
        StringResolver.ResolveString(-406592827),
        StringResolver.ResolveString(-406592811),
        StringResolver.ResolveString(-406592795),
    });

    public static readonly System.Collections.Generic.List<string> DarkBrushKeys = new System.Collections.Generic.List<string>(new[]
    {
        StringResolver.ResolveString(-406592779),
        StringResolver.ResolveString(-406593019),
        StringResolver.ResolveString(-406593003),
        StringResolver.ResolveString(-406592987),
        StringResolver.ResolveString(-406592971),
        StringResolver.ResolveString(-406592955),
        StringResolver.ResolveString(-406592939),
        StringResolver.ResolveString(-406592923),
        StringResolver.ResolveString(-406592907),
        StringResolver.ResolveString(-406592635),
        StringResolver.ResolveString(-406592619),
    });

    /// <summary>
    /// Parses PrimaryColorKeys[i] with ColorConverter and wraps the Color in a new brush; any other
    /// result gives white, and FromRgb sets alpha to 255, so that brush is opaque.
    /// </summary>
    public static SolidColorBrush CreateBrush(int i)
    {
        if (PrimaryColorKeys == null)
        {
            return new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        object color = System.Windows.Media.ColorConverter.ConvertFromString(PrimaryColorKeys[i]);
        if (color is Color)
        {
            Color brushColor = (Color)color;
            return new SolidColorBrush(brushColor);
        }

        return new SolidColorBrush(Color.FromRgb(255, 255, 255));
    }

    /// <summary>
    /// Same flow as CreateBrush, except that the theme flag picks the dark or light list before
    /// conversion.
    /// </summary>
    public static SolidColorBrush CreateThemedBrush(int i, bool darkTheme)
    {
        if (LightBrushKeys == null)
        {
            return new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        object color = System.Windows.Media.ColorConverter.ConvertFromString(darkTheme ? DarkBrushKeys[i] : LightBrushKeys[i]);
        if (color is Color)
        {
            Color brushColor = (Color)color;
            return new SolidColorBrush(brushColor);
        }

        return new SolidColorBrush(Color.FromRgb(255, 255, 255));
    }

    /// <summary>
    /// Has no fallback, unlike the WPF methods: whatever OxyColor.Parse makes of the string is
    /// returned as is.
    /// </summary>
    public static OxyColor ParseOxyColor(int i, bool lightMode)
    {
        return OxyColor.Parse(lightMode ? SecondaryColorKeys[i] : PrimaryColorKeys[i]);
    }

    public static OxyColor ParseOxyThemedColor(int i, bool darkTheme)
    {
        return OxyColor.Parse(darkTheme ? DarkBrushKeys[i] : LightBrushKeys[i]);
    }

    /// <summary>
    /// Both literals are #AARRGGBB strings with alpha FF, so either result is fully opaque.
    /// </summary>
    public static OxyColor GetOxyAccentColor(bool colorType)
    {
        return OxyColor.Parse(colorType ? "#FF56A8EB" : "#FF4285F4");
    }

    /// <summary>
    /// Returns default(Color), transparent black with every channel zero, when conversion does not
    /// yield a Color.
    /// </summary>
    public static Color GetAccentColor(bool colorType)
    {
        object color = System.Windows.Media.ColorConverter.ConvertFromString(colorType ? StringResolver.ResolveString(-406592565) : StringResolver.ResolveString(-406592583));
        if (color is Color)
        {
            Color brushColor = (Color)color;
            return brushColor;
        }

        return default(Color);
    }

    public static Color GetTextColor(bool colorType)
    {
        object color = System.Windows.Media.ColorConverter.ConvertFromString(colorType ? "#ffff1100" : "#ffee3344");
        if (color is Color)
        {
            Color brushColor = (Color)color;
            return brushColor;
        }

        return default(Color);
    }

    public static Color GetHighlightColor(bool colorType)
    {
        object color = System.Windows.Media.ColorConverter.ConvertFromString(colorType ? "#919191FF" : "#555555FF");
        if (color is Color)
        {
            Color brushColor = (Color)color;
            return brushColor;
        }

        return default(Color);
    }

    public static Color GetSelectionColor(bool colorType)
    {
        object color = System.Windows.Media.ColorConverter.ConvertFromString(colorType ? "#919191FF" : "#CCCCCCFF");
        if (color is Color)
        {
            Color brushColor = (Color)color;
            return brushColor;
        }

        return default(Color);
    }

    /// <summary>
    /// Built from byte values rather than parsed, so no fallback is needed and FromRgb makes both
    /// results opaque.
    /// </summary>
    public static Color GetBackgroundColor(bool colorType)
    {
        return colorType
            ? Color.FromRgb(42, 42, 56)
            : Color.FromRgb(66, 66, 66);
    }

    public static Color GetWarningColor(bool colorType)
    {
        return colorType
            ? Color.FromRgb(0, 239, 228)
            : Color.FromRgb(211, 47, 47);
    }
}
