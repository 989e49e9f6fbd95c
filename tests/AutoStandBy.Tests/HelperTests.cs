// asbp_helper run as a process (under Mono, with its Win32 stand-in): its pipe job and its wrong-argument path.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class HelperTests
{
	/// <summary>
	/// A folder unique to this run, so the wrong-argument test finds only the event-log entries
	/// written by this run's helpers.
	/// </summary>
	static readonly string EventLogDir = Path.Combine(Path.GetTempPath(), "asbp_tests_" + Guid.NewGuid().ToString("N"));

	static Process StartHelper(string args)
	{
		var start = new ProcessStartInfo("mono", "asbp_helper.exe " + args) { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory };
		// The local event-log store writes the helper's entries as files under EventLogDir instead
		// of to a system log.
		start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + EventLogDir;
		return Process.Start(start);
	}

	[Fact]
	public void WritesIdleMouseKeyboardSecondsToThePipe()
	{
		string id = Guid.NewGuid().ToString("N");
		// The first server instance exists before the helper starts, so the helper's first
		// connection finds the pipe; -1 allows any number of instances.
		var server = new NamedPipeServerStream("absp_helper_" + id, PipeDirection.InOut, -1);
		using (Process helper = StartHelper(id))
		{
			try
			{
				int lastIdle = 0;
				for (int i = 0; i < 2; i++)
				{
					Assert.True(server.WaitForConnectionAsync().Wait(TimeSpan.FromSeconds(30)));
					// The next instance is made before this line is read, so the helper's next
					// connection finds a server listening.
					var next = new NamedPipeServerStream("absp_helper_" + id, PipeDirection.InOut, -1);
					string line;
					using (var reader = new StreamReader(server))
						line = reader.ReadLine();
					server = next;
					Assert.Matches(@"^\d+,\d+,\d+$", line);
					int idle = int.Parse(line.Split(',')[0]);
					// The first field, idle seconds, may not fall between consecutive lines: 3
					// then 4 passes, 4 then 3 fails.
					Assert.True(idle >= lastIdle, line);
					lastIdle = idle;
				}
			}
			finally
			{
				helper.Kill();
				server.Dispose();
			}
		}
	}

	[Fact]
	public void WrongArgumentsAreLoggedAndTheHelperExits()
	{
		using (Process helper = StartHelper(""))
			Assert.True(helper.WaitForExit(30000));
		string logDir = Path.Combine(EventLogDir, "AutoStandByPro Log");
		Assert.Contains(Directory.GetFiles(logDir), f => File.ReadAllText(f).Contains("Application has been started with wrong parameters"));
	}
}
