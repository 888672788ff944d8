/*
 * Declares the byte-exact layout of a scanner status record exchanged with native code. Sequential
 * layout with Pack = 1 keeps the fields in declared order with no padding, so the sensor toggles,
 * status words, print head fields and trailing reserved block sit at fixed offsets.
 */
using System.Runtime.InteropServices;
namespace App.Dithering {
    internal sealed partial class ScannerNative {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct NativeScannerInfo {
            internal ScannerHelpers.ScanToggle InputFarRight;
            internal ScannerHelpers.ScanToggle InputCenterRight;
            internal ScannerHelpers.ScanToggle InputCenterLeft;
            internal ScannerHelpers.ScanToggle InputFarLeft;
            internal ScannerHelpers.ScanToggle InternalLeft;
            internal ScannerHelpers.ScanToggle InternalRight;
            internal ScannerHelpers.ScanToggle OutputFarRight;
            internal ScannerHelpers.ScanToggle OutputCenterRight;
            internal ScannerHelpers.ScanToggle OutputCenterLeft;
            internal ScannerHelpers.ScanToggle OutputFarLeft;
            /// <summary>
            /// Each uint flag is four bytes wide, and inserting, removing or reordering any field
            /// shifts every later offset.
            /// </summary>
            internal uint DoubleSheet;
            internal uint ScanCanceled;
            internal uint ScanInProgress;
            internal uint LoadingPaper;
            internal uint CoverOpen;
            internal uint PaperJam;
            internal uint PaperHeldBack;
            internal uint MotorOn;
            internal uint TicketOnEnterCenter;
            internal uint TicketOnEnterA4;
            internal uint TicketLoaded;
            internal uint TicketOnExit;
            internal ScannerHelpers.ScanToggle VoidPrintHead;
            internal uint PrintHeadReady;
            internal uint ExternalCoverOpen;
            /// <summary>
            /// Marshalled as exactly 119 inline bytes at the end of the record, not as a pointer to
            /// an array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 119)]
            public byte[] Reserved;
        }
    }
}
