/*
 * Drives the program's rule and profile windows through the Ui helpers, then checks the result by
 * loading the profile file back with the main form's LoadListGz. Small helpers open the rule
 * window, fill the rule editor or the name dialog, and raise protected handlers by reflection so
 * that enter, key-up and mouse-click code runs as it would for a user. The UI tests chain these
 * steps in order: open the window, add or change rules or profiles, answer each prompt as it
 * appears, then save or close and reload the file. The remaining tests call the static checks of
 * ProfileActivityPeriod, Profile and Rule directly, with periods built around the current time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoStandByPro;
using AutoStandByUi;
using Xunit;
using Action = System.Action;

public class ProfileAndRuleTests : UiTest
{
	// Opens the profile and rule window from the main window's Profiles button.
	internal static MainForm2 OpenRulesWindow()
	{
		// Clicking applyButton is what brings up MainForm2, which the caller then drives.
		Ui.Click(ProgramUnderTest.Main, "applyButton");
		return Ui.OpenForm<MainForm2>();
	}

	/// <summary>
	/// Depth-first flattening: each control comes before its own children, so boxes and buttons
	/// nested in panels are found too, while root itself is left out. A root holding panel P with
	/// box B inside yields P, then B.
	/// </summary>
	internal static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

	// Enters a name in the profile-name dialog and confirms it.
	internal static void NameDialog(string name)
	{
		G dialog = Ui.OpenForm<G>();
		Ui.Do(() =>
		{
			// The first text box in depth-first order takes the name, so this relies on the name
			// box coming ahead of any other text box in the dialog.
			All(dialog).OfType<TextBox>().First().Text = name;
			All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});
		// Either closing path (disposed or just hidden) counts as done; later steps assume the
		// dialog is gone.
		Ui.WaitUntil(() => dialog.IsDisposed || !dialog.Visible);
	}

	/// <summary>
	/// Finds a non-public instance method by name and calls it with the one argument. If no such
	/// method exists, GetMethod returns null and the Invoke call throws.
	/// </summary>
	internal static void Raise(Control control, string method, EventArgs args) => control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });

	// Clicks a row of a grid as a user does: it becomes the current, selected row and gets the mouse click.
	internal static void ClickRow(DataGridView grid, int row) => Ui.Do(() =>
	{
		// Clearing the selection first leaves this row as the only selected one, so handlers that
		// read the selection see just it.
		grid.ClearSelection();
		grid.CurrentCell = grid.Rows[row].Cells[1];
		grid.Rows[row].Selected = true;
		// The mouse event targets column 1 of the same row as the current cell, with one left
		// click at (1, 1).
		Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
	});

	// Types into a text box: its text, then the key-up the handlers check it on.
	internal static void Type(Control root, string name, string text) => Ui.Do(() =>
	{
		Control box = Ui.Find(root, name);
		// The order matters: enter, then the new text, then key-up, so the key-up handler sees the
		// text already in place.
		Raise(box, "OnEnter", EventArgs.Empty);
		box.Text = text;
		Raise(box, "OnKeyUp", new KeyEventArgs(Keys.End));
	});

	/// <summary>
	/// Each row becomes an array of its cell values as strings, with null for empty cells. The
	/// tests read column 1 as the rule name, column 2 as the text holding the trigger, and column 6
	/// as the "Yes"/"No" state.
	/// </summary>
	internal static List<string[]> Rows(MainForm2 form) => Ui.Do(() => ((DataGridView)Ui.Find(form, "rulesGrid")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToList());

	internal static void SelectRow(MainForm2 form, int index) => Ui.Do(() =>
	{
		var grid = (DataGridView)Ui.Find(form, "rulesGrid");
		grid.ClearSelection();
		// Unlike ClickRow, no mouse event is raised here; only the current cell and the selection
		// change, which is what the toolbar buttons act on.
		grid.CurrentCell = grid.Rows[index].Cells[0];
		grid.Rows[index].Selected = true;
	});

	// Fills the open rule editor with a "no user input" rule and saves it.
	internal static void FillIdleRule(string name, string seconds)
	{
		MainForm3 editor = Ui.OpenForm<MainForm3>();
		Type(editor, "fileText", name);
		Ui.Do(() =>
		{
			var tree = (TreeView)Ui.Find(editor, "ruleTree");
			// Nodes.Find with searchAllChildren true matches the node's key at any depth; indexing
			// [0] throws if no node has that key.
			tree.SelectedNode = tree.Nodes.Find("UserInput", true)[0];
		});
		Type(editor, "UserInput", seconds);
		// Checking Create first makes an invalid value fail here, instead of leaving the editor
		// open until the wait below runs out.
		Assert.True(Ui.Do(() => Ui.Find(editor, "trayNewItem").Enabled));
		Ui.Click(editor, "trayNewItem");
		Ui.WaitUntil(() => editor.IsDisposed);
	}

	internal static void SaveAndClose(MainForm2 form)
	{
		// Two prompts come in order after saveButton: the first is answered Yes, the second OK.
		Ui.Modal(() => Ui.Press(form, "saveButton"), Ui.Say("Yes"), Ui.Say("OK"));
		Assert.True(Ui.Do(() => form.IsDisposed));
	}

	[Fact]
	public void RulesAreAddedEditedDisabledReorderedDeletedSavedAndLoadedBack()
	{
		MainForm main = ProgramUnderTest.Main;
		MainForm2 form = OpenRulesWindow();
		// Rules the profile already holds come first; the rules added here go after them at
		// before, before + 1 and before + 2.
		int before = Rows(form).Count;
		Ui.Click(form, "trayNewItem");
		FillIdleRule("ta one", "999999");
		// The unit chosen last is the one taken.
		MainForm3 editor = NewRule(form, "ta two", "MouseKeyboardActivity");
		Type(editor, "modeText", "1");
		Ui.Do(() => ((ComboBox)Ui.Find(editor, "levelCombo")).SelectedItem = "day(s)");
		Ui.Click(editor, "trayNewItem");
		Assert.Contains("1 day(s)", Rows(form).Last()[2]);
		Ui.Click(form, "trayNewItem");
		FillIdleRule("ta three", "999999");
		// Trace: rows start as ta one, ta two, ta three. Editing row before renames ta one, and
		// the toggle disables it. Moving before + 2 up gives ta three, ta two, and deleting the
		// new before + 2 removes ta two, leaving ta one edited (No) and ta three (Yes).
		SelectRow(form, before);
		Ui.Click(form, "editButton");
		FillIdleRule("ta one edited", "888888");
		Ui.Click(form, "toggleButton");
		SelectRow(form, before + 2);
		Ui.Click(form, "moveUpButton");
		SelectRow(form, before + 2);
		Ui.Modal(() => Ui.Press(form, "deleteButton"), Ui.Say("Yes"));
		List<string[]> rows = Rows(form).Skip(before).ToList();
		Assert.Equal(new[] { "ta one edited", "ta three" }, rows.Select(r => r[1]));
		Assert.Equal(new[] { "No", "Yes" }, rows.Select(r => r[6]));
		// Exported before saving, the profile holds the rules as edited.
		string exported = Path.Combine(TestEnvironment.Root, "ta-unsaved.asbp");
		Ui.Modal(() => Ui.MenuItem(form, "exportProfileMenuItem").PerformClick(), () => Ui.ChooseFile(exported), Ui.Say("OK"));
		// The exported file must hold exactly one profile, whose rules past the old ones carry the
		// same names as the grid.
		Assert.Equal(rows.Select(r => r[1]), Ui.Do(() => main.LoadListGz<Profile>(exported)).Single().GetRules().Skip(before).Select(r => r.GetRuleName()));
		SaveAndClose(form);

		// Of the saved profiles, the enabled one is read, and its old rules are skipped.
		List<Rule> saved = Profile.GetEnabledProfile(Ui.Do(() => main.LoadListGz<Profile>(main.profilePath))).GetRules().Skip(before).ToList();
		Assert.Equal(new[] { "ta one edited", "ta three" }, saved.Select(r => r.GetRuleName()));
		Assert.Equal(new[] { "888888", "999999" }, saved.Select(r => r.trg.GetUserInput()[0]));
		Assert.Equal(new[] { false, true }, saved.Select(r => r.ActiveRule));

		form = OpenRulesWindow();
		Assert.Equal(rows.Select(r => r[1]), Rows(form).Skip(before).Select(r => r[1]));
		// Each deletion moves the next rule up to index before, so deleting twice at the same
		// index removes both test rules and restores the old count.
		for (int i = 0; i < 2; i++)
		{
			SelectRow(form, before);
			Ui.Modal(() => Ui.Press(form, "deleteButton"), Ui.Say("Yes"));
		}
		SaveAndClose(form);
		Assert.Equal(before, Profile.GetEnabledProfile(Ui.Do(() => main.LoadListGz<Profile>(main.profilePath))).GetRules().Count);
	}

	[Fact]
	public void ProfilesAreCreatedRenamedSwitchedExportedImportedAndMerged()
	{
		MainForm main = ProgramUnderTest.Main;
		MainForm2 form = OpenRulesWindow();
		// The current profile's name is kept so the test can switch back to it and leave the file
		// as it found it.
		string original = Ui.Do(() => Ui.MenuItem(form, "profileMenuItem").Text);
		void SwitchTo(string name) => Ui.Do(() => Ui.MenuItem(form, "profileMenuMain").DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == name).PerformClick());
		void Apply() => Ui.Modal(() => Ui.MenuItem(form, "applyMenuItem").PerformClick(), Ui.Say("Yes"), Ui.Say("OK"));
		Ui.Modal(() => Ui.MenuItem(form, "newProfileMenuItem").PerformClick(), () => NameDialog("ta profile"));
		Assert.Equal("ta profile", Ui.Do(() => Ui.MenuItem(form, "profileMenuItem").Text));
		Ui.Modal(() => Ui.MenuItem(form, "renameProfileMenuItem").PerformClick(), () => NameDialog("ta renamed"));
		Assert.Equal(new[] { "ta renamed" }, Ui.Do(() => Ui.MenuItem(form, "profileMenuMain").DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text).ToArray()));

		string file = Path.Combine(TestEnvironment.Root, "ta-export.asbp");
		Ui.Modal(() => Ui.MenuItem(form, "exportProfileMenuItem").PerformClick(), () => Ui.ChooseFile(file), Ui.Say("OK"));
		Assert.Equal(new[] { "ta renamed" }, Ui.Do(() => main.LoadListGz<Profile>(file)).Select(p => p.GetName()));

		SwitchTo(original);
		Assert.Equal(original, Ui.Do(() => Ui.MenuItem(form, "profileMenuItem").Text));
		Ui.Modal(() => Ui.MenuItem(form, "importProfileMenuItem").PerformClick(), () => Ui.ChooseFile(file), Ui.Say("Yes"), Ui.Say("OK"));
		// "ta renamed" is still in the list, so the imported copy of it takes the name "ta renamed
		// (2)" and becomes the current profile.
		Assert.Equal("ta renamed (2)", Ui.Do(() => Ui.MenuItem(form, "profileMenuItem").Text));
		// Assert.Subset takes the superset first: all three names must be among the menu's items,
		// which may hold more.
		Assert.Subset(new HashSet<string>(Ui.Do(() => Ui.MenuItem(form, "profileMenuMain").DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text).ToArray())), new HashSet<string> { original, "ta renamed", "ta renamed (2)" });

		Ui.Modal(() => Ui.Press(form, "closeButton"), Ui.Say("Yes"));
		// After closing with Yes, the saved file holds no profile whose name starts with "ta ", so
		// nothing made above was written.
		Assert.DoesNotContain(Ui.Do(() => main.LoadListGz<Profile>(main.profilePath)), p => p.GetName().StartsWith("ta "));

		// The exported profile merged into a new one with a rule, renamed, applied: the window goes on with the merged one.
		form = OpenRulesWindow();
		Ui.Modal(() => Ui.MenuItem(form, "newProfileMenuItem").PerformClick(), () => NameDialog("ta merge"));
		Ui.Click(form, "trayNewItem");
		FillIdleRule("ta own", "999999");
		// All profiles exported before saving: the current one holds the rule just added.
		string all = Path.Combine(TestEnvironment.Root, "ta-all.asbp");
		Ui.Modal(() => Ui.MenuItem(form, "exportAllMenuItem").PerformClick(), () => Ui.ChooseFile(all), Ui.Say("OK"));
		Assert.Equal(new[] { "ta own" }, Ui.Do(() => main.LoadListGz<Profile>(all)).Single(p => p.GetName() == "ta merge").GetRules().Select(r => r.GetRuleName()));
		// The merged file holds "ta renamed", which was created with no rules, so after the merge
		// the current profile's rules are still just "ta own".
		Ui.Modal(() => Ui.MenuItem(form, "mergeProfileMenuItem").PerformClick(), () => Ui.ChooseFile(file), Ui.Say("Yes"), Ui.Say("OK"));
		Ui.Modal(() => Ui.MenuItem(form, "renameProfileMenuItem").PerformClick(), () => NameDialog("ta merged"));
		Apply();
		// Apply writes the file, and the current profile is then the single enabled one in it.
		Profile merged = Ui.Do(() => main.LoadListGz<Profile>(main.profilePath)).Single(p => p.GetEnabled());
		Assert.Equal("ta merged", merged.GetName());
		Assert.Equal(new[] { "ta own" }, merged.GetRules().Select(r => r.GetRuleName()));
		SwitchTo(original);
		// Switching back and applying again makes the original profile the enabled one in the
		// file.
		Apply();
		Ui.Modal(() => Ui.Press(form, "closeButton"), Ui.Say("Yes"));
	}

	// The activity schedule needs the activated program; unlicensed, its menu says so. The period editor is then
	// opened on the window as that menu opens it, with a new profile's periods (the default Mon-Fri 9-17 period).
	internal static void EditPeriods(MainForm2 form, Action<PeriodEditorForm, DataGridView> steps) => Ui.Modal(
		() => new PeriodEditorForm(form, new Profile("ta", 1, new List<Rule>()).GetProfileActivityPeriodActive(), true).ShowDialog(form),
		() =>
		{
			PeriodEditorForm editor = Ui.OpenForm<PeriodEditorForm>();
			steps(editor, (DataGridView)Ui.Find(editor, "dataGridViewProfiles"));
			// Saving asks one question, answered Yes, and the editor then writes the periods back
			// to the window.
			Ui.Modal(() => Ui.Press(editor, "Save"), Ui.Say("Yes"));
		});

	/// <summary>
	/// DayOfWeek.ToString gives the enum name, not a localised one, so Monday always becomes "Mon";
	/// the editor's weekday check boxes carry these three-letter names.
	/// </summary>
	internal static string Day(DateTime time) => time.DayOfWeek.ToString().Substring(0, 3);

	internal static string Status(MainForm2 form) => Ui.Do(() => Ui.Find(form, "profileStatusLabel").Text);

	[Fact]
	public void ProfileIsActiveOnlyInsideItsActivityPeriods()
	{
		MainForm2 form = OpenRulesWindow();
		Ui.Modal(() => Ui.MenuItem(form, "activeCustomMenuItem").PerformClick(), () => Assert.StartsWith("The activity schedule of a profile is available in the activated version", Ui.Answer("OK")));
		// No period editor may be left open after the licence message.
		Assert.Empty(Ui.Do(() => Application.OpenForms.OfType<PeriodEditorForm>().ToArray()));

		EditPeriods(form, (editor, grid) =>
		{
			ClickRow(grid, 0);
			// Deleting the default period asks first (Yes), then refuses with the message answered
			// by OK, so the grid keeps its row.
			Ui.Modal(() => Ui.Press(editor, "Delete"), Ui.Say("Yes"), () => Assert.Contains("The default activity period cannot be deleted", Ui.Answer("OK")));
			ClickRow(grid, 0);
			// Only tomorrow's weekday box stays checked, so after Update the single period leaves
			// out today and the status below reads inactive.
			Ui.Do(() => All(editor).OfType<CheckBox>().Where(c => c.Name.Length == 3).ToList().ForEach(c => c.Checked = c.Name == Day(DateTime.Now.AddDays(1))));
			Ui.Modal(() => Ui.Press(editor, "Update"), Ui.Say("OK"));
		});
		Assert.Equal("Profile is inactive", Status(form));

		EditPeriods(form, (editor, grid) =>
		{
			// Each pass adds a period from one minute ago to an hour ahead, one on today's weekday
			// and one on tomorrow's.
			foreach (DateTime day in new[] { DateTime.Now, DateTime.Now.AddDays(1) })
			{
				Ui.Do(() =>
				{
					((CheckBox)Ui.Find(editor, Day(day))).Checked = true;
					((DateTimePicker)Ui.Find(editor, "dateTimePickerFrom")).Value = DateTime.Now.AddMinutes(-1);
					((DateTimePicker)Ui.Find(editor, "dateTimePickerTo")).Value = DateTime.Now.AddHours(1);
				});
				Ui.Click(editor, "Add");
			}
			Assert.Equal(3, Ui.Do(() => grid.Rows.Count));
			// The grid then holds the default period and the two added ones, and row 2
			// (tomorrow's) is deleted, leaving today's period to make the profile active.
			ClickRow(grid, 2);
			Ui.Modal(() => Ui.Press(editor, "Delete"), Ui.Say("Yes"));
			Assert.Equal(2, Ui.Do(() => grid.Rows.Count));
		});
		Assert.Equal("Profile is active", Status(form));
		Assert.True(Ui.Do(() => Ui.MenuItem(form, "activeCustomMenuItem").Checked));
		// Ctrl+A selects the rules; it leaves the profile's status as it is.
		Ui.Do(() => typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Message.Create(form.Handle, 0x100, (IntPtr)Keys.A, IntPtr.Zero), Keys.Control | Keys.A }));
		Assert.True(Ui.Do(() => Ui.MenuItem(form, "activeCustomMenuItem").Checked));

		Ui.Modal(() => Ui.Press(form, "closeButton"), Ui.Say("Yes"));
	}

	// Opens the rule editor for a new rule, enters a name and picks a trigger.
	internal static MainForm3 NewRule(MainForm2 form, string name, string trigger)
	{
		Ui.Click(form, "trayNewItem");
		MainForm3 editor = Ui.OpenForm<MainForm3>();
		Type(editor, "fileText", name);
		Ui.Do(() =>
		{
			var tree = (TreeView)Ui.Find(editor, "ruleTree");
			// The trigger is the node's key, such as "UserInput", "MouseKeyboardActivity" or
			// "NetworkConnections".
			tree.SelectedNode = tree.Nodes.Find(trigger, true)[0];
		});
		return editor;
	}

	// The editor's messages are tool tips on the refused box.
	internal static string[] Tips(MainForm3 editor, string box) => Ui.Do(() => typeof(MainForm3).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(ToolTip)).Select(f => ((ToolTip)f.GetValue(editor)).GetToolTip(Ui.Find(editor, box))).Where(t => t != "").ToArray());

	internal static bool CanCreate(MainForm3 editor) => Ui.Do(() => Ui.Find(editor, "trayNewItem").Enabled);

	// Cancels the rule editor and closes the rule window.
	internal static void Cancel(MainForm2 form, MainForm3 editor)
	{
		// The editor's prompt is answered Yes; the rule window is then closed directly rather than
		// through its close button.
		Ui.Modal(() => Ui.Press(editor, "addButton"), Ui.Say("Yes"));
		Ui.Do(() => form.Close());
		Ui.WaitUntil(() => form.IsDisposed || !form.Visible);
	}

	[Fact]
	public void RuleEditorRefusesAnInvalidNumberWithItsMessageAndKeepsCreateOff()
	{
		MainForm2 form = OpenRulesWindow();
		MainForm3 editor = NewRule(form, "ta checks", "UserInput");
		Type(editor, "UserInput", "12a");
		Assert.False(CanCreate(editor));
		Assert.Contains("Only digits are allowed here. Please enter a number.", Tips(editor, "UserInput"));
		Type(editor, "UserInput", "30");
		Assert.True(CanCreate(editor));
		Cancel(form, editor);
	}

	// message: null when Create turns on; else Create stays off and the message (if any) shows on one of the boxes.
	[Theory]
	[InlineData("", "UserInput", "UserInput", "30", null, null, "Please enter a name for the rule.")]
	[InlineData("ta net", "NetworkConnections", "addressBox", "bad host!", "hourText", "80", "The host name or IP address is not valid. Please enter a valid address.")]
	[InlineData("ta net", "NetworkConnections", "addressBox", "localhost", "hourText", "70000", "The port number is not valid. Please enter a number from 0 to 65535.")]
	[InlineData("ta net", "NetworkConnections", "addressBox", "localhost", "hourText", "8080", null)]
	[InlineData("ta command", "UserInput", "UserInput", "30", "commandPathInput", "bin/true", "")]
	[InlineData("ta command", "UserInput", "UserInput", "30", "commandPathInput", "/bin/true", null)]
	public void RuleEditorChecksNameHostPortAndProgramPath(string name, string trigger, string box1, string text1, string box2, string text2, string message)
	{
		MainForm2 form = OpenRulesWindow();
		MainForm3 editor = NewRule(form, name, trigger);
		if (box2 == "commandPathInput")
		{
			// The program path cases pick the Custom command action first, before anything is
			// typed.
			Ui.Do(() => ((ComboBox)Ui.Find(editor, "actionCombo")).SelectedItem = "Custom command");
		}
		Type(editor, box1, text1);
		if (box2 != null)
		{
			Type(editor, box2, text2);
		}
		// Create must be on exactly when no message is expected; an empty message, as for the
		// relative path "bin/true", means refused with no tip checked.
		Assert.Equal(message == null, CanCreate(editor));
		if (!string.IsNullOrEmpty(message))
		{
			// The message may sit on either box; with no second box, box1 is searched twice.
			Assert.Contains(message, Tips(editor, box1).Concat(Tips(editor, box2 ?? box1)));
		}
		Cancel(form, editor);
	}

	internal static ProfileActivityPeriod Period(int fromMinutes, int toMinutes, int dayOffset)
	{
		var period = new ProfileActivityPeriod();
		DateTime now = DateTime.Now;
		// The keys are DayOfWeek numbers (Sunday is 0), and only the day dayOffset days from now
		// is set.
		period.SetUserDateWeekDays(Enumerable.Range(0, 7).ToDictionary(d => d, d => d == (int)now.AddDays(dayOffset).DayOfWeek));
		// Times are minutes from now: (-1, 60) runs from a minute ago to an hour ahead.
		period.SetTimeFromTo(now.AddMinutes(fromMinutes), now.AddMinutes(toMinutes));
		return period;
	}

	[Theory]
	[InlineData(-1, 60, 0, true)]
	[InlineData(-1, 60, 1, false)]
	[InlineData(1, 60, 0, false)]
	[InlineData(-1, -2, 0, true)]
	[InlineData(1, -1, 0, false)]
	public void ActivityPeriodHoldsOnItsWeekdaysBetweenItsTimesAlsoAcrossMidnight(int fromMinutes, int toMinutes, int dayOffset, bool inside)
	{
		// The first period, on tomorrow's weekday, does not hold now, so the result rests on the
		// second. With (-1, -2, 0) the end comes before the start, so the period runs across
		// midnight and holds now; with (1, -1, 0) it does not.
		Assert.Equal(inside, ProfileActivityPeriod.CheckIfInActivityPeriod(new List<ProfileActivityPeriod> { Period(-600, -599, 1), Period(fromMinutes, toMinutes, dayOffset) }));
	}

	[Theory]
	[InlineData(0, 0, "yes")]
	[InlineData(1, 0, "no")]
	[InlineData(2, 0, "weekday")]
	[InlineData(2, 1, "weekend")]
	[InlineData(3, 0, "weekend")]
	[InlineData(3, 1, "weekday")]
	[InlineData(2, 2, "yes")]
	[InlineData(3, 2, "no")]
	public void ProfileStatusFollowsItsStatusMenuTheWeekdayAndItsPeriods(int menu, int subMenu, string expected)
	{
		var profile = new Profile("ta", 1, new List<Rule>());
		profile.SetStatusMenu(menu, subMenu);
		profile.SetProfileActivityPeriodActive(new List<ProfileActivityPeriod> { Period(-1, 60, 0) });
		// Both period lists hold a period covering now, so the result depends only on the status
		// menu choice and the weekday.
		profile.SetProfileActivityPeriodInactive(new List<ProfileActivityPeriod> { Period(-1, 60, 0) });
		bool weekday = DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday;
		// The profile must be active for "yes", for "weekday" only on Monday to Friday, and for
		// "weekend" only on Saturday or Sunday.
		Assert.Equal(expected == "yes" || (expected == "weekday" && weekday) || (expected == "weekend" && !weekday), Profile.CheckAndSetupProfileStatus(profile));
	}

	// A rule can only be enabled again while its trigger can still come: a one-time date or a period since its
	// creation that has passed makes it invalid, with the reason.
	[Theory]
	[InlineData(0, -60, false)]
	[InlineData(0, 1440, true)]
	[InlineData(8, -2, false)]
	[InlineData(8, 0, true)]
	public void RuleIsValidOnlyWhileItsTriggerCanStillCome(int trigger, int minutes, bool valid)
	{
		var rule = new Rule(1, trigger, AutoStandByPro.Action.Sleep);
		DateTime when = DateTime.Now.AddMinutes(minutes);
		// The same time is set as both the one-time date and the start of the after-period, so
		// either trigger reads it. With trigger 8, two minutes ago plus "1 minute(s)" has passed
		// and the rule is invalid; starting now, it is valid.
		rule.trg.SetUserDateSelection(when, when, DateTime.Now, 1, Trigger.Once);
		rule.trg.SetAfterPeriod("1", "minute(s)", when);
		string reason = "";
		Assert.Equal(valid, rule.IsValid(ref reason));
		// A reason is filled in exactly when the rule is refused.
		Assert.Equal(valid, reason == "");
	}
}
