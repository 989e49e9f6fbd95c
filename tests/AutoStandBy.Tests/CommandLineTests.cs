/*
 * Runs the program as its own process with each command-line switch, in a fresh home folder per
 * test, and checks that folder, the program's log and the recorded Win32 calls. RunToEnd requires
 * each run to exit with code 0 within a minute, so the log is complete before it is read. Only the
 * single-instance check is called by reflection inside this test process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using AutoStandByUi;
using Xunit;

public class CommandLineTests
{
	[Fact]
	public void InstallMakesTheShortcutFoldersAndUninstallRemovesTheShortcuts()
	{
		string home = Path.Combine(TestEnvironment.Root, "install");
		RunToEnd(home, "/install");
		string programs = Path.Combine(home, "AppData", "Roaming", "Microsoft", "Windows", "Start Menu", "Programs");
		Assert.True(Directory.Exists(Path.Combine(programs, "Auto StandBy Pro")));
		Assert.True(Directory.Exists(Path.Combine(programs, "Startup")));
		string desktopShortcut = Path.Combine(home, "Desktop", "Auto StandBy Pro.lnk");
		Assert.Contains("The shortcut " + desktopShortcut + " could not be created", ProgramUnderTest.LogOf(home));

		// Install only logged that this shortcut failed, so an empty file is written at its path
		// to give /uninstall something to delete.
		File.WriteAllText(desktopShortcut, "");
		RunToEnd(home, "/uninstall");
		Assert.False(File.Exists(desktopShortcut));
		Assert.Contains("Shortcut deleted: " + desktopShortcut, ProgramUnderTest.LogOf(home));
	}

	[Theory]
	[InlineData("/startup", "Hiding the main window to the notification area")]
	[InlineData("/pause", "Pause until the next system standby applied")]
	public void StartsWithTheSwitchApplied(string argument, string logged)
	{
		// Each switch gets its own home (for example, /pause gives switchpause), so the runs do
		// not share a log or a profile.
		string home = Path.Combine(TestEnvironment.Root, "switch" + argument.Substring(1));
		StartTests.WriteProfile(home, "td switch");
		StartTests.RunUntilLogged(home, argument, logged);
	}

	[Fact]
	public void TheSleepSwitchPutsTheComputerToSleepWithoutAWindow()
	{
		string home = Path.Combine(TestEnvironment.Root, "gotosleep");
		RunToEnd(home, "/gotosleep");
		Assert.Contains("powrprof SetSuspendState sleep force=0", File.ReadAllText(Path.Combine(home, "win32.log")));
		Assert.DoesNotContain("Main window", ProgramUnderTest.LogOf(home));
	}

	// Mono's named mutexes are process-local, so a second AutoStandByUi process never sees the first one here; both
	// starts' instance checks (ApplicationStartup, private) run in this process instead.
	[Fact]
	public void ASecondStartSeesTheFirst()
	{
		Type startup = typeof(MainForm).Assembly.GetType("AutoStandByUi.ApplicationStartup");
		// Invokes a private, parameterless static method by name and unboxes its bool result. The
		// four calls depend on their order: once the mutex is acquired, the program is seen as
		// running and a second acquire fails.
		Func<string, bool> call = name => (bool)startup.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		Assert.False(call("IsAlreadyRunning"));
		Assert.True(call("TryAcquireMutex"));
		Assert.True(call("IsAlreadyRunning"));
		Assert.False(call("TryAcquireMutex"));
	}

	private static void RunToEnd(string home, string arguments)
	{
		using (Process program = ProgramUnderTest.Run(home, arguments))
		{
			// WaitForExit returns false on timeout, so a hung run fails here instead of blocking,
			// and ExitCode is read only after the process has ended.
			Assert.True(program.WaitForExit(60000), arguments + " did not end");
			Assert.Equal(0, program.ExitCode);
		}
	}
}
