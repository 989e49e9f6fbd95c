using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;
using Action = System.Action;

public class PowerWindowTests : UiTest
{
	private static void ToolsMenu(string item) => Ui.MenuItem(ProgramUnderTest.Main, item).PerformClick();

	// Opens the wake timer list from the Tools menu, agreeing when the program offers to switch wake timers on, takes the
	// steps in it, then saves and closes it.
	private static void WakeTimers(System.Action<WakeTimerListForm> steps) => Ui.Modal(() => ToolsMenu("powerSaveMenuItem"), () =>
	{
		if (!(Ui.WaitFor(() => Ui.Open<WakeTimerListForm>() ?? Ui.OpenMessageBox()) is WakeTimerListForm))
		{
			Ui.Answer("Yes");
			Ui.Answer("OK");
		}
		WakeTimerListForm list = Ui.OpenForm<WakeTimerListForm>();
		steps(list);
		Ui.Modal(() => Ui.Press(list, "buSave"), Ui.Say("OK"));
	});

	// Clicks a button of the list on its first row; answers what it opens.
	private static void OnFirstRow(WakeTimerListForm list, string button, Action answer) => Ui.Modal(() =>
	{
		((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows[0].Selected = true;
		Ui.Press(list, button);
	}, answer);

	// Sets the wake time in the timer editor that shows and applies it.
	private static Action WakeAt(DateTime at) => () =>
	{
		WakeTimerEditForm editor = Ui.OpenForm<WakeTimerEditForm>();
		Ui.Do(() =>
		{
			((DateTimePicker)Ui.Find(editor, "date")).Value = at.Date;
			((DateTimePicker)Ui.Find(editor, "time")).Value = at;
			Ui.Press(editor, "buttonApply");
		});
	};

	private static string ArmedSeconds(string log, string timer) => Regex.Matches(log, "SetWaitableTimer " + timer + @" in (\d+) s").Cast<Match>().Last().Groups[1].Value;

	[Fact]
	public void WakeTimerAddedAndSavedIsArmedThenEditedAndDeleted()
	{
		DateTime at = DateTime.Now.AddHours(2);
		WakeTimers(list =>
		{
			Ui.Modal(() => Ui.Press(list, "buttonApply"), WakeAt(at));
			Assert.Equal(1, Ui.Do(() => ((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows.Count));
		});
		string timer = Regex.Matches(TestEnvironment.Win32Calls(), @"SetWaitableTimer (AutoStandBy_\d+)").Cast<Match>().Last().Groups[1].Value;
		Assert.InRange(int.Parse(ArmedSeconds(TestEnvironment.Win32Calls(), timer)), 7190, 7200);

		WakeTimers(list => OnFirstRow(list, "buEdit", WakeAt(at.AddHours(1))));
		Assert.InRange(int.Parse(ArmedSeconds(TestEnvironment.Win32Calls(), timer)), 10790, 10800);

		int before = TestEnvironment.Win32Calls().Length;
		WakeTimers(list =>
		{
			OnFirstRow(list, "buDelete", Ui.Say("Yes"));
			Ui.WaitUntil(() => ((DataGridView)Ui.Find(list, "dgvWakeUpTime")).Rows.Count == 0, 5);
		});
		string calls = TestEnvironment.Win32Calls().Substring(before);
		Assert.Contains("CancelWaitableTimer " + timer, calls);
		Assert.DoesNotContain("SetWaitableTimer " + timer, calls);
	}

	// Each row's button switches its setting on the power stand-in and back; the rows end as the stand-in starts.
	[Fact]
	public void TimerSettingsRowsSwitchSleepHibernationAndWakeTimersOnThePowerStandIn()
	{
		// Made without the main window as its owner, the window still loads its rows and closes.
		Ui.Do(() =>
		{
			var alone = new TimerSettingsForm("Timer settings", new[] { "Sleep" }, new[] { "900" }, new System.Drawing.Bitmap[1], new[] { "Apply" }, ProgramUnderTest.Main.GetSettings());
			alone.Show();
			Assert.Equal("Sleep", ((DataGridView)Ui.Find(alone, "dataGridView")).Rows[0].Cells[2].Value);
			alone.Close();
		});
		Ui.Modal(() => ToolsMenu("timerSetupItem"), () =>
		{
			TimerSettingsForm form = Ui.OpenForm<TimerSettingsForm>();
			DataGridView grid = Ui.Do(() => (DataGridView)Ui.Find(form, "dataGridView"));
			string[] rows = Ui.Do(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray());
			Assert.Equal(new[] { "Sleep", "Hibernation", "Wake Timers" }, rows);
			string State(string row) => Ui.Do(() => (string)grid.Rows[Array.IndexOf(rows, row)].Cells[6].Value);
			string Press(string row)
			{
				int before = TestEnvironment.Win32Calls().Length;
				string old = State(row);
				Ui.Modal(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(6, Array.IndexOf(rows, row)) }), Ui.Say("OK"));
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

			// Presses the row's button twice from the state given: the first press makes the first call and shows the other
			// state, the second makes the second call and shows the first state again.
			void Switch(string row, string state, string first, string other, string second)
			{
				PressUntil(row, state);
				Assert.Contains(first, Press(row));
				Assert.Equal(other, State(row));
				Assert.Contains(second, Press(row));
				Assert.Equal(state, State(row));
			}

			Switch("Sleep", "Apply", "PowerWriteDCValueIndex sleep after 0", "Restore", "PowerWriteDCValueIndex sleep after 900");
			Switch("Hibernation", "Disable", "SystemReserveHiberFile 0", "Enable", "SystemReserveHiberFile 1");
			Switch("Wake Timers", "Enable", "PowerWriteDCValueIndex allow wake timers 1", "Disable", "PowerWriteDCValueIndex allow wake timers 0");
			Ui.Click(form, "btClose");
		});
	}

	// Help > Power information lists the sleep states that powercfg reports (the cmd.exe stand-in: S3 and hibernation).
	[Fact]
	public void PowerInformationListsTheSleepStatesOfTheMachine() => Ui.Modal(() => ToolsMenu("powerStateItem"), () => Assert.StartsWith("S3 S4 ", Ui.Answer("OK")));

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
