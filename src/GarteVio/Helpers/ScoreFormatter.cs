/*
 * Formats ints with current-culture thousands separators and no decimals: en-US turns 1234567 into
 * 1,234,567.
 */
namespace GarteVio.Helpers {
    public static class ScoreFormatter {
        public static string FormatThousands(int value) {
            return value.ToString("N0");
        }
    }
}
