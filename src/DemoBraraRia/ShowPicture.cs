using System;
using System.Drawing;
using Custom.ObdaRix;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace DemoBraraRia
{
    public class ShowPicture
    {
        /// <summary>
        /// Functions for decoding and showing a scanned image given via parameter
        /// </summary>
        /// <param name="image">the structure with data to decode and show</param>
        /// <returns>a valid Bitmap with the image scanned, null on error or invalid image</returns>
        public Bitmap ShowBitmapFromBuffer(ImageFromScanner image)
        {
            if (image == null)
                return null;
            if (image.ImageBufferSize == 0)
                return null;
            Bitmap outBitmap = null;
            try
            {
                // MemoryBmp marks raw headerless pixel data, decoded using the given width, height
                // and depth. Any other format carries its own header and is decoded by GDI+.
                if (image.ImageFormatType == System.Drawing.Imaging.ImageFormat.MemoryBmp)
                {
                    outBitmap = RstByteArrayToBitmap(image.ImageBuffer, (int)image.ImageWidth, (int)image.ImageHeigth, image.ImageColorDepth);
                }
                else
                {
                    outBitmap = ByteArrayToBitmap(image.ImageBuffer);
                }
            }
            catch (Exception ex)
            {
                // Both paths return null, but only encoded images show a message. A failed raw
                // decode returns null silently.
                if (image.ImageFormatType != System.Drawing.Imaging.ImageFormat.MemoryBmp)
                {
                    MessageBox.Show(string.Format("Image format not valid. Exception {0}", ex.ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return null;
            }

            return outBitmap;
        }

        /// <summary>
        /// Functions for decoding the image buffer given via parameter
        /// </summary>
        /// <param name="bBuffer">the image buffer to decode</param>
        /// <returns>a valid Bitmap with the image buffer, null on error or invalid image</returns>
        private Bitmap ByteArrayToBitmap(Byte[] bBuffer)
        {
            if (bBuffer == null || bBuffer.Length == 0)
                return null;

            // The stream is not disposed here because GDI+ needs it open for as long as the bitmap
            // is used.
            MemoryStream ms = new MemoryStream(bBuffer);
            return (Bitmap)Bitmap.FromStream(ms); 
        }


        /// <summary>
        /// Functions for decoding a BMP image without Header from byte buffer and a specified format given in the parameters
        /// </summary>
        /// <param name="bBufferImage">the image buffer to decode</param>
        /// <param name="iImageW">the image buffer width</param>
        /// <param name="iImageH">the image buffer heigth</param>
        /// <param name="imageDepth">image buffer color depth (Format1bppIndexed/Format8bppIndexed/Format24bppRgb)</param>
        /// <returns>a valid Bitmap with the image buffer, null on error or invalid image</returns>
        public Bitmap RstByteArrayToBitmap(Byte[] bBufferImage, int iImageW, int iImageH, PixelFormat imageDepth)
        {
            // Depths other than the three handled return null. A buffer shorter than the
            // dimensions imply throws, and ShowBitmapFromBuffer turns that into null.
            Bitmap imageDecode = null;
            if (imageDepth == PixelFormat.Format1bppIndexed)
            {
                imageDecode = new Bitmap(iImageW, iImageH);
                byte masterBit = 0x80;
                int indexImage = 0;
                Color inputPixel;
                // Each row is rounded up to whole bytes. For example, width 10 gives 2 bytes per
                // row, with the last 6 bits unused.
                int align = (iImageW / 8);
                if ((iImageW % 8) != 0)
                    align++;
                for (int y = 0; y < iImageH; y++)
                {
                    // The bit mask and byte index restart on each row, because the row's padding
                    // bits are skipped.
                    masterBit = 0x80;
                    indexImage = 0;
                    for (int x = 0; x < iImageW; x++)
                    {
                        // Bits are read most significant first. A clear bit is black and a set bit
                        // is white.
                        if ((bBufferImage[(align * y) + indexImage] & masterBit) == 0)
                        {
                            inputPixel = Color.Black;
                        }
                        else
                        {
                            inputPixel = Color.White;
                        }
                        imageDecode.SetPixel(x, y, inputPixel);
                        masterBit >>= 1;
                        if (masterBit == 0)
                        {
                            indexImage++;
                            masterBit = 0x80;
                        }
                    }

                }
            }
            else if (imageDepth == PixelFormat.Format8bppIndexed)
            {
                int bufferIndexPoint = 0;
                imageDecode = new Bitmap(iImageW, iImageH);
                Color inputPixel;
                // Each pixel is one gray byte and rows have no padding. The same value goes into
                // red, green and blue.
                int align = iImageW;
                for (int h = 0; h < iImageH; h++)
                {
                    bufferIndexPoint = 0;
                    for (int w = 0; w < align; w++)
                    {
                        inputPixel = Color.FromArgb((int)bBufferImage[(align * h) + bufferIndexPoint], (int)bBufferImage[(align * h) + bufferIndexPoint], (int)bBufferImage[(align * h) + bufferIndexPoint]);
                        imageDecode.SetPixel(bufferIndexPoint, h, inputPixel);
                        bufferIndexPoint++;
                    }
                }
            }
            else if (imageDepth == PixelFormat.Format24bppRgb)
            {
                int bufferIndexPoint = 0;
                int commonDiff = 0;
                imageDecode = new Bitmap(iImageW, iImageH);
                Color inputPixel;
                // Each pixel is three bytes and rows have no padding. For example, width 100 gives
                // 300 bytes per row. The first byte of each pixel goes to red.
                int align = iImageW * 3;
                for (int h = 0; h < iImageH; h++)
                {
                    bufferIndexPoint = 0;
                    commonDiff = 0;
                    // commonDiff steps through the bytes three at a time, while bufferIndexPoint
                    // counts pixels.
                    for (; (commonDiff + 3) <= align; commonDiff += 3)
                    {
                        inputPixel = Color.FromArgb((int)bBufferImage[(align * h) + commonDiff], (int)bBufferImage[(align * h) + commonDiff + 1], (int)bBufferImage[(align * h) + commonDiff + 2]);
                        imageDecode.SetPixel(bufferIndexPoint, h, inputPixel);
                        bufferIndexPoint++;
                    }
                }
            }
            return imageDecode;
        }

    }
}
