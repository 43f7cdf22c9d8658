// Stand-in for the ESM device's API library (ESMAPILib), not the real library: it has no device.
// The device ID comes from the environment variable ESM_DEVICE_ID (48 hex digits, 24 bytes); without it
// there is no device. Licences are always refused: this stand-in applies none.
using System;

namespace ESMConfigurator
{
	public static class ESMAPILib
	{
		public const int PRODUCT_KEY_LENGTH = 16;

		public static int GetIDSerial(byte[] buffer)
		{
			string id = Environment.GetEnvironmentVariable("ESM_DEVICE_ID");
			if (string.IsNullOrEmpty(id))
				return 1;

			Licensing.StringToByteArray(id).CopyTo(buffer, 0);
			return 0;
		}

		public static int GetSegment(byte[] buffer)
		{
			return 0;
		}

		public static int LoadLicenseFromStr(byte[] productKey, string xml)
		{
			return 1;
		}
	}
}
