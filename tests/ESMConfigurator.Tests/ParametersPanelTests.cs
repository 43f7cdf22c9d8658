/*
 * Tests ParametersPanel with a small parameter set in XML and a fixed table of device values
 * behind OnGetValue. They check how the XML deserializes, which option the panel picks, how a
 * chosen option is shown and whether OnUpdateValue fires, which parameters are reported as
 * undefined, and how ForcedParameters filters the list when skipUnvisible is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESMConfigurator;
using Xml2CSharp;
using Xunit;

public class ParametersPanelTests
{
    /// <summary>
    /// Lock has two options, Siren has one, and Undefined has none.
    /// </summary>
    private const string Xml =
        "<Params>" +
        "<Param Name=\"Lock\"><Option ID=\"0010\" Value=\"0000\"><Values DisplayValue=\"Off\" /></Option><Option ID=\"0011\" Value=\"0001\"><Values DisplayValue=\"On\" /></Option></Param>" +
        "<Param Name=\"Siren\"><Option ID=\"0020\" Value=\"0002\"><Values DisplayValue=\"Loud\" /></Option></Param>" +
        "<Param Name=\"Undefined\" />" +
        "</Params>";

    /// <summary>
    /// The device reports 1 for IDs 0x10 and 0x11 and 7 for 0x20.
    /// </summary>
    private static readonly Dictionary<uint, uint> DeviceValues = new Dictionary<uint, uint> { { 0x10, 1 }, { 0x11, 1 }, { 0x20, 7 } };

    private static ParametersPanel Panel(bool skipUnvisible = false, Params forced = null)
    {
        // Parameters and the handler are set before ShowParametersPanel builds the controls.
        var panel = new ParametersPanel { Parameters = (Params)new XmlSerializer(typeof(Params)).Deserialize(new StringReader(Xml)), NameHeight = 20, ForcedParameters = forced };
        panel.OnGetValue += (uint id, out uint value) => DeviceValues.TryGetValue(id, out value);
        panel.ShowParametersPanel(false, 100, 100, skipUnvisible);
        return panel;
    }

    [Fact]
    public void ParamsXmlGivesParamsOptionsAndDisplayValues()
    {
        Params parameters = Panel().Parameters;
        Assert.Equal(new[] { "Lock", "Siren", "Undefined" }, parameters.Param.ConvertAll(p => p.Name));
        Option on = parameters.Param[0].Option[1];
        Assert.Equal("0011", on.ID);
        Assert.Equal("0001", on.Value);
        Assert.Equal("On", on.Values[0].DisplayValue);
    }

    [Fact]
    public void GetParameterValuePicksTheOptionTheDeviceReports()
    {
        using (var panel = Panel())
        {
            // The device reports 1 for both of Lock's IDs, and only "On" has Value 0001, so "On"
            // is picked. Siren's only option has Value 0002 while the device reports 7, so the
            // result is null.
            Assert.Equal("On", panel.GetParameterValue(panel.Parameters.Param[0]).Values[0].DisplayValue);
            Assert.Null(panel.GetParameterValue(panel.Parameters.Param[1]));
            // The index overload gives 0x11 for Lock, the ID of its picked option, and 0 for index
            // 5, which is past the three parameters.
            Assert.Equal(0x11u, panel.GetParameterValue(0));
            Assert.Equal(0u, panel.GetParameterValue(5));
        }
    }

    [Fact]
    public void SetParameterValueShowsTheOptionAndFiresUpdate()
    {
        using (var panel = Panel())
        {
            var updated = new List<Param>();
            panel.OnUpdateValue += updated.Add;
            Param siren = panel.Parameters.Param[1];

            panel.SetParameterValue(siren, siren.Option[0], true);
            // The value label is found by name, and the next assert checks that it is the topmost
            // control at its corner.
            Control value = panel.Controls.Find("label1", true)[0];
            Assert.Equal("Loud", value.Text);
            Assert.Same(value, panel.GetChildAtPoint(new Point(value.Left + 1, value.Top + 1)));
            // Passing true shows the option without raising OnUpdateValue; passing false raises it
            // once with the Param.
            Assert.Empty(updated);

            panel.SetParameterValue(siren, siren.Option[0], false);
            Assert.Equal(new[] { siren }, updated);
        }
    }

    [Fact]
    public void IsAllParametersDefinedListsParamsWithoutOptions()
    {
        var undefined = new List<string>();
        Assert.False(Panel().IsAllParametersDefined(ref undefined));
        // Only Undefined has no options, so it alone is added to the list passed by ref.
        Assert.Equal(new[] { "Undefined" }, undefined);
    }

    [Fact]
    public void SkipUnvisibleLeavesOutOnlyTheForcedParameters()
    {
        Func<ParametersPanel, string[]> names = panel => panel.Controls.OfType<LinkLabel>().Select(l => l.Text).ToArray();
        Assert.Equal(new[] { "Lock", "Siren", "Undefined" }, names(Panel(true)));
        // The forced name "lock" hides Lock even though its case differs.
        Assert.Equal(new[] { "Siren", "Undefined" }, names(Panel(true, new Params { Param = { new Param { Name = "lock" } } })));
    }
}
