/*
 * Fixed English strings for license states, port states, licensed module names, result messages
 * and button captions. As constants, their values are compiled directly into every caller.
 */
namespace Localization
{
	public static class Loc
	{
		public const string Localhost = "localhost";
		public const string ESMLicense = "ESM License";
		/// <summary>
		/// The trailing space lets a name be appended straight after this prefix.
		/// </summary>
		public const string OpenFailed = "Cannot open ";
		public const string Valid = "Valid";
		public const string Invalid = "Invalid";
		public const string IsOpen = "Open";
		public const string IsClosed = "Closed";
		public const string GeneralLicense = "General License";
		public const string Cycloidal = "Cycloidal";
		public const string RadioSwitch = "Radio Switch";
		public const string VSM8SlimCoils = "VSM8 Slim Coils";
		public const string LicenseFailMsg = "The license was not applied.";
		public const string LicenseApplied = "The license was applied.";
		public const string BTN_Ok = "OK";
		public const string Cancel = "Cancel";
	}
}
