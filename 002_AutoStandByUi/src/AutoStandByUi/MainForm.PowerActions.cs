/*
 * Runs the main form's power-mode actions and turns each mode on or off. Most Apply methods use
 * the Checked state of one menu item as the record of whether their mode is on. When the mode is
 * off, a call marks a fixed set of menu items and sends a command string through ApplyCommand.
 * When it is on, the call clears some of those marks and calls StopWakeTimers. Button and menu
 * handlers for the same mode route to the same Apply method, and each Apply method first checks
 * engineReady; when it is false it throws into its own catch, which logs and shows the error. The
 * Confirm methods skip the menu marks and call PowerManager2 directly after a Yes/No confirmation.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.DirectoryServices;

using AutoStandByPro;
using Localization;

#endregion

namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Toggles the mode keyed on sleepMenuItem2 and sends StringTable.SleepCommand() when
        /// turning it on. Every outcome ends inside this method, including the not-ready case and
        /// any exception from the helpers it calls, so callers never see an exception from it.
        /// </summary>
        private void ApplySleep()
        {
            try
            {
                // When engineReady is false the throw below is caught by this method's own catch,
                // which writes an Error line, a Debug line with the current marks and an error box
                // carrying MsgUserNotAdmin; no mark changes in that case.
                if (engineReady == true)
                {
                    if (sleepMenuItem2.Checked == false)
                    {
                        // ResetMenuChecks runs before this mode's marks are set, so whatever it
                        // resets cannot overwrite them; moving it below the assignments would undo
                        // the marks just made.
                        ResetMenuChecks();
                        sleepMenuItem2.Checked = true;
                        fiveMinuteMenuItem.Checked = true;
                        cancelMenuItem.Checked = true;
                        keepAwakeMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        // MessageBox.Show is modal, so ApplyCommand runs only after the notice is
                        // dismissed; the result is ignored, so closing the box any way still sends
                        // the command.
                        MessageBox.Show(StringTable.MsgSleepModeEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ApplyCommand(StringTable.SleepCommand());
                    }
                    else
                    {
                        // Turning the mode off clears four marks but leaves cancelMenuItem and
                        // keepAwakeMenuItem as they were; StopWakeTimers runs last, after the
                        // marks are cleared.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        sleepMenuItem2.Checked = false;
                        fiveMinuteMenuItem.Checked = false;
                        dailyWakeMenuItem.Checked = false;
                        disableAllMenuItem.Checked = false;
                        StopWakeTimers();
                    }

                    // Writes the five Checked values joined by LogSeparator after the toggle. For
                    // example, just after turning sleep on here, all five read True, since every
                    // one was set a few lines above. After turning it off again, the line reads
                    // False, False, True, False, False, because keepAwakeMenuItem is left
                    // untouched.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseSleep() + sleepMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveMinuteMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // Also reached by exceptions from ResetMenuChecks, ApplyCommand or StopWakeTimers.
                // At that point only some marks may have been changed, so the Debug line records
                // the state as it stood when the failure happened.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseSleep() + sleepMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveMinuteMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Thin handler; all behaviour lives in ApplySleep so the button and menu paths stay
        /// identical.
        /// </summary>
        private void OnSleepClick(object sender, EventArgs e)
        {
            ApplySleep();
        }

        /// <summary>
        /// Same toggle shape as ApplySleep, keyed on shutdownMenuItem2 and paired with
        /// shutdownDelayMenuItem, sending StringTable.ShutdownCommand() when the mode is turned on.
        /// </summary>
        private void ApplyShutdown()
        {
            try
            {
                // A false engineReady leads to the throw in the else branch, which this method's
                // catch turns into the logged and displayed error.
                if (engineReady == true)
                {
                    if (shutdownMenuItem2.Checked == false)
                    {
                        // Resets before marking so no mark from another mode survives alongside
                        // shutdownMenuItem2.
                        ResetMenuChecks();
                        shutdownMenuItem2.Checked = true;
                        shutdownDelayMenuItem.Checked = true;
                        cancelMenuItem.Checked = true;
                        keepAwakeMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        MessageBox.Show(StringTable.MsgShutdownModeEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Runs only after the modal notice above closes.
                        ApplyCommand(StringTable.ShutdownCommand());
                    }
                    else
                    {
                        // Off branch clears the shutdown pair plus dailyWakeMenuItem and
                        // disableAllMenuItem, then stops the wake timers; cancelMenuItem and
                        // keepAwakeMenuItem keep their marks.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        shutdownMenuItem2.Checked = false;
                        shutdownDelayMenuItem.Checked = false;
                        dailyWakeMenuItem.Checked = false;
                        disableAllMenuItem.Checked = false;
                        StopWakeTimers();
                    }

                    // Verbose trace of the five marks after the toggle, joined with LogSeparator;
                    // with the mode just turned on, all five read True.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseShutdown() + shutdownMenuItem2.Checked.ToString() + StringTable.LogSeparator() + shutdownDelayMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // The error branch logs under the MsgShutdownStateChanged prefix rather than the
                // prefix used by the verbose line, so searches for failures and for normal toggles
                // use different prefixes.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgShutdownStateChanged() + shutdownMenuItem2.Checked.ToString() + StringTable.LogSeparator() + shutdownDelayMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Delegates to ApplyShutdown; OnShutdownMenuClick does the same, so both entry points
        /// behave alike.
        /// </summary>
        private void OnShutdownClick2(object sender, EventArgs e)
        {
            ApplyShutdown();
        }

        /// <summary>
        /// Same toggle shape, keyed on hibernateMenuItem with hibernateDelayMenuItem, sending
        /// StringTable.HibernateCommand() when turned on.
        /// </summary>
        private void ApplyHibernate()
        {
            try
            {
                // Not-ready throws into the catch below, leaving all marks unchanged.
                if (engineReady == true)
                {
                    if (hibernateMenuItem.Checked == false)
                    {
                        // Reset comes first so only the hibernate set of marks remains after this
                        // block.
                        ResetMenuChecks();
                        hibernateMenuItem.Checked = true;
                        hibernateDelayMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        cancelMenuItem.Checked = true;
                        keepAwakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        MessageBox.Show(StringTable.MsgHibernateModeEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Sent after the modal notice is closed; an exception here leaves the
                        // marks above already set.
                        ApplyCommand(StringTable.HibernateCommand());
                    }
                    else
                    {
                        // Turning off clears hibernateMenuItem, hibernateDelayMenuItem,
                        // dailyWakeMenuItem and disableAllMenuItem before StopWakeTimers;
                        // cancelMenuItem and keepAwakeMenuItem are left as set.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        hibernateMenuItem.Checked = false;
                        hibernateDelayMenuItem.Checked = false;
                        dailyWakeMenuItem.Checked = false;
                        disableAllMenuItem.Checked = false;
                        StopWakeTimers();
                    }

                    // Logged only when VerboseLogging is true; it records the five marks after the
                    // toggle.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseShutdown() + hibernateMenuItem.Checked.ToString() + StringTable.LogSeparator() + hibernateDelayMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // Error path: the message, then the current marks at Debug level, then a modal
                // error box.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgHibernateStateChanged() + hibernateMenuItem.Checked.ToString() + StringTable.LogSeparator() + hibernateDelayMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Button entry point for ApplyHibernate; OnHibernateMenuClick2 is the menu entry point.
        /// </summary>
        private void OnHibernateClick(object sender, EventArgs e)
        {
            ApplyHibernate();
        }

        /// <summary>
        /// Same toggle shape, keyed on logMenuItem with oneHourMenuItem, sending
        /// StringTable.RestartCommand() when turned on.
        /// </summary>
        private void ApplyRestart()
        {
            try
            {
                // A false engineReady throws into this method's catch instead of reaching the
                // toggle.
                if (engineReady == true)
                {
                    // The Checked state of logMenuItem decides the branch: unchecked turns the
                    // mode on, checked turns it off.
                    if (logMenuItem.Checked == false)
                    {
                        // Reset precedes the six assignments so they are the marks that stay.
                        ResetMenuChecks();
                        logMenuItem.Checked = true;
                        oneHourMenuItem.Checked = true;
                        keepAwakeMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        cancelMenuItem.Checked = true;
                        MessageBox.Show(StringTable.MsgRestartModeEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Sent only after the user dismisses the enabled notice.
                        ApplyCommand(StringTable.RestartCommand());
                    }
                    else
                    {
                        // Clears logMenuItem, oneHourMenuItem, dailyWakeMenuItem and
                        // disableAllMenuItem, then stops wake timers.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        logMenuItem.Checked = false;
                        oneHourMenuItem.Checked = false;
                        dailyWakeMenuItem.Checked = false;
                        disableAllMenuItem.Checked = false;
                        StopWakeTimers();
                    }

                    // Verbose trace of logMenuItem, oneHourMenuItem, keepAwakeMenuItem,
                    // dailyWakeMenuItem and disableAllMenuItem, in that order.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseRestart() + logMenuItem.Checked.ToString() + StringTable.LogSeparator() + oneHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the not-ready throw, is logged twice and shown once; the
                // method then returns normally.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseRestart() + logMenuItem.Checked.ToString() + StringTable.LogSeparator() + oneHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same toggle shape, keyed on exitMenuItem with aboutMenuItem, sending
        /// StringTable.LockCommand() when turned on.
        /// </summary>
        private void ApplyLock()
        {
            try
            {
                // Not-ready leads to the throw handled by this method's catch.
                if (engineReady == true)
                {
                    if (exitMenuItem.Checked == false)
                    {
                        // Reset runs first so the lock marks are not cleared afterwards.
                        ResetMenuChecks();
                        exitMenuItem.Checked = true;
                        aboutMenuItem.Checked = true;
                        keepAwakeMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        cancelMenuItem.Checked = true;
                        MessageBox.Show(StringTable.MsgLockModeEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Follows the modal notice, so the command waits for the user.
                        ApplyCommand(StringTable.LockCommand());
                    }
                    else
                    {
                        // Off branch clears exitMenuItem, aboutMenuItem, dailyWakeMenuItem and
                        // disableAllMenuItem, then calls StopWakeTimers.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        exitMenuItem.Checked = false;
                        aboutMenuItem.Checked = false;
                        dailyWakeMenuItem.Checked = false;
                        disableAllMenuItem.Checked = false;
                        StopWakeTimers();
                    }

                    // Writes the five marks after the toggle when VerboseLogging is on.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseLock() + exitMenuItem.Checked.ToString() + StringTable.LogSeparator() + aboutMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // The Error line carries the exception message; the Debug line records the marks
                // as they stood at the failure.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgUserChoseLock() + exitMenuItem.Checked.ToString() + StringTable.LogSeparator() + aboutMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Menu and button paths both end in ApplyRestart.
        /// </summary>
        private void OnRestartClick(object sender, EventArgs e)
        {
            ApplyRestart();
        }

        /// <summary>
        /// Only sets restoreOnStart to true; it never clears it, and it is public so it can be
        /// called from outside the form.
        /// </summary>
        public void MarkShuttingDown()
        {
            restoreOnStart = true;
        }

        /// <summary>
        /// Arms the wake timers without toggling. When Rule.GetTotalActiveRule(rules) reports at
        /// least one active rule, it sets the same six marks as ApplyWakeTimer, sets Armed and
        /// sends WakeTimerCommand, whatever the current marks are. With zero active rules it does
        /// nothing and shows nothing, and does not even test engineReady.
        /// </summary>
        private void ArmWakeTimers()
        {
            try
            {
                // The count check comes before the engineReady check, so the not-ready error
                // appears only when there is at least one active rule to arm.
                if (Rule.GetTotalActiveRule(rules) > 0)
                {
                    if (engineReady == true)
                    {
                        // Reset first, then the wake-timer marks, so hibernateMenuItem2 ends
                        // checked and a later ApplyWakeTimer call takes its off branch.
                        ResetMenuChecks();

                        hibernateMenuItem2.Checked = true;
                        twoHourMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        menuRestart.Checked = true;
                        menuDisplayOff.Checked = true;
                        // Armed is set before ApplyCommand runs, and the catch does not reset it,
                        // so Armed stays true if ApplyCommand throws.
                        Armed = true;
                        if (VerboseLogging == true)
                        {
                            this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeTimersArmed() + hibernateMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + twoHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString() + StringTable.LogSeparator() + Armed.ToString());
                        }
                        // The two Info lines bracket ApplyCommand; the second is written only if
                        // the command returns without throwing, so a missing second line in the
                        // log marks a failed send.
                        this.Logger.Write(LogLevel.Info, StringTable.MsgUserChoseArmWakeTimers());
                        ApplyCommand(StringTable.WakeTimerCommand());
                        this.Logger.Write(LogLevel.Info, StringTable.MsgWakeTimersApplied());
                    }
                    else
                    {
                        throw new Exception(StringTable.MsgUserNotAdmin());
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches both the not-ready throw and failures from the helpers, logging the
                // marks as they stand.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeTimerStateChanged() + hibernateMenuItem2.Checked.ToString() + StringTable.LogSeparator() + twoHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Button entry point for ApplyLogOff.
        /// </summary>
        private void OnLogOffClick(object sender, EventArgs e)
        {
            ApplyLogOff();
        }

        /// <summary>
        /// Menu entry point for ApplyLogOff; kept identical to the button path.
        /// </summary>
        private void OnLogOffMenuClick(object sender, EventArgs e)
        {
            ApplyLogOff();
        }

        /// <summary>
        /// Toggle keyed on idleMenuItem2 with logOffDelayMenuItem, sending
        /// StringTable.LogOffCommand() when turned on. Its off branch differs from most others: it
        /// resets ruleEngine.statusText, also clears keepAwakeMenuItem, and leaves
        /// dailyWakeMenuItem and disableAllMenuItem checked.
        /// </summary>
        private void ApplyLogOff()
        {
            try
            {
                // When engineReady is false the throw in the else branch is handled by this
                // method's catch.
                if (engineReady == true)
                {
                    if (idleMenuItem2.Checked == false)
                    {
                        // Reset precedes the new marks so only this mode's set remains.
                        ResetMenuChecks();
                        idleMenuItem2.Checked = true;
                        logOffDelayMenuItem.Checked = true;
                        keepAwakeMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        cancelMenuItem.Checked = true;
                        MessageBox.Show(StringTable.MsgLogOffModeEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Sent after the modal notice closes.
                        ApplyCommand(StringTable.LogOffCommand());
                    }
                    else
                    {
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The status text is set back to AppRunning before the marks are cleared
                        // and before StopWakeTimers; an exception from StopWakeTimers leaves the
                        // text already changed.
                        ruleEngine.statusText = StringTable.AppRunning();
                        idleMenuItem2.Checked = false;
                        logOffDelayMenuItem.Checked = false;
                        keepAwakeMenuItem.Checked = false;
                        StopWakeTimers();
                    }

                    // Logged only in verbose mode, after the toggle has been applied.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeOnRuleStateChanged() + lockMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // Shared error handling: Error line, Debug line, then a modal error box; the
                // method returns normally afterwards.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeOnRuleStateChanged() + lockMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Toggle keyed on hibernateMenuItem2 with twoHourMenuItem. Turning it on sets the same six
        /// marks as ArmWakeTimers but does not set Armed, and sends WakeTimerCommand after a
        /// notice. Because ArmWakeTimers checks hibernateMenuItem2 too, calling this after the
        /// timers were armed takes the off branch and stops them rather than sending the command
        /// again.
        /// </summary>
        private void ApplyWakeTimer()
        {
            try
            {
                // Not-ready throws into the catch below without touching any mark.
                if (engineReady == true)
                {
                    if (hibernateMenuItem2.Checked == false)
                    {
                        // Reset precedes the six marks so none of them is undone.
                        ResetMenuChecks();

                        hibernateMenuItem2.Checked = true;
                        twoHourMenuItem.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        menuRestart.Checked = true;
                        menuDisplayOff.Checked = true;
                        MessageBox.Show(StringTable.MsgWakeTimerEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Sent after the modal notice, so the user sees the enabled message before
                        // the command goes out.
                        ApplyCommand(StringTable.WakeTimerCommand());
                    }
                    else
                    {
                        // Off branch clears only hibernateMenuItem2, twoHourMenuItem and
                        // menuRestart; menuDisplayOff, dailyWakeMenuItem and disableAllMenuItem
                        // stay checked, then StopWakeTimers runs.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        hibernateMenuItem2.Checked = false;
                        twoHourMenuItem.Checked = false;
                        menuRestart.Checked = false;
                        StopWakeTimers();
                    }

                    // Verbose trace of hibernateMenuItem2, twoHourMenuItem, keepAwakeMenuItem,
                    // dailyWakeMenuItem and disableAllMenuItem after the toggle.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeTimerStateChanged() + hibernateMenuItem2.Checked.ToString() + StringTable.LogSeparator() + twoHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // Error path matching the other Apply methods; the Debug line shows the marks at
                // the time of failure.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeTimerStateChanged() + hibernateMenuItem2.Checked.ToString() + StringTable.LogSeparator() + twoHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Button entry point; OnWakeTimerMenuClick routes to the same method.
        /// </summary>
        private void OnWakeTimerClick(object sender, EventArgs e)
        {
            ApplyWakeTimer();
        }

        /// <summary>
        /// Toggle keyed on lockMenuItem2 with fiveHourMenuItem, sending
        /// StringTable.WakeOnRuleCommand() when turned on. Like ApplyWakeTimer, turning on checks
        /// menuRestart and menuDisplayOff but not cancelMenuItem or keepAwakeMenuItem.
        /// </summary>
        private void ApplyWakeOnRule()
        {
            try
            {
                // A false engineReady throws into this method's catch.
                if (engineReady == true)
                {
                    if (lockMenuItem2.Checked == false)
                    {
                        // Reset runs before the six marks so they are the ones left standing.
                        ResetMenuChecks();
                        lockMenuItem2.Checked = true;
                        fiveHourMenuItem.Checked = true;
                        menuRestart.Checked = true;
                        menuDisplayOff.Checked = true;
                        dailyWakeMenuItem.Checked = true;
                        disableAllMenuItem.Checked = true;
                        MessageBox.Show(StringTable.MsgWakeOnRuleEnabled(), StringTable.MsgTitleEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Follows the modal enabled notice.
                        ApplyCommand(StringTable.WakeOnRuleCommand());
                    }
                    else
                    {
                        // Off branch resets ruleEngine.statusText to AppRunning, clears
                        // lockMenuItem2, fiveHourMenuItem and menuRestart, then stops the wake
                        // timers; menuDisplayOff, dailyWakeMenuItem and disableAllMenuItem stay
                        // checked.
                        MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleModeRemoved(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ruleEngine.statusText = StringTable.AppRunning();
                        lockMenuItem2.Checked = false;
                        fiveHourMenuItem.Checked = false;
                        menuRestart.Checked = false;
                        StopWakeTimers();
                    }

                    // Verbose trace of the five marks after the toggle, joined by LogSeparator.
                    if (VerboseLogging == true)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeOnRuleStateChanged() + lockMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                    }
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // Catches the not-ready throw as well as helper failures; nothing is rethrown.
                this.Logger.Write(LogLevel.Error, StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgWakeOnRuleStateChanged() + lockMenuItem2.Checked.ToString() + StringTable.LogSeparator() + fiveHourMenuItem.Checked.ToString() + StringTable.LogSeparator() + keepAwakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + dailyWakeMenuItem.Checked.ToString() + StringTable.LogSeparator() + disableAllMenuItem.Checked.ToString());
                MessageBox.Show(StringTable.MsgException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Button entry point for ApplyWakeOnRule.
        /// </summary>
        private void OnWakeOnRuleClick(object sender, EventArgs e)
        {
            ApplyWakeOnRule();
        }

        /// <summary>
        /// Delegates to OnPauseToggleClicked, so its behaviour is defined there.
        /// </summary>
        private void OnRulesClick(object sender, EventArgs e)
        {
            OnPauseToggleClicked();
        }

        /// <summary>
        /// Menu handlers from here on call the same Apply methods as the buttons, so a change to a
        /// mode belongs in its Apply method, not here.
        /// </summary>
        private void OnSleepMenuClick(object sender, EventArgs e)
        {
            ApplySleep();
        }

        private void OnShutdownMenuClick(object sender, EventArgs e)
        {
            ApplyShutdown();
        }

        private void OnHibernateMenuClick2(object sender, EventArgs e)
        {
            ApplyHibernate();
        }

        private void OnRestartMenuClick(object sender, EventArgs e)
        {
            ApplyRestart();
        }

        private void OnWakeTimerMenuClick(object sender, EventArgs e)
        {
            ApplyWakeTimer();
        }

        private void OnWakeOnRuleMenuClick(object sender, EventArgs e)
        {
            ApplyWakeOnRule();
        }

        /// <summary>
        /// Returns pauseSeconds as is, with no conversion.
        /// </summary>
        public int GetStatusCode()
        {
            return pauseSeconds;
        }

        /// <summary>
        /// Not a toggle. Each call, when the engine is ready, shows the removed notice, runs
        /// ResetMenuChecks and then StopWakeTimers, turning off whichever mode was marked. Unlike
        /// the other Apply methods, its catch logs the stack trace instead of the menu marks.
        /// </summary>
        private void ApplyKeepAwake()
        {
            try
            {
                // Not-ready throws into the catch below, which uses the keep-awake specific
                // messages and title.
                if (engineReady == true)
                {
                    // The notice is modal, so the reset and the timer stop wait until it is
                    // dismissed.
                    MessageBox.Show(StringTable.MsgModeRemoved(), StringTable.MsgTitleKeepAwake(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ResetMenuChecks();
                    StopWakeTimers();
                }
                else
                {
                    throw new Exception(StringTable.MsgUserNotAdmin());
                }
            }
            catch (Exception ex)
            {
                // The message goes to the Error level and the stack trace to the Debug level.
                this.Logger.Write(LogLevel.Error, StringTable.MsgKeepAwakeException() + ex.Message + StringTable.MsgExclamationLine());
                this.Logger.Write(LogLevel.Debug, StringTable.MsgKeepAwakeStackTrace() + ex.StackTrace + StringTable.MsgExclamationLine());
                MessageBox.Show(StringTable.MsgKeepAwakeException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleKeepAwakeError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnKeepAwakeClick(object sender, EventArgs e)
        {
            ApplyKeepAwake();
        }

        private void OnKeepAwakeMenuClick(object sender, EventArgs e)
        {
            ApplyKeepAwake();
        }

        /// <summary>
        /// Opens the wake-timer list only after three gates pass in order; each failing gate logs a
        /// warning and returns without opening anything. The dialog receives this form and
        /// wakeEvents.
        /// </summary>
        private void OnRulesEditClick(object sender, EventArgs e)
        {
            try
            {
                // First gate: blocks only when PowerManager2 reports wake timers as restricted and
                // powerStatus also reports them as not allowed; either condition alone lets the
                // flow continue.
                if (PowerManager2.WakeTimersRestricted && !powerStatus.WakeTimersAllowed)
                {
                    this.Logger.Write(LogLevel.Warning, StringTable.MsgWakeTimersRestricted());
                    MessageBox.Show(StringTable.MsgWakeTimersRestrictedWarning(), StringTable.MsgTitleWakeTimersWarning(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Second gate: refuses when HasAnyPowerCapability is false and powerStatus reports
                // no RTC wake support; one of the two being present is enough to go on.
                if (HasAnyPowerCapability() == false && !powerStatus.RtcWakeSupported)
                {
                    this.Logger.Write(LogLevel.Warning, StringTable.MsgNoWakeCapability());
                    MessageBox.Show(StringTable.MsgNoWakeCapabilityWarning(), StringTable.MsgTitleWakeTimersWarning(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Third gate: when wake timers are off, asks the user. Yes tries EnableWakeTimers
                // and continues only if it returns true; a false result or a No answer returns
                // early with an error box.
                if (PowerManager2.AreWakeTimersEnabled() == false)
                {
                    this.Logger.Write(LogLevel.Warning, StringTable.MsgWakeTimersDisabledState());

                    if (MessageBox.Show(StringTable.MsgEnableWakeTimersQuestion(), StringTable.MsgTitleEnableWakeTimers(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.Logger.Write(LogLevel.Info, StringTable.MsgEnablingWakeTimers());

                        if (PowerManager2.EnableWakeTimers())
                        {
                            this.Logger.Write(LogLevel.Info, StringTable.MsgWakeTimersEnabled());
                            MessageBox.Show(StringTable.MsgWakeTimersEnabled(), StringTable.MsgTitleWakeTimersEnabled(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            this.Logger.Write(LogLevel.Warning, StringTable.MsgEnableWakeTimersFailed());
                            MessageBox.Show(StringTable.MsgEnableWakeTimersFailedInfo(), StringTable.MsgTitleWakeTimersError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    else
                    {
                        this.Logger.Write(LogLevel.Warning, StringTable.MsgUserDeclinedWakeTimers());
                        MessageBox.Show(StringTable.MsgWakeTimersCanceled(), StringTable.MsgTitleWakeTimersError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }

                this.Logger.Write(LogLevel.Info, StringTable.MsgOpeningWakeTimerList());
                // ShowDialog is modal with this form as owner, so the closed log line below is
                // written only after the list window closes. Each call creates a new
                // WakeTimerListForm and replaces any earlier ruleDialog reference.
                ruleDialog = new WakeTimerListForm(this, wakeEvents);
                ruleDialog.ShowDialog(this);

                this.Logger.Write(LogLevel.Info, StringTable.MsgWakeTimerListClosed());
            }
            catch (Exception ex)
            {
                // Any exception from the gates or the dialog is logged at Error level and shown in
                // a modal box.
                this.Logger.Write(LogLevel.Error, StringTable.MsgWakeTimerListException() + ex.Message + StringTable.MsgExclamationLine());

                MessageBox.Show(StringTable.MsgWakeTimerListException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleWakeTimerListError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds a ServiceRefresher holding the force flag and a new Worker, then runs its Apply
        /// on a new thread so this method returns at once and the UI thread is not held.
        /// IsBackground is true, so the thread does not keep the process alive after the form
        /// exits.
        /// </summary>
        private void StartBackgroundTask(bool force)
        {
            var refresher = new MainForm.ServiceRefresher();
            refresher.Force = force;
            try
            {
                refresher.Service = new Worker();
                new System.Threading.Thread(refresher.Apply) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                this.Logger.Write(LogLevel.Error, StringTable.MsgBackgroundTaskException() + ex.Message + StringTable.MsgExclamationLine());
                // With force set, a failure is logged but no message box is shown; with force
                // false, the user also sees it.
                if (refresher.Force == false)
                    System.Windows.Forms.MessageBox.Show(StringTable.MsgBackgroundTaskException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleBackgroundTaskError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Passes false, so a failure to start is both logged and shown.
        /// </summary>
        private void OnStartTaskClick(object sender, EventArgs e)
        {
            StartBackgroundTask(false);
        }

        /// <summary>
        /// Handles three shortcuts: F1 shows help, Ctrl+P and Ctrl+R act on the wake timers. The
        /// three ifs are separate rather than else-if, but they need different key codes, so one
        /// key press matches at most one of them.
        /// </summary>
        private void HandleKeyShortcut(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                ShowHelp();
            }
            // Ctrl+P needs dailyWakeMenuItem enabled and CPU watch off. It sends WakeTimerCommand
            // first and only then asks for confirmation; the default button is the second one, so
            // Enter answers No, and only Yes calls StopWakeTimers.
            if (e.Control && e.KeyCode == Keys.P && dailyWakeMenuItem.Enabled && !IsCpuWatchEnabled)
            {
                ApplyCommand(StringTable.WakeTimerCommand());
                if (MessageBox.Show(StringTable.MsgConfirmStop(), StringTable.MsgTitleConfirmStop(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    StopWakeTimers();
                }
            }
            // The && operators short-circuit left to right, so the confirmation box appears only
            // when Ctrl+R is pressed, pauseMenuItem is enabled, CPU watch is on and the engine is
            // ready; Yes then stops the wake timers.
            if (e.Control && e.KeyCode == Keys.R && pauseMenuItem.Enabled && IsCpuWatchEnabled && engineReady && MessageBox.Show(StringTable.MsgConfirmResume(), StringTable.MsgTitleConfirmResume(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                StopWakeTimers();
            }
        }

        private void OnClearSelectionClick2(object sender, EventArgs e)
        {
            // Only clears the grid's selection; no rule data is changed.
            rulesGrid.ClearSelection();
        }

        /// <summary>
        /// Returns the powerStatus field itself, the same ActionFlags value OnRulesEditClick reads
        /// for WakeTimersAllowed and RtcWakeSupported.
        /// </summary>
        public ActionFlags GetPowerPolicy()
        {
            return powerStatus;
        }

        /// <summary>
        /// Unlike the Apply methods, acts at once through PowerManager2 after a confirmation. It
        /// does not check engineReady and does not touch any menu mark.
        /// </summary>
        private void ConfirmShutdown()
        {
            try
            {
                // Button2 makes No the default, so Enter or an accidental key press does not shut
                // the machine down.
                DialogResult x = MessageBox.Show(StringTable.MsgConfirmShutdown(), StringTable.MsgTitleConfirmShutdown(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (x == DialogResult.Yes)
                {
                    // When LogToFile is true the form goes to the tray before the shutdown
                    // request; otherwise it is left as is.
                    if (LogToFile == true)
                        MinimizeToTray();

                    this.Logger.Write(LogLevel.Info, StringTable.MsgShuttingDown());
                    PowerManager2.Shutdown(true, null);
                }
            }
            catch (Exception ex)
            {

                // A failed request is logged with its message at Error level and its stack trace
                // at Debug level, then shown in an error box.
                this.Logger.Write(LogLevel.Error, StringTable.MsgShutdownException() + ex.Message + StringTable.MsgExclamationLine());

                this.Logger.Write(LogLevel.Debug, StringTable.MsgShutdownStackTrace() + ex.StackTrace + StringTable.MsgExclamationLine());

                MessageBox.Show(StringTable.MsgShutdownExceptionDetail() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleShutdownError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Works in two phases. If hibernation is disabled, it first offers to enable it, storing
        /// the AC and DC values EnableHibernate returns; then it asks for confirmation and
        /// hibernates. Declining, or failing to enable, returns before the second phase, so no
        /// hibernate call is made in those cases.
        /// </summary>
        private void ConfirmHibernate()
        {
            try
            {
                if (PowerManager2.IsHibernateEnabled() == false)
                {
                    // The warning is logged before the question, so the log shows the disabled
                    // state even when the user answers No.
                    this.Logger.Write(LogLevel.Warning, StringTable.MsgHibernateDisabledState()); DialogResult x = MessageBox.Show(StringTable.MsgEnableHibernateQuestion(), StringTable.MsgTitleEnableHibernate(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (x == DialogResult.Yes)
                    {
                        this.Logger.Write(LogLevel.Info, StringTable.MsgEnablingHibernate());
                        // Both start at 0 because ref arguments must be definitely assigned;
                        // EnableHibernate may overwrite them, and they are stored only when it
                        // returns true.
                        uint AutoHibernationValue_AC = 0;
                        uint AutoHibernationValue_DC = 0;
                        // On failure the last error text is logged and shown in a Yes/No box
                        // defaulting to No. Yes calls PowerManager2.Shutdown(true, null), No shows
                        // the aborted notice, and both paths return without hibernating.
                        if (!PowerManager2.EnableHibernate(ref AutoHibernationValue_AC, ref AutoHibernationValue_DC))
                        {
                            this.Logger.Write(LogLevel.Error, StringTable.MsgExceptionText() + PowerManager2.GetLastErrorText() + StringTable.MsgHibernateCanceled());
                            x = MessageBox.Show(StringTable.MsgExceptionText() + PowerManager2.GetLastErrorText() + StringTable.MsgReadPowerSettingFailed(), StringTable.MsgTitleReadPowerSetting(), MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
                            if (x == DialogResult.Yes)
                            {
                                this.Logger.Write(LogLevel.Info, StringTable.MsgShuttingDown()); PowerManager2.Shutdown(true, null);
                            }
                            else
                            {
                                this.Logger.Write(LogLevel.Error, StringTable.MsgHibernateAborted());
                                MessageBox.Show(StringTable.MsgHibernateAborted(), StringTable.MsgTitleHibernateAborted(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            return;
                        }

                        // The returned values are written, Save is called and then LoadSettings,
                        // so whatever LoadSettings reads from appSettings already includes the two
                        // new values.
                        appSettings.HibernateCurrentTimeInSecondsAC = AutoHibernationValue_AC;
                        appSettings.HibernateCurrentTimeInSecondsDC = AutoHibernationValue_DC;
                        appSettings.Save();

                        LoadSettings();
                        this.Logger.Write(LogLevel.Info, StringTable.MsgHibernateSettingsSaved());
                        MessageBox.Show(StringTable.MsgHibernateReady(), StringTable.MsgTitleHibernateReady(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Declining shows the message and logs the warning, then returns, so the
                        // hibernate confirmation is never asked.
                        MessageBox.Show(StringTable.MsgHibernateDeclined(), StringTable.MsgTitleReadPowerSetting(), MessageBoxButtons.OK, MessageBoxIcon.Hand); this.Logger.Write(LogLevel.Warning, StringTable.MsgUserDeclinedHibernate());
                        return;
                    }
                }

                // Reached when hibernation was already enabled or has just been enabled; No is the
                // default button here as well.
                DialogResult confirm = MessageBox.Show(StringTable.MsgConfirmHibernate(), StringTable.MsgTitleConfirmHibernate(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (confirm == DialogResult.Yes)
                {
                    // As in ConfirmShutdown, the form goes to the tray first only when LogToFile
                    // is true.
                    if (LogToFile == true)
                        MinimizeToTray();

                    this.Logger.Write(LogLevel.Info, StringTable.MsgHibernating());
                    PowerManager2.Hibernate(true);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at two levels and shown in a modal box; the method returns
                // normally.
                this.Logger.Write(LogLevel.Error, StringTable.MsgHibernateException() + ex.Message + StringTable.MsgExclamationLine());

                this.Logger.Write(LogLevel.Debug, StringTable.MsgHibernateStackTrace() + ex.StackTrace + StringTable.MsgExclamationLine());

                MessageBox.Show(StringTable.MsgHibernateException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleHibernateError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same shape as ConfirmShutdown: confirm with No as default, optionally minimize to the
        /// tray, then call PowerManager2.LogOff.
        /// </summary>
        private void ConfirmLogOff()
        {
            try
            {
                DialogResult x = MessageBox.Show(StringTable.MsgConfirmLogOff(), StringTable.MsgTitleConfirmLogOff(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (x == DialogResult.Yes)
                {
                    if (LogToFile == true)
                        MinimizeToTray();

                    this.Logger.Write(LogLevel.Info, StringTable.MsgLoggingOff());
                    PowerManager2.LogOff();
                    // Written only after LogOff returns without throwing, so its absence in the
                    // log points to a failed request.
                    this.Logger.Write(LogLevel.Info, StringTable.MsgLogOffRequested());
                }
            }
            catch (Exception ex)
            {
                // Message at Error level, stack trace at Debug level, then a modal error box.
                this.Logger.Write(LogLevel.Error, StringTable.MsgLogOffException() + ex.Message + StringTable.MsgExclamationLine());

                this.Logger.Write(LogLevel.Debug, StringTable.MsgLogOffStackTrace() + ex.StackTrace + StringTable.MsgExclamationLine());

                MessageBox.Show(StringTable.MsgLogOffException() + ex.Message + StringTable.MsgExclamationLine(), StringTable.MsgTitleLogOffError(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
