/*
 * Holds three shared integer defaults, 1, 0 and 0, as writable static fields rather than
 * constants.
 */
namespace App.Dithering {
    internal static class ScanFlags {
        public static int DefaultEnabled = 1;
        public static int DefaultDisabled = 0;
        public static int DefaultZero = 0;
    }
}
