/*
 * Wraps one scanner device, named by a native handle, around a ScannerNative driver object. Almost
 * every public method follows the same path: it logs through ScanBridge, makes one driver call
 * with DeviceHandle, and checks the returned code with ScannerErrorHelper.HasError. When that
 * check is false, the code goes to ScannerErrorHelper.RaiseErrorCode before the method returns
 * what the driver filled in. Instances are built only by the internal constructor, which stores
 * the handle and driver without talking to the device, and the internal Open and Close make the
 * opening and closing driver calls. GetStatus also raises EventStatusChanged when the status text
 * changes between reads, and VoidTicketWithBitmap fits and encodes a bitmap through Dither before
 * its driver call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

using App.Dithering;
using Custom.ObdaRix.ScannerEvent;

namespace Custom.ObdaRix
{
    /// <summary>
    /// One instance per device handle: the handle, driver and name are set once in the constructor,
    /// since their setters are private and only the constructor calls them.
    /// </summary>
    public class CuScanner
    {
        #region Fields

        /// <summary>
        /// Backing delegate for EventStatusChanged. It is null when nobody subscribes, and the add
        /// and remove accessors replace it as a whole rather than changing it in place.
        /// </summary>
        private EventHandler<StatusChangedEventArgs> statusChanged;
        /// <summary>
        /// Native handle passed as the first argument to every driver call in this class.
        /// </summary>
        private uint deviceHandle;
        private ScannerNative driver;
        private string scannerName;
        /// <summary>
        /// Text of the status from the most recent GetStatus call. It starts null, so the first
        /// read whose text is not null raises the event.
        /// </summary>
        private string lastStatusText;

        #endregion

        #region Private properties

        internal uint DeviceHandle
        {
            get
            {
                return deviceHandle;
            }
            private set
            {
                deviceHandle = value;
            }
        }

        internal ScannerNative Driver
        {
            get
            {
                return driver;
            }
            private set
            {
                driver = value;
            }
        }

        internal string ScannerName
        {
            get
            {
                return scannerName;
            }
            private set
            {
                scannerName = value;
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Custom accessors so that subscribing and unsubscribing can run on several threads
        /// without a lock.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> EventStatusChanged
        {
            add
            {
                EventHandler<StatusChangedEventArgs> current = statusChanged;
                EventHandler<StatusChangedEventArgs> original;
                EventHandler<StatusChangedEventArgs> updated;

                // Compare-and-swap loop: build the combined delegate from the snapshot, then store
                // it only if the field still holds that snapshot. If another thread changed the
                // field meanwhile, CompareExchange returns the newer value, which becomes the next
                // snapshot, and the combine is redone. For example, when two threads add at once
                // and both read null, one wins and the other retries with the winner's delegate,
                // so neither handler is lost.
                do
                {
                    original = current;
                    updated = (EventHandler<StatusChangedEventArgs>)Delegate.Combine(original, value);
                    // The loop test casts both sides to object so that it compares references. The
                    // delegate equality operator compares invocation lists instead, so an equal
                    // list held by a different object could end the loop even though no store
                    // happened.
                    current = System.Threading.Interlocked.CompareExchange(ref statusChanged, updated, original);
                } while ((object)current != (object)original);
            }
            remove
            {
                EventHandler<StatusChangedEventArgs> current = statusChanged;
                EventHandler<StatusChangedEventArgs> original;
                EventHandler<StatusChangedEventArgs> updated;

                // Same retry pattern as add, but with Delegate.Remove. Removing a handler that was
                // never added leaves the list as it was, and removing the last handler sets the
                // field to null.
                do
                {
                    original = current;
                    updated = (EventHandler<StatusChangedEventArgs>)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref statusChanged, updated, original);
                } while ((object)current != (object)original);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the arguments; no driver call is made here, so nothing reaches the device
        /// until Open runs.
        /// </summary>
        internal CuScanner(string scannerName, uint deviceHandle, ScannerNative driver)
        {
            this.DeviceHandle = deviceHandle;
            this.Driver = driver;
            this.ScannerName = scannerName;
            this.statusChanged = null;
        }

        ~CuScanner()
        {
        }

        #endregion

        #region Internal functions

        /// <summary>
        /// Returns true when HasError reports true for Driver.Open's code. Otherwise it logs a
        /// notice, passes the code to RaiseErrorCode with true, and returns false if that call
        /// comes back.
        /// </summary>
        internal bool Open()
        {
            UInt32 result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "ساخته شده در کارخونه نمونه : :D ");
            result = Driver.Open(DeviceHandle);

            // As in the other methods, a false HasError is the branch that goes to RaiseErrorCode;
            // here the true branch also ends the method by returning true.
            if (ScannerErrorHelper.HasError(result))
            {
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "1شروع ارتباط موفق بود");
                return true;
            }

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "ﺏﺭﺍﻯ ﺎﻄﻠﻋ ﺎﺯ ﻮﺿﻌﯿﺗ ﭘﻭﺷﻩ ﺎﺳﮑﻧﺭ ﺮﺑ ﺭﻭی ﺩﮐﻣﻩ ﺖﺳﺕ ﮐﻠﮏ ﮐﻧﯾﺩ");
            ScannerErrorHelper.RaiseErrorCode(result, true);
            return false;
        }

        /// <summary>
        /// The only driver call is RestoreUltrasonicParameters. The closing log line comes after
        /// the error check, so it is written only once that check passes or RaiseErrorCode returns.
        /// </summary>
        internal void Close()
        {
            UInt32 result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Restoring scanner ultrasonic parameters...\n");
            result = Driver.RestoreUltrasonicParameters(DeviceHandle);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "√  Scanner Ultrasonic Parameters restored\n");
        }
        #endregion

        #region Public functions
        /// <summary>
        ///  Get scanner status
        /// </summary>
        /// <returns> CuScannerStatus </returns>
        public CuScannerStatus GetStatus()
        {
            ScannerNative.NativeScannerInfo info;
            uint result;

            // Default-initialising the struct makes it definitely assigned before it is passed by
            // ref, as C# requires for ref arguments.
            info = default(ScannerNative.NativeScannerInfo);
            result = Driver.GetStatus(DeviceHandle, ref info);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            CuScannerStatus status = new CuScannerStatus(info);
            // Subscribers hear of a status only when its text differs from the previous read.
            string statusText = status.ConvertToString();
            // Plain string equality. For example, two reads with the same text raise nothing the
            // second time, while a read with new text raises once and becomes the new baseline.
            if (statusText != lastStatusText)
            {
                lastStatusText = statusText;
                // Copies the delegate to a local so that the null test and the call use the same
                // list, even if another thread unsubscribes in between.
                EventHandler<StatusChangedEventArgs> handler = statusChanged;
                if (handler != null)
                {
                    StatusChangedEventArgs args = new StatusChangedEventArgs();
                    args.ScannerStatus = status;
                    // Handlers run synchronously on the thread that called GetStatus, before the
                    // status is returned. An exception from a handler therefore ends GetStatus
                    // without a return value.
                    handler(this, args);
                }
            }
            return status;
        }

        /// <summary>
        ///  Get scanner firmware release
        /// </summary>
        /// <returns> string: release </returns>
        public String GetFirmwareRelease()
        {
            String release;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting firmware release...\n");
            // release is an out argument, so it holds whatever the driver assigned, and the method
            // returns it unchanged.
            result = Driver.GetFirmwareRelease(DeviceHandle, out release);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got firmware release\n");
            return release;
        }

        /// <summary>
        ///  Get scanner hardware release
        /// </summary>
        /// <returns> string: release </returns>
        public String GetHardwareRelease()
        {
            String release;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting hardware release...\n");
            result = Driver.GetHardwareRelease(DeviceHandle, out release);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got hardware release\n");
            return release;
        }

        /// <summary>
        ///  Get scanner model release
        /// </summary>
        /// <return> string: release </return>
        public String GetModelRelease()
        {
            String release;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting model release...\n");
            result = Driver.GetModelRelease(DeviceHandle, out release);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got model release\n");
            return release;
        }

        /// <summary>
        /// Get void printed paper lenght
        /// </summary>
        /// <returns>void printed paper lenght</returns>
        public UInt32 GetVoidPrintedPaperLen()
        {
            UInt32 length;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting void printed paper length...\n");
            // Seeded with zero for the ref argument; if the driver leaves it untouched, zero is
            // returned.
            length = 0;
            result = Driver.GetVoidPrintedPaperLength(DeviceHandle, ref length);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got sensor value\n");
            return length;
        }

        /// <summary>
        /// Get scanner counter
        /// </summary>
        /// <returns> counter </returns>
        public UInt32 GetScanCounter()
        {
            UInt32 counter;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting counter...\n");
            // Seeded with zero for the ref argument, as in GetVoidPrintedPaperLen.
            counter = 0;
            result = Driver.GetScanCounter(DeviceHandle, ref counter);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got scanning counter\n");
            return counter;
        }

        /// <summary>
        ///  Retrieve magnetic data
        /// </summary>
        /// <returns>magnetic data</returns>
        public byte[] GetMagneticData()
        {
            byte[] data;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting magnetic data...\n");
            // The array comes straight from the driver through out, with whatever length the
            // driver chose; no copy is made here.
            result = Driver.GetMagneticData(DeviceHandle, out data);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got magnetic data\n");
            return data;
        }

        /// <summary>
        /// Same flow as GetMagneticData, but through the driver's GetMagneticDataTest call and with
        /// separator lines around it in the log.
        /// </summary>
        public byte[] GetMagneticDataTest()
        {
            byte[] data;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "=== Reading magnetic data to test custom.service ===\n");

            result = Driver.GetMagneticDataTest(DeviceHandle, out data);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "======================\n");

            return data;
        }

        /// <summary>
        /// Eject ticket
        /// </summary>
        /// <param name="ejectType">Ticket movement</param>
        public void TicketEject(ScannerEjectType ejectType)
        {
            uint result;
            PaperAction action;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Ejecting ticket...\n");
            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, String.Format("♦ Eject type: {0}\n", ejectType));

            // Maps the public eject choice to the byte-valued PaperAction that MovePaper takes.
            // Only MOVE_FORWARD and MOVE_BACKWARD reach the driver.
            switch (ejectType)
            {
                // Rejected before any driver call, so the ticket does not move.
                case ScannerEjectType.HOLD_TICKET:
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError,
                        String.Format("{0} is not supported.\n", FolderSizer.GetDescription(ScannerEjectType.HOLD_TICKET)));
                    throw new BraraRiaException(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION);

                case ScannerEjectType.MOVE_FORWARD:
                    action = PaperAction.Eject;
                    break;

                case ScannerEjectType.MOVE_BACKWARD:
                    action = PaperAction.Retract;
                    break;

                // Catches values outside the three named members, for example (ScannerEjectType)5
                // cast from an integer, which would otherwise leave action unassigned.
                default:
                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, String.Format("{0} disbled.\n", ejectType));
                    throw new BraraRiaException(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION);
            }

            // action is definitely assigned here because every other branch of the switch throws.
            result = Driver.MovePaper(DeviceHandle, action);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Ticket ejected\n");
        }

        /// <summary>
        /// Attract ticket into scanner
        /// </summary>
        public void LoadPaper()
        {
            UInt32 result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Loading paper...\n");
            // Same MovePaper call that TicketEject makes, but with the Load action.
            result = Driver.MovePaper(DeviceHandle, PaperAction.Load);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Paper loaded\n");
        }

        /// <summary>
        ///  Scan and get images (both sides)
        /// </summary>
        /// <param name="parameters">Scan parameters</param>
        /// <returns>Images of both sides</returns>
        public CImagesFromScannerContainer ScanAndGetImage(CuScanParameters parameters)
        {
            uint sizeA, sizeB, result;
            ImageFromScanner imageSideA, imageSideB;
            ScannerHelpers.ScanParameters deviceSettings;
            CImagesFromScannerContainer container;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Scanning...\n");

            sizeA = 0;
            sizeB = 0;

            // The parameters are converted to the driver's settings block once, and that block is
            // used only for the Scan call.
            deviceSettings = parameters.BuildDeviceSettings();
            // Scan fills sizeA and sizeB, which TransferImages then receives, so the two calls
            // must run in this order on the same handle.
            result = Driver.Scan(DeviceHandle, deviceSettings, ref sizeA, ref sizeB);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            // Both images start null and are filled by TransferImages through ref. If the driver
            // leaves one unset, that side is null in the returned container.
            imageSideA = null;
            imageSideB = null;
            result = Driver.TransferImages(DeviceHandle, ref imageSideA, ref imageSideB, sizeA, sizeB);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            container = new CImagesFromScannerContainer();
            container.ImageSideA = imageSideA;
            container.ImageSideB = imageSideB;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Scanning done\n");
            return container;
        }

        /// <summary>
        ///    Check scan parameters are valid
        /// </summary>
        /// <param name="parameters">Scan parameters</param>
        /// <returns>true if the parameters are valid</returns>
        public bool CheckScanParameters(CuScanParameters parameters)
        {
            ScannerHelpers.ScanParameters deviceSettings;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Checking scan params\n");
            deviceSettings = parameters.BuildDeviceSettings();
            // Unlike the other methods, this one never calls RaiseErrorCode. It returns the
            // HasError result for the code as is, so a driver failure shows up only in the return
            // value.
            result = Driver.CheckScanParameters(DeviceHandle, deviceSettings);
            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Scan params checked\n");

            return ScannerErrorHelper.HasError(result);
        }


        /// <summary>
        /// Reset scanner
        /// </summary>
        public void ResetScanner()
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Resetting scanner...\n");
            result = Driver.ResetScanner(DeviceHandle);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Scanner reseted\n");
        }

        /// <summary>
        ///  Get scanner capabilities
        /// </summary>
        public ScannerCapability GetScannerCapability()
        {
            // Capabilities come back in a ScanSettingsBlock filled by ref and are wrapped in a new
            // ScannerCapability.
            ScannerHelpers.ScanSettingsBlock info;
            uint result;

            info = default(ScannerHelpers.ScanSettingsBlock);
            result = Driver.GetScannerCapability(DeviceHandle, ref info);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Done get scan capabilities\n");
            return new ScannerCapability(info);
        }

        public ScannerUltrasonicParameters GetUltrasonicParameters()
        {
            // Both the get and set of ultrasonic parameters go through the ScanStatusBlock type,
            // so the object this method returns can be edited and passed back to
            // SetUltrasonicParameters.
            ScannerHelpers.ScanStatusBlock info;
            uint result;

            info = default(ScannerHelpers.ScanStatusBlock);
            result = Driver.GetUltrasonicParameters(DeviceHandle, ref info);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Getting ultrasonic parameters\n");
            return new ScannerUltrasonicParameters(info);
        }

        public void SetUltrasonicParameters(ScannerUltrasonicParameters uparams)
        {
            ScannerHelpers.ScanStatusBlock info;
            uint result;

            // A null uparams fails on ToNative before any driver call is made.
            info = uparams.ToNative();
            result = Driver.SetUltrasonicParameters(DeviceHandle, info);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Ultrasonic set\n");
        }

        public CropParameters GetCropParameters()
        {
            // Crop parameters use the ScanDeviceInfo block in both directions, like the ultrasonic
            // pair above.
            ScannerHelpers.ScanDeviceInfo info;
            uint result;

            info = default(ScannerHelpers.ScanDeviceInfo);
            result = Driver.GetCropParameters(DeviceHandle, ref info);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got croop params:\n");
            return new CropParameters(info);
        }

        public void SetCropParameters(CropParameters cparams)
        {
            ScannerHelpers.ScanDeviceInfo info;
            uint result;

            // A null cparams fails on ToNative before the driver is reached.
            info = cparams.ToNative();
            result = Driver.SetCropParameters(DeviceHandle, info);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Crop set\n");
        }

        /// <summary>
        /// Set led bar different themes usually used in different moes
        /// </summary>
        /// <param name="ledSetting">Led setting</param>
        public void SetLedSettings(LedBarSetting ledSetting)
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Setting led settings...\n");
            // The LedBarSetting value is passed to the driver as is; no range check happens here.
            result = Driver.SetLedBar(DeviceHandle, ledSetting);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Led settings set\n");
        }

        public void UpdateScannerFirmware(string filePathAndName, bool checkFileValidity)
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Upgrading scanner firmware...\n");
            // The path and the validity flag go straight to the driver; this method does not open
            // or read the file itself.
            result = Driver.UpdateFirmware(DeviceHandle, filePathAndName, checkFileValidity);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Scanner firmware updated\n");
        }

        /// <summary>
        /// Prints a bitmap onto the ticket: the image is fitted to Dither.printerWidth, encoded to
        /// bytes by Dither.EncodeBitmap, then sent to Driver.VoidTicket with the offset, the
        /// movement after voiding and the density. Unlike TicketEject, movementAfterVoid is passed
        /// through without the switch, so HOLD_TICKET is not rejected here.
        /// </summary>
        public void VoidTicketWithBitmap(
            Bitmap bBitmap,
            uint offsetSteps,
            ScannerEjectType movementAfterVoid,
            ScannerPrintDensity printDensity
        )
        {
            int printerWidth;
            byte[] voidingBuffer = null;
            Bitmap printBitmap = null;
            Bitmap resizedBitmap;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Voiding ticket...\n");

            // Only null is checked; width and height are not bounded here.
            if (bBitmap == null)
            {
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Error: Wrong input parameter(s) (target.compressedVoidingImageBuffer = null)\n");
                throw new BraraRiaException(BraraRiaException.ScannerError.ERR_NULL_OR_INVALID_PARAM);
            }

            printerWidth = Dither.printerWidth;

            // An image that already matches the printer width is encoded as is, and this method
            // never disposes it.
            if (bBitmap.Width == printerWidth)
            {
                printBitmap = bBitmap;
            }
            else
            {
                // Otherwise a new canvas is made at the printer width, keeping the source height
                // and pixel format, so the height never changes.
                resizedBitmap = new Bitmap(printerWidth, bBitmap.Height, bBitmap.PixelFormat);

                using (Graphics graphics = Graphics.FromImage(resizedBitmap))
                {
                    // The canvas is filled white first, then the source is drawn at the top-left
                    // at its own size. A 500-pixel-wide image on a 640-pixel printer width leaves
                    // columns 500 to 639 white, while a wider image is cut off at the right edge.
                    graphics.Clear(Color.White);
                    graphics.DrawImage(bBitmap, 0, 0, bBitmap.Width, bBitmap.Height);
                }

                printBitmap = resizedBitmap;
            }

            // Any exception from encoding, whatever its type, is logged and replaced by
            // ERR_OBJECT_OR_MEMORY_ERROR.
            try
            {
                voidingBuffer = Dither.EncodeBitmap(printBitmap, printerWidth);
            }
            catch (Exception)
            {
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Error total amount of memory is busted or bitmap object in use\n");
                throw new BraraRiaException(BraraRiaException.ScannerError.ERR_OBJECT_OR_MEMORY_ERROR);
            }
            finally
            {
                // The redrawn canvas is this method's own; the caller's bitmap is left alone.
                if (printBitmap != bBitmap)
                {
                    printBitmap.Dispose();
                }
            }

            // A null buffer from EncodeBitmap is treated like a thrown exception and reported with
            // the same error code.
            if (voidingBuffer == null)
            {
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Error: memory required to create target buffer\n");
                throw new BraraRiaException(BraraRiaException.ScannerError.ERR_OBJECT_OR_MEMORY_ERROR);
            }

            result = Driver.VoidTicket(DeviceHandle, voidingBuffer, offsetSteps, movementAfterVoid, printDensity, 0);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Ticket voided\n");
        }

        public void SetBWThreshold(
            byte bBWThreshold
        )
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Setting BW threshold...\n");
            // The byte parameter already limits the threshold to 0–255; it is passed on unchanged.
            result = Driver.SetBWThreshold(DeviceHandle, bBWThreshold);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ BW Threshold set\n");
        }

        public byte GetBWThreshold()
        {
            byte threshold;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Reading BW Threshold...\n");
            // Seeded with zero for the ref argument, so zero is returned if the driver does not
            // write it.
            threshold = 0;
            result = Driver.GetBWThreshold(DeviceHandle, ref threshold);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got BW threshold\n");
            return threshold;
        }

        /// <summary>
        /// Manage rejection margin parameters
        /// </summary>
        /// <param name="bRejectMarginL">Reject margin for ticket's left side</param>
        /// <param name="bRejectMarginR">Reject margin for ticket's righ side</param>
        public void SetRejectMargins(
            byte bRejectMarginL,
            byte bRejectMarginR
        )
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Setting rejection margins...\n");
            // Both margins are bytes and go to the driver in left, then right order.
            result = Driver.SetRejectMargins(DeviceHandle, bRejectMarginL, bRejectMarginR);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Rejection margings set\n");
        }


        /// <summary>
        /// Manage Color/Gamma correction settings (LibraryColorGammaCurvesSetting_st)
        /// </summary>
        /// <param name="colorGammaCurvesSetting"> The structure that describes the Color/Gamma settings. Refer to the ColorGammaCurvesCorrection function for details.</param>
        public void SetColorGammaCurvesCorrection(ColorGammaCurvesSetting colorGammaCurvesSetting)
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Set Color/Gamma curves correction...\n");

            // Two checks run before the driver call: the channel buffer must not be null and must
            // hold exactly 256 entries. Both failures throw ERR_OBJECT_OR_MEMORY_ERROR, so the
            // error code does not tell them apart; for example, a 255-entry buffer is rejected
            // without reaching SetGammaCurves.
            if (colorGammaCurvesSetting.ColorChannelBuffer == null)
            {
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Error: Memory required to create target buffer.\n");
                throw new BraraRiaException(BraraRiaException.ScannerError.ERR_OBJECT_OR_MEMORY_ERROR);
            }

            if (colorGammaCurvesSetting.ColorChannelBuffer.Length != 256)
            {
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, "Error: Wrong input parameter/s!\n");
                throw new BraraRiaException(BraraRiaException.ScannerError.ERR_OBJECT_OR_MEMORY_ERROR);
            }

            result = Driver.SetGammaCurves(DeviceHandle, colorGammaCurvesSetting);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Color/Gamma curve correction set\n");
        }


        /// <summary>
        /// Manage Color/Gamma correction settings (LibraryColorGammaSetting_st)
        /// </summary>
        /// <param name="colorGammaSetting"> The structure that describes the Color/Gamma settings. Refer to the ColorGammaCorrection function for details.</param>
        public void SetColorGammaCorrection(ColorGammaSetting colorGammaSetting)
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Set Color/Gamma correction...\n");
            // Unlike SetColorGammaCurvesCorrection, no local check runs here; the setting goes
            // straight to ApplyGamma.
            result = Driver.ApplyGamma(DeviceHandle, colorGammaSetting);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Color/Gamma correction settings are set\n");
        }


        /// <summary>
        /// Restore the factory calibration of the scanner
        /// </summary>
        public void CalibrateScanner()
        {
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Puting scanner in calibration mode\n");
            result = Driver.CalibrateScanner(DeviceHandle);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Scanner was calibrated!\n");
        }

        /// <summary>
        /// Gets scanner serial number
        /// </summary>
        public String GetSerialNumber()
        {
            byte[] serial;
            uint result;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "♦ Getting scanner serial number\n");
            result = Driver.GetSerialNumber(DeviceHandle, out serial);

            if (!ScannerErrorHelper.HasError(result))
                ScannerErrorHelper.RaiseErrorCode(result, true);

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, "✔ Got scanner serial number\n");
            // Encoding.Default is the system ANSI code page on .NET Framework but UTF-8 on .NET
            // Core and later, so non-ASCII bytes in the serial can decode differently between
            // runtimes. A null serial makes GetString throw ArgumentNullException.
            return Encoding.Default.GetString(serial);
        }

        #endregion

        #region Enums

        /// <summary>
        /// TicketEject switches on these values. Zero is HOLD_TICKET, so default(ScannerEjectType)
        /// is the choice that TicketEject rejects.
        /// </summary>
        public enum ScannerEjectType
        {
            [Description("Hold ticket")]
            HOLD_TICKET = 0x0,
            [Description("Move forward")]
            MOVE_FORWARD = 0x1,
            [Description("Move backward")]
            MOVE_BACKWARD = 0x2
        }

        /// <summary>
        /// Values run from 0x30 to 0x38 in steps of one, from −50% up to +50%, with DENSITY_NORMAL
        /// at 0x34 in the middle. For example, DENSITY_P25 is 0x36, two steps above normal, while
        /// 0xFF stands apart as not set.
        /// </summary>
        public enum ScannerPrintDensity
        {
            [Description("Print Density –50%")]
            DENSITY_M50 = 0x30,
            [Description("Print Density –37%")]
            DENSITY_M37 = 0x31,
            [Description("Print Density –25%")]
            DENSITY_M25 = 0x32,
            [Description("Print Density –12%")]
            DENSITY_M12 = 0x33,
            [Description("Print Density 0% (normal)")]
            DENSITY_NORMAL = 0x34,
            [Description("Print Density +12%")]
            DENSITY_P12 = 0x35,
            [Description("Print Density +25%")]
            DENSITY_P25 = 0x36,
            [Description("Print Density +37%")]
            DENSITY_P37 = 0x37,
            [Description("Print Density +50%")]
            DENSITY_P50 = 0x38,
            [Description("Print Density not set by the library")]
            DENSITY_NOT_SET = 0xFF
        }

        /// <summary>
        /// Stored as a byte so the value matches what MovePaper sends to the device. The
        /// numbers must stay 1, 2 and 3.
        /// </summary>
        internal enum PaperAction : byte
        {
            [Description("Load paper")]
            Load = 1,
            [Description("Eject paper")]
            Eject = 2,
            [Description("Retract paper")]
            Retract = 3,
        }


        #endregion
    }
}
