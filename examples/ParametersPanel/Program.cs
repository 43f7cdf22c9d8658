// Example: shows the parameters of params.xml in a ParametersPanel, with the current option of each
// taken from a table of device values (option ID -> value the device reports for it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESMConfigurator;
using Xml2CSharp;

internal static class Program
{
    private static readonly Dictionary<UInt32, UInt32> DeviceValues = new Dictionary<UInt32, UInt32>
    {
        { 0x0010, 1 }, { 0x0011, 1 }, { 0x0020, 0 }, { 0x0021, 1 },
    };

    [STAThread]
    private static void Main()
    {
        Params parameters;
        using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params.xml")))
        {
            parameters = (Params)new XmlSerializer(typeof(Params)).Deserialize(file);
        }

        var panel = new ParametersPanel { Parameters = parameters, NameHeight = 20, Dock = DockStyle.Fill };
        panel.OnGetValue += (UInt32 id, out UInt32 value) => DeviceValues.TryGetValue(id, out value);
        panel.ShowParametersPanel(false, 150, 100, false);

        foreach (Param param in parameters.Param)
        {
            Option option = panel.GetParameterValue(param);
            panel.SetParameterValue(param, option, true);
            Console.WriteLine(param.Name + ": " + (option == null ? "(no option matches)" : option.Values[0].DisplayValue));
        }

        var form = new Form { Text = "ParametersPanel example", Width = 340, Height = 200 };
        form.Controls.Add(panel);
        Application.Run(form);
    }
}
