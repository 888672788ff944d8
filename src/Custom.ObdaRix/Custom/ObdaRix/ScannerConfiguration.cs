/*
 * Converts crop and ultrasonic settings between public classes and their native structs. Each
 * class has a default constructor, an internal constructor that reads a native struct, and
 * ToNative. ToNative builds a fresh zero-initialised struct and copies the fields back into it.
 * CropPrecision maps by name onto ScanState Low, Normal, High and VeryHigh in both directions.
 */
using App.Dithering;
namespace Custom.ObdaRix {
    public class CropParameters {
        public byte bCropThreshold;
        public CropParameters.CropPrecision cropPrecision;
        /// <summary>
        /// 127 is the default crop threshold; being a byte, the field takes any value from 0 to
        /// 255.
        /// </summary>
        public CropParameters() {
            bCropThreshold = 127;
            cropPrecision = CropParameters.CropPrecision.NORMAL;
        }
        /// <summary>
        /// An unmatched Precision hits the default branch and never assigns cropPrecision, which
        /// then keeps the enum's zero value, NORMAL.
        /// </summary>
        internal CropParameters(App.Dithering.ScannerHelpers.ScanDeviceInfo info) {
            bCropThreshold = info.CropThreshold;
            switch (info.Precision) {
            default:
                return;
            case App.Dithering.ScannerHelpers.ScanState.Low:
                cropPrecision = CropParameters.CropPrecision.LOW;
                return;
            case App.Dithering.ScannerHelpers.ScanState.Normal:
                cropPrecision = CropParameters.CropPrecision.NORMAL;
                return;
            case App.Dithering.ScannerHelpers.ScanState.High:
                cropPrecision = CropParameters.CropPrecision.HIGHT;
                return;
            case App.Dithering.ScannerHelpers.ScanState.VeryHigh:
                cropPrecision = CropParameters.CropPrecision.VERYHIGHT;
                return;
            }
        }
        internal App.Dithering.ScannerHelpers.ScanDeviceInfo ToNative() {
            // Starting from default leaves every field of the native struct zeroed except
            // CropThreshold and Precision.
            App.Dithering.ScannerHelpers.ScanDeviceInfo native = default(App.Dithering.ScannerHelpers.ScanDeviceInfo);
            native.CropThreshold = bCropThreshold;
            // A cropPrecision outside the four named values matches no case, so Precision keeps
            // its default.
            switch (cropPrecision) {
            case CropParameters.CropPrecision.NORMAL:
                native.Precision = App.Dithering.ScannerHelpers.ScanState.Normal;
                break;
            case CropParameters.CropPrecision.LOW:
                native.Precision = App.Dithering.ScannerHelpers.ScanState.Low;
                break;
            case CropParameters.CropPrecision.HIGHT:
                native.Precision = App.Dithering.ScannerHelpers.ScanState.High;
                break;
            case CropParameters.CropPrecision.VERYHIGHT:
                native.Precision = App.Dithering.ScannerHelpers.ScanState.VeryHigh;
                break;
            }
            return native;
        }
        /// <summary>
        /// These numbers are the public values only; the native ScanState values are matched by
        /// name in the two switches, not by casting.
        /// </summary>
        public enum CropPrecision : int {
            NORMAL = 0,
            LOW = 1,
            HIGHT = 2,
            VERYHIGHT = 3,
        }
    }
    /// <summary>
    /// Settings for the ultrasonic double-feed sensor. Each byte is copied one-to-one into the
    /// native block's PeakFilter, AdcThreshold and SpaceThreshold fields, in both directions.
    /// </summary>
    public class ScannerUltrasonicParameters {
        public byte PeakFilter;
        public byte ADCThreshold;
        public byte SpaceThreshold;
        public ScannerUltrasonicParameters() {
            PeakFilter = 0;
            ADCThreshold = 0;
            SpaceThreshold = 0;
        }
        /// <summary>
        /// Reads only the three ultrasonic bytes and ignores the other fields of the status block.
        /// </summary>
        internal ScannerUltrasonicParameters(App.Dithering.ScannerHelpers.ScanStatusBlock status) {
            PeakFilter = status.PeakFilter;
            ADCThreshold = status.AdcThreshold;
            SpaceThreshold = status.SpaceThreshold;
        }
        internal App.Dithering.ScannerHelpers.ScanStatusBlock ToNative() {
            // Fields of the block other than the three copied stay zeroed.
            App.Dithering.ScannerHelpers.ScanStatusBlock native = default(App.Dithering.ScannerHelpers.ScanStatusBlock);
            native.PeakFilter = PeakFilter;
            native.AdcThreshold = ADCThreshold;
            native.SpaceThreshold = SpaceThreshold;
            return native;
        }
    }
}
