/*
 * Holds the main form's static paths, registry key strings and counters, and the small helper
 * objects its callbacks run through. Most paths are built at type load by joining string-table
 * values with environment folders or the program's own folder. Each nested holder class carries a
 * few values plus the owning form, so one of its instance methods can be queued as a callback with
 * no arguments. StatusReporter logs a result and, when a notice is needed, hands a MessageDisplay
 * to the form's BeginInvoke so the message box opens on the UI thread. The form state these
 * helpers touch lives in other parts of the class.
 */
using System;
using j = AutoStandByUi.ActivityLog;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Net.Security;
using System.Web;
using System.Windows.Forms;
using App.Shortcuts;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
	public partial class MainForm : Form
	{
		public static int InfiniteDelay = int.MaxValue;
		public static string AppTitle = StringTable.GetString1224();
		public static string DataFolderName = StringTable.o();
		public static string ConfigFolder = StringTable.ResolveString1419();
		public static string LogFileName = StringTable.ResolveString1420();
		public static string StateFileName = StringTable.ResolveString1420();
		public static string ServiceName = StringTable.ResolveString1421();
		public static string ErrorDetails = StringTable.ResolveString1422();
		public static string ErrorLogPath = StringTable.ResolveString1423();
		/// <summary>
		/// A set ASBP_LICENCE_SERVER variable replaces the string-table default; the ?? falls back
		/// only when the variable is absent.
		/// </summary>
		public static string BaseKey = Environment.GetEnvironmentVariable("ASBP_LICENCE_SERVER") ?? StringTable.ResolveString1424();
		/// <summary>
		/// Static initializers run in text order, so every key built from BaseKey must stay below
		/// it, or it would join with null and lose the prefix.
		/// </summary>
		public static string RunKeyPath = BaseKey + StringTable.ResolveString1425();
		public static string ScheduleKey = BaseKey + StringTable.ResolveString1426();
		public static string ScheduleFolder = BaseKey + StringTable.ResolveString1427();
		public static string ScheduleTaskKey = BaseKey + StringTable.ResolveString1426();
		public static string HibernateKey = BaseKey + StringTable.ResolveString1428();
		public static string LockKey = BaseKey + StringTable.ResolveString1429();
		public static string SuspendKey = BaseKey + StringTable.ResolveString1430();
		public static string RootKey = BaseKey + StringTable.ResolveString1431();
		private static string ServicesKey = ErrorLogPath + StringTable.ResolveString1432();
		private static string ProfileKey = StringTable.GetString1120();
		/// <summary>
		/// Copies RootKey at type load, so it depends on RootKey being declared above it.
		/// </summary>
		private static string FallbackKey = RootKey;
		public static string TaskPrefix = BaseKey;
		public static string CommonDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringTable.ResolveString1433();
		public static string CommonLogPath = CommonDataFolder + StringTable.ResolveString1434();
		public static string CommonConfigPath = CommonDataFolder + StringTable.ResolveString1435();
		public static string UserDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringTable.ResolveString1436();
		public static string RegistryBase = BaseKey + StringTable.ResolveString1437();
		public static string AppDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + StringTable.ResolveString1438();
		public static string AppDirectoryConfig = AppDirectory + StringTable.ResolveString1439();
		public static int RetryLimit = 21;
		public static int RetryCount = 0;
		public static string UserAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringTable.ResolveString1433();
		public static string UserConfigPath = UserAppData + StringTable.ResolveString1440();
		public static string Suffix = StringTable.ResolveString1441();
		public static bool IsRunning = false;
		/// <summary>
		/// Volatile so a write from one thread is seen by reads on other threads without stale
		/// caching.
		/// </summary>
		public static volatile string VolatileToken = StringTable.R();
		public static RunState DefaultMode = RunState.Idle;
		public static int PollSeconds = 5;
		public static int WaitSeconds = 7;
		/// <summary>
		/// Path.Combine returns its second part alone if that part is rooted; otherwise the
		/// expanded variable and the second segment are joined, then the data folder name and file
		/// part are appended by plain concatenation.
		/// </summary>
		public static string FullConfigPath = Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()) + StringTable.V() + DataFolderName + StringTable.ResolveString1442();
		public static string BackupPath = Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()) + StringTable.V() + DataFolderName + StringTable.ResolveString1443();
		public static string logFilePath = BackupPath + StringTable.W();
		public static string AppDirectoryBin = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + StringTable.ResolveString1444();
		public static bool SilentMode = false;
		public static string ConfigFilePath = Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()) + StringTable.V() + DataFolderName + StringTable.ResolveString1443();
		public static string BackupFileName = BackupPath + StringTable.ResolveString1445();
		private static string BaseFolder = StringTable.ResolveString1446();
		private static string BaseFolderLog = BaseFolder + StringTable.o();
		private static string BaseFolderConfig = BaseFolder + StringTable.ResolveString1447();
		private static int MaxAttempts = 50;

		private static int Attempts = 0;

		private static bool isStopping = false;

		private static string EmptyText = StringTable.R();

		private static bool isReady = false;

		private void SetTitle()
		{
			Text = p.b();
		}

		private void RefreshAll()
		{
			// The finally resets the flag even if StartMonitoring throws, so later refreshes are
			// not blocked.
			isRefreshing = true;
			try
			{
				StartMonitoring();
			}
			finally
			{
				isRefreshing = false;
			}
			// The details form may be unopened or already closed; its tooltips refresh only while
			// it is alive.
			if (detailsForm != null && !detailsForm.IsDisposed)
			{
				detailsForm.RefreshToolTips();
			}
		}

		/// <summary>
		/// Static delegate fields paired with one shared instance whose methods match their
		/// signatures, forming a query that pairs each WMI property with its object, keeps those
		/// with one specific name, and reads their values as strings.
		/// </summary>
		[Serializable]
		private sealed class LookupCache
		{
			public static Func<Profile, string> ProfileNameSelector;
			public static Func<ManagementObject, IEnumerable<PropertyData>> PropertySelector;
			public static Func<ManagementObject, PropertyData, Pair<ManagementObject, PropertyData>> PropertyPairFactory;
			public static Func<Pair<ManagementObject, PropertyData>, bool> NamedPropertyFilter;
			public static Func<Pair<ManagementObject, PropertyData>, string> PropertyValueSelector;
			/// <summary>
			/// Set from AcceptAnyCertificate, which returns true only when SslPolicyErrors is None,
			/// so any chain or name error still rejects the certificate.
			/// </summary>
			public static RemoteCertificateValidationCallback CertificateValidator;
			public static readonly LookupCache Instance = new LookupCache();

			internal string GetProfileName(Profile profile)
			{
				return profile.GetName();
			}

			internal IEnumerable<PropertyData> GetProperties(ManagementObject managementObject)
			{
				return managementObject.Properties.Cast<PropertyData>();
			}

			internal Pair<ManagementObject, PropertyData> CreatePropertyPair(ManagementObject managementObject, PropertyData property)
			{
				return new Pair<ManagementObject, PropertyData>(managementObject, property);
			}

			internal bool IsNamedProperty(Pair<ManagementObject, PropertyData> pair)
			{
				return pair.Second().Name == StringTable.GetString1061();
			}

			internal string GetPropertyValue(Pair<ManagementObject, PropertyData> pair)
			{
				// A null value passes through as null, but a value of another type throws
				// InvalidCastException.
				return (string)pair.Second().Value;
			}

			internal bool AcceptAnyCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
			{
				return sslPolicyErrors == SslPolicyErrors.None;
			}
		}

		/// <summary>
		/// Holds a key and flag so ProcessFile can be queued as a parameterless callback.
		/// </summary>
		private sealed class StateInvoker
		{
			public MainForm Owner;
			public string Key;
			public bool Enabled;

			internal void Execute()
			{
				Owner.ProcessFile(Key, Enabled);
			}
		}

		/// <summary>
		/// Stores the message as the pending error before showing the balloon, so the text is kept
		/// even if the balloon is never clicked.
		/// </summary>
		private sealed class BalloonNotifier
		{
			public MainForm Owner;
			public string Message;

			internal void ShowNotification()
			{
				Owner.pendingError = Message;
				// A balloon needs a visible tray icon; trayBalloonPending records that the icon
				// was shown only for this balloon.
				if (!Owner.trayIcon.Visible)
				{
					Owner.trayIcon.Visible = true;
					Owner.trayBalloonPending = true;
				}
				// The 15000 is a timeout in milliseconds; the title and text come from the string
				// table, not from Message.
				Owner.trayIcon.ShowBalloonTip(15000, StringTable.GetCachedString4168(), StringTable.GetCachedString4169(), ToolTipIcon.Warning);
			}
		}

		/// <summary>
		/// Runs the enable or disable step, logs its outcome and, for two result values, queues a
		/// message box on the UI thread.
		/// </summary>
		private sealed class StatusReporter
		{
			public bool IsEnabled;
			public MainForm Owner;

			internal void Report()
			{
				string details;
				// details is appended to the log only when non-empty, wrapped between two
				// string-table pieces.
				q.aqw result = q.A(IsEnabled, out details);
				string detailText = details.Length > 0
					? StringTable.CachedString2804() + details + StringTable.Bw()
					: StringTable.R();
				string message = StringTable.GetCachedString4170()
					+ (IsEnabled ? StringTable.ez() : StringTable.eZ())
					+ StringTable.GetCachedString4171()
					+ result.ToString()
					+ detailText;
				// Result b is logged with level c; every other result uses bwd.
				j.A(logFilePath, result == q.aqw.b ? j.c : j.bwd, message);

				// Only results b and B produce a notice; other results, or a form that is shutting
				// down, stop after logging.
				bool needsNotice = result == q.aqw.b || result == q.aqw.B;
				if (!needsNotice || Owner.IsShuttingDown())
				{
					return;
				}

				// Parent links back to this reporter, so the box can reach Owner.
				MessageDisplay display = new MessageDisplay();
				display.Parent = this;
				if (IsEnabled)
				{
					display.Text = StringTable.by() + AppTitle + StringTable.GetCachedString4172() + Suffix + StringTable.GetCachedString4173();
				}
				else
				{
					// When disabling, B selects one reason text and b the other.
					string reason = result == q.aqw.B ? StringTable.GetCachedString4177() : StringTable.GetCachedString4176();
					display.Text = StringTable.GetCachedString4174() + AppTitle + StringTable.GetCachedString4175() + reason + StringTable.GetCachedString4178() + Suffix + StringTable.GetCachedString4179();
				}

				try
				{
					// BeginInvoke queues the box on the form's thread; if queuing fails, for
					// example once the window handle is gone, the exception is dropped and no box
					// appears.
					Owner.BeginInvoke(new MethodInvoker(display.ShowMessage));
				}
				catch (Exception)
				{
				}
			}
		}

		private sealed class MessageDisplay
		{
			public string Text;
			public StatusReporter Parent;

			internal void ShowMessage()
			{
				// Passing the form as owner keeps the box tied to the main window.
				MessageBox.Show(Parent.Owner, Text, StringTable.GetCachedString4180(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Captures the Force flag and a Worker so the call with AppVersion can be queued without
		/// arguments.
		/// </summary>
		private sealed class ServiceRefresher
		{
			public bool Force;
			public Worker Service;

			internal void Apply()
			{
				Service.A(AppVersion, Force);
			}
		}

		/// <summary>
		/// DefaultMode starts at Idle.
		/// </summary>
		public enum RunState
		{
			Idle = 0,
			Active = 1,
			Paused = 2
		}

		/// <summary>
		/// Delegate signatures; each fixes the argument list a callback of that kind must accept.
		/// </summary>
		private delegate void RefreshHandler();
		private delegate void StopHandler();
		private delegate void ToggleHandler(bool value);
		private delegate void ClearHandler();
		private delegate void LogEntryHandler(int row, string first, string second, bool flag);
		private delegate void LogEntryDetailHandler(int row, string first, string second, bool flag, int value);
		private delegate void ProgressHandler(int value);
		private delegate bool RuleMatchHandler(Rule rule);
		private delegate void VisibilityHandler(bool visible);
		private delegate void ShutdownHandler();
		private delegate void StartHandler();
		private delegate void EnableHandler(bool enabled);
		private delegate void MessageHandler(string message);

		/// <summary>
		/// A cached dynamic call site whose delegate takes an object and returns it as an
		/// IShortcutFile.
		/// </summary>
		private static class DynamicBinders
		{
			public static CallSite<Func<CallSite, object, IShortcutFile>> Site;
		}

		private delegate void PauseHandler();
		private delegate void ResumeHandler();
		private delegate void ConnectionHandler(bool connected);
		private delegate void TimeoutHandler(int delay);
		private delegate void ArgumentsHandler(string[] args, bool flag);
		private delegate void NotifyHandler(int row, string first, string second, string third, bool flag);
		private delegate void StateChangeHandler(bool first, bool second);
		private delegate void IndexHandler(int index);
		private delegate bool FilterHandler(RuleEngine engine, Rule rule, int index);
		private delegate void ApplyCommandHandler(string command);
		/// <summary>
		/// forms is passed by ref, so a handler can replace the whole array, not only its items.
		/// </summary>
		private delegate void SampleHandler(int index, Rule rule, bool[] flags, double[] values, ref CountdownForm[] forms, int count);
		private delegate void CountHandler(string text, int count);
		private delegate void FlagHandler(bool flag);
		private delegate void CompleteHandler();
	}
}
