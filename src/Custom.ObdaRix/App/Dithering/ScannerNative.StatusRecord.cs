using System.Runtime.InteropServices;
namespace App.Dithering {
    internal sealed partial class ScannerNative {
        /// <summary>
        /// Pack = 1 places every field without padding, so the field order and types must match the
        /// native layout exactly. Reordering fields or changing a type moves every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct NativeScannerInfo {
            internal ScannerHelpers.ScanToggle SensorFlags;
            internal ScannerHelpers.ScanToggle MotorFlags;
            internal ScannerHelpers.ScanToggle LedFlags;
            internal ScannerHelpers.ScanToggle ImageFlags;
            internal ScannerHelpers.ScanToggle ErrorFlags;
            internal ScannerHelpers.ScanToggle ModeFlags;
            internal ScannerHelpers.ScanToggle StatusFlags;
            internal ScannerHelpers.ScanToggle ExtraFlags;
            internal ScannerHelpers.ScanToggle ReservedFlagsA;
            internal ScannerHelpers.ScanToggle ReservedFlagsB;
            internal uint Setting1;
            internal uint Setting2;
            internal uint Setting3;
            internal uint Setting4;
            internal uint Setting5;
            internal uint Setting6;
            internal uint Setting7;
            internal uint Setting8;
            internal uint Setting9;
            internal uint Setting10;
            internal uint Setting11;
            internal uint Setting12;
            internal ScannerHelpers.ScanToggle StatusFlag2;
            internal uint Setting13;
            internal uint Setting14;
            /// <summary>
            /// Exactly 119 bytes are marshalled inline. The array must hold 119 elements when the
            /// struct is passed to native code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 119)]
            public byte[] RawBytes;
        }
    }
}
