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
