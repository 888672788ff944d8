/*
 * Keeps one scanner image per document side; each side starts as null, is set only from inside the
 * assembly through the internal setters, and can be cleared back to null by its reset method, so
 * readers must expect null for a side that was never filled or was reset.
 */
namespace Custom.ObdaRix
{
    /// <summary>
    /// Holds the images of both sides of a scanned document
    /// </summary>
    public class CImagesFromScannerContainer
    {
        private ImageFromScanner imageSideA = null;
        private ImageFromScanner imageSideB = null;

        /// <summary>
        /// Constructors
        /// </summary>
        public CImagesFromScannerContainer()
        {
            ImageSideA = null;
            ImageSideB = null;
        }

        /// <summary>
        /// Getter
        /// </summary>
        public ImageFromScanner ImageSideA
        {
            get
            {
                return imageSideA;
            }
            internal set
            {
                imageSideA = value;
            }
        }

        public ImageFromScanner ImageSideB
        {
            get
            {
                return imageSideB;
            }
            internal set 
            {
                imageSideB = value;
            }
        }

        /// <summary>
        /// Clears only the side A reference; side B is left as it is.
        /// </summary>
        public void ResetImageA()
        {
            ImageSideA = null;
        }

        public void ResetImageB()
        {
            ImageSideB = null;
        }
    }
}
