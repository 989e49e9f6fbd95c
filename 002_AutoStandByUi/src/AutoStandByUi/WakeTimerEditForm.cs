/*
 * Edits one wake timer event in a Windows Forms dialog. The user picks a trigger kind from a
 * four-node tree, sets a start date and time, a repeat count and, for the weekly kind, days of the
 * week, while a read-only text box shows a running description. Every control change goes through
 * UpdateDescription, which stores the current trigger in the shared tag field, rebuilds the
 * description, refills the days array and enables OK only for a start that is not in the past. On
 * OK, ApplySettings writes those values into the event and hands it to the owning
 * WakeTimerListForm, either as an update or as a new event. The isTimerStandBy flag chooses
 * between those two paths, decides whether Load fills the controls from the event, picks the help
 * topic and, through the debug field, whether closing asks for confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoStandByUi
{
    public class WakeTimerEditForm : Form
    {
        /// <summary>
        /// Copied from the owner's IsWakeEnabled in the event constructors; RepeatTextBox_KeyUp
        /// uses it only to choose a balloon or a rectangular validation tip.
        /// </summary>
        bool isTimerEvent;
        /// <summary>
        /// When true, FormClosing asks the user to confirm and can cancel the close. Load sets it
        /// false for the editing path, and ApplySettings clears it just before its own Close so
        /// that a completed save closes without asking.
        /// </summary>
        bool debug;

        /// <summary>
        /// Value given to mode when the constructor receives a null or empty event list.
        /// </summary>
        private const int AddWakeTimerEvent = 1; //Default

        /// <summary>
        /// Owning list form. ApplySettings passes the finished event to it, and the constructors
        /// read its IsWakeEnabled, so it must not be null there.
        /// </summary>
        private WakeTimerListForm wakeTimer;

        /// <summary>
        /// Created by the two event constructors and disposed by DisposeToolTip once a close goes
        /// ahead.
        /// </summary>
        private ToolTip balloonToolTip;

        private TreeNode prevTreeNode;
        /// <summary>
        /// Name of the current trigger, written only by UpdateDescription. The date, time, repeat
        /// and day handlers pass it back in, and ApplySettings stores it in the event. It starts
        /// null, so any rebuild before the first trigger selection matches no branch.
        /// </summary>
        private string tag;

        /// <summary>
        /// Existing events; the editing constructor takes the event to edit from this list by
        /// index.
        /// </summary>
        private List<AutoStandByPro.WakeTimerEvent> wakeTimerEvents;

        /// <summary>
        /// Event being edited: a fresh event numbered by wakeTimerEventNo when adding, or the list
        /// element at that index when editing.
        /// </summary>
        private AutoStandByPro.WakeTimerEvent wakeTimerEvt;

        /// <summary>
        /// One flag per weekday, indexed by WakeTimerEvent's day constants. It is allocated only in
        /// the weekly branch of UpdateDescription, so for other triggers ApplySettings passes null
        /// or the array left by an earlier weekly selection.
        /// </summary>
        private bool[] days;

        /// <summary>
        /// Holds wakeTimerEventNo, or AddWakeTimerEvent for an empty list; the editing constructor
        /// uses it as the list index.
        /// </summary>
        private int mode;
        /// <summary>
        /// True only when built by the editing constructor; it selects the editing path in Load,
        /// ShowHelp and ApplySettings.
        /// </summary>
        private bool isTimerStandBy;

        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private GroupBox groupBoxTrigger;
        private TreeView treeViewTrigger;
        private GroupBox groupBoxDesc;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private Label label2;
        private TextBox repeatTextBox;
        private Label label1;
        private CheckBox checkBoxSun;
        private CheckBox checkBoxMon;
        private CheckBox checkBoxWed;
        private CheckBox checkBoxTue;
        private CheckBox checkBoxSat;
        private CheckBox checkBoxFri;
        private CheckBox checkBoxThu;
        private GroupBox groupBox5;
        private TextBox textBoxDesc;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// Builds, scales and hooks the controls only; the owner, event list, event and tooltip
        /// fields stay null.
        /// </summary>
        public WakeTimerEditForm()
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
        }

        /// <summary>
        /// Adding constructor. It creates a new event numbered wakeTimerEventNo and leaves
        /// isTimerStandBy false, so Load keeps the default one-time trigger and ApplySettings adds
        /// the event to the owner.
        /// </summary>
        public WakeTimerEditForm(WakeTimerListForm wakeTimer, List<AutoStandByPro.WakeTimerEvent> wakeTimerEvents, int wakeTimerEventNo)
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            this.wakeTimer = wakeTimer;
            isTimerEvent = wakeTimer.IsWakeEnabled;
            this.wakeTimerEvents = wakeTimerEvents;

            // mode takes the passed number only when events already exist. With a null or empty
            // list it falls back to 1, while the new event is still numbered wakeTimerEventNo.
            if (this.wakeTimerEvents != null && this.wakeTimerEvents.Count > 0)
            {
                this.mode = wakeTimerEventNo;
            }
            else
            {
                this.mode = WakeTimerEditForm.AddWakeTimerEvent;
            }

            this.wakeTimerEvt = new AutoStandByPro.WakeTimerEvent(wakeTimerEventNo);
            this.balloonToolTip = new ToolTip();
            isTimerStandBy = false;

        }
        /// <summary>
        /// Editing constructor. wakeTimerEventNo is used directly as a list index, so the list must
        /// be non-null and the index must lie in 0..Count-1, or ElementAt throws before the form is
        /// shown.
        /// </summary>
        public WakeTimerEditForm(WakeTimerListForm wakeTimer, List<AutoStandByPro.WakeTimerEvent> wakeTimerEvents, int wakeTimerEventNo, bool isTimerStandBy)
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            this.wakeTimer = wakeTimer;
            this.isTimerEvent = wakeTimer.IsWakeEnabled;
            this.wakeTimerEvents = wakeTimerEvents;
            this.mode = wakeTimerEventNo;
            this.wakeTimerEvt = wakeTimerEvents.ElementAt(mode);
            this.balloonToolTip = new ToolTip();
            this.isTimerStandBy = isTimerStandBy;
        }

        /// <summary>
        /// Setting Cancel keeps Windows Forms from entering its context-help pointer mode after the
        /// title-bar help button is pressed, so the button acts the same as F1.
        /// </summary>
        private void WakeTimerEditForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShowHelp();
            e.Cancel = true;
        }

        /// <summary>
        /// Chooses one of two help topics by isTimerStandBy. Any failure is logged at the error and
        /// parameter levels and shown in an error box instead of propagating to the caller.
        /// </summary>
        private void ShowHelp()
        {
            string strError = Localization.StringTable.Empty();
            try
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4094());

                if (isTimerStandBy)
                {
                    MainForm.ShowHelp(this, Localization.StringTable.GetCachedString4095());
                }
                else
                {
                    MainForm.ShowHelp(this, Localization.StringTable.GetString4039());
                }

            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4096() + ex.Message + Localization.StringTable.MessageSuffix());
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ParameterDebugMode, Localization.StringTable.GetCachedString4097() + strError);
                MessageBox.Show(Localization.StringTable.GetCachedString4098() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.HelpErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The steps run in order. FormClosing is hooked first, then the time picker is set one
        /// hour ahead and the one-time layout is applied. For editing, Continue then overwrites
        /// these defaults with the stored event, so its values win over the defaults.
        /// </summary>
        private void WakeTimerEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4099());

                this.FormClosing += new FormClosingEventHandler(this.WakeTimerEditForm_FormClosing);

                // Setting Value raises TimePicker_ValueChanged while tag is still null, so only
                // the past-time check runs here. Only the time part counts, because
                // UpdateDescription pairs it with the date picker's day: at 23:30 this gives 00:30
                // on that day.
                dateTimePicker1.Value = DateTime.Now.AddHours(1);

                //default
                TreeNode treeNode = new TreeNode();
                treeNode.Name = Localization.StringTable.TriggerOneTime();
                // A detached node with only Name set is enough, because SelectTrigger reads
                // nothing but Name; the tree's own selection is left unchanged.
                this.SelectTrigger(treeNode);

                //From StandBy
                if (isTimerStandBy)
                {
                    // Editing path: Continue fills the controls from the event, and debug stays
                    // false so that closing never asks. In the adding path debug is true, and
                    // FormClosing asks before discarding input.
                    this.Continue();
                    this.debug = false;
                }
                else
                {
                    this.debug = true;
                }

                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                dateTimePicker1.CustomFormat = Localization.StringTable.ResolveString1621();


                ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4100());
            }
            catch (Exception ex)
            {
                // Any failure is logged together with the two flags and shown to the user, and the
                // form still opens with whatever was set before the failure.
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4101() + ex.Message + Localization.StringTable.MessageSuffix());
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ParameterDebugMode, Localization.StringTable.GetCachedString4102() + isTimerStandBy.ToString() + Localization.StringTable.ParameterSeparator() + debug.ToString());
                MessageBox.Show(Localization.StringTable.GetCachedString4101() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.GetCachedString4103(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies an existing event into the controls. The pickers and repeat box are set before
        /// the tree node because each picker assignment raises ValueChanged and a rebuild with the
        /// current tag. Selecting the node then raises AfterSelect, which runs SelectTrigger and a
        /// full rebuild for the event's trigger. GetInitializedDate must return at least two
        /// values: index 0 feeds the date picker and index 1 the time picker.
        /// </summary>
        private void Continue()
        {
            buttonOk.Text = Localization.StringTable.ResolveString1536();

            DateTime[] fromWhenDT = this.wakeTimerEvt.GetInitializedDate();

            dateTimePicker2.Value = fromWhenDT[0];
            dateTimePicker1.Value = fromWhenDT[1];
            // Setting Text raises no KeyUp, so the repeat count reaches the description only
            // through the rebuilds that follow.
            this.repeatTextBox.Text = this.wakeTimerEvt.GetRepeat().ToString(); ;
            string repeatWhich = this.wakeTimerEvt.GetTrigger();

            // The node indexes follow the AddRange order in InitializeComponent (one-time,
            // repeating, periodic, weekly), so reordering the tree means changing these indexes. A
            // trigger that matches none of the four leaves the one-time layout from Load.
            if (repeatWhich == Localization.StringTable.TriggerOneTime())
            {
                this.treeViewTrigger.SelectedNode = treeViewTrigger.Nodes[0];
            }
            else if (repeatWhich == Localization.StringTable.TriggerRepeating())
            {
                this.treeViewTrigger.SelectedNode = treeViewTrigger.Nodes[1];
            }
            else if (repeatWhich == Localization.StringTable.TriggerPeriodic())
            {
                this.treeViewTrigger.SelectedNode = treeViewTrigger.Nodes[2];
            }
            else if (repeatWhich == Localization.StringTable.TriggerWeekly())
            {
                this.treeViewTrigger.SelectedNode = treeViewTrigger.Nodes[3];

                // Only true flags are applied, and each one raises CheckedChanged and a rebuild,
                // so the days array and the OK button match the event after the last day is set.
                // The returned array must have an entry at every day constant.
                bool[] thisDays = this.wakeTimerEvt.GetDays();

                if (thisDays[AutoStandByPro.WakeTimerEvent.SUNDAY])
                {
                    this.checkBoxSun.Checked = true;
                }
                if (thisDays[AutoStandByPro.WakeTimerEvent.MONDAY])
                {
                    this.checkBoxMon.Checked = true;
                }
                if (thisDays[AutoStandByPro.WakeTimerEvent.TUESDAY])
                {
                    this.checkBoxTue.Checked = true;
                }
                if (thisDays[AutoStandByPro.WakeTimerEvent.WEDNESDAY])
                {
                    this.checkBoxWed.Checked = true;
                }
                if (thisDays[AutoStandByPro.WakeTimerEvent.THURSDAY])
                {
                    this.checkBoxThu.Checked = true;
                }
                if (thisDays[AutoStandByPro.WakeTimerEvent.FRIDAY])
                {
                    this.checkBoxFri.Checked = true;
                }
                if (thisDays[AutoStandByPro.WakeTimerEvent.SATURDAY])
                {
                    this.checkBoxSat.Checked = true;
                }
            }
        }

        /// <summary>
        /// Runs for every close: the Cancel button, Escape, the title-bar close and the Close at
        /// the end of ApplySettings. With debug true, Yes disposes the tooltip and lets the close
        /// continue, while No sets e.Cancel and keeps the dialog open. With debug false the tooltip
        /// is disposed without asking.
        /// </summary>
        private void WakeTimerEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4104());

                //If ok is false
                if (debug)
                {
                    DialogResult res = MessageBox.Show(Localization.StringTable.GetCachedString4105(), Localization.StringTable.GetCachedString4106(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (res == DialogResult.Yes)
                    {
                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4107());
                        this.DisposeToolTip();
                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4108());
                    }
                    else
                    {
                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.DisableDebugMode, Localization.StringTable.GetCachedString4109());
                        e.Cancel = true;
                    }
                }
                else
                {
                    //Close When Scheduled Close  
                    ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4108());
                    this.DisposeToolTip();
                }

            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4110() + ex.Message + Localization.StringTable.MessageSuffix());
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ParameterDebugMode, Localization.StringTable.GetCachedString4111() + this.debug.ToString());
                MessageBox.Show(Localization.StringTable.GetCachedString4110() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.GetCachedString4112(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hides every trigger-specific control. SelectTrigger calls it first and then shows only
        /// what the chosen trigger uses, so switching triggers leaves no stray controls visible.
        /// Checked states and the repeat text are kept.
        /// </summary>
        private void HideRepeatControls()
        {
            this.repeatTextBox.Visible = false;
            this.label1.Visible = false;
            this.label2.Visible = false;
            this.checkBoxSun.Visible = false;
            this.checkBoxMon.Visible = false;
            this.checkBoxTue.Visible = false;
            this.checkBoxWed.Visible = false;
            this.checkBoxThu.Visible = false;
            this.checkBoxFri.Visible = false;
            this.checkBoxSat.Visible = false;

        }

        /// <summary>
        /// Called only from FormClosing, after the close has been accepted.
        /// </summary>
        private void DisposeToolTip()
        {
            balloonToolTip.Hide(this);
            this.DisposeObject(balloonToolTip);
        }

        /// <summary>
        /// A null argument is skipped. Any other object is cast to IDisposable, so passing a type
        /// that does not implement it would throw InvalidCastException.
        /// </summary>
        private void DisposeObject(Object obj)
        {
            if (obj != null)
                ((IDisposable)obj).Dispose();
            obj = null;
        }

        /// <summary>
        /// Treats a character as a digit when its one-character string parses with Int32.TryParse.
        /// For example, '7' gives false, while 'a', '-' and ' ' give true.
        /// </summary>
        private bool IsNotDigit(char c)
        {
            int n = 0;

            if (Int32.TryParse(c.ToString(), out n))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Returns true for an empty string, because the loop never runs; RepeatTextBox_KeyUp
        /// checks for empty text separately.
        /// </summary>
        private bool IsAllDigits(string src)
        {
            foreach (char c in src)
            {
                if (IsNotDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates the repeat count on every key release. Non-empty text with a non-digit, such
        /// as "1a", shows a warning tip for 5000 ms at half the box width and at its bottom edge,
        /// and skips the rebuild, so OK keeps its last state. "12" hides the tip and rebuilds with
        /// the stored tag, and empty text only hides the tip.
        /// </summary>
        private void RepeatTextBox_KeyUp(object sender, EventArgs e)
        {
            try
            {


                //Balloon or Not
                if (isTimerEvent)
                {
                    balloonToolTip.IsBalloon = true;
                }
                else
                {
                    balloonToolTip.IsBalloon = false;
                }


                string repeatText = repeatTextBox.Text;


                if (this.repeatTextBox.Text != Localization.StringTable.Empty() && !IsAllDigits(repeatText))
                {
                    balloonToolTip.SetToolTip(repeatTextBox, Localization.StringTable.LoadString1841());

                    balloonToolTip.Show(Localization.StringTable.LoadString1841(), repeatTextBox, repeatTextBox.Width / 2, repeatTextBox.Height, 5000);
                }
                else
                {
                    balloonToolTip.Hide(this);

                    if (repeatText != null)
                        if (repeatText != Localization.StringTable.Empty() && repeatTextBox.Text != Localization.StringTable.Empty())
                        {
                            this.UpdateDescription(tag);
                        }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4113() + ex.Message + Localization.StringTable.MessageSuffix());
            }
        }

        /// <summary>
        /// Fires both for user clicks and for the SelectedNode assignments in Continue, so both
        /// paths end in SelectTrigger.
        /// </summary>
        private void TreeViewTrigger_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.SelectTrigger(e.Node);
                prevTreeNode = e.Node;
            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4114() + ex.Message + Localization.StringTable.MessageSuffix());
            }
        }

        /// <summary>
        /// Lays out the controls for the chosen trigger and sets the group caption. label1.Text is
        /// set before UpdateDescription because the description copies it as the repeat unit. The
        /// trigger name passed to UpdateDescription becomes the shared tag. A node whose Name
        /// matches none of the four leaves every optional control hidden and tag unchanged.
        /// </summary>
        private void SelectTrigger(TreeNode treeNode)
        {
            this.HideRepeatControls();

            if (treeNode.Name == Localization.StringTable.TriggerOneTime())
            {
                groupBoxDesc.Text = Localization.StringTable.GetCachedString4115();
                this.UpdateDescription(Localization.StringTable.TriggerOneTime());
            }
            if (treeNode.Name == Localization.StringTable.TriggerRepeating())
            {
                groupBoxDesc.Text = Localization.StringTable.GetCachedString4116();
                label1.Text = Localization.StringTable.RepeatUnitText();
                this.repeatTextBox.Visible = true;
                this.label1.Visible = true;
                this.label2.Visible = true;
                this.UpdateDescription(Localization.StringTable.TriggerRepeating());
            }
            if (treeNode.Name == Localization.StringTable.TriggerPeriodic())
            {
                groupBoxDesc.Text = Localization.StringTable.GetCachedString4117();
                label1.Text = Localization.StringTable.ResolveString1580();
                this.repeatTextBox.Visible = true;
                this.label1.Visible = true;
                this.label2.Visible = true;
                this.UpdateDescription(Localization.StringTable.TriggerPeriodic());
            }
            if (treeNode.Name == Localization.StringTable.TriggerWeekly())
            {
                groupBoxDesc.Text = Localization.StringTable.GetCachedString4118();
                label1.Text = Localization.StringTable.GetCachedString4119();
                this.repeatTextBox.Visible = true;
                this.label1.Visible = true;
                this.label2.Visible = true;
                this.checkBoxSun.Visible = true;
                this.checkBoxMon.Visible = true;
                this.checkBoxTue.Visible = true;
                this.checkBoxWed.Visible = true;
                this.checkBoxThu.Visible = true;
                this.checkBoxFri.Visible = true;
                this.checkBoxSat.Visible = true;
                this.UpdateDescription(Localization.StringTable.TriggerWeekly());
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            //ExitButton
            this.Close();
        }

        /// <summary>
        /// Rebuilds the description and decides whether OK is enabled. The start is the date part
        /// of the date picker plus a TimeSpan whose hours, minutes and seconds are three integers
        /// formatted out of the time picker's time of day. A start before now replaces the text
        /// with a single message and disables OK for every trigger; otherwise the branch chosen by
        /// tag writes the text. Exceptions are only logged and leave the description as far as it
        /// was built.
        /// </summary>
        private void UpdateDescription(string tag)
        {
            // Set to now so the catch block can log a value even if the failure happens before the
            // start is computed.
            DateTime oneMinitesLater = DateTime.Now;
            try
            {

                textBoxDesc.Text = Localization.StringTable.GetCachedString4120();

                // Stored first so the caller's tag is kept even if a later step throws; each
                // branch reassigns the same value.
                this.tag = tag;

                oneMinitesLater = dateTimePicker2.Value.Date;
                TimeSpan t = new TimeSpan(Convert.ToInt32(dateTimePicker1.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1699())),
                                  Convert.ToInt32(dateTimePicker1.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1700())),
                                  Convert.ToInt32(dateTimePicker1.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1701())));
                // The TimeSpan has only three integer parts, so any sub-second part of the picker
                // is not carried into the start.
                oneMinitesLater = oneMinitesLater.Date + t;

                // Example: with the time picker at 08:00, the date picker on the current day and
                // the clock at 09:15, 08:00 is earlier, so OK is disabled until a later time or
                // day is picked. A start exactly equal to now passes, since the comparison is
                // strict.
                if (oneMinitesLater < DateTime.Now)
                {
                    textBoxDesc.Text = Localization.StringTable.GetCachedString4121();
                    this.buttonOk.Enabled = false;
                }
                else
                {
                    // One-time text uses only the date and time; the repeat count is left out.
                    if (tag == Localization.StringTable.TriggerOneTime())
                    {
                        //Trigger Date and Trigger Time
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1703() + dateTimePicker2.Value.ToString(Localization.StringTable.GetCachedString4122()) + Localization.StringTable.ResolveString1705()
                        +dateTimePicker1.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.MessageSuffix();

                        this.tag = Localization.StringTable.TriggerOneTime();
                        this.buttonOk.Enabled = true;
                    }
                    else if (tag == Localization.StringTable.TriggerRepeating())
                    {
                        //Trigger Date and Trigger Time, Repeat
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1708() + repeatTextBox.Text + Localization.StringTable.RepeatUnitSeparator() + label1.Text + Localization.StringTable.GetCachedString4123() + dateTimePicker2.Value.ToString(Localization.StringTable.GetCachedString4122()) + Localization.StringTable.ResolveString1705()
                       + dateTimePicker1.Value.ToString(Localization.StringTable.ResolveString1706())+ Localization.StringTable.MessageSuffix();

                        this.tag = Localization.StringTable.TriggerRepeating();
                        this.buttonOk.Enabled = true;
                    }
                    else if (tag == Localization.StringTable.TriggerPeriodic())
                    {
                        //Trigger Date and Trigger Time, Repeat
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1708() + repeatTextBox.Text + Localization.StringTable.RepeatUnitSeparator() + label1.Text + Localization.StringTable.GetCachedString4123() + dateTimePicker2.Value.ToString(Localization.StringTable.GetCachedString4122()) + Localization.StringTable.ResolveString1705()
                       + dateTimePicker1.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.MessageSuffix();

                        this.tag = Localization.StringTable.TriggerPeriodic();
                        this.buttonOk.Enabled = true;
                    }
                    else if (tag == Localization.StringTable.TriggerWeekly())
                    {
                        //For Only Weekly
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1708() + repeatTextBox.Text + Localization.StringTable.RepeatUnitSeparator() + label1.Text;
                        // Drops the last character of the appended unit text before the day list
                        // begins.
                        textBoxDesc.Text = textBoxDesc.Text.Substring(0, textBoxDesc.Text.Length - 1);
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.GetCachedString4124();
                        // A new array on each rebuild, and every index is set in both branches
                        // below, so days unchecked since the last rebuild do not stay true.
                        this.days = new bool[7];

                        if (checkBoxSun.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1720();
                            days[AutoStandByPro.WakeTimerEvent.SUNDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.SUNDAY] = false;
                        }
                        if (checkBoxMon.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1714();
                            days[AutoStandByPro.WakeTimerEvent.MONDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.MONDAY] = false;
                        }
                        if (checkBoxTue.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1715();
                            days[AutoStandByPro.WakeTimerEvent.TUESDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.TUESDAY] = false;
                        }
                        if (checkBoxWed.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1716();
                            days[AutoStandByPro.WakeTimerEvent.WEDNESDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.WEDNESDAY] = false;
                        }
                        if (checkBoxThu.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1717();
                            days[AutoStandByPro.WakeTimerEvent.THURSDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.THURSDAY] = false;
                        }
                        if (checkBoxFri.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1718();
                            days[AutoStandByPro.WakeTimerEvent.FRIDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.FRIDAY] = false;
                        }
                        if (checkBoxSat.Checked)
                        {
                            textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1719();
                            days[AutoStandByPro.WakeTimerEvent.SATURDAY] = true;
                        }
                        else
                        {
                            days[AutoStandByPro.WakeTimerEvent.SATURDAY] = false;
                        }

                        // Cuts two trailing characters from the day list before the closing text
                        // is added. Substring throws if fewer than two characters remain, and the
                        // catch then only logs.
                        textBoxDesc.Text = textBoxDesc.Text.Substring(0, textBoxDesc.Text.Length - 2);
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.ResolveString1721();

                        //Trigger Date and Trigger Time, Repeat, Days
                        textBoxDesc.Text = textBoxDesc.Text + Localization.StringTable.GetCachedString4123() + dateTimePicker2.Value.ToString(Localization.StringTable.GetCachedString4122()) + Localization.StringTable.ResolveString1705()  + dateTimePicker1.Value.ToString(Localization.StringTable.ResolveString1706())
                          + Localization.StringTable.MessageSuffix();

                        this.tag = Localization.StringTable.TriggerWeekly();

                        // Weekly needs at least one day as well as a future start before OK is
                        // enabled.
                        if (AtLeastOneDayIsTrue())
                        {
                            this.buttonOk.Enabled = true;
                        }
                        else
                        {
                            this.buttonOk.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4125() + ex.Message + Localization.StringTable.MessageSuffix());
                // Logs the tag and the computed start, which is still now if the failure came
                // before it was computed.
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ParameterDebugMode, Localization.StringTable.GetCachedString4126() + this.tag + Localization.StringTable.ParameterSeparator() + oneMinitesLater.ToString());
            }
        }

        /// <summary>
        /// Returns true at the first checked box, in Sunday-to-Saturday order, and false only when
        /// all seven are clear. It reads the check boxes directly, so it does not depend on the
        /// days array having been built.
        /// </summary>
        private bool AtLeastOneDayIsTrue()
        {
            if (checkBoxSun.Checked)
            {
                return true;
            }
            else if (checkBoxMon.Checked)
            {
                return true;
            }
            else if (checkBoxTue.Checked)
            {
                return true;
            }
            else if (checkBoxWed.Checked)
            {
                return true;
            }
            else if (checkBoxThu.Checked)
            {
                return true;
            }
            else if (checkBoxFri.Checked)
            {
                return true;
            }
            else if (checkBoxSat.Checked)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Both pickers rebuild with the stored tag, so each change re-checks the start against the
        /// current time.
        /// </summary>
        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        private void TimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        /// <summary>
        /// OK is clickable only while the last rebuild left it enabled, but ApplySettings repeats
        /// the past-time check because time may have passed since then.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            this.ApplySettings();
        }

        /// <summary>
        /// Saves the dialog's values. Convert.ToInt32 on the repeat text throws for empty,
        /// non-digit or out-of-range text, for example "2147483648", and the catch then logs it,
        /// shows an error box and keeps the form open. On the editing path InitializeWakeTimer has
        /// already run by the time that conversion fails.
        /// </summary>
        private void ApplySettings()
        {
            DateTime oneMinitesLater = DateTime.Now;
            try
            {
                oneMinitesLater = dateTimePicker2.Value.Date;
                TimeSpan t = new TimeSpan(Convert.ToInt32(dateTimePicker1.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1699())),
                                   Convert.ToInt32(dateTimePicker1.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1700())),
                                   Convert.ToInt32(dateTimePicker1.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1701())));
                oneMinitesLater = oneMinitesLater.Date + t;

                //The Time of Trigger After Current Time!!
                //Notify the user if past time is selected and don't chagne the configuration of WakeTimer
                if (oneMinitesLater < DateTime.Now)
                {
                    textBoxDesc.Text = Localization.StringTable.GetCachedString4121();
                    buttonOk.Enabled = false;
                }
                else
                {
                    // Editing resets the event and sets its parameters, then calls SelectEvent on
                    // the owner. Adding sets the parameters, adds the event to the owner and then
                    // advances the owner's next id, in that order.
                    if (isTimerStandBy)
                    {
                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4127() + wakeTimerEvt?.ToString() + Localization.StringTable.LogValueSuffix());

                        wakeTimerEvt.InitializeWakeTimer();

                        wakeTimerEvt.SetParameters(this.tag, dateTimePicker2.Value, dateTimePicker1.Value, Convert.ToInt32(this.repeatTextBox.Text), this.days);

                        wakeTimer.SelectEvent(wakeTimerEvt);

                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4128());

                    }
                    else
                    {
                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4129() + wakeTimerEvt?.ToString() + Localization.StringTable.LogValueSuffix());

                        wakeTimerEvt.SetParameters(this.tag, dateTimePicker2.Value, dateTimePicker1.Value, Convert.ToInt32(this.repeatTextBox.Text), this.days);

                        wakeTimer.AddWakeTimerEvent(wakeTimerEvt);
                        wakeTimer.IncrementNextId();
                        ActivityLog.Write(MainForm.logFilePath, ActivityLog.EnableDebugMode, Localization.StringTable.GetCachedString4130());
                    }

                    // Cleared before Close so that FormClosing skips the confirmation prompt for a
                    // completed save.
                    debug = false;

                    this.Close();

                }

            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ErrorDebugMode, Localization.StringTable.GetCachedString4131() + ex.Message + Localization.StringTable.MessageSuffix());
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.ParameterDebugMode, Localization.StringTable.GetCachedString4132() + isTimerStandBy.ToString() + Localization.StringTable.ParameterSeparator() + oneMinitesLater.ToString() + Localization.StringTable.ParameterSeparator() + debug.ToString());
                // The failure box does not close the form, so the user can correct the input and
                // press OK again.
                MessageBox.Show(Localization.StringTable.GetCachedString4131() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.GetCachedString4133(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CheckBoxSun_CheckedChanged(object sender, EventArgs e)
        {
            // Each day box rebuilds the description. Only the weekly branch reads the boxes,
            // refilling days and re-evaluating OK; for the other triggers the boxes are hidden.
            this.UpdateDescription(this.tag);
        }

        private void CheckBoxMon_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        private void CheckBoxTue_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        private void CheckBoxWed_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        private void CheckBoxThu_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        private void CheckBoxFri_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        private void CheckBoxSat_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateDescription(this.tag);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even when a child
        /// control has focus. Escape goes through FormClosing exactly like Cancel, prompt included.
        /// </summary>
        private void WakeTimerEditForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.F1)
            {
                this.ShowHelp();
            }
        }


        /// <summary>
        /// Disposes the designer container. The tooltip is created without a container, so it is
        /// not in it and is disposed separately in FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode rootNode = new TreeNode(Localization.StringTable.TriggerOneTime());
            TreeNode standByPowerModeNode = new TreeNode(Localization.StringTable.TriggerRepeating());
            TreeNode setPowerModeNode = new TreeNode(Localization.StringTable.TriggerPeriodic());
            TreeNode childNode = new TreeNode(Localization.StringTable.TriggerWeekly());
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.groupBoxDesc = new System.Windows.Forms.GroupBox();
            this.checkBoxSat = new System.Windows.Forms.CheckBox();
            this.checkBoxFri = new System.Windows.Forms.CheckBox();
            this.checkBoxThu = new System.Windows.Forms.CheckBox();
            this.checkBoxWed = new System.Windows.Forms.CheckBox();
            this.checkBoxTue = new System.Windows.Forms.CheckBox();
            this.checkBoxMon = new System.Windows.Forms.CheckBox();
            this.checkBoxSun = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.repeatTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.groupBoxTrigger = new System.Windows.Forms.GroupBox();
            this.treeViewTrigger = new System.Windows.Forms.TreeView();
            this.panel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxDesc.SuspendLayout();
            this.groupBoxTrigger.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBoxDesc);
            this.panel1.Controls.Add(this.groupBoxTrigger);
            this.panel1.Location = new System.Drawing.Point(3, 5);
            this.panel1.Name = Localization.StringTable.LoadString2057();
            this.panel1.Size = new System.Drawing.Size(345, 150);
            this.panel1.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(284, 119);
            this.buttonCancel.Name = Localization.StringTable.GetCachedString4134();
            this.buttonCancel.Size = new System.Drawing.Size(56, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = Localization.StringTable.GetString2083();
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(ButtonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(284, 93);
            this.buttonOk.Name = Localization.StringTable.GetCachedString4091();
            this.buttonOk.Size = new System.Drawing.Size(56, 24);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = Localization.StringTable.GetString2084();
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(ButtonOk_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBoxDesc);
            this.groupBox5.Location = new System.Drawing.Point(3, 87);
            this.groupBox5.Name = Localization.StringTable.GetCachedString4135();
            this.groupBox5.Size = new System.Drawing.Size(278, 58);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = Localization.StringTable.GetString2089();
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.BackColor = System.Drawing.Color.White;
            this.textBoxDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDesc.Font = new System.Drawing.Font(Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxDesc.ForeColor = System.Drawing.Color.Purple;
            this.textBoxDesc.Location = new System.Drawing.Point(7, 14);
            this.textBoxDesc.Multiline = true;
            this.textBoxDesc.Name = Localization.StringTable.GetString2090();
            this.textBoxDesc.ReadOnly = true;
            this.textBoxDesc.Size = new System.Drawing.Size(263, 39);
            this.textBoxDesc.TabIndex = 0;
            // 
            // groupBoxDesc
            // 
            this.groupBoxDesc.Controls.Add(this.checkBoxSat);
            this.groupBoxDesc.Controls.Add(this.checkBoxFri);
            this.groupBoxDesc.Controls.Add(this.checkBoxThu);
            this.groupBoxDesc.Controls.Add(this.checkBoxWed);
            this.groupBoxDesc.Controls.Add(this.checkBoxTue);
            this.groupBoxDesc.Controls.Add(this.checkBoxMon);
            this.groupBoxDesc.Controls.Add(this.checkBoxSun);
            this.groupBoxDesc.Controls.Add(this.label1);
            this.groupBoxDesc.Controls.Add(this.repeatTextBox);
            this.groupBoxDesc.Controls.Add(this.label2);
            this.groupBoxDesc.Controls.Add(this.dateTimePicker1);
            this.groupBoxDesc.Controls.Add(this.dateTimePicker2);
            this.groupBoxDesc.Location = new System.Drawing.Point(84, 3);
            this.groupBoxDesc.Name = Localization.StringTable.GetCachedString4136();
            this.groupBoxDesc.Size = new System.Drawing.Size(255, 84);
            this.groupBoxDesc.TabIndex = 1;
            this.groupBoxDesc.TabStop = false;
            this.groupBoxDesc.Text = Localization.StringTable.GetCachedString4137();
            // 
            // checkBoxSat
            // 
            this.checkBoxSat.AutoSize = true;
            this.checkBoxSat.Location = new System.Drawing.Point(162, 62);
            this.checkBoxSat.Name = Localization.StringTable.GetCachedString4138();
            this.checkBoxSat.Size = new System.Drawing.Size(42, 17);
            this.checkBoxSat.TabIndex = 11;
            this.checkBoxSat.Text = Localization.StringTable.ResolveString1521();
            this.checkBoxSat.UseVisualStyleBackColor = true;
            this.checkBoxSat.Visible = false;
            this.checkBoxSat.CheckedChanged += new EventHandler(CheckBoxSat_CheckedChanged);
            // 
            // checkBoxFri
            // 
            this.checkBoxFri.AutoSize = true;
            this.checkBoxFri.Location = new System.Drawing.Point(115, 62);
            this.checkBoxFri.Name = Localization.StringTable.GetCachedString4139();
            this.checkBoxFri.Size = new System.Drawing.Size(37, 17);
            this.checkBoxFri.TabIndex = 10;
            this.checkBoxFri.Text = Localization.StringTable.ResolveString1515();
            this.checkBoxFri.UseVisualStyleBackColor = true;
            this.checkBoxFri.Visible = false;
            this.checkBoxFri.CheckedChanged += new EventHandler(CheckBoxFri_CheckedChanged);
            // 
            // checkBoxThu
            // 
            this.checkBoxThu.AutoSize = true;
            this.checkBoxThu.Location = new System.Drawing.Point(61, 62);
            this.checkBoxThu.Name = Localization.StringTable.GetCachedString4140();
            this.checkBoxThu.Size = new System.Drawing.Size(45, 17);
            this.checkBoxThu.TabIndex = 9;
            this.checkBoxThu.Text = Localization.StringTable.ResolveString1516();
            this.checkBoxThu.UseVisualStyleBackColor = true;
            this.checkBoxThu.Visible = false;
            this.checkBoxThu.CheckedChanged += new EventHandler(CheckBoxThu_CheckedChanged);
            // 
            // checkBoxWed
            // 
            this.checkBoxWed.AutoSize = true;
            this.checkBoxWed.Location = new System.Drawing.Point(8, 62);
            this.checkBoxWed.Name = Localization.StringTable.GetCachedString4141();
            this.checkBoxWed.Size = new System.Drawing.Size(49, 17);
            this.checkBoxWed.TabIndex = 8;
            this.checkBoxWed.Text = Localization.StringTable.ResolveString1517();
            this.checkBoxWed.UseVisualStyleBackColor = true;
            this.checkBoxWed.Visible = false;
            this.checkBoxWed.CheckedChanged += new EventHandler(CheckBoxWed_CheckedChanged);
            // 
            // checkBoxTue
            // 
            this.checkBoxTue.AutoSize = true;
            this.checkBoxTue.Location = new System.Drawing.Point(209, 41);
            this.checkBoxTue.Name = Localization.StringTable.GetCachedString4142();
            this.checkBoxTue.Size = new System.Drawing.Size(45, 17);
            this.checkBoxTue.TabIndex = 7;
            this.checkBoxTue.Text = Localization.StringTable.ResolveString1518();
            this.checkBoxTue.UseVisualStyleBackColor = true;
            this.checkBoxTue.Visible = false;
            this.checkBoxTue.CheckedChanged += new EventHandler(CheckBoxTue_CheckedChanged);
            // 
            // checkBoxMon
            // 
            this.checkBoxMon.AutoSize = true;
            this.checkBoxMon.Location = new System.Drawing.Point(162, 41);
            this.checkBoxMon.Name = Localization.StringTable.GetCachedString4143();
            this.checkBoxMon.Size = new System.Drawing.Size(47, 17);
            this.checkBoxMon.TabIndex = 6;
            this.checkBoxMon.Text = Localization.StringTable.ResolveString1519();
            this.checkBoxMon.UseVisualStyleBackColor = true;
            this.checkBoxMon.Visible = false;
            this.checkBoxMon.CheckedChanged += new EventHandler(CheckBoxMon_CheckedChanged);
            // 
            // checkBoxSun
            // 
            this.checkBoxSun.AutoSize = true;
            this.checkBoxSun.Location = new System.Drawing.Point(209, 62);
            this.checkBoxSun.Name = Localization.StringTable.GetCachedString4144();
            this.checkBoxSun.Size = new System.Drawing.Size(45, 17);
            this.checkBoxSun.TabIndex = 5;
            this.checkBoxSun.Text = Localization.StringTable.ResolveString1520();
            this.checkBoxSun.UseVisualStyleBackColor = true;
            this.checkBoxSun.Visible = false;
            this.checkBoxSun.CheckedChanged += new EventHandler(CheckBoxSun_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(100, 41);
            this.label1.Name = Localization.StringTable.GetCachedString4145();
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = Localization.StringTable.RepeatUnitText();
            this.label1.Visible = false;
            // 
            // repeatTextBox
            // 
            this.repeatTextBox.Location = new System.Drawing.Point(72, 38);
            this.repeatTextBox.Name = Localization.StringTable.GetString2099();
            this.repeatTextBox.Size = new System.Drawing.Size(27, 20);
            this.repeatTextBox.TabIndex = 3;
            this.repeatTextBox.Text = Localization.StringTable.RepeatDefaultText();
            this.repeatTextBox.Visible = false;
            this.repeatTextBox.KeyUp += new KeyEventHandler(RepeatTextBox_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 40);
            this.label2.Name = Localization.StringTable.GetString2095();
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = Localization.StringTable.GetString2096();
            this.label2.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = Localization.StringTable.Empty();
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new System.Drawing.Point(167, 14);
            this.dateTimePicker1.Name = Localization.StringTable.GetCachedString4146();
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(83, 20);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(TimePicker_ValueChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(6, 14);
            this.dateTimePicker2.Name = Localization.StringTable.GetCachedString4147();
            this.dateTimePicker2.Size = new System.Drawing.Size(155, 20);
            this.dateTimePicker2.TabIndex = 0;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(DatePicker_ValueChanged);
            // 
            // groupBoxTrigger
            // 
            this.groupBoxTrigger.Controls.Add(this.treeViewTrigger);
            this.groupBoxTrigger.Location = new System.Drawing.Point(4, 2);
            this.groupBoxTrigger.Name = Localization.StringTable.GetCachedString4148();
            this.groupBoxTrigger.Size = new System.Drawing.Size(76, 85);
            this.groupBoxTrigger.TabIndex = 0;
            this.groupBoxTrigger.TabStop = false;
            this.groupBoxTrigger.Text = Localization.StringTable.GetString2086();
            // 
            // treeViewTrigger
            // 
            this.treeViewTrigger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewTrigger.HideSelection = false;
            this.treeViewTrigger.Location = new System.Drawing.Point(1, 15);
            this.treeViewTrigger.Name = Localization.StringTable.GetString2086();
            rootNode.Name = Localization.StringTable.TriggerOneTime();
            rootNode.Text = Localization.StringTable.TriggerOneTime();
            standByPowerModeNode.Name = Localization.StringTable.TriggerRepeating();
            standByPowerModeNode.Text = Localization.StringTable.TriggerRepeating();
            setPowerModeNode.Name = Localization.StringTable.TriggerPeriodic();
            setPowerModeNode.Text = Localization.StringTable.TriggerPeriodic();
            childNode.Name = Localization.StringTable.TriggerWeekly();
            childNode.Text = Localization.StringTable.TriggerWeekly();
            this.treeViewTrigger.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            rootNode,
            standByPowerModeNode,
            setPowerModeNode,
            childNode});
            this.treeViewTrigger.Size = new System.Drawing.Size(69, 64);
            this.treeViewTrigger.TabIndex = 0;
            this.treeViewTrigger.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(TreeViewTrigger_AfterSelect);
            // 
            // WakeTimerEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 159);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.GetCachedString4149();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = Localization.StringTable.GetCachedString4150();
            this.Load += new System.EventHandler(WakeTimerEditForm_Load);
            this.KeyUp += new KeyEventHandler(WakeTimerEditForm_KeyUp);
            this.panel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxDesc.ResumeLayout(false);
            this.groupBoxDesc.PerformLayout();
            this.groupBoxTrigger.ResumeLayout(false);
            this.ResumeLayout(false);

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(WakeTimerEditForm_HelpButtonClicked);

        }
        #endregion
    }
}
