using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;

public class PowerWindowTests
{
	private static void Click(Control root, string name) => ((Button)Ui.Find(root, name)).PerformClick();

	private static void ToolsMenu(string item) => Ui.Post(() => Ui.MenuItem((MenuStrip)Ui.Find(ProgramUnderTest.Main, "mainMenu"), item).PerformClick());

	// Opens the wake timer list from the Tools menu, agreeing when the program offers to switch wake timers on.
	private static WakeTimerListForm OpenWakeTimers()
	{
		ToolsMenu("powerSaveMenuItem");
		if (!(Ui.WaitFor(() => Application.OpenForms.OfType<WakeTimerListForm>().FirstOrDefault() ?? MessageBoxAnswer.Find()) is WakeTimerListForm))
		{
			MessageBoxAnswer.Click("Yes");
			MessageBoxAnswer.Click("OK");
		}
		return Ui.OpenForm<WakeTimerListForm>();
	}

	private static void SetWakeTime(WakeTimerEditForm editor, DateTime at)
	{
		((DateTimePicker)Ui.Find(editor, "date")).Value = at.Date;
		((DateTimePicker)Ui.Find(editor, "time")).Value = at;
	}

	private static void SaveAndClose(WakeTimerListForm list)
	{
		Ui.Post(() => Click(list, "buSave"));
		MessageBoxAnswer.Click("OK");
		Ui.WaitUntil(() => !list.Visible);
	}

	private static string ArmedSeconds(string log, string timer) => Regex.Matches(log, "SetWaitableTimer " + timer + @" in (\d+) s").Cast<Match>().Last().Groups[1].Value;

	[Fact]
	public void WakeTimerAddedAndSavedIsArmedThenEditedAndDeleted()
	{
		DateTime at = DateTime.Now.AddHours(2);
		WakeTimerListForm list = OpenWakeTimers();
		Ui.Post(() => Click(list, "buttonApply"));
		WakeTimerEditForm editor = Ui.OpenForm<WakeTimerEditForm>();
		Ui.Do(() => { SetWakeTime(editor, at); Click(editor, "buttonApply"); });
		Assert.Equal(1, Ui.Do(() => ((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows.Count));
		SaveAndClose(list);
		string timer = Regex.Matches(TestEnvironment.Win32Calls(), @"SetWaitableTimer (AutoStandBy_\d+)").Cast<Match>().Last().Groups[1].Value;
		Assert.InRange(int.Parse(ArmedSeconds(TestEnvironment.Win32Calls(), timer)), 7190, 7200);

		list = OpenWakeTimers();
		Ui.Post(() => { ((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows[0].Selected = true; Click(list, "buEdit"); });
		editor = Ui.OpenForm<WakeTimerEditForm>();
		Ui.Do(() => { SetWakeTime(editor, at.AddHours(1)); Click(editor, "buttonApply"); });
		SaveAndClose(list);
		Assert.InRange(int.Parse(ArmedSeconds(TestEnvironment.Win32Calls(), timer)), 10790, 10800);

		int before = TestEnvironment.Win32Calls().Length;
		list = OpenWakeTimers();
		Ui.Post(() => { ((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows[0].Selected = true; Click(list, "buDelete"); });
		MessageBoxAnswer.Click("Yes");
		Ui.WaitUntil(() => ((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows.Count == 0, 5);
		SaveAndClose(list);
		string calls = TestEnvironment.Win32Calls().Substring(before);
		Assert.Contains("CancelWaitableTimer " + timer, calls);
		Assert.DoesNotContain("SetWaitableTimer " + timer, calls);
	}

	[Fact]
	public void TimerSettingsRowsSwitchSleepHibernationAndWakeTimersOnThePowerStandIn()
	{
		ToolsMenu("timerSetupItem");
		TimerSettingsForm form = Ui.OpenForm<TimerSettingsForm>();
		DataGridView grid = Ui.Do(() => (DataGridView)Ui.Find(form, "dataGridView"));
		string[] rows = Ui.Do(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray());
		Assert.Equal(new[] { "Sleep", "Hibernation", "Wake Timers" }, rows);
		string State(string row) => Ui.Do(() => (string)grid.Rows[Array.IndexOf(rows, row)].Cells[6].Value);
		string Press(string row)
		{
			int before = TestEnvironment.Win32Calls().Length;
			string old = State(row);
			Ui.Post(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(6, Array.IndexOf(rows, row)) }));
			MessageBoxAnswer.Click("OK");
			Ui.WaitUntil(() => State(row) != old, 5);
			return TestEnvironment.Win32Calls().Substring(before);
		}
		void PressUntil(string row, string state)
		{
			for (int i = 0; i < 3 && State(row) != state; i++)
			{
				Press(row);
			}
			Assert.Equal(state, State(row));
		}

		PressUntil("Sleep", "Apply");
		Assert.Contains("PowerWriteDCValueIndex sleep after 0", Press("Sleep"));
		Assert.Equal("Restore", State("Sleep"));
		Assert.Contains("PowerWriteDCValueIndex sleep after 900", Press("Sleep"));
		Assert.Equal("Apply", State("Sleep"));

		PressUntil("Hibernation", "Disable");
		Assert.Contains("SystemReserveHiberFile 0", Press("Hibernation"));
		Assert.Equal("Enable", State("Hibernation"));
		Assert.Contains("SystemReserveHiberFile 1", Press("Hibernation"));
		Assert.Equal("Disable", State("Hibernation"));

		PressUntil("Wake Timers", "Enable");
		Assert.Contains("PowerWriteDCValueIndex allow wake timers 1", Press("Wake Timers"));
		Assert.Equal("Disable", State("Wake Timers"));
		Assert.Contains("PowerWriteDCValueIndex allow wake timers 0", Press("Wake Timers"));
		Assert.Equal("Enable", State("Wake Timers"));

		Ui.Do(() => Click(form, "btClose"));
		Ui.WaitUntil(() => !form.Visible);
	}

	// The next wake time of each trigger, as the program arms it: once, ahead or passed (expired, so the timer is
	// cancelled instead); hourly and daily after their start has passed (the next repeat); weekly on the next chosen day.
	[Theory]
	[InlineData("Once", 1800, 0, 0, 1800)]
	[InlineData("Once", 1, 0, 0, 0)]
	[InlineData("Hourly", -1800, 2, 0, 5400)]
	[InlineData("Daily", -3600, 1, 0, 82800)]
	[InlineData("Weekly", 60, 1, 0, 60)]
	[InlineData("Weekly", 60, 1, 2, 172860)]
	[InlineData("Weekly", 60, 1, -1, 518460)]
	public void WakeTimerIsArmedForTheNextTimeOfItsTrigger(string trigger, int startSeconds, int repeat, int weekday, int seconds)
	{
		DateTime start = DateTime.Now.AddSeconds(startSeconds);
		var days = new bool[7];
		days[((int)start.AddDays(weekday).DayOfWeek + 6) % 7] = true;
		var wake = new WakeTimerEvent(900);
		wake.SetParameters(trigger, start, start, repeat, days);
		System.Threading.Thread.Sleep(seconds == 0 ? 1500 : 0);
		int before = TestEnvironment.Win32Calls().Length;
		WakeTimerEvent.EnableAllWakeTimers(new System.Collections.Generic.List<WakeTimerEvent> { wake });
		string calls = TestEnvironment.Win32Calls().Substring(before);
		Assert.Equal(seconds == 0, wake.Expired);
		if (seconds == 0)
		{
			Assert.Contains("CancelWaitableTimer AutoStandBy_900", calls);
			Assert.DoesNotContain("SetWaitableTimer", calls);
		}
		else
		{
			Assert.InRange(int.Parse(ArmedSeconds(calls, "AutoStandBy_900")), seconds - 3, seconds);
		}
	}
}

// Mono's message box: its text, and a click on one of its buttons by the button's text.
internal static class MessageBoxAnswer
{
	public static Form Find() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

	public static string Click(string button)
	{
		Form box = Ui.WaitFor(Find);
		string text = Ui.Do(() =>
		{
			string shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
			box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			return shown;
		});
		Ui.WaitUntil(() => !box.Visible);
		return text;
	}
}
