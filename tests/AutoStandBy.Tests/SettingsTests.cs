using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;

public class SettingsTests
{
	private static SettingsForm Open()
	{
		Ui.Post(() => Ui.MenuItem((MenuStrip)Ui.Find(ProgramUnderTest.Main, "mainMenu"), "licenseSettingsItem").PerformClick());
		return Ui.OpenForm<SettingsForm>();
	}

	private static void ShowTab(Form form, string tab) => ((TabControl)Ui.Find(form, "tabControl")).SelectedTab = (TabPage)Ui.Find(form, tab);

	private static void Click(Form form, string button) => Ui.Post(() => ((Button)Ui.Find(form, button)).PerformClick());

	[Fact]
	public void OptionsAppliedAreSavedAndReadBackThenATabsDefaultsReturnAfterAWarningAboutUnappliedChanges()
	{
		SettingsForm form = Open();
		Ui.Do(() =>
		{
			ShowTab(form, "behaviourTab");
			Ui.Find(form, "durationTextBox").Text = "7";
			ShowTab(form, "rulesColorsTab");
			((ComboBox)Ui.Find(form, "ruleFontStyleComboBox")).SelectedIndex = 3;
		});
		Click(form, "rulesColorsApplyButton");
		Assert.Equal("The settings have been saved and are now in use.", MessageBoxAnswer.Click("OK"));
		Ui.WaitUntil(() => !form.Visible);
		Assert.Contains("ConfimDuration", File.ReadAllText(MainForm.ConfigFilePath + "\\user.config"));
		var saved = new ApplicationSettings();
		Assert.Equal(7, saved.ConfimDuration);
		Assert.Equal(3, saved.RuleFontStyle);
		Assert.Equal(7, ProgramUnderTest.Main.GetAppSettings().ConfimDuration);

		int defaultStyle = int.Parse((string)saved.Properties["RuleFontStyle"].DefaultValue);
		form = Open();
		foreach (string tab in new[] { "behaviour", "rulesColors" })
		{
			Ui.Do(() => ShowTab(form, tab + "Tab"));
			Click(form, tab + "DefaultsButton");
			MessageBoxAnswer.Click("Yes");
		}
		Ui.WaitUntil(() => ((ComboBox)Ui.Find(form, "ruleFontStyleComboBox")).SelectedIndex == defaultStyle);
		Assert.Equal("10", Ui.Do(() => Ui.Find(form, "durationTextBox").Text));
		Assert.Equal(Color.FromArgb(252, 252, 253).ToArgb(), Ui.Do(() => Ui.Find(form, "ruleCellColorTextBox").BackColor.ToArgb()));
		Click(form, "rulesColorsCloseButton");
		Assert.Contains("have not been applied yet", MessageBoxAnswer.Click("No"));
		Assert.True(Ui.Do(() => form.Visible));
		Click(form, "rulesColorsApplyButton");
		MessageBoxAnswer.Click("OK");
		Ui.WaitUntil(() => !form.Visible);
		saved = new ApplicationSettings();
		Assert.Equal(10, saved.ConfimDuration);
		Assert.Equal(defaultStyle, saved.RuleFontStyle);
	}

	[Fact]
	public void AConfirmationLongerThanTheGraceTimeIsRefusedAndNeitherUsedNorSaved()
	{
		int confirm = new ApplicationSettings().ConfimDuration;
		SettingsForm form = Open();
		Ui.Do(() =>
		{
			ShowTab(form, "behaviourTab");
			Ui.Find(form, "durationTextBox").Text = "999";
		});
		Click(form, "behaviourApplyButton");
		Assert.StartsWith("The confirmation time must not be longer than the grace time", MessageBoxAnswer.Click("OK"));
		Assert.Equal(confirm, new ApplicationSettings().ConfimDuration);
		Assert.Equal(confirm, Ui.Do(() => ProgramUnderTest.Main.GetAppSettings().ConfimDuration));
		Click(form, "behaviourCloseButton");
		MessageBoxAnswer.Click("Yes");
		Ui.WaitUntil(() => !form.Visible);
	}

	// Each settings object saves only what it changed: neither overwrites the other's change, and a value that was
	// only read keeps its default.
	[Fact]
	public void SavingSettingsWritesOnlyTheValuesThatChanged()
	{
		var first = new ApplicationSettings();
		var second = new ApplicationSettings();
		int http = first.HttpIntervalCheck, ping = second.PingIntervalCheck;
		Assert.NotEqual(Color.Empty, second.DisableHightLightColor);
		first.HttpIntervalCheck = http + 1;
		first.Save();
		second.PingIntervalCheck = ping + 1;
		second.Save();
		var read = new ApplicationSettings();
		Assert.Equal(http + 1, read.HttpIntervalCheck);
		Assert.Equal(ping + 1, read.PingIntervalCheck);
		Assert.Equal(Color.FromName((string)read.Properties["DisableHightLightColor"].DefaultValue).ToArgb(), read.DisableHightLightColor.ToArgb());
		read.HttpIntervalCheck = http;
		read.PingIntervalCheck = ping;
		read.Save();
	}
}
