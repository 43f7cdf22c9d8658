namespace ESMConfigurator
{
    partial class FormMain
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
            this.SelectDeviceCombo = new System.Windows.Forms.ComboBox();
            this.switchTimer = new System.Windows.Forms.Timer(this.components);
            this.transferButton = new System.Windows.Forms.Button();
            this.analyzerButton = new System.Windows.Forms.Button();
            this.licenseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SelectDeviceCombo
            // 
            this.SelectDeviceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectDeviceCombo.FormattingEnabled = true;
            this.SelectDeviceCombo.Location = new System.Drawing.Point(12, 12);
            this.SelectDeviceCombo.Name = "SelectDeviceCombo";
            this.SelectDeviceCombo.Size = new System.Drawing.Size(260, 21);
            this.SelectDeviceCombo.TabIndex = 0;
            // 
            // switchTimer
            // 
            this.switchTimer.Enabled = true;
            this.switchTimer.Interval = 1000;
            this.switchTimer.Tick += new System.EventHandler(this.Event_SwitchTimerTick);
            // 
            // transferButton
            // 
            this.transferButton.Enabled = false;
            this.transferButton.Location = new System.Drawing.Point(12, 45);
            this.transferButton.Name = "transferButton";
            this.transferButton.Size = new System.Drawing.Size(80, 23);
            this.transferButton.TabIndex = 1;
            this.transferButton.Text = "Transfer";
            this.transferButton.UseVisualStyleBackColor = true;
            this.transferButton.Click += new System.EventHandler(this.Event_TransferButtonClick);
            // 
            // analyzerButton
            // 
            this.analyzerButton.Location = new System.Drawing.Point(102, 45);
            this.analyzerButton.Name = "analyzerButton";
            this.analyzerButton.Size = new System.Drawing.Size(80, 23);
            this.analyzerButton.TabIndex = 2;
            this.analyzerButton.Text = "MAP analyzer";
            this.analyzerButton.UseVisualStyleBackColor = true;
            this.analyzerButton.Click += new System.EventHandler(this.Event_AnalyzerButtonClick);
            // 
            // licenseButton
            // 
            this.licenseButton.Location = new System.Drawing.Point(192, 45);
            this.licenseButton.Name = "licenseButton";
            this.licenseButton.Size = new System.Drawing.Size(80, 23);
            this.licenseButton.TabIndex = 3;
            this.licenseButton.Text = "License";
            this.licenseButton.UseVisualStyleBackColor = true;
            this.licenseButton.Click += new System.EventHandler(this.Event_LicenseButtonClick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.Add(this.licenseButton);
            this.Controls.Add(this.analyzerButton);
            this.Controls.Add(this.transferButton);
            this.Controls.Add(this.SelectDeviceCombo);
            this.Name = "FormMain";
            this.Text = "ESM Configurator";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ComboBox SelectDeviceCombo;
        public System.Windows.Forms.Timer switchTimer;
        private System.Windows.Forms.Button transferButton;
        private System.Windows.Forms.Button analyzerButton;
        private System.Windows.Forms.Button licenseButton;
    }
}
