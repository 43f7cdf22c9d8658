/*
 * Tests X21COMPortExchange against the device process on COM1. WithPort starts the device, opens
 * the port with 1000 ms timeouts, checks the connection and always disconnects before the device
 * stops. The tests cover the firmware version, the settings download in fragments, the upload and
 * commit, GSM updates after a reboot, a slow-booting device, no lost bytes under a steady stream
 * of answers, Exchange's null cases, the diagnostic form and LogUtil's formats.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ESMConfigurator;
using ESMConfigurator.Properties;
using Xunit;

public class X21LinkTests
{
    private static void WithPort(Action<X21COMPortExchange> test, int bootSeconds = 1)
    {
        using (new X21Device(bootSeconds))
        {
            var port = new X21COMPortExchange(1000);
            Assert.True(port.IsConnected());
            try
            {
                test(port);
            }
            finally
            {
                // The port closes before the device process is killed and its COM1 file deleted.
                port.Disconnect();
            }
        }
    }

    [Fact]
    public void ReadsTheFirmwareVersion()
    {
        WithPort(port => Assert.Equal("X21 stand-in 1.0", port.GetFWVersion()));
    }

    [Fact]
    public void DownloadsTheSettingsInFragments()
    {
        WithPort(port =>
        {
            Assert.True(port.GetSettings(out string text, out byte[] database));
            Assert.Equal(Resources.x21_default, text);
            // The raw database is the text plus a zero byte, the same form that ProtoDataGet
            // builds.
            Assert.Equal(Encoding.ASCII.GetBytes(text + "\0"), database);
        });
    }

    [Fact]
    public void UpdatedSettingsAreDownloadedAfterTheCommit()
    {
        WithPort(port =>
        {
            string text = Resources.x21_default.Replace("GPRS_NAME=internet", "GPRS_NAME=test.apn");
            byte[] data = DownloadProvider.ProtoDataGet(text);
            // The order is begin, send with acknowledgement, then commit; only after that does the
            // download show the new text.
            port.BeginSettingsUpdate(data);
            Assert.True(port.SendData(data));
            port.CommitUpdate(null);

            Assert.True(port.GetSettings(out string downloaded, out _));
            Assert.Equal(text, downloaded);
        });
    }

    [Fact]
    public void GsmModuleUpdateFollowsTheReboot()
    {
        WithPort(port =>
        {
            Assert.True(port.Reboot(10));
            Assert.True(port.GSMStartUpdate(new byte[] { 1, 2, 3 }));
            Assert.True(port.GSMSendUpdateData(new byte[] { 5, 6, 7, 8 }, 4));
            Assert.True(port.GSMConfirmUpdateData());
        });
    }

    [Fact]
    public void RebootWaitsForAStartPastTheFirstFiveSeconds()
    {
        // The device takes 6 s to boot, and Reboot(12) must still report success.
        WithPort(port => Assert.True(port.Reboot(12)), 6);
    }

    [Fact]
    public void NoReceivedByteIsLostWhileTheCallerTakesThem()
    {
        WithPort(port =>
        {
            const int answers = 300, answerLength = 21; // the version answer: 4 header bytes, "X21 stand-in 1.0\0"
            var requests = Task.Run(() =>
            {
                for (int i = 0; i < answers; i++)
                {
                    // A header-only version request: length 4 and type 0x0E.
                    port.SendRawData(new byte[] { 0x04, 0x00, 0x0E, 0x00 });
                    Thread.Sleep(1);
                }
            });
            var received = new List<byte>();
            var timer = Stopwatch.StartNew();
            // Drains the buffer while answers arrive, for up to 5 s.
            while (received.Count < answers * answerLength && timer.ElapsedMilliseconds < 5000)
                received.AddRange(port.GetUnprocessedData());
            requests.Wait();
            // 300 answers of 21 bytes make 6300 bytes, so none were lost or taken twice.
            Assert.Equal(answers * answerLength, received.Count);
        });
    }

    [Fact]
    public void ExchangeGivesNullWithoutAWholeAnswer()
    {
        WithPort(port =>
        {
            // The device gives no whole answer to this type within 0.3 s.
            Assert.Null(port.Exchange(X21COMPortExchange.MessageType.MSG_TYPE_BEGIN_UPDATE_ACK, null, 0, 0.3));
            // the version answer is shorter than the 100 payload bytes asked for
            Assert.Null(port.Exchange(X21COMPortExchange.MessageType.MSG_TYPE_REQUEST_VERSION, null, 100, 1));
        });
    }

    [Fact]
    public void DiagnosticSendShowsTheFrameAndTheAnswer()
    {
        using (new X21Device())
        using (var form = new X21Diagnostic())
        {
            form.Show();
            var input = Ui.Field<RichTextBox>(form, "inputTextBox");
            var result = Ui.Field<RichTextBox>(form, "resultTextBox");
            var send = Ui.Field<Button>(form, "exchangeButton");

            send.PerformClick();
            // Empty input shows nothing.
            Assert.Equal("", result.Text);

            // Four values are padded with zeros to ten, as the expected text shows; the length
            // field 0x0A matches that.
            input.Text = "0A 00 0E 00";
            send.PerformClick();
            var firstPort = Ui.Field<X21COMPortExchange>(form, "port");
            input.Text = "0A 00 C8 00";
            send.PerformClick();
            // the second Send goes through the port that the first one opened
            Assert.Same(firstPort, Ui.Field<X21COMPortExchange>(form, "port"));
            // more than ten values are all sent; a value that is not hex sends nothing
            input.Text = "0C 00 0E 00 00 00 00 00 00 00 00 00";
            send.PerformClick();
            input.Text = "0A 00 0G";
            send.PerformClick();
            form.Close();

            Func<string, byte[], string> exchange = (sent, answer) =>
                "Send: " + sent + "\n" + sent + " << [" + string.Join(" ", answer.Select(b => b.ToString("X2"))) + "]\n";
            var version = new byte[] { 0x15, 0x00, 0x0E, 0x00 }.Concat(Encoding.ASCII.GetBytes("X21 stand-in 1.0\0"));
            // The answer is 0x6C = 108 bytes: an 8-byte head with type 0xC0 and four zero bytes,
            // then the first 100 bytes of the default text.
            var fragment = new byte[] { 0x6C, 0x00, 0xC0, 0x00, 0, 0, 0, 0 }.Concat(Encoding.ASCII.GetBytes(Resources.x21_default).Take(100));
            Assert.Equal(
                exchange("0A 00 0E 00 00 00 00 00 00 00", version.ToArray()) + exchange("0A 00 C8 00 00 00 00 00 00 00", fragment.ToArray())
                + exchange("0C 00 0E 00 00 00 00 00 00 00 00 00", version.ToArray()) + "Not a hex value: 0G\n",
                result.Text);
        }
    }

    [Fact]
    public void LogUtilFormatsHexAndEightBitDigits()
    {
        // Each byte is two uppercase hex digits, separated by spaces.
        Assert.Equal("0A FF 00", LogUtil.getString(new byte[] { 0x0A, 0xFF, 0x00 }));
        // Each byte is eight binary digits, eight bytes to a line, with the ninth byte on a new
        // line.
        Assert.Equal(
            "00000001 00000010 00000011 00000100 00000101 00000110 00000111 00001000\n11111111",
            LogUtil.getStringDigit8(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 0xFF }));
    }
}
