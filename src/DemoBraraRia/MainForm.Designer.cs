namespace DemoBraraRia
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBoxPreviewA = new System.Windows.Forms.GroupBox();
            this.pictureBoxPreviewA = new System.Windows.Forms.PictureBox();
            this.groupBoxMethods = new System.Windows.Forms.GroupBox();
            this.checkBoxBankCheck = new System.Windows.Forms.CheckBox();
            this.radioButtonTiff = new System.Windows.Forms.RadioButton();
            this.radioRaw = new System.Windows.Forms.RadioButton();
            this.radioJPeg = new System.Windows.Forms.RadioButton();
            this.groupBrightness = new System.Windows.Forms.GroupBox();
            this.numericBrightness = new System.Windows.Forms.NumericUpDown();
            this.labelBrightness = new System.Windows.Forms.Label();
            this.radioContinuousWait = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioBlueChannel = new System.Windows.Forms.RadioButton();
            this.radioAllColors = new System.Windows.Forms.RadioButton();
            this.radioGreenChannel = new System.Windows.Forms.RadioButton();
            this.radioRedChannel = new System.Windows.Forms.RadioButton();
            this.numericScanLoopTime = new System.Windows.Forms.NumericUpDown();
            this.radioBmp = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.radioScanLoop = new System.Windows.Forms.RadioButton();
            this.radioWaitLargeDoc = new System.Windows.Forms.RadioButton();
            this.radioWaitSmallDoc = new System.Windows.Forms.RadioButton();
            this.radioScanNow = new System.Windows.Forms.RadioButton();
            this.buttonReset = new System.Windows.Forms.Button();
            this.groupBoxImageType = new System.Windows.Forms.GroupBox();
            this.comboBoxImageFormat = new System.Windows.Forms.ComboBox();
            this.labelJPGQuality = new System.Windows.Forms.Label();
            this.numericUpDownJPGQuality = new System.Windows.Forms.NumericUpDown();
            this.groupBoxOtherSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxDetectPaperHeldB = new System.Windows.Forms.CheckBox();
            this.checkBoxHwDeskew = new System.Windows.Forms.CheckBox();
            this.checkBoxSwCrop = new System.Windows.Forms.CheckBox();
            this.buttonStartScan = new System.Windows.Forms.Button();
            this.groupBoxTicketAfterScan = new System.Windows.Forms.GroupBox();
            this.radioKeepHold = new System.Windows.Forms.RadioButton();
            this.radioBackward = new System.Windows.Forms.RadioButton();
            this.radioForward = new System.Windows.Forms.RadioButton();
            this.groupBoxScanSide = new System.Windows.Forms.GroupBox();
            this.radioSideA = new System.Windows.Forms.RadioButton();
            this.radioSideAAndB = new System.Windows.Forms.RadioButton();
            this.radioSideB = new System.Windows.Forms.RadioButton();
            this.groupBoxResolution = new System.Windows.Forms.GroupBox();
            this.radio250Dpi = new System.Windows.Forms.RadioButton();
            this.radio150Dpi = new System.Windows.Forms.RadioButton();
            this.radio100Dpi = new System.Windows.Forms.RadioButton();
            this.radio1200Dpi = new System.Windows.Forms.RadioButton();
            this.radio200Dpi = new System.Windows.Forms.RadioButton();
            this.radio600Dpi = new System.Windows.Forms.RadioButton();
            this.radio300Dpi = new System.Windows.Forms.RadioButton();
            this.groupBoxBitmap = new System.Windows.Forms.GroupBox();
            this.radioButtonBW = new System.Windows.Forms.RadioButton();
            this.radioButtonBMP24 = new System.Windows.Forms.RadioButton();
            this.radioButtonBMP8 = new System.Windows.Forms.RadioButton();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.pictureBoxPaperHeldBack = new System.Windows.Forms.PictureBox();
            this.labelPaperHeldBack = new System.Windows.Forms.Label();
            this.labelPaperJam = new System.Windows.Forms.Label();
            this.pictureBoxJam = new System.Windows.Forms.PictureBox();
            this.buttonStatusLoop = new System.Windows.Forms.Button();
            this.buttonGetStatus = new System.Windows.Forms.Button();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.groupBoxEject = new System.Windows.Forms.GroupBox();
            this.buttonLoadPaper = new System.Windows.Forms.Button();
            this.buttonretract = new System.Windows.Forms.Button();
            this.buttonEject = new System.Windows.Forms.Button();
            this.groupBoxLedBarRGB = new System.Windows.Forms.GroupBox();
            this.numericUpDownRGB_Blue = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRGB_Green = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRGB_Red = new System.Windows.Forms.NumericUpDown();
            this.labelBlue_LedBar = new System.Windows.Forms.Label();
            this.labelGreen_LedBar = new System.Windows.Forms.Label();
            this.labelRed_LedBar = new System.Windows.Forms.Label();
            this.checkBoxResetPreviousLed = new System.Windows.Forms.CheckBox();
            this.checkBoxLedCh4 = new System.Windows.Forms.CheckBox();
            this.buttonApplyLed = new System.Windows.Forms.Button();
            this.radioLedFastFlash = new System.Windows.Forms.RadioButton();
            this.checkBoxLedCh3 = new System.Windows.Forms.CheckBox();
            this.checkBoxLedCh2 = new System.Windows.Forms.CheckBox();
            this.radioLedSlowFlash = new System.Windows.Forms.RadioButton();
            this.checkBoxLedCh1 = new System.Windows.Forms.CheckBox();
            this.radioLedOn = new System.Windows.Forms.RadioButton();
            this.radioLedOff = new System.Windows.Forms.RadioButton();
            this.textBoxModelRelease = new System.Windows.Forms.TextBox();
            this.buttonGetScnrModelRel = new System.Windows.Forms.Button();
            this.textBoxHwRel = new System.Windows.Forms.TextBox();
            this.buttonGetHwRel = new System.Windows.Forms.Button();
            this.textBoxFwRel = new System.Windows.Forms.TextBox();
            this.buttonGetFwRel = new System.Windows.Forms.Button();
            this.groupBoxConnect = new System.Windows.Forms.GroupBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonRefreshDevices = new System.Windows.Forms.Button();
            this.listBoxDevices = new System.Windows.Forms.ListBox();
            this.groupBoxPreviewB = new System.Windows.Forms.GroupBox();
            this.pictureBoxPreviewB = new System.Windows.Forms.PictureBox();
            this.buttonGetMICR = new System.Windows.Forms.Button();
            this.checkBoxGetMagneticData = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCMC7Hex = new System.Windows.Forms.TextBox();
            this.textBoxCMC7String = new System.Windows.Forms.TextBox();
            this.buttonFwUpdate = new System.Windows.Forms.Button();
            this.tabControlExtra = new System.Windows.Forms.TabControl();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.ledBarSettings = new System.Windows.Forms.TabPage();
            this.tabPageMagneticData = new System.Windows.Forms.TabPage();
            this.tabPageCapability = new System.Windows.Forms.TabPage();
            this.buttonGetCapability = new System.Windows.Forms.Button();
            this.textBoxMICRCapab = new System.Windows.Forms.TextBox();
            this.textBoxMotorCapab = new System.Windows.Forms.TextBox();
            this.textBoxCisDownCapab = new System.Windows.Forms.TextBox();
            this.textBoxCisUpCapab = new System.Windows.Forms.TextBox();
            this.textBoxCoverOpenCapab = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPaperHeldBackCapab = new System.Windows.Forms.TextBox();
            this.textBoxDoubleSheet = new System.Windows.Forms.TextBox();
            this.textBoxMaxPaperSize = new System.Windows.Forms.TextBox();
            this.tabPageCropParams = new System.Windows.Forms.TabPage();
            this.comboBoxCropPrecision = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownCropThreshold = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxEnableSetCropParams = new System.Windows.Forms.CheckBox();
            this.groupBoxPreviewA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewA)).BeginInit();
            this.groupBoxMethods.SuspendLayout();
            this.groupBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBrightness)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScanLoopTime)).BeginInit();
            this.groupBoxImageType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJPGQuality)).BeginInit();
            this.groupBoxOtherSettings.SuspendLayout();
            this.groupBoxTicketAfterScan.SuspendLayout();
            this.groupBoxScanSide.SuspendLayout();
            this.groupBoxResolution.SuspendLayout();
            this.groupBoxBitmap.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPaperHeldBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxJam)).BeginInit();
            this.groupBoxEject.SuspendLayout();
            this.groupBoxLedBarRGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_Blue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_Green)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_Red)).BeginInit();
            this.groupBoxConnect.SuspendLayout();
            this.groupBoxPreviewB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewB)).BeginInit();
            this.tabControlExtra.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.ledBarSettings.SuspendLayout();
            this.tabPageMagneticData.SuspendLayout();
            this.tabPageCapability.SuspendLayout();
            this.tabPageCropParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCropThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPreviewA
            // 
            this.groupBoxPreviewA.Controls.Add(this.pictureBoxPreviewA);
            this.groupBoxPreviewA.Location = new System.Drawing.Point(832, 16);
            this.groupBoxPreviewA.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxPreviewA.Name = "groupBoxPreviewA";
            this.groupBoxPreviewA.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxPreviewA.Size = new System.Drawing.Size(441, 558);
            this.groupBoxPreviewA.TabIndex = 1;
            this.groupBoxPreviewA.TabStop = false;
            this.groupBoxPreviewA.Text = "Picture Preview side A";
            // 
            // pictureBoxPreviewA
            // 
            this.pictureBoxPreviewA.Location = new System.Drawing.Point(8, 23);
            this.pictureBoxPreviewA.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxPreviewA.Name = "pictureBoxPreviewA";
            this.pictureBoxPreviewA.Size = new System.Drawing.Size(425, 517);
            this.pictureBoxPreviewA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPreviewA.TabIndex = 0;
            this.pictureBoxPreviewA.TabStop = false;
            // 
            // groupBoxMethods
            // 
            this.groupBoxMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxMethods.Controls.Add(this.checkBoxBankCheck);
            this.groupBoxMethods.Controls.Add(this.radioButtonTiff);
            this.groupBoxMethods.Controls.Add(this.radioRaw);
            this.groupBoxMethods.Controls.Add(this.radioJPeg);
            this.groupBoxMethods.Controls.Add(this.groupBrightness);
            this.groupBoxMethods.Controls.Add(this.radioContinuousWait);
            this.groupBoxMethods.Controls.Add(this.groupBox1);
            this.groupBoxMethods.Controls.Add(this.numericScanLoopTime);
            this.groupBoxMethods.Controls.Add(this.radioBmp);
            this.groupBoxMethods.Controls.Add(this.label1);
            this.groupBoxMethods.Controls.Add(this.radioScanLoop);
            this.groupBoxMethods.Controls.Add(this.radioWaitLargeDoc);
            this.groupBoxMethods.Controls.Add(this.radioWaitSmallDoc);
            this.groupBoxMethods.Controls.Add(this.radioScanNow);
            this.groupBoxMethods.Controls.Add(this.buttonReset);
            this.groupBoxMethods.Controls.Add(this.groupBoxImageType);
            this.groupBoxMethods.Controls.Add(this.groupBoxOtherSettings);
            this.groupBoxMethods.Controls.Add(this.buttonStartScan);
            this.groupBoxMethods.Controls.Add(this.groupBoxTicketAfterScan);
            this.groupBoxMethods.Controls.Add(this.groupBoxScanSide);
            this.groupBoxMethods.Controls.Add(this.groupBoxResolution);
            this.groupBoxMethods.Controls.Add(this.groupBoxBitmap);
            this.groupBoxMethods.Controls.Add(this.groupBoxStatus);
            this.groupBoxMethods.Controls.Add(this.groupBoxEject);
            this.groupBoxMethods.Location = new System.Drawing.Point(16, 190);
            this.groupBoxMethods.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxMethods.Name = "groupBoxMethods";
            this.groupBoxMethods.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxMethods.Size = new System.Drawing.Size(808, 697);
            this.groupBoxMethods.TabIndex = 1;
            this.groupBoxMethods.TabStop = false;
            // 
            // checkBoxBankCheck
            // 
            this.checkBoxBankCheck.AutoSize = true;
            this.checkBoxBankCheck.Location = new System.Drawing.Point(361, 128);
            this.checkBoxBankCheck.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBankCheck.Name = "checkBoxBankCheck";
            this.checkBoxBankCheck.Size = new System.Drawing.Size(155, 21);
            this.checkBoxBankCheck.TabIndex = 20;
            this.checkBoxBankCheck.Text = "Wait for bank check";
            this.checkBoxBankCheck.UseVisualStyleBackColor = true;
            // 
            // radioButtonTiff
            // 
            this.radioButtonTiff.AutoSize = true;
            this.radioButtonTiff.Location = new System.Drawing.Point(260, 656);
            this.radioButtonTiff.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonTiff.Name = "radioButtonTiff";
            this.radioButtonTiff.Size = new System.Drawing.Size(49, 21);
            this.radioButtonTiff.TabIndex = 4;
            this.radioButtonTiff.Text = "Tiff";
            this.radioButtonTiff.UseVisualStyleBackColor = true;
            this.radioButtonTiff.Visible = false;
            // 
            // radioRaw
            // 
            this.radioRaw.AutoSize = true;
            this.radioRaw.Location = new System.Drawing.Point(161, 656);
            this.radioRaw.Margin = new System.Windows.Forms.Padding(4);
            this.radioRaw.Name = "radioRaw";
            this.radioRaw.Size = new System.Drawing.Size(56, 21);
            this.radioRaw.TabIndex = 5;
            this.radioRaw.Text = "Raw";
            this.radioRaw.UseVisualStyleBackColor = true;
            this.radioRaw.Visible = false;
            // 
            // radioJPeg
            // 
            this.radioJPeg.AutoSize = true;
            this.radioJPeg.Location = new System.Drawing.Point(332, 656);
            this.radioJPeg.Margin = new System.Windows.Forms.Padding(4);
            this.radioJPeg.Name = "radioJPeg";
            this.radioJPeg.Size = new System.Drawing.Size(65, 21);
            this.radioJPeg.TabIndex = 1;
            this.radioJPeg.Text = "JPEG";
            this.radioJPeg.UseVisualStyleBackColor = true;
            this.radioJPeg.Visible = false;
            this.radioJPeg.CheckedChanged += new System.EventHandler(this.radioJPeg_CheckedChanged);
            // 
            // groupBrightness
            // 
            this.groupBrightness.Controls.Add(this.numericBrightness);
            this.groupBrightness.Controls.Add(this.labelBrightness);
            this.groupBrightness.Location = new System.Drawing.Point(12, 469);
            this.groupBrightness.Margin = new System.Windows.Forms.Padding(4);
            this.groupBrightness.Name = "groupBrightness";
            this.groupBrightness.Padding = new System.Windows.Forms.Padding(4);
            this.groupBrightness.Size = new System.Drawing.Size(160, 43);
            this.groupBrightness.TabIndex = 4;
            this.groupBrightness.TabStop = false;
            // 
            // numericBrightness
            // 
            this.numericBrightness.Location = new System.Drawing.Point(105, 14);
            this.numericBrightness.Margin = new System.Windows.Forms.Padding(4);
            this.numericBrightness.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericBrightness.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.numericBrightness.Name = "numericBrightness";
            this.numericBrightness.Size = new System.Drawing.Size(49, 22);
            this.numericBrightness.TabIndex = 22;
            // 
            // labelBrightness
            // 
            this.labelBrightness.AutoSize = true;
            this.labelBrightness.Location = new System.Drawing.Point(4, 16);
            this.labelBrightness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(96, 17);
            this.labelBrightness.TabIndex = 21;
            this.labelBrightness.Text = "Brightness +/-";
            // 
            // radioContinuousWait
            // 
            this.radioContinuousWait.AutoSize = true;
            this.radioContinuousWait.Location = new System.Drawing.Point(24, 126);
            this.radioContinuousWait.Margin = new System.Windows.Forms.Padding(4);
            this.radioContinuousWait.Name = "radioContinuousWait";
            this.radioContinuousWait.Size = new System.Drawing.Size(312, 21);
            this.radioContinuousWait.TabIndex = 19;
            this.radioContinuousWait.TabStop = true;
            this.radioContinuousWait.Text = "Continuous waiting document (move forward)";
            this.radioContinuousWait.UseVisualStyleBackColor = true;
            this.radioContinuousWait.Click += new System.EventHandler(this.radioContinuousWait_Click);
            this.radioContinuousWait.Leave += new System.EventHandler(this.radioContinuousWait_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioBlueChannel);
            this.groupBox1.Controls.Add(this.radioAllColors);
            this.groupBox1.Controls.Add(this.radioGreenChannel);
            this.groupBox1.Controls.Add(this.radioRedChannel);
            this.groupBox1.Location = new System.Drawing.Point(185, 384);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(216, 113);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Color channel";
            // 
            // radioBlueChannel
            // 
            this.radioBlueChannel.AutoSize = true;
            this.radioBlueChannel.Location = new System.Drawing.Point(13, 90);
            this.radioBlueChannel.Margin = new System.Windows.Forms.Padding(4);
            this.radioBlueChannel.Name = "radioBlueChannel";
            this.radioBlueChannel.Size = new System.Drawing.Size(111, 21);
            this.radioBlueChannel.TabIndex = 3;
            this.radioBlueChannel.Text = "Blue channel";
            this.radioBlueChannel.UseVisualStyleBackColor = true;
            // 
            // radioAllColors
            // 
            this.radioAllColors.AutoSize = true;
            this.radioAllColors.Checked = true;
            this.radioAllColors.Location = new System.Drawing.Point(13, 20);
            this.radioAllColors.Margin = new System.Windows.Forms.Padding(4);
            this.radioAllColors.Name = "radioAllColors";
            this.radioAllColors.Size = new System.Drawing.Size(86, 21);
            this.radioAllColors.TabIndex = 2;
            this.radioAllColors.TabStop = true;
            this.radioAllColors.Text = "All colors";
            this.radioAllColors.UseVisualStyleBackColor = true;
            // 
            // radioGreenChannel
            // 
            this.radioGreenChannel.AutoSize = true;
            this.radioGreenChannel.Location = new System.Drawing.Point(13, 66);
            this.radioGreenChannel.Margin = new System.Windows.Forms.Padding(4);
            this.radioGreenChannel.Name = "radioGreenChannel";
            this.radioGreenChannel.Size = new System.Drawing.Size(123, 21);
            this.radioGreenChannel.TabIndex = 1;
            this.radioGreenChannel.Text = "Green channel";
            this.radioGreenChannel.UseVisualStyleBackColor = true;
            // 
            // radioRedChannel
            // 
            this.radioRedChannel.AutoSize = true;
            this.radioRedChannel.Location = new System.Drawing.Point(13, 43);
            this.radioRedChannel.Margin = new System.Windows.Forms.Padding(4);
            this.radioRedChannel.Name = "radioRedChannel";
            this.radioRedChannel.Size = new System.Drawing.Size(109, 21);
            this.radioRedChannel.TabIndex = 0;
            this.radioRedChannel.Text = "Red channel";
            this.radioRedChannel.UseVisualStyleBackColor = true;
            // 
            // numericScanLoopTime
            // 
            this.numericScanLoopTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericScanLoopTime.Location = new System.Drawing.Point(169, 98);
            this.numericScanLoopTime.Margin = new System.Windows.Forms.Padding(4);
            this.numericScanLoopTime.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericScanLoopTime.Name = "numericScanLoopTime";
            this.numericScanLoopTime.Size = new System.Drawing.Size(55, 26);
            this.numericScanLoopTime.TabIndex = 18;
            this.numericScanLoopTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // radioBmp
            // 
            this.radioBmp.AutoSize = true;
            this.radioBmp.Checked = true;
            this.radioBmp.Location = new System.Drawing.Point(67, 656);
            this.radioBmp.Margin = new System.Windows.Forms.Padding(4);
            this.radioBmp.Name = "radioBmp";
            this.radioBmp.Size = new System.Drawing.Size(72, 21);
            this.radioBmp.TabIndex = 0;
            this.radioBmp.TabStop = true;
            this.radioBmp.Text = "Bitmap";
            this.radioBmp.UseVisualStyleBackColor = true;
            this.radioBmp.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(232, 105);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 17);
            this.label1.TabIndex = 17;
            this.label1.Text = "sec";
            // 
            // radioScanLoop
            // 
            this.radioScanLoop.AutoSize = true;
            this.radioScanLoop.Location = new System.Drawing.Point(24, 100);
            this.radioScanLoop.Margin = new System.Windows.Forms.Padding(4);
            this.radioScanLoop.Name = "radioScanLoop";
            this.radioScanLoop.Size = new System.Drawing.Size(131, 21);
            this.radioScanLoop.TabIndex = 15;
            this.radioScanLoop.Text = "Scan loop every";
            this.radioScanLoop.UseVisualStyleBackColor = true;
            this.radioScanLoop.Click += new System.EventHandler(this.radioScanLoop_Click);
            this.radioScanLoop.Leave += new System.EventHandler(this.radioScanLoop_Leave);
            // 
            // radioWaitLargeDoc
            // 
            this.radioWaitLargeDoc.AutoSize = true;
            this.radioWaitLargeDoc.Location = new System.Drawing.Point(24, 74);
            this.radioWaitLargeDoc.Margin = new System.Windows.Forms.Padding(4);
            this.radioWaitLargeDoc.Name = "radioWaitLargeDoc";
            this.radioWaitLargeDoc.Size = new System.Drawing.Size(193, 21);
            this.radioWaitLargeDoc.TabIndex = 14;
            this.radioWaitLargeDoc.Text = "Waiting LARGE document";
            this.radioWaitLargeDoc.UseVisualStyleBackColor = true;
            this.radioWaitLargeDoc.Click += new System.EventHandler(this.radioWaitLargeDoc_Click);
            this.radioWaitLargeDoc.Leave += new System.EventHandler(this.radioWaitLargeDoc_Leave);
            // 
            // radioWaitSmallDoc
            // 
            this.radioWaitSmallDoc.AutoSize = true;
            this.radioWaitSmallDoc.Location = new System.Drawing.Point(24, 48);
            this.radioWaitSmallDoc.Margin = new System.Windows.Forms.Padding(4);
            this.radioWaitSmallDoc.Name = "radioWaitSmallDoc";
            this.radioWaitSmallDoc.Size = new System.Drawing.Size(191, 21);
            this.radioWaitSmallDoc.TabIndex = 13;
            this.radioWaitSmallDoc.Text = "Waiting SMALL document";
            this.radioWaitSmallDoc.UseVisualStyleBackColor = true;
            this.radioWaitSmallDoc.Click += new System.EventHandler(this.radioWaitSmallDoc_Click);
            this.radioWaitSmallDoc.Leave += new System.EventHandler(this.radioWaitSmallDoc_Leave);
            // 
            // radioScanNow
            // 
            this.radioScanNow.AutoSize = true;
            this.radioScanNow.Checked = true;
            this.radioScanNow.Location = new System.Drawing.Point(24, 22);
            this.radioScanNow.Margin = new System.Windows.Forms.Padding(4);
            this.radioScanNow.Name = "radioScanNow";
            this.radioScanNow.Size = new System.Drawing.Size(90, 21);
            this.radioScanNow.TabIndex = 12;
            this.radioScanNow.TabStop = true;
            this.radioScanNow.Text = "Scan now";
            this.radioScanNow.UseVisualStyleBackColor = true;
            this.radioScanNow.Click += new System.EventHandler(this.radioScanNow_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(623, 59);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(123, 42);
            this.buttonReset.TabIndex = 3;
            this.buttonReset.Text = "Reset scanner";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // groupBoxImageType
            // 
            this.groupBoxImageType.Controls.Add(this.comboBoxImageFormat);
            this.groupBoxImageType.Controls.Add(this.labelJPGQuality);
            this.groupBoxImageType.Controls.Add(this.numericUpDownJPGQuality);
            this.groupBoxImageType.Location = new System.Drawing.Point(13, 266);
            this.groupBoxImageType.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxImageType.Name = "groupBoxImageType";
            this.groupBoxImageType.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxImageType.Size = new System.Drawing.Size(159, 110);
            this.groupBoxImageType.TabIndex = 2;
            this.groupBoxImageType.TabStop = false;
            this.groupBoxImageType.Text = "Image type";
            // 
            // comboBoxImageFormat
            // 
            this.comboBoxImageFormat.DisplayMember = "0";
            this.comboBoxImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageFormat.FormattingEnabled = true;
            this.comboBoxImageFormat.Location = new System.Drawing.Point(4, 34);
            this.comboBoxImageFormat.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxImageFormat.Name = "comboBoxImageFormat";
            this.comboBoxImageFormat.Size = new System.Drawing.Size(149, 24);
            this.comboBoxImageFormat.TabIndex = 21;
            this.comboBoxImageFormat.SelectionChangeCommitted += new System.EventHandler(this.comboBoxImageFormat_SelectionChangeCommitted);
            // 
            // labelJPGQuality
            // 
            this.labelJPGQuality.AutoSize = true;
            this.labelJPGQuality.Location = new System.Drawing.Point(9, 84);
            this.labelJPGQuality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelJPGQuality.Name = "labelJPGQuality";
            this.labelJPGQuality.Size = new System.Drawing.Size(84, 17);
            this.labelJPGQuality.TabIndex = 3;
            this.labelJPGQuality.Text = "JPG quality:";
            // 
            // numericUpDownJPGQuality
            // 
            this.numericUpDownJPGQuality.Location = new System.Drawing.Point(95, 80);
            this.numericUpDownJPGQuality.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownJPGQuality.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownJPGQuality.Name = "numericUpDownJPGQuality";
            this.numericUpDownJPGQuality.Size = new System.Drawing.Size(57, 22);
            this.numericUpDownJPGQuality.TabIndex = 3;
            this.numericUpDownJPGQuality.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // groupBoxOtherSettings
            // 
            this.groupBoxOtherSettings.Controls.Add(this.checkBoxDetectPaperHeldB);
            this.groupBoxOtherSettings.Controls.Add(this.checkBoxHwDeskew);
            this.groupBoxOtherSettings.Controls.Add(this.checkBoxSwCrop);
            this.groupBoxOtherSettings.Location = new System.Drawing.Point(185, 502);
            this.groupBoxOtherSettings.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxOtherSettings.Name = "groupBoxOtherSettings";
            this.groupBoxOtherSettings.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxOtherSettings.Size = new System.Drawing.Size(213, 140);
            this.groupBoxOtherSettings.TabIndex = 7;
            this.groupBoxOtherSettings.TabStop = false;
            this.groupBoxOtherSettings.Text = "Other settings";
            // 
            // checkBoxDetectPaperHeldB
            // 
            this.checkBoxDetectPaperHeldB.Checked = true;
            this.checkBoxDetectPaperHeldB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDetectPaperHeldB.Location = new System.Drawing.Point(7, 80);
            this.checkBoxDetectPaperHeldB.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxDetectPaperHeldB.Name = "checkBoxDetectPaperHeldB";
            this.checkBoxDetectPaperHeldB.Size = new System.Drawing.Size(201, 38);
            this.checkBoxDetectPaperHeldB.TabIndex = 2;
            this.checkBoxDetectPaperHeldB.Text = "Paper held back detection (advised)";
            this.checkBoxDetectPaperHeldB.UseVisualStyleBackColor = true;
            // 
            // checkBoxHwDeskew
            // 
            this.checkBoxHwDeskew.Checked = true;
            this.checkBoxHwDeskew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHwDeskew.Location = new System.Drawing.Point(7, 43);
            this.checkBoxHwDeskew.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxHwDeskew.Name = "checkBoxHwDeskew";
            this.checkBoxHwDeskew.Size = new System.Drawing.Size(199, 37);
            this.checkBoxHwDeskew.TabIndex = 1;
            this.checkBoxHwDeskew.Text = "Hardware deskewing (advised)";
            this.checkBoxHwDeskew.UseVisualStyleBackColor = true;
            // 
            // checkBoxSwCrop
            // 
            this.checkBoxSwCrop.Checked = true;
            this.checkBoxSwCrop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSwCrop.Location = new System.Drawing.Point(7, 16);
            this.checkBoxSwCrop.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSwCrop.Name = "checkBoxSwCrop";
            this.checkBoxSwCrop.Size = new System.Drawing.Size(199, 28);
            this.checkBoxSwCrop.TabIndex = 0;
            this.checkBoxSwCrop.Text = "Image crop";
            this.checkBoxSwCrop.UseVisualStyleBackColor = true;
            // 
            // buttonStartScan
            // 
            this.buttonStartScan.Location = new System.Drawing.Point(304, 59);
            this.buttonStartScan.Margin = new System.Windows.Forms.Padding(4);
            this.buttonStartScan.Name = "buttonStartScan";
            this.buttonStartScan.Size = new System.Drawing.Size(225, 42);
            this.buttonStartScan.TabIndex = 0;
            this.buttonStartScan.Text = "START SCAN";
            this.buttonStartScan.UseVisualStyleBackColor = true;
            this.buttonStartScan.Click += new System.EventHandler(this.buttonStartScan_Click);
            // 
            // groupBoxTicketAfterScan
            // 
            this.groupBoxTicketAfterScan.Controls.Add(this.radioKeepHold);
            this.groupBoxTicketAfterScan.Controls.Add(this.radioBackward);
            this.groupBoxTicketAfterScan.Controls.Add(this.radioForward);
            this.groupBoxTicketAfterScan.Location = new System.Drawing.Point(13, 161);
            this.groupBoxTicketAfterScan.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxTicketAfterScan.Name = "groupBoxTicketAfterScan";
            this.groupBoxTicketAfterScan.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxTicketAfterScan.Size = new System.Drawing.Size(159, 103);
            this.groupBoxTicketAfterScan.TabIndex = 1;
            this.groupBoxTicketAfterScan.TabStop = false;
            this.groupBoxTicketAfterScan.Text = "Ticket after scan";
            // 
            // radioKeepHold
            // 
            this.radioKeepHold.AutoSize = true;
            this.radioKeepHold.Location = new System.Drawing.Point(9, 73);
            this.radioKeepHold.Margin = new System.Windows.Forms.Padding(4);
            this.radioKeepHold.Name = "radioKeepHold";
            this.radioKeepHold.Size = new System.Drawing.Size(93, 21);
            this.radioKeepHold.TabIndex = 2;
            this.radioKeepHold.Text = "Keep hold";
            this.radioKeepHold.UseVisualStyleBackColor = true;
            // 
            // radioBackward
            // 
            this.radioBackward.AutoSize = true;
            this.radioBackward.Checked = true;
            this.radioBackward.Location = new System.Drawing.Point(9, 23);
            this.radioBackward.Margin = new System.Windows.Forms.Padding(4);
            this.radioBackward.Name = "radioBackward";
            this.radioBackward.Size = new System.Drawing.Size(97, 21);
            this.radioBackward.TabIndex = 0;
            this.radioBackward.TabStop = true;
            this.radioBackward.Text = "Move back";
            this.radioBackward.UseVisualStyleBackColor = true;
            // 
            // radioForward
            // 
            this.radioForward.AutoSize = true;
            this.radioForward.Location = new System.Drawing.Point(9, 48);
            this.radioForward.Margin = new System.Windows.Forms.Padding(4);
            this.radioForward.Name = "radioForward";
            this.radioForward.Size = new System.Drawing.Size(114, 21);
            this.radioForward.TabIndex = 1;
            this.radioForward.Text = "Move forward";
            this.radioForward.UseVisualStyleBackColor = true;
            // 
            // groupBoxScanSide
            // 
            this.groupBoxScanSide.Controls.Add(this.radioSideA);
            this.groupBoxScanSide.Controls.Add(this.radioSideAAndB);
            this.groupBoxScanSide.Controls.Add(this.radioSideB);
            this.groupBoxScanSide.Location = new System.Drawing.Point(185, 161);
            this.groupBoxScanSide.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxScanSide.Name = "groupBoxScanSide";
            this.groupBoxScanSide.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxScanSide.Size = new System.Drawing.Size(213, 103);
            this.groupBoxScanSide.TabIndex = 5;
            this.groupBoxScanSide.TabStop = false;
            this.groupBoxScanSide.Text = "Scan Side";
            // 
            // radioSideA
            // 
            this.radioSideA.AutoSize = true;
            this.radioSideA.Location = new System.Drawing.Point(7, 23);
            this.radioSideA.Margin = new System.Windows.Forms.Padding(4);
            this.radioSideA.Name = "radioSideA";
            this.radioSideA.Size = new System.Drawing.Size(121, 21);
            this.radioSideA.TabIndex = 0;
            this.radioSideA.TabStop = true;
            this.radioSideA.Text = "Only front side";
            this.radioSideA.UseVisualStyleBackColor = true;
            // 
            // radioSideAAndB
            // 
            this.radioSideAAndB.AutoSize = true;
            this.radioSideAAndB.Checked = true;
            this.radioSideAAndB.Location = new System.Drawing.Point(7, 70);
            this.radioSideAAndB.Margin = new System.Windows.Forms.Padding(4);
            this.radioSideAAndB.Name = "radioSideAAndB";
            this.radioSideAAndB.Size = new System.Drawing.Size(154, 21);
            this.radioSideAAndB.TabIndex = 1;
            this.radioSideAAndB.TabStop = true;
            this.radioSideAAndB.Text = "Front and back side";
            this.radioSideAAndB.UseVisualStyleBackColor = true;
            // 
            // radioSideB
            // 
            this.radioSideB.AutoSize = true;
            this.radioSideB.Location = new System.Drawing.Point(7, 47);
            this.radioSideB.Margin = new System.Windows.Forms.Padding(4);
            this.radioSideB.Name = "radioSideB";
            this.radioSideB.Size = new System.Drawing.Size(122, 21);
            this.radioSideB.TabIndex = 2;
            this.radioSideB.TabStop = true;
            this.radioSideB.Text = "Only back side";
            this.radioSideB.UseVisualStyleBackColor = true;
            // 
            // groupBoxResolution
            // 
            this.groupBoxResolution.Controls.Add(this.radio250Dpi);
            this.groupBoxResolution.Controls.Add(this.radio150Dpi);
            this.groupBoxResolution.Controls.Add(this.radio100Dpi);
            this.groupBoxResolution.Controls.Add(this.radio1200Dpi);
            this.groupBoxResolution.Controls.Add(this.radio200Dpi);
            this.groupBoxResolution.Controls.Add(this.radio600Dpi);
            this.groupBoxResolution.Controls.Add(this.radio300Dpi);
            this.groupBoxResolution.Location = new System.Drawing.Point(185, 268);
            this.groupBoxResolution.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxResolution.Name = "groupBoxResolution";
            this.groupBoxResolution.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxResolution.Size = new System.Drawing.Size(216, 108);
            this.groupBoxResolution.TabIndex = 6;
            this.groupBoxResolution.TabStop = false;
            this.groupBoxResolution.Text = "Resolution";
            // 
            // radio250Dpi
            // 
            this.radio250Dpi.AutoSize = true;
            this.radio250Dpi.Location = new System.Drawing.Point(119, 70);
            this.radio250Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio250Dpi.Name = "radio250Dpi";
            this.radio250Dpi.Size = new System.Drawing.Size(76, 21);
            this.radio250Dpi.TabIndex = 6;
            this.radio250Dpi.Text = "250 dpi";
            this.radio250Dpi.UseVisualStyleBackColor = true;
            // 
            // radio150Dpi
            // 
            this.radio150Dpi.AutoSize = true;
            this.radio150Dpi.Location = new System.Drawing.Point(119, 44);
            this.radio150Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio150Dpi.Name = "radio150Dpi";
            this.radio150Dpi.Size = new System.Drawing.Size(76, 21);
            this.radio150Dpi.TabIndex = 5;
            this.radio150Dpi.Text = "150 dpi";
            this.radio150Dpi.UseVisualStyleBackColor = true;
            // 
            // radio100Dpi
            // 
            this.radio100Dpi.AutoSize = true;
            this.radio100Dpi.Location = new System.Drawing.Point(119, 18);
            this.radio100Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio100Dpi.Name = "radio100Dpi";
            this.radio100Dpi.Size = new System.Drawing.Size(76, 21);
            this.radio100Dpi.TabIndex = 4;
            this.radio100Dpi.Text = "100 dpi";
            this.radio100Dpi.UseVisualStyleBackColor = true;
            // 
            // radio1200Dpi
            // 
            this.radio1200Dpi.AutoSize = true;
            this.radio1200Dpi.Location = new System.Drawing.Point(119, 85);
            this.radio1200Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio1200Dpi.Name = "radio1200Dpi";
            this.radio1200Dpi.Size = new System.Drawing.Size(84, 21);
            this.radio1200Dpi.TabIndex = 3;
            this.radio1200Dpi.Text = "1200 dpi";
            this.radio1200Dpi.UseVisualStyleBackColor = true;
            this.radio1200Dpi.Visible = false;
            // 
            // radio200Dpi
            // 
            this.radio200Dpi.AutoSize = true;
            this.radio200Dpi.Location = new System.Drawing.Point(12, 18);
            this.radio200Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio200Dpi.Name = "radio200Dpi";
            this.radio200Dpi.Size = new System.Drawing.Size(76, 21);
            this.radio200Dpi.TabIndex = 2;
            this.radio200Dpi.Text = "200 dpi";
            this.radio200Dpi.UseVisualStyleBackColor = true;
            // 
            // radio600Dpi
            // 
            this.radio600Dpi.AutoSize = true;
            this.radio600Dpi.Location = new System.Drawing.Point(12, 70);
            this.radio600Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio600Dpi.Name = "radio600Dpi";
            this.radio600Dpi.Size = new System.Drawing.Size(76, 21);
            this.radio600Dpi.TabIndex = 1;
            this.radio600Dpi.Text = "600 dpi";
            this.radio600Dpi.UseVisualStyleBackColor = true;
            // 
            // radio300Dpi
            // 
            this.radio300Dpi.AutoSize = true;
            this.radio300Dpi.Checked = true;
            this.radio300Dpi.Location = new System.Drawing.Point(12, 44);
            this.radio300Dpi.Margin = new System.Windows.Forms.Padding(4);
            this.radio300Dpi.Name = "radio300Dpi";
            this.radio300Dpi.Size = new System.Drawing.Size(76, 21);
            this.radio300Dpi.TabIndex = 0;
            this.radio300Dpi.TabStop = true;
            this.radio300Dpi.Text = "300 dpi";
            this.radio300Dpi.UseVisualStyleBackColor = true;
            // 
            // groupBoxBitmap
            // 
            this.groupBoxBitmap.Controls.Add(this.radioButtonBW);
            this.groupBoxBitmap.Controls.Add(this.radioButtonBMP24);
            this.groupBoxBitmap.Controls.Add(this.radioButtonBMP8);
            this.groupBoxBitmap.Location = new System.Drawing.Point(13, 375);
            this.groupBoxBitmap.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxBitmap.Name = "groupBoxBitmap";
            this.groupBoxBitmap.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxBitmap.Size = new System.Drawing.Size(159, 95);
            this.groupBoxBitmap.TabIndex = 3;
            this.groupBoxBitmap.TabStop = false;
            this.groupBoxBitmap.Text = "Image";
            // 
            // radioButtonBW
            // 
            this.radioButtonBW.AutoSize = true;
            this.radioButtonBW.Location = new System.Drawing.Point(9, 65);
            this.radioButtonBW.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonBW.Name = "radioButtonBW";
            this.radioButtonBW.Size = new System.Drawing.Size(127, 21);
            this.radioButtonBW.TabIndex = 2;
            this.radioButtonBW.Text = "Black and white";
            this.radioButtonBW.UseVisualStyleBackColor = true;
            this.radioButtonBW.CheckedChanged += new System.EventHandler(this.radioButtonBW_CheckedChanged);
            // 
            // radioButtonBMP24
            // 
            this.radioButtonBMP24.AutoSize = true;
            this.radioButtonBMP24.Location = new System.Drawing.Point(9, 18);
            this.radioButtonBMP24.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonBMP24.Name = "radioButtonBMP24";
            this.radioButtonBMP24.Size = new System.Drawing.Size(117, 21);
            this.radioButtonBMP24.TabIndex = 1;
            this.radioButtonBMP24.Text = "Color - 24 bits";
            this.radioButtonBMP24.UseVisualStyleBackColor = true;
            this.radioButtonBMP24.CheckedChanged += new System.EventHandler(this.radioButtonBMP24_CheckedChanged);
            // 
            // radioButtonBMP8
            // 
            this.radioButtonBMP8.AutoSize = true;
            this.radioButtonBMP8.Checked = true;
            this.radioButtonBMP8.Location = new System.Drawing.Point(9, 42);
            this.radioButtonBMP8.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonBMP8.Name = "radioButtonBMP8";
            this.radioButtonBMP8.Size = new System.Drawing.Size(140, 21);
            this.radioButtonBMP8.TabIndex = 0;
            this.radioButtonBMP8.TabStop = true;
            this.radioButtonBMP8.Text = "Greyscale - 8 bits";
            this.radioButtonBMP8.UseVisualStyleBackColor = true;
            this.radioButtonBMP8.CheckedChanged += new System.EventHandler(this.radioButtonBMP8_CheckedChanged);
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStatus.Controls.Add(this.pictureBoxPaperHeldBack);
            this.groupBoxStatus.Controls.Add(this.labelPaperHeldBack);
            this.groupBoxStatus.Controls.Add(this.labelPaperJam);
            this.groupBoxStatus.Controls.Add(this.pictureBoxJam);
            this.groupBoxStatus.Controls.Add(this.buttonStatusLoop);
            this.groupBoxStatus.Controls.Add(this.buttonGetStatus);
            this.groupBoxStatus.Controls.Add(this.listBoxStatus);
            this.groupBoxStatus.Location = new System.Drawing.Point(401, 161);
            this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxStatus.Size = new System.Drawing.Size(399, 528);
            this.groupBoxStatus.TabIndex = 9;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // pictureBoxPaperHeldBack
            // 
            this.pictureBoxPaperHeldBack.Image = global::DemoBraraRia.Properties.Resources.sts_0;
            this.pictureBoxPaperHeldBack.InitialImage = global::DemoBraraRia.Properties.Resources.sts_1status;
            this.pictureBoxPaperHeldBack.Location = new System.Drawing.Point(221, 60);
            this.pictureBoxPaperHeldBack.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxPaperHeldBack.Name = "pictureBoxPaperHeldBack";
            this.pictureBoxPaperHeldBack.Size = new System.Drawing.Size(29, 28);
            this.pictureBoxPaperHeldBack.TabIndex = 7;
            this.pictureBoxPaperHeldBack.TabStop = false;
            // 
            // labelPaperHeldBack
            // 
            this.labelPaperHeldBack.AutoSize = true;
            this.labelPaperHeldBack.Location = new System.Drawing.Point(256, 68);
            this.labelPaperHeldBack.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPaperHeldBack.Name = "labelPaperHeldBack";
            this.labelPaperHeldBack.Size = new System.Drawing.Size(111, 17);
            this.labelPaperHeldBack.TabIndex = 0;
            this.labelPaperHeldBack.Text = "Paper held back";
            // 
            // labelPaperJam
            // 
            this.labelPaperJam.AutoSize = true;
            this.labelPaperJam.Location = new System.Drawing.Point(256, 31);
            this.labelPaperJam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPaperJam.Name = "labelPaperJam";
            this.labelPaperJam.Size = new System.Drawing.Size(72, 17);
            this.labelPaperJam.TabIndex = 0;
            this.labelPaperJam.Text = "Paper jam";
            // 
            // pictureBoxJam
            // 
            this.pictureBoxJam.Image = global::DemoBraraRia.Properties.Resources.sts_0;
            this.pictureBoxJam.InitialImage = global::DemoBraraRia.Properties.Resources.sts_1status;
            this.pictureBoxJam.Location = new System.Drawing.Point(221, 23);
            this.pictureBoxJam.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxJam.Name = "pictureBoxJam";
            this.pictureBoxJam.Size = new System.Drawing.Size(29, 28);
            this.pictureBoxJam.TabIndex = 3;
            this.pictureBoxJam.TabStop = false;
            // 
            // buttonStatusLoop
            // 
            this.buttonStatusLoop.Location = new System.Drawing.Point(8, 60);
            this.buttonStatusLoop.Margin = new System.Windows.Forms.Padding(4);
            this.buttonStatusLoop.Name = "buttonStatusLoop";
            this.buttonStatusLoop.Size = new System.Drawing.Size(180, 28);
            this.buttonStatusLoop.TabIndex = 1;
            this.buttonStatusLoop.Text = "Start status loop";
            this.buttonStatusLoop.UseVisualStyleBackColor = true;
            this.buttonStatusLoop.Click += new System.EventHandler(this.buttonStatusLoop_Click);
            // 
            // buttonGetStatus
            // 
            this.buttonGetStatus.Location = new System.Drawing.Point(8, 25);
            this.buttonGetStatus.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetStatus.Name = "buttonGetStatus";
            this.buttonGetStatus.Size = new System.Drawing.Size(180, 28);
            this.buttonGetStatus.TabIndex = 0;
            this.buttonGetStatus.Text = "Get Status";
            this.buttonGetStatus.UseVisualStyleBackColor = true;
            this.buttonGetStatus.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxStatus.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxStatus.FormattingEnabled = true;
            this.listBoxStatus.HorizontalScrollbar = true;
            this.listBoxStatus.ItemHeight = 16;
            this.listBoxStatus.Location = new System.Drawing.Point(8, 108);
            this.listBoxStatus.Margin = new System.Windows.Forms.Padding(4);
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Size = new System.Drawing.Size(381, 388);
            this.listBoxStatus.TabIndex = 2;
            // 
            // groupBoxEject
            // 
            this.groupBoxEject.Controls.Add(this.buttonLoadPaper);
            this.groupBoxEject.Controls.Add(this.buttonretract);
            this.groupBoxEject.Controls.Add(this.buttonEject);
            this.groupBoxEject.Location = new System.Drawing.Point(13, 518);
            this.groupBoxEject.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxEject.Name = "groupBoxEject";
            this.groupBoxEject.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxEject.Size = new System.Drawing.Size(159, 124);
            this.groupBoxEject.TabIndex = 4;
            this.groupBoxEject.TabStop = false;
            this.groupBoxEject.Text = "Move paper sheet";
            // 
            // buttonLoadPaper
            // 
            this.buttonLoadPaper.Location = new System.Drawing.Point(9, 22);
            this.buttonLoadPaper.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLoadPaper.Name = "buttonLoadPaper";
            this.buttonLoadPaper.Size = new System.Drawing.Size(136, 28);
            this.buttonLoadPaper.TabIndex = 0;
            this.buttonLoadPaper.Text = "Load paper";
            this.buttonLoadPaper.UseVisualStyleBackColor = true;
            this.buttonLoadPaper.Click += new System.EventHandler(this.buttonLoadPaper_Click);
            // 
            // buttonretract
            // 
            this.buttonretract.Location = new System.Drawing.Point(9, 91);
            this.buttonretract.Margin = new System.Windows.Forms.Padding(4);
            this.buttonretract.Name = "buttonretract";
            this.buttonretract.Size = new System.Drawing.Size(136, 28);
            this.buttonretract.TabIndex = 2;
            this.buttonretract.Text = "Retract";
            this.buttonretract.UseVisualStyleBackColor = true;
            this.buttonretract.Click += new System.EventHandler(this.buttonretract_Click);
            // 
            // buttonEject
            // 
            this.buttonEject.Location = new System.Drawing.Point(9, 57);
            this.buttonEject.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEject.Name = "buttonEject";
            this.buttonEject.Size = new System.Drawing.Size(136, 28);
            this.buttonEject.TabIndex = 1;
            this.buttonEject.Text = "Eject";
            this.buttonEject.UseVisualStyleBackColor = true;
            this.buttonEject.Click += new System.EventHandler(this.buttonEject_Click);
            // 
            // groupBoxLedBarRGB
            // 
            this.groupBoxLedBarRGB.Controls.Add(this.numericUpDownRGB_Blue);
            this.groupBoxLedBarRGB.Controls.Add(this.numericUpDownRGB_Green);
            this.groupBoxLedBarRGB.Controls.Add(this.numericUpDownRGB_Red);
            this.groupBoxLedBarRGB.Controls.Add(this.labelBlue_LedBar);
            this.groupBoxLedBarRGB.Controls.Add(this.labelGreen_LedBar);
            this.groupBoxLedBarRGB.Controls.Add(this.labelRed_LedBar);
            this.groupBoxLedBarRGB.Location = new System.Drawing.Point(233, 17);
            this.groupBoxLedBarRGB.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxLedBarRGB.Name = "groupBoxLedBarRGB";
            this.groupBoxLedBarRGB.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxLedBarRGB.Size = new System.Drawing.Size(157, 103);
            this.groupBoxLedBarRGB.TabIndex = 15;
            this.groupBoxLedBarRGB.TabStop = false;
            this.groupBoxLedBarRGB.Text = "RGB";
            // 
            // numericUpDownRGB_Blue
            // 
            this.numericUpDownRGB_Blue.Location = new System.Drawing.Point(79, 70);
            this.numericUpDownRGB_Blue.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownRGB_Blue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownRGB_Blue.Name = "numericUpDownRGB_Blue";
            this.numericUpDownRGB_Blue.Size = new System.Drawing.Size(57, 22);
            this.numericUpDownRGB_Blue.TabIndex = 23;
            this.numericUpDownRGB_Blue.ValueChanged += new System.EventHandler(this.numericUpDownRGB_Blue_ValueChanged);
            this.numericUpDownRGB_Blue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownRGB_Blue_KeyDown);
            this.numericUpDownRGB_Blue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDownRGB_Blue_MouseDown);
            // 
            // numericUpDownRGB_Green
            // 
            this.numericUpDownRGB_Green.Location = new System.Drawing.Point(79, 44);
            this.numericUpDownRGB_Green.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownRGB_Green.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownRGB_Green.Name = "numericUpDownRGB_Green";
            this.numericUpDownRGB_Green.Size = new System.Drawing.Size(57, 22);
            this.numericUpDownRGB_Green.TabIndex = 22;
            this.numericUpDownRGB_Green.ValueChanged += new System.EventHandler(this.numericUpDownRGB_Green_ValueChanged);
            this.numericUpDownRGB_Green.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownRGB_Green_KeyDown);
            this.numericUpDownRGB_Green.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDownRGB_Green_MouseDown);
            // 
            // numericUpDownRGB_Red
            // 
            this.numericUpDownRGB_Red.Location = new System.Drawing.Point(79, 18);
            this.numericUpDownRGB_Red.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownRGB_Red.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownRGB_Red.Name = "numericUpDownRGB_Red";
            this.numericUpDownRGB_Red.Size = new System.Drawing.Size(57, 22);
            this.numericUpDownRGB_Red.TabIndex = 21;
            this.numericUpDownRGB_Red.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownRGB_Red.ValueChanged += new System.EventHandler(this.numericUpDownRGB_Red_ValueChanged);
            this.numericUpDownRGB_Red.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownRGB_Red_KeyDown);
            this.numericUpDownRGB_Red.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDownRGB_Red_MouseDown);
            // 
            // labelBlue_LedBar
            // 
            this.labelBlue_LedBar.AutoSize = true;
            this.labelBlue_LedBar.Location = new System.Drawing.Point(15, 75);
            this.labelBlue_LedBar.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBlue_LedBar.Name = "labelBlue_LedBar";
            this.labelBlue_LedBar.Size = new System.Drawing.Size(40, 17);
            this.labelBlue_LedBar.TabIndex = 17;
            this.labelBlue_LedBar.Text = "Blue:";
            // 
            // labelGreen_LedBar
            // 
            this.labelGreen_LedBar.AutoSize = true;
            this.labelGreen_LedBar.Location = new System.Drawing.Point(15, 49);
            this.labelGreen_LedBar.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGreen_LedBar.Name = "labelGreen_LedBar";
            this.labelGreen_LedBar.Size = new System.Drawing.Size(52, 17);
            this.labelGreen_LedBar.TabIndex = 16;
            this.labelGreen_LedBar.Text = "Green:";
            // 
            // labelRed_LedBar
            // 
            this.labelRed_LedBar.AutoSize = true;
            this.labelRed_LedBar.Location = new System.Drawing.Point(15, 25);
            this.labelRed_LedBar.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRed_LedBar.Name = "labelRed_LedBar";
            this.labelRed_LedBar.Size = new System.Drawing.Size(38, 17);
            this.labelRed_LedBar.TabIndex = 15;
            this.labelRed_LedBar.Text = "Red:";
            // 
            // checkBoxResetPreviousLed
            // 
            this.checkBoxResetPreviousLed.Checked = true;
            this.checkBoxResetPreviousLed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxResetPreviousLed.Location = new System.Drawing.Point(417, 17);
            this.checkBoxResetPreviousLed.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxResetPreviousLed.Name = "checkBoxResetPreviousLed";
            this.checkBoxResetPreviousLed.Size = new System.Drawing.Size(125, 71);
            this.checkBoxResetPreviousLed.TabIndex = 9;
            this.checkBoxResetPreviousLed.Text = "Reset previous configuration";
            this.checkBoxResetPreviousLed.UseVisualStyleBackColor = true;
            this.checkBoxResetPreviousLed.CheckedChanged += new System.EventHandler(this.checkBoxResetPreviousLed_CheckedChanged);
            // 
            // checkBoxLedCh4
            // 
            this.checkBoxLedCh4.AutoSize = true;
            this.checkBoxLedCh4.Location = new System.Drawing.Point(127, 95);
            this.checkBoxLedCh4.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxLedCh4.Name = "checkBoxLedCh4";
            this.checkBoxLedCh4.Size = new System.Drawing.Size(94, 21);
            this.checkBoxLedCh4.TabIndex = 8;
            this.checkBoxLedCh4.Text = "Channel 4";
            this.checkBoxLedCh4.UseVisualStyleBackColor = true;
            this.checkBoxLedCh4.CheckedChanged += new System.EventHandler(this.checkBoxLedCh4_CheckedChanged);
            // 
            // buttonApplyLed
            // 
            this.buttonApplyLed.Location = new System.Drawing.Point(417, 96);
            this.buttonApplyLed.Margin = new System.Windows.Forms.Padding(4);
            this.buttonApplyLed.Name = "buttonApplyLed";
            this.buttonApplyLed.Size = new System.Drawing.Size(100, 28);
            this.buttonApplyLed.TabIndex = 7;
            this.buttonApplyLed.Text = "Apply";
            this.buttonApplyLed.UseVisualStyleBackColor = true;
            this.buttonApplyLed.Click += new System.EventHandler(this.buttonApplyLed_Click);
            // 
            // radioLedFastFlash
            // 
            this.radioLedFastFlash.AutoSize = true;
            this.radioLedFastFlash.Location = new System.Drawing.Point(4, 91);
            this.radioLedFastFlash.Margin = new System.Windows.Forms.Padding(4);
            this.radioLedFastFlash.Name = "radioLedFastFlash";
            this.radioLedFastFlash.Size = new System.Drawing.Size(90, 21);
            this.radioLedFastFlash.TabIndex = 6;
            this.radioLedFastFlash.Text = "Fast flash";
            this.radioLedFastFlash.UseVisualStyleBackColor = true;
            this.radioLedFastFlash.CheckedChanged += new System.EventHandler(this.radioLedFastFlash_CheckedChanged);
            // 
            // checkBoxLedCh3
            // 
            this.checkBoxLedCh3.AutoSize = true;
            this.checkBoxLedCh3.Location = new System.Drawing.Point(127, 69);
            this.checkBoxLedCh3.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxLedCh3.Name = "checkBoxLedCh3";
            this.checkBoxLedCh3.Size = new System.Drawing.Size(94, 21);
            this.checkBoxLedCh3.TabIndex = 2;
            this.checkBoxLedCh3.Text = "Channel 3";
            this.checkBoxLedCh3.UseVisualStyleBackColor = true;
            this.checkBoxLedCh3.CheckedChanged += new System.EventHandler(this.checkBoxLedCh3_CheckedChanged);
            // 
            // checkBoxLedCh2
            // 
            this.checkBoxLedCh2.AutoSize = true;
            this.checkBoxLedCh2.Location = new System.Drawing.Point(127, 43);
            this.checkBoxLedCh2.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxLedCh2.Name = "checkBoxLedCh2";
            this.checkBoxLedCh2.Size = new System.Drawing.Size(94, 21);
            this.checkBoxLedCh2.TabIndex = 1;
            this.checkBoxLedCh2.Text = "Channel 2";
            this.checkBoxLedCh2.UseVisualStyleBackColor = true;
            this.checkBoxLedCh2.CheckedChanged += new System.EventHandler(this.checkBoxLedCh2_CheckedChanged);
            // 
            // radioLedSlowFlash
            // 
            this.radioLedSlowFlash.AutoSize = true;
            this.radioLedSlowFlash.Location = new System.Drawing.Point(4, 68);
            this.radioLedSlowFlash.Margin = new System.Windows.Forms.Padding(4);
            this.radioLedSlowFlash.Name = "radioLedSlowFlash";
            this.radioLedSlowFlash.Size = new System.Drawing.Size(92, 21);
            this.radioLedSlowFlash.TabIndex = 5;
            this.radioLedSlowFlash.Text = "Slow flash";
            this.radioLedSlowFlash.UseVisualStyleBackColor = true;
            this.radioLedSlowFlash.CheckedChanged += new System.EventHandler(this.radioLedSlowFlash_CheckedChanged);
            // 
            // checkBoxLedCh1
            // 
            this.checkBoxLedCh1.AutoSize = true;
            this.checkBoxLedCh1.Location = new System.Drawing.Point(127, 17);
            this.checkBoxLedCh1.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxLedCh1.Name = "checkBoxLedCh1";
            this.checkBoxLedCh1.Size = new System.Drawing.Size(94, 21);
            this.checkBoxLedCh1.TabIndex = 0;
            this.checkBoxLedCh1.Text = "Channel 1";
            this.checkBoxLedCh1.UseVisualStyleBackColor = true;
            this.checkBoxLedCh1.CheckedChanged += new System.EventHandler(this.checkBoxLedCh1_CheckedChanged);
            // 
            // radioLedOn
            // 
            this.radioLedOn.AutoSize = true;
            this.radioLedOn.Location = new System.Drawing.Point(4, 44);
            this.radioLedOn.Margin = new System.Windows.Forms.Padding(4);
            this.radioLedOn.Name = "radioLedOn";
            this.radioLedOn.Size = new System.Drawing.Size(48, 21);
            this.radioLedOn.TabIndex = 4;
            this.radioLedOn.Text = "On";
            this.radioLedOn.UseVisualStyleBackColor = true;
            this.radioLedOn.CheckedChanged += new System.EventHandler(this.radioLedOn_CheckedChanged);
            // 
            // radioLedOff
            // 
            this.radioLedOff.AutoSize = true;
            this.radioLedOff.Checked = true;
            this.radioLedOff.Location = new System.Drawing.Point(4, 21);
            this.radioLedOff.Margin = new System.Windows.Forms.Padding(4);
            this.radioLedOff.Name = "radioLedOff";
            this.radioLedOff.Size = new System.Drawing.Size(48, 21);
            this.radioLedOff.TabIndex = 3;
            this.radioLedOff.TabStop = true;
            this.radioLedOff.Text = "Off";
            this.radioLedOff.UseVisualStyleBackColor = true;
            this.radioLedOff.CheckedChanged += new System.EventHandler(this.radioLedOff_CheckedChanged);
            // 
            // textBoxModelRelease
            // 
            this.textBoxModelRelease.Location = new System.Drawing.Point(188, 80);
            this.textBoxModelRelease.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxModelRelease.Name = "textBoxModelRelease";
            this.textBoxModelRelease.Size = new System.Drawing.Size(187, 22);
            this.textBoxModelRelease.TabIndex = 5;
            // 
            // buttonGetScnrModelRel
            // 
            this.buttonGetScnrModelRel.Location = new System.Drawing.Point(21, 80);
            this.buttonGetScnrModelRel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetScnrModelRel.Name = "buttonGetScnrModelRel";
            this.buttonGetScnrModelRel.Size = new System.Drawing.Size(159, 27);
            this.buttonGetScnrModelRel.TabIndex = 2;
            this.buttonGetScnrModelRel.Text = "Get scanner model";
            this.buttonGetScnrModelRel.UseVisualStyleBackColor = true;
            this.buttonGetScnrModelRel.Click += new System.EventHandler(this.buttonGetModelName_Click);
            // 
            // textBoxHwRel
            // 
            this.textBoxHwRel.Location = new System.Drawing.Point(188, 49);
            this.textBoxHwRel.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHwRel.Name = "textBoxHwRel";
            this.textBoxHwRel.Size = new System.Drawing.Size(100, 22);
            this.textBoxHwRel.TabIndex = 4;
            // 
            // buttonGetHwRel
            // 
            this.buttonGetHwRel.Location = new System.Drawing.Point(21, 49);
            this.buttonGetHwRel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetHwRel.Name = "buttonGetHwRel";
            this.buttonGetHwRel.Size = new System.Drawing.Size(159, 25);
            this.buttonGetHwRel.TabIndex = 1;
            this.buttonGetHwRel.Text = "Get hardware release";
            this.buttonGetHwRel.UseVisualStyleBackColor = true;
            this.buttonGetHwRel.Click += new System.EventHandler(this.buttonGetHwRel_Click);
            // 
            // textBoxFwRel
            // 
            this.textBoxFwRel.Location = new System.Drawing.Point(188, 16);
            this.textBoxFwRel.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFwRel.Name = "textBoxFwRel";
            this.textBoxFwRel.Size = new System.Drawing.Size(100, 22);
            this.textBoxFwRel.TabIndex = 3;
            // 
            // buttonGetFwRel
            // 
            this.buttonGetFwRel.Location = new System.Drawing.Point(21, 16);
            this.buttonGetFwRel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetFwRel.Name = "buttonGetFwRel";
            this.buttonGetFwRel.Size = new System.Drawing.Size(159, 28);
            this.buttonGetFwRel.TabIndex = 0;
            this.buttonGetFwRel.Text = "Get firmware release";
            this.buttonGetFwRel.UseVisualStyleBackColor = true;
            this.buttonGetFwRel.Click += new System.EventHandler(this.buttonGetFwRel_Click);
            // 
            // groupBoxConnect
            // 
            this.groupBoxConnect.Controls.Add(this.buttonConnect);
            this.groupBoxConnect.Controls.Add(this.buttonRefreshDevices);
            this.groupBoxConnect.Controls.Add(this.listBoxDevices);
            this.groupBoxConnect.Location = new System.Drawing.Point(16, 16);
            this.groupBoxConnect.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxConnect.Name = "groupBoxConnect";
            this.groupBoxConnect.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxConnect.Size = new System.Drawing.Size(808, 166);
            this.groupBoxConnect.TabIndex = 0;
            this.groupBoxConnect.TabStop = false;
            this.groupBoxConnect.Text = "Connect";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConnect.Location = new System.Drawing.Point(304, 42);
            this.buttonConnect.Margin = new System.Windows.Forms.Padding(4);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(225, 66);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Text = "CONNECT";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonRefreshDevices
            // 
            this.buttonRefreshDevices.Location = new System.Drawing.Point(9, 116);
            this.buttonRefreshDevices.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRefreshDevices.Name = "buttonRefreshDevices";
            this.buttonRefreshDevices.Size = new System.Drawing.Size(268, 28);
            this.buttonRefreshDevices.TabIndex = 2;
            this.buttonRefreshDevices.Text = "Refresh Devices List";
            this.buttonRefreshDevices.UseVisualStyleBackColor = true;
            this.buttonRefreshDevices.Click += new System.EventHandler(this.buttonRefreshDevices_Click);
            // 
            // listBoxDevices
            // 
            this.listBoxDevices.FormattingEnabled = true;
            this.listBoxDevices.ItemHeight = 16;
            this.listBoxDevices.Location = new System.Drawing.Point(8, 23);
            this.listBoxDevices.Margin = new System.Windows.Forms.Padding(4);
            this.listBoxDevices.Name = "listBoxDevices";
            this.listBoxDevices.Size = new System.Drawing.Size(268, 84);
            this.listBoxDevices.TabIndex = 1;
            // 
            // groupBoxPreviewB
            // 
            this.groupBoxPreviewB.Controls.Add(this.pictureBoxPreviewB);
            this.groupBoxPreviewB.Location = new System.Drawing.Point(1297, 16);
            this.groupBoxPreviewB.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxPreviewB.Name = "groupBoxPreviewB";
            this.groupBoxPreviewB.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxPreviewB.Size = new System.Drawing.Size(441, 558);
            this.groupBoxPreviewB.TabIndex = 4;
            this.groupBoxPreviewB.TabStop = false;
            this.groupBoxPreviewB.Text = "Picture Preview side B";
            // 
            // pictureBoxPreviewB
            // 
            this.pictureBoxPreviewB.Location = new System.Drawing.Point(8, 23);
            this.pictureBoxPreviewB.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxPreviewB.Name = "pictureBoxPreviewB";
            this.pictureBoxPreviewB.Size = new System.Drawing.Size(425, 517);
            this.pictureBoxPreviewB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPreviewB.TabIndex = 1;
            this.pictureBoxPreviewB.TabStop = false;
            // 
            // buttonGetMICR
            // 
            this.buttonGetMICR.Location = new System.Drawing.Point(404, 22);
            this.buttonGetMICR.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetMICR.Name = "buttonGetMICR";
            this.buttonGetMICR.Size = new System.Drawing.Size(156, 28);
            this.buttonGetMICR.TabIndex = 6;
            this.buttonGetMICR.Text = "Get last data";
            this.buttonGetMICR.UseVisualStyleBackColor = true;
            this.buttonGetMICR.Click += new System.EventHandler(this.buttonGetMICR_Click);
            // 
            // checkBoxGetMagneticData
            // 
            this.checkBoxGetMagneticData.Location = new System.Drawing.Point(39, 21);
            this.checkBoxGetMagneticData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxGetMagneticData.Name = "checkBoxGetMagneticData";
            this.checkBoxGetMagneticData.Size = new System.Drawing.Size(304, 23);
            this.checkBoxGetMagneticData.TabIndex = 5;
            this.checkBoxGetMagneticData.Text = "Get magnetic data (CMC 7) during scan";
            this.checkBoxGetMagneticData.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 145);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Hex";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 74);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Text";
            // 
            // textBoxCMC7Hex
            // 
            this.textBoxCMC7Hex.Location = new System.Drawing.Point(75, 142);
            this.textBoxCMC7Hex.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCMC7Hex.Multiline = true;
            this.textBoxCMC7Hex.Name = "textBoxCMC7Hex";
            this.textBoxCMC7Hex.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxCMC7Hex.Size = new System.Drawing.Size(344, 79);
            this.textBoxCMC7Hex.TabIndex = 2;
            // 
            // textBoxCMC7String
            // 
            this.textBoxCMC7String.Location = new System.Drawing.Point(75, 65);
            this.textBoxCMC7String.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCMC7String.Multiline = true;
            this.textBoxCMC7String.Name = "textBoxCMC7String";
            this.textBoxCMC7String.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxCMC7String.Size = new System.Drawing.Size(344, 59);
            this.textBoxCMC7String.TabIndex = 1;
            // 
            // buttonFwUpdate
            // 
            this.buttonFwUpdate.Location = new System.Drawing.Point(1559, 607);
            this.buttonFwUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonFwUpdate.Name = "buttonFwUpdate";
            this.buttonFwUpdate.Size = new System.Drawing.Size(147, 39);
            this.buttonFwUpdate.TabIndex = 11;
            this.buttonFwUpdate.Text = "Firmware update";
            this.buttonFwUpdate.UseVisualStyleBackColor = true;
            this.buttonFwUpdate.Click += new System.EventHandler(this.buttonFwUpdate_Click);
            // 
            // tabControlExtra
            // 
            this.tabControlExtra.Controls.Add(this.tabPageInfo);
            this.tabControlExtra.Controls.Add(this.ledBarSettings);
            this.tabControlExtra.Controls.Add(this.tabPageMagneticData);
            this.tabControlExtra.Controls.Add(this.tabPageCapability);
            this.tabControlExtra.Controls.Add(this.tabPageCropParams);
            this.tabControlExtra.Location = new System.Drawing.Point(840, 583);
            this.tabControlExtra.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlExtra.Name = "tabControlExtra";
            this.tabControlExtra.SelectedIndex = 0;
            this.tabControlExtra.Size = new System.Drawing.Size(600, 277);
            this.tabControlExtra.TabIndex = 13;
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageInfo.Controls.Add(this.buttonGetScnrModelRel);
            this.tabPageInfo.Controls.Add(this.textBoxModelRelease);
            this.tabPageInfo.Controls.Add(this.textBoxHwRel);
            this.tabPageInfo.Controls.Add(this.buttonGetFwRel);
            this.tabPageInfo.Controls.Add(this.textBoxFwRel);
            this.tabPageInfo.Controls.Add(this.buttonGetHwRel);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPageInfo.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Size = new System.Drawing.Size(592, 248);
            this.tabPageInfo.TabIndex = 2;
            this.tabPageInfo.Text = "Info";
            // 
            // ledBarSettings
            // 
            this.ledBarSettings.BackColor = System.Drawing.SystemColors.Control;
            this.ledBarSettings.Controls.Add(this.groupBoxLedBarRGB);
            this.ledBarSettings.Controls.Add(this.radioLedSlowFlash);
            this.ledBarSettings.Controls.Add(this.checkBoxResetPreviousLed);
            this.ledBarSettings.Controls.Add(this.radioLedOff);
            this.ledBarSettings.Controls.Add(this.checkBoxLedCh4);
            this.ledBarSettings.Controls.Add(this.radioLedOn);
            this.ledBarSettings.Controls.Add(this.buttonApplyLed);
            this.ledBarSettings.Controls.Add(this.checkBoxLedCh1);
            this.ledBarSettings.Controls.Add(this.radioLedFastFlash);
            this.ledBarSettings.Controls.Add(this.checkBoxLedCh2);
            this.ledBarSettings.Controls.Add(this.checkBoxLedCh3);
            this.ledBarSettings.Location = new System.Drawing.Point(4, 25);
            this.ledBarSettings.Margin = new System.Windows.Forms.Padding(4);
            this.ledBarSettings.Name = "ledBarSettings";
            this.ledBarSettings.Padding = new System.Windows.Forms.Padding(4);
            this.ledBarSettings.Size = new System.Drawing.Size(592, 248);
            this.ledBarSettings.TabIndex = 0;
            this.ledBarSettings.Text = "Led bar";
            // 
            // tabPageMagneticData
            // 
            this.tabPageMagneticData.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMagneticData.Controls.Add(this.buttonGetMICR);
            this.tabPageMagneticData.Controls.Add(this.checkBoxGetMagneticData);
            this.tabPageMagneticData.Controls.Add(this.textBoxCMC7String);
            this.tabPageMagneticData.Controls.Add(this.label3);
            this.tabPageMagneticData.Controls.Add(this.textBoxCMC7Hex);
            this.tabPageMagneticData.Controls.Add(this.label2);
            this.tabPageMagneticData.Location = new System.Drawing.Point(4, 25);
            this.tabPageMagneticData.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageMagneticData.Name = "tabPageMagneticData";
            this.tabPageMagneticData.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageMagneticData.Size = new System.Drawing.Size(592, 248);
            this.tabPageMagneticData.TabIndex = 1;
            this.tabPageMagneticData.Text = "Magnetic data";
            // 
            // tabPageCapability
            // 
            this.tabPageCapability.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCapability.Controls.Add(this.buttonGetCapability);
            this.tabPageCapability.Controls.Add(this.textBoxMICRCapab);
            this.tabPageCapability.Controls.Add(this.textBoxMotorCapab);
            this.tabPageCapability.Controls.Add(this.textBoxCisDownCapab);
            this.tabPageCapability.Controls.Add(this.textBoxCisUpCapab);
            this.tabPageCapability.Controls.Add(this.textBoxCoverOpenCapab);
            this.tabPageCapability.Controls.Add(this.label5);
            this.tabPageCapability.Controls.Add(this.textBoxPaperHeldBackCapab);
            this.tabPageCapability.Controls.Add(this.textBoxDoubleSheet);
            this.tabPageCapability.Controls.Add(this.textBoxMaxPaperSize);
            this.tabPageCapability.Location = new System.Drawing.Point(4, 25);
            this.tabPageCapability.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageCapability.Name = "tabPageCapability";
            this.tabPageCapability.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageCapability.Size = new System.Drawing.Size(592, 248);
            this.tabPageCapability.TabIndex = 5;
            this.tabPageCapability.Text = "Capability";
            // 
            // buttonGetCapability
            // 
            this.buttonGetCapability.Location = new System.Drawing.Point(197, 193);
            this.buttonGetCapability.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetCapability.Name = "buttonGetCapability";
            this.buttonGetCapability.Size = new System.Drawing.Size(231, 28);
            this.buttonGetCapability.TabIndex = 26;
            this.buttonGetCapability.Text = "Get capability";
            this.buttonGetCapability.UseVisualStyleBackColor = true;
            this.buttonGetCapability.Click += new System.EventHandler(this.buttonGetCapability_Click);
            // 
            // textBoxMICRCapab
            // 
            this.textBoxMICRCapab.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMICRCapab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMICRCapab.Location = new System.Drawing.Point(328, 134);
            this.textBoxMICRCapab.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMICRCapab.Name = "textBoxMICRCapab";
            this.textBoxMICRCapab.Size = new System.Drawing.Size(239, 15);
            this.textBoxMICRCapab.TabIndex = 24;
            this.textBoxMICRCapab.Text = "Magnetic ink data reader";
            // 
            // textBoxMotorCapab
            // 
            this.textBoxMotorCapab.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMotorCapab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMotorCapab.Location = new System.Drawing.Point(328, 97);
            this.textBoxMotorCapab.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMotorCapab.Name = "textBoxMotorCapab";
            this.textBoxMotorCapab.Size = new System.Drawing.Size(239, 15);
            this.textBoxMotorCapab.TabIndex = 22;
            this.textBoxMotorCapab.Text = "Motor";
            // 
            // textBoxCisDownCapab
            // 
            this.textBoxCisDownCapab.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCisDownCapab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCisDownCapab.Location = new System.Drawing.Point(328, 60);
            this.textBoxCisDownCapab.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCisDownCapab.Name = "textBoxCisDownCapab";
            this.textBoxCisDownCapab.Size = new System.Drawing.Size(239, 15);
            this.textBoxCisDownCapab.TabIndex = 20;
            this.textBoxCisDownCapab.Text = "Cis down";
            // 
            // textBoxCisUpCapab
            // 
            this.textBoxCisUpCapab.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCisUpCapab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCisUpCapab.Location = new System.Drawing.Point(328, 23);
            this.textBoxCisUpCapab.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCisUpCapab.Name = "textBoxCisUpCapab";
            this.textBoxCisUpCapab.Size = new System.Drawing.Size(239, 15);
            this.textBoxCisUpCapab.TabIndex = 18;
            this.textBoxCisUpCapab.Text = "Cis up";
            // 
            // textBoxCoverOpenCapab
            // 
            this.textBoxCoverOpenCapab.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCoverOpenCapab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCoverOpenCapab.Location = new System.Drawing.Point(28, 138);
            this.textBoxCoverOpenCapab.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCoverOpenCapab.Name = "textBoxCoverOpenCapab";
            this.textBoxCoverOpenCapab.Size = new System.Drawing.Size(235, 15);
            this.textBoxCoverOpenCapab.TabIndex = 16;
            this.textBoxCoverOpenCapab.Text = "Cover open sensor";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 105);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 17);
            this.label5.TabIndex = 15;
            // 
            // textBoxPaperHeldBackCapab
            // 
            this.textBoxPaperHeldBackCapab.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxPaperHeldBackCapab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPaperHeldBackCapab.Location = new System.Drawing.Point(28, 101);
            this.textBoxPaperHeldBackCapab.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPaperHeldBackCapab.Name = "textBoxPaperHeldBackCapab";
            this.textBoxPaperHeldBackCapab.Size = new System.Drawing.Size(235, 15);
            this.textBoxPaperHeldBackCapab.TabIndex = 14;
            this.textBoxPaperHeldBackCapab.Text = "Paper held back";
            // 
            // textBoxDoubleSheet
            // 
            this.textBoxDoubleSheet.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxDoubleSheet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDoubleSheet.Location = new System.Drawing.Point(25, 64);
            this.textBoxDoubleSheet.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDoubleSheet.Name = "textBoxDoubleSheet";
            this.textBoxDoubleSheet.Size = new System.Drawing.Size(237, 15);
            this.textBoxDoubleSheet.TabIndex = 2;
            this.textBoxDoubleSheet.Text = "Double sheet check";
            // 
            // textBoxMaxPaperSize
            // 
            this.textBoxMaxPaperSize.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMaxPaperSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMaxPaperSize.Location = new System.Drawing.Point(25, 27);
            this.textBoxMaxPaperSize.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMaxPaperSize.Name = "textBoxMaxPaperSize";
            this.textBoxMaxPaperSize.Size = new System.Drawing.Size(237, 15);
            this.textBoxMaxPaperSize.TabIndex = 0;
            this.textBoxMaxPaperSize.Text = "Max paper size";
            // 
            // tabPageCropParams
            // 
            this.tabPageCropParams.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCropParams.Controls.Add(this.comboBoxCropPrecision);
            this.tabPageCropParams.Controls.Add(this.label6);
            this.tabPageCropParams.Controls.Add(this.numericUpDownCropThreshold);
            this.tabPageCropParams.Controls.Add(this.label4);
            this.tabPageCropParams.Controls.Add(this.checkBoxEnableSetCropParams);
            this.tabPageCropParams.Location = new System.Drawing.Point(4, 25);
            this.tabPageCropParams.Name = "tabPageCropParams";
            this.tabPageCropParams.Size = new System.Drawing.Size(592, 248);
            this.tabPageCropParams.TabIndex = 6;
            this.tabPageCropParams.Text = "Crop";
            // 
            // comboBoxCropPrecision
            // 
            this.comboBoxCropPrecision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropPrecision.FormattingEnabled = true;
            this.comboBoxCropPrecision.Items.AddRange(new object[] {
            "Low",
            "Normal",
            "Hight",
            "Veryhight"});
            this.comboBoxCropPrecision.Location = new System.Drawing.Point(161, 81);
            this.comboBoxCropPrecision.Name = "comboBoxCropPrecision";
            this.comboBoxCropPrecision.Size = new System.Drawing.Size(121, 24);
            this.comboBoxCropPrecision.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(68, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 23);
            this.label6.TabIndex = 9;
            this.label6.Text = "Precision";
            // 
            // numericUpDownCropThreshold
            // 
            this.numericUpDownCropThreshold.Location = new System.Drawing.Point(161, 51);
            this.numericUpDownCropThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownCropThreshold.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCropThreshold.Name = "numericUpDownCropThreshold";
            this.numericUpDownCropThreshold.Size = new System.Drawing.Size(79, 22);
            this.numericUpDownCropThreshold.TabIndex = 8;
            this.numericUpDownCropThreshold.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(65, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 23);
            this.label4.TabIndex = 7;
            this.label4.Text = "Threshold";
            // 
            // checkBoxEnableSetCropParams
            // 
            this.checkBoxEnableSetCropParams.Location = new System.Drawing.Point(39, 21);
            this.checkBoxEnableSetCropParams.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxEnableSetCropParams.Name = "checkBoxEnableSetCropParams";
            this.checkBoxEnableSetCropParams.Size = new System.Drawing.Size(167, 23);
            this.checkBoxEnableSetCropParams.TabIndex = 6;
            this.checkBoxEnableSetCropParams.Text = "Set crop parameters";
            this.checkBoxEnableSetCropParams.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1752, 901);
            this.Controls.Add(this.tabControlExtra);
            this.Controls.Add(this.buttonFwUpdate);
            this.Controls.Add(this.groupBoxPreviewB);
            this.Controls.Add(this.groupBoxConnect);
            this.Controls.Add(this.groupBoxMethods);
            this.Controls.Add(this.groupBoxPreviewA);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.Text = "Demo BraraRia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBoxPreviewA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewA)).EndInit();
            this.groupBoxMethods.ResumeLayout(false);
            this.groupBoxMethods.PerformLayout();
            this.groupBrightness.ResumeLayout(false);
            this.groupBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBrightness)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScanLoopTime)).EndInit();
            this.groupBoxImageType.ResumeLayout(false);
            this.groupBoxImageType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJPGQuality)).EndInit();
            this.groupBoxOtherSettings.ResumeLayout(false);
            this.groupBoxTicketAfterScan.ResumeLayout(false);
            this.groupBoxTicketAfterScan.PerformLayout();
            this.groupBoxScanSide.ResumeLayout(false);
            this.groupBoxScanSide.PerformLayout();
            this.groupBoxResolution.ResumeLayout(false);
            this.groupBoxResolution.PerformLayout();
            this.groupBoxBitmap.ResumeLayout(false);
            this.groupBoxBitmap.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPaperHeldBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxJam)).EndInit();
            this.groupBoxEject.ResumeLayout(false);
            this.groupBoxLedBarRGB.ResumeLayout(false);
            this.groupBoxLedBarRGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_Blue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_Green)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_Red)).EndInit();
            this.groupBoxConnect.ResumeLayout(false);
            this.groupBoxPreviewB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewB)).EndInit();
            this.tabControlExtra.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageInfo.PerformLayout();
            this.ledBarSettings.ResumeLayout(false);
            this.ledBarSettings.PerformLayout();
            this.tabPageMagneticData.ResumeLayout(false);
            this.tabPageMagneticData.PerformLayout();
            this.tabPageCapability.ResumeLayout(false);
            this.tabPageCapability.PerformLayout();
            this.tabPageCropParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCropThreshold)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxPreviewA;
        private System.Windows.Forms.GroupBox groupBoxPreviewA;
        private System.Windows.Forms.GroupBox groupBoxMethods;
        private System.Windows.Forms.GroupBox groupBoxEject;
        private System.Windows.Forms.GroupBox groupBoxConnect;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonRefreshDevices;
        private System.Windows.Forms.ListBox listBoxDevices;
        private System.Windows.Forms.Button buttonretract;
        private System.Windows.Forms.Button buttonEject;
        private System.Windows.Forms.GroupBox groupBoxPreviewB;
        private System.Windows.Forms.PictureBox pictureBoxPreviewB;
        private System.Windows.Forms.Button buttonLoadPaper;
        private System.Windows.Forms.GroupBox groupBoxImageType;
        private System.Windows.Forms.RadioButton radioJPeg;
        private System.Windows.Forms.RadioButton radioBmp;
        private System.Windows.Forms.ComboBox comboBoxImageFormat;
        private System.Windows.Forms.GroupBox groupBoxOtherSettings;
        private System.Windows.Forms.CheckBox checkBoxSwCrop;
        private System.Windows.Forms.GroupBox groupBoxTicketAfterScan;
        private System.Windows.Forms.RadioButton radioKeepHold;
        private System.Windows.Forms.RadioButton radioBackward;
        private System.Windows.Forms.RadioButton radioForward;
        private System.Windows.Forms.GroupBox groupBoxScanSide;
        private System.Windows.Forms.RadioButton radioSideAAndB;
        private System.Windows.Forms.RadioButton radioSideB;
        private System.Windows.Forms.GroupBox groupBoxResolution;
        private System.Windows.Forms.RadioButton radio600Dpi;
        private System.Windows.Forms.RadioButton radio300Dpi;
        private System.Windows.Forms.GroupBox groupBoxBitmap;
        private System.Windows.Forms.RadioButton radioButtonBMP24;
        private System.Windows.Forms.RadioButton radioButtonBMP8;
        private System.Windows.Forms.Button buttonStartScan;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Button buttonStatusLoop;
        private System.Windows.Forms.Button buttonGetStatus;
        private System.Windows.Forms.ListBox listBoxStatus;
        private System.Windows.Forms.Label labelJPGQuality;
        private System.Windows.Forms.NumericUpDown numericUpDownJPGQuality;
        private System.Windows.Forms.Label labelPaperJam;
        private System.Windows.Forms.PictureBox pictureBoxJam;
        private System.Windows.Forms.PictureBox pictureBoxPaperHeldBack;
        private System.Windows.Forms.Label labelPaperHeldBack;
        private System.Windows.Forms.CheckBox checkBoxHwDeskew;
        private System.Windows.Forms.RadioButton radio200Dpi;
        private System.Windows.Forms.RadioButton radioSideA;
        private System.Windows.Forms.RadioButton radio1200Dpi;
        private System.Windows.Forms.RadioButton radioLedFastFlash;
        private System.Windows.Forms.CheckBox checkBoxLedCh3;
        private System.Windows.Forms.CheckBox checkBoxLedCh2;
        private System.Windows.Forms.RadioButton radioLedSlowFlash;
        private System.Windows.Forms.CheckBox checkBoxLedCh1;
        private System.Windows.Forms.RadioButton radioLedOn;
        private System.Windows.Forms.RadioButton radioLedOff;
        private System.Windows.Forms.Button buttonApplyLed;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.RadioButton radioWaitLargeDoc;
        private System.Windows.Forms.RadioButton radioWaitSmallDoc;
        private System.Windows.Forms.RadioButton radioScanNow;
        private System.Windows.Forms.RadioButton radioScanLoop;
        private System.Windows.Forms.NumericUpDown numericScanLoopTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioBlueChannel;
        private System.Windows.Forms.RadioButton radioAllColors;
        private System.Windows.Forms.RadioButton radioGreenChannel;
        private System.Windows.Forms.RadioButton radioRedChannel;
        private System.Windows.Forms.CheckBox checkBoxLedCh4;
        private System.Windows.Forms.TextBox textBoxModelRelease;
        private System.Windows.Forms.Button buttonGetScnrModelRel;
        private System.Windows.Forms.TextBox textBoxHwRel;
        private System.Windows.Forms.Button buttonGetHwRel;
        private System.Windows.Forms.TextBox textBoxFwRel;
        private System.Windows.Forms.Button buttonGetFwRel;
        private System.Windows.Forms.CheckBox checkBoxResetPreviousLed;
        private System.Windows.Forms.RadioButton radioButtonBW;
        private System.Windows.Forms.RadioButton radioButtonTiff;
        private System.Windows.Forms.GroupBox groupBoxLedBarRGB;
        private System.Windows.Forms.Label labelBlue_LedBar;
        private System.Windows.Forms.Label labelGreen_LedBar;
        private System.Windows.Forms.Label labelRed_LedBar;
        private System.Windows.Forms.NumericUpDown numericUpDownRGB_Blue;
        private System.Windows.Forms.NumericUpDown numericUpDownRGB_Green;
        private System.Windows.Forms.NumericUpDown numericUpDownRGB_Red;
        private System.Windows.Forms.CheckBox checkBoxDetectPaperHeldB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCMC7Hex;
        private System.Windows.Forms.TextBox textBoxCMC7String;
        private System.Windows.Forms.CheckBox checkBoxGetMagneticData;
        private System.Windows.Forms.Button buttonGetMICR;
        private System.Windows.Forms.Button buttonFwUpdate;
        private System.Windows.Forms.RadioButton radioContinuousWait;
        private System.Windows.Forms.RadioButton radio250Dpi;
        private System.Windows.Forms.RadioButton radio150Dpi;
        private System.Windows.Forms.RadioButton radio100Dpi;
        private System.Windows.Forms.RadioButton radioRaw;
        private System.Windows.Forms.GroupBox groupBrightness;
        private System.Windows.Forms.NumericUpDown numericBrightness;
        private System.Windows.Forms.Label labelBrightness;
        private System.Windows.Forms.CheckBox checkBoxBankCheck;
        private System.Windows.Forms.TabControl tabControlExtra;
        private System.Windows.Forms.TabPage ledBarSettings;
        private System.Windows.Forms.TabPage tabPageMagneticData;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TabPage tabPageCapability;
        private System.Windows.Forms.TextBox textBoxCoverOpenCapab;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPaperHeldBackCapab;
        private System.Windows.Forms.TextBox textBoxMaxPaperSize;
        private System.Windows.Forms.Button buttonGetCapability;
        private System.Windows.Forms.TextBox textBoxMICRCapab;
        private System.Windows.Forms.TextBox textBoxMotorCapab;
        private System.Windows.Forms.TextBox textBoxCisDownCapab;
        private System.Windows.Forms.TextBox textBoxCisUpCapab;
        private System.Windows.Forms.TextBox textBoxDoubleSheet;
        private System.Windows.Forms.TabPage tabPageCropParams;
        private System.Windows.Forms.CheckBox checkBoxEnableSetCropParams;
        private System.Windows.Forms.ComboBox comboBoxCropPrecision;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownCropThreshold;
        private System.Windows.Forms.Label label4;
    }
}
