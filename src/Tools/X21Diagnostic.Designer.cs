namespace ESMConfigurator
{
    partial class X21Diagnostic
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.resultTextBox = new System.Windows.Forms.RichTextBox();
            this.observeTimer = new System.Windows.Forms.Timer(this.components);
            this.inputTextBox = new System.Windows.Forms.RichTextBox();
            this.exchangeLabel = new System.Windows.Forms.Label();
            this.inputLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.exchangeButton = new System.Windows.Forms.Button();
            this.showFrameCheckBox = new System.Windows.Forms.CheckBox();
            this.showDigit8BitCheckBox = new System.Windows.Forms.CheckBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.protocolLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // resultTextBox
            // 
            this.resultTextBox.Location = new System.Drawing.Point(12, 27);
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.Size = new System.Drawing.Size(359, 165);
            this.resultTextBox.TabIndex = 11;
            this.resultTextBox.Text = "";
            this.resultTextBox.WordWrap = false;
            // 
            // observeTimer
            // 
            this.observeTimer.Interval = 1000;
            this.observeTimer.Tick += new System.EventHandler(this.Event_ObserveTimerTick);
            // 
            // inputTextBox
            // 
            this.inputTextBox.Location = new System.Drawing.Point(12, 229);
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.Size = new System.Drawing.Size(359, 58);
            this.inputTextBox.TabIndex = 12;
            this.inputTextBox.Text = "";
            // 
            // exchangeLabel
            // 
            this.exchangeLabel.AutoSize = true;
            this.exchangeLabel.Location = new System.Drawing.Point(11, 10);
            this.exchangeLabel.Name = "exchangeLabel";
            this.exchangeLabel.Size = new System.Drawing.Size(60, 13);
            this.exchangeLabel.TabIndex = 13;
            this.exchangeLabel.Text = "Data form {";
            // 
            // inputLabel
            // 
            this.inputLabel.AutoSize = true;
            this.inputLabel.Location = new System.Drawing.Point(12, 212);
            this.inputLabel.Name = "inputLabel";
            this.inputLabel.Size = new System.Drawing.Size(88, 13);
            this.inputLabel.TabIndex = 14;
            this.inputLabel.Text = "Send data to port";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(289, 300);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(82, 23);
            this.closeButton.TabIndex = 15;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.Event_CloseButtonClick);
            // 
            // exchangeButton
            // 
            this.exchangeButton.Location = new System.Drawing.Point(12, 300);
            this.exchangeButton.Name = "exchangeButton";
            this.exchangeButton.Size = new System.Drawing.Size(81, 23);
            this.exchangeButton.TabIndex = 16;
            this.exchangeButton.Text = "Send";
            this.exchangeButton.UseVisualStyleBackColor = true;
            this.exchangeButton.Click += new System.EventHandler(this.Event_ExchangeButtonClick);
            // 
            // showFrameCheckBox
            // 
            this.showFrameCheckBox.AutoSize = true;
            this.showFrameCheckBox.Checked = true;
            this.showFrameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showFrameCheckBox.Location = new System.Drawing.Point(12, 193);
            this.showFrameCheckBox.Name = "showFrameCheckBox";
            this.showFrameCheckBox.Size = new System.Drawing.Size(97, 17);
            this.showFrameCheckBox.TabIndex = 17;
            this.showFrameCheckBox.Text = "Show \"Frame\"";
            this.showFrameCheckBox.UseVisualStyleBackColor = true;
            // 
            // showDigit8BitCheckBox
            // 
            this.showDigit8BitCheckBox.AutoSize = true;
            this.showDigit8BitCheckBox.Location = new System.Drawing.Point(119, 193);
            this.showDigit8BitCheckBox.Name = "showDigit8BitCheckBox";
            this.showDigit8BitCheckBox.Size = new System.Drawing.Size(214, 17);
            this.showDigit8BitCheckBox.TabIndex = 18;
            this.showDigit8BitCheckBox.Text = "Show data as digit 8 bit size and 8 per line";
            this.showDigit8BitCheckBox.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Binary file (.bin)|*.bin|All files (*.*)|*.*";
            // 
            // protocolLabel
            // 
            this.protocolLabel.AutoSize = true;
            this.protocolLabel.Location = new System.Drawing.Point(109, 290);
            this.protocolLabel.Name = "protocolLabel";
            this.protocolLabel.Size = new System.Drawing.Size(131, 13);
            this.protocolLabel.TabIndex = 19;
            this.protocolLabel.Text = "}, Protocol COM_PORT_D8";
            // 
            // X21Diagnostic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 330);
            this.Controls.Add(this.protocolLabel);
            this.Controls.Add(this.showDigit8BitCheckBox);
            this.Controls.Add(this.showFrameCheckBox);
            this.Controls.Add(this.exchangeButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.inputLabel);
            this.Controls.Add(this.exchangeLabel);
            this.Controls.Add(this.inputTextBox);
            this.Controls.Add(this.resultTextBox);
            this.MaximumSize = new System.Drawing.Size(400, 370);
            this.MinimumSize = new System.Drawing.Size(400, 370);
            this.Name = "X21Diagnostic";
            this.Text = "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Event_FormClosed);
            this.Load += new System.EventHandler(this.Event_FormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox resultTextBox;
        private System.Windows.Forms.Timer observeTimer;
        private System.Windows.Forms.RichTextBox inputTextBox;
        private System.Windows.Forms.Label exchangeLabel;
        private System.Windows.Forms.Label inputLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button exchangeButton;
        private System.Windows.Forms.CheckBox showFrameCheckBox;
        private System.Windows.Forms.CheckBox showDigit8BitCheckBox;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label protocolLabel;
    }
}
