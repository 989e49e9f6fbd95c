/*
 * Drives the settings window opened from the main menu, and checks what Apply stores in the
 * user.config file by reading it back through a new ApplicationSettings and through the running
 * main window. Tab defaults are restored after a warning about unapplied changes, and a
 * confirmation time longer than the grace time is refused. Each Settings call waits until the
 * window has closed. The Start with Windows test reads the current user's Run key after each
 * apply.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Microsoft.Win32;
using Xunit;
using Action = System.Action;

public class SettingsTests : UiTest
{
	// Opens the settings window from the main menu, takes the steps in it and waits until it has closed.
	private static void Settings(System.Action<SettingsForm> steps) => Ui.Modal(() => Ui.MenuItem(ProgramUnderTest.Main, "licenseSettingsItem").PerformClick(), () => steps(Ui.OpenForm<SettingsForm>()));

	private static void ShowTab(Form form, string tab) => ((TabControl)Ui.Find(form, "tabControl")).SelectedTab = (TabPage)Ui.Find(form, tab);

	/// <summary>
	/// Presses the button and answers the one dialog it opens.
	/// </summary>
	private static void Click(Form form, string button, Action answer) => Ui.Modal(() => Ui.Press(form, button), answer);

	[Fact]
	public void OptionsAppliedAreSavedAndReadBackThenATabsDefaultsReturnAfterAWarningAboutUnappliedChanges()
	{
		Settings(form =>
		{
			Ui.Do(() =>
			{
				ShowTab(form, "behaviourTab");
				Ui.Find(form, "durationTextBox").Text = "7";
				ShowTab(form, "rulesColorsTab");
				((ComboBox)Ui.Find(form, "ruleFontStyleComboBox")).SelectedIndex = 3;
			});
			Click(form, "rulesColorsApplyButton", () => Assert.Equal("The settings have been saved and are now in use.", Ui.Answer("OK")));
		});
		// The key appears in the config file under exactly this spelling.
		Assert.Contains("ConfimDuration", File.ReadAllText(MainForm.ConfigFilePath + "\\user.config"));
		// A new instance reads the settings back from the saved file rather than from the open
		// window.
		var saved = new ApplicationSettings();
		Assert.Equal(7, saved.ConfimDuration);
		Assert.Equal(3, saved.RuleFontStyle);
		Assert.Equal(7, ProgramUnderTest.Main.GetAppSettings().ConfimDuration);

		// The font style's default comes from the property's DefaultValue, which is a string, so
		// it is parsed here.
		int defaultStyle = int.Parse((string)saved.Properties["RuleFontStyle"].DefaultValue);
		Settings(form =>
		{
			foreach (string tab in new[] { "behaviour", "rulesColors" })
			{
				Ui.Do(() => ShowTab(form, tab + "Tab"));
				Click(form, tab + "DefaultsButton", Ui.Say("Yes"));
			}
			// The defaults reach the controls only after the Yes answer, so the test waits for the
			// combo box to show the default style.
			Ui.WaitUntil(() => ((ComboBox)Ui.Find(form, "ruleFontStyleComboBox")).SelectedIndex == defaultStyle);
			Assert.Equal("10", Ui.Do(() => Ui.Find(form, "durationTextBox").Text));
			Assert.Equal(Color.FromArgb(252, 252, 253).ToArgb(), Ui.Do(() => Ui.Find(form, "ruleCellColorTextBox").BackColor.ToArgb()));
			// Answering No to the warning about unapplied changes keeps the window open, as the
			// next line checks.
			Click(form, "rulesColorsCloseButton", () => Assert.Contains("have not been applied yet", Ui.Answer("No")));
			Assert.True(Ui.Do(() => form.Visible));
			Click(form, "rulesColorsApplyButton", Ui.Say("OK"));
		});
		saved = new ApplicationSettings();
		Assert.Equal(10, saved.ConfimDuration);
		Assert.Equal(defaultStyle, saved.RuleFontStyle);
	}

	[Fact]
	public void AConfirmationLongerThanTheGraceTimeIsRefusedAndNeitherUsedNorSaved()
	{
		int confirm = new ApplicationSettings().ConfimDuration;
		Settings(form =>
		{
			Ui.Do(() =>
			{
				ShowTab(form, "behaviourTab");
				Ui.Find(form, "durationTextBox").Text = "999";
			});
			Click(form, "behaviourApplyButton", () => Assert.StartsWith("The confirmation time must not be longer than the grace time", Ui.Answer("OK")));
			// The refused value reaches neither the saved file nor the settings the main window is
			// using.
			Assert.Equal(confirm, new ApplicationSettings().ConfimDuration);
			Assert.Equal(confirm, Ui.Do(() => ProgramUnderTest.Main.GetAppSettings().ConfimDuration));
			Click(form, "behaviourCloseButton", Ui.Say("Yes"));
		});
	}

	// The box is clicked both ways, so that the change marks the settings for Apply whatever they held.
	[Fact]
	public void StartWithWindowsSavedOnWritesTheUsersRunValueWithTheStartupSwitchAndSavedOffDeletesIt()
	{
		foreach (bool on in new[] { true, false })
		{
			Settings(form =>
			{
				Ui.Do(() =>
				{
					var box = (CheckBox)Ui.Find(form, "startWithWindowsCheckBox");
					box.Checked = !on;
					box.Checked = on;
				});
				Click(form, "generalApplyButton", Ui.Say("OK"));
			});
			using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
			{
				// When on, the "Auto StandBy Pro" value holds the quoted executable path followed
				// by /startup. When off, the value is gone and GetValue returns null.
				Assert.Equal(on ? "\"" + Application.ExecutablePath + "\" /startup" : null, run.GetValue("Auto StandBy Pro"));
			}
		}
	}
}
