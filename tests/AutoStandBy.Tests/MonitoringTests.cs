// Monitoring: a rule whose trigger holds fires (after its countdown when it asks first) and its action reaches the
// power stand-in; the rule engine's trigger evaluation, the countdown's skip (snooze for the grace time or disable),
// a rule disabled while it counts down.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;

internal static class Monitoring
{
	public static MainForm Main => ProgramUnderTest.Main;

	// A rule as the rule editor builds it (MainForm3.SaveRuleAndClose): its name shown, forced, reset after running.
	public static Rule NewRule(string name, int trigger, int action, bool confirm)
	{
		var rule = new Rule(1);
		rule.SetRule(trigger, action, "action", name, string.Empty, string.Empty, name, true, Main.GetSettings());
		// Confirmation is passed as the text "Yes" or "No".
		rule.SetStatus(Rule.Forced, confirm ? "Yes" : "No", Rule.Active, true, false, false);
		return rule;
	}

	public static Rule IdleRule(string name, bool confirm, int action = 0)
	{
		Rule rule = NewRule(name, Trigger.UserInput, action, confirm);
		// One second of idle time, so the rule holds almost at once in a test run.
		rule.TriggerSettings.SetUserInput("1", "second(s)");
		return rule;
	}

	// Saves the rules (and the status menu: 0 always active, 1 always inactive) into the active profile and restarts
	// the monitoring, as the rule window's Save does; waits until the engine has put the enabled ones that are not
	// locked into the main window's grid.
	public static void Monitor(IEnumerable<Rule> rules, int statusMenu = 0)
	{
		// Counts are taken before the save; the wait below needs lines logged after it.
		int started = Count("Rule monitoring started with"), rows = Count("Adding a row: ");
		Ui.Do(() =>
		{
			List<Profile> profiles = Main.LoadListGz<Profile>(Main.profilePath);
			Profile.GetEnabledProfile(profiles).SetRules(rules.ToList());
			Profile.GetEnabledProfile(profiles).SetStatusMenu(statusMenu, 0);
			Main.SaveCompressed(profiles, Main.profilePath);
			Main.StartMonitoring();
		});
		// One "Adding a row" line is expected per rule that is active and not excluded by
		// Pair.RuleStatusHelper.A; a new monitoring start alone is not enough.
		Ui.WaitUntil(() => Count("Rule monitoring started with") > started && Count("Adding a row: ") >= rows + rules.Count(rule => rule.ActiveRule && !Pair.RuleStatusHelper.A(rule)));
	}

	public static List<Rule> SavedRules() => Ui.Do(() => Profile.GetEnabledProfile(Main.LoadListGz<Profile>(Main.profilePath)).GetRules());

	// Runs body with these rules monitored, then monitors again the rules found before (which closes a countdown).
	public static void WithRules(System.Action body, params Rule[] rules)
	{
		// The rules in place before; the finally puts them back even when body fails.
		List<Rule> found = SavedRules();
		Monitor(rules);
		try
		{
			body();
		}
		finally
		{
			Monitor(found);
			// A countdown left open would be found by the next test's OpenForm.
			Ui.WaitUntil(() => !Application.OpenForms.OfType<CountdownForm>().Any());
		}
	}

	// Changes the settings as the settings window does (save, LoadSettings), and puts them back afterwards.
	public static void WithSettings(Action<ApplicationSettings> change, System.Action body)
	{
		ApplicationSettings settings = Main.GetSettings();
		// Only these four settings are put back; a change to any other stays.
		var found = new { settings.ConfimDuration, settings.GraceDuration, settings.DisableRuleOnUserRequest, settings.SentApplicationToSystemTray };
		// The same settings object is changed, saved and reloaded into the main window, all on the
		// UI thread.
		Action<Action<ApplicationSettings>> apply = set => Ui.Do(() => { set(settings); settings.Save(); Main.LoadSettings(); });
		apply(change);
		try
		{
			body();
		}
		finally
		{
			apply(s => { s.ConfimDuration = found.ConfimDuration; s.GraceDuration = found.GraceDuration; s.DisableRuleOnUserRequest = found.DisableRuleOnUserRequest; s.SentApplicationToSystemTray = found.SentApplicationToSystemTray; });
		}
	}

	// The status row under the rules: the rule nearest to firing (or the state) and its time left.
	public static string[] Status() => Ui.Do(() =>
	{
		// Row 0 is the status row: cell 0 the name or state, cell 1 the time left.
		DataGridViewRow row = ((DataGridView)Ui.Find(Main, "eventsGrid")).Rows[0];
		return new[] { row.Cells[0].Value as string, row.Cells[1].Value as string };
	});

	/// <summary>
	/// Regex.Escape makes the text match literally. Counts run over the whole log, so callers
	/// compare against a count taken before.
	/// </summary>
	public static int Count(string text) => Regex.Matches(ProgramUnderTest.LogText(), Regex.Escape(text)).Count;

	public static int Calls(string call) => Regex.Matches(TestEnvironment.Win32Calls(), Regex.Escape(call)).Count;
}

public class MonitoringTests : UiTest
{
	private const string Sleep = "powrprof SetSuspendState sleep";

	[Fact]
	public void AnIdleRuleMadeInTheEditorCountsDownThenPutsTheComputerToSleep()
	{
		List<Rule> found = Monitoring.SavedRules();
		// The rule's one sleep is counted from here.
		int sleeps = Monitoring.Calls(Sleep);
		Ui.Do(() => Ui.MenuItem(Monitoring.Main, "fileOpenItem").PerformClick());
		MainForm2 window = Ui.OpenForm<MainForm2>();
		Ui.Click(window, "trayNewItem");
		MainForm3 editor = Ui.OpenForm<MainForm3>();
		// The new rule: action Sleep, named "tb idle", triggered after 2 second(s) of user input.
		Ui.Do(() =>
		{
			((ComboBox)Ui.Find(editor, "actionCombo")).SelectedItem = "Sleep";
			((CheckBox)Ui.Find(editor, "trayCheck")).Checked = true;
			Ui.Find(editor, "fileText").Text = "tb idle";
			Ui.Find(editor, "UserInput").Text = "2";
			((ComboBox)Ui.Find(editor, "messageCombo")).SelectedItem = "second(s)";
			var tree = (TreeView)Ui.Find(editor, "ruleTree");
			tree.SelectedNode = tree.Nodes.Find("UserInput", true)[0];
			Ui.Press(editor, "trayNewItem");
		});
		// Save asks a question, answered Yes, then confirms with OK.
		Ui.Modal(() => Ui.Press(window, "saveButton"), Ui.Say("Yes"), Ui.Say("OK"));
		CountdownForm countdown = Ui.OpenForm<CountdownForm>();
		Ui.WaitUntil(() => Monitoring.Status()[0] == "tb idle");
		// While the countdown is open the action has not run.
		Assert.Equal(sleeps, Monitoring.Calls(Sleep));
		Ui.Click(countdown, "OK");
		Ui.WaitUntil(() => Monitoring.Calls(Sleep) == sleeps + 1);
		Monitoring.Monitor(found);
	}

	[Theory]
	[InlineData(false, "Extend")]
	[InlineData(true, "Disable")]
	public void SkippingTheCountdownSnoozesTheRuleForTheGraceTimeOrDisablesIt(bool disable, string skipText)
	{
		int sleeps = Monitoring.Calls(Sleep);
		// The 3 s grace time is the snooze; the 60 s countdown cannot run out and sleep during the
		// test.
		Monitoring.WithSettings(s => { s.DisableRuleOnUserRequest = disable; s.GraceDuration = 3; s.ConfimDuration = 60; }, () => Monitoring.WithRules(() =>
		{
			CountdownForm countdown = Ui.OpenForm<CountdownForm>();
			// The skip button's text tells snooze ("Extend") from disable.
			Assert.StartsWith(skipText, Ui.Do(() => Ui.Find(countdown, "Skip").Text));
			Ui.Click(countdown, "Skip");
			Ui.WaitUntil(() => !countdown.Visible);
			// 1.5 s with no countdown shows the skip took effect and no countdown came straight
			// back.
			Thread.Sleep(1500);
			Assert.Empty(Application.OpenForms.OfType<CountdownForm>());
			if (disable)
			{
				Ui.WaitUntil(() => !Monitoring.SavedRules()[0].ActiveRule);
				// 3 s, the whole grace time: a disabled rule does not count down again.
				Thread.Sleep(3000);
				Assert.Empty(Application.OpenForms.OfType<CountdownForm>());
			}
			else
			{
				// Snoozed: the countdown comes back once the 3 s grace time has passed.
				Ui.OpenForm<CountdownForm>(5);
			}
			// Neither kind of skip let the sleep run.
			Assert.Equal(sleeps, Monitoring.Calls(Sleep));
		}, Monitoring.IdleRule("tb skip", true)));
	}

	[Fact]
	public void ARuleDisabledWhileItCountsDownClosesItsCountdownAndDoesNotRun()
	{
		int sleeps = Monitoring.Calls(Sleep);
		Rule rule = Monitoring.IdleRule("tb disabled", true);
		Monitoring.WithRules(() =>
		{
			CountdownForm countdown = Ui.OpenForm<CountdownForm>();
			// The same object WithRules saved; monitoring it again while inactive must close its
			// open countdown.
			rule.Activate(false);
			Monitoring.Monitor(new[] { rule });
			Ui.WaitUntil(() => !countdown.Visible);
			Thread.Sleep(1500);
			// No rule is due, so the status row shows RuleEngine.btr and no time left.
			Assert.Equal(new[] { RuleEngine.btr, string.Empty }, Monitoring.Status());
			Assert.Equal(sleeps, Monitoring.Calls(Sleep));
		}, rule);
	}

	// Rules that hold fire at once (no countdown); the others show the time left in the status row.
	[Theory]
	[InlineData("idle", "1", "second(s)", null)]
	[InlineData("idle", "1", "day(s)", "^23:")]
	[InlineData("after", "2", "second(s)", null)]
	[InlineData("after", "1", "hour(s)", "^00:59:5")]
	[InlineData("date", "2", null, null)]
	[InlineData("date", "3600", null, "^(00:59:|01:00:00)")]
	[InlineData("process", "", "is", null)]
	[InlineData("process", "tb-no-such-process", "is", "^$")]
	[InlineData("process", "tb-no-such-process", "is not", null)]
	[InlineData("load", "101", null, null)]
	[InlineData("load", "-1", null, "^$")]
	public void ARuleFiresWhenItsTriggerHolds(string kind, string value, string unit, string timeLeft)
	{
		int sleeps = Monitoring.Calls(Sleep);
		// Any kind not named here is a process rule.
		int trigger = kind == "idle" ? Trigger.UserInput : kind == "after" ? Trigger.AfterSpecificTime : kind == "date" ? Trigger.ByDate : kind == "load" ? Trigger.computeractivity : Trigger.UserProcess;
		Rule rule = Monitoring.NewRule("tb " + kind, trigger, AutoStandByPro.Action.Sleep, false);
		// Only the date rule reads value, as seconds from now.
		DateTime due = DateTime.Now.AddSeconds(kind == "date" ? int.Parse(value) : 0);
		if (kind == "idle")
		{
			rule.TriggerSettings.SetUserInput(value, unit);
		}
		else if (kind == "after")
		{
			rule.TriggerSettings.SetAfterPeriod(value, unit, DateTime.Now);
		}
		else if (kind == "date")
		{
			rule.TriggerSettings.SetUserDateSelection(due, due, DateTime.Now, 1, Trigger.Once);
		}
		else if (kind == "load")
		{
			// A load of 101 % holds and one of -1 % never does, over 2 s of CPU readings.
			rule.TriggerSettings.SetComputerActivity(value, "(%)", "CPU", "2", "second(s)");
		}
		else
		{
			// An empty name becomes this test process's own name, which is always running, so "is"
			// holds.
			rule.TriggerSettings.SetUserProcess(value.Length > 0 ? value : Process.GetCurrentProcess().ProcessName, unit);
		}
		Monitoring.WithRules(() =>
		{
			if (timeLeft == null)
			{
				// No countdown: the one sleep call comes within the bound.
				Ui.WaitUntil(() => Monitoring.Calls(Sleep) == sleeps + 1, 10);
				Assert.Contains("Rule " + rule + " fired: running its action", ProgramUnderTest.LogText());
			}
			else
			{
				// A rule still ahead shows its time left after 3 s: a day of idle starts "23:", an
				// hour after start "00:59:5", a date 3600 s ahead "00:59:" or "01:00:00".
				Thread.Sleep(3000);
				Assert.Equal(sleeps, Monitoring.Calls(Sleep));
				string[] status = Monitoring.Status();
				// A rule that never holds ("^$") leaves the status at RuleEngine.btr with no time
				// left.
				Assert.Equal(timeLeft != "^$" ? rule.GetRuleName() : RuleEngine.btr, status[0]);
				Assert.Matches(timeLeft, status[1]);
			}
		}, rule);
	}

	// A prevent-sleep rule that holds keeps the system awake and blocks the other rules, also those before it in the
	// list, unless they run even then.
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 1)]
	public void APreventSleepRuleThatHoldsBlocksTheOthers(bool runEvenThen, int sleeps)
	{
		// sleeps comes in as the sleeps this test expects and becomes the total expected.
		sleeps += Monitoring.Calls(Sleep);
		int awake = Monitoring.Calls("SetThreadExecutionState");
		Rule prevent = Monitoring.NewRule("tb awake", Trigger.UserProcess, AutoStandByPro.Action.PreventSleepHibernation, false);
		prevent.TriggerSettings.SetUserProcess(Process.GetCurrentProcess().ProcessName, "is");
		Rule idle = Monitoring.IdleRule("tb blocked", false);
		// NewRule builds every rule alike; SetId(2) sets this one apart from prevent.
		idle.SetId(2);
		// With this set, the idle rule still sleeps while prevent holds: one sleep instead of
		// none.
		idle.ExecuteEvenInPreventSleepHibernation = runEvenThen;
		// idle is listed before prevent, so the block reaches rules ahead of it too.
		Monitoring.WithRules(() =>
		{
			Thread.Sleep(3000);
			Assert.Equal(sleeps, Monitoring.Calls(Sleep));
			// New SetThreadExecutionState calls show that the system is kept awake.
			Assert.True(Monitoring.Calls("SetThreadExecutionState") > awake);
			Assert.Equal("tb awake", Monitoring.Status()[0]);
		}, idle, prevent);
	}

	// While unlicensed, a rule whose trigger needs an activated licence is neither listed as running nor run.
	[Fact]
	public void ALockedRuleIsNeitherListedNorRunWhileUnlicensed()
	{
		int sleeps = Monitoring.Calls(Sleep);
		Rule locked = Monitoring.NewRule("tb locked", Trigger.MouseMovement, AutoStandByPro.Action.Sleep, false);
		// Mouse movement is a trigger that needs an activated licence.
		locked.TriggerSettings.SetUserInputMouse("1", "second(s)");
		Monitoring.WithRules(() =>
		{
			Thread.Sleep(3000);
			Assert.Equal(sleeps, Monitoring.Calls(Sleep));
			// The name never reaches the log, so no row was added for it.
			Assert.DoesNotContain("tb locked", ProgramUnderTest.LogText());
		}, locked);
	}

	// A profile that is always inactive runs none of its rules, and the status says so.
	[Fact]
	public void AnInactiveProfileRunsNoRuleAndTheStatusSaysSo()
	{
		int sleeps = Monitoring.Calls(Sleep);
		List<Rule> found = Monitoring.SavedRules();
		// Status menu 1: the profile is always inactive.
		Monitoring.Monitor(new[] { Monitoring.IdleRule("tb inactive", false) }, 1);
		try
		{
			Thread.Sleep(3000);
			Assert.Equal(sleeps, Monitoring.Calls(Sleep));
			Assert.Equal("Profile is inactive", Monitoring.Status()[0]);
		}
		finally
		{
			Monitoring.Monitor(found);
		}
	}

	// A connection rule holds while the connection it names exists: outgoing to the port, or incoming on the port
	// from the rule's computer (here another one than this).
	[Theory]
	[InlineData("Outgoing", "127.0.0.1", true)]
	[InlineData("Incoming", "127.0.0.2", false)]
	public void AConnectionRuleHoldsWhileItsConnectionExists(string direction, string address, bool fires)
	{
		int sleeps = Monitoring.Calls(Sleep);
		// Port 0 lets the system pick a free port.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Rule rule = Monitoring.NewRule("tb connection", Trigger.NetworkConnections, AutoStandByPro.Action.Sleep, false);
		rule.TriggerSettings.SetNetworkConnection(address, port.ToString(), direction);
		rule.TriggerSettings.UpdateNetWorkAddress(Monitoring.Main.GetSettings());
		using (var client = new TcpClient())
		{
			client.Connect(IPAddress.Loopback, port);
			// Both ends stay open for the whole body, so the connection exists while the rule is
			// checked.
			using (TcpClient accepted = listener.AcceptTcpClient())
			{
				Monitoring.WithRules(() =>
				{
					Thread.Sleep(3000);
					Assert.Equal(sleeps + (fires ? 1 : 0), Monitoring.Calls(Sleep));
				}, rule);
			}
		}
		listener.Stop();
	}

	[Theory]
	[InlineData(1, "powrprof SetSuspendState hibernate")]
	[InlineData(2, "user32 ExitWindowsEx log off (force)")]
	[InlineData(4, "user32 LockWorkStation")]
	[InlineData(5, "user32 ExitWindowsEx restart (force)")]
	[InlineData(6, "user32 ExitWindowsEx shut down (force)")]
	public void EachActionReachesItsWindowsCall(int action, string call)
	{
		int calls = Monitoring.Calls(call);
		// Each action must reach its call exactly once, within the bound.
		Monitoring.WithRules(() => Ui.WaitUntil(() => Monitoring.Calls(call) == calls + 1, 10), Monitoring.IdleRule("tb action", false, action));
	}
}
