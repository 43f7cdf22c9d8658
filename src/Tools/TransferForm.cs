namespace ESMConfigurator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using GsmSettings;

    public partial class TransferForm : Form
    {
        private static readonly string TAG = "X21";
        private FormMain formMain;
        private X21COMPortExchange port;
        private GsmModuleSettings moduleSettings;
        private byte[] original;
        private bool originalOpened;
        private double percent;

        public TransferForm(FormMain formMain)
        {
            this.InitializeComponent();
            this.formMain = formMain;
            this.moduleSettings = new GsmModuleSettings();

            this.progressBar.Visible = false;
            this.progressLabel.Visible = false;
            this.linkReuseOriginalFile.Visible = false;

            this.openFileDialog = new OpenFileDialog();
            this.original = null;
            this.originalOpened = false;
        }

        private void Event_FormLoad(object sender, EventArgs e)
        {
            // Nothing to do
        }

        private void Event_ObservTimerTick(object sender, EventArgs e)
        {
            if (this.port != null)
            {
                if (this.port.IsOpenNew())
                {
                    // Change color
                    if (this.state.ForeColor != Color.Blue)
                    {
                        this.state.ForeColor = Color.Blue;
                        this.state.Text = "On";

                        // Get data if data is available
                        if (this.port.IsDataAvailable())
                        {
                            byte[] readData = port.Read();
                        }
                    }
                }
                else
                {
                    // Change color
                    if (this.state.ForeColor != Color.Red)
                    {
                        this.state.ForeColor = Color.Red;
                        this.state.Text = "Off";
                    }
                }
            }
        }

        private X21COMPortExchange CreatePort()
        {
            X21COMPortExchange port;

            port = new X21COMPortExchange(1000);

            return port;
        }

        private void Event_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Close port
            this.formMain.switchTimer.Enabled = true;
            this.pollingTimer.Stop();

            if (this.port != null)
            {
                this.port.Close();
                this.port = null;
            }
        }

        private void Event_DiagnosticButtonClick(object sender, EventArgs e)
        {
            X21Diagnostic diagnostic = new X21Diagnostic();
            diagnostic.StartPosition = FormStartPosition.CenterParent;
            diagnostic.ShowDialog();
        }

        private void Event_LoadFileButtonClick(object sender, EventArgs e)
        {
            this.openFileDialog = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true
            };

            object selectItem = this.formMain.SelectDeviceCombo.SelectedItem;
            string extension = ((FormMain.ComboBoxItem)selectItem).Extension;
            this.openFileDialog.Filter = extension + "|" + extension + "|All files|*.*";
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.fileLabel.Text = this.openFileDialog.FileName;
                this.progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.progressLabel.Visible = false;
                this.linkReuseOriginalFile.Visible = false;
            }
        }

        [DllImport("user32.dll", EntryPoint = "MessageBoxTimeout", SetLastError = true)]
        private static extern int MessageBoxTimeout(IntPtr h, string m, string c, uint t, short l, int w);

        private class LogicSettings
        {
            [DisplayName("Logic field")]
            [Description("Example of logic field")]
            [Browsable(true)]
            public bool LogicField { get; set; } = true;
        }
    }
}
