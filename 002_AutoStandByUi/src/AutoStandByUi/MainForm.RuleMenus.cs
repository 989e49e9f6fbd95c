/*
 * Handles the main window's menu and tray actions. It builds up to four timer rows for a settings
 * dialog, saves and imports the rule list as compressed files, adds preset rules that fire after a
 * fixed period, and pauses or resumes rule processing from command strings. ApplyCommand and
 * StopWakeTimers work as a pair. The first sets pauseSeconds, cancels wake timers and swaps the
 * window and tray icons; the second enables the wake timers again, swaps the icons back and goes
 * through ResetMenuChecks, which clears the pause state and saves it to appSettings. Both re-queue
 * themselves with BeginInvoke when rulesGrid needs a thread switch, so their effects can land
 * after the call returns. Apart from OnSaveRulesClicked, each method with logic of its own catches
 * its exceptions and passes them to Logger.A.
 */
using AutoStandByPro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Shortcuts;
using Localization;


namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Collects up to four rows for TimerSettingsForm in the parallel arrays titles,
        /// descriptions, icons and statuses, with count as the next free slot. Each block below
        /// adds at most one row: one for flags b/C/c, one for PowerManager2.ccg, one for D, and one
        /// for c together with D. Four slots therefore always suffice, and slots no block fills
        /// stay null and are handed to the dialog that way.
        /// </summary>
        private void OnTimerSetupClicked(object sender, EventArgs e)
        {
            Bitmap[] icons = new Bitmap[4];
            String[] titles = new String[4];
            String[] descriptions = new String[4];
            String[] statuses = new String[4];
            int count = 0;
            // firstSetting and secondSetting start at 0 and are passed by ref to every
            // PowerManager2.B(ref, ref) call below; whatever the last such call leaves in them is
            // what the verbose and error output show.
            uint firstSetting = 0;
            uint secondSetting = 0;

            try
            {
                // Without action flags no row is built and the dialog is not opened; the throw
                // sends control straight to the catch block, which reports the StringTable.Ib()
                // text.
                if (!this.HasActionFlags())
                {
                    throw new Exception(StringTable.Ib());
                }

                // When all three of b, C and c are set, a single row with the fixed
                // StringTable.IC() description covers them; otherwise the else branch composes a
                // description from just the flags that are set.
                if ((this.powerStatus.b == true) && (this.powerStatus.C == true) && (this.powerStatus.c == true))
                {
                    titles[count] = StringTable.gG();
                    descriptions[count] = StringTable.IC();
                    icons[count] = IconCache.K();
                    // Status rule shared by the first three row kinds: a false result from
                    // PowerManager2.B(ref, ref) gives StringTable.Ic(), a true result gives
                    // StringTable.ID().
                    if (PowerManager2.B(ref firstSetting, ref secondSetting) == false)
                    {
                        statuses[count] = StringTable.Ic();
                    }
                    else
                    {
                        statuses[count] = StringTable.ID();
                    }
                    count++;
                }
                else
                {
                    // The row is only started when at least one flag is set; with none set, the
                    // fragment steps below are skipped as well and count does not move, so no
                    // empty row is created.
                    if ((this.powerStatus.b == true) || (this.powerStatus.C == true) || (this.powerStatus.c == true))
                    {
                        titles[count] = StringTable.gG();
                        descriptions[count] = StringTable.Bv();
                        icons[count] = IconCache.K();
                    }

                    // Fragments are appended in the fixed order b, C, c. Example: with b and c set
                    // and C clear, the text becomes Bv() + GW() + GX().
                    if (this.powerStatus.b == true)
                    {
                        descriptions[count] = descriptions[count] + StringTable.GW();
                    }

                    if (this.powerStatus.C == true)
                    {
                        descriptions[count] = descriptions[count] + StringTable.Gw();
                    }

                    if (this.powerStatus.c == true)
                    {
                        descriptions[count] = descriptions[count] + StringTable.GX();
                    }

                    if ((this.powerStatus.b == true) || (this.powerStatus.C == true) || (this.powerStatus.c == true))
                    {
                        // Drops the last two characters of the assembled text before Bw() is
                        // appended, cutting the end of the final fragment. Example: if only C is
                        // set, Bv() + Gw() loses its last two characters and then gets Bw(). The
                        // composed text must hold at least two characters, otherwise Substring
                        // throws and control goes to the catch block.
                        descriptions[count] = descriptions[count].Substring(0, descriptions[count].Length - 2);
                        descriptions[count] = descriptions[count] + StringTable.Bw();
                        if (PowerManager2.B(ref firstSetting, ref secondSetting) == false)
                        {
                            statuses[count] = StringTable.Ic();
                        }
                        else
                        {
                            statuses[count] = StringTable.ID();
                        }
                        count++;
                    }
                }

                // This row depends on the static PowerManager2.ccg rather than on powerStatus and
                // can appear alongside the flag row, taking the next free slot.
                if (PowerManager2.ccg == true)
                {
                    titles[count] = StringTable.gG();
                    descriptions[count] = StringTable.Id();
                    icons[count] = IconCache.K();
                    if (PowerManager2.B(ref firstSetting, ref secondSetting) == false)
                    {
                        statuses[count] = StringTable.Ic();
                    }
                    else
                    {
                        statuses[count] = StringTable.ID();
                    }
                    count++;
                }

                // The status check is ordered: PowerManager2.D() is tried first, and the
                // argument-less PowerManager2.B() is only called when D() returned true. D() false
                // gives IF(), B() false gives Ic(), and both true give If().
                if (this.powerStatus.D == true)
                {
                    titles[count] = StringTable.IE();
                    descriptions[count] = StringTable.Ie();
                    icons[count] = IconCache.E();
                    if (PowerManager2.D() == false)
                    {
                        statuses[count] = StringTable.IF();
                    }
                    else if (PowerManager2.B() == false)
                    {
                        statuses[count] = StringTable.Ic();
                    }
                    else
                    {
                        statuses[count] = StringTable.If();
                    }
                    count++;
                }

                // Needs both c and D; either PowerManager2.e() or PowerManager2.D() returning
                // false gives IF(). Example: with c and D set and ccg false, slot 0 holds the flag
                // row, slot 1 the D row and slot 2 this row, count ends at 3 and slot 3 stays
                // null.
                if ((this.powerStatus.c == true) && (this.powerStatus.D == true))
                {
                    titles[count] = StringTable.hy();
                    descriptions[count] = StringTable.hZ();
                    icons[count] = IconCache.e();
                    if ((PowerManager2.e() == false) || (PowerManager2.D() == false))
                    {
                        statuses[count] = StringTable.IF();
                    }
                    else
                    {
                        statuses[count] = StringTable.If();
                    }
                    count++;
                }

                // All four slots are written out even when fewer were filled; a null slot
                // concatenates as an empty string, so the output keeps a fixed field layout
                // separated by StringTable.CA().
                if (this.VerboseLogging == true)
                {
                    this.Logger.A(LogLevel.C, StringTable.IG()
                    + titles[0] + StringTable.CA()
                    + titles[1] + StringTable.CA()
                    + titles[2] + StringTable.CA()
                    + titles[3] + StringTable.CA()
                    + descriptions[0] + StringTable.CA()
                    + descriptions[1] + StringTable.CA()
                    + descriptions[2] + StringTable.CA()
                    + descriptions[3] + StringTable.CA()
                    + statuses[0] + StringTable.CA()
                    + statuses[1] + StringTable.CA()
                    + statuses[2] + StringTable.CA()
                    + statuses[3] + StringTable.CA()
                    + this.powerStatus.b.ToString() + StringTable.CA()
                    + this.powerStatus.C.ToString() + StringTable.CA()
                    + this.powerStatus.c.ToString() + StringTable.CA()
                    + this.powerStatus.D.ToString() + StringTable.CA()
                    + this.powerStatus.h.ToString() + StringTable.CA()
                    + firstSetting.ToString() + StringTable.CA()
                    + secondSetting.ToString());
                }

                // ShowDialog blocks until the dialog closes, and any exception raised while it is
                // built or shown also ends in the catch block below.
                TimerSettingsForm timerForm = new TimerSettingsForm(this, StringTable.Ig(), titles, descriptions, icons, this.appSettings, statuses, TimerSettingsForm.ModeFirst, TimerSettingsForm.ModeSecond);
                timerForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                // The message goes to Logger.A at LogLevel.D and the stack trace at LogLevel.C;
                // the other catch blocks in this class follow the same pattern.
                this.Logger.A(LogLevel.D, StringTable.IA()
                + ex.Message + StringTable.D());

                this.Logger.A(LogLevel.C, StringTable.Ia()
                + ex.StackTrace + StringTable.D());

                // The arrays are allocated before the try block, so the partly filled rows reach
                // this output and show how far construction got before the failure.
                if ((titles != null) && (descriptions != null) && (statuses != null))
                {
                    this.Logger.A(LogLevel.C, StringTable.IG()
                    + titles[0] + StringTable.CA()
                    + titles[1] + StringTable.CA()
                    + titles[2] + StringTable.CA()
                    + titles[3] + StringTable.CA()
                    + descriptions[0] + StringTable.CA()
                    + descriptions[1] + StringTable.CA()
                    + descriptions[2] + StringTable.CA()
                    + descriptions[3] + StringTable.CA()
                    + statuses[0] + StringTable.CA()
                    + statuses[1] + StringTable.CA()
                    + statuses[2] + StringTable.CA()
                    + statuses[3] + StringTable.CA()
                    + this.powerStatus.b.ToString() + StringTable.CA()
                    + this.powerStatus.C.ToString() + StringTable.CA()
                    + this.powerStatus.c.ToString() + StringTable.CA()
                    + this.powerStatus.D.ToString() + StringTable.CA()
                    + this.powerStatus.h.ToString() + StringTable.CA()
                    + firstSetting.ToString() + StringTable.CA()
                    + secondSetting.ToString());
                }

                // SilentMode suppresses only the message box; the Logger.A calls above run
                // regardless.
                if (SilentMode == false)
                {
                    MessageBox.Show(StringTable.IA()
                    + ex.Message + StringTable.D(),
                    StringTable.IB(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Re-enables the main form and, only when the details form exists and is visible, that
        /// form as well; a hidden details form keeps its current Enabled state.
        /// </summary>
        public void RestoreWindowState()
        {
            try
            {
                this.Enabled = true;

                if ((this.detailsForm != null) && (this.detailsForm.Visible == true))
                {
                    this.detailsForm.Enabled = true;
                }

                if (this.VerboseLogging == true)
                {
                    // The verbose output reads detailsForm.Visible, so it is only produced when
                    // detailsForm is non-null.
                    if (this.detailsForm != null)
                    {
                        this.Logger.A(LogLevel.C, StringTable.IH() + this.Enabled.ToString() + StringTable.CA() + this.detailsForm.Visible.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message goes to Logger.A here; no message box is shown, so a failure in
                // this method is not visible to the user.
                this.Logger.A(LogLevel.D, StringTable.Ih()
                + ex.Message + StringTable.D());

                if (this.detailsForm != null)
                {
                    this.Logger.A(LogLevel.C, StringTable.IH() + this.Enabled.ToString() + StringTable.CA() + this.detailsForm.Visible.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the current rules list to a file chosen by the user, through SaveCompressed. The
        /// proposed file name is defaultFileName followed by the current time formatted with
        /// StringTable.II(), so saves made at different formatted times suggest different names.
        /// </summary>
        private void OnSaveRulesClicked(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FilterIndex = 1;
            // The dialog's own overwrite prompt is off because the method asks its own Yes/No
            // question below for files that already exist.
            dialog.OverwritePrompt = false;
            // The starting folder is an environment-variable path expanded at call time and
            // combined with a subfolder name; both parts come from StringTable.
            dialog.InitialDirectory = Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u());
            dialog.FileName = this.defaultFileName + DateTime.Now.ToString(StringTable.II());
            dialog.ShowHelp = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dialog.FileName) == true)
                {
                    // The overwrite confirmation defaults to No (Button2); answering No ends the
                    // method with nothing saved and no further message.
                    if (MessageBox.Show(StringTable.Ii() + dialog.FileName + StringTable.IJ(),
                        StringTable.Ij(),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // SaveCompressed reports success as a bool: true shows the saved path,
                        // false shows a fixed error text. The else branch repeats the same two
                        // outcomes for a file that does not exist yet.
                        if (this.SaveCompressed<List<Rule>>(this.rules, dialog.FileName) == true)
                        {
                            MessageBox.Show(StringTable.IK() + dialog.FileName + StringTable.D(), StringTable.Ik(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(StringTable.IL(), StringTable.Il(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                else
                {
                    if (this.SaveCompressed<List<Rule>>(this.rules, dialog.FileName) == true)
                    {
                        MessageBox.Show(StringTable.IK() + dialog.FileName + StringTable.D(), StringTable.Ik(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.IL(), StringTable.Il(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the rule list with one read from a file after the user confirms. The new list
        /// is first written to profilePath; only when that succeeds does it become this.rules and
        /// StartMonitoring run. A failed write therefore leaves both the in-memory list and
        /// monitoring unchanged, with no message shown.
        /// </summary>
        private void OnImportRulesClicked(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FilterIndex = 1;
                dialog.Multiselect = false;
                // CheckFileExists makes the dialog return OK only for a file that exists at that
                // moment.
                dialog.CheckFileExists = true;
                dialog.InitialDirectory = Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u());
                dialog.FileName = this.defaultFileName;
                dialog.ShowHelp = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The second confirmation defaults to No; declining goes to the else branch,
                    // which reports StringTable.IQ() both to Logger.A and in a message box.
                    if (MessageBox.Show(StringTable.IM(),
                        StringTable.Im(),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The chosen file name is recorded before loading, so a failed load still
                        // leaves a record of which file was attempted.
                        this.Logger.A(LogLevel.bwd, StringTable.IN()
                        + dialog.FileName + StringTable.D());

                        List<Rule> importedRules = this.LoadListCompressed<Rule>(dialog.FileName, true);

                        // An empty result counts as a failed import: the current rules stay in
                        // place and a warning naming the file is shown.
                        if (importedRules.Count == 0)
                        {
                            this.Logger.A(LogLevel.c, StringTable.In()
                            + dialog.FileName + StringTable.D());

                            MessageBox.Show(StringTable.In()
                            + dialog.FileName + StringTable.D(),
                            StringTable.IO(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            if (this.SaveCompressed<List<Rule>>(importedRules, this.profilePath) == true)
                            {
                                this.Logger.A(LogLevel.bwd, StringTable.Io());

                                // The success box is modal and comes before the assignment and
                                // StartMonitoring, so monitoring restarts with the new list only
                                // after the user dismisses it.
                                MessageBox.Show(StringTable.Io(), StringTable.IP(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                this.rules = importedRules;

                                this.Logger.A(LogLevel.bwd, StringTable.Ip());

                                this.StartMonitoring();
                            }
                        }
                    }
                    else
                    {
                        this.Logger.A(LogLevel.c, StringTable.IQ());

                        MessageBox.Show(StringTable.IQ(), StringTable.Iq(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.A(LogLevel.D, StringTable.IR()
                + ex.Message + StringTable.D());

                this.Logger.A(LogLevel.C, StringTable.Ir()
                + ex.StackTrace + StringTable.D());

                MessageBox.Show(StringTable.IR() + ex.Message + StringTable.D(), StringTable.IS(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds one rule that fires after a fixed period and hands it to the AddRule(Rule)
        /// overload. The rule number is rules.Count + 1; for example, with three rules already
        /// listed the new one is numbered 4. periodValue and periodUnit are used twice: as display
        /// text joined by StringTable.Er(), and as the trigger period counted from DateTime.Now at
        /// the moment of the call.
        /// </summary>
        private void AddRule(string actionName, string periodValue, string periodUnit, string actionArgument)
        {
            try
            {
                this.Logger.A(LogLevel.bwd, StringTable.Is()
                + actionName + StringTable.IT()
                + periodValue + StringTable.Er()
                + periodUnit + StringTable.Bw());

                if (this.VerboseLogging == true)
                {
                    this.Logger.A(LogLevel.C, StringTable.It()
                    + actionName + StringTable.CA()
                    + periodValue + StringTable.CA() + periodUnit + StringTable.CA() + actionArgument);
                }

                Rule rule = new Rule(this.rules.Count + 1);

                // The action id and the action are both derived from the same actionName and
                // actionArgument pair.
                rule.SetRule(Trigger.AfterSpecificTime,
                AutoStandByPro.Action.SelectActionID(actionName, actionArgument),
                AutoStandByPro.Action.SelectAction(actionName, actionArgument),
                StringTable.IU() + periodValue + StringTable.Er() + periodUnit,
                StringTable.R(),
                StringTable.R(),
                StringTable.Iu() + periodValue + StringTable.Er() + periodUnit + StringTable.Bw(),
                true,
                this.appSettings);

                // Apart from activeByDefault, every status argument is a constant, so all preset
                // rules get the same status except for what that field decides.
                rule.SetStatus(Rule.Forced, Rule.Confirm, Rule.Active, true, this.activeByDefault, true);

                // A unit passed as IV() is swapped for Iv() only in the trigger period; the
                // display text built above keeps IV(). The Three presets take this branch; the
                // Four presets pass Iv() directly, and the One and Two presets pass IY() and go to
                // the else branch.
                if (periodUnit == StringTable.IV())
                {
                    rule.TriggerSettings.SetAfterPeriod(periodValue, StringTable.Iv(), DateTime.Now);
                }
                else
                {
                    rule.TriggerSettings.SetAfterPeriod(periodValue, periodUnit, DateTime.Now);
                }

                // The Rule overload does the actual insertion; RestoreWindow runs only after it
                // returns, and an exception from either skips the final Logger.A call and goes to
                // the catch block.
                this.AddRule(rule);

                this.RestoreWindow();

                this.Logger.A(LogLevel.bwd, StringTable.IW());
            }
            catch (Exception ex)
            {
                this.Logger.A(LogLevel.D, StringTable.Iw()
                + ex.Message + StringTable.D());

                this.Logger.A(LogLevel.C, StringTable.IX()
                + ex.StackTrace + StringTable.D());

                // The raw arguments are repeated at LogLevel.C in the catch block even when
                // VerboseLogging is false, so a failed add always records what was requested.
                this.Logger.A(LogLevel.C, StringTable.It()
                + actionName + StringTable.CA()
                + periodValue + StringTable.CA() + periodUnit + StringTable.CA() + actionArgument);

                MessageBox.Show(StringTable.Iw()
                + ex.Message + StringTable.D(),
                StringTable.bW(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Each add handler pairs an action name with one of four period presets: One passes Ix()
        /// with IY(), Two Iy() with IY(), Three IZ() with IV(), and Four Iz() with Iv(). All but
        /// the default-rule handlers pass StringTable.R() as the action argument.
        /// </summary>
        private void OnAddStartRuleOneClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.gG(), StringTable.Ix(), StringTable.IY(), StringTable.R());
        }

        private void OnAddStartRuleTwoClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.gG(), StringTable.Iy(), StringTable.IY(), StringTable.R());
        }

        private void OnAddStartRuleThreeClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.gG(), StringTable.IZ(), StringTable.IV(), StringTable.R());
        }

        private void OnAddStartRuleFourClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.gG(), StringTable.Iz(), StringTable.Iv(), StringTable.R());
        }

        /// <summary>
        /// Same four presets as the start handlers, with StringTable.hX() as the action name.
        /// </summary>
        private void OnAddLogonRuleOneClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.hX(), StringTable.Ix(), StringTable.IY(), StringTable.R());
        }

        private void OnAddLogonRuleTwoClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.hX(), StringTable.Iy(), StringTable.IY(), StringTable.R());
        }

        private void OnAddLogonRuleThreeClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.hX(), StringTable.IZ(), StringTable.IV(), StringTable.R());
        }

        private void OnAddLogonRuleFourClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.hX(), StringTable.Iz(), StringTable.Iv(), StringTable.R());
        }

        /// <summary>
        /// The resume, unlock and idle handlers use iA(), ia() and iB() as action names with the
        /// same presets; their One to Four variants appear out of order further down.
        /// </summary>
        private void OnAddResumeRuleOneClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iA(), StringTable.Ix(), StringTable.IY(), StringTable.R());
        }

        private void OnAddUnlockRuleOneClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.ia(), StringTable.Ix(), StringTable.IY(), StringTable.R());
        }

        private void OnAddIdleRuleOneClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iB(), StringTable.Ix(), StringTable.IY(), StringTable.R());
        }

        /// <summary>
        /// The default-rule handlers pass defaultRuleName both as the action name and as the action
        /// argument, so the rule is built from that field's value at click time.
        /// </summary>
        private void OnAddDefaultRuleClicked(object sender, EventArgs e)
        {
            this.AddRule(this.defaultRuleName, StringTable.Ix(), StringTable.IY(), this.defaultRuleName);
        }

        private void OnAddResumeRuleTwoClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iA(), StringTable.Iy(), StringTable.IY(), StringTable.R());
        }

        private void OnAddResumeRuleThreeClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iA(), StringTable.IZ(), StringTable.IV(), StringTable.R());
        }

        private void OnAddResumeRuleFourClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iA(), StringTable.Iz(), StringTable.Iv(), StringTable.R());
        }

        private void OnAddUnlockRuleTwoClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.ia(), StringTable.Iy(), StringTable.IY(), StringTable.R());
        }

        private void OnAddUnlockRuleThreeClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.ia(), StringTable.IZ(), StringTable.IV(), StringTable.R());
        }

        private void OnAddUnlockRuleFourClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.ia(), StringTable.Iz(), StringTable.Iv(), StringTable.R());
        }

        private void OnAddIdleRuleTwoClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iB(), StringTable.Iy(), StringTable.IY(), StringTable.R());
        }

        private void OnAddIdleRuleThreeClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iB(), StringTable.IZ(), StringTable.IV(), StringTable.R());
        }

        private void OnAddIdleRuleFourClicked(object sender, EventArgs e)
        {
            this.AddRule(StringTable.iB(), StringTable.Iz(), StringTable.Iv(), StringTable.R());
        }

        private void OnAddDefaultRuleTwoClicked(object sender, EventArgs e)
        {
            this.AddRule(this.defaultRuleName, StringTable.Iy(), StringTable.IY(), this.defaultRuleName);
        }

        private void OnAddDefaultRuleThreeClicked(object sender, EventArgs e)
        {
            // Three preset: the IV() unit makes AddRule use Iv() for the trigger period while the
            // display text keeps IV().
            this.AddRule(this.defaultRuleName, StringTable.IZ(), StringTable.IV(), this.defaultRuleName);
        }

        private void OnAddDefaultRuleFourClicked(object sender, EventArgs e)
        {
            this.AddRule(this.defaultRuleName, StringTable.Iz(), StringTable.Iv(), this.defaultRuleName);
        }

        /// <summary>
        /// Applies a pause command given as a string. Recognition goes by length first, then by
        /// first character, then by exact comparison with a StringTable entry. Each known command
        /// sets pauseSeconds, and any other input passes StringTable.iK() at LogLevel.c to
        /// Logger.A. After the switch, the same pause steps run whether or not the command matched:
        /// menu items, tray text, isPaused, IsCpuWatchEnabled, wake timers and icons.
        /// </summary>
        public void ApplyCommand(string command)
        {
            try
            {
                // During shutdown the command is dropped without any output.
                if (this.IsShuttingDown() == true)
                {
                    return;
                }

                // Called from another thread, the method re-queues itself on the form's thread
                // with BeginInvoke and returns at once; the queued call repeats the shutdown check
                // and then does the work.
                if (this.rulesGrid.InvokeRequired == true)
                {
                    ApplyCommandHandler handler = new ApplyCommandHandler(ApplyCommand);

                    this.BeginInvoke(handler, new object[] { command });
                }
                else
                {
                    // Before the engine is ready every command is refused by a throw, which ends
                    // in the catch block's message box with nothing changed.
                    if (this.engineReady == true)
                    {
                        // commandHandled is set before matching and only the 'P' branch clears it,
                        // so an unknown command still counts as handled for the menu step below.
                        this.commandHandled = true;

                        if (command != null)
                        {
                            // Lengths 8, 11, 12, 13 and 15 have no command of their own and always
                            // pass iK() on; for the other lengths the length only prefilters
                            // before the exact comparison.
                            switch (command.Length)
                            {
                                // Length 10 holds two commands told apart by the first character,
                                // '1' and '3'; an exact match sets pauseSeconds to 900 or 1800.
                                case 10:
                                    switch (command[0])
                                    {
                                        case ('1'):
                                            if (command == StringTable.iC())
                                            {
                                                this.Logger.A(LogLevel.bwd, StringTable.@if());
                                                this.pauseSeconds = 900;
                                            }
                                            else
                                            {
                                                this.Logger.A(LogLevel.c, StringTable.iK());
                                            }

                                            break;

                                        case ('3'):
                                            if (command == StringTable.ic())
                                            {
                                                this.Logger.A(LogLevel.bwd, StringTable.iG());
                                                this.pauseSeconds = 1800;
                                            }
                                            else
                                            {
                                                this.Logger.A(LogLevel.c, StringTable.iK());
                                            }

                                            break;


                                        default:
                                            this.Logger.A(LogLevel.c, StringTable.iK());
                                            break;
                                    }

                                    break;

                                // Length 7: an exact match starting with '2' sets 7200, and one
                                // starting with '5' sets 18000.
                                case 7:
                                    switch (command[0])
                                    {
                                        case ('2'):
                                            if (command == StringTable.id())
                                            {
                                                this.Logger.A(LogLevel.bwd, StringTable.iH());
                                                this.pauseSeconds = 7200;
                                            }
                                            else
                                            {
                                                this.Logger.A(LogLevel.c, StringTable.iK());
                                            }

                                            break;

                                        case ('5'):
                                            if (command == StringTable.iE())
                                            {
                                                this.Logger.A(LogLevel.bwd, StringTable.ih());
                                                this.pauseSeconds = 18000;
                                            }
                                            else
                                            {
                                                this.Logger.A(LogLevel.c, StringTable.iK());
                                            }

                                            break;


                                        default:
                                            this.Logger.A(LogLevel.c, StringTable.iK());
                                            break;
                                    }

                                    break;

                                case 8:

                                    this.Logger.A(LogLevel.c, StringTable.iK());

                                    break;

                                // Length 16 holds two open-ended modes. 'M' stores
                                // PauseIndefinitely in appSettings and saves it before setting
                                // InfiniteDelay - 2. 'P' sets InfiniteDelay - 3 and clears
                                // commandHandled, so the pause and resume items keep their current
                                // Enabled state.
                                case 16:
                                    switch (command[0])
                                    {
                                        case ('M'):
                                            if (command == StringTable.GA())
                                            {
                                                this.Logger.A(LogLevel.bwd, StringTable.iJ());
                                                this.appSettings.PauseIndefinitely = true;
                                                this.appSettings.Save();
                                                // InfiniteDelay and InfiniteDelay minus 1, 2 and 3
                                                // are four distinct values, one per open-ended
                                                // command, so pauseSeconds itself shows which of
                                                // them was applied.
                                                this.pauseSeconds = InfiniteDelay - 2;
                                            }
                                            else
                                            {
                                                this.Logger.A(LogLevel.c, StringTable.iK());
                                            }

                                            break;

                                        case ('P'):
                                            if (command == StringTable.ie())
                                            {
                                                this.Logger.A(LogLevel.bwd, StringTable.ij());
                                                this.pauseSeconds = InfiniteDelay - 3;
                                                this.commandHandled = false;
                                            }
                                            else
                                            {
                                                this.Logger.A(LogLevel.c, StringTable.iK());
                                            }

                                            break;


                                        default:
                                            this.Logger.A(LogLevel.c, StringTable.iK());
                                            break;
                                    }

                                    break;

                                case 11:

                                    this.Logger.A(LogLevel.c, StringTable.iK());

                                    break;

                                // Length 9 sets 300 on an exact match; OnPauseToggleClicked sends
                                // this same StringTable.ib() string.
                                case 9:
                                    if (command == StringTable.ib())
                                    {
                                        this.Logger.A(LogLevel.bwd, StringTable.iF());
                                        this.pauseSeconds = 300;
                                    }
                                    else
                                    {
                                        this.Logger.A(LogLevel.c, StringTable.iK());
                                    }

                                    break;

                                case 6:
                                    if (command == StringTable.iD())
                                    {
                                        this.Logger.A(LogLevel.bwd, StringTable.ig());
                                        this.pauseSeconds = 3600;
                                    }
                                    else
                                    {
                                        this.Logger.A(LogLevel.c, StringTable.iK());
                                    }

                                    break;

                                case 12:

                                    this.Logger.A(LogLevel.c, StringTable.iK());

                                    break;

                                case 13:

                                    this.Logger.A(LogLevel.c, StringTable.iK());

                                    break;

                                case 19:
                                    if (command == StringTable.aS())
                                    {
                                        this.Logger.A(LogLevel.bwd, StringTable.iI());
                                        this.pauseSeconds = InfiniteDelay - 1;
                                    }
                                    else
                                    {
                                        this.Logger.A(LogLevel.c, StringTable.iK());
                                    }

                                    break;

                                // Length 14 sets pauseSeconds to InfiniteDelay and records
                                // pausedSince. Environment.TickCount counts milliseconds since
                                // system start, so subtracting it from DateTime.Now gives the
                                // approximate start time. That time is stored in UpTimeSincePaused
                                // as text formatted with CF() under the culture named by Cf(),
                                // then saved.
                                case 14:
                                    if (command == StringTable.fy())
                                    {
                                        this.Logger.A(LogLevel.bwd, StringTable.ii());
                                        this.pauseSeconds = InfiniteDelay;

                                        this.pausedSince = DateTime.Now - TimeSpan.FromMilliseconds(Environment.TickCount);
                                        this.appSettings.UpTimeSincePaused = this.pausedSince.ToString(StringTable.CF(), new System.Globalization.CultureInfo(StringTable.Cf()));
                                        this.appSettings.Save();
                                    }
                                    else
                                    {
                                        this.Logger.A(LogLevel.c, StringTable.iK());
                                    }

                                    break;

                                case 15:

                                    this.Logger.A(LogLevel.c, StringTable.iK());

                                    break;

                                default:

                                    this.Logger.A(LogLevel.c, StringTable.iK());

                                    break;
                            }
                        }
                        else
                        {
                            this.Logger.A(LogLevel.c, StringTable.iK());
                        }

                        // The pause and resume items are only ever enabled here; ResetMenuChecks
                        // is what disables them again.
                        if (this.commandHandled == true)
                        {
                            this.pauseMenuItem.Enabled = true;
                            this.resumeMenuItem.Enabled = true;
                        }

                        this.trayIcon.Text = AppTitle + StringTable.ik();

                        // IsCpuWatchEnabled is read before the next line sets it to true. So
                        // isPaused is set only when the watch was already on: the first command
                        // after StopWakeTimers leaves isPaused as it was, and a second command
                        // sets it.
                        if ((this.IsCpuWatchEnabled == true) && (this.ruleEngine != null))
                        {
                            this.ruleEngine.isPaused = true;
                        }

                        this.IsCpuWatchEnabled = true;

                        // CancelAllWakeTimers runs for every command accepted while the engine is
                        // ready, including unmatched ones; StopWakeTimers reverses it with
                        // EnableAllWakeTimers.
                        WakeTimerEvent.CancelAllWakeTimers(this.wakeEvents);

                        // GetHicon creates a new icon handle on each call, so the form and the
                        // tray icon each get their own handle from the bitmap IconCache.b()
                        // returns.
                        IntPtr iconHandle = IconCache.b().GetHicon();
                        this.Icon = System.Drawing.Icon.FromHandle(iconHandle);
                        iconHandle = IconCache.b().GetHicon();
                        this.trayIcon.Icon = System.Drawing.Icon.FromHandle(iconHandle);

                        if ((this.VerboseLogging == true)
                            && (this.ruleEngine != null)
                            && (this.appSettings != null)
                            && (this.wakeEvents != null))
                        {
                            this.Logger.A(LogLevel.C, StringTable.iL()
                            + command + StringTable.CA()
                            + this.pauseSeconds.ToString() + StringTable.CA()
                            + this.appSettings.UpTimeSincePaused + StringTable.CA()
                            + this.ruleEngine.isPaused.ToString() + StringTable.CA()
                            + this.IsCpuWatchEnabled.ToString() + StringTable.CA()
                            + this.wakeEvents.Count.ToString() + StringTable.CA()
                            + WakeTimerEvent.PrintWakeTimers(this.wakeEvents));
                        }

                        // This LogLevel.bwd call records the raw command whether or not it
                        // matched.
                        this.Logger.A(LogLevel.bwd, StringTable.il() + command);
                    }
                    else
                    {
                        throw new Exception(StringTable.bR());
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.A(LogLevel.D, StringTable.iM()
                + ex.Message + StringTable.D());

                this.Logger.A(LogLevel.C, StringTable.im()
                + ex.StackTrace + StringTable.D());

                // The state dump in the catch block uses the same null checks as the verbose one,
                // since a null ruleEngine, appSettings or wakeEvents would make the dump itself
                // throw inside the catch block.
                if ((this.ruleEngine != null) && (this.appSettings != null) && (this.wakeEvents != null))
                {
                    this.Logger.A(LogLevel.C, StringTable.iL()
                    + command + StringTable.CA()
                    + this.pauseSeconds.ToString() + StringTable.CA()
                    + this.appSettings.UpTimeSincePaused + StringTable.CA()
                    + this.ruleEngine.isPaused.ToString() + StringTable.CA()
                    + this.IsCpuWatchEnabled.ToString() + StringTable.CA()
                    + this.wakeEvents.Count.ToString() + StringTable.CA()
                    + WakeTimerEvent.PrintWakeTimers(this.wakeEvents));
                }

                // This message box is shown even in SilentMode.
                MessageBox.Show(StringTable.iM()
                + ex.Message + StringTable.D(),
                StringTable.iN(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Undoes the pause set by ApplyCommand. Watching stops, row and dialog grid colors return,
        /// menu checks and the saved pause state are cleared, wake timers are enabled again, and
        /// the normal icons and tray text come back. It uses the same shutdown check and
        /// BeginInvoke re-queue as ApplyCommand but has no engineReady check.
        /// </summary>
        public void StopWakeTimers()
        {
            try
            {
                if (this.IsShuttingDown() == true)
                {
                    return;
                }

                if (this.rulesGrid.InvokeRequired == true)
                {
                    ShutdownHandler handler = new ShutdownHandler(StopWakeTimers);

                    this.BeginInvoke(handler);
                }
                else
                {
                    this.Logger.A(LogLevel.bwd, StringTable.@in());

                    // IsCpuWatchEnabled goes false first, so the next ApplyCommand will not set
                    // ruleEngine.isPaused.
                    this.IsCpuWatchEnabled = false;

                    this.RestoreRowColors();

                    // With ruleDialog null, only the main rows get their colors back.
                    if (this.ruleDialog != null)
                    {
                        this.ruleDialog.RestoreGridColors();
                    }

                    this.ResetMenuChecks();

                    // ruleEngine.B() is only called when ConfirmExit2 is true and an engine
                    // exists; otherwise the engine is left alone.
                    if ((this.ConfirmExit2 == true) && (this.ruleEngine != null))
                    {
                        this.Logger.A(LogLevel.bwd, StringTable.iO());
                        this.ruleEngine.B();
                    }

                    WakeTimerEvent.EnableAllWakeTimers(this.wakeEvents);

                    IntPtr iconHandle = IconCache.B().GetHicon();
                    this.Icon = System.Drawing.Icon.FromHandle(iconHandle);
                    // The tray text goes back to AppTitle alone, without the suffix ApplyCommand
                    // appended.
                    this.trayIcon.Text = AppTitle;
                    iconHandle = IconCache.B().GetHicon();
                    this.trayIcon.Icon = System.Drawing.Icon.FromHandle(iconHandle);

                    // pauseSeconds is printed but not reset here, so it keeps the last value
                    // ApplyCommand set.
                    if ((this.VerboseLogging == true)
                        && (this.ruleEngine != null)
                        && (this.appSettings != null)
                        && (this.wakeEvents != null))
                    {
                        this.Logger.A(LogLevel.C, StringTable.io()
                        + this.pauseSeconds.ToString() + StringTable.CA()
                        + this.appSettings.UpTimeSincePaused + StringTable.CA()
                        + this.ruleEngine.isPaused.ToString() + StringTable.CA()
                        + this.IsCpuWatchEnabled.ToString() + StringTable.CA()
                        + this.wakeEvents.Count.ToString() + StringTable.CA()
                        + WakeTimerEvent.PrintWakeTimers(this.wakeEvents));
                    }

                    this.Logger.A(LogLevel.bwd, StringTable.iP());
                }
            }
            catch (Exception ex)
            {
                this.Logger.A(LogLevel.D, StringTable.ip()
                + ex.Message + StringTable.D());

                this.Logger.A(LogLevel.C, StringTable.iQ()
                + ex.StackTrace + StringTable.D());

                if ((this.ruleEngine != null) && (this.appSettings != null) && (this.wakeEvents != null))
                {
                    this.Logger.A(LogLevel.C, StringTable.io()
                    + this.pauseSeconds.ToString() + StringTable.CA()
                    + this.appSettings.UpTimeSincePaused + StringTable.CA()
                    + this.ruleEngine.isPaused.ToString() + StringTable.CA()
                    + this.IsCpuWatchEnabled.ToString() + StringTable.CA()
                    + this.wakeEvents.Count.ToString() + StringTable.CA()
                    + WakeTimerEvent.PrintWakeTimers(this.wakeEvents));
                }

                // With SilentMode set, a failure here is only visible through Logger.A.
                if (SilentMode == false)
                {
                    MessageBox.Show(StringTable.ip()
                    + ex.Message + StringTable.D(),
                    StringTable.iN(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Clears the check marks of 24 menu items, disables the pause and resume items and wipes
        /// the stored pause state. pausedSince becomes DateTime(0), the zero-tick value, written to
        /// UpTimeSincePaused with the same format and culture ApplyCommand uses. PauseIndefinitely
        /// is then set false, and appSettings.Save() persists all of it.
        /// </summary>
        private void ResetMenuChecks()
        {
            try
            {
                if (this.VerboseLogging == true)
                {
                    this.Logger.A(LogLevel.C, StringTable.iq());
                }

                this.pauseAllMenuItem.Checked = false;
                this.hourlyWakeMenuItem.Checked = false;
                this.sleepMenuItem2.Checked = false;
                this.shutdownMenuItem2.Checked = false;
                this.hibernateMenuItem.Checked = false;
                this.logMenuItem.Checked = false;
                this.hibernateMenuItem2.Checked = false;
                this.lockMenuItem2.Checked = false;
                this.idleMenuItem2.Checked = false;
                this.fiveMinuteMenuItem.Checked = false;
                this.shutdownDelayMenuItem.Checked = false;
                this.hibernateDelayMenuItem.Checked = false;
                this.oneHourMenuItem.Checked = false;
                this.exitMenuItem.Checked = false;
                this.aboutMenuItem.Checked = false;
                this.twoHourMenuItem.Checked = false;
                this.fiveHourMenuItem.Checked = false;
                this.logOffDelayMenuItem.Checked = false;
                this.dailyWakeMenuItem.Checked = false;
                this.disableAllMenuItem.Checked = false;
                this.cancelMenuItem.Checked = false;
                this.keepAwakeMenuItem.Checked = false;
                this.menuRestart.Checked = false;
                this.menuDisplayOff.Checked = false;
                // Disabling these balances the enabling in ApplyCommand; a caller that applies a
                // command afterwards gets them enabled again.
                this.pauseMenuItem.Enabled = false;
                this.resumeMenuItem.Enabled = false;
                this.pausedSince = new DateTime(0);
                this.appSettings.UpTimeSincePaused = this.pausedSince.ToString(StringTable.CF(), new System.Globalization.CultureInfo(StringTable.Cf()));
                this.appSettings.PauseIndefinitely = false;
                this.appSettings.Save();

                if (this.VerboseLogging == true)
                {
                    this.Logger.A(LogLevel.C, StringTable.iR());
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to Logger.A and not rethrown, so the caller carries on; steps
                // after the failing one keep their previous state.
                this.Logger.A(LogLevel.D, StringTable.ir()
                + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Toggles pausing, using pauseAllMenuItem's check mark as the current state. Turning on
        /// clears all checks, ticks six items, shows a notice and sends the StringTable.ib()
        /// command through ApplyCommand. Turning off shows a notice, unticks three items and calls
        /// StopWakeTimers.
        /// </summary>
        private void OnPauseToggleClicked()
        {
            try
            {
                if (this.engineReady == true)
                {
                    if (this.pauseAllMenuItem.Checked == false)
                    {
                        // ResetMenuChecks runs first so that only the six items below end up
                        // checked. It also disables pause and resume, which the following
                        // ApplyCommand enables again because that command leaves commandHandled
                        // true.
                        this.ResetMenuChecks();

                        this.pauseAllMenuItem.Checked = true;
                        this.hourlyWakeMenuItem.Checked = true;
                        this.cancelMenuItem.Checked = true;
                        this.keepAwakeMenuItem.Checked = true;
                        this.dailyWakeMenuItem.Checked = true;
                        this.disableAllMenuItem.Checked = true;

                        // The notice is modal, so ApplyCommand runs only after the user dismisses
                        // it.
                        MessageBox.Show(StringTable.iS(), StringTable.@is(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        this.ApplyCommand(StringTable.ib());
                    }
                    else
                    {
                        MessageBox.Show(StringTable.iT(), StringTable.it(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Only three items are unticked directly; hourlyWakeMenuItem,
                        // cancelMenuItem and keepAwakeMenuItem are cleared when StopWakeTimers
                        // reaches ResetMenuChecks.
                        this.pauseAllMenuItem.Checked = false;
                        this.dailyWakeMenuItem.Checked = false;
                        this.disableAllMenuItem.Checked = false;

                        this.StopWakeTimers();
                    }

                    if (this.VerboseLogging == true)
                    {
                        this.Logger.A(LogLevel.C, StringTable.iU()
                        + this.pauseAllMenuItem.Checked.ToString() + StringTable.CA()
                        + this.hourlyWakeMenuItem.Checked.ToString() + StringTable.CA()
                        + this.keepAwakeMenuItem.Checked.ToString() + StringTable.CA()
                        + this.dailyWakeMenuItem.Checked.ToString() + StringTable.CA()
                        + this.disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    // Before the engine is ready the toggle changes nothing and reports
                    // StringTable.bR() through the catch block.
                    throw new Exception(StringTable.bR());
                }
            }
            catch (Exception ex)
            {
                this.Logger.A(LogLevel.D, StringTable.iM()
                + ex.Message + StringTable.D());

                // The catch block writes the five check marks at LogLevel.C regardless of
                // VerboseLogging.
                this.Logger.A(LogLevel.C, StringTable.iU()
                + this.pauseAllMenuItem.Checked.ToString() + StringTable.CA()
                + this.hourlyWakeMenuItem.Checked.ToString() + StringTable.CA()
                + this.keepAwakeMenuItem.Checked.ToString() + StringTable.CA()
                + this.dailyWakeMenuItem.Checked.ToString() + StringTable.CA()
                + this.disableAllMenuItem.Checked.ToString());

                MessageBox.Show(StringTable.iM()
                + ex.Message + StringTable.D(),
                StringTable.iN(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
            }
        }

        private void OnPauseClicked(object sender, EventArgs e)
        {
            this.OnPauseToggleClicked();
        }
    }
}
