/*
 * Holds the settings for one scanner pass and translates them to and from the driver's
 * ScannerHelpers types. Callers set the public fields and properties, or keep the defaults that
 * the constructor loads through Init. The scanner side then calls BuildDeviceSettings, which logs
 * the text from DescribeSettings and fills a ScanParameters structure. Some values are cast
 * straight to driver enums by number, while eject direction, file format and scan side go through
 * switch-based To/From pairs that fall back to a fixed value on unknown input. Color depth and
 * color channel are packed into one 16-bit pixel-format code, which DecodeColorDepth reads back
 * without the channel.
 */
using System;
using System.Drawing.Imaging;
using System.ComponentModel;
using App.Dithering;
using Custom.ObdaRix;

namespace Custom.ObdaRix
{
    /// <summary>
    /// The object is mutable and every value is read at the moment BuildDeviceSettings runs, so a
    /// change made afterwards only affects later calls.
    /// </summary>
    public class CuScanParameters
    {
        private const uint DefaultJpgQuality = 80u;
        private const int DefaultBrightness = 0;
        private const byte DefaultNumRetryMovement = 0;

        /// <summary>
        /// Starts at 80 here and Init sets it to 80 again. No range check is made, and the value is
        /// copied unchanged into JpegQuality.
        /// </summary>
        private uint _jpgQuality = (uint) 80;
        private ScanSideValue _scanSide;
        private PixelFormat _imageColorDepth;
        private ImageResolution _resolution;
        private ImageFileFormat _imageFileFormat;
        private bool _cropDeskew;
        /// <summary>
        /// Translated by ToDeviceMovement; a value outside the three named eject types is sent as
        /// HoldTicket.
        /// </summary>
        public CuScanner.ScannerEjectType TicketAfterScanMovement;
        /// <summary>
        /// Goes into the high byte of the pixel-format code by ConvertFromOutputFormat.
        /// DecodeColorDepth reads only the format byte, so the channel is not recovered from a
        /// device code.
        /// </summary>
        public ColorChannel ScanColorChannel;
        public bool HardwareDeskewing;
        /// <summary>
        /// Sent by numeric value, so LevelB goes out as 2 even though its description reads Level
        /// 1.
        /// </summary>
        public DoubleSheetDetectOpt DoubleSheetDetection;
        public PaperHeldBackDetectionOpt PaperHeldBackDetection;
        /// <summary>
        /// Copied unchanged, sign included, into the Brightness field; 0 is the Init default.
        /// </summary>
        public int Brightness;
        public byte NumRetryMovementBeforeStartScan;

        public CuScanParameters()
        {
            // Init is the only place defaults are set, so a new instance and a reset instance hold
            // the same values.
            Init();
        }

        /// <summary>
        /// Can be called again at any time to reset every setting to its default; values set
        /// earlier are overwritten, not merged.
        /// </summary>
        public void Init()
        {
            // Some defaults go through properties and others write the backing fields. Both are
            // plain assignments with no checks, so the outcome is the same either way.
            CropDeskew = true;
            ImageColorDepth = PixelFormat.Format24bppRgb;
            _scanSide = ScanSideValue.SIDE_A_AND_B;
            Resolution = ImageResolution.RESOLUTION_300_DPI;
            _imageFileFormat = ImageFileFormat.BMP;
            _jpgQuality = (uint) 80;
            TicketAfterScanMovement = CuScanner.ScannerEjectType.MOVE_BACKWARD;
            HardwareDeskewing = true;
            DoubleSheetDetection = DoubleSheetDetectOpt.LevelB;
            ScanColorChannel = ColorChannel.White_channel;
            PaperHeldBackDetection = PaperHeldBackDetectionOpt.On;
            Brightness = 0;
            NumRetryMovementBeforeStartScan = 0;
        }

        public PixelFormat ImageColorDepth
        {
            get { return _imageColorDepth; }
            set { _imageColorDepth = value; }
        }

        public ScanSideValue ScanSide
        {
            get { return _scanSide; }
            set { _scanSide = value; }
        }

        public ImageResolution Resolution
        {
            get { return _resolution; }
            set { _resolution = value; }
        }

        public ImageFileFormat ImageOutFormat
        {
            get { return _imageFileFormat; }
            set { _imageFileFormat = value; }
        }

        public bool CropDeskew
        {
            get { return _cropDeskew; }
            set { _cropDeskew = value; }
        }

        public uint JpgQuality
        {
            get {return _jpgQuality;}
            set {_jpgQuality = value;}
        }

        #region SDK CONVERSION METHODS (specified access)

        // Get the scan engine parameters.
        internal ScannerHelpers.ScanParameters BuildDeviceSettings()
        {
            // Logging comes before any conversion, so if ConvertFromOutputFormat throws, the log
            // still shows the settings that were rejected.
            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, DescribeSettings());
            ScannerHelpers.ScanParameters scanImage = new ScannerHelpers.ScanParameters();
            // CropDeskew and HardwareDeskewing are sent as 0 or 1.
            scanImage.CropDeskew = Convert.ToUInt32(CropDeskew);
            // Both detection options are cast by number into driver enums with other names; for
            // example, PaperHeldBackDetection.On becomes the DuplexSide value 1.
            scanImage.DoubleSheetDetection = (ScannerHelpers.ScanMode)DoubleSheetDetection;
            scanImage.PaperHeldBackDetection = (ScannerHelpers.DuplexSide) PaperHeldBackDetection;
            scanImage.HardwareDeskewing = Convert.ToUInt32(HardwareDeskewing);
            scanImage.JpegQuality = JpgQuality;
            scanImage.Brightness = Brightness;
            scanImage.Retries = NumRetryMovementBeforeStartScan;
            // This field is always sent as 0. The resolution is cast from the numeric dpi value.
            scanImage.Unused = Convert.ToUInt32(false);
            scanImage.Resolution = (ScannerHelpers.ScanSpeed) Resolution;
            scanImage.Movement = ToDeviceMovement(TicketAfterScanMovement);
            // The only step here that can throw. An ImageColorDepth other than 24bpp RGB, 1bpp
            // indexed or 8bpp indexed ends the call with ERR_UNSUPPORTED_OPTION, and no
            // ScanParameters is returned.
            scanImage.PixelFormat = ConvertFromOutputFormat(ImageColorDepth, ScanColorChannel);
            // Unknown file formats and sides do not throw; they fall back to Bmp and to both
            // sides.
            scanImage.FileFormat = ToDeviceFormat(ImageOutFormat);
            scanImage.Side = ToDeviceSide(ScanSide);
            return scanImage;
        }

        /// <summary>
        /// Builds the code with the low byte holding bits per pixel and the high byte holding the
        /// channel number. For example, Format8bppIndexed with Red_channel gives 8 | (1 &lt;&lt; 8)
        /// = 264 (0x0108), and the default 24bpp with White_channel gives 24 | (6 &lt;&lt; 8) =
        /// 1560 (0x0618).
        /// </summary>
        private ScannerHelpers.ScanPixelFormat ConvertFromOutputFormat(PixelFormat imageColorDepth,
            ColorChannel colorChannel)
        {
            //Unsigned short 16bit (0-65535)
            //	 The 8 bits msb are used to specify the color 
            //    The 8 bits lsb are used to specify the format

            ushort result = 0;

            switch (imageColorDepth)
            {
                case PixelFormat.Format24bppRgb:
                    result = 24;
                    break;

                case PixelFormat.Format1bppIndexed:
                    result = 1;
                    break;

                case PixelFormat.Format8bppIndexed:
                    result = 8;
                    break;

                default:
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Unsupported value: " + imageColorDepth);
                    throw new BraraRiaException(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION);
            }

            // The channel is cast to byte before the shift, so only its low 8 bits reach the high
            // byte and the result always fits in 16 bits.
            result |= (UInt16) (((byte) colorChannel) << 8);

            return (ScannerHelpers.ScanPixelFormat) result;
        }

        /// <summary>
        /// Reverses only the low byte of ConvertFromOutputFormat's code. For 0x0618 the low byte is
        /// 0x18 = 24, giving Format24bppRgb; the channel in the high byte is dropped.
        /// </summary>
        internal static PixelFormat DecodeColorDepth(ScannerHelpers.ScanPixelFormat value)
        {
            //Unsigned short 16bit (0-65535)
            //	 The 8 bits msb are used to specify the color 
            //    The 8 bits lsb are used to specify the format

            PixelFormat result = PixelFormat.Format24bppRgb;
            // Casting to UInt16 and then to byte keeps the low 8 bits and discards the channel
            // byte.
            uint colorType = (uint)(byte)(UInt16)value;

            switch (colorType)
            {
                case 1u:
                    result = PixelFormat.Format1bppIndexed;
                    break;

                case 8u:
                    result = PixelFormat.Format8bppIndexed;
                    break;

                case 24u:
                    result = PixelFormat.Format24bppRgb;
                    break;

                // The initial Format24bppRgb is never returned from this path, because any other
                // low byte throws.
                default:
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Unsupported value: " + value);

                    throw new BraraRiaException(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION);
            }

            return result;
        }


        /// <summary>
        /// Gives the driver code of the eject direction. This must stay
        /// the exact inverse of FromDeviceMovement. Unknown values fall back to holding the ticket.
        /// </summary>
        internal static ScannerHelpers.ScanOrientation ToDeviceMovement(CuScanner.ScannerEjectType value)
        {
            ScannerHelpers.ScanOrientation result;

            switch (value)
            {
                case CuScanner.ScannerEjectType.HOLD_TICKET:
                    result = ScannerHelpers.ScanOrientation.HoldTicket;
                    break;
                case CuScanner.ScannerEjectType.MOVE_FORWARD:
                    result = ScannerHelpers.ScanOrientation.MoveForward;
                    break;
                case CuScanner.ScannerEjectType.MOVE_BACKWARD:
                    result = ScannerHelpers.ScanOrientation.MoveBackward;
                    break;
                default:
                    result = ScannerHelpers.ScanOrientation.HoldTicket;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown codes map to HOLD_TICKET, so a round trip of an unknown value does not
        /// keep it.
        /// </summary>
        internal static CuScanner.ScannerEjectType FromDeviceMovement(ScannerHelpers.ScanOrientation value)
        {
            CuScanner.ScannerEjectType result;

            switch (value)
            {
                case ScannerHelpers.ScanOrientation.HoldTicket:
                    result = CuScanner.ScannerEjectType.HOLD_TICKET;
                    break;
                case ScannerHelpers.ScanOrientation.MoveForward:
                    result = CuScanner.ScannerEjectType.MOVE_FORWARD;
                    break;
                case ScannerHelpers.ScanOrientation.MoveBackward:
                    result = CuScanner.ScannerEjectType.MOVE_BACKWARD;
                    break;
                default:
                    result = CuScanner.ScannerEjectType.HOLD_TICKET;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inverse of ToDeviceFormat, matched member by member rather than by number. An
        /// unrecognised driver code is logged and read as BMP, so a caller cannot tell it apart
        /// from a real Bmp.
        /// </summary>
        internal static ImageFileFormat FromDeviceFormat(ScannerHelpers.ScanPageFormat value)
        {
            ImageFileFormat result;

            switch (value)
            {

                case ScannerHelpers.ScanPageFormat.Bmp:
                    result = ImageFileFormat.BMP;
                    break;

                case ScannerHelpers.ScanPageFormat.Jpg:
                    result = ImageFileFormat.JPG;
                    break;

                case ScannerHelpers.ScanPageFormat.Tiff:
                    result = ImageFileFormat.TIFF;
                    break;

                case ScannerHelpers.ScanPageFormat.Raw:
                    result = ImageFileFormat.RAW;
                    break;

                case ScannerHelpers.ScanPageFormat.JpgNative:
                    result = ImageFileFormat.JPG_NATIVE;
                    break;

                case ScannerHelpers.ScanPageFormat.TiffCompRle:
                    result = ImageFileFormat.TIFF_COMP_RLE;
                    break;

                case ScannerHelpers.ScanPageFormat.TiffCompLzw:
                    result = ImageFileFormat.TIFF_COMP_LZW;
                    break;

                case ScannerHelpers.ScanPageFormat.TiffCompCcitt4:
                    result = ImageFileFormat.TIFF_COMP_CCITT4;
                    break;

                case ScannerHelpers.ScanPageFormat.TiffCompCcitt3:
                    result = ImageFileFormat.TIFF_COMP_CCITT3;
                    break;

                case ScannerHelpers.ScanPageFormat.Png:
                    result = ImageFileFormat.PNG;
                    break;

                default:
                    result = ImageFileFormat.BMP;
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Unsupported value: " + value);
                    break;

            }

            return result;
        }

        /// <summary>
        /// Must stay the exact inverse of FromDeviceFormat. Adding a file type needs a case in both
        /// methods, otherwise it is silently sent as Bmp.
        /// </summary>
        internal static ScannerHelpers.ScanPageFormat ToDeviceFormat(ImageFileFormat value)
        {
            ScannerHelpers.ScanPageFormat result;

            switch (value)
            {
                case ImageFileFormat.BMP:
                    result = ScannerHelpers.ScanPageFormat.Bmp;
                    break;

                case ImageFileFormat.JPG:
                    result = ScannerHelpers.ScanPageFormat.Jpg;
                    break;

                case ImageFileFormat.TIFF:
                    result = ScannerHelpers.ScanPageFormat.Tiff;
                    break;

                case ImageFileFormat.RAW:
                    result = ScannerHelpers.ScanPageFormat.Raw;
                    break;

                case ImageFileFormat.JPG_NATIVE:
                    result = ScannerHelpers.ScanPageFormat.JpgNative;
                    break;

                case ImageFileFormat.TIFF_COMP_RLE:
                    result = ScannerHelpers.ScanPageFormat.TiffCompRle;
                    break;

                case ImageFileFormat.TIFF_COMP_LZW:
                    result = ScannerHelpers.ScanPageFormat.TiffCompLzw;
                    break;

                case ImageFileFormat.TIFF_COMP_CCITT4:
                    result = ScannerHelpers.ScanPageFormat.TiffCompCcitt4;
                    break;

                case ImageFileFormat.TIFF_COMP_CCITT3:
                    result = ScannerHelpers.ScanPageFormat.TiffCompCcitt3;
                    break;

                case ImageFileFormat.PNG:
                    result = ScannerHelpers.ScanPageFormat.Png;
                    break;

                default:
                    result = ScannerHelpers.ScanPageFormat.Bmp;
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Unsupported value: " + value);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Several device codes collapse onto one System.Drawing format. For example, both JPEG
        /// variants give Jpeg and every compressed TIFF gives Tiff, so this cannot be reversed.
        /// RAW has no case and falls to Bmp with a logged notice.
        /// </summary>
        internal static System.Drawing.Imaging.ImageFormat ToImageFormat(ScannerHelpers.ScanPageFormat value)
        {
            System.Drawing.Imaging.ImageFormat result;

            switch (value)
            {
                case ScannerHelpers.ScanPageFormat.Bmp:
                    result = System.Drawing.Imaging.ImageFormat.Bmp;
                    break;

                case ScannerHelpers.ScanPageFormat.Jpg:
                    result = System.Drawing.Imaging.ImageFormat.Jpeg;
                    break;

                case ScannerHelpers.ScanPageFormat.Tiff:
                    result = System.Drawing.Imaging.ImageFormat.Tiff;
                    break;

                case ScannerHelpers.ScanPageFormat.Png:
                    result = System.Drawing.Imaging.ImageFormat.Png;
                    break;

                case ScannerHelpers.ScanPageFormat.JpgNative:
                    result = System.Drawing.Imaging.ImageFormat.Jpeg;
                    break;

                case ScannerHelpers.ScanPageFormat.TiffCompRle:
                case ScannerHelpers.ScanPageFormat.TiffCompLzw:
                case ScannerHelpers.ScanPageFormat.TiffCompCcitt4:
                case ScannerHelpers.ScanPageFormat.TiffCompCcitt3:
                    result = System.Drawing.Imaging.ImageFormat.Tiff;
                    break;

                default:
                    result = System.Drawing.Imaging.ImageFormat.Bmp;
                    // The notice text comes from a localized resource format string, with the
                    // code's name as its argument.
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, String.Format(resources.StringNotificationNotSupported, value.ToString()));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown driver codes are read as SIDE_A_AND_B without logging, the same value Init uses
        /// as the default.
        /// </summary>
        internal static ScanSideValue FromDeviceSide(ScannerHelpers.ScanDataType value)
        {
            ScanSideValue result;

            switch (value)
            {
                case ScannerHelpers.ScanDataType.SideA:
                    result = ScanSideValue.SIDE_A;
                    break;

                case ScannerHelpers.ScanDataType.SideB:
                    result = ScanSideValue.SIDE_B;
                    break;

                case ScannerHelpers.ScanDataType.SideAAndB:
                    result = ScanSideValue.SIDE_A_AND_B;
                    break;

                default:
                    result = ScanSideValue.SIDE_A_AND_B;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inverse of FromDeviceSide; a ScanSideValue outside 1 to 3 is sent as SideAAndB, again
        /// without logging.
        /// </summary>
        internal static ScannerHelpers.ScanDataType ToDeviceSide(ScanSideValue value)
        {
            ScannerHelpers.ScanDataType result;

            switch (value)
            {
                case ScanSideValue.SIDE_A:
                    result = ScannerHelpers.ScanDataType.SideA;
                    break;

                case ScanSideValue.SIDE_B:
                    result = ScannerHelpers.ScanDataType.SideB;
                    break;

                case ScanSideValue.SIDE_A_AND_B:
                    result = ScannerHelpers.ScanDataType.SideAAndB;
                    break;

                default:
                    result = ScannerHelpers.ScanDataType.SideAAndB;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds one string by joining resource labels with each value. Enum values print as their
        /// member name, such as RESOLUTION_300_DPI, or as a number if the value is not a named
        /// member. Bools print as True or False, and PaperHeldBackDetection goes through the
        /// GetDescription extension instead of ToString. The retry count is not part of the text.
        /// </summary>
        internal string DescribeSettings()
        {
            string result = "INFORMATION ABOUT IMAGE FORMAT:";

            result +=
                resources.StringScanColorMode +
                ImageColorDepth +
                resources.StringScanSide +
                ScanSide +
                resources.StringScanResolution +
                Resolution +
                resources.StringScanOutFormat +
                ImageOutFormat +
                resources.StringScanJpegQuality +
                JpgQuality +
                resources.StringScanColorChannel +
                ScanColorChannel +
                resources.StringScanTktMovement +
                TicketAfterScanMovement +
                resources.StringScanHwDeskewing +
                HardwareDeskewing +
                resources.StringScanCropDeskew +
                CropDeskew +
                resources.StringScanDoubleSheet +
                DoubleSheetDetection +
                resources.StringScanHeldBackDetection +
                PaperHeldBackDetection.GetDescription() +
                resources.StringScanBrightness +
                Brightness;

            return result;
        }

        #endregion

        /// <summary>
        /// The numbers 1, 2, 3 and 6 become the high byte of the pixel-format code; 6 is the
        /// default.
        /// </summary>
        public enum ColorChannel
        {
            [Description("Red channel")]
            Red_channel = 1,
            [Description("Green channel")]
            Green_channel = 2,
            [Description("Blue channel")]
            Blue_channel = 3,
            [Description("White channel (all channels)")]
            White_channel = 6
        }

        /// <summary>
        /// These uint values are what the driver receives. Each Description label is one lower than
        /// its number, except Off.
        /// </summary>
        public enum DoubleSheetDetectOpt : uint
        {
            [Description("Off")]
            Off = 0,
            [Description("Level 0")]
            LevelA = 1,
            [Description("Level 1")]
            LevelB = 2,
            [Description("Level 2")]
            LevelC = 3,
            [Description("Level 3")]
            LevelD = 4
        }

        /// <summary>
        /// Cast by number to the driver's DuplexSide in BuildDeviceSettings, so Off sends 0 and On
        /// sends 1.
        /// </summary>
        public enum PaperHeldBackDetectionOpt : uint
        {
            [Description("Off")]
            Off = 0,
            [Description("On")]
            On = 1
        }

        /// <summary>
        /// Its values 1 to 3 match the red, green and blue entries of ColorChannel by number.
        /// </summary>
        public enum GammaChannelValue : byte
        {
            [Description("Channel Red")]
            CHANNEL_RED = 1,
            [Description("Channel Green")]
            CHANNEL_GREEN = 2,
            [Description("Channel Blue")]
            CHANNEL_BLUE = 3,
        }

        /// <summary>
        /// Valid choice for Image File Format
        /// </summary>
        public enum ImageFileFormat
        {
            /// <summary>
            /// The conversions in this class match these members by name in switch statements, so
            /// these numbers do not reach the driver through them.
            /// </summary>
            [Description("BMP")]
            BMP = 0,
            [Description("JPEG")]
            JPG = 1,
            [Description("TIFF (no compr)")]
            TIFF = 2,
            [Description("RAW")]
            RAW = 3,
            [Description("Native hw JPEG")]
            JPG_NATIVE = 4,
            [Description("TIFF (RLE compr)")]
            TIFF_COMP_RLE = 5,
            [Description("TIFF (LZW compr)")]
            TIFF_COMP_LZW = 6,
            [Description("TIFF (CCITT4 compr)")]
            TIFF_COMP_CCITT4 = 7,
            [Description("TIFF (CCITT3 compr)")]
            TIFF_COMP_CCITT3 = 8,
            [Description("PNG")]
            PNG = 9
        }

        /// <summary>
        /// Valid choice for image resolution
        /// </summary>
        public enum ImageResolution : uint
        {
            /// <summary>
            /// Each value equals its dpi because BuildDeviceSettings casts it by number; a new
            /// resolution needs its dpi as its value.
            /// </summary>
            [Description("100 dpi image resolution")]
            RESOLUTION_100_DPI = 100,
            [Description("150 dpi image resolution")]
            RESOLUTION_150_DPI = 150,
            [Description("200 dpi image resolution")]
            RESOLUTION_200_DPI = 200,
            [Description("250 dpi image resolution")]
            RESOLUTION_250_DPI = 250,
            [Description("300 dpi image resolution")]
            RESOLUTION_300_DPI = 300,
            [Description("600 dpi image resolution")]
            RESOLUTION_600_DPI = 600
        }

        /// <summary>
        /// Valid choice for scan side
        /// </summary>
        public enum ScanSideValue : byte
        {
            /// <summary>
            /// Converted through switches in ToDeviceSide and FromDeviceSide; anything outside 1 to
            /// 3 becomes both sides.
            /// </summary>
            [Description("Side A")]
            SIDE_A = 1,
            [Description("Side B")]
            SIDE_B = 2,
            [Description("Side A and B")]
            SIDE_A_AND_B = 3
        }


    }
}
