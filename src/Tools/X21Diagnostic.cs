/*
 * Provides a small console for sending hand-typed hex bytes to the X21 and showing its replies.
 * Send parses the input, pads it to at least ten bytes, sends it raw and reads a reply;
 * observeTimer prints any data that arrives later, once a second. Both paths format bytes through
 * LogUtil according to the two checkboxes and can prefix the reply with the last frame sent, kept
 * in savedContent. The port is created on the first Send and disconnected when the form closes.
 */
namespace ESMConfigurator
{
    using System;
    using System.Windows.Forms;

    public partial class X21Diagnostic : Form
    {
        private static readonly string TAG = "X21Diagnostic";
        /// <summary>
        /// Null until the first Send; replaced whenever it is found unconnected.
        /// </summary>
        private X21COMPortExchange port;
        /// <summary>
        /// Text of the last frame sent; before any send it is null and concatenates as an empty
        /// prefix.
        /// </summary>
        private string savedContent;

        public X21Diagnostic()
        {
            this.InitializeComponent();
        }

        private void Event_FormLoad(object sender, EventArgs e)
        {
            // Ticks do nothing until a Send has created the port.
            this.observeTimer.Start();
        }

        private X21COMPortExchange CreatePort()
        {
            return new X21COMPortExchange(1000);
        }

        private void Event_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.observeTimer.Stop();
            if (this.port != null)
            {
                this.port.Disconnect();
                this.port = null;
            }
        }

        private void Event_ObserveTimerTick(object sender, EventArgs e)
        {
            if (this.port != null)
            {
                if (this.port.IsConnected())

                {
                    // Get data if data is available
                    if (this.port.IsDataAvailable())
                    {
                        byte[] readData = this.port.GetUnprocessedData();
                        if (readData != null)
                        {
                            string received;
                            if (this.showDigit8BitCheckBox.Checked == false)
                            {
                                received = LogUtil.getString(readData);
                            }
                            else
                            {
                                received = LogUtil.getStringDigit8(readData);
                            }

                            // With Show Frame checked, the line holds the last sent frame, then "
                            // << [", the reply and "]".
                            if (this.showFrameCheckBox.Checked == true)
                            {
                                this.resultTextBox.AppendText(savedContent + " << [" + received + "]\n");
                            }
                            else
                            {
                                this.resultTextBox.AppendText(received + "\n");
                            }
                        }
                    }
                }
            }
        }

        // Event close button pressed
        private void Event_CloseButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Event_ExchangeButtonClick(object sender, EventArgs e)
        {
            // Input null string do nothing
            if (this.inputTextBox.Text.Length == 0)
            {
                return;
            }

            if (this.port == null || !this.port.IsConnected())
            {
                this.port = this.CreatePort();
            }

            if (this.port != null)
            {
                // Input "1 a,FF" splits on spaces and commas into 1, a and FF, giving bytes 0x01,
                // 0x0A and 0xFF, followed by seven zero bytes of padding.
                string[] buffer = this.inputTextBox.Text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                byte[] sendData = new byte[Math.Max(10, buffer.Length)];
                for (int i = 0; i < buffer.Length; i++)
                {
                    try
                    {
                        // The cast keeps only the low byte, so "1FF" sends 0xFF; a token that is
                        // not hex or overflows 32 bits stops the send before anything goes out.
                        sendData[i] = (byte)Convert.ToInt32(buffer[i], 16);
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        this.resultTextBox.AppendText("Not a hex value: " + buffer[i] + "\n");
                        return;
                    }
                }

                // Send and receive
                this.port.SendRawData(sendData);
                // Stored after sending, so timer lines that follow are tagged with this frame.
                savedContent = LogUtil.getString(sendData);
                this.resultTextBox.AppendText("Send: " + LogUtil.getString(sendData) + "\n");
                // A null reply is reported as a failure rather than skipped.
                byte[] readData = this.port.ReadData(2);

                // Set check or not
                if (readData != null)
                {
                    string received;
                    if (this.showDigit8BitCheckBox.Checked == false)
                    {
                        received = LogUtil.getString(readData);
                    }
                    else
                    {
                        received = LogUtil.getStringDigit8(readData);
                    }

                    if (this.showFrameCheckBox.Checked == true)
                    {
                        this.resultTextBox.AppendText(savedContent + " << [" + received + "]\n");
                    }
                    else
                    {
                        this.resultTextBox.AppendText(received + "\n");
                    }
                }
                else
                {
                    this.resultTextBox.AppendText("Get data response fail\n");
                }
            }
            else
            {
                this.resultTextBox.AppendText("COMPortExchange instance create fail.");
            }
        }
    }
}
