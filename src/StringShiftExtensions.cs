using System;

/// <summary>
/// String extension helper class.
/// </summary>
public static class StringShiftExtensions
{
    /// <summary>
    /// Encodes a string by rotating each character by the provided value.
    /// </summary>
    /// <param name="inString">The string to encode.</param>
    /// <param name="degree">The degree of rotation for each character.</param>
    /// <returns>The encoded string.</returns>
    public static string Shift(this string inString, short degree)
    {
        var maxChar = Convert.ToInt32(char.MaxValue);
        var minChar = Convert.ToInt32(char.MinValue);
        var chars = inString.ToCharArray();
        for (var i = 0; i < chars.Length; i++)
        {
            // Moves each UTF-16 code unit by degree, which may be negative.
            var characterPosition = Convert.ToInt32(chars[i]) + degree;
            if (characterPosition > maxChar)
            {
                // Wraps by char.MaxValue, not by 65536, so the result is one off from a true
                // modulo. 65535 + 1 becomes 1, not 0.
                characterPosition -= maxChar;
            }
            else if (characterPosition < minChar)
            {
                characterPosition += maxChar;
            }

            // Works on single code units, so surrogate pairs are shifted one half at a time.
            chars[i] = Convert.ToChar(characterPosition);
        }

        return new string(chars);
    }
}
