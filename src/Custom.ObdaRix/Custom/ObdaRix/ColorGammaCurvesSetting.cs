/*
 * Carries one gamma-curve request made of a scan side, a color channel and curve bytes; new
 * instances start with side A, the red channel and no curve.
 */
namespace Custom.ObdaRix
{
    public class ColorGammaCurvesSetting
    {
        public CuScanParameters.ScanSideValue ScanSideToSet { get; set; }

        public CuScanParameters.GammaChannelValue ChannelToSet { get; set; }

        /// <summary>
        /// Nothing here checks the buffer's length or contents, and it starts out null.
        /// </summary>
        public byte[] ColorChannelBuffer { get; set; }

        public ColorGammaCurvesSetting()
        {
            ScanSideToSet = CuScanParameters.ScanSideValue.SIDE_A;
            ChannelToSet = CuScanParameters.GammaChannelValue.CHANNEL_RED;
            ColorChannelBuffer = null; // no correction
        }
    }
}
