// The program under test. In-process: one main window for the whole run, started as ApplicationStartup.Main starts
// it (HandleStartup, LoadSettings, then shown with its message loop), since the program is a single instance and
// closing its window only hides it. As a process: AutoStandByUi.exe run with Mono in the tests' environment.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AutoStandByUi;

internal static class ProgramUnderTest
{
	private static MainForm main;

	public static string Folder => AppDomain.CurrentDomain.BaseDirectory;

	public static MainForm Main
	{
		get
		{
			// Tests run one at a time, so creating the form on first use needs no lock.
			if (main == null)
			{
				main = Ui.Do(() =>
				{
					var form = new MainForm();
					form.HandleStartup(new[] { Path.Combine(Folder, "AutoStandByUi.exe") });
					form.LoadSettings();
					form.Show();
					return form;
				});
				// Tests act only after the rules have been loaded and monitoring has started.
				Ui.WaitUntil(() => LogText().Contains("Rule monitoring started"), 60);
			}
			return main;
		}
	}

	public static string LogText()
	{
		// Locking the log's SyncRoot keeps this read from overlapping a write to the log by the
		// program in this process.
		lock (ActivityLog.SyncRoot)
		{
			return File.Exists(MainForm.logFilePath) ? File.ReadAllText(MainForm.logFilePath) : string.Empty;
		}
	}

	// Runs AutoStandByUi.exe with the given arguments in a home folder of its own (APPDATA under it, as Windows sets
	// it); returns the process, still running or not, and that home folder.
	public static Process Run(string home, string arguments, string win32Log = null)
	{
		Directory.CreateDirectory(home);
		// The working directory is the test folder, so the program is found by its relative name.
		var start = new ProcessStartInfo("mono", "AutoStandByUi.exe " + arguments) { UseShellExecute = false, WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true };
		start.EnvironmentVariables["USERPROFILE"] = home;
		start.EnvironmentVariables["HOME"] = home;
		start.EnvironmentVariables["APPDATA"] = Path.Combine(home, "AppData", "Roaming");
		start.EnvironmentVariables["WIN32STUB_LOG"] = win32Log ?? Path.Combine(home, "win32.log");
		Process process = Process.Start(start);
		// Output and error are read and thrown away, so the program never blocks on a full pipe.
		process.OutputDataReceived += (s, e) => { };
		process.ErrorDataReceived += (s, e) => { };
		process.BeginOutputReadLine();
		process.BeginErrorReadLine();
		return process;
	}

	// The activity log of a program run in the given home folder.
	public static string LogOf(string home) => Directory.GetFiles(home, "*AutoStandByPro.log", SearchOption.AllDirectories).Select(File.ReadAllText).FirstOrDefault() ?? string.Empty;
}
