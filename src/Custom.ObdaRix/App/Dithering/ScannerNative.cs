using System;
using System.Runtime.InteropServices;
using System.Text;
using Custom.ObdaRix;

namespace App.Dithering
{
    /// <summary>
    /// The library's native layer. Each method calls the driver export of the same name, bound
    /// once in the constructor, and returns the device's code in DeviceError numbering, where 0
    /// is success. Structures travel by pointer, and texts and data blocks come back through
    /// caller buffers whose capacity goes in, and whose filled length comes back, by reference.
    /// </summary>
    internal sealed partial class ScannerNative
    {
        /// <summary>
        /// File name of the scanner driver library that NativeLibraryLoader loads.
        /// </summary>
        internal const string LibraryFileName = "CuScanDriver.dll";

        private const int TextCapacity = 256;
        private const int BlockCapacity = 512;
        private const int SmallBlockCapacity = 64;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint QueryNative(uint handle);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint FreeBufferNative();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint ReadBlockNative(uint handle, [In, Out] byte[] buffer, ref uint length);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint VersionNative([In, Out] byte[] buffer, ref uint length);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint CounterNative(uint handle, ref uint value);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint ByteOptionNative(uint handle, byte value);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint ByteReadNative(uint handle, ref byte value);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint MarginsNative(uint handle, byte left, byte right);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint StatusNative(uint handle, ref ScannerNative.NativeScannerInfo info);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint CapabilityNative(uint handle, ref ScannerHelpers.ScanSettingsBlock info);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint UltrasonicNative(uint handle, ref ScannerHelpers.ScanStatusBlock info);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint CropNative(uint handle, ref ScannerHelpers.ScanDeviceInfo info);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint LedNative(uint handle, ref ScannerHelpers.ScanJobHeader state);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint ScanNative(uint handle, ref ScannerHelpers.ScanParameters settings, ref uint sizeA, ref uint sizeB);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint CheckNative(uint handle, ref ScannerHelpers.ScanParameters settings);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint ReadImageNative(uint handle, ref ScannerHelpers.ScanImageHeader sideA, uint sizeA, ref ScannerHelpers.ScanImageHeader sideB, uint sizeB);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint FirmwareNative(uint handle, [MarshalAs(UnmanagedType.LPStr)] string fileName, uint checkValidity);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint SendDataNative(uint handle, [In] byte[] data, uint length, uint offsetSteps, uint movement, uint density, uint reserved);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint SetGammaCurveNative(uint handle, byte side, byte channel, [In] byte[] curve, uint length);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint GammaNative(uint handle, byte side, ushort clipBlack, ushort clipWhite, byte gamma10, byte channelMask);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate uint EnumerateNative(byte verbosity, [MarshalAs(UnmanagedType.LPStr)] string logFilePath, IntPtr buffer, ref uint count);

        private QueryNative open, restoreUltrasonicParameters, resetScanner, calibrateScanner;
        private FreeBufferNative initialize;
        private ReadBlockNative getFirmwareRelease, getHardwareRelease, getModelRelease, getMagneticData, getMagneticDataTest, getSerialNumber;
        private VersionNative getLibraryVersion;
        private CounterNative getVoidPrintedPaperLength, getScanCounter;
        private ByteOptionNative movePaper, setBWThreshold;
        private ByteReadNative getBWThreshold;
        private MarginsNative setRejectMargins;
        private StatusNative getStatus;
        private CapabilityNative getScannerCapability;
        private UltrasonicNative getUltrasonicParameters, setUltrasonicParameters;
        private CropNative getCropParameters, setCropParameters;
        private LedNative setLedBar;
        private ScanNative scan;
        private CheckNative checkScanParameters;
        private ReadImageNative transferImages;
        private FirmwareNative updateFirmware;
        private SendDataNative voidTicket;
        private SetGammaCurveNative setGammaCurves;
        private GammaNative applyGamma;
        private EnumerateNative enumerateScanners;

        /// <summary>
        /// Binds every export. A missing library or export throws the BraraRiaException of
        /// NativeLibraryLoader.
        /// </summary>
        internal ScannerNative()
        {
            open = Bind<QueryNative>("Open");
            restoreUltrasonicParameters = Bind<QueryNative>("RestoreUltrasonicParameters");
            resetScanner = Bind<QueryNative>("ResetScanner");
            calibrateScanner = Bind<QueryNative>("CalibrateScanner");
            initialize = Bind<FreeBufferNative>("Initialize");
            getFirmwareRelease = Bind<ReadBlockNative>("GetFirmwareRelease");
            getHardwareRelease = Bind<ReadBlockNative>("GetHardwareRelease");
            getModelRelease = Bind<ReadBlockNative>("GetModelRelease");
            getMagneticData = Bind<ReadBlockNative>("GetMagneticData");
            getMagneticDataTest = Bind<ReadBlockNative>("GetMagneticDataTest");
            getSerialNumber = Bind<ReadBlockNative>("GetSerialNumber");
            getLibraryVersion = Bind<VersionNative>("GetLibraryVersion");
            getVoidPrintedPaperLength = Bind<CounterNative>("GetVoidPrintedPaperLength");
            getScanCounter = Bind<CounterNative>("GetScanCounter");
            movePaper = Bind<ByteOptionNative>("MovePaper");
            setBWThreshold = Bind<ByteOptionNative>("SetBWThreshold");
            getBWThreshold = Bind<ByteReadNative>("GetBWThreshold");
            setRejectMargins = Bind<MarginsNative>("SetRejectMargins");
            getStatus = Bind<StatusNative>("GetStatus");
            getScannerCapability = Bind<CapabilityNative>("GetScannerCapability");
            getUltrasonicParameters = Bind<UltrasonicNative>("GetUltrasonicParameters");
            setUltrasonicParameters = Bind<UltrasonicNative>("SetUltrasonicParameters");
            getCropParameters = Bind<CropNative>("GetCropParameters");
            setCropParameters = Bind<CropNative>("SetCropParameters");
            setLedBar = Bind<LedNative>("SetLedBar");
            scan = Bind<ScanNative>("Scan");
            checkScanParameters = Bind<CheckNative>("CheckScanParameters");
            transferImages = Bind<ReadImageNative>("TransferImages");
            updateFirmware = Bind<FirmwareNative>("UpdateFirmware");
            voidTicket = Bind<SendDataNative>("VoidTicket");
            setGammaCurves = Bind<SetGammaCurveNative>("SetGammaCurves");
            applyGamma = Bind<GammaNative>("ApplyGamma");
            enumerateScanners = Bind<EnumerateNative>("EnumerateScanners");
        }

        private static TDelegate Bind<TDelegate>(string functionName) where TDelegate : class
        {
            return (TDelegate)(object)NativeLibraryLoader.LoadFunction<TDelegate>(LibraryFileName, functionName);
        }

        /// <summary>
        /// Reads a data block through a caller buffer of the given capacity. Only the bytes the
        /// driver reports as written are returned, and none when the call fails.
        /// </summary>
        private static uint ReadData(ReadBlockNative function, uint handle, int capacity, out byte[] data)
        {
            byte[] buffer = new byte[capacity];
            uint length = (uint)capacity;
            uint result = function(handle, buffer, ref length);

            if (result != 0 || length > capacity)
                length = 0;

            data = new byte[length];
            Array.Copy(buffer, data, (int)length);
            return result;
        }

        private static uint ReadText(ReadBlockNative function, uint handle, Encoding encoding, out string text)
        {
            byte[] data;
            uint result = ReadData(function, handle, TextCapacity, out data);

            text = encoding.GetString(data);
            return result;
        }

        /// <summary>
        /// Probes the device behind the handle.
        /// </summary>
        internal uint Open(uint handle)
        {
            return open(handle);
        }

        /// <summary>
        /// Restores the device's ultrasonic defaults before the handle is released.
        /// </summary>
        internal uint RestoreUltrasonicParameters(uint handle)
        {
            return restoreUltrasonicParameters(handle);
        }

        internal uint GetStatus(uint handle, ref ScannerNative.NativeScannerInfo info)
        {
            return getStatus(handle, ref info);
        }

        /// <summary>
        /// Firmware release, as UTF-16 text.
        /// </summary>
        internal uint GetFirmwareRelease(uint handle, out string text)
        {
            return ReadText(getFirmwareRelease, handle, Encoding.Unicode, out text);
        }

        /// <summary>
        /// Hardware release, as ANSI text.
        /// </summary>
        internal uint GetHardwareRelease(uint handle, out string text)
        {
            return ReadText(getHardwareRelease, handle, Encoding.Default, out text);
        }

        /// <summary>
        /// Model release, as raw ASCII bytes.
        /// </summary>
        internal uint GetModelRelease(uint handle, out string text)
        {
            return ReadText(getModelRelease, handle, Encoding.ASCII, out text);
        }

        /// <summary>
        /// Void printed paper length.
        /// </summary>
        internal uint GetVoidPrintedPaperLength(uint handle, ref uint value)
        {
            return getVoidPrintedPaperLength(handle, ref value);
        }

        /// <summary>
        /// Scan counter.
        /// </summary>
        internal uint GetScanCounter(uint handle, ref uint value)
        {
            return getScanCounter(handle, ref value);
        }

        /// <summary>
        /// Magnetic code-line data.
        /// </summary>
        internal uint GetMagneticData(uint handle, out byte[] data)
        {
            return ReadData(getMagneticData, handle, BlockCapacity, out data);
        }

        internal uint GetMagneticDataTest(uint handle, out byte[] data)
        {
            return ReadData(getMagneticDataTest, handle, SmallBlockCapacity, out data);
        }

        /// <summary>
        /// Moves the paper: load, eject or retract.
        /// </summary>
        internal uint MovePaper(uint handle, CuScanner.PaperAction action)
        {
            return movePaper(handle, (byte)action);
        }

        /// <summary>
        /// Scans with the given settings and reports the byte size of each side's image.
        /// </summary>
        internal uint Scan(uint handle, ScannerHelpers.ScanParameters settings, ref uint sizeA, ref uint sizeB)
        {
            return scan(handle, ref settings, ref sizeA, ref sizeB);
        }

        /// <summary>
        /// Fills the images of the last scan. The device owns the image buffers and frees them on
        /// its next scan, so each side is copied here before returning.
        /// </summary>
        internal uint TransferImages(uint handle, ref ImageFromScanner sideA, ref ImageFromScanner sideB, uint sizeA, uint sizeB)
        {
            ScannerHelpers.ScanImageHeader headerA = default(ScannerHelpers.ScanImageHeader);
            ScannerHelpers.ScanImageHeader headerB = default(ScannerHelpers.ScanImageHeader);
            uint result = transferImages(handle, ref headerA, sizeA, ref headerB, sizeB);

            if (result != 0)
                return result;

            if (headerA.Buffer != IntPtr.Zero)
                sideA = new ImageFromScanner(headerA);
            if (headerB.Buffer != IntPtr.Zero)
                sideB = new ImageFromScanner(headerB);
            return result;
        }

        /// <summary>
        /// Checks the settings without scanning.
        /// </summary>
        internal uint CheckScanParameters(uint handle, ScannerHelpers.ScanParameters settings)
        {
            return checkScanParameters(handle, ref settings);
        }

        /// <summary>
        /// Resets the scanner.
        /// </summary>
        internal uint ResetScanner(uint handle)
        {
            return resetScanner(handle);
        }

        /// <summary>
        /// Scanner capabilities.
        /// </summary>
        internal uint GetScannerCapability(uint handle, ref ScannerHelpers.ScanSettingsBlock info)
        {
            return getScannerCapability(handle, ref info);
        }

        /// <summary>
        /// Ultrasonic parameters.
        /// </summary>
        internal uint GetUltrasonicParameters(uint handle, ref ScannerHelpers.ScanStatusBlock info)
        {
            return getUltrasonicParameters(handle, ref info);
        }

        internal uint SetUltrasonicParameters(uint handle, ScannerHelpers.ScanStatusBlock info)
        {
            return setUltrasonicParameters(handle, ref info);
        }

        /// <summary>
        /// Crop parameters.
        /// </summary>
        internal uint GetCropParameters(uint handle, ref ScannerHelpers.ScanDeviceInfo info)
        {
            return getCropParameters(handle, ref info);
        }

        internal uint SetCropParameters(uint handle, ScannerHelpers.ScanDeviceInfo info)
        {
            return setCropParameters(handle, ref info);
        }

        internal uint SetLedBar(uint handle, LedBarSetting ledSetting)
        {
            ScannerHelpers.ScanJobHeader state = ledSetting.BuildLedState();

            return setLedBar(handle, ref state);
        }

        internal uint UpdateFirmware(uint handle, string fileName, bool checkValidity)
        {
            return updateFirmware(handle, fileName, Convert.ToUInt32(checkValidity));
        }

        /// <summary>
        /// Void-prints the raster buffer on the loaded ticket, then moves it as asked.
        /// </summary>
        internal uint VoidTicket(uint handle, byte[] data, uint offsetSteps, CuScanner.ScannerEjectType movement, CuScanner.ScannerPrintDensity density, uint reserved)
        {
            return voidTicket(handle, data, (uint)data.Length, offsetSteps, (uint)movement, (uint)ScannerHelpers.ResolveDensityCode(density), reserved);
        }

        /// <summary>
        /// Sets the black/white threshold.
        /// </summary>
        internal uint SetBWThreshold(uint handle, byte threshold)
        {
            return setBWThreshold(handle, threshold);
        }

        /// <summary>
        /// Reads the black/white threshold.
        /// </summary>
        internal uint GetBWThreshold(uint handle, ref byte threshold)
        {
            return getBWThreshold(handle, ref threshold);
        }

        /// <summary>
        /// Sets the left and right reject margins.
        /// </summary>
        internal uint SetRejectMargins(uint handle, byte left, byte right)
        {
            return setRejectMargins(handle, left, right);
        }

        internal uint SetGammaCurves(uint handle, ColorGammaCurvesSetting setting)
        {
            return setGammaCurves(handle, (byte)setting.ScanSideToSet, (byte)setting.ChannelToSet, setting.ColorChannelBuffer, (uint)setting.ColorChannelBuffer.Length);
        }

        internal uint ApplyGamma(uint handle, ColorGammaSetting setting)
        {
            return applyGamma(handle, (byte)setting.ScanSideToSet, setting.ClipBlack, setting.ClipWhite, setting.Gamma10, setting.colorChannelBitMask);
        }

        /// <summary>
        /// Calibrates the scanner.
        /// </summary>
        internal uint CalibrateScanner(uint handle)
        {
            return calibrateScanner(handle);
        }

        /// <summary>
        /// Serial number bytes.
        /// </summary>
        internal uint GetSerialNumber(uint handle, out byte[] data)
        {
            return ReadData(getSerialNumber, handle, TextCapacity, out data);
        }

        /// <summary>
        /// Version of the driver library.
        /// </summary>
        internal uint GetLibraryVersion(out string text)
        {
            return ReadText((uint unused, byte[] buffer, ref uint length) => getLibraryVersion(buffer, ref length), 0, Encoding.ASCII, out text);
        }

        /// <summary>
        /// Initializes the driver library again, releasing what it held.
        /// </summary>
        internal uint Initialize()
        {
            return initialize();
        }

        /// <summary>
        /// Enumerates the scanners into a buffer of ScanBatchHeader entries, with the driver's
        /// own log set from the log settings. count gives the capacity in entries and returns the
        /// number filled.
        /// </summary>
        internal uint EnumerateScanners(LogSetting logSettings, IntPtr buffer, ref uint count)
        {
            return enumerateScanners((byte)logSettings.LogVerbosity, logSettings.LogFilePath, buffer, ref count);
        }
    }
}
