/*
 * Tests the application's windows through their private controls. Modal prompts are handled by
 * Ui.Confirm armed before each click. The main form should enable Transfer only while the device
 * process answers. The transfer form should write firmware and grid settings that can be read
 * back, and report when no device is there. Other tests cover GsmModuleSettings, its grid
 * converters and the MAP analyzer's output.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ESMConfigurator;
using ESMConfigurator.Properties;
using GsmSettings;
using Xunit;

public class WindowTests
{
    [Fact]
    public void MainWindowSelectsTheX21AndEnablesTransferWhileItAnswers()
    {
        using (var form = new FormMain())
        {
            form.Show();
            var transfer = Ui.Field<Button>(form, "transferButton");
            // X21 is selected from the start, with "*.bin" as its file filter.
            Assert.Equal("X21", form.SelectDeviceCombo.Text);
            Assert.Equal("*.bin", ((FormMain.ComboBoxItem)form.SelectDeviceCombo.SelectedItem).Extension);

            using (new X21Device())
            {
                // Both waits give switchTimer, which ticks every 1000 ms, three ticks to notice
                // the change.
                Ui.Pump(() => transfer.Enabled, 3000);
                Assert.True(transfer.Enabled);
            }

            Ui.Pump(() => !transfer.Enabled, 3000);
            Assert.False(transfer.Enabled);
        }
    }

    private static Label Execute(TransferForm form)
    {
        var info = Ui.Field<Label>(form, "infoLabel");
        info.Text = "";
        // Armed before the click so the prompt titled X21 is accepted from inside its modal loop.
        Ui.Confirm("X21");
        Ui.Field<Button>(form, "executeButton").PerformClick();
        // An empty info label is the signal that the result is not in yet; the wait lasts up to 60
        // s.
        Ui.Pump(() => info.Text.Length != 0, 60000);
        return info;
    }

    [Fact]
    public void ExecuteLeavesTheFirmwareAndTheGridsSettingsOnTheX21()
    {
        string firmware = Path.GetTempFileName();
        // The file holds "X21 firmware 2.0", a zero byte, then more bytes. GetFWVersion later
        // returns the text before the zero.
        File.WriteAllBytes(firmware, Encoding.ASCII.GetBytes("X21 firmware 2.0\0code"));
        using (new X21Device())
        using (var main = new FormMain())
        {
            // Stops the main form from polling the port while the transfer form uses it.
            main.switchTimer.Enabled = false;
            using (var form = new TransferForm(main))
            {
                form.Show();
                // APN is read back below as the GPRS_NAME line.
                Ui.Field<GsmModuleSettings>(form, "moduleSettings").APN = "test.apn";
                Ui.Field<OpenFileDialog>(form, "openFileDialog").FileName = firmware;
                // a file dialog opened again and cancelled keeps the chosen firmware
                Ui.Confirm("Open", false);
                Ui.Field<Button>(form, "browseButton").PerformClick();

                Assert.Equal("X21 acknowledged the transfer", Execute(form).Text);
                Assert.Equal(100, Ui.Field<ProgressBar>(form, "progressBar").Value);
                Assert.Equal("100%", Ui.Field<Label>(form, "progressLabel").Text);

                // a firmware file that cannot be read ends the transfer unacknowledged
                Ui.Field<OpenFileDialog>(form, "openFileDialog").FileName = firmware + ".missing";
                // The info label is cleared again by Execute, so this text comes from the second
                // run.
                Assert.Equal("X21 did not acknowledge the transfer", Execute(form).Text);
                form.Close();
            }

            var port = new X21COMPortExchange(1000);
            Assert.True(port.GetSettings(out string settings, out _));
            Assert.Equal("X21 firmware 2.0", port.GetFWVersion());
            port.Disconnect();
            // The defaults come back with CRLF line ends, as ToText writes them, and with the new
            // GPRS_NAME.
            Assert.Equal(Resources.x21_default.Replace("\n", "\r\n").Replace("GPRS_NAME=internet", "GPRS_NAME=test.apn"), settings);
        }
        File.Delete(firmware);
    }

    [Fact]
    public void ExecuteWithoutTheX21SaysSo()
    {
        using (var main = new FormMain())
        using (var form = new TransferForm(main))
        {
            // With no device process running, no port answers.
            main.switchTimer.Enabled = false;
            form.Show();
            Assert.Equal("X21 is not connected", Execute(form).Text);
        }
    }

    [Fact]
    public void GsmSettingsPropertiesReadAndWriteTheirLines()
    {
        // The input mixes LF and CRLF line ends and includes a blank line.
        var settings = new GsmModuleSettings("PIN=1234\nPIN_USE=1\n\nALARM_CALL_NUMBER=3\r\nCAN_SPEED=500\nVOLTAGE_K=-20\nDNS_0=8.8.8.8");
        Assert.Equal("1234", settings.PinCode);
        Assert.True(settings.UsePINInMenu);
        Assert.Equal(3, settings.CallAttempts);
        Assert.Equal(500, settings.CanSpeed);
        Assert.Equal(-20, settings.AccK);

        settings.PinCode = "0000";
        settings.UsePINInMenu = false;
        settings.CallAttempts = 5;
        settings.CanSpeed = 100;
        settings.AccK = 15;
        // The output uses CRLF only, keeps the line order, drops the blank line and leaves DNS_0
        // as it was.
        Assert.Equal("PIN=0000\r\nPIN_USE=0\r\nALARM_CALL_NUMBER=5\r\nCAN_SPEED=100\r\nVOLTAGE_K=15\r\nDNS_0=8.8.8.8", settings.SaveToText());
    }

    [Fact]
    public void DefaultSettingsHoldEveryProperty()
    {
        var settings = new GsmModuleSettings(Resources.x21_default);
        foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(settings))
        {
            // Reads every property once, so any getter that throws on the default text fails the
            // test.
            property.GetValue(settings);
        }
        Assert.Equal("internet", settings.APN);
        Assert.Equal("8.8.4.4", settings.SecondaryDNS);
        // A CanSpeed of 0 is the value the converter shows as automatic.
        Assert.Equal(0, settings.CanSpeed);
    }

    [Fact]
    public void GridConvertersShowYesNoAndCanSpeeds()
    {
        var properties = TypeDescriptor.GetProperties(typeof(GsmModuleSettings));
        TypeConverter boolean = properties["UsePINInMenu"].Converter;
        Assert.Equal("Да", boolean.ConvertTo(true, typeof(string)));
        Assert.Equal("Нет", boolean.ConvertTo(false, typeof(string)));
        Assert.Equal(true, boolean.ConvertFrom("Да"));
        Assert.Equal(false, boolean.ConvertFrom("Нет"));

        TypeConverter canSpeed = properties["CanSpeed"].Converter;
        Assert.Equal("Авто", canSpeed.ConvertTo((ushort)0, typeof(string)));
        // ConvertToString gives the same text as ConvertTo with a string target.
        Assert.Equal("500 кБит/с", canSpeed.ConvertToString((ushort)500));
        Assert.Equal((ushort)0, canSpeed.ConvertFrom("Авто"));
        Assert.Equal((ushort)100, canSpeed.ConvertFrom("100 кБит/с"));
        Assert.Equal((ushort)500, canSpeed.ConvertFrom("500 кБит/с"));
    }

    [Fact]
    public void MapAnalyzerDisplaysTheTyreIdSearchMap()
    {
        using (var form = new UVisionC51MAPAnalyzer())
        {
            form.Show();
            var result = Ui.Field<RichTextBox>(form, "MapResultTextBox");
            var display = Ui.Field<Button>(form, "DisplayButton");

            // without a file, choosing the item shows nothing and Display shows no map (but an error, closed here)
            Ui.Call(form, "ParameterComboBoxSelectionChangeCommitted", null, null);
            // Closes the error window that Display shows with the form's own caption.
            Ui.Confirm(form.Text, false);
            display.PerformClick();
            Assert.Equal("", result.Text);

            string map = Path.GetTempFileName();
            File.WriteAllBytes(map, new byte[] { 2, 1, 2, 3, 4, 5, 6, 7, 0xAC });
            // The bytes go straight into the private hexFileData field, so no file dialog is
            // needed.
            form.GetType().GetField("hexFileData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, File.ReadAllBytes(map));
            File.Delete(map);
            display.PerformClick();
            Ui.Call(form, "ParameterComboBoxSelectionChangeCommitted", null, null);
            string shown = "40:1\t50:2\t60:3\t70:4\t00:5\t10:6\t20:7\t3a:c\t\n";
            // Display and then the selection each append the same line, so the map appears twice.
            Assert.Equal(shown + shown, result.Text);
        }
    }
}
