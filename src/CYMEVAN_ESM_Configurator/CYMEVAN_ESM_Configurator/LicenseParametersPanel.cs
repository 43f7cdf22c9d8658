/*
 * A panel holding one docked label that shows each entry of the licensed-panel info dictionary as
 * "key: value" on its own line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ESMConfigurator
{
	public class LicenseParametersPanel : Panel
	{
		private Dictionary<string, string> licensedPanelInfo = new Dictionary<string, string>();
		private Label infoLabel = new Label { Dock = DockStyle.Fill };

		public LicenseParametersPanel()
		{
			Controls.Add(infoLabel);
		}

		public string LicensedModuleName { get; set; }

		public Dictionary<string, string> LicensedPanelInfo
		{
			get { return licensedPanelInfo; }
			set
			{
				licensedPanelInfo = value;
				// The label is rebuilt only when a whole dictionary is assigned, so later edits to
				// the returned dictionary leave the text unchanged.
				infoLabel.Text = string.Join("\n", value.Select(pair => pair.Key + ": " + pair.Value));
			}
		}
	}
}
