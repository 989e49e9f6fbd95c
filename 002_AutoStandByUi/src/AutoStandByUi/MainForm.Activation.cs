/*
 * Handles startup and licensing for the main window. At launch, an unelevated process asks to be
 * relaunched elevated with its arguments. License data (from the server or the local license file)
 * is split into fields, and a signature is checked over hardware id, expiry, owner and detail
 * before the trial or full edition is enabled. LoadLicenseState sets DefaultMode, IsRunning and
 * VolatileToken. RegisterDevice runs only when DefaultMode is Idle, and SyncLicenseOnline only
 * when it is Paused, so SyncSleepState must run before either. Activation ends in StartMonitor,
 * which replaces the rule-engine thread, and StopAfterDelay tears that thread down.
 */
using AutoStandByPro;
using Localization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AutoStandByUi
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Entry point for command-line handling. An elevated process applies its arguments and
		/// starts the instance controller at once. Otherwise, with no extra arguments or only the
		/// startup switch, a second copy exits if another instance is already running. Then it
		/// tries to relaunch elevated. If the relaunch does not exit the process, a warning is
		/// logged and startup continues unelevated.
		/// </summary>
		public void HandleStartup(string[] args)
		{
			if (PowerManager2.IsElevated())
			{
				ProcessArguments(args);
				InstanceController.Start();
				return;
			}
			// True only for exactly two elements where the second is the startup switch; element 0
			// is not treated as a user argument.
			bool hasSwitch = args.Length == 2 && args[1] == StringTable.StartupSwitch();
			if (args.Length <= 1 || hasSwitch)
			{
				if (hasSwitch)
				{
					ProcessArguments(args);
				}
				if (InstanceController.IsAnotherInstanceRunning())
				{
					Environment.Exit(0);
				}
			}
			// On the switch path, ProcessArguments runs here and runs again inside
			// ForwardArgsToInstance.
			ForwardArgsToInstance(args);
			if (!PowerManager2.IsElevated())
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, AppTitle + StringTable.StartupLogSuffix());
			}
		}

		/// <summary>
		/// Relaunches the program elevated and exits this process when RunElevated reports success.
		/// On failure it returns, so the caller keeps running unelevated.
		/// </summary>
		private void ForwardArgsToInstance(string[] args)
		{
			if (!PowerManager2.IsElevated())
			{
				string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ConfigFolder);
				string arguments = StringTable.DefaultText();
				// Starts at 1 so element 0 is skipped; each later argument is appended with the
				// separator in front, e.g. three elements give DefaultText + sep + args[1] + sep +
				// args[2].
				for (int i = 1; i < args.Length; i++)
				{
					arguments = arguments + StringTable.ArgumentSeparator() + args[i];
				}
				ProcessArguments(args);
				if (PowerManager2.RunElevated(path, arguments, true))
				{
					Environment.Exit(0);
				}
			}
		}

		/// <summary>
		/// Timer handler: shows one queued warning per tick, otherwise restores the window.
		/// </summary>
		private void OnPendingMessageTick(object sender, EventArgs e)
		{
			string message = pendingError;
			if (message != null)
			{
				// Cleared before the modal box opens; a tick that fires while the box is open then
				// restores the window instead of showing the same text twice.
				pendingError = null;
				MessageBox.Show(message, StringTable.WarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				RestoreWindow();
			}
		}

		/// <summary>
		/// Hides the tray icon after a balloon closes, only when the balloon was flagged as
		/// pending, and resets that flag so this runs once per balloon.
		/// </summary>
		private void OnTrayBalloonClosed(object sender, EventArgs e)
		{
			if (trayBalloonPending)
			{
				trayBalloonPending = false;
				trayIcon.Visible = false;
			}
		}

		/// <summary>
		/// Warns that sleep failed. The first time it shows a modal box with an extra hint; later
		/// times it shows a non-blocking balloon. Any exception is logged, not thrown.
		/// </summary>
		private void ShowSleepFailedWarning(string message)
		{
			var notifier = new BalloonNotifier();
			notifier.Owner = this;
			notifier.Message = message;
			try
			{
				Logger.Write(ActivityLog.Info, StringTable.SleepWarningLogPrefix() + (appSettings.SleepFailedWarningShown ? StringTable.SleepWarningRepeatText() : StringTable.SleepWarningFirstText()) + StringTable.MessageSuffix());
				if (!appSettings.SleepFailedWarningShown)
				{
					// The flag is saved before the modal box opens, so later failures use the
					// balloon path even if this box is never dismissed.
					appSettings.SleepFailedWarningShown = true;
					appSettings.Save();
					MessageBox.Show(notifier.Message + StringTable.SleepWarningHint(), StringTable.WarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// BeginInvoke on a form that is closing can throw, so the balloon is skipped
					// during shutdown.
					if (IsShuttingDown())
					{
						return;
					}
					BeginInvoke(new MethodInvoker(notifier.ShowNotification));
				}
			}
			catch (Exception ex)
			{
				Logger.Write(ActivityLog.Error, StringTable.SleepWarningErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Requests a trial activation from the server for this hardware id. It checks the reply
		/// for error codes, parses the fields, verifies the signature, stores the activation and
		/// computes the days left. Returns true only for a verified trial that has not yet expired.
		/// Every failure is logged and returns false.
		/// </summary>
		private bool ActivateLicense(string hardwareId)
		{
			string reply = StringTable.DefaultText();
			string expiry = StringTable.DefaultText();
			string owner = StringTable.DefaultText();
			string detail = StringTable.DefaultText();
			string[] fields = new string[4];
			bool result = false;
			try
			{
				var list = new List<string[]>();
				list.Add(new string[2]
				{
					StringTable.HardwareIdField(),
					hardwareId
				});
				list.Add(new string[2]
				{
					StringTable.ActionField(),
					StringTable.TrialAction()
				});
				list.Add(new string[2]
				{
					StringTable.VersionField(),
					Convert.ToString(RetryCount)
				});
				reply = ServerClient.Post(TaskPrefix + StringTable.TrialActivationPath(), RequestBuilder.Build(list));
				// Only replies longer than 6 characters are checked for error codes; shorter
				// replies go straight to field parsing.
				if (reply.Length > 6)
				{
					if (reply.Substring(0, 5) == StringTable.ServerErrorMarker())
					{
						// Skips the 5-character marker and the last character: a 20-character
						// reply logs the 14 characters from index 5.
						ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.ServerErrorLogPrefix() + reply.Substring(5, reply.Length - 6) + StringTable.ErrorSuffix());
						return result;
					}
					if (reply == StringTable.ReplyCode1())
					{
						throw new Exception(StringTable.ReplyError1());
					}
					if (reply == StringTable.ReplyCode2())
					{
						throw new Exception(StringTable.ReplyError2());
					}
					if (reply.Contains(StringTable.ReplyCode3()))
					{
						throw new Exception(StringTable.ReplyError3());
					}
					if (reply.Contains(StringTable.ReplyCode4()))
					{
						throw new Exception(StringTable.ReplyError4());
					}
					if (reply == StringTable.ReplyCode5())
					{
						throw new Exception(StringTable.ReplyError5());
					}
					if (reply == StringTable.ReplyCode6())
					{
						throw new Exception(StringTable.ReplyError6());
					}
					if (reply == StringTable.ReplyCode7())
					{
						throw new Exception(StringTable.ReplyError7());
					}
					if (reply.Contains(StringTable.TransferMarker()))
					{
						// Takes the text after the first '.'; if there is no '.', IndexOf gives
						// -1, num becomes 0 and the whole reply is used.
						int num = reply.IndexOf('.') + 1;
						throw new Exception(StringTable.TransferErrorPrefix() + reply.Substring(num, reply.Length - num));
					}
					if (VerboseLogging)
					{
						ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.TrialReplyLog());
					}
					fields = InfoDialog.SplitFields(reply);
					if (InfoDialog.GetEdition(fields[1]) != InfoDialog.TrialEdition)
					{
						throw new Exception(StringTable.TrialEditionError());
					}
				}
				else
				{
					if (VerboseLogging)
					{
						ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.TrialReplyLog());
					}
					fields = InfoDialog.SplitFields(reply);
					if (InfoDialog.GetEdition(fields[0]) != InfoDialog.TrialEdition)
					{
						throw new Exception(StringTable.TrialEditionError());
					}
				}
				// fields now holds what SplitFields returned; indexes 0 to 4 are read below.
				license.ActivationKey = fields[0];
				expiry = fields[2];
				owner = fields[3];
				detail = fields[4];
				// The license file is saved before the signature check, so a reply that fails
				// verification still leaves its key on disk.
				SaveLicenseFile(license, CommonConfigPath);
				// Must match, character for character, the text the signature covers: each of the
				// four parts has the separator in front of it. Any change in order or separator
				// makes every signature fail.
				string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + expiry + StringTable.FieldSeparator() + owner + StringTable.FieldSeparator() + detail;
				if (VerifySignature(signedData, license.ActivationKey))
				{
					StoreActivation(fields[1], license.ActivationKey, reply, InfoDialog.TrialEdition, hardwareId);
					// The expiry string is read by position: chars 0–1 hours, 3–4 minutes, 6–7
					// day, 9–10 month, 12–15 year. A shorter string throws and ends up in the
					// catch.
					var time = new TimeSpan(Convert.ToInt32(expiry.Substring(0, 2)), Convert.ToInt32(expiry.Substring(3, 2)), 0);
					DateTime dateTime = new DateTime(Convert.ToInt32(expiry.Substring(12, 4)), Convert.ToInt32(expiry.Substring(9, 2)), Convert.ToInt32(expiry.Substring(6, 2)));
					dateTime = dateTime.Date + time;
					SetTrialStarted(dateTime);
					// Rounded up to whole days: 1.2 days left gives 2. Just after expiry, -0.3
					// rounds to 0, which fails the > 0 test below.
					DaysRemaining = Math.Ceiling((dateTime - DateTime.Now).TotalDays);
					if (VerboseLogging)
					{
						Logger.Write(ActivityLog.Debug, StringTable.ActivationVerifiedLog());
					}
					if (DaysRemaining > 0.0)
					{
						engineReady = true;
						// The warning text is used once DaysRemaining is at most TrialWarningDays
						// + 1.
						if (DaysRemaining - 1.0 > InfoDialog.TrialWarningDays)
						{
							ShowStatusMessage(StringTable.TrialDaysPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix(), 45);
						}
						else
						{
							ShowStatusMessage(StringTable.TrialDaysWarningPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix(), 45);
						}
						if (VerboseLogging)
						{
							if (DaysRemaining - 1.0 > InfoDialog.TrialWarningDays)
							{
								Logger.Write(ActivityLog.Debug, StringTable.TrialDaysLogPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix());
							}
							else
							{
								Logger.Write(ActivityLog.Debug, StringTable.TrialDaysWarningLogPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix());
							}
						}
						result = true;
					}
					else
					{
						if (VerboseLogging)
						{
							Logger.Write(ActivityLog.Debug, StringTable.TrialExpiredLog());
						}
						engineReady = false;
						// Blocks this thread for 500 ms and then until the monitor thread has
						// joined.
						StopAfterDelay(500);
						result = false;
					}
				}
				else
				{
					throw new Exception(StringTable.InvalidSignatureError());
				}
				return result;
			}
			catch (Exception exception)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.TrialActivationErrorPrefix() + exception.Message + StringTable.ErrorSuffix());
				return false;
			}
		}

		/// <summary>
		/// UTF-8 text to Base64; DecodeBase64 reverses it.
		/// </summary>
		private string EncodeBase64(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		private string DecodeBase64(string text)
		{
			// Throws FormatException on text that is not valid Base64.
			byte[] bytes = Convert.FromBase64String(text);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Re-checks a trial license already stored on disk, without a server call. The stored
		/// UserDetails are decoded and must name the trial edition, and the signature is verified.
		/// Days left are then computed as in ActivateLicense.
		/// </summary>
		private bool ValidateStoredLicense(string hardwareId)
		{
			string activationKey = StringTable.DefaultText();
			string expiry = StringTable.DefaultText();
			string owner = StringTable.DefaultText();
			string detail = StringTable.DefaultText();
			string[] fields = new string[4];
			bool result = false;
			try
			{
				_ = license.LicenseKey;
				string details = DecodeBase64(license.UserDetails);
				if (VerboseLogging)
				{
					ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.StoredLicenseLog());
				}
				fields = InfoDialog.SplitFields(details);
				if (InfoDialog.GetEdition(fields[1]) != InfoDialog.TrialEdition)
				{
					throw new Exception(StringTable.TrialEditionError());
				}
				expiry = fields[2];
				owner = fields[3];
				detail = fields[4];
				activationKey = license.ActivationKey;
				// If the key in the stored details differs from the saved key, the saved copy is
				// overwritten and persisted before verification.
				if (activationKey.CompareTo(fields[0]) != 0)
				{
					license.ActivationKey = fields[0];
					SaveLicenseFile(license, CommonConfigPath);
					activationKey = license.ActivationKey;
				}
				string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + expiry + StringTable.FieldSeparator() + owner + StringTable.FieldSeparator() + detail;
				if (VerifySignature(signedData, activationKey))
				{
					var time = new TimeSpan(Convert.ToInt32(expiry.Substring(0, 2)), Convert.ToInt32(expiry.Substring(3, 2)), 0);
					DateTime dateTime = new DateTime(Convert.ToInt32(expiry.Substring(12, 4)), Convert.ToInt32(expiry.Substring(9, 2)), Convert.ToInt32(expiry.Substring(6, 2)));
					dateTime = dateTime.Date + time;
					SetTrialStarted(dateTime);
					DaysRemaining = Math.Ceiling((dateTime - DateTime.Now).TotalDays);
					if (VerboseLogging)
					{
						Logger.Write(ActivityLog.Debug, StringTable.ActivationVerifiedLog());
					}
					if (DaysRemaining > 0.0)
					{
						engineReady = true;
						if (DaysRemaining - 1.0 > InfoDialog.TrialWarningDays)
						{
							ShowStatusMessage(StringTable.TrialDaysPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix(), 45);
						}
						else
						{
							ShowStatusMessage(StringTable.TrialDaysWarningPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix(), 45);
						}
						if (VerboseLogging)
						{
							if (DaysRemaining - 1.0 > InfoDialog.TrialWarningDays)
							{
								Logger.Write(ActivityLog.Debug, StringTable.TrialDaysLogPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix());
							}
							else
							{
								Logger.Write(ActivityLog.Debug, StringTable.TrialDaysWarningLogPrefix() + DaysRemaining.ToString() + StringTable.MessageSuffix());
							}
						}
						result = true;
					}
					else
					{
						if (VerboseLogging)
						{
							Logger.Write(ActivityLog.Debug, StringTable.TrialExpiredLog());
						}
						engineReady = false;
						StopAfterDelay(500);
						result = false;
					}
				}
				else
				{
					throw new Exception(StringTable.InvalidSignatureError());
				}
				return result;
			}
			catch (Exception exception)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.TrialActivationErrorPrefix() + exception.Message + StringTable.ErrorSuffix());
				return false;
			}
		}

		/// <summary>
		/// Checks an RSA signature over the UTF-8 bytes of data, using SHA-1 and the embedded
		/// public key. Crypto or other errors are logged and shown in a message box, and the result
		/// stays false.
		/// </summary>
		public bool VerifySignature(string data, string signature)
		{
			bool result = false;
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				// This decode is outside the try, so a malformed Base64 signature throws
				// FormatException to the caller instead of being reported here.
				byte[] signedHash = Convert.FromBase64String(signature);
				byte[] bytes = Encoding.UTF8.GetBytes(data);
				try
				{
					string xmlString = StringTable.PublicKeyXml();
					rsa.FromXmlString(xmlString);
					result = rsa.VerifyData(bytes, new SHA1CryptoServiceProvider(), signedHash);
				}
				catch (CryptographicException ex)
				{
					ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.SignatureErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
					MessageBox.Show(StringTable.SignatureErrorPrefix() + ex.Message + StringTable.ErrorSuffix(), StringTable.SignatureErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				catch (Exception ex2)
				{
					ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.SignatureErrorPrefix() + ex2.Message + StringTable.ErrorSuffix());
					ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.StackTracePrefix() + ex2.StackTrace + StringTable.ErrorSuffix());
					MessageBox.Show(StringTable.SignatureErrorPrefix() + ex2.Message + StringTable.ErrorSuffix(), StringTable.SignatureErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					// Keeps the imported key from being persisted in the key container when the
					// provider is disposed.
					rsa.PersistKeyInCsp = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Applies a full-edition license from the stored UserDetails. It rejects trial data,
		/// switches ActiveProfileName to the profile named in the data and verifies the signature.
		/// On success it stores the activation, updates the UI and starts the monitor.
		/// </summary>
		private bool ApplyLicenseDetails(string hardwareId)
		{
			string details = StringTable.DefaultText();
			string expiry = StringTable.DefaultText();
			string owner = StringTable.DefaultText();
			string detail = StringTable.DefaultText();
			// Sized 5 so the FormatException handler can test fields[0]–[3] for null even if
			// SplitFields never ran.
			var fields = new string[5];
			string activationKey = StringTable.DefaultText();
			try
			{
				details = DecodeBase64(license.UserDetails);
				fields = InfoDialog.SplitFields(details);
				// The reverse of the trial paths: here the trial edition is the rejected case.
				if (InfoDialog.GetEdition(fields[1]) == InfoDialog.TrialEdition)
				{
					throw new Exception(StringTable.EditionMismatchError());
				}
				activationKey = fields[0];
				if (ActiveProfileName != fields[1])
				{
					ActiveProfileName = fields[1];
				}
				expiry = fields[2];
				owner = fields[3];
				detail = fields[4];
				string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + expiry + StringTable.FieldSeparator() + owner + StringTable.FieldSeparator() + detail;
				if (VerifyActivation(signedData, activationKey))
				{
					StoreActivation(ActiveProfileName, activationKey, details, InfoDialog.FullEdition, hardwareId);
					SetRegisteredTo(owner);
					ShowStatusMessage(StringTable.DefaultText(), 0);
					if (VerboseLogging)
					{
						Logger.Write(ActivityLog.Debug, StringTable.ActivationSuccessLog());
					}
					SetActivated(true);
					StartMonitor();
					SetTrialControlsVisible(false);
					SetActivationControlsVisible(false);
					ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.ActivationVerifiedLog());
					return true;
				}
				throw new Exception(StringTable.InvalidSignatureError());
			}
			catch (FormatException ex)
			{
				Logger.Write(ActivityLog.Warning, StringTable.ActivationErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
				ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.ActivationDataLogPrefix() + details + StringTable.ListSeparator() + activationKey);
				if (fields[0] != null && fields[1] != null && fields[2] != null && fields[3] != null)
				{
					ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.ActivationDataLogPrefix() + fields[0] + StringTable.ListSeparator() + fields[1] + StringTable.ListSeparator() + fields[2] + StringTable.ListSeparator() + fields[3]);
				}
				return false;
			}
			catch (Exception ex2)
			{
				Logger.Write(ActivityLog.Warning, StringTable.ActivationErrorPrefix() + ex2.Message + StringTable.ErrorSuffix());
				return false;
			}
		}

		/// <summary>
		/// Online full activation: sends hardware id, ActiveProfileName and RetryCount, maps error
		/// replies to exceptions and verifies the returned fields. On success it applies them the
		/// same way as ApplyLicenseDetails.
		/// </summary>
		private bool ActivateWithKey(string hardwareId)
		{
			string reply = StringTable.DefaultText();
			string expiry = StringTable.DefaultText();
			string owner = StringTable.DefaultText();
			string detail = StringTable.DefaultText();
			var fields = new string[5];
			string activationKey = StringTable.DefaultText();
			try
			{
				reply = ServerClient.Get(TaskPrefix + StringTable.HardwareIdQuery() + hardwareId + StringTable.LicenseKeyQuery() + ActiveProfileName + StringTable.VersionQuery() + RetryCount);
				if (reply.Length > 6)
				{
					if (reply.Substring(0, 5) == StringTable.ServerErrorMarker())
					{
						ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.ServerErrorLogPrefix() + reply.Substring(5, reply.Length - 6) + StringTable.ErrorSuffix());
						return false;
					}
					if (reply == StringTable.ReplyCode8())
					{
						throw new Exception(StringTable.ReplyError8());
					}
					if (reply == StringTable.ReplyCode1())
					{
						throw new Exception(StringTable.ReplyError1());
					}
					if (reply.Contains(StringTable.ReplyCode3()))
					{
						throw new Exception(StringTable.ReplyError3());
					}
					if (reply == StringTable.ReplyCode2())
					{
						throw new Exception(StringTable.ReplyError9());
					}
					if (reply == StringTable.ReplyCode9())
					{
						throw new Exception(StringTable.ReplyError10());
					}
					if (reply == StringTable.ReplyCode10())
					{
						throw new Exception(StringTable.EditionMismatchError());
					}
					if (reply.Contains(StringTable.TransferMarker()))
					{
						// Returns where the license moved to, or null when the transfer reply
						// could not be handled. Both cases end in an exception.
						string transferredTo = HandleTransferReply(reply, hardwareId, ActiveProfileName);
						if (transferredTo != null)
						{
							// Clears local license state before reporting that the license now
							// belongs elsewhere.
							ResetLicense();
							throw new Exception(StringTable.TransferErrorPrefix() + transferredTo);
						}
						throw new Exception(StringTable.TransferFailedError());
					}
					ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.ActivationReplyLog());
					fields = InfoDialog.SplitFields(reply);
				}
				else
				{
					ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.ActivationReplyLog());
					fields = InfoDialog.SplitFields(reply);
				}
				activationKey = fields[0];
				ActiveProfileName = fields[1];
				expiry = fields[2];
				owner = fields[3];
				detail = fields[4];
				string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + expiry + StringTable.FieldSeparator() + owner + StringTable.FieldSeparator() + detail;
				if (VerifyActivation(signedData, activationKey))
				{
					StoreActivation(ActiveProfileName, activationKey, reply, InfoDialog.FullEdition, hardwareId);
					SetRegisteredTo(owner);
					ShowStatusMessage(StringTable.DefaultText(), 0);
					if (VerboseLogging)
					{
						Logger.Write(ActivityLog.Debug, StringTable.ActivationSuccessLog());
					}
					SetActivated(true);
					StartMonitor();
					SetTrialControlsVisible(false);
					SetActivationControlsVisible(false);
					ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.ActivationVerifiedLog());
					return true;
				}
				Exception ex = new Exception(StringTable.InvalidSignatureError());
				throw ex;
			}
			catch (FormatException ex2)
			{
				Logger.Write(ActivityLog.Warning, StringTable.ActivationErrorPrefix() + ex2.Message + StringTable.ErrorSuffix());
				ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.ActivationDataLogPrefix() + reply + StringTable.ListSeparator() + activationKey);
				if (fields[0] != null && fields[1] != null && fields[2] != null && fields[3] != null)
				{
					ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.ActivationDataLogPrefix() + fields[0] + StringTable.ListSeparator() + fields[1] + StringTable.ListSeparator() + fields[2] + StringTable.ListSeparator() + fields[3]);
				}
				return false;
			}
			catch (Exception ex3)
			{
				Logger.Write(ActivityLog.Warning, StringTable.ActivationErrorPrefix() + ex3.Message + StringTable.ErrorSuffix());
				return false;
			}
		}

		/// <summary>
		/// Opens the profile wizard on the UI thread. A call from another thread re-posts itself
		/// with BeginInvoke and returns without waiting.
		/// </summary>
		private void ShowProfileDialog()
		{
			try
			{
				if (!IsShuttingDown())
				{
					if (InvokeRequired)
					{
						var method = new ResumeHandler(ShowProfileDialog);
						BeginInvoke(method);
					}
					else
					{
						// Seeds the wizard with the next unused name derived from the default
						// profile name.
						profileDialog = new ProfileWizardForm(this, Profile.GetNextAvailableName(profiles, StringTable.DefaultProfileName()), isElevated, profiles);
						profileDialog.ShowDialog(this);
					}
				}
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Error, StringTable.ProfileDialogErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Periodic pass. The order matters: SyncSleepState reloads the license and sets
		/// DefaultMode, which RegisterDevice then checks. Exceptions are logged with their stack
		/// trace.
		/// </summary>
		public void RunPeriodicChecks()
		{
			try
			{
				engineReady = true;
				SyncSleepState();
				RegisterDevice();
				RequestUiRefresh();
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.PeriodicCheckErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
				ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.PeriodicCheckStackPrefix() + ex.StackTrace + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Reloads the license state and acts only when IsRunning differs from the last value
		/// stored in isStopping: it logs, starts the status thread and refreshes the title.
		/// </summary>
		public void SyncSleepState()
		{
			LoadLicenseState();
			bool running = IsRunning;
			if (running != isStopping)
			{
				isStopping = running;
				LogSleepStatus();
				ApplySleepFlagAsync(running);
				RequestUiRefresh();
			}
		}

		private void RequestUiRefresh()
		{
			try
			{
				// BeginInvoke needs a window handle, so no refresh is posted before the handle
				// exists or while shutting down; exceptions are ignored.
				if (IsHandleCreated && !IsShuttingDown())
				{
					BeginInvoke(new MethodInvoker(SetTitle));
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reports the new state on a background thread, so the caller is not blocked and the
		/// thread does not keep the process alive at exit.
		/// </summary>
		private void ApplySleepFlagAsync(bool enabled)
		{
			var reporter = new StatusReporter();
			reporter.IsEnabled = enabled;
			reporter.Owner = this;
			var thread = new Thread(reporter.Report);
			thread.Name = StringTable.StatusThreadName();
			thread.IsBackground = true;
			thread.Start();
		}

		private void LogSleepStatus()
		{
			try
			{
				ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.ActivationStatusLogPrefix() + (IsRunning ? StringTable.ActivatedText() : StringTable.NotActivatedText()) + StringTable.ActivationStatusLogSuffix());
				if (IsHandleCreated && !IsShuttingDown())
				{
					BeginInvoke(new MethodInvoker(RefreshAll));
				}
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.StatusLogErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Reads the license file and sets three values in finally, on every path. Incomplete file
		/// or exception gives Idle, not running. A hardware id no candidate matches gives Active,
		/// not running. A verified signature gives Paused, running, with a token. A failed
		/// signature gives Idle.
		/// </summary>
		private void LoadLicenseState()
		{
			bool activated = false;
			string token = StringTable.DefaultText();
			RunState state = RunState.Idle;
			try
			{
				LicenseData licenseData = ReadLicenseFile(CommonConfigPath);
				if (!string.IsNullOrEmpty(licenseData.LicenseKey) && !string.IsNullOrEmpty(licenseData.ActivationKey) && !string.IsNullOrEmpty(licenseData.UserDetails))
				{
					string hardwareId = GetHardwareId();
					// A stored id that differs from the current one is tried against the ids from
					// ComputeHardwareId(1) and (2). The first match is used in its place.
					if (!string.IsNullOrEmpty(licenseData.HardwareID) && licenseData.HardwareID != hardwareId)
					{
						string matchedId = null;
						for (int i = 1; i <= 2; i++)
						{
							string candidate = ComputeHardwareId(i);
							if (candidate == licenseData.HardwareID)
							{
								matchedId = candidate;
								break;
							}
						}
						if (matchedId == null)
						{
							state = RunState.Active;
							ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.HardwareMismatchLog());
							return;
						}
						ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.LegacyHardwareIdLog());
						hardwareId = matchedId;
					}
					// Caches the id that was accepted; SyncLicenseOnline reuses it instead of
					// recomputing.
					EmptyText = hardwareId;
					string[] fields = InfoDialog.SplitFields(DecodeBase64(licenseData.UserDetails));
					string expiry = fields[2];
					string owner = fields[3];
					string detail = fields[4];
					string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + expiry + StringTable.FieldSeparator() + owner + StringTable.FieldSeparator() + detail;
					if (VerifyActivation(signedData, licenseData.ActivationKey))
					{
						activated = true;
						// Token layout: Base64 of the signed text, then the separator, then the
						// trimmed activation key.
						token = Convert.ToBase64String(Encoding.UTF8.GetBytes(signedData)) + StringTable.TokenSeparator() + licenseData.ActivationKey.Trim();
						state = RunState.Paused;
						registrationInfo = owner;
						license.RegistrationInfo = owner;
						ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.LicensedToLogPrefix() + owner + StringTable.NameSuffix());
					}
					else
					{
						ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.LicenseSignatureInvalidLog());
					}
				}
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.LicenseLoadErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
			}
			finally
			{
				VolatileToken = token;
				IsRunning = activated;
				DefaultMode = state;
			}
		}

		/// <summary>
		/// Registers the device from a license key found on disk. It runs at most once per instance
		/// because isReady is set before any check, even if the attempt fails. It only runs when no
		/// license is loaded and none is saved, and it stops quietly on an empty or error reply.
		/// </summary>
		public void RegisterDevice()
		{
			if (isReady)
			{
				return;
			}
			isReady = true;
			try
			{
				if (DefaultMode != RunState.Idle)
				{
					return;
				}
				if (!string.IsNullOrEmpty(ReadLicenseFile(CommonConfigPath).LicenseKey))
				{
					return;
				}
				string source;
				string licenseKey = LicenseFileReader.FindLicenseKey(out source);
				if (string.IsNullOrEmpty(licenseKey))
				{
					return;
				}
				ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.LicenseFileFoundPrefix() + source + StringTable.LicenseFileFoundSuffix());
				string hardwareId = GetHardwareId();
				string reply = ServerClient.Get(TaskPrefix + StringTable.HardwareIdQuery() + hardwareId + StringTable.LicenseKeyQuery() + Uri.EscapeDataString(licenseKey) + StringTable.VersionQuery() + RetryCount);
				if (string.IsNullOrEmpty(reply) || reply.StartsWith(StringTable.ServerErrorMarker()))
				{
					ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.RegistrationUnavailableLog());
					return;
				}
				string[] fields = InfoDialog.SplitFields(reply);
				// Requires a fifth field and a non-empty key and profile; anything less is logged
				// as an invalid reply.
				if (fields[4] == null || string.IsNullOrEmpty(fields[0]) || string.IsNullOrEmpty(fields[1]))
				{
					ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.RegistrationReplyInvalidPrefix() + reply + StringTable.RegistrationReplyInvalidSuffix());
					return;
				}
				string activationKey = fields[0];
				string expiry = fields[2];
				string owner = fields[3];
				string detail = fields[4];
				string signedData = StringTable.FieldSeparator() + hardwareId + StringTable.FieldSeparator() + expiry + StringTable.FieldSeparator() + owner + StringTable.FieldSeparator() + detail;
				if (!VerifyActivation(signedData, activationKey))
				{
					ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.RegistrationSignatureInvalidLog());
					return;
				}
				if (!StoreActivation(fields[1], activationKey, reply, InfoDialog.FullEdition, hardwareId))
				{
					ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.RegistrationSaveFailedLog());
					return;
				}
				// Reloads the state so the new activation is picked up at once.
				SyncSleepState();
				SetRegisteredTo(owner);
				ActivityLog.Write(logFilePath, ActivityLog.Info, StringTable.RegisteredToLogPrefix() + owner + StringTable.NameSuffix());
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.RegistrationErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Online check for an already verified license: a renewal reply is applied, a transfer
		/// reply is handled, and any other reply changes nothing. In both handled cases the local
		/// license is reset and the state reloaded. Errors are logged only at debug level.
		/// </summary>
		public void SyncLicenseOnline()
		{
			if (DefaultMode != RunState.Paused)
			{
				return;
			}
			try
			{
				string hardwareId = (string.IsNullOrEmpty(EmptyText) ? GetHardwareId() : EmptyText);
				string licenseKey = license.LicenseKey;
				if (string.IsNullOrEmpty(licenseKey))
				{
					return;
				}
				string reply = ServerClient.Get(TaskPrefix + StringTable.HardwareIdQuery() + hardwareId + StringTable.LicenseKeyQuery() + licenseKey + StringTable.VersionQuery() + RetryCount + StringTable.SyncQuerySuffix());
				if (!string.IsNullOrEmpty(reply) && reply.StartsWith(StringTable.RenewalMarker()))
				{
					if (ApplyRenewal(reply, hardwareId, licenseKey))
					{
						ResetLicense();
						SyncSleepState();
						ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.LicenseRenewedLog());
					}
					else
					{
						ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.LicenseRenewalFailedLog());
					}
				}
				else if (!string.IsNullOrEmpty(reply) && reply.Length > 6 && reply.Substring(0, 5) != StringTable.ServerErrorMarker() && reply.Contains(StringTable.TransferMarker()))
				{
					string transferredTo = HandleTransferReply(reply, hardwareId, licenseKey);
					if (transferredTo != null)
					{
						ResetLicense();
						SyncSleepState();
						ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.LicenseTransferredLogPrefix() + transferredTo + StringTable.LicenseTransferredLogSuffix());
					}
					else
					{
						ActivityLog.Write(logFilePath, ActivityLog.Warning, StringTable.LicenseTransferFailedLog());
					}
				}
			}
			catch (Exception ex)
			{
				ActivityLog.Write(logFilePath, ActivityLog.Debug, StringTable.LicenseSyncErrorPrefix() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Blocks the calling thread for delay ms, then stops the rule engine and waits for its
		/// thread to end. Then it applies the highlight theme and cancels wake timers.
		/// </summary>
		public void StopAfterDelay(int delay)
		{
			Thread.Sleep(delay);
			if (ruleEngine != null)
			{
				ruleEngine.Stop();
				monitorThread.Join();
			}
			ApplyHighlightTheme();
			StopWakeTimers2();
			Logger.Write(ActivityLog.Error, StringTable.MonitorStoppedLog());
		}

		/// <summary>
		/// Starts a fresh rule engine on a background thread unless one is running. Any old engine
		/// is stopped and its thread joined first, so two engines never run together. The engine
		/// gets this form as its thread argument, after the cache slots 0–3 are filled.
		/// </summary>
		public void StartMonitor()
		{
			if (ruleEngine != null && !ruleEngine.IsStopped())
			{
				return;
			}
			snapshotTaken = true;
			ValuesReady = false;
			ResetSamples();
			ResetSelection();
			MarkDirty();
			cachedItems[0] = rules;
			cachedItems[1] = snapshotTaken;
			cachedItems[2] = rulesGrid;
			cachedItems[3] = eventsGrid;
			if (IsCpuWatchEnabled)
			{
				StopWakeTimers();
			}
			if (ruleEngine != null)
			{
				ruleEngine.Stop();
			}
			if (monitorThread != null)
			{
				monitorThread.Join();
			}
			ruleEngine = new RuleEngine();
			monitorThread = new Thread(ruleEngine.Run);
			monitorThread.IsBackground = true;
			monitorThread.Start(this);
			// Cancels before enabling so each wake timer is registered once.
			WakeTimerEvent.CancelAllWakeTimers(wakeEvents);
			WakeTimerEvent.EnableAllWakeTimers(wakeEvents);
			SetMonitorEnabled(true);
		}

		/// <summary>
		/// Reverse of the end of StartMonitor: disables monitoring, then cancels all wake timers.
		/// </summary>
		public void StopWakeTimers2()
		{
			SetMonitorEnabled(false);
			WakeTimerEvent.CancelAllWakeTimers(wakeEvents);
		}

		public bool IsActivated()
		{
			return engineReady;
		}

		public void SetActivated(bool activated)
		{
			engineReady = activated;
		}

		/// <summary>
		/// When the user log option is on, moves the legacy log into place, or appends its lines to
		/// the current log and deletes it. It then reopens Logger on logFilePath. With verbose
		/// logging, the resulting paths and whether they exist are recorded.
		/// </summary>
		private void ArchiveUserLog()
		{
			if (appSettings.UserLogSelect)
			{
				Logger.Write(ActivityLog.Info, StringTable.LogMergeStartLog());
				if (File.Exists(legacyLogPath))
				{
					if (!File.Exists(logFilePath))
					{
						if (VerboseLogging)
						{
							Logger.Write(ActivityLog.Debug, StringTable.LogMoveLog());
						}
						// Moves to appSettings.LogFile, while the existence test above checked
						// logFilePath.
						File.Move(legacyLogPath, appSettings.LogFile);
						if (VerboseLogging)
						{
							Logger.Write(ActivityLog.Debug, StringTable.LogMovedLogPrefix() + appSettings.LogFile);
						}
					}
					else if (File.Exists(legacyLogPath))
					{
						if (VerboseLogging)
						{
							Logger.Write(ActivityLog.Debug, StringTable.LogMergeLog());
						}
						string[] lines = File.ReadAllLines(legacyLogPath);
						// Opened in append mode so the current log's content is kept and the
						// legacy lines follow it.
						using (var textWriter = new StreamWriter(logFilePath, append: true))
						{
							for (int i = 0; i < lines.Length; i++)
							{
								textWriter.WriteLine(lines[i]);
							}
						}
						File.Delete(legacyLogPath);
						if (VerboseLogging)
						{
							Logger.Write(ActivityLog.Debug, StringTable.LogMergedLog());
						}
					}
					else
					{
						Logger.Write(ActivityLog.Warning, StringTable.LogMissingPrefix() + legacyLogPath + StringTable.LogMissingSuffix());
					}
					Logger = new ActivityLog(logFilePath);
				}
				else
				{
					Logger.Write(ActivityLog.Warning, StringTable.LogMissingPrefix() + legacyLogPath + StringTable.LogMissingSuffix());
				}
			}
			if (VerboseLogging)
			{
				Logger.Write(ActivityLog.Debug, StringTable.LogStateLogPrefix() + appSettings.UserLogSelect + StringTable.ListSeparator() + logFilePath + StringTable.ListSeparator() + File.Exists(logFilePath) + StringTable.ListSeparator() + appSettings.LogFile + StringTable.ListSeparator() + File.Exists(legacyLogPath));
			}
		}
	}
}
