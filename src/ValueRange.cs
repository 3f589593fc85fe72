/*
 * Parses a text summary of grouped values into four floats: the leading value before "(avg ", and
 * then the values after "min ", "max " and "std.dev ". Each marker is searched case-insensitively,
 * and a missing part stays -1, or 0 for max and std.dev when parsing stops early.
 */
using System;
using System.Globalization;
using System.Linq;

public sealed class ValueRange
{
    private readonly float _avg;
    private readonly float _min;
    private readonly float _max;
    private readonly float _stdDev;

    public ValueRange(string groupResult)
    {
        var avgIndex = groupResult.IndexOf("(avg ", StringComparison.InvariantCultureIgnoreCase);
        var minIndex = groupResult.IndexOf("min ", StringComparison.InvariantCultureIgnoreCase);
        var maxIndex = groupResult.IndexOf("max ", StringComparison.InvariantCultureIgnoreCase);
        var stdDevIndex = groupResult.IndexOf("std.dev ", StringComparison.InvariantCultureIgnoreCase);

        // The average is the text before "(avg ", and only when that marker is not at the start;
        // the min slice runs from "min " up to "max ", so max must follow min.
        _avg = avgIndex > 0 ? ConvertToFloat(groupResult.Substring(0, avgIndex)) : -1;
        _min = minIndex >= 0 && maxIndex - minIndex > 0 ? ConvertToFloat(groupResult.Substring(minIndex, maxIndex - minIndex)) : -1;

        if (maxIndex == -1)
        {
            return;
        }

        if (stdDevIndex == -1)
        {
            _max = ConvertToFloat(groupResult.Substring(maxIndex));
            return;
        }

        // For example, "12.5 (avg min 10.0 max 15.0 std.dev 1.2)" gives 12.5, 10, 15 and 1.2,
        // because each slice keeps only its digits, dots and minus signs.
        _max = stdDevIndex - maxIndex > 0 ? ConvertToFloat(groupResult.Substring(maxIndex, stdDevIndex - maxIndex)) : -1;
        _stdDev = stdDevIndex > 0 ? ConvertToFloat(groupResult.Substring(stdDevIndex + "std.dev ".Length)) : -1;
    }

    public float GetFirstValue()
    {
        return _avg;
    }

    public float GetSecondValue()
    {
        return _min;
    }

    public float GetThirdValue()
    {
        return _max;
    }

    public float GetFourthValue()
    {
        return _stdDev;
    }

    /// <summary>
    /// A slice with no digits, dots or minus signs becomes an empty string, and float.Parse then
    /// throws FormatException.
    /// </summary>
    private static float ConvertToFloat(string stringValue)
    {
        var cloneCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        cloneCulture.NumberFormat.CurrencyDecimalSeparator = ".";
        return float.Parse(NumericString(stringValue), NumberStyles.Any, cloneCulture);
    }

    private static string NumericString(string stringValue)
    {
        return new string(stringValue.Where(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
    }
}
