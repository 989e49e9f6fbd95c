// MainForm's licence members: the licence file, the licence server client, storing an activation and showing the
// licence state; the entry points of the licence window (InfoDialog) and of the Help menu's licence items.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Stays DateTime.MinValue until SetTrialStarted stores an end date.
		/// </summary>
		public DateTime TrialEnd = DateTime.MinValue;
		/// <summary>
		/// The single pending timer that clears the status label. ShowStatusMessage disposes it
		/// before showing new text, so an older timeout cannot erase a newer message.
		/// </summary>
		private System.Windows.Forms.Timer statusMessageTimer;

		/// <summary>
		/// UTF-8 is used both to encode posted data and to decode replies. Network errors are not
		/// caught here, so they reach the caller.
		/// </summary>
		internal static class ServerClient
		{
			public static string Get(string url)
			{
				using (var client = new WebClient())
				{
					client.Encoding = Encoding.UTF8;
					return client.DownloadString(url);
				}
			}

			public static string Post(string url, string data)
			{
				using (var client = new WebClient())
				{
					client.Encoding = Encoding.UTF8;
					client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
					return client.UploadString(url, data);
				}
			}
		}

		internal static class RequestBuilder
		{
			/// <summary>
			/// Each entry is a name/value pair, and both parts are escaped. For example, {"key","a
			/// b"} and {"id","1"} give key=a%20b&amp;id=1. An entry with fewer than two elements
			/// throws IndexOutOfRangeException.
			/// </summary>
			public static string Build(List<string[]> fields)
			{
				var parts = new List<string>();
				foreach (string[] field in fields)
				{
					parts.Add(Uri.EscapeDataString(field[0]) + "=" + Uri.EscapeDataString(field[1]));
				}
				return string.Join("&", parts);
			}
		}

		/// <summary>
		/// A missing file gives a LicenseData whose properties are all null. A file that is not
		/// valid XML for this type makes Deserialize throw InvalidOperationException, which reaches
		/// the caller.
		/// </summary>
		public static LicenseData ReadLicenseFile(string path)
		{
			if (!File.Exists(path))
			{
				return new LicenseData();
			}
			using (var stream = File.OpenRead(path))
			{
				return (LicenseData)new XmlSerializer(typeof(LicenseData)).Deserialize(stream);
			}
		}

		/// <summary>
		/// File.Create truncates any existing file, so the whole licence is rewritten every time.
		/// </summary>
		public static void SaveLicenseFile(LicenseData data, string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var stream = File.Create(path))
			{
				new XmlSerializer(typeof(LicenseData)).Serialize(stream, data);
			}
		}

		public bool VerifyActivation(string data, string signature)
		{
			return VerifySignature(data, signature);
		}

		/// <summary>
		/// Editions other than full store StringTable.R() in place of the key. The fields are set
		/// on the shared license object before the save, so if the save fails, false is returned
		/// while the in-memory values are already changed.
		/// </summary>
		private bool StoreActivation(string licenseKey, string activationKey, string details, int edition, string hardwareId)
		{
			try
			{
				license.LicenseKey = edition == InfoDialog.FullEdition ? licenseKey : StringTable.R();
				license.ActivationKey = activationKey;
				license.UserDetails = EncodeBase64(details);
				license.HardwareID = hardwareId;
				SaveLicenseFile(license, CommonConfigPath);
				return true;
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Error, "The licence could not be saved to \"" + CommonConfigPath + "\": \"" + ex.Message + StringTable.D());
				return false;
			}
		}

		private void SetTrialStarted(DateTime trialEnd)
		{
			TrialEnd = trialEnd;
			SetTrialControlsVisible(true);
		}

		/// <summary>
		/// Calls from other threads are re-posted to the UI thread. With seconds &gt; 0 a timer is
		/// started (for example, 5 gives 5000 ms). With 0 the text stays until the next call.
		/// </summary>
		private void ShowStatusMessage(string text, int seconds)
		{
			if (IsShuttingDown())
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new CountHandler(ShowStatusMessage), text, seconds);
				return;
			}
			if (statusMessageTimer != null)
			{
				statusMessageTimer.Dispose();
				statusMessageTimer = null;
			}
			statusLabel.Text = text;
			if (seconds > 0)
			{
				statusMessageTimer = new System.Windows.Forms.Timer();
				statusMessageTimer.Interval = seconds * 1000;
				statusMessageTimer.Tick += OnStatusMessageTimeout;
				statusMessageTimer.Start();
			}
		}

		private void OnStatusMessageTimeout(object sender, EventArgs e)
		{
			// Calling ShowStatusMessage with 0 seconds disposes the timer, so each timeout fires
			// only once.
			ShowStatusMessage(StringTable.R(), 0);
		}

		private void SetRegisteredTo(string owner)
		{
			registrationInfo = owner;
			license.RegistrationInfo = owner;
			RequestUiRefresh();
		}

		private void SetActivationControlsVisible(bool visible)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EnableHandler(SetActivationControlsVisible), visible);
				return;
			}
			// The two context menu items are always shown in opposite states.
			contextMenuItemOne.Visible = visible;
			contextMenuItemTwo.Visible = !visible;
		}

		private void SetTrialControlsVisible(bool visible)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new FlagHandler(SetTrialControlsVisible), visible);
				return;
			}
			registrationItem.Visible = visible;
			registrationSeparator.Visible = visible;
		}

		private void ResetLicense()
		{
			// Re-reads the licence from the file, which drops any in-memory changes.
			license = ReadLicenseFile(CommonConfigPath);
			registrationInfo = StringTable.R();
			EmptyText = StringTable.R();
			isReady = false;
		}

		/// <summary>
		/// The name is the text after the first '.'. If there is no dot, IndexOf returns -1, start
		/// becomes 0, and the whole reply is used. For example, "X.  Bob " gives "Bob". The stored
		/// licence is cleared only when both its key and hardware id match. A null reply throws
		/// inside the try block and returns null.
		/// </summary>
		private string HandleTransferReply(string reply, string hardwareId, string licenseKey)
		{
			try
			{
				int start = reply.IndexOf('.') + 1;
				string transferredTo = reply.Substring(start).Trim();
				if (transferredTo.Length == 0)
				{
					return null;
				}
				LicenseData stored = ReadLicenseFile(CommonConfigPath);
				if (stored.LicenseKey == licenseKey && stored.HardwareID == hardwareId)
				{
					SaveLicenseFile(new LicenseData(), CommonConfigPath);
				}
				return transferredTo;
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, "The licence transfer could not be recorded: \"" + ex.Message + StringTable.D());
				return null;
			}
		}

		/// <summary>
		/// The marker is removed by length alone, without checking that it is present. Field 0 is
		/// the signature and field 1 the licence key. The signed text is separator + hardwareId +
		/// separator + field 2 + separator + field 3 + separator + field 4. A reply with fewer than
		/// five fields throws and returns false.
		/// </summary>
		private bool ApplyRenewal(string reply, string hardwareId, string licenseKey)
		{
			try
			{
				string details = reply.Substring(StringTable.RenewalMarker().Length);
				string[] fields = InfoDialog.SplitFields(details);
				string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + fields[2] + StringTable.FieldSeparator() + fields[3] + StringTable.FieldSeparator() + fields[4];
				if (fields[1] != licenseKey || !VerifyActivation(signedData, fields[0]))
				{
					return false;
				}
				return StoreActivation(fields[1], fields[0], details, InfoDialog.FullEdition, hardwareId);
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, "The licence renewal could not be read: \"" + ex.Message + StringTable.D());
				return false;
			}
		}

		internal bool RequestTrial()
		{
			string hardwareId = GetHardwareId();
			// Stored user details mean an activation already exists, which is checked instead of
			// starting a new activation.
			if (license != null && !string.IsNullOrEmpty(license.UserDetails))
			{
				return ValidateStoredLicense(hardwareId);
			}
			return ActivateLicense(hardwareId);
		}

		internal bool ActivateKey(string licenseKey)
		{
			// The trimmed key is stored before activation, and a null key throws here.
			ActiveProfileName = licenseKey.Trim();
			return ActivateWithKey(GetHardwareId());
		}

		private bool A(OfflineRegistration registration, string path)
		{
			try
			{
				// Unlike SaveLicenseFile, no folder is created here, so the target folder must
				// already exist.
				using (var stream = File.Create(path))
				{
					new XmlSerializer(typeof(OfflineRegistration)).Serialize(stream, registration);
				}
				return true;
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, "The offline registration file could not be saved: \"" + ex.Message + StringTable.D());
				return false;
			}
		}

		private void OnInfoOptionClick(object sender, EventArgs e)
		{
			var dialog = new OpenFileDialog();
			dialog.Filter = "Licence files (*.xml)|*.xml|All files (*.*)|*.*";
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// Keeps the current licence so it can be restored when the chosen file is not
			// accepted. An unreadable file is replaced by an empty LicenseData, which makes the
			// check fail.
			LicenseData stored = license;
			try
			{
				license = ReadLicenseFile(dialog.FileName);
			}
			catch (Exception ex)
			{
				Logger.A(LogLevel.D, "The licence file \"" + dialog.FileName + "\" could not be read: \"" + ex.Message + StringTable.D());
				license = new LicenseData();
			}
			if (ApplyLicenseDetails(GetHardwareId()))
			{
				MessageBox.Show(AppTitle + " is now licensed to " + registrationInfo + ".", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				license = stored;
				MessageBox.Show("The file \"" + dialog.FileName + "\" holds no valid licence for this computer. " + AppTitle + " stays unlicensed.\n\nDetails are in the log file:\n" + logFilePath, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
