using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;


namespace Custom.ObdaRix
{
    /// <summary>
    /// Represent the characteritics of an image coming from the scanner
    /// </summary>
    public class ImageFromScanner
    {
        /* private fields */
        private uint bufferSize;
        private uint width;
        private uint height;
        private byte[] buffer = new byte[]{};
        private PixelFormat colorDepth;
        private System.Drawing.Imaging.ImageFormat imageFormat;
        private CuScanParameters.ScanSideValue scanSide;

        /// <summary>
        /// Builds an image from the description returned by the scanner
        /// </summary>
        /// <param name="imageFromScanner">Native image description</param>
        internal ImageFromScanner(App.Dithering.ScannerHelpers.ScanImageHeader imageFromScanner)
        {
            // The copy length comes from the header field Size, so the native buffer must hold at
            // least that many bytes.
            buffer = new byte[imageFromScanner.Size];
            System.Runtime.InteropServices.Marshal.Copy(imageFromScanner.Buffer, buffer, 
                0, (int)imageFromScanner.Size);
            ImageBufferSize = imageFromScanner.Size;
            ImageWidth = imageFromScanner.Width;
            ImageHeigth = imageFromScanner.Height;
            ImageFormatType = CuScanParameters.ToImageFormat(imageFromScanner.FileFormat);
            ScanSide = CuScanParameters.FromDeviceSide(imageFromScanner.Side);
            ImageColorDepth = CuScanParameters.DecodeColorDepth(imageFromScanner.PixelFormat);
        }

        /// <summary>
        /// Image buffer containing pixel data
        /// </summary>
        public byte[] ImageBuffer
        {
            get
            {
                // Never null after construction or Clear, but the check keeps the getter safe if a
                // null buffer is ever assigned.
                if (buffer == null)
                {
                    return null;
                }
                // Returns a fresh copy each call, so callers cannot alter the stored pixels;
                // repeated reads each allocate a full buffer.
                return buffer.ToArray();
            }

            private set
            {
                buffer = value;
            }
        }

        /// <summary>
        /// Buffer of image in Byte unit
        /// </summary>
        public uint ImageBufferSize
        {
            get
            {
                return bufferSize;
            }
            internal set
            {
                bufferSize = value;
            }
        }

        /// <summary>
        /// Width is horizontal dimension of image
        /// </summary>
        public uint ImageWidth
        {
            get
            {
                return width;
            }
            internal set
            {
                width = value;
            }
        }

        public uint ImageHeigth
        {
            get
            {
                return height;
            }
            internal set
            {
                height = value;
            }
        }

        public System.Drawing.Imaging.PixelFormat ImageColorDepth
        {
            get
            {
                return colorDepth;
            }
            internal set
            {
                colorDepth = value;
            }
        }

        public System.Drawing.Imaging.ImageFormat ImageFormatType
        {
            get
            {
                return imageFormat;
            }
            internal set
            {
                imageFormat = value;
            }
        }

        public CuScanParameters.ScanSideValue ScanSide
        {
            get
            {
                return scanSide;
            }
            internal set
            {
                scanSide = value;
            }
        }

        /// <summary>
        /// Copies this image into another one
        /// </summary>
        /// <param name="destinationImage">Image receiving the copy</param>
        public void CopyTo(ImageFromScanner destinationImage)
        {
            // ImageBuffer already returns a copy, so the destination gets its own array and never
            // shares it with the source.
            destinationImage.ImageBuffer = ImageBuffer.ToArray();
            destinationImage.ImageBufferSize = ImageBufferSize;
            destinationImage.ImageWidth = ImageWidth;
            destinationImage.ImageHeigth = ImageHeigth;
            destinationImage.ImageColorDepth = ImageColorDepth;
            destinationImage.ImageFormatType = ImageFormatType;
            destinationImage.ScanSide = ScanSide;
        }

        /// <summary>
        /// Restores the default image values
        /// </summary>
        private void Clear()
        {
            buffer = new byte[]{};
            ImageBufferSize = 0;
            ImageWidth = 0;
            ImageHeigth = 0;
            // Clear sets defaults that the constructor never sets: 24 bpp RGB, BMP and both sides.
            ImageColorDepth = PixelFormat.Format24bppRgb;
        ImageFormatType = System.Drawing.Imaging.ImageFormat.Bmp;
            ScanSide = CuScanParameters.ScanSideValue.SIDE_A_AND_B;
        }
    }
}
