namespace ESMConfigurator
{
    partial class UVisionC51MAPAnalyzer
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
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.HexFileLabel = new System.Windows.Forms.Label();
            this.ParameterComboBox = new System.Windows.Forms.ComboBox();
            this.ParameterLabel = new System.Windows.Forms.Label();
            this.DisplayButton = new System.Windows.Forms.Button();
            this.MapResultTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "C51 MAP Files (*.M51)|*.M51|All files (*.*)|*.*";
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(332, 11);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(24, 23);
            this.BrowseButton.TabIndex = 0;
            this.BrowseButton.Text = "...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButtonClick);
            // 
            // HexFileLabel
            // 
            this.HexFileLabel.AutoSize = true;
            this.HexFileLabel.Location = new System.Drawing.Point(12, 16);
            this.HexFileLabel.Name = "HexFileLabel";
            this.HexFileLabel.Size = new System.Drawing.Size(14, 13);
            this.HexFileLabel.TabIndex = 1;
            this.HexFileLabel.Text = "P";
            // 
            // ParameterComboBox
            // 
            this.ParameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParameterComboBox.FormattingEnabled = true;
            this.ParameterComboBox.Location = new System.Drawing.Point(53, 39);
            this.ParameterComboBox.Name = "ParameterComboBox";
            this.ParameterComboBox.Size = new System.Drawing.Size(259, 21);
            this.ParameterComboBox.TabIndex = 2;
            this.ParameterComboBox.SelectionChangeCommitted += new System.EventHandler(this.ParameterComboBoxSelectionChangeCommitted);
            // 
            // ParameterLabel
            // 
            this.ParameterLabel.AutoSize = true;
            this.ParameterLabel.Location = new System.Drawing.Point(12, 42);
            this.ParameterLabel.Name = "ParameterLabel";
            this.ParameterLabel.Size = new System.Drawing.Size(32, 13);
            this.ParameterLabel.TabIndex = 3;
            this.ParameterLabel.Text = "Item:";
            // 
            // DisplayButton
            // 
            this.DisplayButton.Location = new System.Drawing.Point(318, 39);
            this.DisplayButton.Name = "DisplayButton";
            this.DisplayButton.Size = new System.Drawing.Size(38, 23);
            this.DisplayButton.TabIndex = 4;
            this.DisplayButton.Text = "";
            this.DisplayButton.UseVisualStyleBackColor = true;
            this.DisplayButton.Click += new System.EventHandler(this.DisplayButtonClick);
            // 
            // MapResultTextBox
            // 
            this.MapResultTextBox.Location = new System.Drawing.Point(15, 69);
            this.MapResultTextBox.Name = "MapResultTextBox";
            this.MapResultTextBox.ReadOnly = true;
            this.MapResultTextBox.Size = new System.Drawing.Size(341, 132);
            this.MapResultTextBox.TabIndex = 6;
            this.MapResultTextBox.Text = "";
            // 
            // UVisionC51MAPAnalyzer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 213);
            this.Controls.Add(this.MapResultTextBox);
            this.Controls.Add(this.DisplayButton);
            this.Controls.Add(this.ParameterComboBox);
            this.Controls.Add(this.ParameterLabel);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.HexFileLabel);
            this.Name = "UVisionC51MAPAnalyzer";
            this.Text = "UVisionC51MAPAnalyzer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Label HexFileLabel;
        private System.Windows.Forms.ComboBox ParameterComboBox;
        private System.Windows.Forms.Label ParameterLabel;
        private System.Windows.Forms.Button DisplayButton;
        private System.Windows.Forms.RichTextBox MapResultTextBox;
    }
}
