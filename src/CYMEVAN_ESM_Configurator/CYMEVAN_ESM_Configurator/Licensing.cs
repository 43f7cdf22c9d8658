/*
 * Shows the licensing window: four tabs of license parameters, one per licensed module, plus the
 * device ID and firmware version read from the device and from Licenses/params.xml. Pressing Apply
 * reloads device info via LoadDeviceInfo, which rebuilds licensedParameters, then pushes each
 * module's parameters into its panel through UpdatePanelParams. The panel chosen depends on where
 * the module's localized name falls in a sorted name list. Online Apply loads a chosen XML license
 * file and hands it to ESMAPILib. licensedParameters, keyed by machine name, is the state shared
 * by the setter, the loader and the panel update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using Xml2CSharp;
using System.Diagnostics;
using System.Linq;

namespace ESMConfigurator
{
	public class Licensing : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Label labelDeviceInfo;
		private Label labelLicenseInfo;
		private Label labelVersion;
		private LinkLabel linkLabel1;
		private Label labelStatus;
		private Panel pnlLicenseParams;
		private Panel pnlLicenseText;
		private OpenFileDialog openLicFileDialog;
		private LinkLabel linkLabelOnlineApply;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{

				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the form: a parameter panel on top, holding the tab control, and a text panel
		/// below. The Online Apply link starts hidden, and the form has no control box in its title
		/// bar.
		/// </summary>
		private void InitializeComponent()
		{
			labelDeviceInfo = new Label();
			labelLicenseInfo = new Label();
			labelVersion = new Label();
			linkLabel1 = new LinkLabel();
			this.pnlLicenseParams = new Panel();
			this.pnlLicenseText = new Panel();
			this.openLicFileDialog = new OpenFileDialog();
			this.linkLabelOnlineApply = new LinkLabel();
			this.SuspendLayout();

			labelDeviceInfo.AutoSize = true;
			labelDeviceInfo.Location = new System.Drawing.Point(12, 9);
			labelDeviceInfo.Name = "label1";
			labelDeviceInfo.Size = new System.Drawing.Size(96, 12);
			labelDeviceInfo.Text = "Device Info";
			//
			// labelLicenseInfo
			//
			labelLicenseInfo.AutoSize = true;
			labelLicenseInfo.Location = new System.Drawing.Point(76, 270);
			labelLicenseInfo.Name = "label2";
			labelLicenseInfo.Size = new System.Drawing.Size(100, 12);
			labelLicenseInfo.Text = "License Information";
			//
			// labelVersion
			//
			labelVersion.AutoSize = true;
			labelVersion.Location = new System.Drawing.Point(500, 9);
			labelVersion.Name = "labelVersion";
			labelVersion.Size = new System.Drawing.Size(75, 12);
			labelVersion.Text = "Device Version:";

			linkLabel1.AutoSize = true;
			linkLabel1.Location = new Point(500, 270);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new System.Drawing.Size(35, 13);
			linkLabel1.TabIndex = 1;
			linkLabel1.TabStop = true;
			linkLabel1.Text = "Apply";
			linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			//
			// pnlLicenseParams
			//
			this.pnlLicenseParams.BackColor = Color.MistyRose;
			this.pnlLicenseParams.Location = new System.Drawing.Point(80, 20);
			this.pnlLicenseParams.Name = "pnlLicenseParams";
			this.pnlLicenseParams.Size = new Size(500, 250);
			this.pnlLicenseParams.TabIndex = 0;

			this.pnlLicenseText.BackColor = Color.MistyRose;
			this.pnlLicenseText.Location = new System.Drawing.Point(11, 285);
			this.pnlLicenseText.Name = "pnlLicenseText";
			this.pnlLicenseText.Size = new Size(603, 120);
			this.pnlLicenseText.TabIndex = 0;
			//
			// openFileDialog
			//
			this.openLicFileDialog.FileName = "openFileDialog1";
			//
			// linkLabelOnlineApply
			//
			this.linkLabelOnlineApply.AutoSize = true;
			this.linkLabelOnlineApply.Location = new System.Drawing.Point(500, 420);
			this.linkLabelOnlineApply.Name = "linkLabelOnlineApply";
			this.linkLabelOnlineApply.Size = new System.Drawing.Size(35, 13);
			this.linkLabelOnlineApply.Text = "Online Apply";
			this.linkLabelOnlineApply.Visible = false;
			this.linkLabelOnlineApply.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelOnlineApply_LinkClicked);

			//
			// Licensing
			//
			this.ClientSize = new System.Drawing.Size(650, 450);
			this.ControlBox = false;
			this.Controls.Add(this.labelDeviceInfo);
			this.Controls.Add(this.labelLicenseInfo);
			this.Controls.Add(labelVersion);
			this.Controls.Add(this.pnlLicenseParams);
			this.Controls.Add(this.pnlLicenseText);
			this.Controls.Add(linkLabel1);
			this.Controls.Add(this.linkLabelOnlineApply);
			this.Name = "Licensing";
			this.Text = Localization.Loc.ESMLicense;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		FormMain parentForm;
		SortedDictionary<string, Params> licensedParameters = new SortedDictionary<string, Params>();
		TabControl tabControlLicenses;
		string[] paramsToUpload;
		/// <summary>
		/// Maps each localized module name to its panel, and UpdatePanelParams finds the General
		/// License panel by that name.
		/// </summary>
		Dictionary<string, LicenseParametersPanel> licenseParamPanelCollection = new Dictionary<string, LicenseParametersPanel>();

		public Licensing(FormMain formMain)
		{
			InitializeComponent();

			parentForm = formMain;

			// Builds one docked tab per module in a fixed order; the panel's LicensedModuleName is
			// the same localized string used as its dictionary key.
			tabControlLicenses = new TabControl { Dock = DockStyle.Fill };
			foreach (string moduleName in new string[] { Localization.Loc.GeneralLicense, Localization.Loc.Cycloidal, Localization.Loc.RadioSwitch, Localization.Loc.VSM8SlimCoils })
			{
				LicenseParametersPanel panel = new LicenseParametersPanel { LicensedModuleName = moduleName, Dock = DockStyle.Fill };
				TabPage tab = new TabPage(moduleName);
				tab.Controls.Add(panel);
				tabControlLicenses.TabPages.Add(tab);
				licenseParamPanelCollection[moduleName] = panel;
			}
			pnlLicenseParams.Controls.Add(tabControlLicenses);
		}

		public Params LicensedParameters
		{
			// Stores by MachineName, so a second Params with the same name replaces the first;
			// LoadDeviceInfo discards these entries when it finds a matching GasMetrix.
			set { licensedParameters[value.MachineName] = value; }
		}

		public void LoadDeviceInfo()
		{
			// The device fills a 24-byte buffer; any nonzero return leaves the form untouched.
			byte[] idSerial = new byte[24];
			int returnValue = ESMAPILib.GetIDSerial(idSerial);

			if (returnValue != 0)
				return;

			// The ID is kept as 48 uppercase hex characters and matched against the SN attribute
			// below.
			string cid = Utils.ByteArrayToString(idSerial);

			// Bytes 3 to 6 of the same buffer are overwritten before it is reused as the request
			// to GetSegment, whose result is shown as the device ID.
			idSerial[3] = 0x42;
			idSerial[4] = 0x48;
			idSerial[5] = 0x4C;
			idSerial[6] = 0x45;

			ESMAPILib.GetSegment(idSerial);

			labelDeviceInfo.Text += " ID:" + Utils.ByteArrayToString(idSerial);

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;

			try
			{
				// The path is relative to the working directory; a missing file returns silently,
				// while a file that fails to load shows a message.
				string fname = @"Licenses/params.xml";
				if (!System.IO.File.Exists(fname))
					return;

				xmlDoc.Load(fname);
			}
			catch
			{
				MessageBox.Show(Localization.Loc.OpenFailed + @"Licenses/params.xml");
				return;
			}

			XmlNodeList metrixes = xmlDoc.GetElementsByTagName("Machines");

			List<Params> pl = new List<Params>();

			foreach (XmlNode metr in metrixes)
			{
				foreach (XmlNode child in metr)
				{
					if (child.Name == "GasMetrix")
					{
						// A GasMetrix element without an SN attribute throws here; the Apply
						// handler catches it and shows the message.
						if (child.Attributes["SN"].Value == cid)
						{
							// The dictionary is reset per matching machine, so repeated matches
							// never hit a duplicate key on Add.
							licensedParameters = new SortedDictionary<string, Params>();

							Params params1 = new Params { MachineName = "GasMetrix" };

							foreach (XmlNode subChild in child)
							{
								if (subChild.Name == "Product")
								{
									params1.Product = subChild.Attributes["Name"].Value;
								}
								else if (subChild.Name == "PurchaseDate")
								{
									params1.PurchaseDate = subChild.Attributes["Date"].Value;
								}
								else if (subChild.Name == "Mode")
								{
									params1.Mode = subChild.Attributes["Name"].Value;
								}
								else if (subChild.Name == "FirmwareRevision")
								{
									params1.Version = subChild.Attributes["Version"].Value;
								}
							}

							labelVersion.Text += params1.Version;

							licensedParameters.Add("GasMetrix", params1);

							pl.Add(params1);
						}
					}
					else if (child.Name == "DeviceParameters")
					{
						// Integer fields use Convert.ToInt32, so non-numeric text throws
						// FormatException up to the Apply handler.
						Param p = new Param();

						foreach (XmlNode subChild in child.ChildNodes)
						{
							if (subChild.Name == "ID")
							{
								p.ID = subChild.InnerText;
							}
							else if (subChild.Name == "CategoryId")
							{
								p.CategoryId = Convert.ToInt32(subChild.InnerText);
							}
							else if (subChild.Name == "Name")
							{
								p.Name = subChild.InnerText;
							}
							else if (subChild.Name == "Value")
							{
								p.Value = subChild.InnerText;
							}
							else if (subChild.Name == "ValueType")
							{
								p.ValueType = Convert.ToInt32(subChild.InnerText);

							}
							else if (subChild.Name == "UnitId")
							{
								p.UnitId = Convert.ToInt32(subChild.InnerText);
							}
							else if (subChild.Name == "Condition")
							{
								p.Condition = Convert.ToInt32(subChild.InnerText);
							}
						}

						// Only machines already collected earlier in document order are searched,
						// and a parameter whose ID none of them holds is dropped, not added.
						foreach (Params ps in pl)
						{
							Param pr = null;

							foreach (Param pa in ps.Param)
							{
								if (pa.ID == p.ID)
								{
									pr = pa;
									break;
								}
							}

							if ((pr != null) && (p.ID == pr.ID))
							{
								ps.Param.Remove(pr);
								ps.Param.Add(p);
							}
						}
					}
				}
			}

			return;
		}

		/// <summary>
		/// With code 1, boolean text is inverted, e.g. "TRUE" becomes "0". Otherwise the value is
		/// accepted only if it is an integer or one of the four localized state labels; then "0"
		/// becomes Valid, "1" becomes Invalid, and outValue is true. ValueType 0 leaves everything
		/// unchanged with outValue false.
		/// </summary>
		void ConvertPortableFunction(Param p, byte code, out bool outValue)
		{
			outValue = false;
			int val;

			if (p.ValueType == 0)
				return;

			if (code == 1)
			{
				if (p.Value == "FALSE" || p.Value == "0")
					p.Value = "1";
				else if (p.Value == "TRUE" || p.Value == "1")
					p.Value = "0";
			}
			else
			{
				if ( (!int.TryParse(p.Value, out val)) && (p.Value != Localization.Loc.Valid) && (p.Value != Localization.Loc.Invalid) && (p.Value != Localization.Loc.IsOpen) && (p.Value != Localization.Loc.IsClosed))
				{
					outValue = false;
				}
				else
				{
					if (p.Value != Localization.Loc.Valid)
						if (p.Value == "0")
							p.Value = Localization.Loc.Valid;
					if (p.Value != Localization.Loc.Invalid)
							if (p.Value == "1")
							p.Value = Localization.Loc.Invalid;
					if (p.Value != Localization.Loc.IsOpen)
							if (p.Value == "0")
							p.Value = Localization.Loc.IsOpen;
					if (p.Value != Localization.Loc.IsClosed)
							if (p.Value == "1")
							p.Value = Localization.Loc.IsClosed;

					outValue = true;
				}
			}
		}

		void UpdatePanelParams(LicenseParametersPanel panel, int objIndex)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();

			// A panel whose module name has no entry in licensedParameters is left as it is.
			if (licensedParameters.TryGetValue(panel.LicensedModuleName, out Params paramsToUploadValue))
			{
				foreach (Param p in paramsToUploadValue.Param)
					parameters[p.Name] = p.Value;

				switch (objIndex)
				{
					case -1:
						{
							panel.LicensedPanelInfo = parameters;
							break;
						}
					// Index 0 is whichever module name sorts first under the current localization;
					// that panel copies the General License panel's current info instead of its
					// own.
					case 0:
						{
							LicenseParametersPanel generalLicPanel = null;

							foreach (LicenseParametersPanel p in licenseParamPanelCollection.Values)
							{
								if (p.LicensedModuleName == Localization.Loc.GeneralLicense)
								{
									generalLicPanel = p;
									break;
								}
							}

							if (generalLicPanel != null)
							{
								panel.LicensedPanelInfo = generalLicPanel.LicensedPanelInfo;
							}

							break;
						}
					default:
						{
							// Any other index sets both this panel and the General License panel
							// to this module's parameters, so the result depends on dictionary
							// iteration order.
							panel.LicensedPanelInfo = parameters;

							foreach (LicenseParametersPanel p in licenseParamPanelCollection.Values)
							{
								if (p.LicensedModuleName == Localization.Loc.GeneralLicense)
								{
									p.LicensedPanelInfo = parameters;
									break;
								}
							}
							break;
						}
				}
			}
		}

		// Open Online License file
		void linkLabelOnlineApply_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			openLicFileDialog.Filter = "Xml files (*.xml)|*.xml";
			openLicFileDialog.FilterIndex = 1;
			openLicFileDialog.Multiselect = false;

			DialogResult dr = openLicFileDialog.ShowDialog();

			if (dr == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					XmlDocument xDoc = new XmlDocument();
					xDoc.XmlResolver = null;
					xDoc.Load(openLicFileDialog.FileName);

					// The key buffer is PRODUCT_KEY_LENGTH bytes, and the whole document is passed
					// as its OuterXml string; a nonzero return is reported as failure.
					byte[] prKey = new byte[ESMAPILib.PRODUCT_KEY_LENGTH];

					for (int i = 0; i < ESMAPILib.PRODUCT_KEY_LENGTH; i++)
						prKey[i] = 0x00;

					if (ESMAPILib.LoadLicenseFromStr(prKey, xDoc.OuterXml) != 0)
						MessageAlert(Localization.Loc.LicenseFailMsg);
					else
						MessageAlert(Localization.Loc.LicenseApplied);
				}
				catch (Exception ex)
				{
					MessageAlert(ex.Message);
				}
			}
		}

		private void MessageAlert(string message)
		{
			MessageBox.Show(message, Localization.Loc.ESMLicense);
		}

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				paramsToUpload = new string[] { Localization.Loc.Cycloidal, Localization.Loc.GeneralLicense, Localization.Loc.RadioSwitch, Localization.Loc.VSM8SlimCoils };

				// Sorting is required for BinarySearch below, and both use the same default string
				// comparer; since all four panel names are in the array, each panel gets its
				// sorted index, 0 to 3.
				Array.Sort(paramsToUpload);

				LoadDeviceInfo();

				foreach (KeyValuePair<string, LicenseParametersPanel> pair in licenseParamPanelCollection)
				{
					int looptype = Array.BinarySearch(paramsToUpload, pair.Value.LicensedModuleName);

					UpdatePanelParams(pair.Value, looptype);
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
				MessageAlert(ex.Message);
			}
		}

		/// <summary>
		/// Convert hex string to byte array
		/// </summary>
		/// <param name="hex">String holding hex numbers</param>
		/// <returns>Byte array</returns>
		public static byte[] StringToByteArray(string hex)
		{
			// Takes every even index and parses two hex characters there, e.g. "0A1F" gives {0x0A,
			// 0x1F}; an odd-length string makes the last Substring throw.
			return Enumerable.Range(0, hex.Length)
				.Where(x => x % 2 == 0)
				.Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
				.ToArray();
		}

	}
}
