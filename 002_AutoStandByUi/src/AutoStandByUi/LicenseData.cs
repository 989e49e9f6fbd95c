// The licence as it is kept in the licence file (CommonConfigPath), and the licence key file an installation may bring.
using System.IO;
using Localization;

namespace AutoStandByUi
{
	public class LicenseData
	{
		public string LicenseKey { get; set; }
		public string ActivationKey { get; set; }
		public string UserDetails { get; set; }
		public string HardwareID { get; set; }
		public string RegistrationInfo { get; set; }
	}

	public static class LicenseFileReader
	{
		public static string FindLicenseKey(out string source)
		{
			foreach (string path in new string[2] { MainForm.AppDirectoryConfig, MainForm.UserConfigPath })
			{
				if (!File.Exists(path))
				{
					continue;
				}
				foreach (string line in File.ReadAllLines(path))
				{
					if (line.Trim().Length > 0)
					{
						source = path;
						return line.Trim();
					}
				}
			}
			source = StringTable.R();
			return null;
		}
	}
}
