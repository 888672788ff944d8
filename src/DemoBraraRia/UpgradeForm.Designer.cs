namespace DemoBraraRia
{
    partial class UpgradeForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeForm));
            this.labelSelectFile = new System.Windows.Forms.Label();
            this.textBoxUpgFile = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.progressBarUpgradeInProgress = new System.Windows.Forms.ProgressBar();
            this.labelWait = new System.Windows.Forms.Label();
            this.buttStartUpgrade = new System.Windows.Forms.Button();
            this.openFileDlgUpgrade = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // labelSelectFile
            // 
            this.labelSelectFile.AutoSize = true;
            this.labelSelectFile.Location = new System.Drawing.Point(12, 20);
            this.labelSelectFile.Name = "labelSelectFile";
            this.labelSelectFile.Size = new System.Drawing.Size(116, 13);
            this.labelSelectFile.TabIndex = 5;
            this.labelSelectFile.Text = "Select the upgrade file:";
            // 
            // textBoxUpgFile
            // 
            this.textBoxUpgFile.Location = new System.Drawing.Point(15, 56);
            this.textBoxUpgFile.Name = "textBoxUpgFile";
            this.textBoxUpgFile.Size = new System.Drawing.Size(356, 20);
            this.textBoxUpgFile.TabIndex = 6;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(388, 55);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(72, 20);
            this.buttonSelectFile.TabIndex = 7;
            this.buttonSelectFile.Text = "Browse";
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // progressBarUpgradeInProgress
            // 
            this.progressBarUpgradeInProgress.Location = new System.Drawing.Point(98, 103);
            this.progressBarUpgradeInProgress.Name = "progressBarUpgradeInProgress";
            this.progressBarUpgradeInProgress.Size = new System.Drawing.Size(273, 23);
            this.progressBarUpgradeInProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarUpgradeInProgress.TabIndex = 8;
            this.progressBarUpgradeInProgress.Visible = false;
            // 
            // labelWait
            // 
            this.labelWait.AutoSize = true;
            this.labelWait.Location = new System.Drawing.Point(147, 144);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(173, 13);
            this.labelWait.TabIndex = 9;
            this.labelWait.Text = "Upgrade in progress. Wait please...";
            this.labelWait.Visible = false;
            // 
            // buttStartUpgrade
            // 
            this.buttStartUpgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttStartUpgrade.Location = new System.Drawing.Point(162, 192);
            this.buttStartUpgrade.Name = "buttStartUpgrade";
            this.buttStartUpgrade.Size = new System.Drawing.Size(143, 51);
            this.buttStartUpgrade.TabIndex = 10;
            this.buttStartUpgrade.Text = "Start upgrade";
            this.buttStartUpgrade.UseVisualStyleBackColor = true;
            this.buttStartUpgrade.Click += new System.EventHandler(this.buttStartUpgrade_Click);
            // 
            // openFileDlgUpgrade
            // 
            this.openFileDlgUpgrade.AutoUpgradeEnabled = false;
            this.openFileDlgUpgrade.Filter = "Upgrade Files (.psw, .pfw)|*.psw; *.pfw|Upgrade Files (.upg)|*.upg|Upgrade Files (.bin)|*.bin|All Files (*.*)|*.*";
            // 
            // UpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 311);
            this.Controls.Add(this.buttStartUpgrade);
            this.Controls.Add(this.labelWait);
            this.Controls.Add(this.progressBarUpgradeInProgress);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.textBoxUpgFile);
            this.Controls.Add(this.labelSelectFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpgradeForm";
            this.Text = "UpgradeForm";
            this.Load += new System.EventHandler(this.UpgradeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSelectFile;
        private System.Windows.Forms.TextBox textBoxUpgFile;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.ProgressBar progressBarUpgradeInProgress;
        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.Button buttStartUpgrade;
        private System.Windows.Forms.OpenFileDialog openFileDlgUpgrade;
    }
}
