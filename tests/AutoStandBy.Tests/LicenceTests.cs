using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;

public class LicenceTests
{
	[Fact]
	public void TrialAndKeyAreRefusedByTheServerAndTheProgramStaysUnlicensed()
	{
		MainForm main = ProgramUnderTest.Main;
		string hardwareId = MainForm.GetHardwareId();
		var requests = new List<string>();
		Process server = StartServer(requests);
		try
		{
			InfoDialog dialog = OpenLicenceWindow(main);
			Ui.Post(() => Button(dialog, "Start trial").PerformClick());
			Assert.StartsWith("The trial could not be started: the licence server refused", CloseMessageBox());
			Ui.Do(() => dialog.Controls.OfType<TextBox>().Single(box => !box.ReadOnly).Text = "TD-0000-KEY");
			Ui.Post(() => Button(dialog, "Activate").PerformClick());
			Assert.StartsWith("The licence key could not be activated: the licence server refused", CloseMessageBox());
			Assert.Contains("is not licensed on this computer", Ui.Do(() => string.Join("\n", dialog.Controls.OfType<Label>().Select(label => label.Text))));
			Ui.Do(() => dialog.Close());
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

		Ui.Post(() => MenuItem(main, "licenseSettingsItem").PerformClick());
		SettingsForm settings = Ui.OpenForm<SettingsForm>();
		Assert.False(Ui.Do(() => Ui.Find(settings, "userActivityCheckBox").Enabled));
		Ui.Do(() => settings.Close());
	}

	[Fact]
	public void TheOfflineRegistrationAndTheRegistrationPageCarryTheHardwareId()
	{
		MainForm main = ProgramUnderTest.Main;
		string hardwareId = MainForm.GetHardwareId();
		string file = Path.Combine(TestEnvironment.Root, "OfflineRegistration-td.xml");
		Ui.Post(() => MenuItem(main, "importLicenseItem").PerformClick());
		ChooseFile(file);
		Assert.Contains(MainForm.RootKey, CloseMessageBox());
		using (var stream = File.OpenRead(file))
		{
			Assert.Equal(hardwareId, ((OfflineRegistration)new XmlSerializer(typeof(OfflineRegistration)).Deserialize(stream)).HardwareID);
		}

		InfoDialog dialog = OpenLicenceWindow(main);
		Ui.Post(() => Button(dialog, "Registration page").PerformClick());
		CloseMessageBox();
		Ui.Do(() => dialog.Close());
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
		int port = TestEnvironment.LicencePort + 1;
		var listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + port + "/");
		if (reply != null)
		{
			listener.Start();
			listener.BeginGetContext(result => Answer(listener.EndGetContext(result), reply), null);
		}
		string taskPrefix = MainForm.TaskPrefix;
		MainForm.TaskPrefix = "http://localhost:" + port + "/";
		int logLength = ProgramUnderTest.LogText().Length;
		try
		{
			InfoDialog dialog = OpenLicenceWindow(main);
			Ui.Do(() => dialog.Controls.OfType<TextBox>().Single(box => !box.ReadOnly).Text = "TD-1111-KEY");
			Ui.Post(() => Button(dialog, "Activate").PerformClick());
			Assert.StartsWith("The licence key could not be activated", CloseMessageBox());
			Ui.Do(() => dialog.Close());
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
		var licence = new LicenseData { LicenseKey = licenseKey, ActivationKey = "AAAA", UserDetails = Convert.ToBase64String(Encoding.UTF8.GetBytes(details)), HardwareID = MainForm.GetHardwareId() };
		string file = Path.Combine(TestEnvironment.Root, "licence-" + licenseKey + ".xml");
		MainForm.SaveLicenseFile(licence, file);
		int logLength = ProgramUnderTest.LogText().Length;
		Ui.Post(() => MenuItem(main, "infoOptionItem").PerformClick());
		ChooseFile(file);
		Assert.Contains("holds no valid licence for this computer", CloseMessageBox());
		Assert.Contains(logged, ProgramUnderTest.LogText().Substring(logLength));
		Assert.False(MainForm.IsRunning);
	}

	private static void Answer(HttpListenerContext context, string reply)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(reply);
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

	private static ToolStripMenuItem MenuItem(MainForm main, string name) => Ui.MenuItem(main.Controls.OfType<MenuStrip>().First(), name);

	private static Button Button(Form form, string text) => Ui.Do(() => form.Controls.OfType<Button>().First(button => button.Text == text));

	// Help > Activate the licence > Online.
	private static InfoDialog OpenLicenceWindow(MainForm main)
	{
		Ui.Post(() => MenuItem(main, "infoItem").PerformClick());
		InfoDialog dialog = Ui.OpenForm<InfoDialog>();
		Ui.WaitUntil(() => dialog.Visible);
		return dialog;
	}

	// Closes Mono's message box and returns its text.
	private static string CloseMessageBox()
	{
		Form box = Ui.MessageBoxForm();
		Ui.WaitUntil(() => box.Visible);
		return Ui.Do(() =>
		{
			box.DialogResult = DialogResult.OK;
			return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		});
	}

	// Types the file name into Mono's file dialog and accepts it.
	private static void ChooseFile(string path)
	{
		Form dialog = Ui.MessageBoxForm();
		Ui.WaitUntil(() => dialog.Visible);
		Ui.Do(() =>
		{
			dialog.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			((Button)dialog.AcceptButton).PerformClick();
		});
	}
}
