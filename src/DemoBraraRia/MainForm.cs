/*
 * Drives a document scanner from a Windows Forms window: listing devices, connecting, scanning in
 * several modes, showing both sides, polling status, and setting the LED bar, magnetic data and
 * firmware update. The UI thread reads the settings from the controls, and startScan passes them
 * to a background thread that calls ScanAndGetImage, draws reduced previews and may read magnetic
 * data. A separate polling thread reads the status, refreshes the list and, when a wait or loop
 * mode is armed, starts scans by invoking back onto the UI thread. Modes are shared between
 * threads as ManualResetEvent flags tested with one-millisecond WaitOne calls. Every device call
 * needs ConnectDisconnectOperations to have filled the scanner field first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Windows.Forms;
using Custom.ObdaRix;
using System.Timers;
using System.ComponentModel;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;

namespace DemoBraraRia
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Tags what ThreadStartSecondaryForm should open; the value is passed as the thread start
        /// argument and cast back there. FwUpdade is the only category.
        /// </summary>
        enum FormCategory : UInt32
        {
            FwUpdade = 0x01
        }
        /// <summary>
        /// Library entry object, created in MainForm_Load; it enumerates devices, connects and
        /// disconnects, and reports the library versions.
        /// </summary>
        private DalvoVio cScannerLibrary;
        /// <summary>
        /// Connected device, set by ConnectDisconnectOperations and used by every scan, status, LED
        /// and release call, including calls made from the scan and polling threads.
        /// </summary>
        private CuScanner scanner;
        /// <summary>
        /// True between a successful ConnectScanner and the disconnect; it picks which half of
        /// ConnectDisconnectOperations runs and whether closing the form disconnects first.
        /// </summary>
        private bool bConnected;
        /// <summary>
        /// Tells whether the polling thread should be running. Only StartStopStatusLoop flips it,
        /// and because each call flips it, callers test it before calling.
        /// </summary>
        private bool loopStatusInProgress;
        /// <summary>
        /// Latest polling thread started; an older thread compares itself with this field and
        /// leaves its loop once it has been replaced.
        /// </summary>
        private Thread threadGetStatus;
        /// <summary>
        /// Stop request for the polling thread; volatile, so the thread's loop sees a write made on
        /// the UI thread instead of a cached value.
        /// </summary>
        volatile private bool _stopStatusThread;
        /// <summary>
        /// Marks LED settings changed since the last successful Apply; while it is true
        /// EnableMethodButtons does not disable the Apply button.
        /// </summary>
        private bool applyLedChanged;      
        /// <summary>
        /// These five events serve as shared flags, not for waiting: they are set and reset, and
        /// read with WaitOne(1), which returns true only when set. This one is set while
        /// ResetScanner runs, so the polling thread does not count failed status reads as the
        /// scanner going offline.
        /// </summary>
        private static ManualResetEvent _scanResetInProgress;
        /// <summary>
        /// Set while a waiting mode is armed; the polling thread scans when it is set and the
        /// sensors match the chosen mode. In continuous mode it is cleared after each scan and set
        /// again by the polling thread.
        /// </summary>
        private static ManualResetEvent _waitingForDocument;
        /// <summary>
        /// Set while the timed scan loop runs; the polling thread starts each loop scan.
        /// </summary>
        private static ManualResetEvent _scanLoopInProgress;
        /// <summary>
        /// Set by DoStartScan for the length of the library scan call; the timed loop does not
        /// start a new scan while it is set.
        /// </summary>
        private static ManualResetEvent _scanInProgress;
        /// <summary>
        /// Set for a whole continuous-wait session across many sheets; only afterScan clears it.
        /// </summary>
        private static ManualResetEvent _waitingForDocumentContinuous;
        /// <summary>
        /// Parameters for the next scan; they are read again from the controls before every scan,
        /// manual or automatic.
        /// </summary>
        private CuScanParameters _savedParameters;
        /// <summary>
        /// Null means no crop parameters are sent to the scanner before the scan.
        /// </summary>
        private CropParameters _cropParameters = null;

        /// <summary>
        /// Mode radio button that last lost focus; when the user declines to stop a running mode,
        /// this button is checked again so the selection matches what is still running.
        /// </summary>
        private RadioButton _lastRadioLoop;
        /// <summary>
        /// Capabilities read right after connecting, or null if that read never succeeded. Their
        /// paper size decides which controls are hidden, and both the Capability tab and the
        /// firmware dialog read from them.
        /// </summary>
        private ScannerCapability MyScannerCapabilities;
        /// <summary>
        /// Colour channel that was selected before 24-bit colour forced All colors.
        /// </summary>
        private RadioButton lastChannelSelected;
        /// <summary>
        /// Set on connect from the paper size: A4 scanners use the channel checkboxes, others the
        /// RGB values. The LED mode handlers enable only the group in use.
        /// </summary>
        private bool useLedBarChannel;
        private bool useLedBarRGB;
        /// <summary>
        /// Values seen at the last mouse press on each RGB control, starting from the designer
        /// values red 255, green 0, blue 0. A press marks the LED settings changed only when the
        /// value differs from these.
        /// </summary>
        private uint lastRedLedBarSaved;
        private uint lastGreenLedBarSaved;
        private uint lastBlueLedBarSaved;
        /// <summary>
        /// Counts startScan calls so that a forced garbage collection runs on every fifth one; the
        /// polling thread has a separate local with the same name.
        /// </summary>
        private uint loopCounter=0;
        /// <summary>
        /// Thread that brings up the firmware update dialog.
        /// </summary>
        private Thread threadStartSecondaryForm;

        /// <summary>
        /// GDI function that frees the handle created by Bitmap.GetHbitmap; DoShowPicture calls it
        /// right after the handle has been copied into a managed Image.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// All setup lives in InitEverithing; the scanner library itself is created later, in
        /// MainForm_Load.
        /// </summary>
        public MainForm()
        {
            InitEverithing();
        }

        private void InitEverithing()
        {
            // The controls must exist before anything below reads or writes them.
            InitializeComponent();

            this.StartPosition = FormStartPosition.CenterScreen;

            // The flags are static but created again for each form instance, all clear, so no mode
            // starts armed.
            _scanResetInProgress = new ManualResetEvent(false);
            _waitingForDocument = new ManualResetEvent(false);
            _scanLoopInProgress = new ManualResetEvent(false);
            _savedParameters = new CuScanParameters();
            _cropParameters = null;
            _scanInProgress = new ManualResetEvent(false);
            _waitingForDocumentContinuous= new ManualResetEvent(false);
            this.buttonStartScan.Text = Properties.Resources.STR_START;
            // An optional first argument sets the log level. It is parsed as an unsigned number
            // and narrowed to a byte, so "3" gives 3 and "260" wraps to 4. Text that does not
            // parse keeps the error level from the field initializer, which has already run
            // because initializers run before the constructor body. Later arguments are ignored.
            string[] arguments = System.Environment.GetCommandLineArgs();
            if (arguments.Length > 1)
            {
                UInt32 usLogLevelValue;
                if (UInt32.TryParse(arguments[1], out usLogLevelValue))
                {
                    generalLogVerbosity = (LogSetting.LogVerbosityLevel)(byte)usLogLevelValue;
                }
            }
            // Seeds the mouse-press comparison with the colour the RGB controls start with.
            lastRedLedBarSaved = (uint)numericUpDownRGB_Red.Value;
            lastGreenLedBarSaved = (uint)numericUpDownRGB_Green.Value;
            lastBlueLedBarSaved = (uint)numericUpDownRGB_Blue.Value;
        }
        /// <summary>
        /// Device names from the last EnumScanner call, in the same order as the list box items, so
        /// the selected index picks the name passed to ConnectScanner.
        /// </summary>
        string[] devicesList=new string[0];
        LogSetting.LogVerbosityLevel generalLogVerbosity = LogSetting.LogVerbosityLevel.DBGLVL_ERROR;
        /// <summary>
        /// End of the last scan, written by the scan thread and read by the polling thread to time
        /// the scan loop; MinValue until a scan ends and whenever no loop runs.
        /// </summary>
        DateTime lastScanEndTime = DateTime.MinValue;

        /// <summary>
        /// Creates the library with the chosen log level and image logging, fills the device list,
        /// and leaves every scanner control disabled until a connection is made.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            string strAPiVersion="";
            string strAPiCVersion = "";

            LogSetting logOptions = new LogSetting();
            logOptions.LogVerbosity = generalLogVerbosity;
            logOptions.LogScannedImages = true;

            try
            {
                cScannerLibrary = new DalvoVio(logOptions);
                strAPiVersion = cScannerLibrary.GetAPIVersion();
                strAPiCVersion = cScannerLibrary.GetAPIVersionHwLibrary();
            }
            catch (BraraRiaException cse)
            {
                // A BraraRiaException here means the library could not be loaded, so the form
                // closes. Other exceptions are only shown, and loading continues with empty
                // version strings.
                MessageBox.Show(null, string.Format("Impossible to load the scanner library.\n{0}\n{1}", cse.ErrorCode.ToDescription(), cse.ErrorDescription), "Impossible to continue", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
            }
            // Both version strings go into the window title; either stays empty if its library
            // call failed.
            Text = Text + " - DLL Version:" + strAPiVersion+ " - C DLL Version:" + strAPiCVersion;

            // Called with null sender and arguments, which the handler does not use.
            buttonRefreshDevices_Click(null, null);
            EnableMethodButtons(false);
            LoadDefaultValuesImageFormat();

            // Crop defaults: threshold 128 within the control's 1 to 255 range, and the second
            // precision entry, Normal.
            numericUpDownCropThreshold.Value = 128;
            comboBoxCropPrecision.SelectedIndex = 1;
        }

        /// <summary>
        /// Closing while connected goes through the full disconnect path, which stops polling, the
        /// scan loop and any wait before releasing the device.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bConnected)
            {
                ConnectDisconnectOperations();
            }
            scanner = null;
            cScannerLibrary = null;
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            ConnectDisconnectOperations();
        }

        /// <summary>
        /// Connect and disconnect in one toggle, chosen by bConnected.
        /// </summary>
        private void ConnectDisconnectOperations()
        {
            if (!bConnected)
            {
            // Connect is only enabled after EnumScanner returned at least one name, and the list
            // then selects index 0, so a selection exists on this path.
            string deviceName = devicesList[listBoxDevices.SelectedIndex];
                try
                {
                    // A failed connect is reported and leaves the form disconnected.
                    scanner = cScannerLibrary.ConnectScanner(deviceName);
                }
                catch (BraraRiaException cse)
                {
                    ShowDoubleSidedScannerException(cse);
                    return;
                }
                catch (Exception cse)
                {
                    ShowException(cse);
                    return;
                }
                // From here the form counts as connected even if the capability read fails; that
                // failure is only reported, and MyScannerCapabilities keeps its previous value.
                bConnected = true;
                try
                {
                    MyScannerCapabilities=scanner.GetScannerCapability();
                }
                catch (BraraRiaException cse)
                {
                    ShowDoubleSidedScannerException(cse);
                }
                catch (Exception cse)
                {
                    ShowException(cse);
                }
                this.buttonConnect.Text = "DISCONNECT";
                // LED controls go back to Off, no channels and reset previous configuration before
                // the method controls are enabled.
                ResetLedBarStateSettings();
                this.buttonRefreshDevices.Enabled = false;
                this.listBoxDevices.Enabled = false;
                EnableMethodButtons(true);
                // Applies the JPEG rules for the format already chosen, since
                // SelectionChangeCommitted only fires on a change made by the user.
                enableDisableJpegOptions();
                // With Off selected no channel or colour is needed, so those controls start
                // disabled.
                if (this.radioLedOff.Checked)
                {
                    checkBoxLedCh1.Enabled = false;
                    checkBoxLedCh2.Enabled = false;
                    checkBoxLedCh3.Enabled = false;
                    checkBoxLedCh4.Enabled = false;
                    groupBoxLedBarRGB.Enabled = false;
                }
                // 24-bit colour has no channel choice: All colors is forced and the single
                // channels are disabled.
                if (this.radioButtonBMP24.Checked)
                {
                    enableDisableRadioColorChannel(false);
                }
                // Paper size picks the feature set. A4 scanners get channel LEDs and hide what
                // HideA4NotSupportedFeatures lists; any other size gets RGB LEDs and hides what
                // HideA6NotSupportedFeatures lists. Each call with false shows again what a
                // previous scanner may have hidden. Without capabilities neither runs and both LED
                // flags keep their values.
                if (this.MyScannerCapabilities!=null)
                {
                    if (this.MyScannerCapabilities.PaperMaxSize == ScannerType.A4)
                    {
                        useLedBarRGB = false;
                        useLedBarChannel = true;
                        HideA4NotSupportedFeatures(true);
                        HideA6NotSupportedFeatures(false);
                    }
                    else
                    {
                        useLedBarRGB = true;
                        useLedBarChannel = false;
                        HideA6NotSupportedFeatures(true);
                        HideA4NotSupportedFeatures(false);

                    }
                }
                this.buttonStartScan.Focus();
                // Capability texts are emptied, so the tab shows nothing for this scanner until
                // Get capability is pressed.
                resetCapabilityText();
                StartStopStatusLoop();
                // Library status events update the same list as polling; the handler marshals to
                // the UI thread.
                scanner.EventStatusChanged += scanner_EventStatusChanged;
            }
            else
            {
                // Polling, the scan loop and any armed wait are stopped before Disconnect. Each
                // one is touched only when it is running, because StartStopStatusLoop toggles
                // rather than sets.
                if (loopStatusInProgress)
                {
                    StartStopStatusLoop();
                }
                if (_scanLoopInProgress.WaitOne(1))
                {
                    afterScanLoop();
                }
                if (_waitingForDocument.WaitOne(1) || _waitingForDocumentContinuous.WaitOne(1))
                {
                    afterScan();
                }

                try
                {
                    // A library error on disconnect is shown, but the form still switches to
                    // disconnected; any other exception is shown and leaves the form connected.
                    cScannerLibrary.Disconnect(scanner);
                    scanner = null;
                }
                catch (BraraRiaException cse)
                {
                    ShowDoubleSidedScannerException(cse);
                }
                catch (Exception cse)
                {
                    ShowException(cse);
                    return;
                }

                bConnected = false;
                this.buttonConnect.Text = "CONNECT";
                this.buttonRefreshDevices.Enabled = true;
                this.listBoxDevices.Enabled = true;
                // The magnetic data of this scanner is cleared; the previews stay.
                this.textBoxCMC7String.Text = "";
                this.textBoxCMC7Hex.Text = "";
                EnableMethodButtons(false);
            }
        }

        /// <summary>
        /// Connect stays disabled unless the enumeration finds at least one device; a failed
        /// enumeration leaves the list empty.
        /// </summary>
        private void buttonRefreshDevices_Click(object sender, EventArgs e)
        {
            EnableConnectionMethodButtons(false);
            listBoxDevices.Items.Clear();

            try
            {
                devicesList = cScannerLibrary.EnumScanner();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return;
            }
            if (devicesList.Length > 0)
            {
                for (int i = 0; i < devicesList.Length; i++)
                {
                    listBoxDevices.Items.Add(devicesList[i]);
                }
                listBoxDevices.SelectedIndex = 0;
                EnableConnectionMethodButtons(true);
            }
        }

        /// <summary>
        /// In Scan now mode this scans once. In loop and wait modes the same button arms or disarms
        /// the mode, and the polling thread does the scanning. Parameters are read here and again
        /// before each automatic scan.
        /// </summary>
        private void buttonStartScan_Click(object sender, EventArgs e)
        {
            _savedParameters = GetAllParametersFromUI();
            _cropParameters = GetCropParametersFromUI();

            if (this.radioScanNow.Checked)
            {
                startScan(_savedParameters, _cropParameters );
            }
            else if (this.radioScanLoop.Checked)
            {
                // A press while the loop runs stops it; otherwise the flag is set and the polling
                // thread starts scans at the chosen interval.
                if (_scanLoopInProgress.WaitOne(1))
                {
                    afterScanLoop();
                }
                else
                {
                    _scanLoopInProgress.Set();
                    this.buttonStartScan.Text = Properties.Resources.STR_STOP_WAIT_DOC;
                }
            }
            else 
            {
                // The remaining modes are the three waits. A press while either wait flag is set
                // disarms both.
                if (_waitingForDocument.WaitOne(1) || _waitingForDocumentContinuous.WaitOne(1))
                {
                    afterScan();
                }
                else
                {
                    _waitingForDocument.Set();
                    this.buttonStartScan.Text = Properties.Resources.STR_STOP_WAIT_DOC;
                    if (this.radioContinuousWait.Checked)
                    {
                        // Continuous mode also sets its session flag and forces Move forward for
                        // the sheet after each scan; the next parameter read picks this up.
                        _waitingForDocumentContinuous.Set();
                        radioForward.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It clears the old previews, magnetic text and jam indicators,
        /// then starts a background thread for the scan and returns before the scan begins.
        /// _scanInProgress is only set once that thread runs.
        /// </summary>
        private void startScan(CuScanParameters parameters, CropParameters cparameters)
        {
            // Post-increment: calls seeing 0 to 3 only count, and the fifth call sees 4, collects
            // and starts over at 0. A full collection therefore runs on every fifth scan.
            if (loopCounter++ >= 4)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                loopCounter = 0;
            }
            // The old preview image is disposed here because DoShowPicture puts a new Image in the
            // box each time; a failure while disposing is ignored.
            if (pictureBoxPreviewA.Image != null)
            {
                try
                {
                    pictureBoxPreviewA.Image.Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    pictureBoxPreviewA.Image = null;
                }catch(Exception e1)
                {

                }
                
            }
            if (pictureBoxPreviewB.Image != null)
            {
                try
                {

                    pictureBoxPreviewB.Image.Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    pictureBoxPreviewB.Image = null;
                }catch(Exception e1)
                {

                }
            }
            // The status thread invokes startScan on the UI thread, like the buttons; control
            // access is still marshalled when needed.
            if (this.textBoxCMC7String.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    this.textBoxCMC7String.Text = "";
                    this.textBoxCMC7Hex.Text = "";
                }));
            }
            else
            {
                this.textBoxCMC7String.Text = "";
                this.textBoxCMC7Hex.Text = "";
            }
            // Both indicators go back to normal; a jam reported by this scan lights them again.
            ManagePaperJam(labelPaperJam, pictureBoxJam, false);
            ManagePaperJam(labelPaperHeldBack, pictureBoxPaperHeldBack, false);

            // imagesList only seeds the thread's argument; DoStartScan overwrites its own copy,
            // and nothing here reads it afterwards.
            CImagesFromScannerContainer imagesList = null;
            Thread thread = new Thread(() => DoStartScan(parameters, cparameters, imagesList));
            // As a background thread, an unfinished scan does not keep the process alive after the
            // window closes.
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Normal;
            thread.Start();
        }

        /// <summary>
        /// Body of the scan thread. _scanInProgress is set for the library call and cleared on
        /// every exit path, together with lastScanEndTime, which the scan loop measures from.
        /// Errors are shown and end the thread without touching the previews. After success the
        /// previews are drawn, and 200 ms later magnetic data is read if that option is enabled and
        /// checked.
        /// </summary>
        private void DoStartScan(CuScanParameters parameters, CropParameters cparameters, CImagesFromScannerContainer imagesList)
        {
            imagesList = null;
            _scanInProgress.Set();
            try
                {
                    // Crop parameters are sent before the scan only when the Crop tab's option is
                    // on.
                    if (cparameters != null)
                    {
                        scanner.SetCropParameters(cparameters);
                    }
                    imagesList = scanner.ScanAndGetImage(parameters);
                }
                catch (BraraRiaException cse)
                {
                    BraraRiaException.ScannerError error = cse.ErrorCode;
                    ShowDoubleSidedScannerException(cse);
                    _scanInProgress.Reset();
                    lastScanEndTime = DateTime.Now;
                    return;
                }
                catch (OutOfMemoryException ex)
                {
                    // Out of memory triggers a full collection on both sides of the finalizer wait
                    // before the message, so memory held by finalizable objects can be reclaimed.
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    System.GC.Collect();
                    ShowException(ex);
                    _scanInProgress.Reset();
                    lastScanEndTime = DateTime.Now;
                    return;
                }
                catch (Exception cse)
                {
                    ShowException(cse);
                    _scanInProgress.Reset();
                    lastScanEndTime = DateTime.Now;
                    return;
                }
            _scanInProgress.Reset();
            lastScanEndTime = DateTime.Now;
            DoShowPicture(parameters,imagesList);
            System.Threading.Thread.Sleep(200);
            getMagneticDataAndShow(false, true);
        }

        /// <summary>
        /// Turns the returned buffers into previews. Each side is decoded by ShowPicture, reduced
        /// to 300 pixels wide, copied through a GDI handle into a new Image for its picture box,
        /// and then reset on the list. It runs on the scan thread, so picture box updates are
        /// invoked on the UI thread. A null list shows nothing.
        /// </summary>
        public void DoShowPicture(CuScanParameters parameters, CImagesFromScannerContainer imagesList)
        {
            Bitmap bitmapA=null;
            Bitmap bitmapB=null;
            ShowPicture ShowPicture = new ShowPicture();

            if (imagesList != null)
            {
                // ScanSide is tested as a bit mask: the value 1 selects side A and 2 selects side
                // B, so a value with both bits fills both previews.
                if (((int)parameters.ScanSide & 1) != 0)
                {
                    bitmapA = ShowPicture.ShowBitmapFromBuffer(imagesList.ImageSideA);
                    // The preview is reduced to at most 300 pixels wide. The picture box zooms
                    // anyway, and this keeps the held image small. The decoded full-size bitmap
                    // is freed once the preview exists; a buffer that gives no bitmap shows none.
                    if (bitmapA != null)
                    {
                        using (Bitmap decodedA = bitmapA)
                        {
                            bitmapA = ResizeBitmapToWidth(decodedA, 300);
                        }
                    }
                    // Buffer A is reset after decoding, whether or not a bitmap came out of it.
                    imagesList.ResetImageA();
                    if (bitmapA != null)
                    {
                        // GetHbitmap makes a GDI copy, and FromHbitmap copies it again into a
                        // managed Image. After that the handle is freed with DeleteObject and the
                        // resized bitmap is disposed, so the picture box's Image is the only copy
                        // left.
                        var hbmp = bitmapA.GetHbitmap();
                        if (pictureBoxPreviewA.InvokeRequired)
                        {
                            this.Invoke(new System.Action(() =>
                            {
                                pictureBoxPreviewA.Image = Image.FromHbitmap(hbmp);
                                DeleteObject(hbmp);
                                pictureBoxPreviewA.Refresh();
                                pictureBoxPreviewA.Invalidate();
                            }));
                        }
                        else
                        {
                            pictureBoxPreviewA.Image = Image.FromHbitmap(hbmp);
                            DeleteObject(hbmp);
                            pictureBoxPreviewA.Refresh();
                            pictureBoxPreviewA.Invalidate();
                        }
                        bitmapA.Dispose();
                    }
                }
                // Side B goes through the same decode, resize, copy and reset steps.
                if (((int)parameters.ScanSide & 2) != 0)
                {

                    bitmapB = ShowPicture.ShowBitmapFromBuffer(imagesList.ImageSideB);
                    if (bitmapB != null)
                    {
                        using (Bitmap decodedB = bitmapB)
                        {
                            bitmapB = ResizeBitmapToWidth(decodedB, 300);
                        }
                    }
                    imagesList.ResetImageB(); 
                    if (bitmapB != null)
                    {
                        var hbmp = bitmapB.GetHbitmap();
                        if (pictureBoxPreviewB.InvokeRequired)
                        {
                            this.Invoke(new System.Action(() =>
                            {
                                pictureBoxPreviewB.Image = Image.FromHbitmap(hbmp);
                                DeleteObject(hbmp);
                                pictureBoxPreviewB.Refresh();
                                pictureBoxPreviewB.Invalidate();
                            })); 
                        }
                        else
                        {
                            pictureBoxPreviewB.Image = Image.FromHbitmap(hbmp);
                            DeleteObject(hbmp);
                            pictureBoxPreviewB.Refresh();
                            pictureBoxPreviewB.Invalidate();
                        }
                        bitmapB.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new bitmap at most iWidthMax wide with the aspect ratio kept; narrower input
        /// is redrawn at its own size. The height is multiplied before dividing to limit integer
        /// truncation: 1200 x 1800 with a 300 limit gives 1800 * 300 / 1200 = 450. The input is not
        /// disposed here, so the caller owns both bitmaps.
        /// </summary>
        public static Bitmap ResizeBitmapToWidth(Bitmap processedBitmap, int iWidthMax) {
            
            int newWidth = processedBitmap.Width;
            int newHeight = processedBitmap.Height;

            if (newWidth > iWidthMax) {
                newWidth = iWidthMax;
                newHeight = processedBitmap.Height * newWidth / processedBitmap.Width;
            }

            Bitmap result = new Bitmap(newWidth, newHeight);
            // The drawing settings favour quality for the down-scale; the Graphics object is
            // disposed before returning, so only the result holds resources.
            Graphics gg = Graphics.FromImage(result);
            gg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            gg.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            gg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gg.DrawImage(processedBitmap, new Rectangle(0, 0, newWidth, newHeight));
            gg.Dispose();

            return result;
            }

        /// <summary>
        /// Library errors go to the error dispatcher and other exceptions to the generic box; the
        /// other single-call handlers follow the same pattern.
        /// </summary>
        private void buttonLoadPaper_Click(object sender, EventArgs e)
        {
            try
            {
                scanner.LoadPaper();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
            }
            catch (Exception cse)
            {
                ShowException(cse);
            }
        }
        
        /// <summary>
        /// Eject moves the sheet forward; retractTicket moves it backward.
        /// </summary>
        private void buttonEject_Click(object sender, EventArgs e)
        {
            try
            {
                scanner.TicketEject(CuScanner.ScannerEjectType.MOVE_FORWARD);
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
            }
            catch (Exception cse)
            {
                ShowException(cse);
            }
        }
        
        /// <summary>
        /// Backward ejection, used by the Retract button.
        /// </summary>
        private void retractTicket()
        {
            try
            {
                scanner.TicketEject(CuScanner.ScannerEjectType.MOVE_BACKWARD);
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
            }
            catch (Exception cse)
            {
                ShowException(cse);
            }
        }
        
        private void buttonretract_Click(object sender, EventArgs e)
        {
            retractTicket();
        }

        /// <summary>
        /// One manual status read. A failed read gives null and leaves the list unchanged.
        /// </summary>
        private void buttonGetStatus_Click(object sender, EventArgs e)
        {
            CuScannerStatus status=null;
            status=getStatus();
            updateStatusInfo(status);
        }

        /// <summary>
        /// Errors are shown here and turned into null, which updateStatusInfo ignores.
        /// </summary>
        private CuScannerStatus getStatus()
        {
            CuScannerStatus status=null;
            try
            {
                status = scanner.GetStatus();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
                return null;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return null;
            }
            return status;
        }

        /// <summary>
        /// Rebuilds the status list from one status, with one line per set flag and per sensor
        /// showing paper, in a fixed order. Jam and held-back also switch their indicators both
        /// ways, so a cleared condition turns its indicator off. It must run on the UI thread;
        /// polling and the status event reach it through Invoke.
        /// </summary>
        private void updateStatusInfo(CuScannerStatus status)
        {
            if (status == null)
                return;
            listBoxStatus.Items.Clear();
            if (status.JamPaperHeldBack)
            {
                listBoxStatus.Items.Add("PAPER HELD BACK");
                ManagePaperJam(labelPaperHeldBack, pictureBoxPaperHeldBack, true);
            }
            else
            {
                ManagePaperJam(labelPaperHeldBack, pictureBoxPaperHeldBack, false);
            }
            if (status.PaperJam)
            {
                listBoxStatus.Items.Add("PAPER JAM");
                ManagePaperJam(labelPaperJam, pictureBoxJam, true);
            }
            else
            {
                ManagePaperJam(labelPaperJam, pictureBoxJam, false);
            }
            if (status.CoverOpen)
            {
                listBoxStatus.Items.Add("SCANNER OPEN");
            }
            if (status.MotorIsON)
            {
                listBoxStatus.Items.Add("SCANNER ENGINE ON");
            }
            if (status.TicketLoaded)
            {
                listBoxStatus.Items.Add("A TICKET HAS BEEN LOADED");
            }
            if (status.TicketOnEnterA4)
            {
                listBoxStatus.Items.Add("AN A4 TICKET IS READY TO BE SCANNED");
            }
            if (status.TicketOnEnterCenter)
            {
                listBoxStatus.Items.Add("A TICKET IS READY TO BE SCANNED");
            }
            if (status.TicketOnExit)
            {
                listBoxStatus.Items.Add("A TICKET IS PRESENT ON SCANNER EXIT");
            }
            if (status.ScanCanceled)
            {
                listBoxStatus.Items.Add("SCAN CANCELED");
            }
            if (status.ScanInProgress)
            {
                listBoxStatus.Items.Add("SCAN IN PROGRESS");
            }
            if (status.LoadingPaper)
            {
                listBoxStatus.Items.Add("LOADING PAPER");
            }
            if (status.PrintHeadReady)
            {
                listBoxStatus.Items.Add("PRINT HEAD READY");
            }
            if (status.SensorInputCenterLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON INPUT-CENTER-LEFT SENSOR");
            }
            if (status.SensorInputCenterRight == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON INPUT-CENTER-RIGHT SENSOR");
            }
            if (status.SensorInputFarLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON INPUT-FAR-LEFT SENSOR");
            }
            if (status.SensorInputFarRight == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON INPUT-FAR-RIGHT SENSOR");
            }
            if (status.SensorInternalLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON INTERNAL-LEFT SENSOR");
            }
            if (status.SensorInternalRight == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON INTERNAL-RIGHT SENSOR");
            }
            if (status.SensorOutputCenterLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON OUTPUT-CENTER-LEFT SENSOR");
            }
            if (status.SensorOutputCenterRight == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON OUTPUT-CENTER-RIGHT SENSOR");
            }
            if (status.SensorOutputFarLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON OUTPUT-FAR-LEFT SENSOR");
            }
            if (status.SensorOutputFarRight == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON OUTPUT-FAR-RIGHT SENSOR");
            }
            if (status.SensorVoidPrintHead == CuScannerStatus.SensorStatus.PAPER_PRESENT)
            {
                listBoxStatus.Items.Add("PAPER ON VOID-PRINT-HEAD SENSOR");
            }
            if (status.DoubleSheet)
            {
                listBoxStatus.Items.Add("MULTIPLE SHEET LOADED ERROR");
            }
            // Update repaints the list at once instead of waiting for the message loop.
            listBoxStatus.Update();
        }

        /// <summary>
        /// Expands 16-bit grey samples to 48-bit RGB by writing each two-byte sample, low byte
        /// first, three times. Rows are taken as tightly packed: width * 2 bytes in, width * 6 out,
        /// no padding. For a 2 x 1 image the second pixel is read at offset 2 and written at
        /// offsets 6, 8 and 10. The input must hold width * height * 2 bytes.
        /// </summary>
        static byte[] Convert16BitGrayScaleToRgb48(byte[] inBuffer, int width, int height)
        {
            int bytesPerPixel = 2;
            int bytesPerPixelNew = 6;
            byte[] returnArray = new byte[width * height * bytesPerPixelNew];
            int oldStride = width * bytesPerPixel;
            int newStride = width * bytesPerPixelNew;
            for (int yy = 0; yy < height; yy++)
            {
                for (int xx = 0; xx < width; xx++)
                {
                    int oldPos = yy * oldStride + xx * bytesPerPixel;
                    int newPos = yy * newStride + xx * bytesPerPixelNew;
                    byte ccH = inBuffer[oldPos + 1];
                    byte ccL = inBuffer[oldPos];

                    returnArray[newPos] = (byte)(ccL);
                    returnArray[newPos + 1] = (byte)(ccH);
                    returnArray[newPos + 2] = (byte)(ccL);
                    returnArray[newPos + 3] = (byte)(ccH);
                    returnArray[newPos + 4] = (byte)(ccL);
                    returnArray[newPos + 5] = (byte)(ccH);
                }
            }
            return returnArray;
        }

        /// <summary>
        /// Switches a status indicator between warning (orange icon, red label) and normal. A scan
        /// thread that reports a jam gets here too, so the change is marshalled when needed.
        /// </summary>
        private void ManagePaperJam(Label labelName, PictureBox pictureBoxName, bool verified)
        {
            if (pictureBoxName.InvokeRequired)
            {
                // Re-enters itself on the UI thread and returns, so the body below only runs
                // there.
                this.Invoke(new System.Action(() => ManagePaperJam(labelName, pictureBoxName, verified)));
                return;
            }
            if (verified)
            {
                pictureBoxName.Image = Properties.Resources.sts_1warning_orange;
                labelName.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                pictureBoxName.Image = Properties.Resources.sts_0;
                labelName.ForeColor = System.Drawing.Color.Black;
            }
        }
        
        /// <summary>
        /// Jam and held-back errors only light their indicators. Other codes show a message.
        /// </summary>
        private void ShowDoubleSidedScannerException(BraraRiaException csce)
        {
            switch (csce.ErrorCode)
            {
                case BraraRiaException.ScannerError.ERR_PAPER_HELD_BACK:
                    ManagePaperJam(labelPaperHeldBack, pictureBoxPaperHeldBack, true);
                    break;
                case BraraRiaException.ScannerError.ERR_PAPER_JAM:
                    ManagePaperJam(labelPaperJam, pictureBoxJam, true);
                    break;
                // These codes show the library's own error description.
                case BraraRiaException.ScannerError.ERR_SCANNER_ERROR:
                case BraraRiaException.ScannerError.ERR_SMALL_BUFFER:
                case BraraRiaException.ScannerError.ERR_NO_DOCUMENT_TO_BE_SCANNED:
                case BraraRiaException.ScannerError.ERR_SCAN_DOUBLE_SHEET:
                    MessageBox.Show(string.Format("{0}", csce.ErrorDescription), "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case BraraRiaException.ScannerError.ERR_SCANNER_BUSY:
                    MessageBox.Show(string.Format("Scanner busy. Probably engaged on another scan job. Please retry later."), "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case BraraRiaException.ScannerError.ERR_COVER_OPEN:
                    MessageBox.Show(string.Format("Scanner cover open. Cannot perform the requested operation."), "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case BraraRiaException.ScannerError.ERR_SCANNER_JAM:
                    MessageBox.Show(string.Format("Scanner jam state. Please check if there is jammed paper into the scanner."), "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                // Any other code shows description, code and message together.
                default:
                    string strValueText = string.Format("BraraRiaException: {0} - {1} - {2}", csce.ErrorDescription, csce.ErrorCode, csce.Message);
                    MessageBox.Show(strValueText, "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        
        /// <summary>
        /// Shows the message and stack trace; used for every exception that is not a
        /// BraraRiaException.
        /// </summary>
        private void ShowException(Exception cse)
        {
            string strValueText = string.Format("Exception: {0} \r\n Trace stack: {1}", cse.Message, cse.StackTrace);
            MessageBox.Show(strValueText, "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        
        private void EnableConnectionMethodButtons(Boolean bEnableConnection)
        {
            this.buttonConnect.Enabled = bEnableConnection;
        }

        /// <summary>
        /// Enables or disables every scanner control group at once. The LED Apply button is only
        /// disabled here, and only when no LED change is pending; otherwise it stays as the LED
        /// handlers set it.
        /// </summary>
        private void EnableMethodButtons(Boolean bShow)
        {
            this.groupBoxEject.Enabled = bShow;
            this.groupBoxBitmap.Enabled = bShow;
            this.groupBoxStatus.Enabled = bShow;
            this.groupBoxPreviewA.Enabled = bShow;
            this.groupBoxPreviewB.Enabled = bShow;
            this.groupBoxResolution.Enabled = bShow;
            this.groupBoxScanSide.Enabled = bShow;
            this.tabControlExtra.Enabled = bShow;
            this.groupBoxMethods.Enabled = bShow;
            this.groupBoxOtherSettings.Enabled = bShow;
            this.groupBoxImageType.Enabled = bShow;
            if (!applyLedChanged)
            {
                this.buttonApplyLed.Enabled = false;
            }
            this.buttonFwUpdate.Enabled = bShow;
        }

        /// <summary>
        /// Fills the format combo with format/description pairs. ValueMember Key makes
        /// SelectedValue the format enum, which GetAllParametersFromUI and enableDisableJpegOptions
        /// cast back. The list order is the display order, with BMP first.
        /// </summary>
        private void LoadDefaultValuesImageFormat()
        {
            comboBoxImageFormat.DataSource = new BindingSource(this.comboBoxImageFormat, null);
            BindingList<KeyValuePair<CuScanParameters.ImageFileFormat, string>> datasource
                = new BindingList<KeyValuePair<CuScanParameters.ImageFileFormat, string>>();
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.BMP, CuScanParameters.ImageFileFormat.BMP.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.JPG, CuScanParameters.ImageFileFormat.JPG.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.TIFF_COMP_RLE, CuScanParameters.ImageFileFormat.TIFF_COMP_RLE.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.TIFF_COMP_LZW, CuScanParameters.ImageFileFormat.TIFF_COMP_LZW.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.TIFF_COMP_CCITT4, CuScanParameters.ImageFileFormat.TIFF_COMP_CCITT4.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.TIFF, CuScanParameters.ImageFileFormat.TIFF.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.TIFF_COMP_CCITT3, CuScanParameters.ImageFileFormat.TIFF_COMP_CCITT3.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.RAW, CuScanParameters.ImageFileFormat.RAW.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.PNG, CuScanParameters.ImageFileFormat.PNG.ToDescription()));
            datasource.Add(new KeyValuePair<CuScanParameters.ImageFileFormat, string>(CuScanParameters.ImageFileFormat.JPG_NATIVE, CuScanParameters.ImageFileFormat.JPG_NATIVE.ToDescription()));
            comboBoxImageFormat.DataSource = datasource;
            comboBoxImageFormat.ValueMember = "Key";
            comboBoxImageFormat.DisplayMember = "Value";
        }

        /// <summary>
        /// Manual Get Status is disabled while polling runs, and the loop button's text names the
        /// action of the next press.
        /// </summary>
        private void EnableStatusLoopButtons(Boolean loopInProgress)
        {
            buttonGetStatus.Enabled = !loopInProgress;
            if (loopInProgress)
            {
                buttonStatusLoop.Text = "Stop status loop";
            }
            else
            {
                buttonStatusLoop.Text = "Start status loop";
            }
        }
        
        /// <summary>
        /// Writes the whole buffer to filePath, creating or truncating the file. Any exception
        /// gives false; the using block closes the stream, which flushes what the writer passed to
        /// it.
        /// </summary>
        public static bool WriteDataFile(string filePath, byte[] buffer)
        {
            try
            {
                using (FileStream Out = File.Open(filePath, FileMode.Create))
                {
                    if (Out == null)
                    {
                        return false;
                    }
                    BinaryWriter writer = new BinaryWriter(Out);
                    writer.Write(buffer);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Reads the whole file into a new array, or returns null on any failure; the reader and
        /// the stream are closed on both paths.
        /// </summary>
        public static byte[] ReadDataFile(string filePath)
        {
            byte[] result = null;
            FileStream fs = null;
            BinaryReader br = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                result = new byte[br.BaseStream.Length];
                result = br.ReadBytes((int)br.BaseStream.Length);
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                return null;
            }
            return result;
        }
        
        private void buttonStatusLoop_Click(object sender, EventArgs e)
        {
            StartStopStatusLoop();
        }

        /// <summary>
        /// Toggles the status polling thread. Stopping only raises the flag and sleeps 200 ms; a
        /// thread still in its 300 ms sleep leaves the loop when it wakes, also when a new one has
        /// been started meanwhile.
        /// Calling this twice starts or stops twice, so callers check loopStatusInProgress first.
        /// </summary>
        private void StartStopStatusLoop()
        {
            loopStatusInProgress= !loopStatusInProgress;
            EnableStatusLoopButtons(loopStatusInProgress);
            if (loopStatusInProgress)
            {
                _stopStatusThread = false;
                threadGetStatus = new Thread(ThreadGetStatus);
                threadGetStatus.IsBackground = true;
                threadGetStatus.Priority = ThreadPriority.Normal;
                threadGetStatus.Start();
            }
            else
            {
                _stopStatusThread = true;
                Thread.Sleep(200);
            }
        }
        /// <summary>
        /// Body of the polling thread. Each pass reads the status, shows it and sleeps, then acts
        /// for the armed mode: it re-arms continuous waiting, starts a wait-mode scan when the
        /// sensors match, or starts a loop scan when the interval has passed. Scans and UI changes
        /// are invoked on the UI thread. Three library errors in a row outside a reset, or any
        /// other exception, end the thread and disconnect.
        /// </summary>
        private void ThreadGetStatus()
        {
            // The sleep between passes is 300 ms normally and 50 ms while a wait is armed, so a
            // sheet placed on the input is noticed sooner.
            int sleepTime = 300;
            int sleepTimeNoCheck = 300;
            int sleepTimeCheck = 50;
            // howManyLoop is how many loop passes in a row may see a jam before the loop stops;
            // howManyContinuousCheck is how many passes in a row must find the input free before
            // continuous waiting re-arms.
            int howManyLoop = 4;
            int loopCounter = 0;
            int incLoopCounter = 0;
            int howManyContinuousCheck = 3;
            CuScannerStatus status = null;
            // Consecutive failed reads; any successful read resets it to 0.
            Int16 decErrorCounter = 0;

            // A thread that a quick stop and restart has replaced leaves too, even though the
            // restart cleared _stopStatusThread again.
            while (!_stopStatusThread && threadGetStatus == Thread.CurrentThread)
            {
                try
                {
                    status = scanner.GetStatus();
                    decErrorCounter = 0;
                }
                catch (BraraRiaException e1)
                {
                    // Failures during a scanner reset are expected and not counted. Otherwise the
                    // third failure in a row stops polling: the warning is shown, then the
                    // disconnect runs on the UI thread, which finds loopStatusInProgress still
                    // true and toggles it off.
                    if (!_scanResetInProgress.WaitOne(1))
                    {
                        decErrorCounter++;
                        if (decErrorCounter > 2)
                        {
                            this.Invoke(new System.Action(() =>
                            {
                                MessageBox.Show("The scanner doesn't answer. Please check if the scanner is ON and restart from a CONNECT", "Scanner offline", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                            _stopStatusThread = true;
                            this.Invoke(new System.Action(() =>
                            {
                                ConnectDisconnectOperations();
                            }));
                            break;
                        }
                    }
                }
                catch (Exception e2)
                {
                    // Any exception other than a library error stops polling and disconnects at
                    // once.
                    this.Invoke(new System.Action(() =>
                    {
                        ShowException(e2);
                    }));
                    _stopStatusThread = true;
                    this.Invoke(new System.Action(() =>
                    {
                        ConnectDisconnectOperations();
                    }));
                    break;
                }
                // The status from the previous pass is reused when this pass failed. Until a first
                // reply arrives, status stays null: the UI is not updated and no automatic scan
                // starts.
                if (status!=null)
                if (!_stopStatusThread && this.InvokeRequired)
                {
                    // An exception from Invoke, such as one raised while the form is being torn
                    // down, is ignored and polling goes on.
                    try
                    {
                    this.Invoke(new System.Action(() =>
                    {
                        updateStatusInfo(status);
                    }));
                    }
                    catch(Exception ex)
                    {
                    }
                }
                System.Threading.Thread.Sleep(sleepTime);
                           
                // After each continuous scan the wait flag is cleared, and it is set again only
                // after three passes in a row with all four input sensors free; a covered sensor
                // or an already set flag restarts the count. Re-arming while the last sheet still
                // covered a sensor would let conditionForStartScanning, which here accepts any
                // covered input sensor, scan at once. At 50 ms per pass this takes about 150 ms
                // plus three status reads.
                if (_waitingForDocumentContinuous.WaitOne(1))
                {
                    if (!_waitingForDocument.WaitOne(1))
                    {
                        // if there is no document still in the FEEDER start to wait for a new document.
                        if (status != null && inputSensorFree(status))
                        {
                            incLoopCounter++;
                            if (incLoopCounter >= howManyContinuousCheck)
                            {
                                _waitingForDocument.Set();
                                incLoopCounter = 0;
                            }
                        }
                        else
                        {
                            incLoopCounter = 0;
                        }
                    }
                    else
                    {
                        incLoopCounter = 0;
                    }
                }
                
                // The interval is chosen after this pass's sleep, so it applies from the next
                // pass.
                if (_waitingForDocument.WaitOne(1) || _waitingForDocumentContinuous.WaitOne(1))
                {
                    sleepTime = sleepTimeCheck;
                }
                else
                {
                    sleepTime = sleepTimeNoCheck;
                }

                // A wait-mode scan starts when the last status read matches the chosen mode; that
                // status can be one sleep old.
                if(_waitingForDocument.WaitOne(1))
                {
                    if (status != null && conditionForStartScanning(status))
                    {
                        // Invoke blocks until startScan has started the scan thread, which returns
                        // quickly.
                        this.Invoke(new System.Action(() =>
                        {
                            // The parameters are read again from the controls on the UI thread
                            // just before each automatic scan, so changes made while waiting or
                            // looping take effect on the next sheet. startScan changes controls,
                            // so it runs on the UI thread too.
                            beforeStartScan();
                            startScan(_savedParameters,_cropParameters);
                        }));
                        // Continuous mode only clears the wait flag and keeps the session for the
                        // re-arm above; the other waits end after one sheet, clearing both flags
                        // and restoring the button text.
                        if (_waitingForDocumentContinuous.WaitOne(1))
                        {
                            _waitingForDocument.Reset();
                        }
                        else
                        {
                            this.Invoke(new System.Action(() =>
                            {
                                afterScan();
                            }));
                        }
                    }
                }
                // A loop scan needs the loop armed, no scan running, a status read, and more whole
                // seconds since the last scan ended than the interval. Elapsed time is truncated,
                // so with the minimum interval of 3 a scan starts once 4 s have passed: 3.9 s
                // becomes 3, which is not greater.
                if (_scanLoopInProgress.WaitOne(1))
                {
                    if (!_scanInProgress.WaitOne(1))
                    {
                        if (status != null && (uint)DateTime.Now.Subtract(lastScanEndTime).TotalSeconds > (uint)this.numericScanLoopTime.Value)
                        {
                            // A jam or held-back status counts a pass. The fourth in a row shows a
                            // message from this thread, stops the loop on the UI thread and skips
                            // the scan. Passes one to three still start a scan, and a clean status
                            // resets the count.
                            if (status.PaperJam || status.JamPaperHeldBack)
                            {
                                loopCounter++;
                                if (loopCounter >= howManyLoop)
                                {
                                    MessageBox.Show("Exit scan loop because a paper jam occurred.", "Exit scan loop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    loopCounter = 0;
                                    this.Invoke(new System.Action(() =>
                                    {
                                        afterScanLoop();
                                    }));
                                    System.Threading.Thread.Sleep(200);
                                    continue;
                                }
                            }
                            else
                            {
                                loopCounter = 0;
                            }
                                this.Invoke(new System.Action(() =>
                                {
                                    beforeStartScan();
                                    startScan(_savedParameters, _cropParameters);
                                }));
                                System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                else
                {
                    // Outside the loop lastScanEndTime goes back to MinValue, so a new loop does
                    // not time its interval from a scan made before it was armed.
                    lastScanEndTime = DateTime.MinValue;
                }
            }
        }

        private void buttonGetFwRel_Click(object sender, EventArgs e)
        {
            getFwRelease();
        }

        /// <summary>
        /// Asks the device for its firmware release; on failure the text box keeps its previous
        /// content.
        /// </summary>
        private void getFwRelease()
        {
            string strFwRelease="";
            try
            {
                strFwRelease = scanner.GetFirmwareRelease();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return;
            }
            textBoxFwRel.Text = strFwRelease;            
        }

        /// <summary>
        /// Decides whether an armed wait should scan now. It never does while the motor runs, paper
        /// is loading or a scan is in progress. Small documents need both centre input sensors
        /// covered and large ones both far sensors. Continuous mode needs only centre-left with
        /// bank check on, otherwise any one input sensor. Scan now and loop modes give false.
        /// Far-left alone starts a continuous scan but neither of the other waits.
        /// </summary>
        private bool conditionForStartScanning(CuScannerStatus status)
        {
            if (status.MotorIsON || status.LoadingPaper || status.ScanInProgress)
                return false;
            if (this.radioWaitSmallDoc.Checked)
            {
                if (status.SensorInputCenterLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT && status.SensorInputCenterRight == CuScannerStatus.SensorStatus.PAPER_PRESENT )
                {
                    return true;
                }
            }else if (this.radioWaitLargeDoc.Checked)
            {
                if ((status.SensorInputFarLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT && status.SensorInputFarRight == CuScannerStatus.SensorStatus.PAPER_PRESENT))
                {
                    return true;
                }
            }else if (this.radioContinuousWait.Checked )
            {
                if (this.checkBoxBankCheck.Checked)
                {
                    if(status.SensorInputCenterLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT)
                    {
                        return true;
                    }
                }
                else if ((status.SensorInputFarLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT ||
                    status.SensorInputFarRight == CuScannerStatus.SensorStatus.PAPER_PRESENT ||
                    status.SensorInputCenterLeft == CuScannerStatus.SensorStatus.PAPER_PRESENT ||
                    status.SensorInputCenterRight == CuScannerStatus.SensorStatus.PAPER_PRESENT))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when none of the four input sensors reports paper. Internal and output sensors are
        /// not considered, so a sheet still inside the scanner leaves the input free.
        /// </summary>
        private bool inputSensorFree(CuScannerStatus status)
        {
            if (status.SensorInputFarLeft != CuScannerStatus.SensorStatus.PAPER_PRESENT &&
                    status.SensorInputFarRight != CuScannerStatus.SensorStatus.PAPER_PRESENT &&
                    status.SensorInputCenterLeft != CuScannerStatus.SensorStatus.PAPER_PRESENT &&
                    status.SensorInputCenterRight != CuScannerStatus.SensorStatus.PAPER_PRESENT )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when the Crop tab's option is off, so DoStartScan sends nothing. Otherwise
        /// the threshold comes from the 1 to 255 control and the precision from combo index 0 to 3,
        /// in listed order. With no selection the precision keeps whatever new CropParameters sets.
        /// </summary>
        private CropParameters GetCropParametersFromUI()
        {
            CropParameters newCropParameters = new CropParameters();

            if (!this.checkBoxEnableSetCropParams.Checked)
            {
                return null;
            }

            newCropParameters.bCropThreshold = (byte)numericUpDownCropThreshold.Value;

            if (this.comboBoxCropPrecision.SelectedIndex == 0)
            {
                newCropParameters.cropPrecision = CropParameters.CropPrecision.LOW;
            }
            else if (this.comboBoxCropPrecision.SelectedIndex == 1)
            {
                newCropParameters.cropPrecision = CropParameters.CropPrecision.NORMAL;
            }
            else if (this.comboBoxCropPrecision.SelectedIndex == 2)
            {
                newCropParameters.cropPrecision = CropParameters.CropPrecision.HIGHT;
            }
            else if (this.comboBoxCropPrecision.SelectedIndex == 3)
            {
                newCropParameters.cropPrecision = CropParameters.CropPrecision.VERYHIGHT;
            }

            return newCropParameters;
        }

        /// <summary>
        /// Copies every scan setting from the controls into a new CuScanParameters and must run on
        /// the UI thread. Each radio group is read with separate ifs; only one button per group is
        /// checked, so at most one assignment per group happens. Any unassigned property keeps the
        /// constructor's value.
        /// </summary>
        private CuScanParameters GetAllParametersFromUI()
        {
            CuScanParameters _parameters = new CuScanParameters();
            if (this.radioButtonBMP8.Checked)
            {
                _parameters.ImageColorDepth = System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
            }else if (this.radioButtonBMP24.Checked)
            {
                _parameters.ImageColorDepth = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            }
            else if (this.radioButtonBW.Checked)
            {
                _parameters.ImageColorDepth = System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
            }            
            if (this.radio100Dpi.Checked)
            {
                _parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_100_DPI;
            }
            if (this.radio150Dpi.Checked)
            {
                _parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_150_DPI;
            }
            if (this.radio200Dpi.Checked)
            {
                _parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_200_DPI;
            }
            if (this.radio250Dpi.Checked)
            {
                _parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_250_DPI;
            }
            if (this.radio300Dpi.Checked)
            {
                _parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_300_DPI;
            }
            if (this.radio600Dpi.Checked)
            {
                _parameters.Resolution = CuScanParameters.ImageResolution.RESOLUTION_600_DPI;
            }
        	if (this.radioSideA.Checked)
            {
                _parameters.ScanSide = CuScanParameters.ScanSideValue.SIDE_A;
            }
            if (this.radioSideB.Checked)
            {
                _parameters.ScanSide = CuScanParameters.ScanSideValue.SIDE_B;
            }
            if (this.radioSideAAndB.Checked)
            {
                _parameters.ScanSide = CuScanParameters.ScanSideValue.SIDE_A_AND_B;
            }
            if (this.radioForward.Checked)
            {
                _parameters.TicketAfterScanMovement = CuScanner.ScannerEjectType.MOVE_FORWARD;
            }
            if (this.radioBackward.Checked)
            {
                _parameters.TicketAfterScanMovement = CuScanner.ScannerEjectType.MOVE_BACKWARD;
            }
            if (this.radioKeepHold.Checked)
            {
                _parameters.TicketAfterScanMovement = CuScanner.ScannerEjectType.HOLD_TICKET;
            }
            if (this.checkBoxSwCrop.Checked)
            {
                _parameters.CropDeskew = true;
            }
            else
            {
                _parameters.CropDeskew = false;
            }
            // SelectedValue is the Key of the bound pair, so the cast gives the format enum
            // directly.
            _parameters.ImageOutFormat = (CuScanParameters.ImageFileFormat)this.comboBoxImageFormat.SelectedValue;
            _parameters.JpgQuality = (uint)this.numericUpDownJPGQuality.Value;
            // Brightness comes from a control limited to -20 to 30; on scanners that are not A4
            // its group is hidden, but its value is still sent.
            _parameters.Brightness = (int)this.numericBrightness.Value;
            if (this.checkBoxHwDeskew.Checked)
            {
                _parameters.HardwareDeskewing = true;
            }
            else
            {
                _parameters.HardwareDeskewing = false;
            }
            if (this.checkBoxDetectPaperHeldB.Checked)
            {
                _parameters.PaperHeldBackDetection = CuScanParameters.PaperHeldBackDetectionOpt.On;
            }
            else
            {
                _parameters.PaperHeldBackDetection = CuScanParameters.PaperHeldBackDetectionOpt.Off;
            }
            if (this.radioAllColors.Checked)
            {
                _parameters.ScanColorChannel = CuScanParameters.ColorChannel.White_channel;
            }
            else if (this.radioRedChannel.Checked)
            {
                _parameters.ScanColorChannel = CuScanParameters.ColorChannel.Red_channel;
            }
            else if (this.radioGreenChannel.Checked)
            {
                _parameters.ScanColorChannel = CuScanParameters.ColorChannel.Green_channel;
            }
            else if (this.radioBlueChannel.Checked)
            {
                _parameters.ScanColorChannel = CuScanParameters.ColorChannel.Blue_channel;
            }
            return _parameters;
        }

        /// <summary>
        /// Same pattern as getFwRelease, for the hardware release.
        /// </summary>
        private void buttonGetHwRel_Click(object sender, EventArgs e)
        {
            string strHwRelease = "";
            try
            {
                strHwRelease = scanner.GetHardwareRelease();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return;
            }
            textBoxHwRel.Text = strHwRelease;
        }

        private void buttonGetModelName_Click(object sender, EventArgs e)
        {
            string strModel = "";
            try
            {
                strModel= scanner.GetModelRelease();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return;
            }
            textBoxModelRelease.Text = strModel;
        }

        private void radioJPeg_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds one LedBarSetting from the LED tab and sends it. The mode comes from the four
        /// radio buttons and the channels from the checked boxes; the RGB values are always
        /// included, whichever group the scanner uses. Only a successful send clears the pending
        /// flag and disables Apply, so after a failure Apply stays enabled for a retry.
        /// </summary>
        private void buttonApplyLed_Click(object sender, EventArgs e)
        {
            LedBarSetting ledOptions = new LedBarSetting();
            if (this.radioLedOff.Checked)
            {
                ledOptions.OnOffLed = LedBarSetting.OnOffFlash.Off;
            }
            if (this.radioLedOn.Checked)
            {
                ledOptions.OnOffLed = LedBarSetting.OnOffFlash.On;
            }
            if (this.radioLedFastFlash.Checked)
            {
                ledOptions.OnOffLed = LedBarSetting.OnOffFlash.FastBlinking;
            }
            if (this.radioLedSlowFlash.Checked)
            {
                ledOptions.OnOffLed = LedBarSetting.OnOffFlash.SlowBlinking;
            }
            // Channel boxes count only when enabled and visible. With none checked the request is
            // refused, unless it is Off with reset previous configuration, which needs no channel.
            if (this.checkBoxLedCh1.Enabled == true && this.checkBoxLedCh1.Visible == true &&
                !this.checkBoxLedCh1.Checked && !this.checkBoxLedCh2.Checked && 
                    !this.checkBoxLedCh3.Checked && !this.checkBoxLedCh4.Checked)
            {
                if(!this.radioLedOff.Checked || (this.radioLedOff.Checked && !this.checkBoxResetPreviousLed.Checked))
                { 
                    MessageBox.Show("Please select at least one led channel.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (this.checkBoxLedCh1.Checked)
            {
                ledOptions.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_1);
            }
            if (this.checkBoxLedCh2.Checked)
            {
                ledOptions.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_2);
            }
            if (this.checkBoxLedCh3.Checked)
            {
                ledOptions.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_3);
            }
            if (this.checkBoxLedCh4.Checked)
            {
                ledOptions.LedChannels.Add(LedBarSetting.LedBarChannel.Channel_4);
            }
            if (this.checkBoxResetPreviousLed.Checked)
            {
                ledOptions.ResetPreviousState = true;
            }
            else
            {
                ledOptions.ResetPreviousState = false;
            }
            ledOptions.LedBarRGBColorValue=new LedBarSetting.LedBarRGBColor((uint)numericUpDownRGB_Red.Value,
                (uint)numericUpDownRGB_Green.Value,(uint)numericUpDownRGB_Blue.Value);
            
            try
            {
                scanner.SetLedSettings(ledOptions);
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return;
            }
            this.applyLedChanged = false;
            this.buttonApplyLed.Enabled = false;
            MessageBox.Show("Led bar correctly set.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Off needs no colour, so the RGB group is disabled. With reset previous configuration
        /// checked the channel boxes are disabled too; without it they are left alone, so the
        /// channels to switch off can be chosen.
        /// </summary>
        private void radioLedOff_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
            if (this.checkBoxResetPreviousLed.Checked && checkBoxLedCh1.Enabled)
            {
                checkBoxLedCh4.Enabled = false;
                checkBoxLedCh3.Enabled = false;
                checkBoxLedCh2.Enabled = false;
                checkBoxLedCh1.Enabled = false;
            }
            groupBoxLedBarRGB.Enabled = false;
        }

        /// <summary>
        /// On, slow and fast flash need a target: the channel boxes on channel scanners, the RGB
        /// values on the others.
        /// </summary>
        private void radioLedOn_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
            if (this.useLedBarChannel)
            {
                checkBoxLedCh4.Enabled = true;
                checkBoxLedCh3.Enabled = true;
                checkBoxLedCh2.Enabled = true;
                checkBoxLedCh1.Enabled = true;
            }
            if(this.useLedBarRGB)
            {
                groupBoxLedBarRGB.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as On.
        /// </summary>
        private void radioLedSlowFlash_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
            if (this.useLedBarChannel)
            {
                checkBoxLedCh4.Enabled = true;
                checkBoxLedCh3.Enabled = true;
                checkBoxLedCh2.Enabled = true;
                checkBoxLedCh1.Enabled = true;
            }
            if(this.useLedBarRGB)
            {
                groupBoxLedBarRGB.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as On.
        /// </summary>
        private void radioLedFastFlash_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
            if (this.useLedBarChannel)
            {
                checkBoxLedCh4.Enabled = true;
                checkBoxLedCh3.Enabled = true;
                checkBoxLedCh2.Enabled = true;
                checkBoxLedCh1.Enabled = true;
            }
            if(this.useLedBarRGB)
            {
                groupBoxLedBarRGB.Enabled = true;
            }
        }

        /// <summary>
        /// Every LED control change marks the settings pending and enables Apply.
        /// </summary>
        private void checkBoxLedCh1_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void checkBoxLedCh2_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void checkBoxLedCh3_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        /// <summary>
        /// With Off selected, checking reset disables all targets, and unchecking it enables the
        /// channel boxes so a subset can be switched off while RGB stays disabled. In the other
        /// modes only the pending flag changes.
        /// </summary>
        private void checkBoxResetPreviousLed_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
            if (this.radioLedOff.Checked && checkBoxResetPreviousLed.Checked)
            {
                checkBoxLedCh4.Enabled = false;
                checkBoxLedCh3.Enabled = false;
                checkBoxLedCh2.Enabled = false;
                checkBoxLedCh1.Enabled = false;
                groupBoxLedBarRGB.Enabled = false;
            }
            else if (this.radioLedOff.Checked && !checkBoxResetPreviousLed.Checked)
            {
                checkBoxLedCh4.Enabled = true;
                checkBoxLedCh3.Enabled = true;
                checkBoxLedCh2.Enabled = true;
                checkBoxLedCh1.Enabled = true;
                groupBoxLedBarRGB.Enabled = false;
            }
        }

        private void checkBoxLedCh4_CheckedChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void numericUpDownRGB_Red_ValueChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void numericUpDownRGB_Green_ValueChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void numericUpDownRGB_Blue_ValueChanged(object sender, EventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            manageScannerReset();
        }

        /// <summary>
        /// Runs the reset on the UI thread with a wait cursor and the method controls disabled.
        /// _scanResetInProgress stays set for the whole call, so polling ignores status failures in
        /// the meantime. Controls are enabled again whether or not the reset succeeded.
        /// </summary>
        private void manageScannerReset()
        {
            _scanResetInProgress.Set();
            Cursor.Current = Cursors.WaitCursor;
            this.EnableMethodButtons(false);
            try
            {
                scanner.ResetScanner();
            }
            catch (BraraRiaException cse)
            {
                ShowDoubleSidedScannerException(cse);
            }
            catch (Exception cse)
            {
                ShowException(cse);
            }
            _scanResetInProgress.Reset();
            Cursor.Current = Cursors.Default;
            this.EnableMethodButtons(true);
            this.buttonStartScan.Focus();
        }

        /// <summary>
        /// Reads the scan and crop settings from the controls, so it must run on the UI thread.
        /// </summary>
        private void beforeStartScan()
        {
            _savedParameters = GetAllParametersFromUI();
            _cropParameters = GetCropParametersFromUI();
        }

        /// <summary>
        /// Disarms all waiting, including a continuous session, and restores the Start text; the
        /// polling thread sees the cleared flags at its next checks.
        /// </summary>
        private void afterScan()
        {
            _waitingForDocument.Reset();
            _waitingForDocumentContinuous.Reset();
            this.buttonStartScan.Text = Properties.Resources.STR_START;
        }

        /// <summary>
        /// Ends the timed loop and restores the Start text; the polling thread stops starting loop
        /// scans at its next check.
        /// </summary>
        private void afterScanLoop()
        {
            _scanLoopInProgress.Reset();
            this.buttonStartScan.Text = Properties.Resources.STR_START;
        }
        
        /// <summary>
        /// Library status event, which may arrive on another thread; the status is taken before
        /// marshalling and shown like a polled one.
        /// </summary>
        private void scanner_EventStatusChanged(object sender, Custom.ObdaRix.ScannerEvent.StatusChangedEventArgs e)
        {
            Console.WriteLine("scanner_EventImageReady");
            CuScannerStatus status = e.ScannerStatus;
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    updateStatusInfo(status);
                }));
            }
            else
            {
                updateStatusInfo(status);
            }
        }

        /// <summary>
        /// Switching to Scan now while a mode is armed asks first: Yes disarms it, and No checks
        /// again the mode button that last lost focus, so the selection keeps matching the armed
        /// mode.
        /// </summary>
        private void radioScanNow_Click(object sender, EventArgs e)
        {
            if(_waitingForDocument.WaitOne(1) || _waitingForDocumentContinuous.WaitOne(1))
            {
                if (MessageBox.Show("Stop wait for a document and use single scan request?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    afterScan();
                }
                else
                {
                    _lastRadioLoop.Checked = true;
                }
            }
            if (_scanLoopInProgress.WaitOne(1))
            {
                if (MessageBox.Show("Stop scan loop and use single scan request?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    afterScanLoop();
                }
                else
                {
                    _lastRadioLoop.Checked = true;
                }
            }
        }

        /// <summary>
        /// Leave handlers of the four mode buttons record the one the user moved away from; Scan
        /// now has no Leave handler, so it is never recorded.
        /// </summary>
        private void radioWaitSmallDoc_Leave(object sender, EventArgs e)
        {
            _lastRadioLoop = (RadioButton)sender;
        }

        private void radioWaitLargeDoc_Leave(object sender, EventArgs e)
        {
            _lastRadioLoop = (RadioButton)sender;
        }

        private void radioScanLoop_Leave(object sender, EventArgs e)
        {
            _lastRadioLoop = (RadioButton)sender;
        }

        private void radioContinuousWait_Leave(object sender, EventArgs e)
        {
            _lastRadioLoop = (RadioButton)sender;
        }

        /// <summary>
        /// Acts only for the button that became checked; the handler also runs when it is
        /// unchecked.
        /// </summary>
        private void radioButtonBMP24_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonBMP24.Checked)
            {
                enableDisableRadioColorChannel(false);
            }
        }

        private void radioButtonBMP8_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonBMP8.Checked)
            {
                enableDisableRadioColorChannel(true);
            }
        }

        private void radioButtonBW_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonBW.Checked)
            {
                enableDisableRadioColorChannel(true);
            }
        }

        /// <summary>
        /// Disabling saves the chosen channel in lastChannelSelected and forces All colors, so no
        /// disabled single-channel button stays checked; enabling only makes the three single
        /// channels selectable again.
        /// </summary>
        private void enableDisableRadioColorChannel(Boolean enable)
        {
            if (!enable)
            {
                if (this.radioBlueChannel.Checked)
                {
                    this.lastChannelSelected = this.radioBlueChannel;
                }
                else if (this.radioGreenChannel.Checked)
                {
                    this.lastChannelSelected = this.radioGreenChannel;
                }
                else if (this.radioRedChannel.Checked)
                {
                    this.lastChannelSelected = this.radioRedChannel;
                }
                else if (this.radioAllColors.Checked)
                {
                    this.lastChannelSelected = this.radioAllColors;
                }                
                this.radioAllColors.Checked = true;
            }
            this.radioBlueChannel.Enabled = enable;
            this.radioGreenChannel.Enabled = enable;
            this.radioRedChannel.Enabled = enable;
        }
        
        /// <summary>
        /// Called with true for A4 scanners. It shows or hides RGB LED values, held-back detection,
        /// the magnetic data tab, 100, 150 and 250 dpi, and bank check. Hiding moves a selected
        /// hidden resolution to 300 dpi and clears bank check and magnetic reading, so no hidden
        /// option stays in effect. The release boxes are emptied either way.
        /// </summary>
        private void HideA4NotSupportedFeatures(Boolean hide)
        {
            this.textBoxFwRel.Text = "";
            this.textBoxHwRel.Text = "";
            this.textBoxModelRelease.Text = "";
            this.groupBoxLedBarRGB.Enabled = !hide;
            this.checkBoxDetectPaperHeldB.Enabled = !hide;
            this.checkBoxGetMagneticData.Checked = false;
            if (hide)
            {
                // Visibility is checked first, so the page is only taken out or put back when its
                // state changes.
                if (TabPageExtensions.IsVisible(tabPageMagneticData))
                {
                    TabPageExtensions.SetInvisible(tabPageMagneticData);
                }
            }
            else
            {
                if (!TabPageExtensions.IsVisible(tabPageMagneticData))
                {
                    TabPageExtensions.SetVisible(tabPageMagneticData, tabControlExtra);
                }
            }
            if (hide)
            {
                if (this.radio100Dpi.Checked)
                {
                    this.radio300Dpi.Checked = true;
                }
                if (this.radio150Dpi.Checked)
                {
                    this.radio300Dpi.Checked = true;
                }
                if (this.radio250Dpi.Checked)
                {
                    this.radio300Dpi.Checked = true;
                }
            }
            this.radio100Dpi.Visible= !hide;
            this.radio150Dpi.Visible= !hide;
            this.radio250Dpi.Visible= !hide;
            this.checkBoxBankCheck.Visible = !hide;
            if (hide)
            {
                this.checkBoxBankCheck.Checked = false;
            }
        }

        /// <summary>
        /// Called with true for scanners whose paper size is not A4. Hiding first moves 600 or 1200
        /// dpi to 300 dpi and Waiting LARGE document to Scan now, so the active choices stay valid.
        /// It also hides brightness and disables reset previous LED configuration.
        /// </summary>
        private void HideA6NotSupportedFeatures(Boolean hide)
        {
            if (hide)
            {
                if (this.radio600Dpi.Checked)
                {
                    this.radio300Dpi.Checked = true;
                }
                if (this.radio1200Dpi.Checked)
                {
                    this.radio300Dpi.Checked = true;
                }
            }
            this.radio600Dpi.Visible= !hide;
            if (hide)
            {
                if (this.radioWaitLargeDoc.Checked)
                {
                    this.radioScanNow.Checked = true;
                }
            }
            this.radioWaitLargeDoc.Enabled = !hide;
            this.textBoxFwRel.Text = "";
            this.textBoxHwRel.Text = "";
            this.textBoxModelRelease.Text = "";
            this.checkBoxResetPreviousLed.Enabled = !hide;
            this.groupBrightness.Visible= !hide;
        }

        /// <summary>
        /// Default LED tab state for a new connection. Setting these values fires the LED handlers
        /// only when a value actually changes.
        /// </summary>
        private void ResetLedBarStateSettings()
        {
            this.radioLedOff.Checked=true;
            this.checkBoxLedCh1.Checked=false;
            this.checkBoxLedCh2.Checked=false;
            this.checkBoxLedCh3.Checked=false;
            this.checkBoxLedCh4.Checked=false;
            this.checkBoxResetPreviousLed.Checked=true;
        }

        /// <summary>
        /// Reads the magnetic data and shows it twice, as characters and as hex. After a scan
        /// onlyIfChecked skips the read unless the option is enabled and checked; the button sets
        /// showErrorMessage so library errors get a message, while after a scan they only clear the
        /// boxes. It can run on the scan thread, so text updates are marshalled.
        /// </summary>
        private void getMagneticDataAndShow(Boolean showErrorMessage, Boolean onlyIfChecked)
        {
            if (onlyIfChecked)
            {
                if (!this.checkBoxGetMagneticData.Enabled || !this.checkBoxGetMagneticData.Checked)
                    return;
            }
            byte[] strValue = null;
            try
            {
                strValue = scanner.GetMagneticData();
            }
            catch (BraraRiaException cse)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show(string.Format("Error retreiving magnetic information.\n{0}", cse.ErrorDescription), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (this.textBoxCMC7Hex.InvokeRequired)
                {
                    this.Invoke(new System.Action(() =>
                    {
                        this.textBoxCMC7String.Text = "";
                        this.textBoxCMC7Hex.Text = "";
                    }));
                }
                else
                {
                    this.textBoxCMC7String.Text = "";
                    this.textBoxCMC7Hex.Text = "";
                }
                return;
            }
            catch (Exception cse)
            {
                ShowException(cse);
                return;
            }
            System.Threading.Thread.Sleep(300);
            string strValueText = "";
            // Each byte becomes the char with the same code plus a space: bytes 65 and 66 give "A
            // B " here and "0x41 0x42 " below.
            foreach (byte b1 in strValue)
            {
                strValueText += string.Format("{0} ", (char)b1);
            }
            if (this.textBoxCMC7String.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    this.textBoxCMC7String.Text = strValueText;
                }));
            }
            else
            {
                this.textBoxCMC7String.Text = strValueText;
            }
            strValueText = "";
            foreach (byte b1 in strValue)
            {
                strValueText += string.Format("0x{0:X2} ", b1);
            }
            if (this.textBoxCMC7Hex.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    this.textBoxCMC7Hex.Text = strValueText;
                }));
            }
            else
            {
                this.textBoxCMC7Hex.Text = strValueText;
            }         
        }
        
        private void buttonGetMICR_Click(object sender, EventArgs e)
        {
            getMagneticDataAndShow(true, false);
        }

        /// <summary>
        /// Moving from the timed loop to a waiting mode asks first, and No restores the previous
        /// mode button. Moving between waiting modes asks nothing: the armed wait goes on, and
        /// conditionForStartScanning reads the newly checked button.
        /// </summary>
        private void radioWaitSmallDoc_Click(object sender, EventArgs e)
        {
            if (_scanLoopInProgress.WaitOne(1))
            {
                if (MessageBox.Show("Stop scan loop?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    afterScanLoop();
                }
                else
                {
                    _lastRadioLoop.Checked = true;
                }
            }
        }

        private void radioWaitLargeDoc_Click(object sender, EventArgs e)
        {
            if (_scanLoopInProgress.WaitOne(1))
            {
                if (MessageBox.Show("Stop scan loop?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    afterScanLoop();
                }
                else
                {
                    _lastRadioLoop.Checked = true;
                }
            }
        }

        private void radioContinuousWait_Click(object sender, EventArgs e)
        {
            if (_scanLoopInProgress.WaitOne(1))
            {
                if (MessageBox.Show("Stop scan loop?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    afterScanLoop();
                }
                else
                {
                    _lastRadioLoop.Checked = true;
                }
            }

        }

        /// <summary>
        /// Moving from a wait to the loop asks whether to disarm the wait.
        /// </summary>
        private void radioScanLoop_Click(object sender, EventArgs e)
        {
            if (_waitingForDocument.WaitOne(1) || _waitingForDocumentContinuous.WaitOne(1))
            {
                if (MessageBox.Show("Stop document wait?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    afterScan();
                }
                else
                {
                    _lastRadioLoop.Checked = true;
                }
            }
        }

        /// <summary>
        /// Any key press counts as a change, even one that leaves the value as it was.
        /// </summary>
        private void numericUpDownRGB_Red_KeyDown(object sender, KeyEventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        /// <summary>
        /// Compares with the value seen at the last press; only a difference marks the LED settings
        /// pending, and the stored value then follows the control.
        /// </summary>
        private void numericUpDownRGB_Red_MouseDown(object sender, MouseEventArgs e)
        {
            if (lastRedLedBarSaved != numericUpDownRGB_Red.Value)
            {
                lastRedLedBarSaved = (uint)numericUpDownRGB_Red.Value;
                applyLedChanged = true;
                this.buttonApplyLed.Enabled = true;
            }
        }

        private void numericUpDownRGB_Green_MouseDown(object sender, MouseEventArgs e)
        {
            if (lastGreenLedBarSaved != numericUpDownRGB_Green.Value)
            {
                lastGreenLedBarSaved = (uint)numericUpDownRGB_Green.Value;
                applyLedChanged = true;
                this.buttonApplyLed.Enabled = true;
            }
        }

        private void numericUpDownRGB_Green_KeyDown(object sender, KeyEventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void numericUpDownRGB_Blue_KeyDown(object sender, KeyEventArgs e)
        {
            applyLedChanged = true;
            this.buttonApplyLed.Enabled = true;
        }

        private void numericUpDownRGB_Blue_MouseDown(object sender, MouseEventArgs e)
        {
            if (lastBlueLedBarSaved != numericUpDownRGB_Blue.Value)
            {
                lastBlueLedBarSaved = (uint)numericUpDownRGB_Blue.Value;
                applyLedChanged = true;
                this.buttonApplyLed.Enabled = true;
            }
        }

        /// <summary>
        /// The dialog is set up from a background thread, so the UI thread stays free to run the
        /// Invoke calls that thread makes.
        /// </summary>
        private void buttonFwUpdate_Click(object sender, EventArgs e)
        {
            threadStartSecondaryForm = new Thread(ThreadStartSecondaryForm);
            threadStartSecondaryForm.IsBackground = true;
            threadStartSecondaryForm.Name = "StartUpgradeForm";
            threadStartSecondaryForm.Start(FormCategory.FwUpdade);
        }

        /// <summary>
        /// Stops polling on the UI thread if it runs, then waits 500 ms, longer than the 300 ms
        /// polling sleep, before showing the dialog through Invoke. After the dialog
        /// ShowUpgradeDialog toggles polling once more, which starts it again. Exceptions raised on
        /// the UI thread come back through Invoke and are shown here. The release boxes are emptied
        /// at the end.
        /// </summary>
        private void ThreadStartSecondaryForm(object data)
        {
            if (loopStatusInProgress)
            {
                this.Invoke(new System.Action(() =>
                {
                    StartStopStatusLoop();
                }));
            }
            System.Threading.Thread.Sleep(500);
            FormCategory formCategory = (FormCategory)data;
            if (formCategory == FormCategory.FwUpdade)
            {
                try
                {
                    // The delegate wraps a static function that takes the form, so the dialog
                    // opens on the UI thread; Invoke blocks this thread until the dialog closes.
                    this.Invoke(ShowUpgradeDialogD, new object[] { this });
                }
                catch (BraraRiaException cse)
                {
                    MessageBox.Show(string.Format("A Problem occurred into upgrade form: {0}", SwUtility.ToDescription(cse.ErrorCode)), "Error", MessageBoxButtons.OK);
                }
                catch (Exception cse)
                {
                    MessageBox.Show("A Problem occurred into upgrade form", "Error", MessageBoxButtons.OK);
                }
            }
            this.Invoke(new System.Action(() =>
            {
                this.textBoxFwRel.Text = "";
                this.textBoxHwRel.Text = "";
                this.textBoxModelRelease.Text = "";
            }));
        }
        /// <summary>
        /// Delegate type used to invoke ShowUpgradeDialogFunc with the form as its argument.
        /// </summary>
        delegate void ShowUpgradeDialog_delegate(MainForm frm);

        static private void ShowUpgradeDialogFunc(MainForm frm)
        {
            frm.ShowUpgradeDialog();
        }
        
        ShowUpgradeDialog_delegate ShowUpgradeDialogD = new ShowUpgradeDialog_delegate(ShowUpgradeDialogFunc);

        /// <summary>
        /// Runs on the UI thread. Opens UpgradeForm modally with the connected scanner and the
        /// paper size read at connect, then toggles the status loop; that Invoke runs at once
        /// because the caller is already on the UI thread.
        /// </summary>
        private void ShowUpgradeDialog()
        {
            UpgradeForm confirmDlg = new UpgradeForm(scanner,MyScannerCapabilities.PaperMaxSize);
            confirmDlg.ShowDialog();
            this.Invoke(new System.Action(() =>
            {
                StartStopStatusLoop();
            }));
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// For JPG or JPG_NATIVE, quality is enabled and black and white is not offered, and a
        /// selected black and white falls back to 8-bit greyscale. Other formats disable quality
        /// and allow black and white again.
        /// </summary>
        private void enableDisableJpegOptions()
        {
            if ((CuScanParameters.ImageFileFormat)this.comboBoxImageFormat.SelectedValue == CuScanParameters.ImageFileFormat.JPG_NATIVE || (CuScanParameters.ImageFileFormat)this.comboBoxImageFormat.SelectedValue == CuScanParameters.ImageFileFormat.JPG)
            {
                this.labelJPGQuality.Enabled = true;
                this.numericUpDownJPGQuality.Enabled = true;
                if (this.radioButtonBW.Checked)
                {
                    this.radioButtonBMP8.Checked = true;
                }
                this.radioButtonBW.Enabled = false;
            }
            else
            {
                this.labelJPGQuality.Enabled = false;
                this.numericUpDownJPGQuality.Enabled = false;
                this.radioButtonBW.Enabled = true;
            }
        }

        private void comboBoxImageFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            enableDisableJpegOptions();
        }

        /// <summary>
        /// ResetText empties each box, so the designer captions disappear until Get capability
        /// fills them in.
        /// </summary>
        private void resetCapabilityText()
        {
            this.textBoxMaxPaperSize.ResetText();
            this.textBoxDoubleSheet.ResetText();
            this.textBoxPaperHeldBackCapab.ResetText();
            this.textBoxCisUpCapab.ResetText();
            this.textBoxCisDownCapab.ResetText();
            this.textBoxCoverOpenCapab.ResetText();
            this.textBoxMotorCapab.ResetText();
            this.textBoxMICRCapab.ResetText();
        }

        /// <summary>
        /// Shows the capabilities read once at connect; the scanner is not asked again. Each
        /// capability gets one line saying whether it is present.
        /// </summary>
        private void buttonGetCapability_Click(object sender, EventArgs e)
        {
            this.textBoxMaxPaperSize.Text = string.Format("Max paper size: {0}",
                this.MyScannerCapabilities.PaperMaxSize.ToString());
            if (this.MyScannerCapabilities.DoubleSheetSensor)
            {
                this.textBoxDoubleSheet.Text="Double sheet check present";
            }
            else
            {
                this.textBoxDoubleSheet.Text="Double sheet check not present";
            }
            if (this.MyScannerCapabilities.PaperHeldBackCap)
            {
                this.textBoxPaperHeldBackCapab.Text="Paper held back check present";
            }
            else
            {
                this.textBoxPaperHeldBackCapab.Text="Paper held back check not present";
            }
            if (this.MyScannerCapabilities.CisUp)
            {
                this.textBoxCisUpCapab.Text="Cis up present";
            }
            else
            {
                this.textBoxCisUpCapab.Text="Cis up not present";
            }
            if (this.MyScannerCapabilities.CisDown)
            {
                this.textBoxCisDownCapab.Text="Cis down present";
            }
            else
            {
                this.textBoxCisDownCapab.Text="Cis down not present";
            }
            if (this.MyScannerCapabilities.CoverOpenSensor)
            {
                this.textBoxCoverOpenCapab.Text="Cover open sensor present";
            }
            else
            {
                this.textBoxCoverOpenCapab.Text="Cover open sensor not present";
            }
            if (this.MyScannerCapabilities.DoubleMotor)
            {
                this.textBoxMotorCapab.Text="Double motor present";
            }
            else
            {
                this.textBoxMotorCapab.Text="Single motor present";
            }
            if (this.MyScannerCapabilities.MICRDataCMC7Reader)
            {
                this.textBoxMICRCapab.Text="Magnetic ink reader present";
            }
            else
            {
                this.textBoxMICRCapab.Text="Magnetic ink reader not present";
            }
        }
    }
}
