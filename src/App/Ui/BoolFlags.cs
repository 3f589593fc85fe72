/*
 * Exposes the constants false and true as two static read-only properties.
 */
namespace App.Ui {
    public static class BoolFlags {
        public static bool Never => false;

        public static bool Always => true;
    }
}
