/*
 * Drives licence activation, import and export through the running program's windows. Each test
 * checks what the licence server receives, what the program logs and that MainForm.IsRunning stays
 * false after every refusal. StartServer launches a separate server process and collects its
 * output lines as the request list. The reply tests instead use an HttpListener that answers one
 * fixed reply while MainForm.TaskPrefix points at it. LicenceWindow and Activate wrap the licence
 * dialog's modal steps, and the reply and licence-file tests search only log text added after a
 * recorded length.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;

public class LicenceTests : UiTest
{
	[Fact]
	public void TrialAndKeyAreRefusedByTheServerAndTheProgramStaysUnlicensed()
	{
		MainForm main = ProgramUnderTest.Main;
		// Both requests and the offline registration file must carry this id.
		string hardwareId = MainForm.GetHardwareId();
		var requests = new List<string>();
		Process server = StartServer(requests);
		try
		{
			LicenceWindow(dialog =>
			{
				Ui.Modal(() => Button(dialog, "Start trial").PerformClick(), () => Assert.StartsWith("The trial could not be started: the licence server refused", Ui.Answer("OK")));
				Activate(dialog, "TD-0000-KEY", "The licence key could not be activated: the licence server refused");
				Assert.Contains("is not licensed on this computer", Ui.Do(() => string.Join("\n", dialog.Controls.OfType<Label>().Select(label => label.Text))));
			});
			// The list is filled from the server's output-reading thread, so it is read under the
			// same lock.
			lock (requests)
			{
				Assert.Contains(requests, line => line.StartsWith("POST /trial.php hwid=" + hardwareId + "&action=trial"));
				Assert.Contains(requests, line => line.StartsWith("GET /activate.php?hwid=" + hardwareId + "&key=TD-0000-KEY"));
			}
		}
		finally
		{
			server.Kill();
		}
		Assert.Contains("The licence server refused the request: Refused by the licence server stand-in", ProgramUnderTest.LogText());
		Assert.False(MainForm.IsRunning);
		// While the program is unlicensed, the first of these two menu items must be available and
		// the second must not.
		Assert.Equal(new[] { true, false }, Ui.Do(() => new[] { Ui.MenuItem(main, "contextMenuItemOne").Available, Ui.MenuItem(main, "contextMenuItemTwo").Available }));

		Ui.Modal(() => Ui.MenuItem(main, "licenseSettingsItem").PerformClick(), () =>
		{
			SettingsForm settings = Ui.OpenForm<SettingsForm>();
			// The settings window opens with this check box disabled while the program is
			// unlicensed.
			Assert.False(Ui.Do(() => Ui.Find(settings, "userActivityCheckBox").Enabled));
			Ui.Do(() => settings.Close());
		});
	}

	[Fact]
	public void TheOfflineRegistrationAndTheRegistrationPageCarryTheHardwareId()
	{
		MainForm main = ProgramUnderTest.Main;
		string hardwareId = MainForm.GetHardwareId();
		string file = Path.Combine(TestEnvironment.Root, "OfflineRegistration-td.xml");
		Ui.Modal(() => Ui.MenuItem(main, "importLicenseItem").PerformClick(), () => Ui.ChooseFile(file), () => Assert.Contains(MainForm.RootKey, Ui.Answer("OK")));
		using (var stream = File.OpenRead(file))
		{
			// The exported file is read back with a serializer of the same type, and its hardware
			// id is compared.
			Assert.Equal(hardwareId, ((OfflineRegistration)new XmlSerializer(typeof(OfflineRegistration)).Deserialize(stream)).HardwareID);
		}

		LicenceWindow(dialog => Ui.Modal(() => Button(dialog, "Registration page").PerformClick(), Ui.Say("OK")));
		// The page address is checked in the log and must end with this computer's hardware id.
		Assert.Contains("Registration page address: https://www.autostandbypro.example/register?product=AutoStandByPro&hwid=" + hardwareId, ProgramUnderTest.LogText());
	}

	// Each reply of the licence server to a key activation but a validly signed licence leaves the program unlicensed.
	[Theory]
	[InlineData("ERR: Unknown key\n", "The licence server refused the request: Unknown key")]
	[InlineData("INVALID_KEY", "could not be activated: The licence key is not valid.")]
	[InlineData("TRANSFERRED. Other computer", "could not be activated: The licence has been transferred to another computer: Other computer")]
	[InlineData("AAAA, TD-1111-KEY, 12:00 31.12.2099, Tester, Pro", "could not be activated: The signature of the licence is not valid.")]
	[InlineData("garbage", "Activation data: garbage")]
	[InlineData(null, "could not be activated: ")]
	public void AKeyStaysUnactivatedOnAnyReplyButAValidlySignedLicence(string reply, string logged)
	{
		MainForm main = ProgramUnderTest.Main;
		// One above the separate server's port, so this listener does not collide with it.
		int port = TestEnvironment.LicencePort + 1;
		var listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + port + "/");
		// For a null reply nothing listens on the port, so the request fails and the refusal
		// carries an empty reason, logged as "could not be activated: ".
		if (reply != null)
		{
			listener.Start();
			// BeginGetContext is called once, so only the first request gets the reply.
			listener.BeginGetContext(result => Answer(listener.EndGetContext(result), reply), null);
		}
		string taskPrefix = MainForm.TaskPrefix;
		// TaskPrefix is static, so activation requests go to this listener until the finally puts
		// the address back for later tests.
		MainForm.TaskPrefix = "http://localhost:" + port + "/";
		// Only log text written after this length is searched, so lines from earlier tests cannot
		// match.
		int logLength = ProgramUnderTest.LogText().Length;
		try
		{
			LicenceWindow(dialog => Activate(dialog, "TD-1111-KEY", "The licence key could not be activated"));
		}
		finally
		{
			MainForm.TaskPrefix = taskPrefix;
			listener.Close();
		}
		Assert.Contains(logged, ProgramUnderTest.LogText().Substring(logLength));
		Assert.False(MainForm.IsRunning);
	}

	// A licence file whose signature does not verify (or a trial key's) is not taken: the program stays unlicensed.
	[Theory]
	[InlineData("TD-2222-KEY", "The signature of the licence is not valid.")]
	[InlineData("TRIAL-2222-KEY", "The licence key is not for the full edition")]
	public void ALicenceFileThatDoesNotVerifyIsNotTaken(string licenseKey, string logged)
	{
		MainForm main = ProgramUnderTest.Main;
		string details = "AAAA, " + licenseKey + ", 12:00 31.12.2099, Tester, Pro";
		// UserDetails holds the details as Base64 of their UTF-8 bytes. The hardware id matches
		// this computer, so the rejection comes from the signature or the key type, as logged.
		var licence = new LicenseData { LicenseKey = licenseKey, ActivationKey = "AAAA", UserDetails = Convert.ToBase64String(Encoding.UTF8.GetBytes(details)), HardwareID = MainForm.GetHardwareId() };
		string file = Path.Combine(TestEnvironment.Root, "licence-" + licenseKey + ".xml");
		MainForm.SaveLicenseFile(licence, file);
		int logLength = ProgramUnderTest.LogText().Length;
		Ui.Modal(() => Ui.MenuItem(main, "infoOptionItem").PerformClick(), () => Ui.ChooseFile(file), () => Assert.Contains("holds no valid licence for this computer", Ui.Answer("OK")));
		Assert.Contains(logged, ProgramUnderTest.LogText().Substring(logLength));
		Assert.False(MainForm.IsRunning);
	}

	// A licensed start (the licence state set by this test's own call): the start's monitoring, then the licence-state
	// change (LogSleepStatus, private) restarts it while the engine adds its rows; the window answers and monitors within
	// a bound, and a second restart returns too.
	[Fact]
	public void ALicensedStartMonitorsAndARestartReturns()
	{
		MainForm main = ProgramUnderTest.Main;
		int started = Monitoring.Count("Rule monitoring started with");
		// IsRunning is the static licence state; the finally resets it so that later tests run
		// unlicensed.
		MainForm.IsRunning = true;
		try
		{
			Monitoring.WithRules(() =>
			{
				Func<bool> start = () => Ui.Do(() =>
				{
					main.StartMonitoring();
					// Called right after the start, on the UI thread, to restart monitoring while
					// the engine is still adding rows.
					typeof(MainForm).GetMethod("LogSleepStatus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
					return main.Visible;
				});
				// Each start runs on a worker thread, so a hang shows as a 20-second timeout. Both
				// starts must finish; the Visible result they return is not checked.
				Assert.True(Task.Run(start).Wait(20000) && Task.Run(start).Wait(20000), "The licensed start hangs");
				// Five starts are expected: WithRules monitors once, and each of the two calls
				// above starts and then restarts, so 1 + 2 × 2 = 5.
				Ui.WaitUntil(() => Monitoring.Count("Rule monitoring started with") >= started + 5 && Monitoring.Status()[0] == "tb licensed");
			}, Monitoring.IdleRule("tb licensed", false, AutoStandByPro.Action.PreventSleepHibernation));
		}
		finally
		{
			MainForm.IsRunning = false;
		}
	}

	private static void Answer(HttpListenerContext context, string reply)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(reply);
		// The reply is the whole response body, and Close sends it with the default status.
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	private static Process StartServer(List<string> requests)
	{
		var start = new ProcessStartInfo("mono", "LicenceServer.exe " + TestEnvironment.LicencePort) { UseShellExecute = false, WorkingDirectory = ProgramUnderTest.Folder, RedirectStandardOutput = true };
		Process server = Process.Start(start);
		var listening = new ManualResetEventSlim();
		server.OutputDataReceived += (sender, e) =>
		{
			// A null line marks the end of the output. The first real line also releases the wait,
			// so the server must print a line once it listens.
			if (e.Data != null)
			{
				lock (requests)
				{
					requests.Add(e.Data);
				}
				listening.Set();
			}
		};
		server.BeginOutputReadLine();
		Assert.True(listening.Wait(30000), "The licence server stand-in did not start");
		return server;
	}

	// On the UI thread.
	private static Button Button(Form form, string text) => form.Controls.OfType<Button>().First(button => button.Text == text);

	// Help > Activate the licence > Online: takes the steps in the licence window, then closes it.
	private static void LicenceWindow(Action<InfoDialog> steps) => Ui.Modal(() => Ui.MenuItem(ProgramUnderTest.Main, "infoItem").PerformClick(), () =>
	{
		InfoDialog dialog = Ui.OpenForm<InfoDialog>();
		steps(dialog);
		Ui.Do(() => dialog.Close());
	});

	// Enters the key in the licence window, activates it and reads the refusal.
	private static void Activate(InfoDialog dialog, string key, string refusal)
	{
		// The key box is the only editable text box; Single throws if there is not exactly one.
		Ui.Do(() => dialog.Controls.OfType<TextBox>().Single(box => !box.ReadOnly).Text = key);
		Ui.Modal(() => Button(dialog, "Activate").PerformClick(), () => Assert.StartsWith(refusal, Ui.Answer("OK")));
	}
}
