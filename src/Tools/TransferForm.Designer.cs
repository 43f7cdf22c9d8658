namespace ESMConfigurator
{
    partial class TransferForm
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
            this.components = new System.ComponentModel.Container();
            this.pollingTimer = new System.Windows.Forms.Timer(this.components);
            this.state = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.settingsGrid = new System.Windows.Forms.PropertyGrid();
            this.diagnosticButton = new System.Windows.Forms.Button();
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.executeButton = new System.Windows.Forms.Button();
            this.fileLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.linkReuseOriginalFile = new System.Windows.Forms.LinkLabel();
            this.infoLabel = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.originalFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.settingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pollingTimer
            // 
            this.pollingTimer.Enabled = true;
            this.pollingTimer.Interval = 1000;
            this.pollingTimer.Tick += new System.EventHandler(this.Event_PollingTimerTick);
            // 
            // state
            // 
            this.state.AutoSize = true;
            this.state.ForeColor = System.Drawing.Color.Red;
            this.state.Location = new System.Drawing.Point(12, 9);
            this.state.Name = "state";
            this.state.Size = new System.Drawing.Size(21, 13);
            this.state.TabIndex = 0;
            this.state.Text = "Off";
            // 
            // settingsGrid
            // 
            this.settingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsGrid.Name = "settingsGrid";
            this.settingsGrid.TabIndex = 0;
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Controls.Add(this.settingsGrid);
            this.settingsGroupBox.Location = new System.Drawing.Point(12, 60);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(410, 300);
            this.settingsGroupBox.TabIndex = 3;
            this.settingsGroupBox.TabStop = false;
            this.settingsGroupBox.Text = "Settings";
            // 
            // diagnosticButton
            // 
            this.diagnosticButton.Location = new System.Drawing.Point(322, 4);
            this.diagnosticButton.Name = "diagnosticButton";
            this.diagnosticButton.Size = new System.Drawing.Size(100, 23);
            this.diagnosticButton.TabIndex = 1;
            this.diagnosticButton.Text = "Diagnostic";
            this.diagnosticButton.UseVisualStyleBackColor = true;
            this.diagnosticButton.Click += new System.EventHandler(this.Event_DiagnosticButtonClick);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(398, 31);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(24, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.Event_LoadFileButtonClick);
            // 
            // fileLabel
            // 
            this.fileLabel.AutoEllipsis = true;
            this.fileLabel.Location = new System.Drawing.Point(12, 36);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(380, 13);
            this.fileLabel.TabIndex = 6;
            this.fileLabel.Text = "Firmware file";
            // 
            // linkReuseOriginalFile
            // 
            this.linkReuseOriginalFile.AutoSize = true;
            this.linkReuseOriginalFile.Location = new System.Drawing.Point(12, 49);
            this.linkReuseOriginalFile.Name = "linkReuseOriginalFile";
            this.linkReuseOriginalFile.Size = new System.Drawing.Size(95, 13);
            this.linkReuseOriginalFile.TabIndex = 7;
            this.linkReuseOriginalFile.Text = "Reuse original file";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 366);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(350, 23);
            this.progressBar.TabIndex = 8;
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(368, 371);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(21, 13);
            this.progressLabel.TabIndex = 9;
            this.progressLabel.Text = "0%";
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(12, 400);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(0, 13);
            this.infoLabel.TabIndex = 10;
            // 
            // executeButton
            // 
            this.executeButton.Location = new System.Drawing.Point(322, 395);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(100, 23);
            this.executeButton.TabIndex = 4;
            this.executeButton.Text = "Execute";
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.Execute);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Binary file (.bin)|*.bin|All files (*.*)|*.*";
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 100;
            this.progressTimer.Tick += new System.EventHandler(this.Event_ProgressTimerTick);
            // 
            // TransferForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 426);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.linkReuseOriginalFile);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.executeButton);
            this.Controls.Add(this.settingsGroupBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.diagnosticButton);
            this.Controls.Add(this.state);
            this.Name = "TransferForm";
            this.Text = "X21 Transfer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Event_FormClosed);
            this.Load += new System.EventHandler(this.Event_FormLoad);
            this.settingsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Timer pollingTimer;
        private System.Windows.Forms.Label state;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.PropertyGrid settingsGrid;
        private System.Windows.Forms.Button diagnosticButton;
        private System.Windows.Forms.GroupBox settingsGroupBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.LinkLabel linkReuseOriginalFile;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog originalFileDialog;
        private System.Windows.Forms.Timer progressTimer;
    }
}
