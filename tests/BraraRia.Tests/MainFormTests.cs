/*
 * Exercises MainForm against the driver. One test shows the form on a separate STA thread, clicks
 * Connect and checks the controls it enables, keeping any exception to rethrow on the test thread.
 * The other test feeds a real scan result straight to DoShowPicture without showing the form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using App.Dithering;
using Custom.ObdaRix;
using DemoBraraRia;
using Xunit;

namespace BraraRia.Tests
{
    /// <summary>
    /// The demo's main window against the stand-in scanner; it needs a display (xvfb-run).
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Searches all nested controls by name; with no match the [0] index throws and fails the
        /// test.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void MainWindowListsTheScannersAndConnectEnablesTheMethods()
        {
            // Assertions run on the window thread, so their exceptions are stored here and
            // rethrown after Join, where xUnit can see them.
            Exception failure = null;
            // The window runs on its own thread so that a message box, which would wait for a
            // click, fails the test instead of holding it.
            Thread window = new Thread(() =>
            {
                try
                {
                    // Unloading the driver lets the form's library start from fresh device state.
                    NativeLibraryLoader.UnloadLibrary();
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    using (MainForm form = new MainForm())
                    {
                        form.Show();
                        // DoEvents handles the messages queued by Show before the controls are
                        // inspected.
                        Application.DoEvents();

                        ListBox devices = Find<ListBox>(form, "listBoxDevices");
                        Assert.Equal(2, devices.Items.Count);
                        Assert.Equal(0, devices.SelectedIndex);
                        Assert.Contains("1.0.0.0", form.Text);
                        Assert.NotNull(form.Icon);
                        Assert.NotNull(Find<PictureBox>(form, "pictureBoxJam").Image);
                        Assert.Equal("Start", Find<Button>(form, "buttonStartScan").Text);
                        Assert.False(Find<GroupBox>(form, "groupBoxMethods").Enabled);

                        // After the click the button offers disconnecting, both method groups turn
                        // on, and the magnetic data tab is absent for the scanner selected at
                        // index 0.
                        Find<Button>(form, "buttonConnect").PerformClick();
                        Application.DoEvents();

                        Assert.Equal("DISCONNECT", Find<Button>(form, "buttonConnect").Text);
                        Assert.True(Find<GroupBox>(form, "groupBoxMethods").Enabled);
                        Assert.True(Find<GroupBox>(form, "groupBoxEject").Enabled);
                        Assert.False(Find<TabControl>(form, "tabControlExtra").TabPages.ContainsKey("tabPageMagneticData"));
                        form.Close();
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            // WinForms needs the single-threaded apartment, and a background thread left waiting
            // does not keep the test process alive.
            window.IsBackground = true;
            window.SetApartmentState(ApartmentState.STA);
            window.Start();

            // A timed Join turns a window stuck on a modal dialog into a failed test.
            Assert.True(window.Join(TimeSpan.FromSeconds(60)), "the main window is waiting on a message box");
            if (failure != null)
                throw new Exception("main window check failed", failure);
        }

        [Fact]
        public void ScanPreviewShowsEachSideThatGaveAnImage()
        {
            CuScanner scanner = DeviceTests.Connect(DeviceTests.NewLibrary(), ScannerType.A4);
            CuScanParameters parameters = new CuScanParameters();
            parameters.ScanSide = CuScanParameters.ScanSideValue.SIDE_A;
            CImagesFromScannerContainer images = scanner.ScanAndGetImage(parameters);

            using (MainForm form = new MainForm())
            {
                // Only side A was scanned, but the form is told both sides were requested. Preview
                // A gets the image shrunk to 300 pixels wide, and preview B stays empty because
                // the container has no side B image.
                parameters.ScanSide = CuScanParameters.ScanSideValue.SIDE_A_AND_B;
                form.DoShowPicture(parameters, images);

                Assert.Equal(300, Find<PictureBox>(form, "pictureBoxPreviewA").Image.Width);
                Assert.Null(Find<PictureBox>(form, "pictureBoxPreviewB").Image);
            }
        }
    }
}
