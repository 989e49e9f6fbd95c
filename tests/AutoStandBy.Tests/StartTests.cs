using System;
using System.IO;
using System.Threading;
using AutoStandByUi;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartsWithItsWindowLoadsSettingsProfilesAndRulesAndStartsMonitoring()
	{
		MainForm main = ProgramUnderTest.Main;
		Assert.True(Ui.Do(() => main.Visible));
		string log = ProgramUnderTest.LogText();
		Assert.Contains("Profiles and profile menus loaded", log);
		Assert.Contains("Rule monitoring started", log);
		Assert.True(File.Exists(main.profilePath));
	}
}
