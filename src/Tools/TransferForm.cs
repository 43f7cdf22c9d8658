/*
 * Writes an optional firmware image and the settings edited in the property grid to an X21 device
 * through an X21COMPortExchange. Execute confirms with the user, reuses or creates the port,
 * serializes the settings on the UI thread and starts Transfer on the thread pool. The port is
 * given SendDataProgressCallback, which stores progress in percent. progressTimer reads percent
 * every 100 ms on the UI thread and finishes up once the task completes. pollingTimer separately
 * shows On or Off.
 */
namespace ESMConfigurator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using GsmSettings;

    public partial class TransferForm : Form
    {
        private static readonly string TAG = "X21";
        private FormMain formMain;
        /// <summary>
        /// Null until the first Execute; used by both the UI timers and the Transfer task while a
        /// transfer runs.
        /// </summary>
        private X21COMPortExchange port;
        /// <summary>
        /// Starts from the built-in default settings; the grid edits this object directly, and
        /// Execute serializes it at send time.
        /// </summary>
        private GsmModuleSettings moduleSettings;
        private byte[] original;
        private bool originalOpened;
        /// <summary>
        /// Progress as a fraction, written by the callback and read by progressTimer; it must stay
        /// within 0 to 1 because the bar keeps its default 0–100 range.
        /// </summary>
        private double percent;
        private Task<bool> transfer;

        /// <summary>
        /// openFileDialog is created here so that Execute sees an empty FileName, and Transfer
        /// skips the firmware, until the user picks a file.
        /// </summary>
        public TransferForm(FormMain formMain)
        {
            this.InitializeComponent();
            this.formMain = formMain;
            this.moduleSettings = new GsmModuleSettings(Properties.Resources.x21_default);
            this.settingsGrid.SelectedObject = this.moduleSettings;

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

        /// <summary>
        /// The label colour doubles as the remembered state, so the text changes only on
        /// transitions; pending data is fetched and dropped only on the tick that switches to On.
        /// </summary>
        private void Event_PollingTimerTick(object sender, EventArgs e)
        {
            if (this.port != null)
            {
                if (this.port.IsConnected())
                {
                    // Change color
                    if (this.state.ForeColor != Color.Blue)
                    {
                        this.state.ForeColor = Color.Blue;
                        this.state.Text = "On";

                        // Get data if data is available
                        if (this.port.IsDataAvailable())
                        {
                            this.port.GetUnprocessedData();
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
            return new X21COMPortExchange(1000);
        }

        /// <summary>
        /// Hands control back to the main form by re-enabling its switchTimer, then stops polling
        /// and releases the port.
        /// </summary>
        private void Event_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Close port
            this.formMain.switchTimer.Enabled = true;
            this.pollingTimer.Stop();

            if (this.port != null)
            {
                this.port.Disconnect();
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
            // Each browse builds a fresh dialog that keeps the previous FileName, so cancelling
            // leaves the earlier choice in place for Execute.
            this.openFileDialog = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true,
                FileName = this.openFileDialog.FileName
            };

            object selectItem = this.formMain.SelectDeviceCombo.SelectedItem;
            // With no selection the cast yields null and reading Extension throws.
            string extension = ((FormMain.ComboBoxItem)selectItem).Extension;
            // The device's Extension serves as both label and pattern; for example "*.hex" gives
            // "*.hex|*.hex|All files|*.*".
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

        private void Execute(object sender, EventArgs e)
        {
            // An empty reply from the prompt counts as cancel.
            if (Prompt.ShowDialog("Write to the X21?", TAG).Length == 0)
            {
                return;
            }

            if (this.port == null || !this.port.IsConnected())
            {
                this.port = this.CreatePort();
            }

            // A freshly created port may still be unconnected, so the check is repeated.
            if (!this.port.IsConnected())
            {
                this.infoLabel.Text = "X21 is not connected";
                return;
            }

            string fileName = this.openFileDialog.FileName;
            // The file name and settings are captured on the UI thread, so the task never reads
            // the dialog or the grid-bound object.
            byte[] settings = DownloadProvider.ProtoDataGet(this.moduleSettings.SaveToText());
            this.port.SendDataProgressCallback = this.SendDataProgressCallback;
            this.percent = 0;
            this.progressBar.Visible = true;
            this.progressLabel.Visible = true;
            // The button stays disabled until progressTimer sees the task finish, so only one
            // transfer runs at a time.
            this.executeButton.Enabled = false;
            this.transfer = Task.Run(() => this.Transfer(fileName, settings));
            this.progressTimer.Start();
        }

        /// <summary>
        /// Sends the firmware, if a file was chosen, then the settings, then commits. The settings
        /// are sent and the commit is issued even when the firmware was not acknowledged. For
        /// example, firmware false and settings true return false. A file or port exception faults
        /// the task instead.
        /// </summary>
        private bool Transfer(string fileName, byte[] settings)
        {
            bool acknowledged = true;
            if (fileName.Length != 0)
            {
                byte[] firmware = File.ReadAllBytes(fileName);
                this.port.BeginFWUpdate(firmware);
                acknowledged = this.port.SendData(firmware);
            }

            this.port.BeginSettingsUpdate(settings);
            acknowledged = this.port.SendData(settings) && acknowledged;
            this.port.CommitUpdate(null);
            return acknowledged;
        }

        private void SendDataProgressCallback(double progress)
        {
            this.percent = progress;
        }

        private void Event_ProgressTimerTick(object sender, EventArgs e)
        {
            // A percent of 0.425 becomes (int)42.5 = 42 and shows as "42%".
            this.progressBar.Value = (int)(this.percent * 100);
            this.progressLabel.Text = this.progressBar.Value + "%";
            if (this.transfer.IsCompleted)
            {
                this.progressTimer.Stop();
                this.executeButton.Enabled = true;
                // IsFaulted is checked first because reading Result on a faulted task rethrows its
                // exception.
                bool acknowledged = !this.transfer.IsFaulted && this.transfer.Result;
                if (acknowledged)
                {
                    this.progressBar.Value = 100;
                    this.progressLabel.Text = this.progressBar.Value + "%";
                }

                this.infoLabel.Text = acknowledged ? "X21 acknowledged the transfer" : "X21 did not acknowledge the transfer";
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
