/*
 * Tests helpers that need no device attached. They cover packing scan parameters and LED settings
 * into device records, and turning device codes into ScannerError values and exception text. They
 * also cover encoding a bitmap for void printing, byte-level readers and writers, file helpers,
 * status decoding and raw image decoding. Each test calls a helper directly and compares exact
 * values, so the numbers below are the results a change must keep.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using App.Dithering;
using Custom.ObdaRix;
using DemoBraraRia;
using Xunit;

namespace BraraRia.Tests
{
    /// <summary>
    /// The rules the jobs rest on that need no scanner.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void BuildDeviceSettingsPacksEachOptionIntoItsDeviceField()
        {
            CuScanParameters parameters = new CuScanParameters();
            parameters.JpgQuality = 55;
            parameters.Brightness = -7;
            parameters.NumRetryMovementBeforeStartScan = 2;
            parameters.HardwareDeskewing = false;
            parameters.ImageColorDepth = PixelFormat.Format8bppIndexed;
            parameters.ScanColorChannel = CuScanParameters.ColorChannel.Red_channel;
            parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_600_DPI;
            parameters.ScanSide = CuScanParameters.ScanSideValue.SIDE_B;
            parameters.ImageOutFormat = CuScanParameters.ImageFileFormat.PNG;
            parameters.TicketAfterScanMovement = CuScanner.ScannerEjectType.MOVE_FORWARD;
            parameters.PaperHeldBackDetection = CuScanParameters.PaperHeldBackDetectionOpt.Off;
            parameters.DoubleSheetDetection = CuScanParameters.DoubleSheetDetectOpt.LevelD;

            // CropDeskew is not set here yet packs as 1, its default. Booleans pack as 0 or 1, and
            // Brightness stays signed.
            ScannerHelpers.ScanParameters packed = parameters.BuildDeviceSettings();

            Assert.Equal(1u, packed.CropDeskew);
            Assert.Equal(0u, packed.HardwareDeskewing);
            Assert.Equal(55u, packed.JpegQuality);
            Assert.Equal(-7, packed.Brightness);
            Assert.Equal(2, packed.Retries);
            Assert.Equal(0u, packed.Unused);
            // Resolution packs as its dots per inch, and colour depth and colour channel together
            // pack into one pixel format code; default parameters give a different code.
            Assert.Equal(600u, (uint)packed.Resolution);
            Assert.Equal(0x0108, (int)packed.PixelFormat);
            Assert.Equal(ScannerHelpers.ScanDataType.SideB, packed.Side);
            Assert.Equal(ScannerHelpers.ScanPageFormat.Png, packed.FileFormat);
            Assert.Equal(ScannerHelpers.ScanOrientation.MoveForward, packed.Movement);
            Assert.Equal(ScannerHelpers.ScanMode.LevelD, packed.DoubleSheetDetection);
            Assert.Equal(ScannerHelpers.DuplexSide.Off, packed.PaperHeldBackDetection);
            Assert.Equal(0x0618, (int)new CuScanParameters().BuildDeviceSettings().PixelFormat);

            // A depth with no device code is refused with ERR_UNSUPPORTED_OPTION when packing.
            parameters.ImageColorDepth = PixelFormat.Format32bppArgb;
            Assert.Equal(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION,
                Assert.Throws<BraraRiaException>(() => parameters.BuildDeviceSettings()).ErrorCode);
        }

        [Fact]
        public void DeviceMappingsRoundTripAndDecode()
        {
            // Every value of each of the three enums must survive the trip to its device code and
            // back, so a new enum value needs both mappings.
            foreach (CuScanParameters.ImageFileFormat format in Enum.GetValues(typeof(CuScanParameters.ImageFileFormat)))
                Assert.Equal(format, CuScanParameters.FromDeviceFormat(CuScanParameters.ToDeviceFormat(format)));
            foreach (CuScanner.ScannerEjectType movement in Enum.GetValues(typeof(CuScanner.ScannerEjectType)))
                Assert.Equal(movement, CuScanParameters.FromDeviceMovement(CuScanParameters.ToDeviceMovement(movement)));
            foreach (CuScanParameters.ScanSideValue side in Enum.GetValues(typeof(CuScanParameters.ScanSideValue)))
                Assert.Equal(side, CuScanParameters.FromDeviceSide(CuScanParameters.ToDeviceSide(side)));

            // Device page formats map to GDI+ image formats, raw data being reported as BMP.
            // DecodeColorDepth throws a BraraRiaException for a code it does not know.
            Assert.Equal(ImageFormat.Jpeg, CuScanParameters.ToImageFormat(ScannerHelpers.ScanPageFormat.JpgNative));
            Assert.Equal(ImageFormat.Tiff, CuScanParameters.ToImageFormat(ScannerHelpers.ScanPageFormat.TiffCompCcitt3));
            Assert.Equal(ImageFormat.Bmp, CuScanParameters.ToImageFormat(ScannerHelpers.ScanPageFormat.Raw));
            Assert.Equal(PixelFormat.Format1bppIndexed, CuScanParameters.DecodeColorDepth((ScannerHelpers.ScanPixelFormat)0x0301));
            Assert.Throws<BraraRiaException>(() => CuScanParameters.DecodeColorDepth((ScannerHelpers.ScanPixelFormat)0x0610));
        }

        [Fact]
        public void DeviceCodesMapToScannerErrorsAndThrowOnlyWhenAsked()
        {
            // Each device code paired with the ScannerError it must raise; code 17 falls to the
            // generic ERR_SCAN_UNKNOWN_ERROR.
            Dictionary<uint, BraraRiaException.ScannerError> pairs = new Dictionary<uint, BraraRiaException.ScannerError>
            {
                { 1, BraraRiaException.ScannerError.ERR_DEVICE_NOT_FOUND },
                { 7, BraraRiaException.ScannerError.ERR_INVALID_DEVICE_ID },
                { 18, BraraRiaException.ScannerError.ERR_NO_DOCUMENT_TO_BE_SCANNED },
                { 22, BraraRiaException.ScannerError.ERR_SCANNER_ERROR },
                { 30, BraraRiaException.ScannerError.ERR_SCAN_MICR_NOT_FOUND },
                { 41, BraraRiaException.ScannerError.ERR_SCAN_DOUBLE_SHEET },
                { 17, BraraRiaException.ScannerError.ERR_SCAN_UNKNOWN_ERROR },
            };
            foreach (KeyValuePair<uint, BraraRiaException.ScannerError> pair in pairs)
                Assert.Equal(pair.Value, Assert.Throws<BraraRiaException>(() => ScannerErrorHelper.RaiseErrorCode(pair.Key, true)).ErrorCode);

            // With the second argument false an error code raises nothing, and code 0 raises
            // nothing even when asked to.
            ScannerErrorHelper.RaiseErrorCode(18, false);
            ScannerErrorHelper.RaiseErrorCode(0, true);
            Assert.True(ScannerErrorHelper.HasError(0));
            Assert.False(ScannerErrorHelper.HasError(18));
        }

        [Fact]
        public void ExceptionDescriptionsCarryTheCodeText()
        {
            // Descriptions read as the code's text followed by the code name in parentheses; extra
            // detail goes after a colon before that part.
            Assert.Equal("Paper jam during scan job (code ERR_PAPER_JAM)",
                new BraraRiaException(BraraRiaException.ScannerError.ERR_PAPER_JAM).ErrorDescription);
            BraraRiaException busy = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCANNER_BUSY, "page 3");
            Assert.Equal("Scanner busy. Probably a scan job is in progress: page 3 (code ERR_SCANNER_BUSY)", busy.ErrorDescription);
            // The copy constructor keeps both the description and the code.
            BraraRiaException copy = new BraraRiaException(busy);
            Assert.Equal(busy.ErrorDescription, copy.ErrorDescription);
            Assert.Equal(busy.ErrorCode, copy.ErrorCode);
            // An explicit message replaces the built text entirely, and a message-only exception
            // gets GeneralError. An undefined code falls back to its number in both places.
            Assert.Equal("Feeder stopped", new BraraRiaException("Feeder stopped", null, BraraRiaException.ScannerError.ERR_PAPER_JAM).ErrorDescription);
            Assert.Equal("GeneralError", new BraraRiaException("x").ErrorDescription);
            Assert.Equal("99 (code 99)", new BraraRiaException((BraraRiaException.ScannerError)99).ErrorDescription);
        }

        [Fact]
        public void LedStateCombinesChannelsModeResetAndClampedColour()
        {
            LedBarSetting setting = new LedBarSetting();
            // Channel_3 is added twice; the mask checked below shows the repeat adds nothing.
            setting.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_1);
            setting.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_3);
            setting.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_3);
            // Colour values are clamped into 0 to 255: 300 and 256 become 255, and 20 is kept.
            setting.LedBarRGBColorValue = new LedBarSetting.LedBarRGBColor(300, 20, 256);
            setting.ResetPreviousState = false;

            Dictionary<LedBarSetting.OnOffFlash, ScannerHelpers.ScanSource> modes = new Dictionary<LedBarSetting.OnOffFlash, ScannerHelpers.ScanSource>
            {
                { LedBarSetting.OnOffFlash.On, ScannerHelpers.ScanSource.On },
                { LedBarSetting.OnOffFlash.Off, ScannerHelpers.ScanSource.Off },
                { LedBarSetting.OnOffFlash.SlowBlinking, ScannerHelpers.ScanSource.SlowBlinking },
                { LedBarSetting.OnOffFlash.FastBlinking, ScannerHelpers.ScanSource.FastBlinking },
            };
            // Each of the four named modes maps to its own device mode.
            foreach (KeyValuePair<LedBarSetting.OnOffFlash, ScannerHelpers.ScanSource> mode in modes)
            {
                setting.OnOffLed = mode.Key;
                Assert.Equal(mode.Value, setting.BuildLedState().Mode);
            }

            ScannerHelpers.ScanJobHeader state = setting.BuildLedState();
            // Channel_1 and Channel_3 give the mask 1 | 4 = 5, and a false ResetPreviousState
            // packs as 0.
            Assert.Equal(5u, state.Channels);
            Assert.Equal(0u, state.ResetPrevious);
            Assert.Equal(255, state.Red);
            Assert.Equal(20, state.Green);
            Assert.Equal(255, state.Blue);

            // A mode value cast from 3 is refused with ERR_NULL_OR_INVALID_PARAM.
            setting.OnOffLed = (LedBarSetting.OnOffFlash)3;
            Assert.Equal(BraraRiaException.ScannerError.ERR_NULL_OR_INVALID_PARAM,
                Assert.Throws<BraraRiaException>(() => setting.BuildLedState()).ErrorCode);
        }

        [Fact]
        public void EncodeBitmapWritesRunLengthRowsBetweenTheJobCommands()
        {
            // Rows are 8 black then 8 white, all white, and all black; 16 pixels make two bytes
            // per row.
            Bitmap bitmap = new Bitmap(16, 3, PixelFormat.Format24bppRgb);
            for (int x = 0; x < 16; x++)
            {
                bitmap.SetPixel(x, 0, x < 8 ? Color.Black : Color.White);
                bitmap.SetPixel(x, 1, Color.White);
                bitmap.SetPixel(x, 2, Color.Black);
            }

            // The second argument is the width in pixels to encode; the result is the command
            // stream compared byte for byte below.
            byte[] raster = Dither.EncodeBitmap(bitmap, 16);

            // A lead byte, three setup commands, one data command per row and closing commands. In
            // each row command the ASCII digit gives the number of data bytes after it: 1, 1 and 3
            // here.
            List<byte> expected = new List<byte> { 0x18 };
            expected.AddRange(new byte[] { 0x1b, 0x2a, 0x74, (byte)'2', (byte)'0', (byte)'0', 0x52 });
            expected.AddRange(new byte[] { 0x1b, 0x26, 0x6c, (byte)'3', 0x50 });
            expected.AddRange(new byte[] { 0x1b, 0x2a, 0x62, (byte)'2', 0x4d });
            expected.AddRange(new byte[] { 0x1b, 0x2a, 0x62, (byte)'1', 0x57, 0xff });
            expected.AddRange(new byte[] { 0x1b, 0x2a, 0x62, (byte)'1', 0x57, 0x00 });
            expected.AddRange(new byte[] { 0x1b, 0x2a, 0x62, (byte)'3', 0x57, 0xff, 0xff, 0x02 });
            expected.AddRange(new byte[] { 0x1b, 0x2a, 0x62, (byte)'0', 0x4d, 0x1b, 0x2a, 0x72, 0x42 });
            Assert.Equal(expected.ToArray(), raster);

            // An 8-pixel-wide copy of the left half, encoded at width 16, must equal the same
            // image padded with white. So columns past the bitmap's edge are encoded as white.
            Bitmap narrow = new Bitmap(8, 3, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(narrow))
                graphics.DrawImage(bitmap, 0, 0);
            Bitmap padded = new Bitmap(16, 3, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(padded))
            {
                graphics.Clear(Color.White);
                graphics.DrawImage(narrow, 0, 0);
            }
            Assert.Equal(Dither.EncodeBitmap(padded, 16), Dither.EncodeBitmap(narrow, 16));
        }

        [Fact]
        public void BinaryDumpsLogTheBytesFromTheirOffset()
        {
            // Unmanaged bytes 1, 2, 'A', 'B', 'C', 6; the dump below starts at offset 2 and takes
            // 3 bytes.
            IntPtr buffer = Marshal.AllocHGlobal(6);
            Marshal.Copy(new byte[] { 1, 2, 0x41, 0x42, 0x43, 6 }, 0, buffer, 6);
            // A random title makes this call's entry findable in a log that other writes share.
            string title = "dump " + Guid.NewGuid().ToString("N") + " ";

            ScanBridge.ExportBuffer("", ScanBridge.LevelDebug, title, buffer, 2, 3);
            // The buffer is freed right after the call, so the bytes logged must have been read
            // during it.
            Marshal.FreeHGlobal(buffer);

            string path = ScanBridge.BasePath + "\\" + ScanBridge.LogFileName, log = "";
            // The entry may appear later, so the log is polled for up to 50 × 100 ms = 5 seconds.
            // FileShare.ReadWrite lets the file be read while the logger holds it open.
            for (int wait = 0; wait < 50 && !log.Contains(title); wait++)
            {
                Thread.Sleep(100);
                if (File.Exists(path))
                    using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        log = new StreamReader(file).ReadToEnd();
            }
            // The title is followed by the byte count 3, and later by the bytes as hex and then as
            // text.
            Assert.Contains(title + "3", log);
            Assert.Contains("0x410x420x43ABC", log.Substring(log.IndexOf(title)));
        }

        [Fact]
        public void BinaryReadersAndWritersAreLittleEndianAndBoundsChecked()
        {
            byte[] data = new byte[8];
            // 0x12345678 is stored low byte first. Then -2 at offset 4 fills bytes 4 to 7 with FE
            // FF FF FF, and 0xBEEF overwrites bytes 0 and 1.
            Assert.True(FolderSizer.WriteUInt32(data, 0, 0x12345678u, 6));
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12, 0, 0, 0, 0 }, data);
            Assert.True(FolderSizer.WriteInt32(data, 4, -2));
            Assert.True(FolderSizer.WriteUInt16(data, 0, 0xBEEF));
            // Writes that would run past the end (offset 6 plus 4 bytes in an 8-byte array) or
            // into null return false rather than throwing.
            Assert.False(FolderSizer.WriteUInt32(data, 6, 1));
            Assert.False(FolderSizer.WriteUInt16(null, 0, 1));

            uint value32;
            ushort value16;
            // The four bytes of -2 read back unsigned as 0xFFFFFFFE. Offset 5 for four bytes and
            // offset 7 for two bytes overrun the 8-byte array and return false.
            Assert.True(FolderSizer.ReadUInt32(data, 4, out value32));
            Assert.Equal(0xFFFFFFFEu, value32);
            Assert.True(FolderSizer.ReadUInt16(data, 0, out value16));
            Assert.Equal(0xBEEF, value16);
            Assert.False(FolderSizer.ReadUInt32(data, 5, out value32));
            Assert.False(FolderSizer.ReadUInt16(data, 7, out value16));

            // IndexOfTrailing gives the index where the pattern starts when the array ends with
            // it, and -1 otherwise.
            Assert.Equal(2, FolderSizer.IndexOfTrailing(new byte[] { 1, 2, 3, 4 }, new byte[] { 3, 4 }));
            Assert.Equal(-1, FolderSizer.IndexOfTrailing(new byte[] { 1, 2, 3, 4 }, new byte[] { 2, 4 }));
            // ReadString reads from the offset to the end and keeps the zero byte.
            Assert.Equal("BC\0", FolderSizer.ReadString(new byte[] { 0x41, 0x42, 0x43, 0 }, 1));
            // A 4-byte buffer is too short for the status block, so null comes back; in a 64-byte
            // block the byte at offset 2 reads back as SpaceThreshold.
            Assert.Null(FolderSizer.ReadStructure(new byte[4], 0, typeof(ScannerHelpers.ScanStatusBlock)));
            byte[] block = new byte[64];
            block[2] = 9;
            Assert.Equal(9, ((ScannerHelpers.ScanStatusBlock)FolderSizer.ReadStructure(block, 0, typeof(ScannerHelpers.ScanStatusBlock))).SpaceThreshold);
        }

        [Fact]
        public void FilesAreWrittenReadAndSizedByFolder()
        {
            // A unique temp folder with a subfolder; the finally block removes it even when an
            // assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(folder, "inner"));
            try
            {
                Assert.True(FolderSizer.WriteAllBytes(Path.Combine(folder, "a.bin"), new byte[] { 1, 2, 3 }));
                Assert.True(FolderSizer.WriteAllBytes(Path.Combine(folder, "inner", "b.bin"), new byte[5]));
                // Writing into a missing folder returns false and reading a missing file returns
                // null. The size includes files in subfolders: 3 + 5 = 8 bytes.
                Assert.False(FolderSizer.WriteAllBytes(Path.Combine(folder, "missing", "c.bin"), new byte[1]));
                Assert.Equal(new byte[] { 1, 2, 3 }, FolderSizer.ReadAllBytes(Path.Combine(folder, "a.bin")));
                Assert.Null(FolderSizer.ReadAllBytes(Path.Combine(folder, "none.bin")));
                Assert.Equal(8, FolderSizer.GetDirectorySize(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StatusRecordFieldsMapOntoTheirStatusProperties()
        {
            // The two arrays are parallel: flags[i] is a record field and settings[i] the bool
            // property it must drive. Their names differ for held-back paper and for the motor.
            string[] flags = { "DoubleSheet", "ScanCanceled", "ScanInProgress", "LoadingPaper", "CoverOpen", "PaperJam",
                "PaperHeldBack", "MotorOn", "TicketOnEnterCenter", "TicketOnEnterA4", "TicketLoaded", "TicketOnExit",
                "PrintHeadReady", "ExternalCoverOpen" };
            string[] settings = { "DoubleSheet", "ScanCanceled", "ScanInProgress", "LoadingPaper", "CoverOpen", "PaperJam",
                "JamPaperHeldBack", "MotorIsON", "TicketOnEnterCenter", "TicketOnEnterA4", "TicketLoaded", "TicketOnExit",
                "PrintHeadReady", "ExternalCoverOpen" };
            Dictionary<string, string> sensors = new Dictionary<string, string>
            {
                { "InputFarRight", "SensorInputFarRight" }, { "InputCenterRight", "SensorInputCenterRight" },
                { "InputCenterLeft", "SensorInputCenterLeft" }, { "InputFarLeft", "SensorInputFarLeft" },
                { "InternalLeft", "SensorInternalLeft" }, { "InternalRight", "SensorInternalRight" },
                { "OutputFarRight", "SensorOutputFarRight" }, { "OutputCenterRight", "SensorOutputCenterRight" },
                { "OutputCenterLeft", "SensorOutputCenterLeft" }, { "OutputFarLeft", "SensorOutputFarLeft" },
                { "VoidPrintHead", "SensorVoidPrintHead" },
            };
            PropertyInfo[] properties = typeof(CuScannerStatus).GetProperties();

            for (int i = 0; i < settings.Length; i++)
            {
                // Setting only field i to the nonzero value i + 1 must make exactly the matching
                // bool property true and every other one false.
                CuScannerStatus status = StatusWith(flags[i], (uint)(i + 1));
                foreach (PropertyInfo property in properties)
                    if (property.PropertyType == typeof(bool))
                        Assert.Equal(property.Name == settings[i], (bool)property.GetValue(status));
            }
            foreach (KeyValuePair<string, string> sensor in sensors)
            {
                // Likewise, a single sensor field set On must show PAPER_PRESENT on its own
                // property only.
                CuScannerStatus status = StatusWith(sensor.Key, ScannerHelpers.ScanToggle.On);
                foreach (PropertyInfo property in properties)
                    if (property.PropertyType == typeof(CuScannerStatus.SensorStatus))
                        Assert.Equal(property.Name == sensor.Value ? CuScannerStatus.SensorStatus.PAPER_PRESENT : CuScannerStatus.SensorStatus.NO_PAPER,
                            property.GetValue(status));
            }
        }

        /// <summary>
        /// The record is boxed before reflection writes to it, so FieldInfo.SetValue changes the
        /// boxed struct; the cast back then carries the change into the CuScannerStatus
        /// constructor.
        /// </summary>
        private static CuScannerStatus StatusWith(string field, object value)
        {
            object record = new ScannerNative.NativeScannerInfo();
            typeof(ScannerNative.NativeScannerInfo).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(record, value);
            return new CuScannerStatus((ScannerNative.NativeScannerInfo)record);
        }

        [Fact]
        public void RawBuffersDecodeByDepth()
        {
            ShowPicture decoder = new ShowPicture();

            // In 1-bit data a set bit reads as white and a clear bit as black, most significant
            // bit first. So 0x80 makes pixel 0 white and pixel 1 black, and pixel 9, the second
            // bit of 0x40, is white.
            Bitmap mono = decoder.RstByteArrayToBitmap(new byte[] { 0x80, 0x40 }, 10, 1, PixelFormat.Format1bppIndexed);
            Assert.Equal(Color.White.ToArgb(), mono.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), mono.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), mono.GetPixel(9, 0).ToArgb());

            // 8-bit rows are packed with no padding, so pixel (1, 1) is the fourth byte, shown as
            // grey 40.
            Bitmap gray = decoder.RstByteArrayToBitmap(new byte[] { 10, 20, 30, 40 }, 2, 2, PixelFormat.Format8bppIndexed);
            Assert.Equal(Color.FromArgb(40, 40, 40).ToArgb(), gray.GetPixel(1, 1).ToArgb());

            // 24-bit data is read as R, G, B in that order, so pixel 1 takes bytes 4, 5 and 6.
            Bitmap colour = decoder.RstByteArrayToBitmap(new byte[] { 1, 2, 3, 4, 5, 6 }, 2, 1, PixelFormat.Format24bppRgb);
            Assert.Equal(Color.FromArgb(4, 5, 6).ToArgb(), colour.GetPixel(1, 0).ToArgb());

            // An unsupported depth yields null rather than an exception.
            Assert.Null(decoder.RstByteArrayToBitmap(new byte[4], 2, 2, PixelFormat.Format16bppRgb555));
        }

        [Fact]
        public void PreviewsShrinkToTheMaximumWidthOnly()
        {
            // Wider images scale down with their aspect kept: 3508 × 300 / 2480 ≈ 424.4, which
            // becomes 424. A narrower image keeps its size and is not enlarged.
            Bitmap large = MainForm.ResizeBitmapToWidth(new Bitmap(2480, 3508), 300);
            Assert.Equal(new Size(300, 424), large.Size);
            Assert.Equal(new Size(120, 80), MainForm.ResizeBitmapToWidth(new Bitmap(120, 80), 300).Size);
        }
    }
}
