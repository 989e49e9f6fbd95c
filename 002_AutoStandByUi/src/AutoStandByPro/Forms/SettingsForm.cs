/*
 * Edits the application's settings in a five-tab dialog and writes them back to the
 * ApplicationSettings object it is given. On load, the form asks the main form to begin a settings
 * edit, adapts the power controls to what the machine can do, and copies every setting into the
 * controls while isLoading holds back dialogs and duration writes. Control events all lead to
 * MarkChanged, which tracks unsaved changes and enables the Apply and per-tab Defaults buttons.
 * Apply copies back only the tabs the user opened, may move the log and rules files, saves,
 * restarts the main form's monitoring and closes. Closing with unsaved changes asks before
 * discarding them.
 */
using AutoStandByPro;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

namespace AutoStandByUi
{
	public class SettingsForm : Form
	{
		/// <summary>
		/// Sets the size of visitedTabs and defaultsEnabled when the form is constructed. The code
		/// indexes both arrays 0 to 4 directly and ApplySettings copies five DefaultTab flags, so
		/// the value has to stay at least 5.
		/// </summary>
		public static int TabCount = 5;

		/// <summary>
		/// Owner passed to the constructor. It supplies the logger, the power-capability queries,
		/// the default file paths, and the reload and monitoring restart that follow a successful
		/// apply.
		/// </summary>
		private MainForm mainForm;

		/// <summary>
		/// The settings object handed to the constructor. Load reads from it, ApplySettings writes
		/// the visited tabs into it and calls Save, and the behaviour defaults restore writes
		/// NetworkAdapterSelected into it directly.
		/// </summary>
		private ApplicationSettings settings;

		/// <summary>
		/// Set by every MarkChanged call, and the last call wins. FormClosing asks before
		/// discarding while it is true; ApplySettings clears it before closing so that prompt is
		/// skipped.
		/// </summary>
		private bool hasChanges;

		/// <summary>
		/// Chosen by the caller; SetupToolTips uses it as the IsBalloon style of every tooltip it
		/// lists.
		/// </summary>
		private bool useBalloonTips;

		/// <summary>
		/// Rules file location as loaded. MoveRulesFile compares the text box against it to decide
		/// whether a move is needed, and updates it after a successful move.
		/// </summary>
		private string rulesFilePath;

		/// <summary>
		/// Log file location as loaded; MoveLogFile uses it the same way.
		/// </summary>
		private string logFilePath;

		/// <summary>
		/// Position of the seconds entry in durationUnitComboBox, and the unit that ToSeconds
		/// returns unchanged.
		/// </summary>
		private int secondsUnitIndex = 0;

		/// <summary>
		/// Unit position of the confirm duration. DurationUnitComboBox changes it while confirm is
		/// shown, and ToLargestUnit sets it on load and on a defaults restore.
		/// </summary>
		private int confirmUnitIndex = 0;

		/// <summary>
		/// Unit position of the grace duration, kept the same way while grace is shown.
		/// </summary>
		private int graceUnitIndex = 0;

		/// <summary>
		/// Confirm duration counted in the unit at confirmUnitIndex, not in seconds; ApplySettings
		/// converts it with ToSeconds. For example, a saved 7200 seconds loads as 2 with the hours
		/// unit.
		/// </summary>
		private int confirmDuration = 0;

		/// <summary>
		/// Grace duration in the unit at graceUnitIndex. The text box shows it only while the
		/// duration type selects grace.
		/// </summary>
		private int graceDuration = 0;

		private IContainer components;

		/// <summary>
		/// True from construction until LoadAllSettings finishes. While it is set, handlers skip
		/// file and folder dialogs, duration and unit writes, and the network adapter refill,
		/// because the controls are being filled by code.
		/// </summary>
		private bool isLoading = true;

		/// <summary>
		/// Unit positions 1 to 3 match the item order of durationUnitComboBox and the cases of
		/// ToSeconds; a change to the item list must keep all three in step.
		/// </summary>
		private int minutesUnitIndex = 1;

		private int hoursUnitIndex = 2;

		private int daysUnitIndex = 3;

		/// <summary>
		/// Returned by ToLargestUnit for zero or negative seconds. Used as a SelectedIndex it
		/// clears the unit box, and ToSeconds turns it into 0.
		/// </summary>
		private int noUnitIndex = -1;

		/// <summary>
		/// False while the duration text is blank or holds a non-digit. SetApplyButtonsEnabled then
		/// keeps every Apply button disabled, whatever MarkChanged asks for.
		/// </summary>
		private bool durationValid = true;

		/// <summary>
		/// One flag per tab, general first. ApplySettings copies back only tabs whose flag is set,
		/// so settings on tabs never opened stay exactly as loaded.
		/// </summary>
		private bool[] visitedTabs = new bool[SettingsForm.TabCount];

		/// <summary>
		/// Enabled state of each tab's Defaults button, in the same order. It is loaded from and
		/// saved to DefaultTab1 to DefaultTab5, cleared when a tab's defaults are restored, and set
		/// again by MarkChanged with a tab number.
		/// </summary>
		private bool[] defaultsEnabled = new bool[SettingsForm.TabCount];

		/// <summary>
		/// Each ToolTip below serves one control. SetupToolTips gives it its style and text, the
		/// matching MouseEnter handler shows it explicitly with a timeout, and DisposeToolTips
		/// hides and disposes it when changes are discarded.
		/// </summary>
		private ToolTip logFileCheckTip = new ToolTip();

		private ToolTip logFilePathTip = new ToolTip();

		private ToolTip rulesFileCheckTip = new ToolTip();

		private ToolTip rulesFilePathTip = new ToolTip();

		/// <summary>
		/// Also carries the validation message for bad duration text, shown from the tab change,
		/// mouse-enter and text change handlers; selecting any other tab hides it.
		/// </summary>
		private ToolTip durationTip = new ToolTip();

		private ToolTip compatibilityModeTip = new ToolTip();

		private ToolTip startWithWindowsTip = new ToolTip();

		private ToolTip startMinimizedTip = new ToolTip();

		private ToolTip systemTrayTip = new ToolTip();

		private ToolTip updateCheckTip = new ToolTip();

		private ToolTip balloonTip = new ToolTip();

		private ToolTip suppressErrorsTip = new ToolTip();

		private ToolTip debugTip = new ToolTip();

		private ToolTip onResumeTip = new ToolTip();

		private ToolTip executionPathTip = new ToolTip();

		private ToolTip userActivityTip = new ToolTip();

		private ToolTip wakeTimersTip = new ToolTip();

		private ToolTip hibernationTip = new ToolTip();

		private ToolTip hibernateIfSleepFailsTip = new ToolTip();

		private ToolTip powerButtonTip = new ToolTip();

		private ToolTip sleepButtonTip = new ToolTip();

		private ToolTip forceQuickRuleTip = new ToolTip();

		private ToolTip durationTypeTip = new ToolTip();

		private ToolTip defaultActionTip = new ToolTip();

		private ToolTip disableOnRequestTip = new ToolTip();

		private ToolTip disableAfterExecutionTip = new ToolTip();

		private ToolTip resetAfterBlockTip = new ToolTip();

		private ToolTip resetAfterResumeTip = new ToolTip();

		private ToolTip executeBelowTip = new ToolTip();

		private ToolTip networkAdapterTip = new ToolTip();

		private ToolTip activeFontColorTip = new ToolTip();

		private ToolTip activeCellColorTip = new ToolTip();

		private ToolTip disabledFontColorTip = new ToolTip();

		private ToolTip highlightColorTip = new ToolTip();

		private ToolTip disabledHighlightColorTip = new ToolTip();

		private ToolTip activeFontStyleTip = new ToolTip();

		private ToolTip ruleFontColorTip = new ToolTip();

		private ToolTip ruleCellColorTip = new ToolTip();

		private ToolTip ruleFontStyleTip = new ToolTip();

		private ToolTip disabledRuleFontColorTip = new ToolTip();

		private ToolTip disabledRuleCellColorTip = new ToolTip();

		private ToolTip disabledRuleFontStyleTip = new ToolTip();

		private ToolTip selectedRowColorTip = new ToolTip();

		/// <summary>
		/// Shared by every color button through PickColor; InitializeControls gives it four custom
		/// colors.
		/// </summary>
		private ColorDialog colorDialog;

		private TabPage powerTab;

		private Panel powerPanel;

		private TabPage activeColorsTab;

		private Panel activeColorsPanel;

		private TabPage behaviourTab;

		private Panel behaviourPanel;

		private TabPage generalTab;

		private Panel generalPanel;

		private GroupBox startupGroup;

		private Button generalDefaultsButton;

		private Button generalApplyButton;

		private Button generalCloseButton;

		private TabControl tabControl;

		private CheckBox startMinimizedCheckBox;

		private CheckBox balloonCheckBox;

		private CheckBox updateCheckBox;

		private CheckBox systemTrayCheckBox;

		private TabPage rulesColorsTab;

		private Panel rulesColorsPanel;

		private OpenFileDialog openFileDialog;

		private GroupBox behaviourGroup;

		private CheckBox networkAdapterCheckBox;

		/// <summary>
		/// Holds either adapter instance names or, disabled, a single placeholder entry when
		/// adapter selection is off.
		/// </summary>
		private ComboBox networkAdapterComboBox;

		private CheckBox sleepButtonCheckBox;

		private CheckBox powerButtonCheckBox;

		private CheckBox wakeTimersCheckBox;

		private ComboBox powerButtonComboBox;

		private ComboBox sleepButtonComboBox;

		/// <summary>
		/// Edits whichever of the confirm and grace durations durationTypeComboBox shows; its
		/// TextChanged handler validates the text and stores the number.
		/// </summary>
		private TextBox durationTextBox;

		private Label durationLabel;

		private ComboBox durationUnitComboBox;

		private CheckBox hibernationCheckBox;

		private CheckBox hibernateIfSleepFailsCheckBox;

		private GroupBox powerGroup;

		/// <summary>
		/// Chooses which duration the text box and unit box edit. Index 0 is confirm, and the
		/// handlers compare its Text with StringTable.ConfirmItem to tell the two apart.
		/// </summary>
		private ComboBox durationTypeComboBox;

		private Button rulesColorsDefaultsButton;

		private Button rulesColorsCloseButton;

		private Button rulesColorsApplyButton;

		private GroupBox activeCellGroup;

		/// <summary>
		/// The color text boxes are read-only previews. Each color lives in a box's ForeColor or
		/// BackColor, and ApplySettings reads it back from there.
		/// </summary>
		private TextBox activeFontColorTextBox;

		private Button activeCellColorButton;

		private TextBox activeCellColorTextBox;

		private Button activeColorsDefaultsButton;

		private Button activeColorsCloseButton;

		private Button activeColorsApplyButton;

		private Button activeFontColorButton;

		private GroupBox filesGroup;

		private TextBox rulesFileTextBox;

		private CheckBox rulesFileCheckBox;

		private CheckBox debugCheckBox;

		private TextBox logFileTextBox;

		private CheckBox logFileCheckBox;

		private CheckBox suppressErrorsCheckBox;

		private Button disabledRuleFontColorButton;

		private TextBox disabledRuleFontColorTextBox;

		private Button selectedRowColorButton;

		private Button ruleFontColorButton;

		private TextBox selectedRowColorTextBox;

		private Button ruleCellColorButton;

		private TextBox ruleCellColorTextBox;

		private TextBox ruleFontColorTextBox;

		private Label activeFontStyleLabel;

		private GroupBox highlightGroup;

		private Button highlightColorButton;

		private TextBox disabledHighlightColorTextBox;

		private Button disabledHighlightColorButton;

		private TextBox highlightColorTextBox;

		private Button disabledFontColorButton;

		private TextBox disabledFontColorTextBox;

		private GroupBox disabledFontGroup;

		private ComboBox activeFontStyleComboBox;

		private GroupBox disabledRulesGroup;

		private GroupBox rulesGroup;

		private ComboBox ruleFontStyleComboBox;

		private Label ruleFontStyleLabel;

		private ComboBox disabledRuleFontStyleComboBox;

		private Label disabledRuleFontStyleLabel;

		private Button disabledRuleCellColorButton;

		private TextBox disabledRuleCellColorTextBox;

		private GroupBox selectedRowGroup;

		private Button behaviourDefaultsButton;

		private Button behaviourCloseButton;

		private Button behaviourApplyButton;

		private Button powerDefaultsButton;

		private Button powerCloseButton;

		private Button powerApplyButton;

		private CheckBox startWithWindowsCheckBox;

		private ComboBox onResumeComboBox;

		private Label onResumeLabel;

		/// <summary>
		/// Custom folder for the on-resume choice; it is visible only while the last on-resume item
		/// is selected.
		/// </summary>
		private TextBox executionPathTextBox;

		private FolderBrowserDialog folderBrowserDialog;

		private CheckBox resetAfterBlockCheckBox;

		private CheckBox resetAfterResumeCheckBox;

		private ComboBox executeBelowComboBox;

		private Label executeBelowLabel;

		private Label disableAfterExecutionLabel;

		private ComboBox disableAfterExecutionComboBox;

		private ComboBox disableOnRequestComboBox;

		private Label disableOnRequestLabel;

		private Label defaultActionLabel;

		private ComboBox defaultActionComboBox;

		private CheckBox compatibilityModeCheckBox;

		private CheckBox forceQuickRuleCheckBox;

		private CheckBox userActivityCheckBox;

		/// <summary>
		/// InitializeComponent runs first because the font scaler and the drop-down width hook are
		/// given the finished form with its controls. The closing handler is attached here, next to
		/// the events wired in InitializeComponent.
		/// </summary>
		public SettingsForm(MainForm owner, ref ApplicationSettings appSettings, bool balloonTips)
		{
			InitializeComponent();
			FontScaler.ApplyFontToForm(this);
			ComboBoxAutoWidth.HookDropDown(this);
			mainForm = owner;
			// Keeps the object passed in; all edits and the final Save go to it.
			settings = appSettings;
			useBalloonTips = balloonTips;
			FormClosing += SettingsForm_FormClosing;
		}

		/// <summary>
		/// With unsaved changes, a Yes/No prompt that defaults to No decides. Yes discards the
		/// edits by disposing the tooltips and ending the main form's settings edit; No cancels the
		/// close. Without changes, the edit simply ends. ApplySettings clears hasChanges before its
		/// own Close, so a successful apply takes the branch without a prompt.
		/// </summary>
		private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				mainForm.Logger.Write(ActivityLog.Info, StringTable.Text3644());
				if (hasChanges)
				{
					if (MessageBox.Show(StringTable.Text3645(), StringTable.Text3646(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						DisposeToolTips();
						mainForm.EndSettingsEdit();
						mainForm.Logger.Write(ActivityLog.Info, StringTable.Text3647());
					}
					else
					{
						mainForm.Logger.Write(ActivityLog.Warning, StringTable.Text3648());
						// Keeps the form open with its pending edits intact.
						e.Cancel = true;
					}
				}
				else
				{
					mainForm.EndSettingsEdit();
					mainForm.Logger.Write(ActivityLog.Info, StringTable.Text3647());
				}
			}
			catch (Exception ex)
			{
				// An exception here does not set Cancel, so the form still closes after the error
				// is reported.
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3649() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.Text3650() + hasChanges);
				MessageBox.Show(StringTable.Text3649() + ex.Message + StringTable.ErrorSuffix(), StringTable.CloseErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so these keys reach the form whichever control
		/// has focus. Escape closes through FormClosing, so the unsaved-changes prompt still
		/// applies.
		/// </summary>
		private void SettingsForm_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					Close();
				}
				if (e.KeyCode == Keys.F1)
				{
					ShowHelp();
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3651() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Shows the tab's help directly and cancels the event, so the form does not switch into
		/// the standard help cursor mode.
		/// </summary>
		private void SettingsForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			ShowHelp();
			e.Cancel = true;
		}

		/// <summary>
		/// Picks a help topic from the selected tab. The general tab opens two topics one after the
		/// other, and any other tab falls back to the second of those. hint keeps its initial value
		/// and is only written to the debug log.
		/// </summary>
		private void ShowHelp()
		{
			string hint = StringTable.BlankText();
			try
			{
				mainForm.Logger.Write(ActivityLog.Info, StringTable.Text3652());
				if (tabControl.SelectedTab == generalTab)
				{
					MainForm.ShowHelpTopic(this, StringTable.Text3653());
					MainForm.ShowHelpTopic(this, StringTable.Text3654());
				}
				else if (tabControl.SelectedTab == powerTab)
				{
					MainForm.ShowHelpTopic(this, StringTable.Text3655());
				}
				else if (tabControl.SelectedTab == behaviourTab)
				{
					MainForm.ShowHelpTopic(this, StringTable.Text3656());
				}
				else if (tabControl.SelectedTab == activeColorsTab)
				{
					MainForm.ShowHelpTopic(this, StringTable.Text3657());
				}
				else if (tabControl.SelectedTab == rulesColorsTab)
				{
					MainForm.ShowHelpTopic(this, StringTable.Text3658());
				}
				else
				{
					MainForm.ShowHelpTopic(this, StringTable.Text3654());
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3659() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.Text3660() + hint);
				MessageBox.Show(StringTable.Text3659() + ex.Message + StringTable.ErrorSuffix(), StringTable.HelpErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Order matters here. The tab handler is attached after InitializeComponent has chosen the
		/// first tab, so it fires only for user changes. InitializeControls removes unavailable
		/// power items before LoadAllSettings selects the saved ones. The Defaults flags are read
		/// last.
		/// </summary>
		private void SettingsForm_Load(object sender, EventArgs e)
		{
			try
			{
				mainForm.Logger.Write(ActivityLog.Info, StringTable.Text3661());
				IntPtr intPtr = App.Shortcuts.Icons.GetApplicationImage().GetHicon();
				Icon = Icon.FromHandle(intPtr);
				tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
				// Paired with EndSettingsEdit in FormClosing.
				mainForm.BeginSettingsEdit();
				InitializeControls();
				LoadAllSettings();
				// Read after LoadAllSettings because handlers fired during loading call
				// MarkChanged with a tab number, which sets entries of defaultsEnabled to true.
				// These assignments put back the saved states before RefreshDefaultsButtons shows
				// them.
				defaultsEnabled[0] = settings.DefaultTab1;
				defaultsEnabled[1] = settings.DefaultTab2;
				defaultsEnabled[2] = settings.DefaultTab3;
				defaultsEnabled[3] = settings.DefaultTab4;
				defaultsEnabled[4] = settings.DefaultTab5;
				RefreshDefaultsButtons();
				mainForm.Logger.Write(ActivityLog.Info, StringTable.Text3662());
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3663() + ex.Message + StringTable.ErrorSuffix());
				MessageBox.Show(StringTable.Text3663() + ex.Message + StringTable.ErrorSuffix(), StringTable.Text3664(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Copies defaultsEnabled onto the five Defaults buttons. Array index 0 is the general tab,
		/// while MarkChanged and SetDefaultsButtonEnabled number the same tabs from 1.
		/// </summary>
		private void RefreshDefaultsButtons()
		{
			if (defaultsEnabled[0])
			{
				generalDefaultsButton.Enabled = true;
			}
			else
			{
				generalDefaultsButton.Enabled = false;
			}
			if (defaultsEnabled[1])
			{
				powerDefaultsButton.Enabled = true;
			}
			else
			{
				powerDefaultsButton.Enabled = false;
			}
			if (defaultsEnabled[2])
			{
				behaviourDefaultsButton.Enabled = true;
			}
			else
			{
				behaviourDefaultsButton.Enabled = false;
			}
			if (defaultsEnabled[3])
			{
				activeColorsDefaultsButton.Enabled = true;
			}
			else
			{
				activeColorsDefaultsButton.Enabled = false;
			}
			if (defaultsEnabled[4])
			{
				rulesColorsDefaultsButton.Enabled = true;
			}
			else
			{
				rulesColorsDefaultsButton.Enabled = false;
			}
		}

		/// <summary>
		/// Marks the newly selected tab as visited so that ApplySettings will save it. The duration
		/// tip belongs to the behaviour tab, so the other tabs hide it. Entering the behaviour tab
		/// checks the duration text again; an empty box passes IsNumeric, so only a non-digit
		/// character shows the tip and turns durationValid off.
		/// </summary>
		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (tabControl.SelectedTab == generalTab)
				{
					visitedTabs[0] = true;
					durationTip.Hide(this);
				}
				else if (tabControl.SelectedTab == powerTab)
				{
					visitedTabs[1] = true;
					durationTip.Hide(this);
				}
				else if (tabControl.SelectedTab == behaviourTab)
				{
					visitedTabs[2] = true;
					if (!IsNumeric(durationTextBox.Text))
					{
						durationTip.Show(StringTable.LoadString1841(), durationTextBox, durationTextBox.Width / 2, durationTextBox.Height, 5000);
						durationValid = false;
						// Disables every Apply button and clears hasChanges, while UpdateButtons
						// still enables the behaviour tab's Defaults button.
						MarkChanged(changed: false, 3);
					}
				}
				else if (tabControl.SelectedTab == activeColorsTab)
				{
					visitedTabs[3] = true;
					durationTip.Hide(this);
				}
				else if (tabControl.SelectedTab == rulesColorsTab)
				{
					visitedTabs[4] = true;
					durationTip.Hide(this);
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3665() + ex.Message + StringTable.ErrorSuffix());
				if (tabControl != null)
				{
					// Logs the selected tab and the five visited flags, general first.
					mainForm.Logger.Write(ActivityLog.Debug, StringTable.Text3666() + tabControl.SelectedTab?.ToString() + StringTable.FieldSeparator() + visitedTabs[0] + StringTable.FieldSeparator() + visitedTabs[1] + StringTable.FieldSeparator() + visitedTabs[2] + StringTable.FieldSeparator() + visitedTabs[3] + StringTable.FieldSeparator() + visitedTabs[4]);
				}
				MessageBox.Show(StringTable.Text3665() + ex.Message + StringTable.ErrorSuffix(), StringTable.Text3667(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Runs once on load, before any setting is shown. Only the general tab counts as visited
		/// at first, since it is the tab shown when the form opens. Actions the machine cannot
		/// perform are removed from both button boxes so they cannot be chosen.
		/// </summary>
		private void InitializeControls()
		{
			for (int i = 0; i < visitedTabs.Length; i++)
			{
				visitedTabs[i] = false;
			}
			visitedTabs[0] = true;
			// Wake timers can be changed only when the main form reports the power state as
			// active.
			if (mainForm.IsPowerStateActive())
			{
				wakeTimersCheckBox.Enabled = true;
			}
			else
			{
				wakeTimersCheckBox.Enabled = false;
			}
			if (mainForm.IsHibernateAvailable())
			{
				hibernationCheckBox.Enabled = true;
			}
			else
			{
				// Items.Remove matches by Equals, so the removal relies on these strings being
				// equal to the ones InitializeComponent added.
				powerButtonComboBox.Items.Remove(StringTable.HibernateItem());
				sleepButtonComboBox.Items.Remove(StringTable.HibernateItem());
				hibernationCheckBox.Enabled = false;
			}
			hibernateIfSleepFailsCheckBox.Enabled = mainForm.IsHibernateAvailable();
			if (!mainForm.HasAnyPowerCapability())
			{
				powerButtonComboBox.Items.Remove(StringTable.SleepItem());
				sleepButtonComboBox.Items.Remove(StringTable.SleepItem());
			}
			// If a saved action's item was just removed, IndexOf returns -1 and the box is left
			// with no selection.
			SelectButtonAction(powerButtonComboBox, ButtonActions(), settings.PowerButtonSelect);
			SelectButtonAction(sleepButtonComboBox, ButtonActions(), settings.SleepButtonSelect);
			// Custom colors are given as OLE color values, the form that ColorDialog.CustomColors
			// expects.
			colorDialog.CustomColors = new int[4]
			{
				ColorTranslator.ToOle(Color.Snow),
				ColorTranslator.ToOle(Color.Gray),
				ColorTranslator.ToOle(Color.DimGray),
				ColorTranslator.ToOle(Color.SlateGray)
			};
			// Fires OnResumeComboBox_SelectedIndexChanged while isLoading is still true, so the
			// path box is hidden and the folder browser does not open; LoadPowerSettings later
			// selects the saved entry.
			onResumeComboBox.SelectedIndex = 0;
			selectedRowColorTextBox.ForeColor = Color.White;
		}

		/// <summary>
		/// Appends, without clearing, the instance names of the performance counter category named
		/// by StringTable.NetworkInterfaceCategory. A name is skipped when its first seven
		/// characters equal StringTable.Text3668, ignoring case. Names shorter than seven
		/// characters are always kept, and the length test stops Substring(0, 7) from running on
		/// them.
		/// </summary>
		private void FillNetworkAdapters()
		{
			PerformanceCounterCategory performanceCounterCategory = new PerformanceCounterCategory(StringTable.NetworkInterfaceCategory());
			NetworkInterface.GetAllNetworkInterfaces();
			string[] instanceNames = performanceCounterCategory.GetInstanceNames();
			foreach (string text in instanceNames)
			{
				if (text.Length < 7 || string.Compare(text.Substring(0, 7), StringTable.Text3668(), ignoreCase: true) != 0)
				{
					networkAdapterComboBox.Items.Add(text);
				}
			}
		}

		/// <summary>
		/// Removes items one at a time from the front until the list is empty.
		/// </summary>
		private void ClearNetworkAdapters()
		{
			while (networkAdapterComboBox.Items.Count > 0)
			{
				networkAdapterComboBox.Items.RemoveAt(0);
			}
		}

		/// <summary>
		/// All five Apply buttons share one state because ApplySettings saves every visited tab,
		/// whichever button is pressed. While the duration is invalid they stay disabled even when
		/// enabled is true.
		/// </summary>
		private void SetApplyButtonsEnabled(bool enabled)
		{
			if (durationValid)
			{
				generalApplyButton.Enabled = enabled;
				powerApplyButton.Enabled = enabled;
				behaviourApplyButton.Enabled = enabled;
				activeColorsApplyButton.Enabled = enabled;
				rulesColorsApplyButton.Enabled = enabled;
			}
			else
			{
				generalApplyButton.Enabled = false;
				powerApplyButton.Enabled = false;
				behaviourApplyButton.Enabled = false;
				activeColorsApplyButton.Enabled = false;
				rulesColorsApplyButton.Enabled = false;
			}
		}

		/// <summary>
		/// The Apply buttons follow enabled, but the given tab's Defaults button is always enabled,
		/// even for changed: false.
		/// </summary>
		private void UpdateButtons(bool enabled, int tab)
		{
			try
			{
				SetApplyButtonsEnabled(enabled);
				SetDefaultsButtonEnabled(enabled: true, tab);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3669() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Setting a check box to a different value raises its CheckedChanged handler, which calls
		/// MarkChanged. The final MarkChanged(changed: false) in LoadAllSettings clears that state.
		/// </summary>
		private void LoadGeneralSettings()
		{
			if (settings.StartWithWindows)
			{
				startWithWindowsCheckBox.Checked = true;
			}
			else
			{
				startWithWindowsCheckBox.Checked = false;
			}
			if (settings.StartMinimized)
			{
				startMinimizedCheckBox.Checked = true;
			}
			else
			{
				startMinimizedCheckBox.Checked = false;
			}
			if (settings.SentApplicationToSystemTray)
			{
				systemTrayCheckBox.Checked = true;
			}
			else
			{
				systemTrayCheckBox.Checked = false;
			}
			if (settings.UpdateCheckOnStartUp)
			{
				updateCheckBox.Checked = true;
			}
			else
			{
				updateCheckBox.Checked = false;
			}
			if (settings.Ballon)
			{
				balloonCheckBox.Checked = true;
			}
			else
			{
				balloonCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// Each check box is set before its text box, so the loaded path is the last value written
		/// even if a CheckedChanged handler replaced the text. logFilePath and rulesFilePath record
		/// the loaded paths as the starting point for MoveLogFile and MoveRulesFile.
		/// </summary>
		private void LoadFileSettings()
		{
			// While isLoading is true, checking this box only makes the path editable; the file
			// dialog is skipped.
			if (settings.UserLogSelect)
			{
				logFileCheckBox.Checked = true;
			}
			else
			{
				logFileCheckBox.Checked = false;
			}
			logFileTextBox.Text = settings.LogFile;
			logFilePath = settings.LogFile;
			if (settings.UserRulesSelect)
			{
				rulesFileCheckBox.Checked = true;
			}
			else
			{
				rulesFileCheckBox.Checked = false;
			}
			rulesFileTextBox.Text = settings.RulesFile;
			rulesFilePath = settings.RulesFile;
			if (settings.SuppressErrorMessages)
			{
				suppressErrorsCheckBox.Checked = true;
			}
			else
			{
				suppressErrorsCheckBox.Checked = false;
			}
			if (settings.Debug)
			{
				debugCheckBox.Checked = true;
			}
			else
			{
				debugCheckBox.Checked = false;
			}
			if (settings.PowerCombatibilityMode)
			{
				compatibilityModeCheckBox.Checked = true;
			}
			else
			{
				compatibilityModeCheckBox.Checked = false;
			}
			if (settings.UserActivityGlobal)
			{
				userActivityCheckBox.Checked = true;
			}
			else
			{
				userActivityCheckBox.Checked = false;
			}
			// When the main form is not running, user activity is forced off, locked, and given a
			// replacement caption. If the general tab is then applied, UserActivityGlobal is saved
			// as false.
			if (!MainForm.IsRunning)
			{
				userActivityCheckBox.Checked = false;
				userActivityCheckBox.Enabled = false;
				userActivityCheckBox.Text = StringTable.Text3670();
			}
		}

		/// <summary>
		/// Mirrors the power tab from settings, after InitializeControls has removed unavailable
		/// button actions.
		/// </summary>
		private void LoadPowerSettings()
		{
			if (settings.WakeTimesEnable)
			{
				wakeTimersCheckBox.Checked = true;
			}
			else
			{
				wakeTimersCheckBox.Checked = false;
			}
			if (settings.EnableHibernation)
			{
				hibernationCheckBox.Checked = true;
			}
			else
			{
				hibernationCheckBox.Checked = false;
			}
			bool flag = mainForm.IsHibernateAvailable();
			hibernateIfSleepFailsCheckBox.Enabled = flag;
			// HibernateIfSleepFails has three values: -1 follows mainForm.CanHibernate(), 1 means
			// on, and any other value means off. The box is always unchecked when hibernation is
			// unavailable. For example, -1 with CanHibernate true gives a checked box, while 0
			// gives an unchecked one either way.
			hibernateIfSleepFailsCheckBox.Checked = flag && (settings.HibernateIfSleepFails == -1 ? mainForm.CanHibernate() : (settings.HibernateIfSleepFails == 1));
			// A disabled button keeps the selection made in InitializeControls, and ApplySettings
			// saves that selection too.
			if (settings.PowerButtonEnable)
			{
				powerButtonCheckBox.Checked = true;
				powerButtonComboBox.Enabled = true;
				SelectButtonAction(powerButtonComboBox, ButtonActions(), settings.PowerButtonSelect);
			}
			else
			{
				powerButtonCheckBox.Checked = false;
				powerButtonComboBox.Enabled = false;
			}
			if (settings.SleepButtonEnable)
			{
				sleepButtonCheckBox.Checked = true;
				sleepButtonComboBox.Enabled = true;
				SelectButtonAction(sleepButtonComboBox, ButtonActions(), settings.SleepButtonSelect);
			}
			else
			{
				sleepButtonCheckBox.Checked = false;
				sleepButtonComboBox.Enabled = false;
			}
			if (settings.ForceExecutionQuickRule)
			{
				forceQuickRuleCheckBox.Checked = true;
			}
			else
			{
				forceQuickRuleCheckBox.Checked = false;
			}
			// The saved index must lie within the combo's three items; an out-of-range value
			// throws, and the Load handler reports it.
			onResumeComboBox.SelectedIndex = settings.OnResumeSelect;
			// The last on-resume item means a custom folder, so the saved path is loaded only for
			// that item.
			if (onResumeComboBox.SelectedIndex == onResumeComboBox.Items.Count - 1)
			{
				executionPathTextBox.Text = settings.DefaultExecutionPath;
			}
		}

		/// <summary>
		/// Durations are saved in seconds and shown in their largest whole unit; integer division
		/// drops any remainder. For example, ConfimDuration 5400 has TotalHours 1.5, so the box
		/// shows 1 with the hours unit, and a grace of 90 shows as 1 minute. The yes/no combos use
		/// index 0 for true and 1 for false.
		/// </summary>
		private void LoadBehaviourSettings()
		{
			confirmDuration = settings.ConfimDuration;
			graceDuration = settings.GraceDuration;
			confirmUnitIndex = ToLargestUnit(ref confirmDuration);
			graceUnitIndex = ToLargestUnit(ref graceDuration);
			// The unit box is set before the text. Both handlers skip their stores while
			// isLoading, so confirmDuration and confirmUnitIndex keep the converted values.
			durationUnitComboBox.SelectedIndex = confirmUnitIndex;
			durationTextBox.Text = confirmDuration.ToString();
			// Shows the confirm duration first. Its handler rewrites the text and unit from the
			// confirm fields, which already hold the same values.
			durationTypeComboBox.SelectedIndex = 0;
			if (settings.DefaultExecutionAction)
			{
				defaultActionComboBox.SelectedIndex = 0;
			}
			else
			{
				defaultActionComboBox.SelectedIndex = 1;
			}
			if (settings.DisableRuleOnUserRequest)
			{
				disableOnRequestComboBox.SelectedIndex = 0;
			}
			else
			{
				disableOnRequestComboBox.SelectedIndex = 1;
			}
			if (settings.DisableAfterExecution)
			{
				disableAfterExecutionComboBox.SelectedIndex = 0;
			}
			else
			{
				disableAfterExecutionComboBox.SelectedIndex = 1;
			}
			if (settings.ResetAfterBlock)
			{
				resetAfterBlockCheckBox.Checked = true;
			}
			else
			{
				resetAfterBlockCheckBox.Checked = false;
			}
			if (settings.ResetAfterResume)
			{
				resetAfterResumeCheckBox.Checked = true;
			}
			else
			{
				resetAfterResumeCheckBox.Checked = false;
			}
			if (settings.ExecuteActionBelow)
			{
				executeBelowComboBox.SelectedIndex = 0;
			}
			else
			{
				executeBelowComboBox.SelectedIndex = 1;
			}
			// With adapter selection off, the list holds only the placeholder, selected and
			// disabled, and the rest of the method is skipped.
			if (!settings.SelectNetworkAdapter)
			{
				networkAdapterComboBox.Items.Add(StringTable.Text3671());
				networkAdapterComboBox.SelectedIndex = networkAdapterComboBox.Items.Count - 1;
				networkAdapterComboBox.Enabled = false;
				networkAdapterCheckBox.Checked = false;
				return;
			}
			networkAdapterCheckBox.Checked = true;
			// Adapter names come from the performance counters. If the saved name is missing, the
			// user is told and the first adapter is selected; if no adapters exist, only a warning
			// is shown.
			FillNetworkAdapters();
			if (networkAdapterComboBox.Items.Count > 0)
			{
				networkAdapterComboBox.Enabled = true;
				if (!SelectSavedAdapter())
				{
					MessageBox.Show(StringTable.Text3672() + settings.NetworkAdapterSelected + StringTable.Text3673(), StringTable.Text3674(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					networkAdapterComboBox.SelectedIndex = 0;
				}
			}
			else
			{
				MessageBox.Show(StringTable.Text3675(), StringTable.Text3676(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Each preview box pairs its own color with the related font or cell color, so the user
		/// sees the colors as they will be combined in the table. ActivatedFontStyle must be an
		/// index from 0 to 3.
		/// </summary>
		private void LoadActiveColors()
		{
			activeFontColorTextBox.ForeColor = settings.TableFontCellColor;
			activeFontColorTextBox.BackColor = settings.TableCellColor;
			activeCellColorTextBox.BackColor = settings.TableCellColor;
			activeCellColorTextBox.ForeColor = settings.TableFontCellColor;
			disabledFontColorTextBox.ForeColor = settings.DisableFontColor;
			disabledFontColorTextBox.BackColor = settings.TableCellColor;
			highlightColorTextBox.BackColor = settings.HighLightColor;
			highlightColorTextBox.ForeColor = settings.TableFontCellColor;
			disabledHighlightColorTextBox.BackColor = settings.DisableHightLightColor;
			disabledHighlightColorTextBox.ForeColor = settings.TableFontCellColor;
			activeFontStyleComboBox.SelectedIndex = settings.ActivatedFontStyle;
		}

		/// <summary>
		/// The enabled-rule font and cell previews share one fore and back color pair, as do the
		/// two disabled-rule previews, so both boxes show the same combination.
		/// </summary>
		private void LoadRulesColors()
		{
			ruleFontColorTextBox.ForeColor = settings.RulesTableFontColor;
			ruleCellColorTextBox.ForeColor = ruleFontColorTextBox.ForeColor;
			ruleCellColorTextBox.BackColor = settings.RulesTableCellColor;
			ruleFontColorTextBox.BackColor = ruleCellColorTextBox.BackColor;
			disabledRuleFontColorTextBox.ForeColor = settings.DisabledRulesTableFontColor;
			disabledRuleCellColorTextBox.ForeColor = disabledRuleFontColorTextBox.ForeColor;
			disabledRuleCellColorTextBox.BackColor = settings.DisabledRulesTableCellColor;
			disabledRuleFontColorTextBox.BackColor = disabledRuleCellColorTextBox.BackColor;
			ruleFontStyleComboBox.SelectedIndex = settings.RuleFontStyle;
			disabledRuleFontStyleComboBox.SelectedIndex = settings.DisabledRuleFontStyle;
			selectedRowColorTextBox.BackColor = settings.RulesTableSelectedColor;
		}

		/// <summary>
		/// isLoading brackets the loaders so that handler side effects are skipped. SetupToolTips
		/// runs after loading so the path tooltips pick up the loaded paths. The closing
		/// MarkChanged(changed: false) clears hasChanges and disables any Apply buttons that
		/// handlers enabled along the way.
		/// </summary>
		private void LoadAllSettings()
		{
			isLoading = true;
			LoadGeneralSettings();
			LoadFileSettings();
			LoadPowerSettings();
			LoadBehaviourSettings();
			LoadActiveColors();
			LoadRulesColors();
			SetupToolTips();
			isLoading = false;
			MarkChanged(changed: false);
		}

		/// <summary>
		/// Selects the first item whose text equals the saved adapter name exactly, including case,
		/// and reports whether one was found.
		/// </summary>
		private bool SelectSavedAdapter()
		{
			for (int i = 0; i < networkAdapterComboBox.Items.Count; i++)
			{
				if (networkAdapterComboBox.Items[i].ToString() == settings.NetworkAdapterSelected)
				{
					networkAdapterComboBox.SelectedIndex = i;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// One balloon choice applies to every tooltip listed here. Tooltip texts come from
		/// StringTable, except for the path fields, whose tooltip is the path itself so that a path
		/// too long for its box can be read.
		/// </summary>
		private void SetupToolTips()
		{
			if (useBalloonTips)
			{
				startMinimizedTip.IsBalloon = true;
				startWithWindowsTip.IsBalloon = true;
				systemTrayTip.IsBalloon = true;
				updateCheckTip.IsBalloon = true;
				balloonTip.IsBalloon = true;
				suppressErrorsTip.IsBalloon = true;
				debugTip.IsBalloon = true;
				onResumeTip.IsBalloon = true;
				executionPathTip.IsBalloon = true;
				userActivityTip.IsBalloon = true;
				logFileCheckTip.IsBalloon = true;
				logFilePathTip.IsBalloon = true;
				rulesFileCheckTip.IsBalloon = true;
				rulesFilePathTip.IsBalloon = true;
				durationTip.IsBalloon = true;
				compatibilityModeTip.IsBalloon = true;
				wakeTimersTip.IsBalloon = true;
				hibernationTip.IsBalloon = true;
				powerButtonTip.IsBalloon = true;
				sleepButtonTip.IsBalloon = true;
				forceQuickRuleTip.IsBalloon = true;
				durationTypeTip.IsBalloon = true;
				defaultActionTip.IsBalloon = true;
				disableOnRequestTip.IsBalloon = true;
				disableAfterExecutionTip.IsBalloon = true;
				resetAfterBlockTip.IsBalloon = true;
				resetAfterResumeTip.IsBalloon = true;
				executeBelowTip.IsBalloon = true;
				networkAdapterTip.IsBalloon = true;
				activeFontColorTip.IsBalloon = true;
				activeCellColorTip.IsBalloon = true;
				disabledFontColorTip.IsBalloon = true;
				highlightColorTip.IsBalloon = true;
				disabledHighlightColorTip.IsBalloon = true;
				activeFontStyleTip.IsBalloon = true;
				ruleFontColorTip.IsBalloon = true;
				ruleCellColorTip.IsBalloon = true;
				ruleFontStyleTip.IsBalloon = true;
				disabledRuleFontColorTip.IsBalloon = true;
				disabledRuleCellColorTip.IsBalloon = true;
				disabledRuleFontStyleTip.IsBalloon = true;
				selectedRowColorTip.IsBalloon = true;
			}
			else
			{
				startMinimizedTip.IsBalloon = false;
				startWithWindowsTip.IsBalloon = false;
				systemTrayTip.IsBalloon = false;
				updateCheckTip.IsBalloon = false;
				balloonTip.IsBalloon = false;
				suppressErrorsTip.IsBalloon = false;
				debugTip.IsBalloon = false;
				onResumeTip.IsBalloon = false;
				executionPathTip.IsBalloon = false;
				userActivityTip.IsBalloon = false;
				logFileCheckTip.IsBalloon = false;
				logFilePathTip.IsBalloon = false;
				rulesFileCheckTip.IsBalloon = false;
				rulesFilePathTip.IsBalloon = false;
				durationTip.IsBalloon = false;
				compatibilityModeTip.IsBalloon = false;
				wakeTimersTip.IsBalloon = false;
				hibernationTip.IsBalloon = false;
				powerButtonTip.IsBalloon = false;
				sleepButtonTip.IsBalloon = false;
				forceQuickRuleTip.IsBalloon = false;
				durationTypeTip.IsBalloon = false;
				defaultActionTip.IsBalloon = false;
				disableOnRequestTip.IsBalloon = false;
				disableAfterExecutionTip.IsBalloon = false;
				resetAfterBlockTip.IsBalloon = false;
				resetAfterResumeTip.IsBalloon = false;
				executeBelowTip.IsBalloon = false;
				networkAdapterTip.IsBalloon = false;
				activeFontColorTip.IsBalloon = false;
				activeCellColorTip.IsBalloon = false;
				disabledFontColorTip.IsBalloon = false;
				highlightColorTip.IsBalloon = false;
				disabledHighlightColorTip.IsBalloon = false;
				activeFontStyleTip.IsBalloon = false;
				ruleFontColorTip.IsBalloon = false;
				ruleCellColorTip.IsBalloon = false;
				ruleFontStyleTip.IsBalloon = false;
				disabledRuleFontColorTip.IsBalloon = false;
				disabledRuleCellColorTip.IsBalloon = false;
				disabledRuleFontStyleTip.IsBalloon = false;
				selectedRowColorTip.IsBalloon = false;
			}
			startMinimizedTip.SetToolTip(startMinimizedCheckBox, StringTable.Text3677());
			startWithWindowsTip.SetToolTip(startWithWindowsCheckBox, StringTable.Text3678());
			compatibilityModeTip.SetToolTip(compatibilityModeCheckBox, StringTable.Text3679());
			systemTrayTip.SetToolTip(systemTrayCheckBox, StringTable.Text3680());
			updateCheckTip.SetToolTip(updateCheckBox, StringTable.Text3681());
			balloonTip.SetToolTip(balloonCheckBox, StringTable.Text3682());
			suppressErrorsTip.SetToolTip(suppressErrorsCheckBox, StringTable.Text3683());
			debugTip.SetToolTip(debugCheckBox, StringTable.Text3684());
			onResumeTip.SetToolTip(onResumeLabel, StringTable.Text3685());
			executionPathTip.SetToolTip(executionPathTextBox, executionPathTextBox.Text);
			userActivityTip.SetToolTip(userActivityCheckBox, StringTable.Text3686());
			logFileCheckTip.SetToolTip(logFileCheckBox, StringTable.Text3687());
			logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
			rulesFileCheckTip.SetToolTip(rulesFileCheckBox, StringTable.Text3688());
			rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
			// Registered with blank text; the validation message appears only through explicit
			// Show calls.
			durationTip.SetToolTip(durationTextBox, StringTable.BlankText());
			wakeTimersTip.SetToolTip(wakeTimersCheckBox, StringTable.Text3689());
			hibernationTip.SetToolTip(hibernationCheckBox, StringTable.Text3690());
			hibernateIfSleepFailsTip.SetToolTip(hibernateIfSleepFailsCheckBox, StringTable.Text3691());
			powerButtonTip.SetToolTip(powerButtonCheckBox, StringTable.Text3692());
			sleepButtonTip.SetToolTip(sleepButtonCheckBox, StringTable.Text3693());
			forceQuickRuleTip.SetToolTip(forceQuickRuleCheckBox, StringTable.Text3694());
			durationTypeTip.SetToolTip(durationTypeComboBox, StringTable.Text3695() + Environment.NewLine + StringTable.Text3696() + Environment.NewLine + StringTable.Text3697());
			defaultActionTip.SetToolTip(defaultActionComboBox, StringTable.Text3698());
			disableOnRequestTip.SetToolTip(disableOnRequestComboBox, StringTable.Text3699());
			disableAfterExecutionTip.SetToolTip(disableAfterExecutionComboBox, StringTable.Text3700() + Environment.NewLine + StringTable.Text3701());
			resetAfterBlockTip.SetToolTip(resetAfterBlockCheckBox, StringTable.Text3702() + Environment.NewLine + StringTable.Text3703());
			resetAfterResumeTip.SetToolTip(resetAfterResumeCheckBox, StringTable.Text3704() + Environment.NewLine + StringTable.Text3701());
			executeBelowTip.SetToolTip(executeBelowComboBox, StringTable.Text3705() + Environment.NewLine + StringTable.Text3706());
			networkAdapterTip.SetToolTip(networkAdapterCheckBox, StringTable.Text3707() + Environment.NewLine + StringTable.Text3708());
			activeFontColorTip.SetToolTip(activeFontColorTextBox, StringTable.Text3709());
			activeCellColorTip.SetToolTip(activeCellColorTextBox, StringTable.Text3710());
			disabledFontColorTip.SetToolTip(disabledFontColorTextBox, StringTable.Text3711());
			highlightColorTip.SetToolTip(highlightColorTextBox, StringTable.Text3712());
			disabledHighlightColorTip.SetToolTip(disabledHighlightColorTextBox, StringTable.Text3713());
			activeFontStyleTip.SetToolTip(activeFontStyleComboBox, StringTable.Text3714());
			ruleFontColorTip.SetToolTip(ruleFontColorTextBox, StringTable.Text3715());
			ruleCellColorTip.SetToolTip(ruleCellColorTextBox, StringTable.Text3716());
			ruleFontStyleTip.SetToolTip(ruleFontStyleComboBox, StringTable.Text3717());
			disabledRuleFontColorTip.SetToolTip(disabledRuleFontColorTextBox, StringTable.Text3718());
			disabledRuleCellColorTip.SetToolTip(disabledRuleCellColorTextBox, StringTable.Text3719());
			disabledRuleFontStyleTip.SetToolTip(disabledRuleFontStyleComboBox, StringTable.Text3720());
			selectedRowColorTip.SetToolTip(selectedRowColorTextBox, StringTable.Text3721());
		}

		/// <summary>
		/// Called only when changes are discarded on closing. Each tooltip is hidden before it is
		/// disposed, so the closing form leaves no visible tip behind.
		/// </summary>
		private void DisposeToolTips()
		{
			startMinimizedTip.Hide(this);
			DisposeObject(startMinimizedTip);
			startWithWindowsTip.Hide(this);
			DisposeObject(startWithWindowsTip);
			compatibilityModeTip.Hide(this);
			DisposeObject(compatibilityModeTip);
			systemTrayTip.Hide(this);
			DisposeObject(systemTrayTip);
			updateCheckTip.Hide(this);
			DisposeObject(updateCheckTip);
			balloonTip.Hide(this);
			DisposeObject(balloonTip);
			suppressErrorsTip.Hide(this);
			DisposeObject(suppressErrorsTip);
			debugTip.Hide(this);
			DisposeObject(debugTip);
			onResumeTip.Hide(this);
			DisposeObject(onResumeTip);
			userActivityTip.Hide(this);
			DisposeObject(userActivityTip);
			executionPathTip.Hide(this);
			DisposeObject(executionPathTip);
			logFileCheckTip.Hide(this);
			DisposeObject(logFileCheckTip);
			logFilePathTip.Hide(this);
			DisposeObject(logFilePathTip);
			rulesFileCheckTip.Hide(this);
			DisposeObject(rulesFileCheckTip);
			rulesFilePathTip.Hide(this);
			DisposeObject(rulesFilePathTip);
			wakeTimersTip.Hide(this);
			DisposeObject(wakeTimersTip);
			hibernationTip.Hide(this);
			DisposeObject(hibernationTip);
			hibernateIfSleepFailsTip.Hide(this);
			DisposeObject(hibernateIfSleepFailsTip);
			powerButtonTip.Hide(this);
			DisposeObject(powerButtonTip);
			sleepButtonTip.Hide(this);
			DisposeObject(sleepButtonTip);
			forceQuickRuleTip.Hide(this);
			DisposeObject(forceQuickRuleTip);
			durationTypeTip.Hide(this);
			DisposeObject(durationTypeTip);
			defaultActionTip.Hide(this);
			DisposeObject(defaultActionTip);
			disableOnRequestTip.Hide(this);
			DisposeObject(disableOnRequestTip);
			disableAfterExecutionTip.Hide(this);
			DisposeObject(disableAfterExecutionTip);
			resetAfterBlockTip.Hide(this);
			DisposeObject(resetAfterBlockTip);
			resetAfterResumeTip.Hide(this);
			DisposeObject(resetAfterResumeTip);
			executeBelowTip.Hide(this);
			DisposeObject(executeBelowTip);
			networkAdapterTip.Hide(this);
			DisposeObject(networkAdapterTip);
			activeFontColorTip.Hide(this);
			DisposeObject(activeFontColorTip);
			activeCellColorTip.Hide(this);
			DisposeObject(activeCellColorTip);
			disabledFontColorTip.Hide(this);
			DisposeObject(disabledFontColorTip);
			highlightColorTip.Hide(this);
			DisposeObject(highlightColorTip);
			disabledHighlightColorTip.Hide(this);
			DisposeObject(disabledHighlightColorTip);
			activeFontStyleTip.Hide(this);
			DisposeObject(activeFontStyleTip);
			ruleFontColorTip.Hide(this);
			DisposeObject(ruleFontColorTip);
			ruleCellColorTip.Hide(this);
			DisposeObject(ruleCellColorTip);
			ruleFontStyleTip.Hide(this);
			DisposeObject(ruleFontStyleTip);
			disabledRuleFontColorTip.Hide(this);
			DisposeObject(disabledRuleFontColorTip);
			disabledRuleCellColorTip.Hide(this);
			DisposeObject(disabledRuleCellColorTip);
			disabledRuleFontStyleTip.Hide(this);
			DisposeObject(disabledRuleFontStyleTip);
			selectedRowColorTip.Hide(this);
			DisposeObject(selectedRowColorTip);
		}

		/// <summary>
		/// Disposes through IDisposable. Every caller passes a ToolTip; an object that is not
		/// disposable would throw InvalidCastException.
		/// </summary>
		private void DisposeObject(object target)
		{
			if (target != null)
			{
				((IDisposable)target).Dispose();
			}
			target = null;
		}

		/// <summary>
		/// Opens the color dialog preset to the current color and returns the pick. On Cancel the
		/// input comes back unchanged, so callers can assign the result without checking.
		/// </summary>
		private Color PickColor(Color color)
		{
			colorDialog.Color = color;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				color = colorDialog.Color;
			}
			return color;
		}

		// The button actions by their saved ids; the sleep button's box holds the first three.
		private object[] ButtonActions()
		{
			// Builds a new array on each call. An item's position is the id that gets saved, so
			// this order has to match the item lists built in InitializeComponent.
			return new object[4]
			{
				StringTable.GetString3865(),
				StringTable.SleepItem(),
				StringTable.HibernateItem(),
				StringTable.ExtraPowerItem()
			};
		}

		/// <summary>
		/// Looks up the saved id's item text in the combo instead of using the id as an index,
		/// because the combo may hold fewer items. For example, saved 2 on a machine without
		/// hibernation gives IndexOf -1 and leaves the combo unselected. saved must be 0 to 3; a
		/// larger value throws IndexOutOfRangeException.
		/// </summary>
		private void SelectButtonAction(ComboBox comboBox, object[] allItems, uint saved)
		{
			comboBox.SelectedIndex = comboBox.Items.IndexOf(allItems[saved]);
		}

		/// <summary>
		/// Maps the selected text back to its position in the full action list, so removed items do
		/// not shift the ids: with hibernation removed, picking the sleep item still yields 1. With
		/// no selection, Array.IndexOf gives -1, which the cast turns into 4294967295.
		/// </summary>
		private uint ButtonActionIndex(ComboBox comboBox, object[] allItems)
		{
			return (uint)Array.IndexOf(allItems, comboBox.SelectedItem);
		}

		/// <summary>
		/// This and the MouseEnter handlers below show their tip at the horizontal middle of the
		/// control's bottom edge for the given number of milliseconds; a box 100 pixels wide puts
		/// the tip at x = 50. The matching MouseLeave handler hides it.
		/// </summary>
		private void StartMinimized_MouseEnter(object sender, EventArgs e)
		{
			startMinimizedTip.Show(StringTable.Text3677(), startMinimizedCheckBox, startMinimizedCheckBox.Width / 2, startMinimizedCheckBox.Height, 5000);
		}

		private void StartMinimized_MouseLeave(object sender, EventArgs e)
		{
			startMinimizedTip.Hide(this);
		}

		private void ResetAfterBlock_MouseEnter(object sender, EventArgs e)
		{
			// Shows for fifteen seconds instead of five, giving the two-line text more time.
			resetAfterBlockTip.Show(StringTable.Text3702() + Environment.NewLine + StringTable.Text3703(), resetAfterBlockCheckBox, resetAfterBlockCheckBox.Width / 2, resetAfterBlockCheckBox.Height, 15000);
		}

		private void ResetAfterBlock_MouseLeave(object sender, EventArgs e)
		{
			resetAfterBlockTip.Hide(this);
		}

		private void ResetAfterResume_MouseEnter(object sender, EventArgs e)
		{
			resetAfterResumeTip.Show(StringTable.Text3704() + Environment.NewLine + StringTable.Text3701(), resetAfterResumeCheckBox, resetAfterResumeCheckBox.Width / 2, resetAfterResumeCheckBox.Height, 15000);
		}

		private void ResetAfterResume_MouseLeave(object sender, EventArgs e)
		{
			resetAfterResumeTip.Hide(this);
		}

		private void ExecuteBelow_MouseEnter(object sender, EventArgs e)
		{
			// Hooked to both the combo and its label, and shown for ten seconds because the text
			// has two lines.
			executeBelowTip.Show(StringTable.Text3705() + Environment.NewLine + StringTable.Text3706(), executeBelowComboBox, executeBelowComboBox.Width / 2, executeBelowComboBox.Height, 10000);
		}

		private void ExecuteBelow_MouseLeave(object sender, EventArgs e)
		{
			executeBelowTip.Hide(this);
		}

		private void OnResume_MouseEnter(object sender, EventArgs e)
		{
			// Shared by the on-resume combo and its label; the tip anchors to the label in both
			// cases.
			onResumeTip.Show(StringTable.Text3685(), onResumeLabel, onResumeLabel.Width / 2, onResumeLabel.Height, 5000);
		}

		private void OnResume_MouseLeave(object sender, EventArgs e)
		{
			onResumeTip.Hide(this);
		}

		private void ExecutionPath_MouseEnter(object sender, EventArgs e)
		{
			// Uses the current folder as the tip text, so a path cut off by the narrow box can be
			// read in full.
			executionPathTip.Show(executionPathTextBox.Text, executionPathTextBox, executionPathTextBox.Width / 2, executionPathTextBox.Height, 5000);
		}

		private void ExecutionPath_MouseLeave(object sender, EventArgs e)
		{
			executionPathTip.Hide(this);
		}

		private void Debug_MouseEnter(object sender, EventArgs e)
		{
			debugTip.Show(StringTable.Text3684(), debugCheckBox, debugCheckBox.Width / 2, debugCheckBox.Height, 5000);
		}

		private void Debug_MouseLeave(object sender, EventArgs e)
		{
			debugTip.Hide(this);
		}

		private void UserActivity_MouseEnter(object sender, EventArgs e)
		{
			userActivityTip.Show(StringTable.Text3686(), userActivityCheckBox, userActivityCheckBox.Width / 2, userActivityCheckBox.Height, 5000);
		}

		private void UserActivity_MouseLeave(object sender, EventArgs e)
		{
			userActivityTip.Hide(this);
		}

		private void SuppressErrors_MouseEnter(object sender, EventArgs e)
		{
			suppressErrorsTip.Show(StringTable.Text3683(), suppressErrorsCheckBox, suppressErrorsCheckBox.Width / 2, suppressErrorsCheckBox.Height, 5000);
		}

		private void SuppressErrors_MouseLeave(object sender, EventArgs e)
		{
			suppressErrorsTip.Hide(this);
		}

		private void UpdateCheck_MouseEnter(object sender, EventArgs e)
		{
			updateCheckTip.Show(StringTable.Text3681(), updateCheckBox, updateCheckBox.Width / 2, updateCheckBox.Height, 5000);
		}

		private void UpdateCheck_MouseLeave(object sender, EventArgs e)
		{
			updateCheckTip.Hide(this);
		}

		private void StartWithWindows_MouseEnter(object sender, EventArgs e)
		{
			startWithWindowsTip.Show(StringTable.Text3678(), startWithWindowsCheckBox, startWithWindowsCheckBox.Width / 2, startWithWindowsCheckBox.Height, 5000);
		}

		private void StartWithWindows_MouseLeave(object sender, EventArgs e)
		{
			startWithWindowsTip.Hide(this);
		}

		private void CompatibilityMode_MouseEnter(object sender, EventArgs e)
		{
			compatibilityModeTip.Show(StringTable.Text3679(), compatibilityModeCheckBox, compatibilityModeCheckBox.Width / 2, compatibilityModeCheckBox.Height, 5000);
		}

		private void CompatibilityMode_MouseLeave(object sender, EventArgs e)
		{
			compatibilityModeTip.Hide(this);
		}

		private void SystemTray_MouseEnter(object sender, EventArgs e)
		{
			systemTrayTip.Show(StringTable.Text3680(), systemTrayCheckBox, systemTrayCheckBox.Width / 2, systemTrayCheckBox.Height, 5000);
		}

		private void SystemTray_MouseLeave(object sender, EventArgs e)
		{
			systemTrayTip.Hide(this);
		}

		private void Balloon_MouseEnter(object sender, EventArgs e)
		{
			balloonTip.Show(StringTable.Text3682(), balloonCheckBox, balloonCheckBox.Width / 2, balloonCheckBox.Height, 5000);
		}

		private void Balloon_MouseLeave(object sender, EventArgs e)
		{
			balloonTip.Hide(this);
		}

		private void WakeTimers_MouseEnter(object sender, EventArgs e)
		{
			wakeTimersTip.Show(StringTable.Text3689(), wakeTimersCheckBox, wakeTimersCheckBox.Width / 2, wakeTimersCheckBox.Height, 5000);
		}

		private void WakeTimers_MouseLeave(object sender, EventArgs e)
		{
			wakeTimersTip.Hide(this);
		}

		private void Hibernation_MouseEnter(object sender, EventArgs e)
		{
			hibernationTip.Show(StringTable.Text3690(), hibernationCheckBox, hibernationCheckBox.Width / 2, hibernationCheckBox.Height, 5000);
		}

		private void Hibernation_MouseLeave(object sender, EventArgs e)
		{
			hibernationTip.Hide(this);
		}

		private void PowerButton_MouseEnter(object sender, EventArgs e)
		{
			powerButtonTip.Show(StringTable.Text3692(), powerButtonCheckBox, powerButtonCheckBox.Width / 2, powerButtonCheckBox.Height, 5000);
		}

		private void PowerButton_MouseLeave(object sender, EventArgs e)
		{
			powerButtonTip.Hide(this);
		}

		private void SleepButton_MouseEnter(object sender, EventArgs e)
		{
			sleepButtonTip.Show(StringTable.Text3693(), sleepButtonCheckBox, sleepButtonCheckBox.Width / 2, sleepButtonCheckBox.Height, 5000);
		}

		private void SleepButton_MouseLeave(object sender, EventArgs e)
		{
			sleepButtonTip.Hide(this);
		}

		private void ForceQuickRule_MouseEnter(object sender, EventArgs e)
		{
			forceQuickRuleTip.Show(StringTable.Text3694(), forceQuickRuleCheckBox, forceQuickRuleCheckBox.Width / 2, forceQuickRuleCheckBox.Height, 5000);
		}

		private void ForceQuickRule_MouseLeave(object sender, EventArgs e)
		{
			forceQuickRuleTip.Hide(this);
		}

		private void DurationType_MouseEnter(object sender, EventArgs e)
		{
			// Also hooked to the duration label and unit box, so every part of the duration row
			// shows the same three-line help.
			durationTypeTip.Show(StringTable.Text3695() + Environment.NewLine + StringTable.Text3722() + Environment.NewLine + StringTable.Text3697(), durationTypeComboBox, durationTypeComboBox.Width / 2, durationTypeComboBox.Height, 10000);
		}

		private void DurationType_MouseLeave(object sender, EventArgs e)
		{
			durationTypeTip.Hide(this);
		}

		private void DefaultAction_MouseEnter(object sender, EventArgs e)
		{
			defaultActionTip.Show(StringTable.Text3698(), defaultActionComboBox, defaultActionComboBox.Width / 2, defaultActionComboBox.Height, 10000);
		}

		private void DefaultAction_MouseLeave(object sender, EventArgs e)
		{
			defaultActionTip.Hide(this);
		}

		private void DisableOnRequest_MouseEnter(object sender, EventArgs e)
		{
			disableOnRequestTip.Show(StringTable.Text3699(), disableOnRequestComboBox, disableOnRequestComboBox.Width / 2, disableOnRequestComboBox.Height, 10000);
		}

		private void DisableOnRequest_MouseLeave(object sender, EventArgs e)
		{
			disableOnRequestTip.Hide(this);
		}

		private void DisableAfterExecution_MouseEnter(object sender, EventArgs e)
		{
			disableAfterExecutionTip.Show(StringTable.Text3700() + Environment.NewLine + StringTable.Text3701(), disableAfterExecutionComboBox, disableAfterExecutionComboBox.Width / 2, disableAfterExecutionComboBox.Height, 5000);
		}

		private void DisableAfterExecution_MouseLeave(object sender, EventArgs e)
		{
			disableAfterExecutionTip.Hide(this);
		}

		private void NetworkAdapter_MouseEnter(object sender, EventArgs e)
		{
			networkAdapterTip.Show(StringTable.Text3707() + Environment.NewLine + StringTable.Text3708(), networkAdapterCheckBox, networkAdapterCheckBox.Width / 2, networkAdapterCheckBox.Height, 5000);
		}

		private void NetworkAdapter_MouseLeave(object sender, EventArgs e)
		{
			networkAdapterTip.Hide(this);
		}

		private void ActiveFontColor_MouseEnter(object sender, EventArgs e)
		{
			activeFontColorTip.Show(StringTable.Text3709(), activeFontColorTextBox, activeFontColorTextBox.Width / 2, activeFontColorTextBox.Height, 5000);
		}

		private void ActiveFontColor_MouseLeave(object sender, EventArgs e)
		{
			activeFontColorTip.Hide(this);
		}

		private void ActiveCellColor_MouseEnter(object sender, EventArgs e)
		{
			activeCellColorTip.Show(StringTable.Text3710(), activeCellColorTextBox, activeCellColorTextBox.Width / 2, activeCellColorTextBox.Height, 5000);
		}

		private void ActiveCellColor_MouseLeave(object sender, EventArgs e)
		{
			activeCellColorTip.Hide(this);
		}

		private void DisabledFontColor_MouseEnter(object sender, EventArgs e)
		{
			disabledFontColorTip.Show(StringTable.Text3711(), disabledFontColorTextBox, disabledFontColorTextBox.Width / 2, disabledFontColorTextBox.Height, 5000);
		}

		private void DisabledFontColor_MouseLeave(object sender, EventArgs e)
		{
			disabledFontColorTip.Hide(this);
		}

		private void HighlightColor_MouseEnter(object sender, EventArgs e)
		{
			highlightColorTip.Show(StringTable.Text3712(), highlightColorTextBox, highlightColorTextBox.Width / 2, highlightColorTextBox.Height, 5000);
		}

		private void HighlightColor_MouseLeave(object sender, EventArgs e)
		{
			highlightColorTip.Hide(this);
		}

		private void DisabledHighlightColor_MouseEnter(object sender, EventArgs e)
		{
			disabledHighlightColorTip.Show(StringTable.Text3713(), disabledHighlightColorTextBox, disabledHighlightColorTextBox.Width / 2, disabledHighlightColorTextBox.Height, 5000);
		}

		private void DisabledHighlightColor_MouseLeave(object sender, EventArgs e)
		{
			disabledHighlightColorTip.Hide(this);
		}

		private void ActiveFontStyle_MouseEnter(object sender, EventArgs e)
		{
			activeFontStyleTip.Show(StringTable.Text3714(), activeFontStyleComboBox, activeFontStyleComboBox.Width / 2, activeFontStyleComboBox.Height, 5000);
		}

		private void ActiveFontStyle_MouseLeave(object sender, EventArgs e)
		{
			activeFontStyleTip.Hide(this);
		}

		private void RuleFontColor_MouseEnter(object sender, EventArgs e)
		{
			ruleFontColorTip.Show(StringTable.Text3715(), ruleFontColorTextBox, ruleFontColorTextBox.Width / 2, ruleFontColorTextBox.Height, 5000);
		}

		private void RuleFontColor_MouseLeave(object sender, EventArgs e)
		{
			ruleFontColorTip.Hide(this);
		}

		private void RuleCellColor_MouseEnter(object sender, EventArgs e)
		{
			ruleCellColorTip.Show(StringTable.Text3716(), ruleCellColorTextBox, ruleCellColorTextBox.Width / 2, ruleCellColorTextBox.Height, 5000);
		}

		private void RuleCellColor_MouseLeave(object sender, EventArgs e)
		{
			ruleCellColorTip.Hide(this);
		}

		private void RuleFontStyle_MouseEnter(object sender, EventArgs e)
		{
			ruleFontStyleTip.Show(StringTable.Text3717(), ruleFontStyleComboBox, ruleFontStyleComboBox.Width / 2, ruleFontStyleComboBox.Height, 5000);
		}

		private void RuleFontStyle_MouseLeave(object sender, EventArgs e)
		{
			ruleFontStyleTip.Hide(this);
		}

		private void DisabledRuleFontColor_MouseEnter(object sender, EventArgs e)
		{
			disabledRuleFontColorTip.Show(StringTable.Text3718(), disabledRuleFontColorTextBox, disabledRuleFontColorTextBox.Width / 2, disabledRuleFontColorTextBox.Height, 5000);
		}

		private void DisabledRuleFontColor_MouseLeave(object sender, EventArgs e)
		{
			disabledRuleFontColorTip.Hide(this);
		}

		private void DisabledRuleCellColor_MouseEnter(object sender, EventArgs e)
		{
			disabledRuleCellColorTip.Show(StringTable.Text3719(), disabledRuleCellColorTextBox, disabledRuleCellColorTextBox.Width / 2, disabledRuleCellColorTextBox.Height, 5000);
		}

		private void DisabledRuleCellColor_MouseLeave(object sender, EventArgs e)
		{
			disabledRuleCellColorTip.Hide(this);
		}

		private void DisabledRuleFontStyle_MouseEnter(object sender, EventArgs e)
		{
			disabledRuleFontStyleTip.Show(StringTable.Text3720(), disabledRuleFontStyleComboBox, disabledRuleFontStyleComboBox.Width / 2, disabledRuleFontStyleComboBox.Height, 5000);
		}

		private void DisabledRuleFontStyle_MouseLeave(object sender, EventArgs e)
		{
			disabledRuleFontStyleTip.Hide(this);
		}

		private void SelectedRowColor_MouseEnter(object sender, EventArgs e)
		{
			selectedRowColorTip.Show(StringTable.Text3721(), selectedRowColorTextBox, selectedRowColorTextBox.Width / 2, selectedRowColorTextBox.Height, 5000);
		}

		private void SelectedRowColor_MouseLeave(object sender, EventArgs e)
		{
			selectedRowColorTip.Hide(this);
		}

		private void LogFileCheck_MouseEnter(object sender, EventArgs e)
		{
			logFileCheckTip.Show(StringTable.Text3687(), logFileCheckBox, logFileCheckBox.Width / 2, logFileCheckBox.Height, 5000);
		}

		private void LogFileCheck_MouseLeave(object sender, EventArgs e)
		{
			logFileCheckTip.Hide(this);
		}

		private void LogFilePath_MouseEnter(object sender, EventArgs e)
		{
			// The tip text is read when the pointer enters, so a path picked after SetupToolTips
			// ran is shown.
			logFilePathTip.Show(logFileTextBox.Text, logFileTextBox, logFileTextBox.Width / 2, logFileTextBox.Height, 5000);
		}

		private void LogFilePath_MouseLeave(object sender, EventArgs e)
		{
			logFilePathTip.Hide(this);
		}

		private void RulesFileCheck_MouseEnter(object sender, EventArgs e)
		{
			rulesFileCheckTip.Show(StringTable.Text3723(), rulesFileCheckBox, rulesFileCheckBox.Width / 2, rulesFileCheckBox.Height, 5000);
		}

		private void RulesFileCheck_MouseLeave(object sender, EventArgs e)
		{
			rulesFileCheckTip.Hide(this);
		}

		private void RulesFilePath_MouseEnter(object sender, EventArgs e)
		{
			rulesFilePathTip.Show(rulesFileTextBox.Text, rulesFileTextBox, rulesFileTextBox.Width / 2, rulesFileTextBox.Height, 5000);
		}

		private void RulesFilePath_MouseLeave(object sender, EventArgs e)
		{
			rulesFilePathTip.Hide(this);
		}

		/// <summary>
		/// Shows the validation message only for non-blank text that contains a non-digit;
		/// otherwise the tip is hidden.
		/// </summary>
		private void DurationTextBox_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				if (durationTextBox.Text != StringTable.BlankText() && !IsNumeric(durationTextBox.Text))
				{
					durationTip.Show(StringTable.LoadString1841(), durationTextBox, durationTextBox.Width / 2, durationTextBox.Height, 5000);
				}
				else
				{
					durationTip.Hide(this);
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3724() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void DurationTextBox_MouseLeave(object sender, EventArgs e)
		{
			durationTip.Hide(this);
		}

		/// <summary>
		/// Main check for the duration text. Non-digit text shows the tip, marks the duration
		/// invalid and disables every Apply button. Digits, once loading is over, are stored into
		/// the confirm or grace value according to the type box, and the duration becomes valid
		/// again. Blank text is invalid but shows no tip. A digit string too large for an int, such
		/// as 99999999999, makes Convert.ToInt32 throw OverflowException; the catch logs it and
		/// durationValid keeps its previous value.
		/// </summary>
		private void DurationTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (durationTextBox.Text != StringTable.BlankText())
				{
					if (!IsNumeric(durationTextBox.Text))
					{
						durationTip.Show(StringTable.LoadString1841(), durationTextBox, durationTextBox.Width / 2, durationTextBox.Height, 5000);
						durationValid = false;
						MarkChanged(changed: false);
					}
					else
					{
						if (!isLoading)
						{
							durationTip.Hide(this);
							// Compared by displayed text, so the type box items and
							// StringTable.ConfirmItem must stay equal.
							if (durationTypeComboBox.Text == StringTable.ConfirmItem())
							{
								confirmDuration = Convert.ToInt32(durationTextBox.Text);
							}
							else
							{
								graceDuration = Convert.ToInt32(durationTextBox.Text);
							}
						}
						durationTip.Hide(this);
						durationValid = true;
						MarkChanged(changed: true, 3);
					}
				}
				else
				{
					durationValid = false;
					MarkChanged(changed: false);
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3725() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.Text3726() + durationValid + StringTable.FieldSeparator() + isLoading + StringTable.FieldSeparator() + durationTypeComboBox.Text);
			}
		}

		/// <summary>
		/// Skipped while loading, because LoadBehaviourSettings fills the list itself. Unchecking
		/// replaces the adapters with the disabled placeholder. Checking appends the adapters after
		/// the placeholder still in the list, removes the placeholder from position 0, selects the
		/// first adapter and opens the drop-down so the user can choose.
		/// </summary>
		private void NetworkAdapterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (!isLoading)
				{
					if (!networkAdapterCheckBox.Checked)
					{
						ClearNetworkAdapters();
						networkAdapterComboBox.Items.Add(StringTable.Text3671());
						networkAdapterComboBox.SelectedIndex = networkAdapterComboBox.Items.Count - 1;
						networkAdapterComboBox.Enabled = false;
					}
					else
					{
						FillNetworkAdapters();
						if (networkAdapterComboBox.Items.Count > 0)
						{
							networkAdapterComboBox.Items.RemoveAt(0);
							networkAdapterComboBox.Enabled = true;
							networkAdapterComboBox.SelectedIndex = 0;
							networkAdapterComboBox.DroppedDown = true;
						}
						else
						{
							mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3675());
							MessageBox.Show(StringTable.Text3675(), StringTable.Text3676(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					MarkChanged(changed: true, 3);
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3727() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void ResetAfterBlockCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		/// <summary>
		/// tab numbers the tabs 1 to 5: general, power, behaviour, active colors, rules colors.
		/// hasChanges is overwritten, not accumulated, so the last call decides whether closing
		/// will prompt.
		/// </summary>
		private void MarkChanged(bool changed, int tab)
		{
			try
			{
				hasChanges = changed;
				UpdateButtons(changed, tab);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3728() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.Text3729() + hasChanges + StringTable.FieldSeparator() + changed + StringTable.FieldSeparator() + tab);
			}
		}

		/// <summary>
		/// Works like the overload above but leaves the Defaults buttons alone. It is used after
		/// loading, after apply, for invalid duration text and after a tab's defaults are restored.
		/// </summary>
		private void MarkChanged(bool changed)
		{
			try
			{
				hasChanges = changed;
				SetApplyButtonsEnabled(changed);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3730() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.Text3731() + hasChanges + StringTable.FieldSeparator() + changed);
			}
		}

		/// <summary>
		/// Every Close button goes through Close, so the unsaved-changes prompt in FormClosing
		/// applies.
		/// </summary>
		private void PowerCloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void GeneralCloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void BehaviourCloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ActiveColorsCloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void RulesColorsCloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The action combo can be used only while its box is checked. A disabled combo keeps its
		/// selection, and ApplySettings still saves it.
		/// </summary>
		private void PowerButtonCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (powerButtonCheckBox.Checked)
				{
					powerButtonComboBox.Enabled = true;
				}
				else
				{
					powerButtonComboBox.Enabled = false;
				}
				MarkChanged(changed: true, 2);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3733() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void SleepButtonCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (sleepButtonCheckBox.Checked)
				{
					sleepButtonComboBox.Enabled = true;
				}
				else
				{
					sleepButtonComboBox.Enabled = false;
				}
				MarkChanged(changed: true, 2);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.Text3732() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Checking the box after loading opens a file dialog that starts at the current log
		/// location, split at its last separator. For example, folder\app.log gives folder as the
		/// initial directory and app.log as the file name; with no separator, or one at position 0,
		/// the dialog keeps its previous values. CheckFileExists is off, so a new file name can be
		/// typed.
		/// </summary>
		private void LogFileCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (logFileCheckBox.Checked)
				{
					logFileTextBox.ReadOnly = false;
					if (!isLoading)
					{
						openFileDialog.Multiselect = false;
						// MainForm.logFilePath is static, unlike the profilePath instance field
						// that the rules file handler uses.
						int num = MainForm.logFilePath.LastIndexOf(StringTable.PathSeparator());
						string text = StringTable.BlankText();
						if (num > 0)
						{
							text = MainForm.logFilePath.Substring(0, num);
							openFileDialog.InitialDirectory = text;
							if (MainForm.logFilePath.Length > num)
							{
								openFileDialog.FileName = MainForm.logFilePath.Substring(num + 1, MainForm.logFilePath.Length - num - 1);
							}
						}
						if (openFileDialog.ShowDialog() == DialogResult.OK)
						{
							logFileTextBox.Text = openFileDialog.FileName;
							logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
						}
						else
						{
							// Cancel reverts the choice. Unchecking re-enters this handler through
							// the else branch, which puts mainForm.legacyLogPath in the box; the
							// next lines then restore settings.LogFile, and any text change marks
							// the general tab as changed.
							logFileCheckBox.Checked = false;
							logFileTextBox.ReadOnly = true;
							logFileTextBox.Text = settings.LogFile;
							logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
						}
					}
				}
				else
				{
					// Unchecked means the program's own log location, shown read-only.
					logFileTextBox.ReadOnly = true;
					logFileTextBox.Text = mainForm.legacyLogPath;
					logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3734() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.GetString3735() + isLoading);
			}
		}

		/// <summary>
		/// Same flow as the log file box, but it starts from mainForm.profilePath and falls back to
		/// mainForm.defaultRulesPath when unchecked. It marks the general tab changed even during
		/// loading; LoadAllSettings clears that at the end.
		/// </summary>
		private void RulesFileCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (rulesFileCheckBox.Checked)
				{
					rulesFileTextBox.ReadOnly = false;
					if (!isLoading)
					{
						openFileDialog.Multiselect = false;
						int num = mainForm.profilePath.LastIndexOf(StringTable.PathSeparator());
						string text = StringTable.BlankText();
						if (num > 0)
						{
							text = mainForm.profilePath.Substring(0, num);
							openFileDialog.InitialDirectory = text;
							if (mainForm.profilePath.Length > num)
							{
								openFileDialog.FileName = mainForm.profilePath.Substring(num + 1, mainForm.profilePath.Length - num - 1);
							}
						}
						if (openFileDialog.ShowDialog() == DialogResult.OK)
						{
							rulesFileTextBox.Text = openFileDialog.FileName;
							rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
						}
						else
						{
							rulesFileCheckBox.Checked = false;
							rulesFileTextBox.ReadOnly = true;
							rulesFileTextBox.Text = settings.RulesFile;
							rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
						}
					}
				}
				else
				{
					rulesFileTextBox.ReadOnly = true;
					rulesFileTextBox.Text = mainForm.defaultRulesPath;
					rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
				}
				MarkChanged(changed: true, 1);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3736() + ex.Message + StringTable.ErrorSuffix());
				mainForm.Logger.Write(ActivityLog.Debug, StringTable.GetString3737() + isLoading);
			}
		}

		/// <summary>
		/// Copies each visited tab back into settings, then saves and restarts the main form. A
		/// failed file move throws into the catch, which calls mainForm.CreateSettings and reports
		/// the error. In that case Save is never reached and the form stays open, but values copied
		/// before the failure remain in the settings object.
		/// </summary>
		private void ApplySettings()
		{
			try
			{
				mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3738());
				if (visitedTabs[0])
				{
					settings.StartWithWindows = startWithWindowsCheckBox.Checked;
					settings.StartMinimized = startMinimizedCheckBox.Checked;
					settings.SentApplicationToSystemTray = systemTrayCheckBox.Checked;
					settings.UpdateCheckOnStartUp = updateCheckBox.Checked;
					settings.Ballon = balloonCheckBox.Checked;
					settings.UserLogSelect = logFileCheckBox.Checked;
					settings.LogFile = logFileTextBox.Text;
					settings.UserRulesSelect = rulesFileCheckBox.Checked;
					settings.RulesFile = rulesFileTextBox.Text;
					// The moves run after the new paths are stored in settings and before the
					// other general values are copied.
					if (!MoveLogFile())
					{
						mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3739());
						throw new Exception(StringTable.GetString3739());
					}
					if (!MoveRulesFile())
					{
						mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3740());
						throw new Exception(StringTable.GetString3740());
					}
					settings.SuppressErrorMessages = suppressErrorsCheckBox.Checked;
					settings.Debug = debugCheckBox.Checked;
					settings.PowerCombatibilityMode = compatibilityModeCheckBox.Checked;
					settings.UserActivityGlobal = userActivityCheckBox.Checked;
				}
				if (visitedTabs[1])
				{
					settings.WakeTimesEnable = wakeTimersCheckBox.Checked;
					settings.EnableHibernation = hibernationCheckBox.Checked;
					// Stored as -1 when the box agrees with mainForm.CanHibernate(), so the
					// setting keeps following the system; otherwise stored as an explicit 1 or 0.
					// For example, with CanHibernate true, checked gives -1 and unchecked gives 0.
					if (hibernateIfSleepFailsCheckBox.Enabled)
					{
						settings.HibernateIfSleepFails = (hibernateIfSleepFailsCheckBox.Checked == mainForm.CanHibernate()) ? (-1) : (hibernateIfSleepFailsCheckBox.Checked ? 1 : 0);
					}
					settings.PowerButtonEnable = powerButtonCheckBox.Checked;
					// Saved as positions in the full action list, whatever items the combos
					// currently hold.
					settings.PowerButtonSelect = ButtonActionIndex(powerButtonComboBox, ButtonActions());
					settings.SleepButtonEnable = sleepButtonCheckBox.Checked;
					settings.SleepButtonSelect = ButtonActionIndex(sleepButtonComboBox, ButtonActions());
					settings.ForceExecutionQuickRule = forceQuickRuleCheckBox.Checked;
					settings.OnResumeSelect = onResumeComboBox.SelectedIndex;
					// The custom folder is saved only when the last on-resume item is chosen.
					if (settings.OnResumeSelect == onResumeComboBox.Items.Count - 1)
					{
						settings.DefaultExecutionPath = executionPathTextBox.Text;
					}
				}
				if (visitedTabs[2])
				{
					// Both durations are compared in seconds, and confirm may not exceed grace.
					// For example, a confirm of 2 minutes gives 120 and a grace of 90 seconds
					// gives 90, so a warning appears and the method returns. Nothing is saved and
					// the dialog stays open, although the tabs handled above have already been
					// copied into settings.
					if (ToSeconds(confirmDuration, confirmUnitIndex) > ToSeconds(graceDuration, graceUnitIndex))
					{
						mainForm.Logger.Write(ActivityLog.Warning, StringTable.GetString3741());
						MessageBox.Show(StringTable.GetString3741(), StringTable.GetString3742(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					else
					{
						// A unit index of -1 makes ToSeconds return 0 for that duration.
						settings.ConfimDuration = ToSeconds(confirmDuration, confirmUnitIndex);
						settings.GraceDuration = ToSeconds(graceDuration, graceUnitIndex);
						settings.ResetAfterResume = resetAfterResumeCheckBox.Checked;
						if (defaultActionComboBox.SelectedIndex == 0)
						{
							settings.DefaultExecutionAction = true;
						}
						else
						{
							settings.DefaultExecutionAction = false;
						}
						if (disableOnRequestComboBox.SelectedIndex == 0)
						{
							settings.DisableRuleOnUserRequest = true;
						}
						else
						{
							settings.DisableRuleOnUserRequest = false;
						}
						if (disableAfterExecutionComboBox.SelectedIndex == 0)
						{
							settings.DisableAfterExecution = true;
						}
						else
						{
							settings.DisableAfterExecution = false;
						}
						settings.ResetAfterBlock = resetAfterBlockCheckBox.Checked;
						if (executeBelowComboBox.SelectedIndex == 0)
						{
							settings.ExecuteActionBelow = true;
						}
						else
						{
							settings.ExecuteActionBelow = false;
						}
						settings.SelectNetworkAdapter = networkAdapterCheckBox.Checked;
						if (networkAdapterCheckBox.Checked)
						{
							settings.NetworkAdapterSelected = networkAdapterComboBox.SelectedItem.ToString();
						}
					}
				}
				if (visitedTabs[3])
				{
					settings.TableFontCellColor = activeFontColorTextBox.ForeColor;
					settings.TableCellColor = activeCellColorTextBox.BackColor;
					settings.HighLightColor = highlightColorTextBox.BackColor;
					settings.DisableHightLightColor = disabledHighlightColorTextBox.BackColor;
					settings.DisableFontColor = disabledFontColorTextBox.ForeColor;
					settings.ActivatedFontStyle = activeFontStyleComboBox.SelectedIndex;
				}
				if (visitedTabs[4])
				{
					settings.RulesTableFontColor = ruleFontColorTextBox.ForeColor;
					settings.RulesTableCellColor = ruleCellColorTextBox.BackColor;
					settings.RuleFontStyle = ruleFontStyleComboBox.SelectedIndex;
					settings.DisabledRulesTableFontColor = disabledRuleFontColorTextBox.ForeColor;
					settings.DisabledRulesTableCellColor = disabledRuleCellColorTextBox.BackColor;
					settings.DisabledRuleFontStyle = disabledRuleFontStyleComboBox.SelectedIndex;
					settings.RulesTableSelectedColor = selectedRowColorTextBox.BackColor;
				}
				// The Defaults flags are saved whether or not their tabs were visited.
				settings.DefaultTab1 = defaultsEnabled[0];
				settings.DefaultTab2 = defaultsEnabled[1];
				settings.DefaultTab3 = defaultsEnabled[2];
				settings.DefaultTab4 = defaultsEnabled[3];
				settings.DefaultTab5 = defaultsEnabled[4];
				settings.Save();
				MainForm.ApplyStartWithWindows(settings.StartWithWindows);
				// Must run before the Close at the end, so FormClosing sees no changes and does
				// not offer to discard them.
				MarkChanged(changed: false);
				mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3743());
				MessageBox.Show(StringTable.GetString3744(), StringTable.GetString3745(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3746());
				// The main form reloads from storage, gets a new logger at MainForm.logFilePath
				// (which may have just moved), and restarts monitoring before this form closes.
				mainForm.LoadSettings();
				mainForm.Logger = new ActivityLog(MainForm.logFilePath);
				mainForm.StartMonitoring();
				mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3747());
				Close();
			}
			catch (Exception ex)
			{
				mainForm.CreateSettings();
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3748() + ex.Message + StringTable.ErrorSuffix());
				MessageBox.Show(StringTable.GetString3748() + ex.Message + StringTable.ErrorSuffix(), StringTable.GetString3749(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Returns true when there is nothing to move: the path is the same, or no file exists at
		/// the old one. If the target is free, the file is moved while ActivityLog.SyncRoot is
		/// held, so other code locking that object waits. If the target exists, a Yes/No prompt
		/// that defaults to No decides: Yes replaces the target, while No warns and returns false,
		/// which makes ApplySettings stop.
		/// </summary>
		private bool MoveRulesFile()
		{
			mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3750());
			if (rulesFilePath != rulesFileTextBox.Text)
			{
				if (System.IO.File.Exists(rulesFilePath))
				{
					if (!System.IO.File.Exists(rulesFileTextBox.Text))
					{
						Monitor.Enter(ActivityLog.SyncRoot);
						try
						{
							System.IO.File.Move(rulesFilePath, rulesFileTextBox.Text);
							System.IO.File.Delete(rulesFilePath);
						}
						finally
						{
							Monitor.Exit(ActivityLog.SyncRoot);
						}
						// Updated so that a later apply in the same session compares against the
						// new location.
						rulesFilePath = rulesFileTextBox.Text;
						return true;
					}
					// Yes deletes the existing target first, because File.Move does not overwrite
					// an existing file.
					if (MessageBox.Show(StringTable.GetString3751(), StringTable.GetString3752(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Warning, StringTable.GetString3753());
						System.IO.File.Delete(rulesFileTextBox.Text);
						System.IO.File.Move(rulesFilePath, rulesFileTextBox.Text);
						System.IO.File.Delete(rulesFilePath);
						rulesFilePath = rulesFileTextBox.Text;
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3754());
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3755());
						return true;
					}
					mainForm.Logger.Write(ActivityLog.Warning, StringTable.GetString3756());
					MessageBox.Show(StringTable.GetString3757(), StringTable.GetString3758(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				// The old file is missing, so the new path is accepted without a move, and
				// rulesFilePath keeps its old value.
				mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3755());
				return true;
			}
			mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3755());
			return true;
		}

		/// <summary>
		/// Makes the same decisions as MoveRulesFile, applied to the log file and logFilePath.
		/// </summary>
		private bool MoveLogFile()
		{
			mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3759());
			if (logFilePath != logFileTextBox.Text)
			{
				if (System.IO.File.Exists(logFilePath))
				{
					if (!System.IO.File.Exists(logFileTextBox.Text))
					{
						Monitor.Enter(ActivityLog.SyncRoot);
						try
						{
							System.IO.File.Move(logFilePath, logFileTextBox.Text);
							System.IO.File.Delete(logFilePath);
						}
						finally
						{
							Monitor.Exit(ActivityLog.SyncRoot);
						}
						logFilePath = logFileTextBox.Text;
						return true;
					}
					// As with the rules file, Yes deletes the file already at the new path before
					// moving.
					if (MessageBox.Show(StringTable.GetString3751(), StringTable.GetString3760(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Warning, StringTable.GetString3761());
						System.IO.File.Delete(logFileTextBox.Text);
						System.IO.File.Move(logFilePath, logFileTextBox.Text);
						System.IO.File.Delete(logFilePath);
						logFilePath = logFileTextBox.Text;
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3762());
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3763());
						return true;
					}
					mainForm.Logger.Write(ActivityLog.Warning, StringTable.GetString3764());
					MessageBox.Show(StringTable.GetString3765(), StringTable.GetString3766(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3763());
				return true;
			}
			mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3763());
			return true;
		}

		/// <summary>
		/// Every Apply button runs the same full apply, covering all visited tabs.
		/// </summary>
		private void GeneralApplyButton_Click(object sender, EventArgs e)
		{
			ApplySettings();
		}

		private void PowerApplyButton_Click(object sender, EventArgs e)
		{
			ApplySettings();
		}

		private void BehaviourApplyButton_Click(object sender, EventArgs e)
		{
			ApplySettings();
		}

		private void ActiveColorsApplyButton_Click(object sender, EventArgs e)
		{
			ApplySettings();
		}

		private void RulesColorsApplyButton_Click(object sender, EventArgs e)
		{
			ApplySettings();
		}

		/// <summary>
		/// tab is 1-based. The switch enables the matching button, and the flag goes to index tab -
		/// 1. A tab outside 1 to 5 changes no button, and 0, or 6 and above, throws
		/// IndexOutOfRangeException on the array.
		/// </summary>
		private void SetDefaultsButtonEnabled(bool enabled, int tab)
		{
			switch (tab)
			{
			case 1:
				generalDefaultsButton.Enabled = enabled;
				break;
			case 2:
				powerDefaultsButton.Enabled = enabled;
				break;
			case 3:
				behaviourDefaultsButton.Enabled = enabled;
				break;
			case 4:
				activeColorsDefaultsButton.Enabled = enabled;
				break;
			case 5:
				rulesColorsDefaultsButton.Enabled = enabled;
				break;
			}
			defaultsEnabled[tab - 1] = enabled;
		}

		/// <summary>
		/// Resets only the selected tab, after a Yes/No prompt that defaults to No. Defaults come
		/// from settings.Properties[name].DefaultValue, the declared default of each settings
		/// property, converted to the control's type. Setting the controls fires handlers that call
		/// MarkChanged with a tab number and enable this tab's Defaults button again, so the flag
		/// and button are cleared afterwards.
		/// </summary>
		private void RestoreTabDefaults()
		{
			try
			{
				if (tabControl.SelectedTab == generalTab)
				{
					if (MessageBox.Show(StringTable.GetString3770(), StringTable.GetString3771(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3772());
						startWithWindowsCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3773()].DefaultValue);
						startMinimizedCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3774()].DefaultValue);
						systemTrayCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3775()].DefaultValue);
						updateCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3776()].DefaultValue);
						balloonCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3777()].DefaultValue);
						// When this box changes to unchecked, its handler resets the path text;
						// the next line sets the path explicitly in any case.
						logFileCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3778()].DefaultValue);
						logFileTextBox.Text = mainForm.legacyLogPath;
						logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
						rulesFileCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3779()].DefaultValue);
						rulesFileTextBox.Text = mainForm.defaultRulesPath;
						rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
						suppressErrorsCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3780()].DefaultValue);
						debugCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3781()].DefaultValue);
						compatibilityModeCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3782()].DefaultValue);
						userActivityCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3783()].DefaultValue);
						MarkChanged(changed: true);
						defaultsEnabled[0] = false;
						generalDefaultsButton.Enabled = false;
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3784());
					}
				}
				else if (tabControl.SelectedTab == powerTab)
				{
					if (MessageBox.Show(StringTable.GetString3785(), StringTable.GetString3771(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3786());
						wakeTimersCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3787()].DefaultValue);
						hibernationCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3788()].DefaultValue);
						// The default follows the system: checked only when the box is enabled and
						// the main form can hibernate, matching the -1 setting.
						hibernateIfSleepFailsCheckBox.Checked = hibernateIfSleepFailsCheckBox.Enabled && mainForm.CanHibernate();
						powerButtonCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3789()].DefaultValue);
						SelectButtonAction(powerButtonComboBox, ButtonActions(), Convert.ToUInt32(settings.Properties[StringTable.GetString3790()].DefaultValue));
						sleepButtonCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3791()].DefaultValue);
						SelectButtonAction(sleepButtonComboBox, ButtonActions(), Convert.ToUInt32(settings.Properties[StringTable.GetString3792()].DefaultValue));
						forceQuickRuleCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3793()].DefaultValue);
						// If this selects the last item, OnResumeComboBox_SelectedIndexChanged
						// runs outside loading and opens the folder browser.
						onResumeComboBox.SelectedIndex = Convert.ToInt32(settings.Properties[StringTable.GetString3794()].DefaultValue);
						executionPathTextBox.Text = mainForm.defaultExecutionPath;
						MarkChanged(changed: true);
						defaultsEnabled[1] = false;
						powerDefaultsButton.Enabled = false;
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3795());
					}
				}
				else if (tabControl.SelectedTab == behaviourTab)
				{
					if (MessageBox.Show(StringTable.GetString3796(), StringTable.GetString3771(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3797());
						// Selecting confirm first makes the text and unit boxes edit the confirm
						// duration, whose new value is written just after.
						durationTypeComboBox.SelectedIndex = 0;
						confirmDuration = Convert.ToInt32(settings.Properties[StringTable.GetString3798()].DefaultValue);
						confirmUnitIndex = ToLargestUnit(ref confirmDuration);
						durationTextBox.Text = Convert.ToString(confirmDuration);
						durationUnitComboBox.SelectedIndex = confirmUnitIndex;
						// The grace default is converted now but shown only when the user switches
						// the type box to grace.
						graceDuration = Convert.ToInt32(settings.Properties[StringTable.GetString3799()].DefaultValue);
						graceUnitIndex = ToLargestUnit(ref graceDuration);
						if (Convert.ToBoolean(settings.Properties[StringTable.GetString3800()].DefaultValue))
						{
							defaultActionComboBox.SelectedIndex = 0;
						}
						else
						{
							defaultActionComboBox.SelectedIndex = 1;
						}
						if (Convert.ToBoolean(settings.Properties[StringTable.GetString3801()].DefaultValue))
						{
							disableOnRequestComboBox.SelectedIndex = 0;
						}
						else
						{
							disableOnRequestComboBox.SelectedIndex = 1;
						}
						if (Convert.ToBoolean(settings.Properties[StringTable.LoadString2066()].DefaultValue))
						{
							disableAfterExecutionComboBox.SelectedIndex = 0;
						}
						else
						{
							disableAfterExecutionComboBox.SelectedIndex = 1;
						}
						if (Convert.ToBoolean(settings.Properties[StringTable.GetString3802()].DefaultValue))
						{
							executeBelowComboBox.SelectedIndex = 0;
						}
						else
						{
							executeBelowComboBox.SelectedIndex = 1;
						}
						resetAfterBlockCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3803()].DefaultValue);
						resetAfterResumeCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3804()].DefaultValue);
						// Changing this box runs its handler, which refills or clears the adapter
						// list.
						networkAdapterCheckBox.Checked = Convert.ToBoolean(settings.Properties[StringTable.GetString3805()].DefaultValue);
						// Unlike the other defaults, this value goes straight into settings
						// instead of waiting for Apply.
						settings.NetworkAdapterSelected = Convert.ToString(settings.Properties[StringTable.GetString3806()].DefaultValue);
						MarkChanged(changed: true);
						defaultsEnabled[2] = false;
						behaviourDefaultsButton.Enabled = false;
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3807());
					}
				}
				else if (tabControl.SelectedTab == activeColorsTab)
				{
					if (MessageBox.Show(StringTable.GetString3808(), StringTable.GetString3771(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3809());
						// Some defaults are read with Color.FromName and others with ParseColor.
						// The font color is copied to the other previews that draw text in it, and
						// the cell color to those that use it as background.
						activeFontColorTextBox.ForeColor = Color.FromName(Convert.ToString(settings.Properties[StringTable.GetString3810()].DefaultValue));
						activeCellColorTextBox.ForeColor = activeFontColorTextBox.ForeColor;
						highlightColorTextBox.ForeColor = activeFontColorTextBox.ForeColor;
						disabledHighlightColorTextBox.ForeColor = activeFontColorTextBox.ForeColor;
						activeCellColorTextBox.BackColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3811()].DefaultValue));
						activeFontColorTextBox.BackColor = activeCellColorTextBox.BackColor;
						disabledFontColorTextBox.BackColor = activeCellColorTextBox.BackColor;
						highlightColorTextBox.BackColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3812()].DefaultValue));
						disabledHighlightColorTextBox.BackColor = Color.FromName(Convert.ToString(settings.Properties[StringTable.GetString3813()].DefaultValue));
						disabledFontColorTextBox.ForeColor = Color.FromName(Convert.ToString(settings.Properties[StringTable.GetString3814()].DefaultValue));
						activeFontStyleComboBox.SelectedIndex = Convert.ToInt32(settings.Properties[StringTable.GetString3815()].DefaultValue);
						MarkChanged(changed: true);
						defaultsEnabled[3] = false;
						activeColorsDefaultsButton.Enabled = false;
						// Clears any text selection in the preview box.
						highlightColorTextBox.SelectionLength = 0;
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3816());
					}
				}
				else if (tabControl.SelectedTab == rulesColorsTab && MessageBox.Show(StringTable.GetString3817(), StringTable.GetString3771(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3818());
					ruleFontColorTextBox.ForeColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3819()].DefaultValue));
					ruleCellColorTextBox.ForeColor = ruleFontColorTextBox.ForeColor;
					ruleCellColorTextBox.BackColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3820()].DefaultValue));
					ruleFontColorTextBox.BackColor = ruleCellColorTextBox.BackColor;
					ruleFontStyleComboBox.SelectedIndex = Convert.ToInt32(settings.Properties[StringTable.GetString3821()].DefaultValue);
					disabledRuleFontColorTextBox.ForeColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3822()].DefaultValue));
					disabledRuleCellColorTextBox.ForeColor = disabledRuleFontColorTextBox.ForeColor;
					disabledRuleCellColorTextBox.BackColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3823()].DefaultValue));
					disabledRuleFontColorTextBox.BackColor = disabledRuleCellColorTextBox.BackColor;
					disabledRuleFontStyleComboBox.SelectedIndex = Convert.ToInt32(settings.Properties[StringTable.GetString3824()].DefaultValue);
					selectedRowColorTextBox.BackColor = ParseColor(Convert.ToString(settings.Properties[StringTable.GetString3825()].DefaultValue));
					MarkChanged(changed: true);
					defaultsEnabled[4] = false;
					rulesColorsDefaultsButton.Enabled = false;
					ruleFontColorTextBox.SelectionLength = 0;
					mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3826());
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3827() + ex.Message + StringTable.ErrorSuffix());
				if (tabControl != null)
				{
					mainForm.Logger.Write(ActivityLog.Debug, StringTable.GetString3828() + tabControl.SelectedTab?.ToString());
				}
				MessageBox.Show(StringTable.GetString3827() + ex.Message + StringTable.ErrorSuffix(), StringTable.GetString3829(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Values containing StringTable.ColorValueMarker go to ColorParser.Parse; anything else is
		/// treated as a color name.
		/// </summary>
		private Color ParseColor(string value)
		{
			if (value.Contains(StringTable.ColorValueMarker()))
			{
				return ColorParser.Parse(value);
			}
			return Color.FromName(value);
		}

		/// <summary>
		/// Each Defaults button sits on its own tab, and RestoreTabDefaults acts on the selected
		/// tab, so the button resets its own tab.
		/// </summary>
		private void GeneralDefaultsButton_Click(object sender, EventArgs e)
		{
			RestoreTabDefaults();
		}

		private void RulesColorsDefaultsButton_Click(object sender, EventArgs e)
		{
			RestoreTabDefaults();
		}

		private void ActiveColorsDefaultsButton_Click(object sender, EventArgs e)
		{
			RestoreTabDefaults();
		}

		private void BehaviourDefaultsButton_Click(object sender, EventArgs e)
		{
			RestoreTabDefaults();
		}

		private void PowerDefaultsButton_Click(object sender, EventArgs e)
		{
			RestoreTabDefaults();
		}

		/// <summary>
		/// The simple handlers below only record a change against their tab number: 1 general, 2
		/// power, 3 behaviour, 4 active colors, 5 rules colors.
		/// </summary>
		private void StartMinimizedCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void LogFileTextBox_TextChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void RulesFileTextBox_TextChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		/// <summary>
		/// A double-click browses only when a custom log is checked and loading is over; otherwise
		/// the box goes back to the program's own log path. Either way the general tab is marked
		/// changed, even if the dialog was cancelled.
		/// </summary>
		private void LogFileTextBox_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (logFileCheckBox.Checked)
				{
					if (!isLoading && openFileDialog.ShowDialog() == DialogResult.OK)
					{
						logFileTextBox.Text = openFileDialog.FileName;
						logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
					}
				}
				else
				{
					logFileTextBox.ReadOnly = true;
					logFileTextBox.Text = mainForm.legacyLogPath;
					logFilePathTip.SetToolTip(logFileTextBox, logFileTextBox.Text);
				}
				MarkChanged(changed: true, 1);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3830() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Same as the log box, but for the rules file, with mainForm.defaultRulesPath as the
		/// fallback.
		/// </summary>
		private void RulesFileTextBox_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (rulesFileCheckBox.Checked)
				{
					if (!isLoading && openFileDialog.ShowDialog() == DialogResult.OK)
					{
						rulesFileTextBox.Text = openFileDialog.FileName;
						rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
					}
				}
				else
				{
					rulesFileTextBox.Text = mainForm.defaultRulesPath;
					rulesFilePathTip.SetToolTip(rulesFileTextBox, rulesFileTextBox.Text);
				}
				MarkChanged(changed: true, 1);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3831() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void SystemTrayCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void UpdateCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void BalloonCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void SuppressErrorsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void DebugCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void WakeTimersCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		private void HibernationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		private void HibernateIfSleepFailsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		private void HibernateIfSleepFails_MouseEnter(object sender, EventArgs e)
		{
			// Shown for fifteen seconds.
			hibernateIfSleepFailsTip.Show(StringTable.Text3691(), hibernateIfSleepFailsCheckBox, hibernateIfSleepFailsCheckBox.Width / 2, hibernateIfSleepFailsCheckBox.Height, 15000);
		}

		private void HibernateIfSleepFails_MouseLeave(object sender, EventArgs e)
		{
			hibernateIfSleepFailsTip.Hide(this);
		}

		private void PowerButtonComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		private void SleepButtonComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		private void DisableOnRequestComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		private void DefaultActionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		/// <summary>
		/// Switches which duration the text and unit boxes edit. The text is written before the
		/// unit. Both writes fire handlers that, after loading, store the shown value and unit into
		/// the newly selected duration, which leaves them as they were.
		/// </summary>
		private void DurationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (durationTypeComboBox.Text == StringTable.ConfirmItem())
				{
					durationTextBox.Text = confirmDuration.ToString();
					durationUnitComboBox.SelectedIndex = confirmUnitIndex;
				}
				else
				{
					durationTextBox.Text = graceDuration.ToString();
					durationUnitComboBox.SelectedIndex = graceUnitIndex;
				}
				MarkChanged(changed: true, 3);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3832() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void NetworkAdapterComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		/// <summary>
		/// After loading, the new unit is stored for the duration being shown, but the number is
		/// not rescaled. For example, a confirm of 5 in minutes is 300 seconds; switching the unit
		/// to hours makes it 5 hours, or 18000 seconds.
		/// </summary>
		private void DurationUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (!isLoading)
				{
					if (durationTypeComboBox.Text == StringTable.ConfirmItem())
					{
						confirmUnitIndex = durationUnitComboBox.SelectedIndex;
					}
					else
					{
						graceUnitIndex = durationUnitComboBox.SelectedIndex;
					}
				}
				MarkChanged(changed: true, 3);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3833() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void StartWithWindowsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void ExecutionPathTextBox_TextChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		/// <summary>
		/// Browses for a folder once loading is over, and marks the power tab changed even when the
		/// dialog is cancelled.
		/// </summary>
		private void ExecutionPathTextBox_DoubleClick(object sender, EventArgs e)
		{
			if (!isLoading)
			{
				BrowseExecutionPath();
			}
			MarkChanged(changed: true, 2);
		}

		private void DisableAfterExecutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		/// <summary>
		/// Indexes 0 to 3 map to Regular, Bold, Italic, and Bold with Italic, applied to the
		/// active-table previews. ApplySettings saves the index, not the style.
		/// </summary>
		private void ActiveFontStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (activeFontStyleComboBox.SelectedIndex)
				{
				case 0:
					SetActiveFontStyle(FontStyle.Regular);
					break;
				case 1:
					SetActiveFontStyle(FontStyle.Bold);
					break;
				case 2:
					SetActiveFontStyle(FontStyle.Italic);
					break;
				case 3:
					SetActiveFontStyle(FontStyle.Bold | FontStyle.Italic);
					break;
				}
				MarkChanged(changed: true, 4);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3834() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// The color buttons mark their tab changed even when the dialog is cancelled and the color
		/// stays the same.
		/// </summary>
		private void HighlightColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				highlightColorTextBox.BackColor = PickColor(highlightColorTextBox.BackColor);
				MarkChanged(changed: true, 4);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3835() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void DisabledHighlightColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				disabledHighlightColorTextBox.BackColor = PickColor(disabledHighlightColorTextBox.BackColor);
				MarkChanged(changed: true, 4);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3836() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// The font color is also copied to the cell and highlight previews, which draw their text
		/// in it; the disabled font preview keeps its own fore color.
		/// </summary>
		private void ActiveFontColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				activeFontColorTextBox.ForeColor = PickColor(activeFontColorTextBox.ForeColor);
				activeCellColorTextBox.ForeColor = activeFontColorTextBox.ForeColor;
				highlightColorTextBox.ForeColor = activeFontColorTextBox.ForeColor;
				disabledHighlightColorTextBox.ForeColor = activeFontColorTextBox.ForeColor;
				MarkChanged(changed: true, 4);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3837() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// The cell color also becomes the background of the font preview and the disabled font
		/// preview.
		/// </summary>
		private void ActiveCellColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				activeCellColorTextBox.BackColor = PickColor(activeCellColorTextBox.BackColor);
				activeFontColorTextBox.BackColor = activeCellColorTextBox.BackColor;
				disabledFontColorTextBox.BackColor = activeCellColorTextBox.BackColor;
				MarkChanged(changed: true, 4);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3838() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void DisabledFontColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				disabledFontColorTextBox.ForeColor = PickColor(disabledFontColorTextBox.ForeColor);
				MarkChanged(changed: true, 4);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3839() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Keeps the cell preview's text in the chosen font color.
		/// </summary>
		private void RuleFontColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				ruleFontColorTextBox.ForeColor = PickColor(ruleFontColorTextBox.ForeColor);
				ruleCellColorTextBox.ForeColor = ruleFontColorTextBox.ForeColor;
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3840() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void RuleFontStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (ruleFontStyleComboBox.SelectedIndex)
				{
				case 0:
					SetRuleFontStyle(FontStyle.Regular);
					break;
				case 1:
					SetRuleFontStyle(FontStyle.Bold);
					break;
				case 2:
					SetRuleFontStyle(FontStyle.Italic);
					break;
				case 3:
					SetRuleFontStyle(FontStyle.Bold | FontStyle.Italic);
					break;
				}
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3841() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void DisabledRuleFontStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (disabledRuleFontStyleComboBox.SelectedIndex)
				{
				case 0:
					SetDisabledRuleFontStyle(FontStyle.Regular);
					break;
				case 1:
					SetDisabledRuleFontStyle(FontStyle.Bold);
					break;
				case 2:
					SetDisabledRuleFontStyle(FontStyle.Italic);
					break;
				case 3:
					SetDisabledRuleFontStyle(FontStyle.Bold | FontStyle.Italic);
					break;
				}
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3842() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Keeps the font preview's background in the chosen cell color.
		/// </summary>
		private void RuleCellColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				ruleCellColorTextBox.BackColor = PickColor(ruleCellColorTextBox.BackColor);
				ruleFontColorTextBox.BackColor = ruleCellColorTextBox.BackColor;
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3843() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void DisabledRuleFontColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				disabledRuleFontColorTextBox.ForeColor = PickColor(disabledRuleFontColorTextBox.ForeColor);
				disabledRuleCellColorTextBox.ForeColor = disabledRuleFontColorTextBox.ForeColor;
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3844() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void DisabledRuleCellColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				disabledRuleCellColorTextBox.BackColor = PickColor(disabledRuleCellColorTextBox.BackColor);
				disabledRuleFontColorTextBox.BackColor = disabledRuleCellColorTextBox.BackColor;
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3845() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		private void SelectedRowColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				selectedRowColorTextBox.BackColor = PickColor(selectedRowColorTextBox.BackColor);
				MarkChanged(changed: true, 5);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3846() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Items 0 and 1 hide the folder box. Item 2, the last, shows it and, once loading is over,
		/// fills a blank box with the saved default folder and opens the folder browser.
		/// </summary>
		private void OnResumeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (onResumeComboBox.SelectedIndex)
				{
				case 0:
					executionPathTextBox.Visible = false;
					break;
				case 1:
					executionPathTextBox.Visible = false;
					break;
				case 2:
					executionPathTextBox.Visible = true;
					if (!isLoading)
					{
						if (executionPathTextBox.Text == StringTable.BlankText())
						{
							executionPathTextBox.Text = settings.DefaultExecutionPath;
						}
						BrowseExecutionPath();
					}
					break;
				}
				MarkChanged(changed: true, 2);
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3847() + ex.Message + StringTable.ErrorSuffix());
			}
		}

		/// <summary>
		/// Moving the caret to 0 scrolls the box back to the start of the path. A folder that does
		/// not exist brings up a Yes/No prompt that defaults to No: Yes creates the folder and
		/// confirms it, No opens the folder browser. Errors, such as an invalid path passed to
		/// CreateDirectory, are logged and shown.
		/// </summary>
		private void ExecutionPathTextBox_LostFocus(object sender, EventArgs e)
		{
			try
			{
				executionPathTextBox.SelectionStart = 0;
				if (!System.IO.Directory.Exists(executionPathTextBox.Text))
				{
					if (MessageBox.Show(StringTable.GetString3848(), StringTable.GetString3849(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mainForm.Logger.Write(ActivityLog.Info, StringTable.GetString3850());
						System.IO.Directory.CreateDirectory(executionPathTextBox.Text);
						MessageBox.Show(StringTable.FolderCreatedPrefix() + executionPathTextBox.Text + StringTable.GetString3851(), StringTable.GetString3852(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						mainForm.Logger.Write(ActivityLog.Info, StringTable.FolderCreatedPrefix() + executionPathTextBox.Text + StringTable.GetString3851());
					}
					else
					{
						BrowseExecutionPath();
					}
				}
			}
			catch (Exception ex)
			{
				mainForm.Logger.Write(ActivityLog.Error, StringTable.GetString3853() + ex.Message + StringTable.ErrorSuffix());
				MessageBox.Show(StringTable.GetString3853() + ex.Message + StringTable.ErrorSuffix(), StringTable.GetString3854(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The browser starts at the saved default folder, not at the text in the box. Only OK
		/// replaces the text, and that change marks the power tab changed.
		/// </summary>
		private void BrowseExecutionPath()
		{
			folderBrowserDialog.SelectedPath = settings.DefaultExecutionPath;
			folderBrowserDialog.Description = StringTable.GetString3855();
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				executionPathTextBox.Text = folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// True when the character cannot be parsed on its own as an int; signs, spaces and
		/// separators all fail.
		/// </summary>
		private bool IsNotDigit(char c)
		{
			int result = 0;
			return !int.TryParse(c.ToString(), out result);
		}

		/// <summary>
		/// Empty text has no characters to reject and so counts as numeric, which is why callers
		/// check for blank text separately. For example, 12a returns false when it reaches the a.
		/// </summary>
		private bool IsNumeric(string text)
		{
			foreach (char c in text)
			{
				if (IsNotDigit(c))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks from the largest unit down and divides in place with integer division. For
		/// example, 86400 becomes 1 with the days index, 90000 (25 hours) also becomes 1 day, 3600
		/// becomes 1 hour, and 59 stays 59 seconds. Zero or a negative value is left as it is and
		/// yields -1.
		/// </summary>
		private int ToLargestUnit(ref int seconds)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
			if (timeSpan.TotalDays >= 1.0)
			{
				seconds /= 86400;
				return daysUnitIndex;
			}
			if (timeSpan.TotalHours >= 1.0)
			{
				seconds /= 3600;
				return hoursUnitIndex;
			}
			if (timeSpan.TotalMinutes >= 1.0)
			{
				seconds /= 60;
				return minutesUnitIndex;
			}
			if (timeSpan.TotalSeconds >= 1.0)
			{
				return secondsUnitIndex;
			}
			return noUnitIndex;
		}

		/// <summary>
		/// Reverses ToLargestUnit for unit indexes 0 to 3; -1 or any other unit gives 0. For
		/// example, 2 with unit 2 gives 7200. Above 24855 days the product no longer fits in an
		/// int.
		/// </summary>
		private int ToSeconds(int value, int unit)
		{
			int result = 0;
			switch (unit)
			{
			case 0:
				result = value;
				break;
			case 1:
				result = value * 60;
				break;
			case 2:
				result = value * 60 * 60;
				break;
			case 3:
				result = value * 24 * 60 * 60;
				break;
			}
			return result;
		}

		/// <summary>
		/// Builds a new Font with the same family and size and the given style; the new style
		/// replaces the old one instead of adding to it.
		/// </summary>
		private void SetFontStyle(TextBox textBox, FontStyle style)
		{
			textBox.Font = new Font(textBox.Font, style);
		}

		/// <summary>
		/// Applies the style to all five active-table previews.
		/// </summary>
		private void SetActiveFontStyle(FontStyle style)
		{
			SetFontStyle(activeFontColorTextBox, style);
			SetFontStyle(activeCellColorTextBox, style);
			SetFontStyle(highlightColorTextBox, style);
			SetFontStyle(disabledHighlightColorTextBox, style);
			SetFontStyle(disabledFontColorTextBox, style);
		}

		/// <summary>
		/// Applies the style to the enabled-rule previews.
		/// </summary>
		private void SetRuleFontStyle(FontStyle style)
		{
			SetFontStyle(ruleFontColorTextBox, style);
			SetFontStyle(ruleCellColorTextBox, style);
		}

		/// <summary>
		/// Applies the style to the disabled-rule previews.
		/// </summary>
		private void SetDisabledRuleFontStyle(FontStyle style)
		{
			SetFontStyle(disabledRuleFontColorTextBox, style);
			SetFontStyle(disabledRuleCellColorTextBox, style);
		}

		private void ResetAfterResumeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		private void ExecuteBelowComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 3);
		}

		private void CompatibilityModeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		private void ForceQuickRuleCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 2);
		}

		private void UserActivityCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MarkChanged(changed: true, 1);
		}

		/// <summary>
		/// Disposes the designer container when disposing. The ToolTip fields are created outside
		/// it, so only DisposeToolTips disposes them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls with layout suspended, then resumes it. Initial values such as
		/// Checked are set before the event handlers are attached, so they fire nothing. Code
		/// elsewhere relies on the combo item orders fixed here: button actions by id, duration
		/// units 0 to 3, yes/no combos with 0 as true, and the last on-resume item as the custom
		/// folder. Apply and Defaults buttons start disabled, and KeyPreview lets the form see
		/// Escape and F1.
		/// </summary>
		private void InitializeComponent()
		{
			colorDialog = new ColorDialog();
			powerTab = new TabPage();
			powerPanel = new Panel();
			powerDefaultsButton = new Button();
			powerCloseButton = new Button();
			powerApplyButton = new Button();
			powerGroup = new GroupBox();
			forceQuickRuleCheckBox = new CheckBox();
			powerButtonComboBox = new ComboBox();
			executionPathTextBox = new TextBox();
			onResumeComboBox = new ComboBox();
			onResumeLabel = new Label();
			wakeTimersCheckBox = new CheckBox();
			hibernationCheckBox = new CheckBox();
			hibernateIfSleepFailsCheckBox = new CheckBox();
			powerButtonCheckBox = new CheckBox();
			sleepButtonComboBox = new ComboBox();
			sleepButtonCheckBox = new CheckBox();
			activeColorsTab = new TabPage();
			activeColorsPanel = new Panel();
			disabledFontGroup = new GroupBox();
			activeFontStyleComboBox = new ComboBox();
			disabledFontColorTextBox = new TextBox();
			disabledFontColorButton = new Button();
			activeFontStyleLabel = new Label();
			highlightGroup = new GroupBox();
			highlightColorButton = new Button();
			disabledHighlightColorTextBox = new TextBox();
			disabledHighlightColorButton = new Button();
			highlightColorTextBox = new TextBox();
			activeColorsDefaultsButton = new Button();
			activeColorsCloseButton = new Button();
			activeColorsApplyButton = new Button();
			activeCellGroup = new GroupBox();
			activeFontColorButton = new Button();
			activeCellColorButton = new Button();
			activeCellColorTextBox = new TextBox();
			activeFontColorTextBox = new TextBox();
			behaviourTab = new TabPage();
			behaviourPanel = new Panel();
			behaviourDefaultsButton = new Button();
			behaviourCloseButton = new Button();
			behaviourGroup = new GroupBox();
			defaultActionComboBox = new ComboBox();
			defaultActionLabel = new Label();
			disableOnRequestComboBox = new ComboBox();
			disableAfterExecutionComboBox = new ComboBox();
			disableAfterExecutionLabel = new Label();
			executeBelowComboBox = new ComboBox();
			executeBelowLabel = new Label();
			networkAdapterComboBox = new ComboBox();
			durationTypeComboBox = new ComboBox();
			durationUnitComboBox = new ComboBox();
			durationTextBox = new TextBox();
			durationLabel = new Label();
			networkAdapterCheckBox = new CheckBox();
			resetAfterBlockCheckBox = new CheckBox();
			resetAfterResumeCheckBox = new CheckBox();
			disableOnRequestLabel = new Label();
			behaviourApplyButton = new Button();
			generalTab = new TabPage();
			generalPanel = new Panel();
			filesGroup = new GroupBox();
			compatibilityModeCheckBox = new CheckBox();
			rulesFileTextBox = new TextBox();
			rulesFileCheckBox = new CheckBox();
			debugCheckBox = new CheckBox();
			logFileTextBox = new TextBox();
			logFileCheckBox = new CheckBox();
			suppressErrorsCheckBox = new CheckBox();
			generalDefaultsButton = new Button();
			generalCloseButton = new Button();
			startupGroup = new GroupBox();
			startWithWindowsCheckBox = new CheckBox();
			systemTrayCheckBox = new CheckBox();
			updateCheckBox = new CheckBox();
			balloonCheckBox = new CheckBox();
			startMinimizedCheckBox = new CheckBox();
			generalApplyButton = new Button();
			tabControl = new TabControl();
			rulesColorsTab = new TabPage();
			rulesColorsPanel = new Panel();
			selectedRowGroup = new GroupBox();
			selectedRowColorTextBox = new TextBox();
			selectedRowColorButton = new Button();
			disabledRulesGroup = new GroupBox();
			disabledRuleCellColorButton = new Button();
			disabledRuleCellColorTextBox = new TextBox();
			disabledRuleFontStyleComboBox = new ComboBox();
			disabledRuleFontStyleLabel = new Label();
			disabledRuleFontColorTextBox = new TextBox();
			disabledRuleFontColorButton = new Button();
			rulesGroup = new GroupBox();
			ruleFontStyleComboBox = new ComboBox();
			ruleFontStyleLabel = new Label();
			ruleFontColorTextBox = new TextBox();
			ruleFontColorButton = new Button();
			ruleCellColorTextBox = new TextBox();
			ruleCellColorButton = new Button();
			rulesColorsDefaultsButton = new Button();
			rulesColorsCloseButton = new Button();
			rulesColorsApplyButton = new Button();
			openFileDialog = new OpenFileDialog();
			folderBrowserDialog = new FolderBrowserDialog();
			userActivityCheckBox = new CheckBox();
			powerTab.SuspendLayout();
			powerGroup.SuspendLayout();
			activeColorsTab.SuspendLayout();
			disabledFontGroup.SuspendLayout();
			highlightGroup.SuspendLayout();
			activeCellGroup.SuspendLayout();
			behaviourTab.SuspendLayout();
			behaviourGroup.SuspendLayout();
			generalTab.SuspendLayout();
			filesGroup.SuspendLayout();
			startupGroup.SuspendLayout();
			tabControl.SuspendLayout();
			rulesColorsTab.SuspendLayout();
			selectedRowGroup.SuspendLayout();
			disabledRulesGroup.SuspendLayout();
			rulesGroup.SuspendLayout();
			SuspendLayout();
			powerPanel.BackColor = SystemColors.Window;
			powerPanel.BorderStyle = BorderStyle.FixedSingle;
			powerPanel.Location = new Point(5, 5);
			powerPanel.Name = StringTable.GetString3856();
			powerPanel.Size = new Size(322, 253);
			powerTab.Controls.Add(powerPanel);
			powerPanel.Controls.Add(powerDefaultsButton);
			powerPanel.Controls.Add(powerCloseButton);
			powerPanel.Controls.Add(powerApplyButton);
			powerPanel.Controls.Add(powerGroup);
			powerTab.BackColor = SystemColors.Control;
			powerTab.Location = new Point(4, 22);
			powerTab.Name = StringTable.GetString3857();
			powerTab.Padding = new Padding(3, 3, 3, 3);
			powerTab.Size = new Size(332, 263);
			powerTab.TabIndex = 3;
			powerTab.Text = StringTable.PowerTabText();
			powerTab.UseVisualStyleBackColor = true;
			powerDefaultsButton.Enabled = false;
			powerDefaultsButton.Location = new Point(128, 219);
			powerDefaultsButton.Name = StringTable.GetString3858();
			powerDefaultsButton.Size = new Size(66, 23);
			powerDefaultsButton.TabIndex = 17;
			powerDefaultsButton.Text = StringTable.DefaultsText();
			powerDefaultsButton.UseVisualStyleBackColor = true;
			powerDefaultsButton.Click += PowerDefaultsButton_Click;
			powerCloseButton.Location = new Point(199, 219);
			powerCloseButton.Name = StringTable.GetString3859();
			powerCloseButton.Size = new Size(66, 23);
			powerCloseButton.TabIndex = 16;
			powerCloseButton.Text = StringTable.GetString1220();
			powerCloseButton.UseVisualStyleBackColor = true;
			powerCloseButton.Click += PowerCloseButton_Click;
			powerApplyButton.Enabled = false;
			powerApplyButton.Location = new Point(58, 219);
			powerApplyButton.Name = StringTable.GetString3860();
			powerApplyButton.Size = new Size(66, 23);
			powerApplyButton.TabIndex = 15;
			powerApplyButton.Text = StringTable.ResolveString1522();
			powerApplyButton.UseVisualStyleBackColor = true;
			powerApplyButton.Click += PowerApplyButton_Click;
			powerGroup.Controls.Add(forceQuickRuleCheckBox);
			powerGroup.Controls.Add(powerButtonComboBox);
			powerGroup.Controls.Add(executionPathTextBox);
			powerGroup.Controls.Add(onResumeComboBox);
			powerGroup.Controls.Add(onResumeLabel);
			powerGroup.Controls.Add(wakeTimersCheckBox);
			powerGroup.Controls.Add(hibernateIfSleepFailsCheckBox);
			powerGroup.Controls.Add(hibernationCheckBox);
			powerGroup.Controls.Add(powerButtonCheckBox);
			powerGroup.Controls.Add(sleepButtonComboBox);
			powerGroup.Controls.Add(sleepButtonCheckBox);
			powerGroup.Location = new Point(3, 2);
			powerGroup.Name = StringTable.GetString3861();
			powerGroup.Size = new Size(314, 195);
			powerGroup.TabIndex = 6;
			powerGroup.TabStop = false;
			powerGroup.Text = StringTable.GetString3862();
			forceQuickRuleCheckBox.AutoSize = true;
			forceQuickRuleCheckBox.Checked = true;
			forceQuickRuleCheckBox.CheckState = CheckState.Checked;
			forceQuickRuleCheckBox.Location = new Point(8, 117);
			forceQuickRuleCheckBox.Name = StringTable.GetString3863();
			forceQuickRuleCheckBox.Size = new Size(200, 17);
			forceQuickRuleCheckBox.TabIndex = 10;
			forceQuickRuleCheckBox.Text = StringTable.GetString3864();
			forceQuickRuleCheckBox.UseVisualStyleBackColor = true;
			forceQuickRuleCheckBox.CheckedChanged += ForceQuickRuleCheckBox_CheckedChanged;
			forceQuickRuleCheckBox.MouseEnter += ForceQuickRule_MouseEnter;
			forceQuickRuleCheckBox.MouseLeave += ForceQuickRule_MouseLeave;
			powerButtonComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			powerButtonComboBox.FormattingEnabled = true;
			powerButtonComboBox.Items.AddRange(new object[4]
			{
				StringTable.GetString3865(),
				StringTable.SleepItem(),
				StringTable.HibernateItem(),
				StringTable.ExtraPowerItem()
			});
			powerButtonComboBox.Location = new Point(144, 66);
			powerButtonComboBox.Name = StringTable.GetString3790();
			powerButtonComboBox.Size = new Size(105, 21);
			powerButtonComboBox.TabIndex = 3;
			powerButtonComboBox.SelectedIndexChanged += PowerButtonComboBox_SelectedIndexChanged;
			executionPathTextBox.Location = new Point(176, 165);
			executionPathTextBox.Name = StringTable.GetString3866();
			executionPathTextBox.Size = new Size(102, 20);
			executionPathTextBox.TabIndex = 9;
			executionPathTextBox.Visible = false;
			executionPathTextBox.TextChanged += ExecutionPathTextBox_TextChanged;
			executionPathTextBox.DoubleClick += ExecutionPathTextBox_DoubleClick;
			executionPathTextBox.LostFocus += ExecutionPathTextBox_LostFocus;
			executionPathTextBox.MouseEnter += ExecutionPath_MouseEnter;
			executionPathTextBox.MouseLeave += ExecutionPath_MouseLeave;
			onResumeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			onResumeComboBox.Items.AddRange(new object[3]
			{
				StringTable.GetString3865(),
				StringTable.GetString3867(),
				StringTable.GetString3868()
			});
			onResumeComboBox.Location = new Point(69, 165);
			onResumeComboBox.Name = StringTable.GetString3794();
			onResumeComboBox.Size = new Size(104, 21);
			onResumeComboBox.TabIndex = 7;
			onResumeComboBox.SelectedIndexChanged += OnResumeComboBox_SelectedIndexChanged;
			onResumeComboBox.MouseEnter += OnResume_MouseEnter;
			onResumeComboBox.MouseLeave += OnResume_MouseLeave;
			onResumeLabel.AutoSize = true;
			onResumeLabel.Location = new Point(6, 169);
			onResumeLabel.Name = StringTable.GetString3869();
			onResumeLabel.Size = new Size(63, 13);
			onResumeLabel.TabIndex = 8;
			onResumeLabel.Text = StringTable.GetString3870();
			onResumeLabel.MouseEnter += OnResume_MouseEnter;
			onResumeLabel.MouseLeave += OnResume_MouseLeave;
			wakeTimersCheckBox.AutoSize = true;
			wakeTimersCheckBox.Checked = true;
			wakeTimersCheckBox.CheckState = CheckState.Checked;
			wakeTimersCheckBox.Location = new Point(8, 21);
			wakeTimersCheckBox.Name = StringTable.GetString3787();
			wakeTimersCheckBox.Size = new Size(177, 17);
			wakeTimersCheckBox.TabIndex = 0;
			wakeTimersCheckBox.Text = StringTable.GetString3871();
			wakeTimersCheckBox.UseVisualStyleBackColor = true;
			wakeTimersCheckBox.CheckedChanged += WakeTimersCheckBox_CheckedChanged;
			wakeTimersCheckBox.MouseEnter += WakeTimers_MouseEnter;
			wakeTimersCheckBox.MouseLeave += WakeTimers_MouseLeave;
			hibernateIfSleepFailsCheckBox.AutoSize = true;
			hibernateIfSleepFailsCheckBox.Location = new Point(8, 141);
			hibernateIfSleepFailsCheckBox.Name = StringTable.GetString3872();
			hibernateIfSleepFailsCheckBox.Size = new Size(240, 17);
			hibernateIfSleepFailsCheckBox.TabIndex = 11;
			hibernateIfSleepFailsCheckBox.Text = StringTable.GetString3873();
			hibernateIfSleepFailsCheckBox.UseVisualStyleBackColor = true;
			hibernateIfSleepFailsCheckBox.CheckedChanged += HibernateIfSleepFailsCheckBox_CheckedChanged;
			hibernateIfSleepFailsCheckBox.MouseEnter += HibernateIfSleepFails_MouseEnter;
			hibernateIfSleepFailsCheckBox.MouseLeave += HibernateIfSleepFails_MouseLeave;
			hibernationCheckBox.AutoSize = true;
			hibernationCheckBox.Checked = true;
			hibernationCheckBox.CheckState = CheckState.Checked;
			hibernationCheckBox.Location = new Point(8, 44);
			hibernationCheckBox.Name = StringTable.GetString3874();
			hibernationCheckBox.Size = new Size(168, 17);
			hibernationCheckBox.TabIndex = 5;
			hibernationCheckBox.Text = StringTable.GetString3875();
			hibernationCheckBox.UseVisualStyleBackColor = true;
			hibernationCheckBox.CheckedChanged += HibernationCheckBox_CheckedChanged;
			hibernationCheckBox.MouseEnter += Hibernation_MouseEnter;
			hibernationCheckBox.MouseLeave += Hibernation_MouseLeave;
			powerButtonCheckBox.AutoSize = true;
			powerButtonCheckBox.Location = new Point(8, 68);
			powerButtonCheckBox.Name = StringTable.GetString3789();
			powerButtonCheckBox.Size = new Size(130, 17);
			powerButtonCheckBox.TabIndex = 1;
			powerButtonCheckBox.Text = StringTable.GetString3876();
			powerButtonCheckBox.UseVisualStyleBackColor = true;
			powerButtonCheckBox.CheckedChanged += PowerButtonCheckBox_CheckedChanged;
			powerButtonCheckBox.MouseEnter += PowerButton_MouseEnter;
			powerButtonCheckBox.MouseLeave += PowerButton_MouseLeave;
			sleepButtonComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			sleepButtonComboBox.FormattingEnabled = true;
			sleepButtonComboBox.Items.AddRange(new object[3]
			{
				StringTable.GetString3865(),
				StringTable.SleepItem(),
				StringTable.HibernateItem()
			});
			sleepButtonComboBox.Location = new Point(144, 92);
			sleepButtonComboBox.Name = StringTable.GetString3792();
			sleepButtonComboBox.Size = new Size(105, 21);
			sleepButtonComboBox.TabIndex = 4;
			sleepButtonComboBox.SelectedIndexChanged += SleepButtonComboBox_SelectedIndexChanged;
			sleepButtonCheckBox.AutoSize = true;
			sleepButtonCheckBox.Location = new Point(8, 93);
			sleepButtonCheckBox.Name = StringTable.GetString3791();
			sleepButtonCheckBox.Size = new Size(127, 17);
			sleepButtonCheckBox.TabIndex = 2;
			sleepButtonCheckBox.Text = StringTable.GetString3877();
			sleepButtonCheckBox.UseVisualStyleBackColor = true;
			sleepButtonCheckBox.CheckedChanged += SleepButtonCheckBox_CheckedChanged;
			sleepButtonCheckBox.MouseEnter += SleepButton_MouseEnter;
			sleepButtonCheckBox.MouseLeave += SleepButton_MouseLeave;
			activeColorsPanel.BackColor = SystemColors.Window;
			activeColorsPanel.BorderStyle = BorderStyle.FixedSingle;
			activeColorsPanel.Location = new Point(5, 5);
			activeColorsPanel.Name = StringTable.GetString3878();
			activeColorsPanel.Size = new Size(322, 253);
			activeColorsTab.Controls.Add(activeColorsPanel);
			activeColorsPanel.Controls.Add(disabledFontGroup);
			activeColorsPanel.Controls.Add(highlightGroup);
			activeColorsPanel.Controls.Add(activeColorsDefaultsButton);
			activeColorsPanel.Controls.Add(activeColorsCloseButton);
			activeColorsPanel.Controls.Add(activeColorsApplyButton);
			activeColorsPanel.Controls.Add(activeCellGroup);
			activeColorsTab.BackColor = SystemColors.Control;
			activeColorsTab.Location = new Point(4, 22);
			activeColorsTab.Name = StringTable.GetString3879();
			activeColorsTab.Padding = new Padding(3, 3, 3, 3);
			activeColorsTab.Size = new Size(332, 263);
			activeColorsTab.TabIndex = 2;
			activeColorsTab.Text = StringTable.GetString3880();
			activeColorsTab.UseVisualStyleBackColor = true;
			disabledFontGroup.Controls.Add(activeFontStyleComboBox);
			disabledFontGroup.Controls.Add(disabledFontColorTextBox);
			disabledFontGroup.Controls.Add(disabledFontColorButton);
			disabledFontGroup.Controls.Add(activeFontStyleLabel);
			disabledFontGroup.Location = new Point(3, 77);
			disabledFontGroup.Margin = new Padding(2, 2, 2, 2);
			disabledFontGroup.Name = StringTable.ResolveString1523();
			disabledFontGroup.Padding = new Padding(2, 2, 2, 2);
			disabledFontGroup.Size = new Size(315, 44);
			disabledFontGroup.TabIndex = 20;
			disabledFontGroup.TabStop = false;
			activeFontStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			activeFontStyleComboBox.FormattingEnabled = true;
			activeFontStyleComboBox.Items.AddRange(new object[4]
			{
				StringTable.GetString3881(),
				StringTable.GetString3882(),
				StringTable.GetString3883(),
				StringTable.GetString3884()
			});
			activeFontStyleComboBox.Location = new Point(207, 15);
			activeFontStyleComboBox.Margin = new Padding(2, 2, 2, 2);
			activeFontStyleComboBox.Name = StringTable.GetString3885();
			activeFontStyleComboBox.Size = new Size(73, 21);
			activeFontStyleComboBox.TabIndex = 20;
			activeFontStyleComboBox.SelectedIndexChanged += ActiveFontStyleComboBox_SelectedIndexChanged;
			activeFontStyleComboBox.MouseEnter += ActiveFontStyle_MouseEnter;
			activeFontStyleComboBox.MouseLeave += ActiveFontStyle_MouseLeave;
			disabledFontColorTextBox.BackColor = Color.White;
			disabledFontColorTextBox.ForeColor = Color.Black;
			disabledFontColorTextBox.Location = new Point(7, 15);
			disabledFontColorTextBox.Name = StringTable.GetString3886();
			disabledFontColorTextBox.ReadOnly = true;
			disabledFontColorTextBox.Size = new Size(69, 20);
			disabledFontColorTextBox.TabIndex = 16;
			disabledFontColorTextBox.Text = StringTable.GetString3887();
			disabledFontColorTextBox.MouseEnter += DisabledFontColor_MouseEnter;
			disabledFontColorTextBox.MouseLeave += DisabledFontColor_MouseLeave;
			disabledFontColorButton.Location = new Point(80, 15);
			disabledFontColorButton.Name = StringTable.GetString3888();
			disabledFontColorButton.Size = new Size(53, 22);
			disabledFontColorButton.TabIndex = 19;
			disabledFontColorButton.Text = StringTable.GetString2072();
			disabledFontColorButton.UseVisualStyleBackColor = true;
			disabledFontColorButton.Click += DisabledFontColorButton_Click;
			activeFontStyleLabel.AutoSize = true;
			activeFontStyleLabel.Location = new Point(135, 19);
			activeFontStyleLabel.Margin = new Padding(2, 0, 2, 0);
			activeFontStyleLabel.Name = StringTable.GetString2146();
			activeFontStyleLabel.Size = new Size(73, 13);
			activeFontStyleLabel.TabIndex = 17;
			activeFontStyleLabel.Text = StringTable.GetString3889();
			highlightGroup.Controls.Add(highlightColorButton);
			highlightGroup.Controls.Add(disabledHighlightColorTextBox);
			highlightGroup.Controls.Add(disabledHighlightColorButton);
			highlightGroup.Controls.Add(highlightColorTextBox);
			highlightGroup.Location = new Point(163, 2);
			highlightGroup.Margin = new Padding(2, 2, 2, 2);
			highlightGroup.Name = StringTable.GetString3890();
			highlightGroup.Padding = new Padding(2, 2, 2, 2);
			highlightGroup.Size = new Size(154, 72);
			highlightGroup.TabIndex = 8;
			highlightGroup.TabStop = false;
			highlightGroup.Text = StringTable.GetString3891();
			highlightColorButton.Location = new Point(81, 19);
			highlightColorButton.Name = StringTable.GetString3892();
			highlightColorButton.Size = new Size(53, 21);
			highlightColorButton.TabIndex = 19;
			highlightColorButton.Text = StringTable.GetString2072();
			highlightColorButton.UseVisualStyleBackColor = true;
			highlightColorButton.Click += HighlightColorButton_Click;
			disabledHighlightColorTextBox.BackColor = Color.Silver;
			disabledHighlightColorTextBox.Location = new Point(7, 44);
			disabledHighlightColorTextBox.Name = StringTable.GetString3813();
			disabledHighlightColorTextBox.ReadOnly = true;
			disabledHighlightColorTextBox.Size = new Size(69, 20);
			disabledHighlightColorTextBox.TabIndex = 20;
			disabledHighlightColorTextBox.Text = StringTable.DisabledHighlightText();
			disabledHighlightColorTextBox.MouseEnter += DisabledHighlightColor_MouseEnter;
			disabledHighlightColorTextBox.MouseLeave += DisabledHighlightColor_MouseLeave;
			disabledHighlightColorButton.Location = new Point(81, 44);
			disabledHighlightColorButton.Name = StringTable.GetString3893();
			disabledHighlightColorButton.Size = new Size(53, 21);
			disabledHighlightColorButton.TabIndex = 18;
			disabledHighlightColorButton.Text = StringTable.GetString2072();
			disabledHighlightColorButton.UseVisualStyleBackColor = true;
			disabledHighlightColorButton.Click += DisabledHighlightColorButton_Click;
			highlightColorTextBox.BackColor = Color.Yellow;
			highlightColorTextBox.Location = new Point(7, 19);
			highlightColorTextBox.Name = StringTable.GetString3894();
			highlightColorTextBox.ReadOnly = true;
			highlightColorTextBox.Size = new Size(69, 20);
			highlightColorTextBox.TabIndex = 17;
			highlightColorTextBox.Text = StringTable.HighlightText();
			highlightColorTextBox.MouseEnter += HighlightColor_MouseEnter;
			highlightColorTextBox.MouseLeave += HighlightColor_MouseLeave;
			activeColorsDefaultsButton.Enabled = false;
			activeColorsDefaultsButton.Location = new Point(128, 219);
			activeColorsDefaultsButton.Name = StringTable.GetString3895();
			activeColorsDefaultsButton.Size = new Size(66, 23);
			activeColorsDefaultsButton.TabIndex = 7;
			activeColorsDefaultsButton.Text = StringTable.DefaultsText();
			activeColorsDefaultsButton.UseVisualStyleBackColor = true;
			activeColorsDefaultsButton.Click += ActiveColorsDefaultsButton_Click;
			activeColorsCloseButton.Location = new Point(199, 219);
			activeColorsCloseButton.Name = StringTable.GetString3896();
			activeColorsCloseButton.Size = new Size(66, 23);
			activeColorsCloseButton.TabIndex = 6;
			activeColorsCloseButton.Text = StringTable.GetString1220();
			activeColorsCloseButton.UseVisualStyleBackColor = true;
			activeColorsCloseButton.Click += ActiveColorsCloseButton_Click;
			activeColorsApplyButton.Enabled = false;
			activeColorsApplyButton.Location = new Point(58, 219);
			activeColorsApplyButton.Name = StringTable.GetString3897();
			activeColorsApplyButton.Size = new Size(66, 23);
			activeColorsApplyButton.TabIndex = 5;
			activeColorsApplyButton.Text = StringTable.ResolveString1522();
			activeColorsApplyButton.UseVisualStyleBackColor = true;
			activeColorsApplyButton.Click += ActiveColorsApplyButton_Click;
			activeCellGroup.Controls.Add(activeFontColorButton);
			activeCellGroup.Controls.Add(activeCellColorButton);
			activeCellGroup.Controls.Add(activeCellColorTextBox);
			activeCellGroup.Controls.Add(activeFontColorTextBox);
			activeCellGroup.Location = new Point(3, 2);
			activeCellGroup.Name = StringTable.GetString3898();
			activeCellGroup.Size = new Size(154, 72);
			activeCellGroup.TabIndex = 3;
			activeCellGroup.TabStop = false;
			activeCellGroup.Text = StringTable.GetString3899();
			activeFontColorButton.Location = new Point(80, 19);
			activeFontColorButton.Name = StringTable.GetString3900();
			activeFontColorButton.Size = new Size(53, 21);
			activeFontColorButton.TabIndex = 15;
			activeFontColorButton.Text = StringTable.GetString2072();
			activeFontColorButton.UseVisualStyleBackColor = true;
			activeFontColorButton.Click += ActiveFontColorButton_Click;
			activeCellColorButton.Location = new Point(80, 44);
			activeCellColorButton.Name = StringTable.GetString3901();
			activeCellColorButton.Size = new Size(53, 21);
			activeCellColorButton.TabIndex = 8;
			activeCellColorButton.Text = StringTable.GetString2072();
			activeCellColorButton.UseVisualStyleBackColor = true;
			activeCellColorButton.Click += ActiveCellColorButton_Click;
			activeCellColorTextBox.BackColor = SystemColors.ControlLightLight;
			activeCellColorTextBox.Location = new Point(7, 44);
			activeCellColorTextBox.Name = StringTable.GetString3902();
			activeCellColorTextBox.ReadOnly = true;
			activeCellColorTextBox.Size = new Size(69, 20);
			activeCellColorTextBox.TabIndex = 7;
			activeCellColorTextBox.Text = StringTable.GetString3903();
			activeCellColorTextBox.MouseEnter += ActiveCellColor_MouseEnter;
			activeCellColorTextBox.MouseLeave += ActiveCellColor_MouseLeave;
			activeFontColorTextBox.BackColor = Color.White;
			activeFontColorTextBox.ForeColor = Color.Black;
			activeFontColorTextBox.Location = new Point(7, 19);
			activeFontColorTextBox.Name = StringTable.GetString3904();
			activeFontColorTextBox.ReadOnly = true;
			activeFontColorTextBox.Size = new Size(69, 20);
			activeFontColorTextBox.TabIndex = 5;
			activeFontColorTextBox.Text = StringTable.GetString3905();
			activeFontColorTextBox.MouseEnter += ActiveFontColor_MouseEnter;
			activeFontColorTextBox.MouseLeave += ActiveFontColor_MouseLeave;
			behaviourPanel.BackColor = SystemColors.Window;
			behaviourPanel.BorderStyle = BorderStyle.FixedSingle;
			behaviourPanel.Location = new Point(5, 5);
			behaviourPanel.Name = StringTable.GetString3906();
			behaviourPanel.Size = new Size(322, 253);
			behaviourTab.Controls.Add(behaviourPanel);
			behaviourTab.BackColor = SystemColors.Control;
			behaviourPanel.Controls.Add(behaviourDefaultsButton);
			behaviourPanel.Controls.Add(behaviourCloseButton);
			behaviourPanel.Controls.Add(behaviourGroup);
			behaviourPanel.Controls.Add(behaviourApplyButton);
			behaviourTab.Location = new Point(4, 22);
			behaviourTab.Name = StringTable.GetString3907();
			behaviourTab.Padding = new Padding(3, 3, 3, 3);
			behaviourTab.Size = new Size(332, 263);
			behaviourTab.TabIndex = 1;
			behaviourTab.Text = StringTable.GetString3908();
			behaviourDefaultsButton.Enabled = false;
			behaviourDefaultsButton.Location = new Point(128, 219);
			behaviourDefaultsButton.Name = StringTable.GetString3909();
			behaviourDefaultsButton.Size = new Size(66, 23);
			behaviourDefaultsButton.TabIndex = 14;
			behaviourDefaultsButton.Text = StringTable.DefaultsText();
			behaviourDefaultsButton.UseVisualStyleBackColor = true;
			behaviourDefaultsButton.Click += BehaviourDefaultsButton_Click;
			behaviourCloseButton.Location = new Point(199, 219);
			behaviourCloseButton.Name = StringTable.GetString3910();
			behaviourCloseButton.Size = new Size(66, 23);
			behaviourCloseButton.TabIndex = 13;
			behaviourCloseButton.Text = StringTable.GetString1220();
			behaviourCloseButton.UseVisualStyleBackColor = true;
			behaviourCloseButton.Click += BehaviourCloseButton_Click;
			behaviourGroup.Controls.Add(defaultActionComboBox);
			behaviourGroup.Controls.Add(defaultActionLabel);
			behaviourGroup.Controls.Add(disableOnRequestComboBox);
			behaviourGroup.Controls.Add(disableAfterExecutionComboBox);
			behaviourGroup.Controls.Add(disableAfterExecutionLabel);
			behaviourGroup.Controls.Add(executeBelowComboBox);
			behaviourGroup.Controls.Add(executeBelowLabel);
			behaviourGroup.Controls.Add(networkAdapterComboBox);
			behaviourGroup.Controls.Add(durationTypeComboBox);
			behaviourGroup.Controls.Add(durationUnitComboBox);
			behaviourGroup.Controls.Add(durationTextBox);
			behaviourGroup.Controls.Add(durationLabel);
			behaviourGroup.Controls.Add(networkAdapterCheckBox);
			behaviourGroup.Controls.Add(resetAfterBlockCheckBox);
			behaviourGroup.Controls.Add(resetAfterResumeCheckBox);
			behaviourGroup.Controls.Add(disableOnRequestLabel);
			behaviourGroup.Location = new Point(3, 2);
			behaviourGroup.Name = StringTable.GetString3911();
			behaviourGroup.Size = new Size(314, 200);
			behaviourGroup.TabIndex = 0;
			behaviourGroup.TabStop = false;
			behaviourGroup.Text = StringTable.GetString3912();
			defaultActionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			defaultActionComboBox.FormattingEnabled = true;
			defaultActionComboBox.Items.AddRange(new object[2]
			{
				StringTable.GetString3913(),
				StringTable.GetString3914()
			});
			defaultActionComboBox.Location = new Point(208, 76);
			defaultActionComboBox.Name = StringTable.GetString3800();
			defaultActionComboBox.Size = new Size(100, 21);
			defaultActionComboBox.TabIndex = 24;
			defaultActionComboBox.SelectedIndexChanged += DefaultActionComboBox_SelectedIndexChanged;
			defaultActionComboBox.MouseEnter += DefaultAction_MouseEnter;
			defaultActionComboBox.MouseLeave += DefaultAction_MouseLeave;
			defaultActionLabel.AutoSize = true;
			defaultActionLabel.Location = new Point(26, 80);
			defaultActionLabel.Name = StringTable.GetString3915();
			defaultActionLabel.Size = new Size(165, 13);
			defaultActionLabel.TabIndex = 23;
			defaultActionLabel.Text = StringTable.GetString3916();
			defaultActionLabel.MouseEnter += DefaultAction_MouseEnter;
			defaultActionLabel.MouseLeave += DefaultAction_MouseLeave;
			disableOnRequestComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			disableOnRequestComboBox.FormattingEnabled = true;
			disableOnRequestComboBox.Items.AddRange(new object[2]
			{
				StringTable.LoadString1905(),
				StringTable.LoadString2062()
			});
			disableOnRequestComboBox.Location = new Point(208, 100);
			disableOnRequestComboBox.Name = StringTable.GetString3801();
			disableOnRequestComboBox.Size = new Size(100, 21);
			disableOnRequestComboBox.TabIndex = 22;
			disableOnRequestComboBox.SelectedIndexChanged += DisableOnRequestComboBox_SelectedIndexChanged;
			disableOnRequestComboBox.MouseEnter += DisableOnRequest_MouseEnter;
			disableOnRequestComboBox.MouseLeave += DisableOnRequest_MouseLeave;
			disableAfterExecutionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			disableAfterExecutionComboBox.FormattingEnabled = true;
			disableAfterExecutionComboBox.Items.AddRange(new object[2]
			{
				StringTable.LoadString1905(),
				StringTable.LoadString2062()
			});
			disableAfterExecutionComboBox.Location = new Point(208, 124);
			disableAfterExecutionComboBox.Name = StringTable.LoadString2066();
			disableAfterExecutionComboBox.Size = new Size(100, 21);
			disableAfterExecutionComboBox.TabIndex = 20;
			disableAfterExecutionComboBox.SelectedIndexChanged += DisableAfterExecutionComboBox_SelectedIndexChanged;
			disableAfterExecutionComboBox.MouseEnter += DisableAfterExecution_MouseEnter;
			disableAfterExecutionComboBox.MouseLeave += DisableAfterExecution_MouseLeave;
			disableAfterExecutionLabel.AutoSize = true;
			disableAfterExecutionLabel.Location = new Point(87, 128);
			disableAfterExecutionLabel.Name = StringTable.GetString3917();
			disableAfterExecutionLabel.Size = new Size(112, 13);
			disableAfterExecutionLabel.TabIndex = 19;
			disableAfterExecutionLabel.Text = StringTable.LoadString2067();
			disableAfterExecutionLabel.MouseEnter += DisableAfterExecution_MouseEnter;
			disableAfterExecutionLabel.MouseLeave += DisableAfterExecution_MouseLeave;
			executeBelowComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			executeBelowComboBox.FormattingEnabled = true;
			executeBelowComboBox.Items.AddRange(new object[2]
			{
				StringTable.GetString3913(),
				StringTable.LoadString2062()
			});
			executeBelowComboBox.Location = new Point(208, 148);
			executeBelowComboBox.Name = StringTable.GetString3802();
			executeBelowComboBox.Size = new Size(100, 21);
			executeBelowComboBox.TabIndex = 18;
			executeBelowComboBox.SelectedIndexChanged += ExecuteBelowComboBox_SelectedIndexChanged;
			executeBelowComboBox.MouseEnter += ExecuteBelow_MouseEnter;
			executeBelowComboBox.MouseLeave += ExecuteBelow_MouseLeave;
			executeBelowLabel.AutoSize = true;
			executeBelowLabel.Location = new Point(34, 152);
			executeBelowLabel.Name = StringTable.GetString3918();
			executeBelowLabel.Size = new Size(160, 13);
			executeBelowLabel.TabIndex = 17;
			executeBelowLabel.Text = StringTable.GetString3919();
			executeBelowLabel.MouseEnter += ExecuteBelow_MouseEnter;
			executeBelowLabel.MouseLeave += ExecuteBelow_MouseLeave;
			networkAdapterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			networkAdapterComboBox.FormattingEnabled = true;
			networkAdapterComboBox.Location = new Point(156, 172);
			networkAdapterComboBox.Name = StringTable.GetString3920();
			networkAdapterComboBox.Size = new Size(152, 21);
			networkAdapterComboBox.TabIndex = 5;
			networkAdapterComboBox.SelectedIndexChanged += NetworkAdapterComboBox_SelectedIndexChanged;
			networkAdapterComboBox.MouseEnter += NetworkAdapter_MouseEnter;
			networkAdapterComboBox.MouseLeave += NetworkAdapter_MouseLeave;
			durationTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			durationTypeComboBox.FormattingEnabled = true;
			durationTypeComboBox.Items.AddRange(new object[2]
			{
				StringTable.ConfirmItem(),
				StringTable.GetString3921()
			});
			durationTypeComboBox.Location = new Point(7, 18);
			durationTypeComboBox.Name = StringTable.GetString3922();
			durationTypeComboBox.Size = new Size(60, 21);
			durationTypeComboBox.TabIndex = 11;
			durationTypeComboBox.SelectedIndexChanged += DurationTypeComboBox_SelectedIndexChanged;
			durationTypeComboBox.MouseEnter += DurationType_MouseEnter;
			durationTypeComboBox.MouseLeave += DurationType_MouseLeave;
			durationUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			durationUnitComboBox.FormattingEnabled = true;
			durationUnitComboBox.Items.AddRange(new object[4]
			{
				StringTable.ResolveString1579(),
				StringTable.MinutesItem(),
				StringTable.HoursItem(),
				StringTable.ResolveString1580()
			});
			durationUnitComboBox.Location = new Point(230, 18);
			durationUnitComboBox.Name = StringTable.GetString3923();
			durationUnitComboBox.Size = new Size(79, 21);
			durationUnitComboBox.TabIndex = 10;
			durationUnitComboBox.SelectedIndexChanged += DurationUnitComboBox_SelectedIndexChanged;
			durationUnitComboBox.MouseEnter += DurationType_MouseEnter;
			durationUnitComboBox.MouseLeave += DurationType_MouseLeave;
			durationTextBox.Location = new Point(117, 19);
			durationTextBox.Name = StringTable.GetString3924();
			durationTextBox.Size = new Size(108, 20);
			durationTextBox.TabIndex = 8;
			durationTextBox.TextAlign = HorizontalAlignment.Right;
			durationTextBox.TextChanged += DurationTextBox_TextChanged;
			durationTextBox.MouseEnter += DurationTextBox_MouseEnter;
			durationTextBox.MouseLeave += DurationTextBox_MouseLeave;
			durationLabel.AutoSize = true;
			durationLabel.Location = new Point(70, 21);
			durationLabel.Name = StringTable.GetString3925();
			durationLabel.Size = new Size(45, 13);
			durationLabel.TabIndex = 6;
			durationLabel.Text = StringTable.GetString3926();
			durationLabel.MouseEnter += DurationType_MouseEnter;
			durationLabel.MouseLeave += DurationType_MouseLeave;
			networkAdapterCheckBox.AutoSize = true;
			networkAdapterCheckBox.Location = new Point(7, 174);
			networkAdapterCheckBox.Name = StringTable.GetString3927();
			networkAdapterCheckBox.Size = new Size(139, 17);
			networkAdapterCheckBox.TabIndex = 4;
			networkAdapterCheckBox.Text = StringTable.GetString3928();
			networkAdapterCheckBox.UseVisualStyleBackColor = true;
			networkAdapterCheckBox.CheckedChanged += NetworkAdapterCheckBox_CheckedChanged;
			networkAdapterCheckBox.MouseEnter += NetworkAdapter_MouseEnter;
			networkAdapterCheckBox.MouseLeave += NetworkAdapter_MouseLeave;
			resetAfterBlockCheckBox.AutoSize = true;
			resetAfterBlockCheckBox.Location = new Point(10, 44);
			resetAfterBlockCheckBox.Margin = new Padding(2, 2, 2, 2);
			resetAfterBlockCheckBox.Name = StringTable.GetString3929();
			resetAfterBlockCheckBox.Size = new Size(248, 17);
			resetAfterBlockCheckBox.TabIndex = 13;
			resetAfterBlockCheckBox.Text = StringTable.GetString3930();
			resetAfterBlockCheckBox.UseVisualStyleBackColor = true;
			resetAfterBlockCheckBox.CheckedChanged += ResetAfterBlockCheckBox_CheckedChanged;
			resetAfterBlockCheckBox.MouseEnter += ResetAfterBlock_MouseEnter;
			resetAfterBlockCheckBox.MouseLeave += ResetAfterBlock_MouseLeave;
			resetAfterResumeCheckBox.AutoSize = true;
			resetAfterResumeCheckBox.Location = new Point(10, 61);
			resetAfterResumeCheckBox.Name = StringTable.GetString3804();
			resetAfterResumeCheckBox.Size = new Size(204, 17);
			resetAfterResumeCheckBox.TabIndex = 14;
			resetAfterResumeCheckBox.Text = StringTable.GetString3931();
			resetAfterResumeCheckBox.UseVisualStyleBackColor = true;
			resetAfterResumeCheckBox.CheckedChanged += ResetAfterResumeCheckBox_CheckedChanged;
			resetAfterResumeCheckBox.MouseEnter += ResetAfterResume_MouseEnter;
			resetAfterResumeCheckBox.MouseLeave += ResetAfterResume_MouseLeave;
			disableOnRequestLabel.AutoSize = true;
			disableOnRequestLabel.Location = new Point(27, 104);
			disableOnRequestLabel.Name = StringTable.GetString3932();
			disableOnRequestLabel.Size = new Size(166, 13);
			disableOnRequestLabel.TabIndex = 21;
			disableOnRequestLabel.Text = StringTable.GetString3933();
			disableOnRequestLabel.MouseEnter += DisableOnRequest_MouseEnter;
			disableOnRequestLabel.MouseLeave += DisableOnRequest_MouseLeave;
			behaviourApplyButton.Enabled = false;
			behaviourApplyButton.Location = new Point(58, 219);
			behaviourApplyButton.Name = StringTable.GetString3934();
			behaviourApplyButton.Size = new Size(66, 23);
			behaviourApplyButton.TabIndex = 12;
			behaviourApplyButton.Text = StringTable.ResolveString1522();
			behaviourApplyButton.UseVisualStyleBackColor = true;
			behaviourApplyButton.Click += BehaviourApplyButton_Click;
			generalPanel.BackColor = SystemColors.Window;
			generalPanel.BorderStyle = BorderStyle.FixedSingle;
			generalPanel.Location = new Point(5, 5);
			generalPanel.Name = StringTable.GetString3935();
			generalPanel.Size = new Size(322, 253);
			generalTab.Controls.Add(generalPanel);
			generalTab.BackColor = SystemColors.Control;
			generalPanel.Controls.Add(filesGroup);
			generalPanel.Controls.Add(generalDefaultsButton);
			generalPanel.Controls.Add(generalCloseButton);
			generalPanel.Controls.Add(startupGroup);
			generalPanel.Controls.Add(generalApplyButton);
			generalTab.Location = new Point(4, 22);
			generalTab.Name = StringTable.GetString3936();
			generalTab.Padding = new Padding(3, 3, 3, 3);
			generalTab.Size = new Size(332, 263);
			generalTab.TabIndex = 0;
			generalTab.Text = StringTable.GetString3937();
			filesGroup.Controls.Add(userActivityCheckBox);
			filesGroup.Controls.Add(compatibilityModeCheckBox);
			filesGroup.Controls.Add(rulesFileTextBox);
			filesGroup.Controls.Add(rulesFileCheckBox);
			filesGroup.Controls.Add(debugCheckBox);
			filesGroup.Controls.Add(logFileTextBox);
			filesGroup.Controls.Add(logFileCheckBox);
			filesGroup.Controls.Add(suppressErrorsCheckBox);
			filesGroup.Location = new Point(147, 2);
			filesGroup.Name = StringTable.GetString3938();
			filesGroup.Size = new Size(170, 158);
			filesGroup.TabIndex = 7;
			filesGroup.TabStop = false;
			filesGroup.Text = StringTable.ResolveString1632();
			compatibilityModeCheckBox.AutoSize = true;
			compatibilityModeCheckBox.Location = new Point(6, 89);
			compatibilityModeCheckBox.Margin = new Padding(2, 2, 2, 2);
			compatibilityModeCheckBox.Name = StringTable.GetString3939();
			compatibilityModeCheckBox.Size = new Size(129, 17);
			compatibilityModeCheckBox.TabIndex = 6;
			compatibilityModeCheckBox.Text = StringTable.GetString3940();
			compatibilityModeCheckBox.UseVisualStyleBackColor = true;
			compatibilityModeCheckBox.CheckedChanged += CompatibilityModeCheckBox_CheckedChanged;
			compatibilityModeCheckBox.MouseEnter += CompatibilityMode_MouseEnter;
			compatibilityModeCheckBox.MouseLeave += CompatibilityMode_MouseLeave;
			rulesFileTextBox.Location = new Point(69, 42);
			rulesFileTextBox.Name = StringTable.GetString3941();
			rulesFileTextBox.ReadOnly = true;
			rulesFileTextBox.Size = new Size(97, 20);
			rulesFileTextBox.TabIndex = 5;
			rulesFileTextBox.TextChanged += RulesFileTextBox_TextChanged;
			rulesFileTextBox.DoubleClick += RulesFileTextBox_DoubleClick;
			rulesFileTextBox.MouseEnter += RulesFilePath_MouseEnter;
			rulesFileTextBox.MouseLeave += RulesFilePath_MouseLeave;
			rulesFileCheckBox.AutoSize = true;
			rulesFileCheckBox.Location = new Point(6, 44);
			rulesFileCheckBox.Name = StringTable.GetString3942();
			rulesFileCheckBox.Size = new Size(69, 17);
			rulesFileCheckBox.TabIndex = 4;
			rulesFileCheckBox.Text = StringTable.GetString3943();
			rulesFileCheckBox.UseVisualStyleBackColor = true;
			rulesFileCheckBox.CheckedChanged += RulesFileCheckBox_CheckedChanged;
			rulesFileCheckBox.MouseEnter += RulesFileCheck_MouseEnter;
			rulesFileCheckBox.MouseLeave += RulesFileCheck_MouseLeave;
			debugCheckBox.AutoSize = true;
			debugCheckBox.Location = new Point(6, 134);
			debugCheckBox.Name = StringTable.GetString3944();
			debugCheckBox.Size = new Size(88, 17);
			debugCheckBox.TabIndex = 3;
			debugCheckBox.Text = StringTable.GetString3945();
			debugCheckBox.UseVisualStyleBackColor = true;
			debugCheckBox.CheckedChanged += DebugCheckBox_CheckedChanged;
			debugCheckBox.MouseEnter += Debug_MouseEnter;
			debugCheckBox.MouseLeave += Debug_MouseLeave;
			logFileTextBox.Location = new Point(69, 17);
			logFileTextBox.Name = StringTable.GetString3946();
			logFileTextBox.ReadOnly = true;
			logFileTextBox.Size = new Size(97, 20);
			logFileTextBox.TabIndex = 2;
			logFileTextBox.TextChanged += LogFileTextBox_TextChanged;
			logFileTextBox.DoubleClick += LogFileTextBox_DoubleClick;
			logFileTextBox.MouseEnter += LogFilePath_MouseEnter;
			logFileTextBox.MouseLeave += LogFilePath_MouseLeave;
			logFileCheckBox.AutoSize = true;
			logFileCheckBox.Location = new Point(6, 20);
			logFileCheckBox.Name = StringTable.GetString3947();
			logFileCheckBox.Size = new Size(60, 17);
			logFileCheckBox.TabIndex = 1;
			logFileCheckBox.Text = StringTable.GetString3948();
			logFileCheckBox.UseVisualStyleBackColor = true;
			logFileCheckBox.CheckedChanged += LogFileCheckBox_CheckedChanged;
			logFileCheckBox.MouseEnter += LogFileCheck_MouseEnter;
			logFileCheckBox.MouseLeave += LogFileCheck_MouseLeave;
			suppressErrorsCheckBox.AutoSize = true;
			suppressErrorsCheckBox.Location = new Point(6, 67);
			suppressErrorsCheckBox.Name = StringTable.GetString3780();
			suppressErrorsCheckBox.Size = new Size(82, 17);
			suppressErrorsCheckBox.TabIndex = 0;
			suppressErrorsCheckBox.Text = StringTable.GetString3949();
			suppressErrorsCheckBox.UseVisualStyleBackColor = true;
			suppressErrorsCheckBox.CheckedChanged += SuppressErrorsCheckBox_CheckedChanged;
			suppressErrorsCheckBox.MouseEnter += SuppressErrors_MouseEnter;
			suppressErrorsCheckBox.MouseLeave += SuppressErrors_MouseLeave;
			generalDefaultsButton.Enabled = false;
			generalDefaultsButton.Location = new Point(128, 219);
			generalDefaultsButton.Name = StringTable.GetString3950();
			generalDefaultsButton.Size = new Size(66, 23);
			generalDefaultsButton.TabIndex = 4;
			generalDefaultsButton.Text = StringTable.DefaultsText();
			generalDefaultsButton.UseVisualStyleBackColor = true;
			generalDefaultsButton.Click += GeneralDefaultsButton_Click;
			generalCloseButton.Location = new Point(199, 219);
			generalCloseButton.Name = StringTable.GetString3951();
			generalCloseButton.Size = new Size(66, 23);
			generalCloseButton.TabIndex = 2;
			generalCloseButton.Text = StringTable.GetString1220();
			generalCloseButton.UseVisualStyleBackColor = true;
			generalCloseButton.Click += GeneralCloseButton_Click;
			startupGroup.BackColor = Color.Transparent;
			startupGroup.Controls.Add(startWithWindowsCheckBox);
			startupGroup.Controls.Add(systemTrayCheckBox);
			startupGroup.Controls.Add(updateCheckBox);
			startupGroup.Controls.Add(balloonCheckBox);
			startupGroup.Controls.Add(startMinimizedCheckBox);
			startupGroup.Location = new Point(3, 2);
			startupGroup.Name = StringTable.GetString3952();
			startupGroup.Size = new Size(139, 135);
			startupGroup.TabIndex = 3;
			startupGroup.TabStop = false;
			startupGroup.Text = StringTable.GetString3937();
			startWithWindowsCheckBox.AutoSize = true;
			startWithWindowsCheckBox.Location = new Point(6, 20);
			startWithWindowsCheckBox.Name = StringTable.GetString3953();
			startWithWindowsCheckBox.Size = new Size(117, 17);
			startWithWindowsCheckBox.TabIndex = 5;
			startWithWindowsCheckBox.Text = StringTable.GetString3954();
			startWithWindowsCheckBox.UseVisualStyleBackColor = true;
			startWithWindowsCheckBox.CheckedChanged += StartWithWindowsCheckBox_CheckedChanged;
			startWithWindowsCheckBox.MouseEnter += StartWithWindows_MouseEnter;
			startWithWindowsCheckBox.MouseLeave += StartWithWindows_MouseLeave;
			systemTrayCheckBox.AutoSize = true;
			systemTrayCheckBox.Checked = true;
			systemTrayCheckBox.CheckState = CheckState.Checked;
			systemTrayCheckBox.Location = new Point(6, 65);
			systemTrayCheckBox.Name = StringTable.GetString3775();
			systemTrayCheckBox.Size = new Size(121, 17);
			systemTrayCheckBox.TabIndex = 4;
			systemTrayCheckBox.Text = StringTable.GetString3955();
			systemTrayCheckBox.UseVisualStyleBackColor = true;
			systemTrayCheckBox.CheckedChanged += SystemTrayCheckBox_CheckedChanged;
			systemTrayCheckBox.MouseEnter += SystemTray_MouseEnter;
			systemTrayCheckBox.MouseLeave += SystemTray_MouseLeave;
			updateCheckBox.AutoSize = true;
			updateCheckBox.Checked = true;
			updateCheckBox.CheckState = CheckState.Checked;
			updateCheckBox.Location = new Point(6, 88);
			updateCheckBox.Name = StringTable.GetString3776();
			updateCheckBox.Size = new Size(115, 17);
			updateCheckBox.TabIndex = 3;
			updateCheckBox.Text = StringTable.GetString1373();
			updateCheckBox.UseVisualStyleBackColor = true;
			updateCheckBox.CheckedChanged += UpdateCheckBox_CheckedChanged;
			updateCheckBox.MouseEnter += UpdateCheck_MouseEnter;
			updateCheckBox.MouseLeave += UpdateCheck_MouseLeave;
			balloonCheckBox.AutoSize = true;
			balloonCheckBox.Location = new Point(6, 111);
			balloonCheckBox.Name = StringTable.GetString3956();
			balloonCheckBox.Size = new Size(78, 17);
			balloonCheckBox.TabIndex = 2;
			balloonCheckBox.Text = StringTable.GetString3957();
			balloonCheckBox.UseVisualStyleBackColor = true;
			balloonCheckBox.CheckedChanged += BalloonCheckBox_CheckedChanged;
			balloonCheckBox.MouseEnter += Balloon_MouseEnter;
			balloonCheckBox.MouseLeave += Balloon_MouseLeave;
			startMinimizedCheckBox.AutoSize = true;
			startMinimizedCheckBox.Checked = true;
			startMinimizedCheckBox.CheckState = CheckState.Checked;
			startMinimizedCheckBox.Location = new Point(6, 42);
			startMinimizedCheckBox.Name = StringTable.GetString3774();
			startMinimizedCheckBox.Size = new Size(97, 17);
			startMinimizedCheckBox.TabIndex = 1;
			startMinimizedCheckBox.Text = StringTable.GetString3958();
			startMinimizedCheckBox.UseVisualStyleBackColor = true;
			startMinimizedCheckBox.CheckedChanged += StartMinimizedCheckBox_CheckedChanged;
			startMinimizedCheckBox.MouseEnter += StartMinimized_MouseEnter;
			startMinimizedCheckBox.MouseLeave += StartMinimized_MouseLeave;
			generalApplyButton.Enabled = false;
			generalApplyButton.Location = new Point(58, 219);
			generalApplyButton.Name = StringTable.GetString3959();
			generalApplyButton.Size = new Size(66, 23);
			generalApplyButton.TabIndex = 1;
			generalApplyButton.Text = StringTable.ResolveString1522();
			generalApplyButton.UseVisualStyleBackColor = true;
			generalApplyButton.Click += GeneralApplyButton_Click;
			tabControl.Controls.Add(generalTab);
			tabControl.Controls.Add(powerTab);
			tabControl.Controls.Add(behaviourTab);
			tabControl.Controls.Add(activeColorsTab);
			tabControl.Controls.Add(rulesColorsTab);
			tabControl.Location = new Point(5, 5);
			tabControl.Name = StringTable.GetString3960();
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(340, 289);
			tabControl.TabIndex = 0;
			rulesColorsPanel.BackColor = SystemColors.Window;
			rulesColorsPanel.BorderStyle = BorderStyle.FixedSingle;
			rulesColorsPanel.Location = new Point(5, 5);
			rulesColorsPanel.Name = StringTable.GetString3961();
			rulesColorsPanel.Size = new Size(322, 253);
			rulesColorsTab.Controls.Add(rulesColorsPanel);
			rulesColorsPanel.Controls.Add(selectedRowGroup);
			rulesColorsPanel.Controls.Add(disabledRulesGroup);
			rulesColorsPanel.Controls.Add(rulesGroup);
			rulesColorsPanel.Controls.Add(rulesColorsDefaultsButton);
			rulesColorsPanel.Controls.Add(rulesColorsCloseButton);
			rulesColorsPanel.Controls.Add(rulesColorsApplyButton);
			rulesColorsTab.BackColor = SystemColors.Control;
			rulesColorsTab.Location = new Point(4, 22);
			rulesColorsTab.Name = StringTable.GetString3962();
			rulesColorsTab.Size = new Size(332, 263);
			rulesColorsTab.TabIndex = 4;
			rulesColorsTab.Text = StringTable.Text3595();
			rulesColorsTab.UseVisualStyleBackColor = true;
			selectedRowGroup.Controls.Add(selectedRowColorTextBox);
			selectedRowGroup.Controls.Add(selectedRowColorButton);
			selectedRowGroup.Location = new Point(3, 104);
			selectedRowGroup.Margin = new Padding(2, 2, 2, 2);
			selectedRowGroup.Name = StringTable.ResolveString1532();
			selectedRowGroup.Padding = new Padding(2, 2, 2, 2);
			selectedRowGroup.Size = new Size(315, 46);
			selectedRowGroup.TabIndex = 35;
			selectedRowGroup.TabStop = false;
			selectedRowGroup.Text = StringTable.GetString3963();
			selectedRowColorTextBox.BackColor = Color.SlateGray;
			selectedRowColorTextBox.Location = new Point(70, 15);
			selectedRowColorTextBox.Name = StringTable.GetString3964();
			selectedRowColorTextBox.ReadOnly = true;
			selectedRowColorTextBox.Size = new Size(115, 20);
			selectedRowColorTextBox.TabIndex = 29;
			selectedRowColorTextBox.Text = StringTable.GetString3965();
			selectedRowColorTextBox.MouseEnter += SelectedRowColor_MouseEnter;
			selectedRowColorTextBox.MouseLeave += SelectedRowColor_MouseLeave;
			selectedRowColorButton.Location = new Point(191, 15);
			selectedRowColorButton.Name = StringTable.GetString3966();
			selectedRowColorButton.Size = new Size(53, 21);
			selectedRowColorButton.TabIndex = 30;
			selectedRowColorButton.Text = StringTable.GetString2072();
			selectedRowColorButton.UseVisualStyleBackColor = true;
			selectedRowColorButton.Click += SelectedRowColorButton_Click;
			disabledRulesGroup.Controls.Add(disabledRuleCellColorButton);
			disabledRulesGroup.Controls.Add(disabledRuleCellColorTextBox);
			disabledRulesGroup.Controls.Add(disabledRuleFontStyleComboBox);
			disabledRulesGroup.Controls.Add(disabledRuleFontStyleLabel);
			disabledRulesGroup.Controls.Add(disabledRuleFontColorTextBox);
			disabledRulesGroup.Controls.Add(disabledRuleFontColorButton);
			disabledRulesGroup.Location = new Point(163, 2);
			disabledRulesGroup.Margin = new Padding(2, 2, 2, 2);
			disabledRulesGroup.Name = StringTable.GetString3967();
			disabledRulesGroup.Padding = new Padding(2, 2, 2, 2);
			disabledRulesGroup.Size = new Size(154, 98);
			disabledRulesGroup.TabIndex = 34;
			disabledRulesGroup.TabStop = false;
			disabledRulesGroup.Text = StringTable.Text3633();
			disabledRuleCellColorButton.Location = new Point(80, 43);
			disabledRuleCellColorButton.Name = StringTable.GetString3968();
			disabledRuleCellColorButton.Size = new Size(53, 21);
			disabledRuleCellColorButton.TabIndex = 36;
			disabledRuleCellColorButton.Text = StringTable.GetString2072();
			disabledRuleCellColorButton.UseVisualStyleBackColor = true;
			disabledRuleCellColorButton.Click += DisabledRuleCellColorButton_Click;
			disabledRuleCellColorTextBox.BackColor = Color.White;
			disabledRuleCellColorTextBox.ForeColor = Color.DimGray;
			disabledRuleCellColorTextBox.Location = new Point(7, 43);
			disabledRuleCellColorTextBox.Name = StringTable.GetString3969();
			disabledRuleCellColorTextBox.ReadOnly = true;
			disabledRuleCellColorTextBox.Size = new Size(69, 20);
			disabledRuleCellColorTextBox.TabIndex = 35;
			disabledRuleCellColorTextBox.Text = StringTable.GetString3903();
			disabledRuleCellColorTextBox.MouseEnter += DisabledRuleCellColor_MouseEnter;
			disabledRuleCellColorTextBox.MouseLeave += DisabledRuleCellColor_MouseLeave;
			disabledRuleFontStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			disabledRuleFontStyleComboBox.FormattingEnabled = true;
			disabledRuleFontStyleComboBox.Items.AddRange(new object[4]
			{
				StringTable.GetString3881(),
				StringTable.GetString3882(),
				StringTable.GetString3883(),
				StringTable.GetString3884()
			});
			disabledRuleFontStyleComboBox.Location = new Point(60, 66);
			disabledRuleFontStyleComboBox.Margin = new Padding(2, 2, 2, 2);
			disabledRuleFontStyleComboBox.Name = StringTable.GetString3970();
			disabledRuleFontStyleComboBox.Size = new Size(73, 21);
			disabledRuleFontStyleComboBox.TabIndex = 34;
			disabledRuleFontStyleComboBox.SelectedIndexChanged += DisabledRuleFontStyleComboBox_SelectedIndexChanged;
			disabledRuleFontStyleComboBox.MouseEnter += DisabledRuleFontStyle_MouseEnter;
			disabledRuleFontStyleComboBox.MouseLeave += DisabledRuleFontStyle_MouseLeave;
			disabledRuleFontStyleLabel.AutoSize = true;
			disabledRuleFontStyleLabel.Location = new Point(4, 70);
			disabledRuleFontStyleLabel.Margin = new Padding(2, 0, 2, 0);
			disabledRuleFontStyleLabel.Name = StringTable.GetString2102();
			disabledRuleFontStyleLabel.Size = new Size(55, 13);
			disabledRuleFontStyleLabel.TabIndex = 33;
			disabledRuleFontStyleLabel.Text = StringTable.GetString3971();
			disabledRuleFontColorTextBox.BackColor = Color.White;
			disabledRuleFontColorTextBox.ForeColor = Color.DimGray;
			disabledRuleFontColorTextBox.Location = new Point(7, 19);
			disabledRuleFontColorTextBox.Name = StringTable.GetString3972();
			disabledRuleFontColorTextBox.ReadOnly = true;
			disabledRuleFontColorTextBox.Size = new Size(69, 20);
			disabledRuleFontColorTextBox.TabIndex = 32;
			disabledRuleFontColorTextBox.Text = StringTable.GetString3905();
			disabledRuleFontColorTextBox.MouseEnter += DisabledRuleFontColor_MouseEnter;
			disabledRuleFontColorTextBox.MouseLeave += DisabledRuleFontColor_MouseLeave;
			disabledRuleFontColorButton.Location = new Point(80, 19);
			disabledRuleFontColorButton.Name = StringTable.GetString3973();
			disabledRuleFontColorButton.Size = new Size(53, 21);
			disabledRuleFontColorButton.TabIndex = 31;
			disabledRuleFontColorButton.Text = StringTable.GetString2072();
			disabledRuleFontColorButton.UseVisualStyleBackColor = true;
			disabledRuleFontColorButton.Click += DisabledRuleFontColorButton_Click;
			rulesGroup.Controls.Add(ruleFontStyleComboBox);
			rulesGroup.Controls.Add(ruleFontStyleLabel);
			rulesGroup.Controls.Add(ruleFontColorTextBox);
			rulesGroup.Controls.Add(ruleFontColorButton);
			rulesGroup.Controls.Add(ruleCellColorTextBox);
			rulesGroup.Controls.Add(ruleCellColorButton);
			rulesGroup.Location = new Point(3, 2);
			rulesGroup.Margin = new Padding(2, 2, 2, 2);
			rulesGroup.Name = StringTable.GetString3974();
			rulesGroup.Padding = new Padding(2, 2, 2, 2);
			rulesGroup.Size = new Size(154, 98);
			rulesGroup.TabIndex = 33;
			rulesGroup.TabStop = false;
			rulesGroup.Text = StringTable.GetString3975();
			ruleFontStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ruleFontStyleComboBox.FormattingEnabled = true;
			ruleFontStyleComboBox.Items.AddRange(new object[4]
			{
				StringTable.GetString3881(),
				StringTable.GetString3882(),
				StringTable.GetString3883(),
				StringTable.GetString3884()
			});
			ruleFontStyleComboBox.Location = new Point(60, 66);
			ruleFontStyleComboBox.Margin = new Padding(2, 2, 2, 2);
			ruleFontStyleComboBox.Name = StringTable.GetString3976();
			ruleFontStyleComboBox.Size = new Size(73, 21);
			ruleFontStyleComboBox.TabIndex = 30;
			ruleFontStyleComboBox.SelectedIndexChanged += RuleFontStyleComboBox_SelectedIndexChanged;
			ruleFontStyleComboBox.MouseEnter += RuleFontStyle_MouseEnter;
			ruleFontStyleComboBox.MouseLeave += RuleFontStyle_MouseLeave;
			ruleFontStyleLabel.AutoSize = true;
			ruleFontStyleLabel.Location = new Point(4, 70);
			ruleFontStyleLabel.Margin = new Padding(2, 0, 2, 0);
			ruleFontStyleLabel.Name = StringTable.GetString2124();
			ruleFontStyleLabel.Size = new Size(55, 13);
			ruleFontStyleLabel.TabIndex = 29;
			ruleFontStyleLabel.Text = StringTable.GetString3971();
			ruleFontColorTextBox.BackColor = Color.White;
			ruleFontColorTextBox.Font = new Font(StringTable.GetString1226(), 7.8f, FontStyle.Bold, GraphicsUnit.Point, 161);
			ruleFontColorTextBox.ForeColor = Color.Black;
			ruleFontColorTextBox.Location = new Point(7, 19);
			ruleFontColorTextBox.Name = StringTable.GetString3977();
			ruleFontColorTextBox.ReadOnly = true;
			ruleFontColorTextBox.Size = new Size(69, 19);
			ruleFontColorTextBox.TabIndex = 25;
			ruleFontColorTextBox.Text = StringTable.GetString3905();
			ruleFontColorTextBox.MouseEnter += RuleFontColor_MouseEnter;
			ruleFontColorTextBox.MouseLeave += RuleFontColor_MouseLeave;
			ruleFontColorButton.Location = new Point(80, 19);
			ruleFontColorButton.Name = StringTable.GetString3978();
			ruleFontColorButton.Size = new Size(53, 21);
			ruleFontColorButton.TabIndex = 28;
			ruleFontColorButton.Text = StringTable.GetString2072();
			ruleFontColorButton.UseVisualStyleBackColor = true;
			ruleFontColorButton.Click += RuleFontColorButton_Click;
			ruleCellColorTextBox.BackColor = SystemColors.ControlLightLight;
			ruleCellColorTextBox.Font = new Font(StringTable.GetString1226(), 7.8f, FontStyle.Bold, GraphicsUnit.Point, 161);
			ruleCellColorTextBox.Location = new Point(7, 43);
			ruleCellColorTextBox.Name = StringTable.GetString3979();
			ruleCellColorTextBox.ReadOnly = true;
			ruleCellColorTextBox.Size = new Size(69, 19);
			ruleCellColorTextBox.TabIndex = 26;
			ruleCellColorTextBox.Text = StringTable.GetString3903();
			ruleCellColorTextBox.MouseEnter += RuleCellColor_MouseEnter;
			ruleCellColorTextBox.MouseLeave += RuleCellColor_MouseLeave;
			ruleCellColorButton.Location = new Point(80, 43);
			ruleCellColorButton.Name = StringTable.GetString3980();
			ruleCellColorButton.Size = new Size(53, 21);
			ruleCellColorButton.TabIndex = 27;
			ruleCellColorButton.Text = StringTable.GetString2072();
			ruleCellColorButton.UseVisualStyleBackColor = true;
			ruleCellColorButton.Click += RuleCellColorButton_Click;
			rulesColorsDefaultsButton.Enabled = false;
			rulesColorsDefaultsButton.Location = new Point(128, 219);
			rulesColorsDefaultsButton.Name = StringTable.GetString3981();
			rulesColorsDefaultsButton.Size = new Size(66, 23);
			rulesColorsDefaultsButton.TabIndex = 12;
			rulesColorsDefaultsButton.Text = StringTable.DefaultsText();
			rulesColorsDefaultsButton.UseVisualStyleBackColor = true;
			rulesColorsDefaultsButton.Click += RulesColorsDefaultsButton_Click;
			rulesColorsCloseButton.Location = new Point(199, 219);
			rulesColorsCloseButton.Name = StringTable.GetString3982();
			rulesColorsCloseButton.Size = new Size(66, 23);
			rulesColorsCloseButton.TabIndex = 11;
			rulesColorsCloseButton.Text = StringTable.GetString1220();
			rulesColorsCloseButton.UseVisualStyleBackColor = true;
			rulesColorsCloseButton.Click += RulesColorsCloseButton_Click;
			rulesColorsApplyButton.Enabled = false;
			rulesColorsApplyButton.Location = new Point(58, 219);
			rulesColorsApplyButton.Name = StringTable.GetString3983();
			rulesColorsApplyButton.Size = new Size(66, 23);
			rulesColorsApplyButton.TabIndex = 10;
			rulesColorsApplyButton.Text = StringTable.ResolveString1522();
			rulesColorsApplyButton.UseVisualStyleBackColor = true;
			rulesColorsApplyButton.Click += RulesColorsApplyButton_Click;
			openFileDialog.CheckFileExists = false;
			userActivityCheckBox.AutoSize = true;
			userActivityCheckBox.Checked = true;
			userActivityCheckBox.CheckState = CheckState.Checked;
			userActivityCheckBox.Location = new Point(6, 111);
			userActivityCheckBox.Name = StringTable.GetString3984();
			userActivityCheckBox.Size = new Size(118, 17);
			userActivityCheckBox.TabIndex = 7;
			userActivityCheckBox.Text = StringTable.GetString3985();
			userActivityCheckBox.UseVisualStyleBackColor = true;
			userActivityCheckBox.CheckedChanged += UserActivityCheckBox_CheckedChanged;
			userActivityCheckBox.MouseEnter += UserActivity_MouseEnter;
			userActivityCheckBox.MouseLeave += UserActivity_MouseLeave;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(350, 299);
			Controls.Add(tabControl);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			HelpButton = true;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.GetString3986();
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringTable.GetString3987();
			HelpButtonClicked += SettingsForm_HelpButtonClicked;
			Load += SettingsForm_Load;
			KeyUp += SettingsForm_KeyUp;
			powerTab.ResumeLayout(performLayout: false);
			powerGroup.ResumeLayout(performLayout: false);
			powerGroup.PerformLayout();
			activeColorsTab.ResumeLayout(performLayout: false);
			disabledFontGroup.ResumeLayout(performLayout: false);
			disabledFontGroup.PerformLayout();
			highlightGroup.ResumeLayout(performLayout: false);
			highlightGroup.PerformLayout();
			activeCellGroup.ResumeLayout(performLayout: false);
			activeCellGroup.PerformLayout();
			behaviourTab.ResumeLayout(performLayout: false);
			behaviourGroup.ResumeLayout(performLayout: false);
			behaviourGroup.PerformLayout();
			generalTab.ResumeLayout(performLayout: false);
			filesGroup.ResumeLayout(performLayout: false);
			filesGroup.PerformLayout();
			startupGroup.ResumeLayout(performLayout: false);
			startupGroup.PerformLayout();
			tabControl.ResumeLayout(performLayout: false);
			rulesColorsTab.ResumeLayout(performLayout: false);
			selectedRowGroup.ResumeLayout(performLayout: false);
			selectedRowGroup.PerformLayout();
			disabledRulesGroup.ResumeLayout(performLayout: false);
			disabledRulesGroup.PerformLayout();
			rulesGroup.ResumeLayout(performLayout: false);
			rulesGroup.PerformLayout();
			ResumeLayout(performLayout: false);
		}
	}
}
