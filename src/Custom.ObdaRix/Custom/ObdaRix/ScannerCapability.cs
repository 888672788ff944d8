/*
 * Turns a native settings block into a managed capability record. The constructor accepts only the
 * A4, A6 and MM80 paper sizes and logs and throws for anything else. It then maps each numeric
 * sensor and feature flag to a bool. SetFallbackCapabilities overwrites a fixed subset of the
 * fields with defaults.
 */
using App.Dithering;
namespace Custom.ObdaRix {
    public class ScannerCapability {
        public ScannerType PaperMaxSize;
        public bool DoubleSheetSensor;
        public bool PaperHeldBackCap;
        public bool CoverOpenSensor;
        public bool CisUp;
        public bool CisDown;
        public bool DoubleMotor;
        public bool MICRDataCMC7Reader;
        public bool LedBarPresent;
        public bool RGBLedBar;
        public bool HardwareDeskewingSupported;
        internal ScannerCapability(App.Dithering.ScannerHelpers.ScanSettingsBlock settings) {
            // Each known size is copied by an explicit branch, so a new ScannerType value must be
            // added here or construction fails.
            if (settings.PaperMaxSize == ScannerType.A4) {
                PaperMaxSize = ScannerType.A4;
            } else if (settings.PaperMaxSize == ScannerType.A6) {
                PaperMaxSize = ScannerType.A6;
            } else if (settings.PaperMaxSize == ScannerType.MM80) {
                PaperMaxSize = ScannerType.MM80;
            } else {
                // The unknown size is logged with its value before the pause and the throw, so the
                // log shows what the device reported.
                App.Dithering.ScanBridge.WriteLog(App.Dithering.ScanBridge.GetCallerMethodName(), App.Dithering.ScanBridge.LevelError, Utilities.FormatText<string, object>(Utilities.ResourceDecoder.DecodeStringTable(1083018032, 3, 9, null), Utilities.ResourceDecoder.TextHelpers.ObjectToString<object>(settings.PaperMaxSize, 'Î', 'ø'), 659, 690));
                Utilities.ResourceDecoder.SleepThread(100, 'ū', 'ă');
                // Because the constructor throws, no capability object is returned for an
                // unsupported paper size.
                throw new BraraRiaException(BraraRiaException.ScannerError.ERR_NULL_OR_INVALID_PARAM);
            }
            // Any non-zero value means the capability is present.
            DoubleSheetSensor = StringDecoder.DecoderHelpers.ConvertToBool(settings.DoubleSheetSensor, 711, 678);
            PaperHeldBackCap = StringDecoder.DecoderHelpers.ConvertToBool(settings.PaperHeldBackSensor, 761, 664);
            CoverOpenSensor = StringDecoder.DecoderHelpers.ConvertToBool(settings.CoverOpenSensor, 111, 14);
            CisUp = StringDecoder.DecoderHelpers.ConvertToBool(settings.CisUp, 921, 1016);
            CisDown = StringDecoder.DecoderHelpers.ConvertToBool(settings.CisDown, 874, 779);
            DoubleMotor = System.Convert.ToBoolean(settings.DoubleMotor);
            MICRDataCMC7Reader = System.Convert.ToBoolean(settings.MagneticInkReader);
            LedBarPresent = System.Convert.ToBoolean(settings.LedBar);
            RGBLedBar = System.Convert.ToBoolean(settings.RgbLedBar);
            HardwareDeskewingSupported = System.Convert.ToBoolean(settings.HardwareDeskewing);
        }
        /// <summary>
        /// Sets only six fields; DoubleMotor, MICRDataCMC7Reader, LedBarPresent, RGBLedBar and
        /// HardwareDeskewingSupported keep their current values, and PaperHeldBackCap is forced to
        /// false.
        /// </summary>
        internal void SetFallbackCapabilities() {
            PaperMaxSize = ScannerType.A4;
            DoubleSheetSensor = true;
            PaperHeldBackCap = false;
            CoverOpenSensor = true;
            CisUp = true;
            CisDown = true;
        }
    }
}
