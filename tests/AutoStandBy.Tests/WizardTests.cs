/*
 * Drives the program's profile wizard page by page like a user and checks the profile it saves.
 * Wizard opens the wizard from the main window's menu and moves it to the name page. It then runs
 * a test's steps while the menu click is still held in its modal loop. Press and ChooseAction wrap
 * one click or one selection in Ui.Modal, with the answers for the message boxes it raises, taken
 * in order.
 */
using System.Linq;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;
using Action = System.Action;

public class WizardTests : UiTest
{
	// Opens the profile wizard from the Tools menu with hibernation off, goes on to its name page, takes the steps there
	// and waits until it has closed.
	private static void Wizard(System.Action<ProfileWizardForm> steps)
	{
		o.RestoreHibernateDefaults(10800, 10800);
		Assert.False(o.IsHibernateEnabled());
		// The menu click goes through Ui.Modal because the wizard shows modally; the steps run on
		// the test thread meanwhile, and Wizard returns only once the wizard has closed.
		Ui.Modal(() => Ui.MenuItem(ProgramUnderTest.Main, "clearListItem").PerformClick(), () =>
		{
			ProfileWizardForm wizard = Ui.OpenForm<ProfileWizardForm>();
			Press(wizard, "Next >");
			Ui.WaitUntil(() => Page(wizard).Name == "namePage");
			steps(wizard);
		});
	}

	/// <summary>
	/// Reads the saved profile list on the UI thread and returns the enabled profile's name, so a
	/// test can make it active again at its end.
	/// </summary>
	private static string ActiveProfile(MainForm main) => Ui.Do(() => Profile.GetEnabledProfile(main.ReadCompressedList<Profile>(main.profilePath)).GetName());

	private static TabPage Page(ProfileWizardForm wizard) => ((TabControl)Ui.Find(wizard, "tabControl1")).SelectedTab;

	/// <summary>
	/// Only buttons on the selected tab page are searched, so a button with the same text on
	/// another page is not pressed.
	/// </summary>
	private static void Press(ProfileWizardForm wizard, string button, params Action[] answers) => Ui.Modal(() => Page(wizard).Controls.OfType<Button>().First(b => b.Text == button).PerformClick(), answers);

	/// <summary>
	/// The selection runs inside Ui.Modal because changing it can open message boxes that block
	/// until answered.
	/// </summary>
	private static void ChooseAction(ProfileWizardForm wizard, int action, params Action[] answers) => Ui.Modal(() => ((ComboBox)Ui.Find(wizard, "comboActions")).SelectedIndex = action, answers);

	[Fact]
	public void WizardBuildsAProfileOfRulesForTheChosenTriggerAndActionAndMakesItActive()
	{
		MainForm main = ProgramUnderTest.Main;
		string active = ActiveProfile(main);
		Wizard(wizard =>
		{
			Ui.Do(() =>
			{
				Ui.Find(wizard, "profileNameText").Text = "tc wizard profile";
				((ComboBox)Ui.Find(wizard, "triggerSelectCombo")).SelectedIndex = 2;
			});
			// Answering Yes and then OK is meant to turn hibernation on, which the next line
			// checks.
			ChooseAction(wizard, 1, () => Assert.Equal("Hibernation is turned off on this computer. Do you want to turn it on?", Ui.Answer("Yes")), () => Assert.Equal("Hibernation has been turned on.", Ui.Answer("OK")));
			Assert.True(o.IsHibernateEnabled());
			Press(wizard, "Next >");
			Ui.WaitUntil(() => Page(wizard).Name == "optionsPage");
			Press(wizard, "Next >", Ui.Say("OK"));
			// Finish is enabled only once the run page's work is done, so this wait allows 60
			// seconds instead of the default 20.
			Ui.WaitUntil(() => Page(wizard).Name == "runPage" && Page(wizard).Controls.OfType<Button>().First(b => b.Text == "Finish").Enabled, 60);
			Press(wizard, "Finish", () => Assert.StartsWith("The profile \"tc wizard profile\" has been created", Ui.Answer("OK")), Ui.Say("OK"));
		});
		// A profiles window opens after the wizard; closing it keeps UiTest.Dispose from finding
		// it left open.
		MainForm2 profiles = Ui.OpenForm<MainForm2>();
		Ui.Do(() => profiles.Close());

		Profile created = Ui.Do(() => main.ReadCompressedList<Profile>(main.profilePath)).Single(p => p.GetName() == "tc wizard profile");
		Assert.True(created.GetEnabled());
		Assert.True(created.IsFromProfileWizar());
		Rule turnOff = created.GetRules()[0];
		Assert.Equal(AutoStandByPro.Action.Hibernate, turnOff.GetActionID());
		Assert.Equal("No user input for 30 minute(s)", turnOff.GetTrigger());
		Assert.Equal(4, created.GetRules().Count);
		// Makes the profile that was active before the test active again.
		Assert.True(Ui.Do(() => main.AddOrEnableProfile(active, null, false)));
	}

	[Fact]
	public void WizardRefusesATakenNameAndFallsBackToShutDownWhenHibernationStaysOff()
	{
		MainForm main = ProgramUnderTest.Main;
		string active = ActiveProfile(main);
		Wizard(wizard =>
		{
			Ui.Do(() => Ui.Find(wizard, "profileNameText").Text = active);
			// A taken name brings up an error box and leaves the wizard on the name page, as the
			// next line checks.
			Press(wizard, "Next >", () => Assert.Equal("A profile with the name \"" + active + "\" already exists.", Ui.Answer("OK")));
			Assert.Equal("namePage", Ui.Do(() => Page(wizard).Name));

			// Answering No keeps hibernation off, so the wizard refuses Hibernate and switches the
			// action to shut down.
			ChooseAction(wizard, 1, Ui.Say("No"), () => Assert.Equal("The action \"Hibernate\" cannot be used while hibernation is turned off.", Ui.Answer("OK")));
			Ui.WaitUntil(() => ((ComboBox)Ui.Find(wizard, "comboActions")).Text == "Shut down computer");
			Assert.False(o.IsHibernateEnabled());

			// Cancel asks for confirmation; Yes closes the wizard, which ends Wizard's modal
			// click.
			Press(wizard, "Cancel", Ui.Say("Yes"));
		});
		uint ac = 0, dc = 0;
		Assert.True(o.EnableHibernate(ref ac, ref dc));
	}
}
