/*
 * Exposes the constants false and true as static read-only properties.
 */
#pragma warning disable 1591

namespace App.Sensors
{
    public static class ConstantFlags
    {
        public static bool Disabled => false;
        public static bool Enabled => true;
    }
}
