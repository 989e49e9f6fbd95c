/*
 * Shows a small always-on-top countdown dialog for one rule of a RuleEngine and lets the user take
 * either the snooze path or the shutdown path before the default one is taken. The constructor
 * sets the title, the label text and the button captions, and picks the default button from
 * MainForm.ShowStatusBar. Load then starts a 100 ms System.Timers.Timer. Its Elapsed handler runs
 * on a pool thread, so it reaches the controls only through SetButtonText, FinishCountdown and
 * CloseForm, which re-post themselves to the UI thread with BeginInvoke. A click, or a countdown
 * that reaches zero, goes through ApplySelection, which records the choice in the RuleEngine's
 * per-rule arrays at RuleIndex and closes the form; closing stops the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using AutoStandByPro;
using Localization;
using Timer = System.Timers.Timer;

namespace AutoStandByUi
{
    /// <summary>
    /// Must be constructed on the UI thread, and must be loaded before the timer exists, because
    /// the timer is only created in SnoozeForm_Load.
    /// </summary>
    public class CountdownForm : System.Windows.Forms.Form
    {
        #region Variables
        private int SnoozeInterval = 100; // 100 ms aka 0,1s
        /// <summary>
        /// Owning main form, used for logging, for ShowStatusBar, for IsCpuWatchEnabled and for the
        /// Ctrl+P and Ctrl+R commands.
        /// </summary>
        private MainForm AtcoContext;
        /// <summary>
        /// Shared rule state; this form writes isLocked, hasWarned and skipped at RuleIndex, so
        /// RuleIndex must be a valid index into those arrays.
        /// </summary>
        private RuleEngine ptr_atc_rules;
        private string ptr_str_params;
        private string ptr_str_comb;
        private string ptr_stm_comb;
        /// <summary>
        /// Per-rule countdown values; the entry at RuleIndex is shown in the default button's
        /// caption, and the countdown finishes once it is at or below zero.
        /// </summary>
        private double[] ptr_dbl_times;
        private System.Timers.Timer timer1;
        /// <summary>
        /// Index of this rule in ptr_dbl_times, BattAction and the RuleEngine arrays; it is set
        /// from the constructor's currenttime.
        /// </summary>
        private int RuleIndex;
        /// <summary>
        /// Snapshot of ShowStatusBar taken at construction; true makes snooze the default for
        /// FinishCountdown, false makes shutdown the default.
        /// </summary>
        private bool snoozeDefaultAction;
        /// <summary>
        /// Per-rule flags read at RuleIndex on every tick; a false entry cancels the dialog and
        /// marks the rule skipped.
        /// </summary>
        private bool[] BattAction;
        private AutoStandByPro.Rule ptr_rule;
        private int iRuleID;
        private bool isClickedButton;

        #endregion Variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button snooze;
        private System.Windows.Forms.Button shutdown;
        private System.Windows.Forms.RichTextBox lblTimer;

        #region Custom 

        /// <summary>
        /// Argument order matters: str1 is the window title, str2 the label text, str3 the snooze
        /// caption, str4 the shutdown caption, uns the per-rule BattAction flags, snoozeinterval
        /// the countdown values and currenttime the rule index. The countdown value at currenttime
        /// must exist or the caption step throws.
        /// </summary>
        public CountdownForm(MainForm eo, AutoStandByPro.Rule ru, RuleEngine ao, string str1, bool[] uns, string str2, string str3, string str4, double[] snoozeinterval, int currenttime)
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            AtcoContext = eo;
            AtcoContext.Logger.WriteLog(ActivityLog.info, StringTable.GetString4021() + ru);
            ptr_atc_rules = ao;
            this.Text = str1;
            BattAction = uns;
            lblTimer.SelectionAlignment = HorizontalAlignment.Center;
            lblTimer.Text = str2;
            lblTimer.SelectionChanged += new EventHandler(DisableTextSelection);
            ptr_dbl_times = snoozeinterval;
            ptr_str_params = str2;
            ptr_str_comb = str3;
            ptr_stm_comb = str4;
            ptr_rule = ru;
            iRuleID = ru.GetTriggerID();
            // For a ByDate rule that repeats, an extend caption is swapped first; this runs before
            // the next check, so the next check sees the swapped text.
            if ((iRuleID == Trigger.ByDate) && (!Trigger.IsOnced(ru.TriggerSettings)) && (ptr_stm_comb == StringTable.ExtendButtonText()))
            {
                str4 = StringTable.GetString4022();
                ptr_stm_comb = StringTable.GetString4022();
            }
            // For ByDate and AfterSpecificTime rules, an extend caption is turned into the snooze
            // caption; both the local copy and the stored one change, so the caption set now and
            // the one rebuilt on each tick agree.
            if ((iRuleID == Trigger.ByDate) || (iRuleID == Trigger.AfterSpecificTime))
            {
                if (str4 == StringTable.ExtendButtonText())
                {
                    str4 = StringTable.SnoozeButtonText();
                    ptr_stm_comb = StringTable.SnoozeButtonText();
                }
            }
            this.SetButtonText(StringTable.LoadString2593(), str3);
            this.SetButtonText(StringTable.GetString4023(), str4);
            // Only the default button gets focus and the countdown suffix; the other button keeps
            // its plain caption.
            snoozeDefaultAction = eo.ShowStatusBar;
            if (snoozeDefaultAction)
            {
                snooze.Select();
                // The caption is the base text, then a separator string, then the countdown value,
                // then a closing bracket; OnTimerElapsed rebuilds the same format on every tick.
                this.SetButtonText(StringTable.LoadString2593(), str3 + StringTable.CachedString2804() + ptr_dbl_times[currenttime].ToString() + StringTable.CloseBracket());

            }
            else
            {
                shutdown.Select();
                this.SetButtonText(StringTable.GetString4023(), str4 + StringTable.CachedString2804() + ptr_dbl_times[currenttime].ToString() + StringTable.CloseBracket());
            }
            RuleIndex = currenttime;
            TopMost = true;
        }

        /// <summary>
        /// Creates the timer, so until the form has loaded there are no ticks and closing has no
        /// timer to stop.
        /// </summary>
        private void SnoozeForm_Load(object sender, EventArgs e)
        {
            int FormMainHeight = 0;
            int FormMainWidth = 0;
            try
            {

                //Start timer
                this.FormClosing += new FormClosingEventHandler(SnoozeForm_FormClosing);
                // System.Timers.Timer raises Elapsed on a thread-pool thread every 100 ms, which
                // is why every UI update from OnTimerElapsed is marshalled.
                timer1 = new System.Timers.Timer(SnoozeInterval);
                timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimerElapsed);
                timer1.Enabled = true;
                TopMost = true;
                FormMainHeight = lblTimer.Height;
                FormMainWidth = lblTimer.Width;

                // Sizes the form around the label: at the designer size of 164 by 32 the form
                // becomes 184 by 117, leaving room for the buttons at y 50.
                Size = new Size(FormMainWidth + 20, FormMainHeight + 85);
            }
            catch (Exception ex)
            {
                AtcoContext.Logger.WriteLog(ActivityLog.err, StringTable.GetString4024() + ex.Message + StringTable.ErrorSuffix());
                AtcoContext.Logger.WriteLog(ActivityLog.var, StringTable.GetString4025() + TopMost + StringTable.Separator() + isClickedButton + StringTable.Separator() + FormMainHeight + StringTable.Separator() + FormMainWidth);
            }
        }

        /// <summary>
        /// Runs on every selection change in the read-only label and moves the caret to the end, so
        /// the user cannot keep a highlighted selection in the label.
        /// </summary>
        private void DisableTextSelection(object sender, EventArgs e)
        {
            try
            {
                if (lblTimer.SelectionStart != lblTimer.TextLength)
                {
                    lblTimer.SelectionStart = lblTimer.TextLength + 1;
                }
            }
            catch (Exception ex)
            {
                AtcoContext.Logger.WriteLog(ActivityLog.err, StringTable.GetString4026() + ex.Message + StringTable.ErrorSuffix());
            }
        }

        /// <summary>
        /// Disables the timer so no further ticks touch the form or the rule arrays after it starts
        /// to close; if the form never loaded, timer1 is null, and the catch logs that state
        /// instead.
        /// </summary>
        private void SnoozeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.err, StringTable.GetString4027() + ex.Message + StringTable.ErrorSuffix());
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.var, StringTable.GetString4025() + AtcoContext?.ToString());
                if (AtcoContext != null)
                {
                    ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.var, StringTable.GetString4025() + AtcoContext.wakeCount.ToString() + StringTable.Separator() + AtcoContext.wakeRequested);
                }
            }
        }

        /// <summary>
        /// Common end point for clicks and for the countdown; the argument must be one of the two
        /// action strings passed by snooze_Click or shutdown_Click.
        /// </summary>
        private void ApplySelection(string ActionUserSelection)
        {
            try
            {
                // Marks the rule as locked for both choices before the branch that decides
                // hasWarned.
                ptr_atc_rules.isLocked[RuleIndex] = true;
                // The snooze action sets hasWarned to true and the shutdown action sets it to
                // false; any other string leaves hasWarned unchanged but still locks the rule and
                // closes the form.
                if (ActionUserSelection == StringTable.GetString4028())
                {
                    ptr_atc_rules.hasWarned[RuleIndex] = true;
                }
                else if (ActionUserSelection == StringTable.GetString4023())
                {
                    ptr_atc_rules.hasWarned[RuleIndex] = false;
                }
                // Close raises FormClosing, which stops the timer.
                Close();
            }
            catch (Exception ex)
            {
                AtcoContext.Logger.WriteLog(ActivityLog.err, StringTable.GetString4029() + ex.Message + StringTable.ErrorSuffix());
                if (ptr_atc_rules != null)
                {
                    AtcoContext.Logger.WriteLog(ActivityLog.var, StringTable.GetString4030() + ptr_atc_rules.isLocked[RuleIndex] + StringTable.Separator() + ActionUserSelection + StringTable.Separator() + ptr_atc_rules.hasWarned[RuleIndex] + StringTable.Separator() + RuleIndex);
                }
            }
        }

        /// <summary>
        /// Same path that FinishCountdown takes when snooze is the default.
        /// </summary>
        private void snooze_Click(object sender, EventArgs e)
        {
            ApplySelection(StringTable.GetString4028());
        }

        private void shutdown_Click(object sender, EventArgs e)
        {
            ApplySelection(StringTable.GetString4023());
        }

        /// <summary>
        /// Runs on a pool thread every 100 ms; the steps are to refresh the caption, to finish if
        /// the countdown is at zero, and then to cancel if the rule's BattAction flag is false or
        /// CPU watch is on. Finishing and cancelling can both be posted in the same tick.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Reads the live ShowStatusBar, whereas FinishCountdown uses the snapshot in
                // snoozeDefaultAction.
                if (AtcoContext.ShowStatusBar)
                {
                    this.SetButtonText(StringTable.LoadString2593(), ptr_str_comb + StringTable.CachedString2804() + ptr_dbl_times[RuleIndex].ToString() + StringTable.CloseBracket());
                }
                else
                {
                    this.SetButtonText(StringTable.GetString4023(), ptr_stm_comb + StringTable.CachedString2804() + ptr_dbl_times[RuleIndex].ToString() + StringTable.CloseBracket());
                }
                // At or below zero the timer is stopped first so that no later tick calls
                // FinishCountdown a second time, and then the default action is posted to the UI
                // thread.
                if (ptr_dbl_times[RuleIndex] <= 0.0)
                {
                    timer1.Enabled = false;
                    this.FinishCountdown();
                }
                // The cancel path unlocks the rule and marks it skipped instead of applying a
                // choice.
                if ((!BattAction[RuleIndex]) || AtcoContext.IsCpuWatchEnabled)
                {
                    ptr_atc_rules.isLocked[RuleIndex] = false;
                    ptr_atc_rules.skipped[RuleIndex] = true;
                    this.CloseForm();
                }
            }
            catch (Exception ex)
            {
                AtcoContext.Logger.WriteLog(ActivityLog.err, StringTable.GetString4031() + ex.Message + StringTable.ErrorSuffix());
                if (AtcoContext != null)
                {
                    AtcoContext.Logger.WriteLog(ActivityLog.var, StringTable.GetString4032() + AtcoContext.ShowStatusBar + StringTable.Separator() + isClickedButton + StringTable.Separator() + AtcoContext.IsCpuWatchEnabled + StringTable.Separator() + BattAction[RuleIndex] + StringTable.Separator() + ptr_atc_rules.isLocked[RuleIndex] + StringTable.Separator() + ptr_atc_rules.skipped[RuleIndex] + StringTable.Separator() + RuleIndex);
                }
            }

        }
        /// <summary>
        /// Re-posts itself to the UI thread when called from the timer thread; BeginInvoke does not
        /// wait, so the form closes after this returns.
        /// </summary>
        public void CloseForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CloseFormDelegate(this.CloseForm));
                return;
            }

            Close();
        }
        /// <summary>
        /// Applies the default action captured at construction, always on the UI thread.
        /// </summary>
        public void FinishCountdown()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new FinishCountdownDelegate(this.FinishCountdown));
                return;
            }
            if (snoozeDefaultAction)
            {
                ApplySelection(StringTable.GetString4028());
            }
            else
            {
                ApplySelection(StringTable.GetString4023());
            }
        }

        private delegate void CloseFormDelegate();
        private delegate void SetTextCallback(string stolka1, string stolka2);
        private delegate void FinishCountdownDelegate();

        /// <summary>
        /// ctl names which button to change: the snooze key or the shutdown key; any other key
        /// changes nothing.
        /// </summary>
        public void SetButtonText(string ctl, string value)
        {
            // The call is marshalled only when both buttons report a cross-thread call, and then
            // it re-enters SetButtonText on the UI thread with the same arguments.
            if (this.snooze.InvokeRequired && this.shutdown.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(this.SetButtonText);
                this.BeginInvoke(d, new object[] { ctl, value });
            }
            else
            {
                if (ctl == StringTable.LoadString2593())
                {
                    snooze.Text = value;
                }
                if (ctl == StringTable.GetString4023())
                {
                    shutdown.Text = value;
                }
            }
        }

        private void snooze_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these shortcuts reach the form even while a
        /// button has focus.
        /// </summary>
        private void SnoozeForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+P asks for a yes or no answer and, on yes, passes the application name to
            // ApplyCommand on the main form.
            if ((e.Control) && (e.KeyCode == Keys.P))
            {
                DialogResult ok = MessageBox.Show(StringTable.GetString4033(), StringTable.GetString4034(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ok == DialogResult.Yes)
                {
                    AtcoContext.ApplyCommand(StringTable.AppName());
                }
            }
            if ((e.Control) && (e.KeyCode == Keys.R))
            {
                // Ctrl+R asks with the No button as default, so pressing Enter does not stop the
                // wake timers.
                if (MessageBox.Show(StringTable.RestartQuestion(), StringTable.RestartTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    AtcoContext.StopWakeTimers();
                }
            }

        }

        #region Component stuff
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: label at the top, the two 80-pixel buttons side by side at y 50, no
        /// control box and always on top; Load and KeyUp are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.snooze = new System.Windows.Forms.Button();
            this.shutdown = new System.Windows.Forms.Button();
            this.lblTimer = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // snooze
            // 
            this.snooze.Location = new System.Drawing.Point(4, 50);
            this.snooze.Margin = new System.Windows.Forms.Padding(2);
            this.snooze.Name = StringTable.LoadString2593();
            this.snooze.Size = new System.Drawing.Size(80, 22);
            this.snooze.TabIndex = 0;
            this.snooze.Text = StringTable.GetString4035();
            this.snooze.UseVisualStyleBackColor = true;
            this.snooze.Click += new System.EventHandler(this.snooze_Click);
            // 
            // shutdown
            // 
            this.shutdown.Location = new System.Drawing.Point(88, 50);
            this.shutdown.Margin = new System.Windows.Forms.Padding(2);
            this.shutdown.Name = StringTable.GetString4023();
            this.shutdown.Size = new System.Drawing.Size(80, 22);
            this.shutdown.TabIndex = 1;
            this.shutdown.Text = StringTable.GetString4023();
            this.shutdown.UseVisualStyleBackColor = true;
            this.shutdown.Click += new System.EventHandler(this.shutdown_Click);
            // 
            // lblTimer
            // 
            this.lblTimer.BackColor = System.Drawing.SystemColors.Control;
            this.lblTimer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTimer.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.lblTimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTimer.Location = new System.Drawing.Point(4, 6);
            this.lblTimer.Margin = new System.Windows.Forms.Padding(2);
            this.lblTimer.Name = StringTable.GetString4036();
            this.lblTimer.ReadOnly = true;
            this.lblTimer.Size = new System.Drawing.Size(164, 32);
            this.lblTimer.TabIndex = 2;
            this.lblTimer.Text = StringTable.TimerText();
            this.lblTimer.MouseEnter += new System.EventHandler(this.snooze_MouseEnter);
            // 
            // SnoozeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(170, 84);
            this.ControlBox = false;
            this.Controls.Add(this.lblTimer);
            this.Controls.Add(this.shutdown);
            this.Controls.Add(this.snooze);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetString4037();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = StringTable.GetString4037();
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SnoozeForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SnoozeForm_KeyUp);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Snooze Custom

    }
}
