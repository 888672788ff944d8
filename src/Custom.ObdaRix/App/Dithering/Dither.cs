/*
 * Converts a bitmap into a command byte stream that prints it as black and white dots. DitherImage
 * reads each pixel as gray and applies Floyd–Steinberg error diffusion. It stores the result in a
 * DitherState grid, where 0 marks a dark dot and each row records its last dark column.
 * BuildRaster writes a header of prefix, ASCII number and suffix sequences, asks EncodeRow for
 * each row's packed and run-length-compressed bits, then writes closing sequences. EncodeBitmap
 * runs dithering and then BuildRaster, and every command byte comes from static fields set once by
 * the static constructor.
 */
namespace App.Dithering {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;

    internal static class Dither
    {
        /// <summary>
        /// Both offsets are set only by the static constructor, to 0. So EncodeBitmap never writes
        /// the initial position sequences, and the page length equals the bitmap height.
        /// </summary>
        private static int verticalOffset;
        private static int horizontalOffset;
        /// <summary>
        /// Each numeric setting is written as a prefix array, then the value as ASCII decimal
        /// digits, then a suffix array.
        /// </summary>
        private static byte[] cancelSequence;
        private static byte[] headerSequence;
        private static byte[] resolutionPrefix;
        private static byte[] resolutionSuffix;
        private static byte[] pageLengthPrefix;
        private static byte[] pageLengthSuffix;
        private static byte[] alternateSuffix;
        private static byte[] pageWidthPrefix;
        private static byte[] pageWidthSuffix;
        private static byte[] compressionOff;
        private static byte[] compressionOn;
        private static byte[] horizontalPositionPrefix;
        private static byte[] horizontalPositionSuffix;
        private static byte[] verticalPositionPrefix;
        private static byte[] verticalPositionSuffix;
        private static byte[] rowDataPrefix;
        private static byte[] rowDataSuffix;
        private static byte[] endGraphics;
        /// <summary>
        /// Public and writable, so callers can change the width used when EncodeBitmap receives 0.
        /// </summary>
        public static int printerWidth;

        /// <summary>
        /// A width of 0 means "use printerWidth", which the static constructor sets to 256.
        /// Columns past the bitmap's right edge are dithered as white.
        /// </summary>
        public static byte[] EncodeBitmap(Bitmap bitmap, int width)
        {
            if (width == 0)
            {
                width = printerWidth;
            }
            int height = bitmap.Height;
            // Dithering covers the requested width, not the bitmap's width, so the grid can be
            // wider than the image.
            DitherState state = DitherImage(bitmap, width, height);
            // Resolution 200 is written as the digits "200", and passing false leaves out the page
            // width sequence.
            return BuildRaster(state, 200, horizontalOffset, height, width, false, verticalOffset);
        }

        /// <summary>
        /// Assembles the whole stream: reset byte, resolution, page length, optional page width,
        /// compression on, optional start position, one record per row, compression off, end.
        /// </summary>
        private static byte[] BuildRaster(DitherState state, int resolution, int xOffset, int height, int width, bool setPageWidth, int yOffset)
        {
            List<byte> data = new List<byte>();
            // For example, height 100 and yOffset 0 are written as "100".
            int pageLength = height + yOffset;
            data.AddRange(cancelSequence);
            data.AddRange(resolutionPrefix);
            data.AddRange(Encoding.ASCII.GetBytes(resolution.ToString()));
            data.AddRange(resolutionSuffix);
            data.AddRange(pageLengthPrefix);
            data.AddRange(Encoding.ASCII.GetBytes(pageLength.ToString()));
            data.AddRange(pageLengthSuffix);
            if (setPageWidth)
            {
                data.AddRange(pageWidthPrefix);
                // Page width is the dot width plus 16, so width 256 is written as "272".
                int pageWidth = width + 16;
                data.AddRange(Encoding.ASCII.GetBytes(pageWidth.ToString()));
                data.AddRange(pageWidthSuffix);
            }
            data.AddRange(compressionOn);
            if (yOffset != 0)
            {
                data.AddRange(verticalPositionPrefix);
                data.AddRange(Encoding.ASCII.GetBytes(yOffset.ToString()));
                data.AddRange(verticalPositionSuffix);
            }
            if (xOffset != 0)
            {
                data.AddRange(horizontalPositionPrefix);
                data.AddRange(Encoding.ASCII.GetBytes(xOffset.ToString()));
                data.AddRange(horizontalPositionSuffix);
            }
            // Counts consecutive rows for which EncodeRow returned null. Before the next non-null
            // row, a vertical position of row+yOffset is written so that row prints at its own
            // place. For example, if rows 3 and 4 are null, "5" is written before row 5.
            int skippedRows = 0;
            for (int row = 0; row < height; row++)
            {
                byte[] rowData = EncodeRow(state, row, width, xOffset);
                if (rowData == null)
                {
                    skippedRows++;
                    continue;
                }
                if (skippedRows != 0)
                {
                    data.AddRange(verticalPositionPrefix);
                    int position = row + yOffset;
                    data.AddRange(Encoding.ASCII.GetBytes(position.ToString()));
                    data.AddRange(verticalPositionSuffix);
                    skippedRows = 0;
                }
                data.AddRange(rowData);
            }
            data.AddRange(compressionOff);
            data.AddRange(endGraphics);
            return data.ToArray();
        }

        /// <summary>
        /// Packs one grid row into bits, most significant bit first, after xOffset leading blank
        /// bits. It compresses the bytes and wraps them in a record whose ASCII length counts the
        /// compressed bytes. Returns null when there is nothing to encode.
        /// </summary>
        private static byte[] EncodeRow(DitherState state, int row, int width, int xOffset)
        {
            List<byte> result = new List<byte>();
            List<byte> packed = new List<byte>();
            int limit;
            // limit is the smaller of the grid width shifted by xOffset and the requested width.
            if (state.width + xOffset <= width)
            {
                limit = state.width + xOffset;
            }
            else
            {
                limit = width;
            }
            // GetRowEnd is the last dark column plus 1, so light pixels after it are not encoded.
            // With no dark pixel it still returns 1, so null only comes from a limit of 0 or less.
            int used = state.GetRowEnd(row);
            if (used > limit)
            {
                used = limit;
            }
            if (used <= 0)
            {
                return null;
            }
            int pixelCount = used;

            int[] lineBytes = new int[width];
            int mask = 128;
            int current = 0;
            int byteCount = 0;
            // Leading blank bits only shift the mask. For example, xOffset 3 leaves the first
            // image pixel on bit 0x10.
            for (int x = 0; x < xOffset; x++)
            {
                mask >>= 1;
                if (mask == 0)
                {
                    lineBytes[byteCount] = current;
                    byteCount++;
                    mask = 128;
                    current = 0;
                }
            }
            // A dark pixel (0) sets its bit. For example, dark, light, dark gives 0xA0 once the
            // byte is flushed.
            for (int x = 0; x < pixelCount; x++)
            {
                if (state.GetPixel(x, row) == 0)
                {
                    current |= mask;
                }
                mask >>= 1;
                if (mask == 0)
                {
                    lineBytes[byteCount] = current;
                    byteCount++;
                    mask = 128;
                    current = 0;
                }
            }
            // A partly filled last byte is flushed with its remaining low bits clear.
            if (mask != 128)
            {
                lineBytes[byteCount] = current;
                byteCount++;
            }

            // A repeated byte is written as the value twice plus a count, and a single byte as
            // itself. Runs stop at 250 so the count fits a byte. For example, five 0x00 then 0xFF
            // gives 00 00 05 FF and a length of 4.
            int outputLength = 0;
            int value = -1;
            int runLength = 0;
            // -1 means no run has started yet. byteCount is at least 1 here, so the final flush
            // always writes a real byte.
            for (int i = 0; i < byteCount; i++)
            {
                int next = lineBytes[i];
                if (value == -1)
                {
                    value = next;
                    runLength = 1;
                }
                else if (value == next && runLength < 250)
                {
                    runLength++;
                }
                else
                {
                    if (runLength == 1)
                    {
                        packed.Add((byte)value);
                        outputLength++;
                    }
                    else
                    {
                        packed.Add((byte)value);
                        packed.Add((byte)value);
                        packed.Add((byte)runLength);
                        outputLength += 3;
                    }
                    value = next;
                    runLength = 1;
                }
            }
            if (runLength == 1)
            {
                packed.Add((byte)value);
                outputLength++;
            }
            else
            {
                packed.Add((byte)value);
                packed.Add((byte)value);
                packed.Add((byte)runLength);
                outputLength += 3;
            }

            result.AddRange(rowDataPrefix);
            result.AddRange(Encoding.ASCII.GetBytes(outputLength.ToString()));
            result.AddRange(rowDataSuffix);
            result.AddRange(packed);
            return result.ToArray();
        }

        private static DitherState DitherImage(Bitmap bitmap, int width, int height)
        {
            DitherState state = new DitherState(width, height);
            // Column 0 holds error owed to the current row and column 1 error for the next row.
            // Each row start shifts next into current and clears next.
            int[,] errors = new int[width, 2];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    errors[x, 0] = errors[x, 1];
                    errors[x, 1] = 0;
                }
                for (int x = 0; x < width; x++)
                {
                    int gray = GetGray(bitmap, x, y);
                    // Pure black or white pixels ignore diffused error, so solid areas stay solid.
                    if (gray != 0 && gray != 255)
                    {
                        gray += errors[x, 0];
                    }
                    byte value;
                    int error;
                    // Below 128 becomes dark and carries its gray as positive error. Otherwise it
                    // becomes light and carries gray-255, which is 0 or negative.
                    if (gray < 128)
                    {
                        value = 0;
                        error = gray;
                    }
                    else
                    {
                        value = 1;
                        error = gray - 255;
                    }
                    state.SetPixel(x, y, value);
                    if (x < width - 1)
                    {
                        // Multiplication binds before the shift, so each share is error*k/16
                        // rounded down: 7 right, 3 below-left, 5 below, 1 below-right. For
                        // example, error 100 gives 43, 18, 31 and 6, and error -100 gives -44 to
                        // the right.
                        errors[x + 1, 0] += error * 7 >> 4;
                    }
                    if (x > 0 && y < height - 1)
                    {
                        errors[x - 1, 1] += error * 3 >> 4;
                    }
                    if (y < height - 1)
                    {
                        errors[x, 1] += error * 5 >> 4;
                    }
                    if (x < width - 1 && y < height - 1)
                    {
                        errors[x + 1, 1] += error >> 4;
                    }
                }
            }
            return state;
        }

        private static int GetGray(Bitmap bitmap, int x, int y)
        {
            // Columns past the bitmap's right edge are not read and stay white, so they print
            // nothing. Any other failing read keeps white too.
            Color color = Color.White;
            try
            {
                if (x < bitmap.Width)
                {
                    color = bitmap.GetPixel(x, y);
                }
            }
            catch (Exception)
            {
            }
            int red = color.R;
            int green = color.G;
            int blue = color.B;
            // Equal channels return that value unchanged, so (128,128,128) gives exactly 128.
            if (red == green && green == blue)
            {
                return blue;
            }
            // Weighted sum truncated toward zero. For example, (255,0,0) gives 76.5, which becomes
            // 76.
            return (int)((double)(red * 0.3) + (double)(green * 0.59) + (double)(blue * 0.11));
        }

        static Dither()
        {
            verticalOffset = 0;
            horizontalOffset = 0;
            cancelSequence = new byte[] { 0x18 };
            headerSequence = new byte[] { 0x1c, 60, 0x45, 80, 0x4f, 0x53, 0x3e, 0x18 };
            resolutionPrefix = new byte[] { 0x1b, 0x2a, 0x74 };
            resolutionSuffix = new byte[] { 0x52 };
            pageLengthPrefix = new byte[] { 0x1b, 0x26, 0x6c };
            pageLengthSuffix = new byte[] { 80 };
            alternateSuffix = new byte[] { 0x52 };
            pageWidthPrefix = new byte[] { 0x1b, 0x26, 0x6c };
            pageWidthSuffix = new byte[] { 0x54 };
            compressionOff = new byte[] { 0x1b, 0x2a, 0x62, 0x30, 0x4d };
            compressionOn = new byte[] { 0x1b, 0x2a, 0x62, 50, 0x4d };
            horizontalPositionPrefix = new byte[] { 0x1b, 0x2a, 0x70 };
            horizontalPositionSuffix = new byte[] { 0x58 };
            verticalPositionPrefix = new byte[] { 0x1b, 0x2a, 0x70 };
            verticalPositionSuffix = new byte[] { 0x59 };
            rowDataPrefix = new byte[] { 0x1b, 0x2a, 0x62 };
            rowDataSuffix = new byte[] { 0x57 };
            endGraphics = new byte[] { 0x1b, 0x2a, 0x72, 0x42 };
            printerWidth = 0x100;
        }

        /// <summary>
        /// Grid of dithered pixels plus, per row, the column of the last dark pixel.
        /// </summary>
        internal sealed class DitherState
        {
            public byte[,] pixels;
            public int[] rowEnds;
            public int width;
            public int height;

            /// <summary>
            /// Builds a grid from one packed row of bits repeated for every row. A set bit becomes
            /// dark (0) and a clear bit becomes 0xff.
            /// </summary>
            public DitherState(byte[] data, int rows)
            {
                width = data.Length * 8;
                height = rows;
                pixels = new byte[width, height];
                rowEnds = new int[height];
                ResetBuffers();
                int column;
                int row;
                byte value;
                byte mask = 0x80;
                column = 0;
                for (int x = 0; x < width; x++)
                {
                    if ((data[column] & mask) != 0)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = 0xff;
                    }
                    mask = (byte) (mask >> 1);
                    if (mask == 0)
                    {
                        column++;
                        mask = 0x80;
                    }
                    for (row = 0; row < height; row++)
                    {
                        // Every row end is set to the full width, so GetRowEnd returns width+1 and
                        // EncodeRow clips it to its limit.
                        rowEnds[row] = width;
                        pixels[x, row] = value;
                    }
                }
            }

            public DitherState(int columns, int rows)
            {
                width = columns;
                height = rows;
                pixels = new byte[width, height];
                rowEnds = new int[height];
                ResetBuffers();
            }

            public void ResetBuffers()
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        pixels[x, y] = 0;
                    }
                    rowEnds[y] = 0;
                }
            }

            /// <summary>
            /// The last dark write wins, so row ends are only right when x rises within a row, as
            /// DitherImage does.
            /// </summary>
            public void SetPixel(int x, int y, byte value)
            {
                pixels[x, y] = value;
                if (value == 0)
                {
                    rowEnds[y] = x;
                }
            }

            public byte GetPixel(int x, int y)
            {
                // Coordinates past the grid read as light (1), so EncodeRow never sets bits for
                // them.
                if (x >= width || y >= height)
                {
                    return 1;
                }
                return pixels[x, y];
            }

            public int GetRowEnd(int y)
            {
                return (rowEnds[y] + 1);
            }
        }
    }
}
