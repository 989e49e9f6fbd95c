using System.Linq;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;

public class WizardTests
{
	private static ProfileWizardForm Open()
	{
		o.RestoreHibernateDefaults(10800, 10800);
		Assert.False(o.IsHibernateEnabled());
		Ui.Post(() => Ui.MenuItem((MenuStrip)Ui.Find(ProgramUnderTest.Main, "mainMenu"), "clearListItem").PerformClick());
		return Ui.OpenForm<ProfileWizardForm>();
	}

	private static TabPage Page(ProfileWizardForm wizard) => ((TabControl)Ui.Find(wizard, "tabControl1")).SelectedTab;

	private static void Press(ProfileWizardForm wizard, string button) => Ui.Post(() => Page(wizard).Controls.OfType<Button>().First(b => b.Text == button).PerformClick());

	private static void ChooseAction(ProfileWizardForm wizard, int action) => Ui.Post(() => ((ComboBox)Ui.Find(wizard, "comboActions")).SelectedIndex = action);

	[Fact]
	public void WizardBuildsAProfileOfRulesForTheChosenTriggerAndActionAndMakesItActive()
	{
		MainForm main = ProgramUnderTest.Main;
		string active = Ui.Do(() => Profile.GetEnabledProfile(main.ReadCompressedList<Profile>(main.profilePath)).GetName());
		ProfileWizardForm wizard = Open();
		Press(wizard, "Next >");
		Ui.WaitUntil(() => Page(wizard).Name == "namePage");
		Ui.Do(() =>
		{
			Ui.Find(wizard, "profileNameText").Text = "tc wizard profile";
			((ComboBox)Ui.Find(wizard, "triggerSelectCombo")).SelectedIndex = 2;
		});
		ChooseAction(wizard, 1);
		Assert.Equal("Hibernation is turned off on this computer. Do you want to turn it on?", MessageBoxAnswer.Click("Yes"));
		Assert.Equal("Hibernation has been turned on.", MessageBoxAnswer.Click("OK"));
		Assert.True(o.IsHibernateEnabled());
		Press(wizard, "Next >");
		Ui.WaitUntil(() => Page(wizard).Name == "optionsPage");
		Press(wizard, "Next >");
		MessageBoxAnswer.Click("OK");
		Ui.WaitUntil(() => Page(wizard).Name == "runPage" && Page(wizard).Controls.OfType<Button>().First(b => b.Text == "Finish").Enabled, 60);
		Press(wizard, "Finish");
		Assert.StartsWith("The profile \"tc wizard profile\" has been created", MessageBoxAnswer.Click("OK"));
		MessageBoxAnswer.Click("OK");
		Ui.WaitUntil(() => !wizard.Visible);

		Profile created = Ui.Do(() => main.ReadCompressedList<Profile>(main.profilePath)).Single(p => p.GetName() == "tc wizard profile");
		Assert.True(created.GetEnabled());
		Assert.True(created.IsFromProfileWizar());
		Rule turnOff = created.GetRules()[0];
		Assert.Equal(AutoStandByPro.Action.Hibernate, turnOff.GetActionID());
		Assert.Equal("No user input for 30 minute(s)", turnOff.GetTrigger());
		Assert.Equal(4, created.GetRules().Count);
		Assert.True(Ui.Do(() => main.AddOrEnableProfile(active, null, false)));
	}

	[Fact]
	public void WizardRefusesATakenNameAndFallsBackToShutDownWhenHibernationStaysOff()
	{
		MainForm main = ProgramUnderTest.Main;
		string active = Ui.Do(() => Profile.GetEnabledProfile(main.ReadCompressedList<Profile>(main.profilePath)).GetName());
		ProfileWizardForm wizard = Open();
		Press(wizard, "Next >");
		Ui.WaitUntil(() => Page(wizard).Name == "namePage");
		Ui.Do(() => Ui.Find(wizard, "profileNameText").Text = active);
		Press(wizard, "Next >");
		Assert.Equal("A profile with the name \"" + active + "\" already exists.", MessageBoxAnswer.Click("OK"));
		Assert.Equal("namePage", Ui.Do(() => Page(wizard).Name));

		ChooseAction(wizard, 1);
		MessageBoxAnswer.Click("No");
		Assert.Equal("The action \"Hibernate\" cannot be used while hibernation is turned off.", MessageBoxAnswer.Click("OK"));
		Ui.WaitUntil(() => ((ComboBox)Ui.Find(wizard, "comboActions")).Text == "Shut down computer");
		Assert.False(o.IsHibernateEnabled());

		Press(wizard, "Cancel");
		MessageBoxAnswer.Click("Yes");
		Ui.WaitUntil(() => !wizard.Visible);
		uint ac = 0, dc = 0;
		Assert.True(o.EnableHibernate(ref ac, ref dc));
	}

	// The wizard's activity rules take their threshold from the measured traffic, in the Kbs the rules are checked in.
	[Theory]
	[InlineData(0, 2)]
	[InlineData(1000, 8)]
	public void ActivityMeterGivesTheDownloadRateInKbsAndNeverLessThanTheMinimum(double bytesPerSecond, double kbs)
	{
		MainForm main = ProgramUnderTest.Main;
		double was = main.AdapterReceived;
		main.AdapterReceived = bytesPerSecond;
		Assert.Equal(kbs, new ActivityMeter(main).SampleSleepTimeout());
		main.AdapterReceived = was;
	}
}
