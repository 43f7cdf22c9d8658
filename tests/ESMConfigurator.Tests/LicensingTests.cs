/*
 * Tests the Licensing form. They invoke its private link handler through reflection and read its
 * labels. The device ID comes from the ESM_DEVICE_ID environment variable, and the form reads a
 * Licenses/params.xml file. Other tests check that licensed parameters land in the panel for their
 * module, and check the hex-text and struct conversions that the form and Utils provide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESMConfigurator;
using Localization;
using Xml2CSharp;
using Xunit;

public class LicensingTests
{
    /// <summary>
    /// 48 hex digits, the 24 bytes the device ID variable holds.
    /// </summary>
    private const string Id = "0102030405060708090A0B0C0D0E0F101112131415161718";

    private static void Apply(Licensing licensing)
    {
        // The handler gets null as both sender and event arguments.
        Ui.Call(licensing, "linkLabel_LinkClicked", null, null);
    }

    [Fact]
    public void ApplyReadsParamsOnlyWithADevice()
    {
        Directory.CreateDirectory("Licenses");
        // The machine's SN is the same Id set below, with firmware version 2.5.
        File.WriteAllText("Licenses/params.xml", "<Root><Machines><GasMetrix SN=\"" + Id + "\"><FirmwareRevision Version=\"2.5\" /></GasMetrix></Machines></Root>");
        try
        {
            using (var licensing = new Licensing(null))
            {
                Apply(licensing);
                // Without ESM_DEVICE_ID the labels keep their bare captions.
                Assert.Equal("Device Info", Ui.Field<Label>(licensing, "labelDeviceInfo").Text);
                Assert.Equal("Device Version:", Ui.Field<Label>(licensing, "labelVersion").Text);

                Environment.SetEnvironmentVariable("ESM_DEVICE_ID", Id);
                Apply(licensing);
                Assert.Equal("Device Info ID:01020342484C45" + "08090A0B0C0D0E0F101112131415161718", Ui.Field<Label>(licensing, "labelDeviceInfo").Text);
                var version = Ui.Field<Label>(licensing, "labelVersion");
                Assert.Equal("Device Version:2.5", version.Text);
                // Checks that the version label is the topmost control at its own corner, so
                // nothing covers it.
                Assert.Same(version, licensing.GetChildAtPoint(new Point(version.Left + 1, version.Top + 1)));
            }
        }
        finally
        {
            // The finally block makes sure later tests start with no device and no Licenses
            // folder, even after a failed assert.
            Environment.SetEnvironmentVariable("ESM_DEVICE_ID", null);
            Directory.Delete("Licenses", true);
        }
    }

    [Fact]
    public void LicensedParametersShowInTheirModulesPanel()
    {
        using (var licensing = new Licensing(null))
        {
            licensing.LicensedParameters = new Params { MachineName = Loc.RadioSwitch, Param = { new Param { Name = "Channels", Value = "4" } } };
            Apply(licensing);

            // The panels are keyed by the MachineName of the licensed Params.
            var panel = Ui.Field<Dictionary<string, LicenseParametersPanel>>(licensing, "licenseParamPanelCollection")[Loc.RadioSwitch];
            Assert.Equal("4", panel.LicensedPanelInfo["Channels"]);
            // The first control shows "Name: Value".
            Assert.Equal("Channels: 4", panel.Controls[0].Text);
        }
    }

    /// <summary>
    /// Pack = 1 gives 2 + 4 = 6 bytes with no padding, which is the length StructToData returns
    /// below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct Header
    {
        public ushort Length;
        public uint Position;
    }

    [Fact]
    public void ConversionsOfHexTextAndStructures()
    {
        Assert.Equal(new byte[] { 0x0A, 0xFF }, Licensing.StringToByteArray("0aFF"));
        Assert.Equal(new byte[] { 0x0A, 0xFF }, Utils.StringToByteArray("0aFF"));
        // A hex text of odd length throws.
        Assert.Throws<ArgumentException>(() => Utils.StringToByteArray("ABC"));
        // This is armed before the "0G" call, so a modal window with this caption opened during
        // that call is closed instead of blocking the test.
        Ui.Confirm("Ошибка", false);
        Assert.Throws<ArgumentException>(() => Utils.StringToByteArray("0G"));
        Assert.Equal("0AFF", Utils.ByteArrayToString(new byte[] { 0x0A, 0xFF }));
        Assert.Equal("", Utils.ByteArrayToString(null));

        byte[] data = { 0x99, 0x34, 0x12, 0x78, 0x56, 0x34, 0x12 };
        // Starting at offset 1 skips 0x99; 34 12 reads as 0x1234 and 78 56 34 12 as 0x12345678.
        var header = Utils.DataToStruct<Header>(data, 1);
        Assert.Equal(0x1234, header.Length);
        Assert.Equal(0x12345678u, header.Position);
        Assert.Equal(new byte[] { 0x34, 0x12, 0x78, 0x56, 0x34, 0x12 }, Utils.StructToData(header));

        // GetUInt16LE puts the byte at the offset in the high half: 34 12 gives 0x3412, and
        // GetUInt32LE gives 0x34127856 from 34 12 78 56.
        Assert.Equal(0x3412, Utils.GetUInt16LE(data, 1));
        Assert.Equal(0x34127856u, Utils.GetUInt32LE(data, 1));
    }
}
