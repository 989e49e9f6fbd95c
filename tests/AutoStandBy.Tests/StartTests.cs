/*
 * Starts the program as its own process in a fresh home folder, and reads its activity log to see
 * that it creates the default profile file and settings. It then writes a profile file holding one
 * rule and starts the program again, expecting one rule to be monitored. Each run is ended once
 * the awaited log text appears, or when waiting for it fails.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using AutoStandByPro;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartsInAFreshHomeAndLoadsItsProfileFileOnTheNextStart()
	{
		string home = Path.Combine(TestEnvironment.Root, "start");
		RunUntilLogged(home, "", "Rule monitoring started with 0 rule(s)");
		string log = ProgramUnderTest.LogOf(home);
		Assert.Contains("New profile file created with the default profile", log);
		Assert.Contains("Main window initialised", log);
		Assert.DoesNotContain("Hiding the main window", log);
		Assert.True(File.Exists(Path.Combine(home, "AppData\\Roaming\\Auto StandBy Pro\\Data\\user.config")));

		// The file from the first run is overwritten, so the second start loads one rule.
		WriteProfile(home, "td start");
		RunUntilLogged(home, "", "Rule monitoring started with 1 rule(s)");
	}

	// A profile file holding one enabled profile with one active rule (sleep after 100000 s without input).
	internal static void WriteProfile(string home, string name)
	{
		string file = Path.Combine(home, "AppData\\Roaming\\Auto StandBy Pro\\Profiles\\Profiles.asbp");
		var rule = new Rule(1);
		rule.SetRule(Trigger.UserInput, Action.Sleep, "Sleep", "No input", "", "", name, false, null);
		rule.SetStatus(Rule.Forced, Rule.Confirm, Rule.Active, true, false, false);
		rule.TriggerSettings.SetUserInput("100000", "s");
		var profiles = new List<Profile> { new Profile(name, 1, new List<Rule> { rule }) };
		profiles[0].SetEnabled(true);
		Directory.CreateDirectory(home);
		// The profile list is written as a binary-serialized List<Profile> inside a gzip stream.
		using (var zip = new GZipStream(File.Create(file), CompressionMode.Compress))
		{
			new BinaryFormatter().Serialize(zip, profiles);
		}
	}

	// Runs the program in the given home until its log shows the text, then ends it.
	internal static void RunUntilLogged(string home, string arguments, string text)
	{
		using (Process program = ProgramUnderTest.Run(home, arguments))
		{
			try
			{
				Ui.WaitUntil(() => ProgramUnderTest.LogOf(home).Contains(text), 60);
			}
			finally
			{
				// The process is killed in finally, so it ends even when the log text never
				// appears.
				program.Kill();
			}
		}
	}
}
