/*
 * The main window lists the X21 device in its combo box and uses a timer to check for a connected
 * X21 port, enabling the transfer button only while one answers. Its buttons open the transfer,
 * map analyzer and licensing windows. The transfer button stops the checking timer before its
 * modal dialog opens.
 */
namespace ESMConfigurator
{
    using System;
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
        public FormMain()
        {
            this.InitializeComponent();
            this.SelectDeviceCombo.Items.Add(new ComboBoxItem("X21", "*.bin"));
            this.SelectDeviceCombo.SelectedIndex = 0;
        }

        public class ComboBoxItem
        {
            public ComboBoxItem(string text, string extension)
            {
                this.Text = text;
                this.Extension = extension;
            }

            public string Text { get; set; }

            public string Extension { get; set; }

            /// <summary>
            /// The combo box shows the item by calling ToString, so this Text is what the user
            /// sees.
            /// </summary>
            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Each tick opens a new port exchange. It disconnects again right away, so the port stays
        /// free between checks.
        /// </summary>
        private void Event_SwitchTimerTick(object sender, EventArgs e)
        {
            X21COMPortExchange port = new X21COMPortExchange(1000);
            this.transferButton.Enabled = port.IsConnected();
            if (port.IsConnected())
            {
                port.Disconnect();
            }
        }

        private void Event_TransferButtonClick(object sender, EventArgs e)
        {
            // This keeps ticks from opening the port during the transfer, and nothing here turns
            // the timer back on afterwards.
            this.switchTimer.Enabled = false;
            new TransferForm(this).ShowDialog();
        }

        private void Event_AnalyzerButtonClick(object sender, EventArgs e)
        {
            new UVisionC51MAPAnalyzer().Show();
        }

        private void Event_LicenseButtonClick(object sender, EventArgs e)
        {
            new Licensing(this).Show();
        }
    }
}
