using System;

namespace Custom.ObdaRix
{
    /// <summary>
    /// Clip and gamma settings applied to the sides and channels picked by ScanSideToSet and
    /// colorChannelBitMask.
    /// </summary>
    public class ColorGammaSetting
    {
        // Value could be one among: SIDE_A, SIDE_B, SIDE_A_AND_B.
        public CuScanParameters.ScanSideValue ScanSideToSet { get; private set; }

        // clip-black, clip-white and gamma10 values.
        public ushort ClipBlack, ClipWhite;
        public Byte Gamma10;

        // bitmask of channels both for clip-black/white and gamma: CHANNEL_RED_MASK, CHANNEL_GREEN_MASK, CHANNEL_BLUE_MASK, CHANNEL_ALL_MASK
        // set just one channel bit. (more than one channel not fully supported by now)
        public Byte colorChannelBitMask { get; private set; }
 
        public ColorGammaSetting()
        {
            ScanSideToSet = CuScanParameters.ScanSideValue.SIDE_A_AND_B;
            // 15 sets the four low bits, so every channel bit is set by default, even though one
            // channel bit per setting is the supported case.
            colorChannelBitMask = 15;

            ClipBlack = 0;
            // 256 does not fit in a byte, which is why ClipBlack and ClipWhite are ushort.
            ClipWhite = 256; // = full white
            Gamma10 = 1;         // no elab
        }
    }
}
