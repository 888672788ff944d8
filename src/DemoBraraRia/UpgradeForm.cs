/*
 * Lets the user pick a firmware file and sends it to the scanner on a background thread, hiding
 * progress feedback and disabling input until it ends. Clicking start reads the path from the text
 * box and starts a worker thread. The worker marshals control changes to the UI thread through
 * Invoke with one shared delegate, then calls UpdateScannerFirmware while holding a lock on the
 * scanner object. It reports success or the error in a message box, then marshals the controls
 * back.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Custom.ObdaRix;
namespace DemoBraraRia
{
    public partial class UpgradeForm : Form
    {
        /// <summary>
        /// Supplied by the constructor and locked during the update, so other code locking the same
        /// instance waits until the upgrade ends.
        /// </summary>
        private CuScanner m_myScanner = null;
        private string m_upgradeFileName = "";
        private Thread threadUpgrade;
        private ScannerType m_scannerType = ScannerType.A4;

        private delegate void ModifyFormItemsForUpgrade_delegate(UpgradeForm frm, bool isBeforeTest);
        /// <summary>
        /// Built once per form and passed to Invoke, so ModifyFormItemsForUpgradeFunc runs on the
        /// UI thread with the form as its argument.
        /// </summary>
        private ModifyFormItemsForUpgrade_delegate ModifyFormItemsForUpgradeD = new ModifyFormItemsForUpgrade_delegate(ModifyFormItemsForUpgradeFunc);


        public UpgradeForm(CuScanner scanner, ScannerType scannerType)
        {
            InitializeComponent();
            m_myScanner = scanner;
            m_scannerType = scannerType;
        }

        /// <summary>
        /// On cancel the earlier path and text box stay unchanged; text typed into the box later
        /// still wins at start.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            DialogResult dialogRes = openFileDlgUpgrade.ShowDialog();
            if (dialogRes != DialogResult.OK)
                return;
            m_upgradeFileName = openFileDlgUpgrade.FileName;
            textBoxUpgFile.Text = m_upgradeFileName;
        }

        private void UpgradeForm_Load(object sender, EventArgs e)
        {
            // Center the window on the screen
            this.CenterToScreen();
        }

        private void buttStartUpgrade_Click(object sender, EventArgs e)
        {
            PerformUpgrade();
        }

        private void PerformUpgrade()
        {
            // The file name is read here, on the UI thread, for the worker to use.
            m_upgradeFileName = textBoxUpgFile.Text;
            threadUpgrade = new Thread(ThreadPerformUpgrade);
            // A background thread does not keep the process running once the last foreground
            // thread has ended.
            threadUpgrade.IsBackground = true;
            threadUpgrade.Start();
        }

        private void ThreadPerformUpgrade()
        {
            bool hadErrors = false;
            // Invoke blocks until the UI thread has switched the controls, so input is disabled
            // before the update begins.
            this.Invoke(ModifyFormItemsForUpgradeD, new object[] { this, true });
            try
            {
                lock (m_myScanner)
                {
                    m_myScanner.UpdateScannerFirmware(m_upgradeFileName, true);
                }
            }
            catch (BraraRiaException cds)
            {
                // ToDescription gives the error code's Description attribute text, or its name if
                // it has none.
                MessageBox.Show(string.Format("{0}", cds.ErrorCode.ToDescription()), "Error", MessageBoxButtons.OK);
                hadErrors = true;
            }
            catch (Exception ex)
            {
                ShowException(ex);
                hadErrors = true;
            }
            if (hadErrors == false)
                MessageBox.Show("Scanner correctly updated!", "Firmware update ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // This runs after both success and failure, so the controls are always restored,
            // unless the form was closed meanwhile and has none left to restore.
            try
            {
                this.Invoke(ModifyFormItemsForUpgradeD, new object[] { this, false });
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// true shows the progress bar and wait label and disables input; false does the reverse.
        /// </summary>
        private static void ModifyFormItemsForUpgradeFunc(UpgradeForm frm, bool isBeforeTest)
        {

            if (isBeforeTest)
            {
                frm.EnableUpgradeItems(true);
            }
            else
            {
                frm.EnableUpgradeItems(false);
            }
        }
        private void EnableUpgradeItems(bool enable)
        {
            progressBarUpgradeInProgress.Visible = enable;
            labelWait.Visible = enable;
            // Each input control's Enabled is the inverse of enable.
            textBoxUpgFile.Enabled = (enable == false ? true : false);
            buttonSelectFile.Enabled = (enable == false ? true : false);
            buttStartUpgrade.Enabled = (enable == false ? true : false);
            labelSelectFile.Enabled = (enable == false ? true : false);
        }

        private void ShowException(Exception cse)
        {
            string title = string.Format("Exception: {0}", cse.Message);
            MessageBox.Show(title, "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
