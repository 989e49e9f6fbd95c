// Quick actions of the tray and the main menu (the same items in both; the tray's menu is not reachable from outside
// the window): pause for a period or until the system restarts, resume, run sleep now after a confirmation; the
// activity log.
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AutoStandByUi;
using Xunit;

public class TrayTests : UiTest
{
	/// <summary>
	/// Sleep calls are counted from before each test and compared as differences, because earlier
	/// tests in the same run may already have recorded some.
	/// </summary>
	private const string Sleep = "powrprof SetSuspendState sleep";

	// Chooses the item and answers what it asks.
	private static void Choose(string item, string answer) => Ui.Modal(() => Ui.MenuItem(Monitoring.Main, item).PerformClick(), Ui.Say(answer));

	// Pausing closes a countdown that is open and keeps the rule from firing; resuming lets it count down again.
	[Theory]
	[InlineData("fiveMinuteMenuItem", "00:14:5")]
	[InlineData("fiveHourMenuItem", "")]
	public void PausingHoldsTheRulesUntilResumed(string pauseItem, string timeLeft)
	{
		int sleeps = Monitoring.Calls(Sleep);
		Monitoring.WithRules(() =>
		{
			CountdownForm countdown = Ui.OpenForm<CountdownForm>();
			Choose(pauseItem, "OK");
			Ui.WaitUntil(() => !countdown.Visible);
			// The pause must still hold after this wait. An empty timeLeft accepts any time left,
			// since StartsWith with an empty prefix always holds.
			Thread.Sleep(2500);
			string[] status = Monitoring.Status();
			Assert.Equal("Paused", status[0]);
			Assert.StartsWith(timeLeft, status[1]);
			Assert.Empty(Application.OpenForms.OfType<CountdownForm>());
			Choose("pauseMenuItem", "OK");
			Ui.Click(Ui.OpenForm<CountdownForm>(), "OK");
			// Once resumed, the rule fires again, and exactly one more sleep call is expected.
			Ui.WaitUntil(() => Monitoring.Calls(Sleep) == sleeps + 1);
		}, Monitoring.IdleRule("tb pause", true));
	}

	[Theory]
	[InlineData(DialogResult.Yes, 1)]
	[InlineData(DialogResult.No, 0)]
	public void SleepNowAsksFirst(DialogResult answer, int sleeps)
	{
		sleeps += Monitoring.Calls(Sleep);
		Monitoring.WithSettings(s => s.SentApplicationToSystemTray = false, () =>
		{
			Choose("sleepMenuItem", answer.ToString());
			// For No the wait passes at once. The half-second that follows lets a late or extra
			// call show before counts are compared.
			Ui.WaitUntil(() => Monitoring.Calls(Sleep) >= sleeps);
			Thread.Sleep(500);
			Assert.Equal(sleeps, Monitoring.Calls(Sleep));
		});
	}

	// The five-minute item toggles: chosen again, it resumes.
	[Fact]
	public void TheActivityLogGetsATimestampedLineForEachStep()
	{
		Choose("hourlyWakeMenuItem", "OK");
		// A log line is a newline, a yyyy-MM-dd HH:mm:ss timestamp, a tab, the level, a tab and
		// the message; \r? accepts either line ending.
		Ui.WaitUntil(() => Regex.IsMatch(ProgramUnderTest.LogText(), @"\n\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\tInfo\tPaused for 5 minutes\r?\n"));
		int resumed = Monitoring.Count("\tInfo\tAuto StandBy Pro resumed");
		Choose("hourlyWakeMenuItem", "OK");
		Ui.WaitUntil(() => Monitoring.Count("\tInfo\tAuto StandBy Pro resumed") == resumed + 1);
	}
}
