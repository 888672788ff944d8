/*
 * Checks the managed scanner library end to end. Each test builds a DalvoVio through NewLibrary
 * and connects a scanner by model type. It then drives paper, scans, settings and firmware calls,
 * asserting the returned values or the ScannerError code thrown. Sheets in the feeder, counters
 * and settings live in the loaded native driver, so NewLibrary unloads it before each test to
 * start over. Test parallelization is switched off for the assembly, since tests unload that
 * process-wide library and one renames its file on disk.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using App.Dithering;
using Custom.ObdaRix;
using Custom.ObdaRix.ScannerEvent;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraraRia.Tests
{
    /// <summary>
    /// Library jobs through DalvoVio and CuScanner, the real ScannerNative and the stand-in
    /// scanner of stubs/. Each test starts from a freshly loaded stand-in with 3 sheets per feeder.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Unloading before construction makes the DalvoVio constructor load the driver again, so
        /// sheets, counters and settings changed by an earlier test do not carry over.
        /// </summary>
        internal static DalvoVio NewLibrary()
        {
            NativeLibraryLoader.UnloadLibrary();
            return new DalvoVio(new LogSetting());
        }

        /// <summary>
        /// Enumerated names carry the model type as a separate word, so the spaces around it keep
        /// the match to that word. Array.Find returns null when no name matches, and that null then
        /// reaches ConnectScanner.
        /// </summary>
        internal static string NameOf(string[] names, ScannerType type)
        {
            return Array.Find(names, n => n.Contains(" " + type + " "));
        }

        internal static CuScanner Connect(DalvoVio library, ScannerType type)
        {
            return library.ConnectScanner(NameOf(library.EnumScanner(), type));
        }

        /// <summary>
        /// Assert.Throws fails the test unless exactly a BraraRiaException is thrown. The code is
        /// returned so callers can compare it with the expected ScannerError.
        /// </summary>
        private static BraraRiaException.ScannerError ErrorOf(Action action)
        {
            return Assert.Throws<BraraRiaException>(action).ErrorCode;
        }

        /// <summary>
        /// Sets only side, colour depth, resolution and after-scan movement; every other option
        /// keeps its CuScanParameters default.
        /// </summary>
        private static CuScanParameters Parameters(CuScanParameters.ScanSideValue side, PixelFormat depth,
            CuScanParameters.ImageResolution resolution, CuScanner.ScannerEjectType movement)
        {
            CuScanParameters parameters = new CuScanParameters();
            parameters.ScanSide = side;
            parameters.ImageColorDepth = depth;
            parameters.Resolution = resolution;
            parameters.TicketAfterScanMovement = movement;
            return parameters;
        }

        [Fact]
        public void VersionsComeFromTheAssemblyAndTheDriver()
        {
            DalvoVio library = NewLibrary();

            // The API version must match the version of the assembly that contains DalvoVio, while
            // the hardware library version is read from the loaded driver.
            Assert.Equal(typeof(DalvoVio).Assembly.GetName().Version.ToString(), library.GetAPIVersion());
            Assert.Contains("stand-in", library.GetAPIVersionHwLibrary());
        }

        [Fact]
        public void ConnectFindsEnumeratedScannersAndRejectsUnknownNames()
        {
            DalvoVio library = NewLibrary();
            string[] names = library.EnumScanner();

            // The driver reports exactly two scanners, with distinct names.
            Assert.Equal(2, names.Length);
            Assert.NotEqual(names[0], names[1]);
            // Connecting twice to one name is allowed and yields two separate objects.
            CuScanner first = library.ConnectScanner(names[0]);
            CuScanner again = library.ConnectScanner(names[0]);
            Assert.NotSame(first, again);
            // After one Disconnect the object is forgotten, so a second Disconnect of it reports
            // ERR_DEVICE_NOT_FOUND, as does an unknown name.
            library.Disconnect(again);
            Assert.Equal(BraraRiaException.ScannerError.ERR_DEVICE_NOT_FOUND, ErrorOf(() => library.Disconnect(again)));
            Assert.Equal(BraraRiaException.ScannerError.ERR_DEVICE_NOT_FOUND, ErrorOf(() => library.ConnectScanner("no such scanner")));
        }

        [Fact]
        public void MissingDriverLibraryIsNotLoaded()
        {
            // The driver file sits beside the test assembly. It is unloaded first so that the
            // constructor must load it from disk and finds it renamed.
            string driver = Path.Combine(Path.GetDirectoryName(typeof(DeviceTests).Assembly.Location), ScannerNative.LibraryFileName);
            NativeLibraryLoader.UnloadLibrary();
            File.Move(driver, driver + ".hidden");
            try
            {
                BraraRiaException error = Assert.Throws<BraraRiaException>(() => new DalvoVio(new LogSetting()));
                Assert.Equal(BraraRiaException.ScannerError.ERR_LIBRARY_NOT_LOADED, error.ErrorCode);
            }
            finally
            {
                // Putting the file back in finally keeps later tests able to load the driver even
                // when an assertion above fails.
                File.Move(driver + ".hidden", driver);
            }
        }

        [Fact]
        public void StatusFollowsTheSheetAndRaisesEventsOnChange()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A4);
            // Counts EventStatusChanged raises and keeps the status passed with the latest one.
            int events = 0;
            CuScannerStatus raised = null;
            scanner.EventStatusChanged += (sender, e) => { events++; raised = e.ScannerStatus; };

            CuScannerStatus waiting = scanner.GetStatus();
            Assert.Equal(CuScannerStatus.SensorStatus.PAPER_PRESENT, waiting.SensorInputFarLeft);
            Assert.Equal(CuScannerStatus.SensorStatus.PAPER_PRESENT, waiting.SensorInputCenterRight);
            Assert.True(waiting.TicketOnEnterA4);
            Assert.False(waiting.TicketLoaded);
            // A second read with nothing changed raises no event, so the count stays at the one
            // event from the first read.
            scanner.GetStatus();
            Assert.Equal(1, events);

            scanner.LoadPaper();
            CuScannerStatus loaded = scanner.GetStatus();
            Assert.True(loaded.TicketLoaded);
            Assert.Equal(CuScannerStatus.SensorStatus.PAPER_PRESENT, loaded.SensorInternalLeft);
            // Loading the sheet changes the status, so the next read raises the second event, and
            // the status it carries prints the same as the returned one.
            Assert.Equal(2, events);
            Assert.Equal(loaded.ConvertToString(), raised.ConvertToString());

            // Moving forward leaves the sheet at the exit, shown by the exit flag and an output
            // sensor.
            scanner.TicketEject(CuScanner.ScannerEjectType.MOVE_FORWARD);
            CuScannerStatus ejected = scanner.GetStatus();
            Assert.True(ejected.TicketOnExit);
            Assert.Equal(CuScannerStatus.SensorStatus.PAPER_PRESENT, ejected.SensorOutputFarRight);
        }

        [Fact]
        public void PaperMovesAndHoldIsRefused()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A6);

            // On this model HOLD_TICKET is refused outright, and moving backward with no sheet
            // loaded reports that there is no document.
            Assert.Equal(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION, ErrorOf(() => scanner.TicketEject(CuScanner.ScannerEjectType.HOLD_TICKET)));
            Assert.Equal(BraraRiaException.ScannerError.ERR_NO_DOCUMENT_TO_BE_SCANNED, ErrorOf(() => scanner.TicketEject(CuScanner.ScannerEjectType.MOVE_BACKWARD)));
            // Trace of the three sheets: the first load leaves 2, and the backward eject returns
            // that sheet (3). The next two load-and-forward rounds leave 1, the load below takes
            // the last one, and the final LoadPaper finds the feeder empty.
            for (int sheet = 0; sheet < 3; sheet++)
            {
                scanner.LoadPaper();
                scanner.TicketEject(sheet == 0 ? CuScanner.ScannerEjectType.MOVE_BACKWARD : CuScanner.ScannerEjectType.MOVE_FORWARD);
            }
            scanner.LoadPaper();
            scanner.TicketEject(CuScanner.ScannerEjectType.MOVE_FORWARD);
            Assert.Equal(BraraRiaException.ScannerError.ERR_NO_DOCUMENT_TO_BE_SCANNED, ErrorOf(() => scanner.LoadPaper()));
        }

        [Theory]
        [InlineData(CuScanParameters.ScanSideValue.SIDE_A, PixelFormat.Format24bppRgb, CuScanParameters.ImageResolution.RESOLUTION_100_DPI)]
        [InlineData(CuScanParameters.ScanSideValue.SIDE_B, PixelFormat.Format8bppIndexed, CuScanParameters.ImageResolution.RESOLUTION_250_DPI)]
        [InlineData(CuScanParameters.ScanSideValue.SIDE_A_AND_B, PixelFormat.Format1bppIndexed, CuScanParameters.ImageResolution.RESOLUTION_200_DPI)]
        public void ScanMakesTheRequestedSides(CuScanParameters.ScanSideValue side, PixelFormat depth, CuScanParameters.ImageResolution resolution)
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A4);
            // The resolution enum's numeric value is used as the dots per inch in the size checks
            // below.
            int dpi = (int)resolution;

            CImagesFromScannerContainer images = scanner.ScanAndGetImage(Parameters(side, depth, resolution, CuScanner.ScannerEjectType.MOVE_BACKWARD));

            // The side value is treated as bit flags, 1 for side A and 2 for side B. So
            // SIDE_A_AND_B must return both images, and each single side only its own.
            Assert.Equal(((int)side & 1) != 0, images.ImageSideA != null);
            Assert.Equal(((int)side & 2) != 0, images.ImageSideB != null);
            foreach (ImageFromScanner image in new[] { images.ImageSideA, images.ImageSideB })
            {
                if (image == null)
                    continue;
                Assert.Equal(depth, image.ImageColorDepth);
                Assert.Equal(ImageFormat.Bmp, image.ImageFormatType);
                using (Bitmap bitmap = new Bitmap(new MemoryStream(image.ImageBuffer)))
                {
                    // Each side is dpi × 3.5 by dpi × 2 pixels: 100 dpi gives 350 by 200, 250 dpi
                    // gives 875 by 500 and 200 dpi gives 700 by 400. The width and height reported
                    // with the image must match the decoded BMP.
                    Assert.Equal(dpi * 7 / 2, bitmap.Width);
                    Assert.Equal(dpi * 2, bitmap.Height);
                    Assert.Equal((int)image.ImageWidth, bitmap.Width);
                    Assert.Equal((int)image.ImageHeigth, bitmap.Height);
                }
            }
            // One scan counts once, whether it produced one side or two.
            Assert.Equal(1u, scanner.GetScanCounter());
        }

        [Fact]
        public void ScanAsksForPaperOnceTheFeederIsEmpty()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A6);
            CuScanParameters forward = Parameters(CuScanParameters.ScanSideValue.SIDE_A, PixelFormat.Format8bppIndexed,
                CuScanParameters.ImageResolution.RESOLUTION_100_DPI, CuScanner.ScannerEjectType.MOVE_FORWARD);
            CuScanParameters hold = Parameters(CuScanParameters.ScanSideValue.SIDE_A, PixelFormat.Format8bppIndexed,
                CuScanParameters.ImageResolution.RESOLUTION_100_DPI, CuScanner.ScannerEjectType.HOLD_TICKET);

            // HOLD_TICKET is accepted as the after-scan movement here, although TicketEject
            // refuses it on this model. The held first sheet is scanned again by the next job, so
            // three sheets serve four scans. The fifth finds the feeder empty and is not counted,
            // leaving the counter at 4.
            scanner.ScanAndGetImage(hold);
            scanner.ScanAndGetImage(forward);
            scanner.ScanAndGetImage(forward);
            scanner.ScanAndGetImage(forward);

            Assert.Equal(BraraRiaException.ScannerError.ERR_NO_DOCUMENT_TO_BE_SCANNED, ErrorOf(() => scanner.ScanAndGetImage(forward)));
            Assert.Equal(4u, scanner.GetScanCounter());
        }

        [Fact]
        public void CheckScanParametersAsksTheDevice()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A4);
            CuScanParameters parameters = new CuScanParameters();

            // Default parameters pass, and an undefined resolution value makes the check return
            // false instead of throwing.
            Assert.True(scanner.CheckScanParameters(parameters));
            parameters.Resolution = (CuScanParameters.ImageResolution)123;
            Assert.False(scanner.CheckScanParameters(parameters));
        }

        [Fact]
        public void MagneticDataIsTheCodeLineOfTheLastSheet()
        {
            DalvoVio library = NewLibrary();
            string[] names = library.EnumScanner();
            CuScanner a6 = library.ConnectScanner(NameOf(names, ScannerType.A6));
            CuScanner a4 = library.ConnectScanner(NameOf(names, ScannerType.A4));

            // Before any scan the A6 scanner has no code line to return, while the A4 model does
            // not support the request at all.
            Assert.Equal(BraraRiaException.ScannerError.ERR_SCAN_MICR_NOT_FOUND, ErrorOf(() => a6.GetMagneticData()));
            Assert.Equal(BraraRiaException.ScannerError.ERR_REQUEST_NOT_SUPPORTED, ErrorOf(() => a4.GetMagneticData()));
            a6.ScanAndGetImage(new CuScanParameters());
            a6.ScanAndGetImage(new CuScanParameters());

            // After two scans the code line, read as ASCII, contains 00000002, and the test
            // variant of the call returns the same bytes.
            string codeLine = System.Text.Encoding.ASCII.GetString(a6.GetMagneticData());
            Assert.Contains("00000002", codeLine);
            Assert.Equal(codeLine, System.Text.Encoding.ASCII.GetString(a6.GetMagneticDataTest()));
        }

        [Fact]
        public void ReleasesAndCapabilitiesComeFromTheModel()
        {
            DalvoVio library = NewLibrary();
            string[] names = library.EnumScanner();
            CuScanner a4 = library.ConnectScanner(NameOf(names, ScannerType.A4));
            CuScanner a6 = library.ConnectScanner(NameOf(names, ScannerType.A6));

            // Release strings and the serial number name the model. Capabilities follow it too:
            // only the A6 reports the CMC7 reader and the RGB LED bar, matching the magnetic data
            // results above.
            Assert.Contains("A4", a4.GetModelRelease());
            Assert.Contains("A6", a6.GetModelRelease());
            Assert.Contains("A4", a4.GetHardwareRelease());
            Assert.Contains("A6", a6.GetSerialNumber());
            Assert.NotEmpty(a4.GetFirmwareRelease());

            ScannerCapability capA4 = a4.GetScannerCapability();
            ScannerCapability capA6 = a6.GetScannerCapability();
            Assert.Equal(ScannerType.A4, capA4.PaperMaxSize);
            Assert.Equal(ScannerType.A6, capA6.PaperMaxSize);
            Assert.False(capA4.MICRDataCMC7Reader);
            Assert.True(capA6.MICRDataCMC7Reader);
            Assert.False(capA4.RGBLedBar);
            Assert.True(capA6.RGBLedBar);
        }

        [Fact]
        public void SettingsAreReadBackAndUltrasonicIsRestoredOnClose()
        {
            DalvoVio library = NewLibrary();
            CuScanner scanner = Connect(library, ScannerType.A4);
            ScannerUltrasonicParameters defaults = scanner.GetUltrasonicParameters();
            ScannerUltrasonicParameters ultrasonic = new ScannerUltrasonicParameters();
            // Adding one makes the value differ from the default (a default of 255 wraps to 0), so
            // the check after reconnecting shows a real restore.
            ultrasonic.PeakFilter = (byte)(defaults.PeakFilter + 1);
            ultrasonic.ADCThreshold = 33;
            ultrasonic.SpaceThreshold = 44;
            CropParameters crop = new CropParameters();
            crop.bCropThreshold = 99;
            crop.cropPrecision = CropParameters.CropPrecision.VERYHIGHT;

            scanner.SetUltrasonicParameters(ultrasonic);
            scanner.SetCropParameters(crop);
            scanner.SetBWThreshold(77);
            scanner.SetRejectMargins(3, 4);

            Assert.Equal(ultrasonic.PeakFilter, scanner.GetUltrasonicParameters().PeakFilter);
            Assert.Equal(44, scanner.GetUltrasonicParameters().SpaceThreshold);
            Assert.Equal(99, scanner.GetCropParameters().bCropThreshold);
            Assert.Equal(CropParameters.CropPrecision.VERYHIGHT, scanner.GetCropParameters().cropPrecision);
            Assert.Equal(77, scanner.GetBWThreshold());

            // Reconnecting after Disconnect brings the ultrasonic peak filter back to its default,
            // while the crop threshold set earlier is kept.
            library.Disconnect(scanner);
            scanner = Connect(library, ScannerType.A4);
            Assert.Equal(defaults.PeakFilter, scanner.GetUltrasonicParameters().PeakFilter);
            Assert.Equal(99, scanner.GetCropParameters().bCropThreshold);
        }

        [Fact]
        public void LedGammaResetAndCalibrationAreAccepted()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A6);
            LedBarSetting led = new LedBarSetting();
            led.OnOffLed = LedBarSetting.OnOffFlash.SlowBlinking;
            ColorGammaCurvesSetting curves = new ColorGammaCurvesSetting();
            // A 256-byte curve is accepted; the buffer one byte shorter below is refused with
            // ERR_OBJECT_OR_MEMORY_ERROR.
            curves.ColorChannelBuffer = new byte[256];

            scanner.SetLedSettings(led);
            scanner.SetColorGammaCurvesCorrection(curves);
            scanner.SetColorGammaCorrection(new ColorGammaSetting());
            scanner.ResetScanner();
            scanner.CalibrateScanner();

            curves.ColorChannelBuffer = new byte[255];
            Assert.Equal(BraraRiaException.ScannerError.ERR_OBJECT_OR_MEMORY_ERROR, ErrorOf(() => scanner.SetColorGammaCurvesCorrection(curves)));
        }

        [Fact]
        public void FirmwareUpdateTakesTheVersionOfATaggedFile()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A4);
            string tagged = Path.GetTempFileName(), untagged = Path.GetTempFileName();
            // The tagged file starts with a marker word followed by the version; the untagged one
            // holds only a version.
            File.WriteAllText(tagged, "STANDIN-FIRMWARE 2.17\n");
            File.WriteAllText(untagged, "3.00\n");
            try
            {
                // A missing file fails to open. With the second argument true, a file without the
                // marker is refused; with false, the same file is accepted and its text becomes
                // the firmware release.
                Assert.Equal(BraraRiaException.ScannerError.ERR_UPG_OPEN_FILE, ErrorOf(() => scanner.UpdateScannerFirmware(tagged + ".missing", true)));
                Assert.Equal(BraraRiaException.ScannerError.ERR_UPG_BOOT_IMAGE_TAG_MISSED, ErrorOf(() => scanner.UpdateScannerFirmware(untagged, true)));
                scanner.UpdateScannerFirmware(tagged, true);
                Assert.Equal("2.17", scanner.GetFirmwareRelease());
                scanner.UpdateScannerFirmware(untagged, false);
                Assert.Equal("3.00", scanner.GetFirmwareRelease());
            }
            finally
            {
                File.Delete(tagged);
                File.Delete(untagged);
            }
        }

        [Fact]
        public void VoidPrintNeedsALoadedSheetAndCountsItsRows()
        {
            CuScanner scanner = Connect(NewLibrary(), ScannerType.A4);
            // The mark is 37 rows high, so each print adds 37 to the printed paper length.
            Bitmap mark = new Bitmap(100, 37, PixelFormat.Format24bppRgb);

            // Printing needs a sheet in the path. HOLD_TICKET keeps it there for the second print,
            // which ejects forward: 2 × 37 = 74 rows in total, and the sheet ends at the exit.
            Assert.Equal(BraraRiaException.ScannerError.ERR_VOID_TICKET_NOT_PRESENT, ErrorOf(() =>
                scanner.VoidTicketWithBitmap(mark, 0, CuScanner.ScannerEjectType.HOLD_TICKET, CuScanner.ScannerPrintDensity.DENSITY_NORMAL)));
            scanner.LoadPaper();
            scanner.VoidTicketWithBitmap(mark, 0, CuScanner.ScannerEjectType.HOLD_TICKET, CuScanner.ScannerPrintDensity.DENSITY_NORMAL);
            scanner.VoidTicketWithBitmap(mark, 0, CuScanner.ScannerEjectType.MOVE_FORWARD, CuScanner.ScannerPrintDensity.DENSITY_P50);

            Assert.Equal(2u * 37u, scanner.GetVoidPrintedPaperLen());
            Assert.True(scanner.GetStatus().TicketOnExit);
        }
    }
}
