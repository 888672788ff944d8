/*
 * ScannerHelpers groups the scanner interop definitions: constants, a density-to-code lookup, flag
 * and value enums, and packed sequential structs. The structs carry no behaviour; StructLayout and
 * MarshalAs fix their byte layouts so they can be marshaled to and from unmanaged memory. Enum
 * backing types (byte, ushort or uint) set how many bytes each field takes. The only logic lives
 * in GetLowByte and ResolveDensityCode, and no state is shared.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using Custom.ObdaRix;

namespace App.Dithering
{
    internal static class ScannerHelpers
    {
        /// <summary>
        /// With CharSet.Unicode this gives Label 256 UTF-16 slots (512 bytes); the marshaler keeps
        /// one slot for the terminating null, so at most 255 characters are stored.
        /// </summary>
        private const int MaxLabelLength = 0x100;

        public const uint ProtocolVersion = 6;

        /// <summary>
        /// Casting to ushort and then to byte keeps only the low 8 bits. For example, Rgb24 is 776
        /// (0x0308) and gives 8, and Mono1 is 257 (0x0101) and gives 1.
        /// </summary>
        private static byte GetLowByte(ScannerHelpers.ScanPixelFormat format)
        {
            byte lowByte = (byte)(ushort)format;
            return lowByte;
        }

        /// <summary>
        /// Maps the nine densities, from DENSITY_M50 up to DENSITY_P50, onto the digit codes '0' to
        /// '8' (48 to 56). For example, DENSITY_NORMAL gives Four (52). Any other value, including
        /// an undefined cast integer, gives Unknown (255).
        /// </summary>
        internal static ScannerHelpers.ScanResultCode ResolveDensityCode(CuScanner.ScannerPrintDensity density)
        {
            switch (density)
            {
                case CuScanner.ScannerPrintDensity.DENSITY_M50:
                    return ScannerHelpers.ScanResultCode.Zero;
                case CuScanner.ScannerPrintDensity.DENSITY_M37:
                    return ScannerHelpers.ScanResultCode.One;
                case CuScanner.ScannerPrintDensity.DENSITY_M25:
                    return ScannerHelpers.ScanResultCode.Two;
                case CuScanner.ScannerPrintDensity.DENSITY_M12:
                    return ScannerHelpers.ScanResultCode.Three;
                case CuScanner.ScannerPrintDensity.DENSITY_NORMAL:
                    return ScannerHelpers.ScanResultCode.Four;
                case CuScanner.ScannerPrintDensity.DENSITY_P12:
                    return ScannerHelpers.ScanResultCode.Five;
                case CuScanner.ScannerPrintDensity.DENSITY_P25:
                    return ScannerHelpers.ScanResultCode.Six;
                case CuScanner.ScannerPrintDensity.DENSITY_P37:
                    return ScannerHelpers.ScanResultCode.Seven;
                case CuScanner.ScannerPrintDensity.DENSITY_P50:
                    return ScannerHelpers.ScanResultCode.Eight;
                default:
                    return ScannerHelpers.ScanResultCode.Unknown;
            }
        }

        /// <summary>
        /// Members combine with bitwise OR, so Preview | Color is 5; bit 0x0002 has no named
        /// member.
        /// </summary>
        [Flags]
        internal enum ScanFlags : uint
        {
            None = 0x0000,
            Preview = 0x0001,
            Color = 0x0004,
            Auto = 0x0008,
        }

        /// <summary>
        /// Pack = 1 leaves no padding. The three uints fill bytes 0 to 11, so Label starts at byte
        /// 12 and fills 512 bytes; FileType and the 63-byte Reserved array follow Type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct ScanBatchHeader
        {
            public uint Handle;
            public uint VendorId;
            public uint ProductId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxLabelLength)]
            public string Label;
            public ScannerType Type;
            public ScannerHelpers.ScanFileType FileType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 63)]
            public byte[] Reserved;
        }

        internal enum ScanState : uint
        {
            Normal = 0,
            Low = 1,
            High = 2,
            VeryHigh = 3
        }

        /// <summary>
        /// No member has the value 3, so a raw 3 read into this type has no name.
        /// </summary>
        internal enum ScanSource : uint
        {
            FastBlinking = 0,
            Off = 1,
            SlowBlinking = 2,
            On = 4
        }

        internal enum DuplexSide : uint
        {
            Off = 0,
            On = 1
        }

        internal enum ScanMode : uint
        {
            Off = 0x00000000,
            LevelA = 0x00000001,
            LevelB = 0x00000002,
            LevelC = 0x00000003,
            LevelD = 0x00000004,
        }

        /// <summary>
        /// Each digit member holds the code point of its character as a uint, so Zero is 48 and
        /// Eight is 56. Unknown (255) lies outside that range.
        /// </summary>
        internal enum ScanResultCode : uint
        {
            Zero = '0',
            One = '1',
            Two = '2',
            Three = '3',
            Four = '4',
            Five = '5',
            Six = '6',
            Seven = '7',
            Eight = '8',
            Unknown = 0xFF
        }

        internal enum ScanCapability : uint
        {
            DuplexSupport = 1,
            FeederSupport = 2,
            TransparencySupport = 4,
            AutoCrop = 8,
        }

        /// <summary>
        /// Each member's value equals the number in its name, so a cast to uint gives that number
        /// directly.
        /// </summary>
        internal enum ScanSpeed : uint
        {
            Dpi100 = 100,
            Dpi150 = 150,
            Dpi200 = 200,
            Dpi250 = 250,
            Dpi300 = 300,
            Dpi600 = 600,
        }

        /// <summary>
        /// Packed sequential layout: the uint-backed Mode sits between two uints, and the three
        /// single-byte fields are followed directly by the 64-byte Reserved array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ScanJobHeader
        {
            /// <summary>
            /// Offsets are 0 for Channels, 4 for Mode and 8 for ResetPrevious. Red, Green and Blue
            /// sit at 12, 13 and 14, and Reserved runs from 15, for 79 bytes in total.
            /// </summary>
            internal uint Channels;
            internal ScannerHelpers.ScanSource Mode;
            internal uint ResetPrevious;
            internal byte Red;
            internal byte Green;
            internal byte Blue;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] Reserved;
        }

        internal enum ScanDataType : byte
        {
            SideA = 1,
            SideB = 2,
            SideAAndB = 3,
        }

        internal enum ScanToggle : byte
        {
            Off = 0,
            On = 1,
            Any = 255,
        }

        /// <summary>
        /// The values are implicit, running from Tiff = 0 to JpgNative = 9, so inserting or
        /// reordering members changes every later byte value.
        /// </summary>
        internal enum ScanPageFormat : byte
        {
            Tiff,
            Bmp,
            Jpg,
            Raw,
            TiffCompRle,
            TiffCompLzw,
            TiffCompCcitt4,
            TiffCompCcitt3,
            Png,
            JpgNative,
        }

        /// <summary>
        /// The values are implicit: HoldTicket 0, MoveForward 1, MoveBackward 2.
        /// </summary>
        internal enum ScanOrientation : byte
        {
            HoldTicket,
            MoveForward,
            MoveBackward,
        }

        /// <summary>
        /// Each value splits into a high byte and a low byte. The low byte is 8 for Indexed8
        /// through Argb48, 1 for the Mono and Gray members, and 24 (0x18) for Rgb48Alpha and
        /// Rgba64. GetLowByte extracts that low byte.
        /// </summary>
        internal enum ScanPixelFormat : ushort
        {
            Indexed8 = 264,
            Bgr16 = 520,
            Rgb24 = 776,
            Cmyk32 = 1032,
            Argb48 = 1544,
            Mono1 = 257,
            Mono2 = 513,
            Mono4 = 769,
            Gray12 = 1537,
            Gray8 = 1025,
            Rgb48Alpha = 1560,
            Rgba64 = 1816,
        }

        /// <summary>
        /// Grayscale and Color follow implicitly from Monochrome = 1, giving 2 and 3.
        /// </summary>
        internal enum ScanImageType : byte
        {
            Monochrome = 1,
            Grayscale,
            Color
        }

        internal enum ScanCompression : byte
        {
            None = 1,
            Jpeg = 2,
            Lzw = 3
        }

        internal enum ScanLightSource : byte
        {
            Ambient = 0,
            Led = 1,
            Cold = 2,
            Warm = 3,
            Infrared = 4,
            Ultraviolet = 6,
            Laser = 7
        }

        /// <summary>
        /// Numbering starts at 1, so Png through Text are 2 to 8; 0 has no member.
        /// </summary>
        internal enum ScanFileType : byte
        {
            Bmp = 1,
            Png,
            Tiff,
            Pdf,
            Gif,
            Jpg,
            Webp,
            Text
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ScanSettingsBlock
        {
            /// <summary>
            /// After PaperMaxSize come ten uints (40 bytes), then Reserved (108), Flags (1) and
            /// Extra (31): 180 bytes past the end of PaperMaxSize.
            /// </summary>
            internal ScannerType PaperMaxSize;
            internal uint DoubleSheetSensor;
            internal uint PaperHeldBackSensor;
            internal uint CoverOpenSensor;
            internal uint CisUp;
            internal uint CisDown;
            internal uint DoubleMotor;
            internal uint MagneticInkReader;
            internal uint LedBar;
            internal uint RgbLedBar;
            internal uint HardwareDeskewing;
            /// <summary>
            /// Reserved is always 27 uints (108 bytes) inline; arrays of another length do not match the
            /// native layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
            internal uint[] Reserved;
            /// <summary>
            /// Flags sits 148 bytes after the end of PaperMaxSize; Extra fills the next 31 bytes.
            /// </summary>
            internal byte Flags;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            internal byte[] Extra;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ScanDeviceInfo
        {
            internal byte CropThreshold;
            /// <summary>
            /// Precision is uint-backed, so it takes four bytes directly after the one-byte
            /// CropThreshold with no alignment padding.
            /// </summary>
            internal ScannerHelpers.ScanState Precision;
            /// <summary>
            /// With the 1-byte CropThreshold and the 4-byte Precision, this 62-byte array brings
            /// the struct to 67 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 62)]
            internal byte[] Reserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ScanStatusBlock
        {
            internal byte PeakFilter;
            internal byte AdcThreshold;
            internal byte SpaceThreshold;
            /// <summary>
            /// The three single-byte thresholds plus 61 reserved bytes make the struct exactly 64
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            internal byte[] Reserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ScanImageHeader
        {
            /// <summary>
            /// Buffer is pointer-sized, so the offsets of every later field differ between 32-bit
            /// and 64-bit processes.
            /// </summary>
            public IntPtr Buffer;
            public uint Size;
            public uint Width;
            public uint Height;
            /// <summary>
            /// The ushort-backed PixelFormat takes 2 bytes at 12 bytes past Buffer. FileFormat and
            /// Side take one byte each. The struct totals 152 bytes in a 32-bit process and 156 in
            /// a 64-bit one.
            /// </summary>
            public ScannerHelpers.ScanPixelFormat PixelFormat;
            public ScannerHelpers.ScanPageFormat FileFormat;
            public ScannerHelpers.ScanDataType Side;
            /// <summary>
            /// ScanSpeed is uint-backed, so Resolution is four bytes wide even though the two fields
            /// before it are one byte each.
            /// </summary>
            public ScannerHelpers.ScanSpeed Resolution;
            /// <summary>
            /// Thumbnail is fixed at 128 bytes and closes the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] Thumbnail;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ScanParameters
        {
            /// <summary>
            /// Offsets are Side 0, Resolution 1, PixelFormat 5 and FileFormat 7. JpegQuality,
            /// CropDeskew and HardwareDeskewing take 8, 12 and 16.
            /// </summary>
            internal ScannerHelpers.ScanDataType Side;
            internal ScannerHelpers.ScanSpeed Resolution;
            internal ScannerHelpers.ScanPixelFormat PixelFormat;
            internal ScannerHelpers.ScanPageFormat FileFormat;
            internal uint JpegQuality;
            internal uint CropDeskew;
            internal uint HardwareDeskewing;
            /// <summary>
            /// Movement takes the single byte at offset 20, so DoubleSheetDetection (uint-backed)
            /// starts at 21 and PaperHeldBackDetection at 25.
            /// </summary>
            internal ScannerHelpers.ScanOrientation Movement;
            internal ScannerHelpers.ScanMode DoubleSheetDetection;
            internal ScannerHelpers.DuplexSide PaperHeldBackDetection;
            /// <summary>
            /// Brightness, at offset 29, is the only signed field here, so negative values survive
            /// marshaling as they are.
            /// </summary>
            internal int Brightness;
            internal uint Unused;
            internal byte Retries;
            /// <summary>
            /// Retries sits at offset 37, and these 115 bytes run from 38, giving 153 bytes in
            /// total.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 115)]
            internal byte[] Reserved;
        }
    }
}
