/*
 * Lists the serial ports Windows reports through WMI by querying Win32_SerialPort on the local
 * machine and copying each port's Name and Description into a COMPortInfo. GetCOMPortsInfo builds
 * its connection through the nested WmiConnection helpers, first the options, then a scope that
 * uses them. Any failure during the query is swallowed, so callers get whatever ports were
 * collected before it, possibly none.
 */
using System.Collections.Generic;
using System.Management;

namespace ESMConfigurator
{
  public class COMPortInfo
	{
    public string Name { get; set; }
		public string Description { get; set; }

		public static List<COMPortInfo> GetCOMPortsInfo()
		{
			List<COMPortInfo> comPortInfoList = new List<COMPortInfo>();

			try
			{
				var connectionOptions = WmiConnection.CreateConnectionOptions();

				// The scope path is "\\" + machine name + "\root\CIMV2", for example
				// \\<Localhost>\root\CIMV2.
				var connectionScope = WmiConnection.CreateScope(Localization.Loc.Localhost, connectionOptions, @"\root\CIMV2");

				string queryString = @"SELECT * FROM Win32_SerialPort";
				ObjectQuery objectQuery = new ObjectQuery(queryString);

				ManagementObjectSearcher comPortSearcher = new ManagementObjectSearcher(connectionScope, objectQuery);

				using (comPortSearcher)
				{
					var moc = comPortSearcher.Get();

					foreach (ManagementObject w in moc)
					{
						// The properties are cast straight to string, so a port lacking a value
						// yields a null Name or Description rather than an exception.
						COMPortInfo comPortInfo = new COMPortInfo() { Name = (string)w["Name"], Description = (string)w["Description"] };

						comPortInfoList.Add(comPortInfo);
					}
				}
			}
			catch { }

			return comPortInfoList;
		}

		internal class WmiConnection
		{
			public static ConnectionOptions CreateConnectionOptions()
			{
				var connectionOptions = new ConnectionOptions();
				// PacketPrivacy asks WMI to encrypt and sign every packet of the connection.
				connectionOptions.Authentication = AuthenticationLevel.PacketPrivacy;

				return connectionOptions;
			}

			public static ManagementScope CreateScope(string machineName, ConnectionOptions options, string path)
			{
				var connectionScope = new ManagementScope
				{
					Path = new ManagementPath(@"\\" + machineName + path),
					Options = options
				};

				return connectionScope;
			}
		}
	}
}
