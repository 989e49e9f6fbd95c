/*
 * Manages the form's profile list and the background work that follows from the active profile.
 * LoadProfiles reads the profile file, turning rules stored in the old format into a single
 * default profile. Initialize then builds the main and tray profile menus, picks the enabled
 * profile and its rules, restores menu and command state from the boot and pause times, and starts
 * the sweep thread. Switching profiles, from a menu click or from a caller, goes through
 * AddOrEnableProfile, which saves the list and restarts monitoring. StartWakeTimers prepares the
 * wake events and a timer whose ticks OnWakeTimerElapsed handles, and StopMonitor ends the sweep
 * loop through a flag that loop checks between sleeps.
 */
using AutoStandByPro;
using Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace AutoStandByUi
{
public partial class MainForm : Form
{
    /// <summary>
    /// Loads the profiles from the profile file. Rules stored in the old format are upgraded into
    /// a default profile and the old file is moved aside, asking the user before an existing
    /// backup is replaced. Returns an empty list if loading fails.
    /// </summary>
    public List<Profile> LoadProfiles()
    {
        List<Profile> list = new List<Profile>();
        // Backup path for the old-format file: the profile path with a suffix appended, so it sits
        // beside the original.
        string destFileName = this.profilePath + StringTable.FR();
        // Starts as Yes so that, when no backup has to be replaced, the upgrade is reported as a
        // success below; only the overwrite prompt can change it to No.
        DialogResult dialogResult = DialogResult.Yes;
        try
        {
            if (this.VerboseLogging)
            {
                this.Logger.Write(LogLevel.Debug, StringTable.Fr());
            }
            // The same file is read twice, once as a rule list and once as a profile list, and
            // which of the two holds data decides the branch taken below.
            this.rules = this.LoadListCompressed<Rule>(this.profilePath, false);
            list = this.LoadListGz<Profile>(this.profilePath);
            // Only the first rule's version is checked, so the whole list is treated as old format
            // when that rule carries the old version string; an empty rule list never takes this
            // branch.
            if (this.rules.Count > 0 && this.rules.ElementAt(0).GetRuleVersion() == StringTable.FS())
            {
                this.Logger.Write(LogLevel.Info, StringTable.Fs());
                this.rules = Rule.CheckIfUpgradeIsNeeded(this.rules);
                List<Profile> list2 = new List<Profile>();
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.FT());
                }
                List<Rule> rules = this.rules;
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.Ft());
                }
                // The upgraded rules become one profile under the default name with id 1, which is
                // then marked enabled so SelectEnabledProfile can find it.
                list2.Add(new Profile(this.defaultProfileName, 1, rules));
                Profile.SetAsEnabled(list2, this.defaultProfileName);
                try
                {
                    if (File.Exists(this.profilePath))
                    {
                        // An existing backup is replaced only after the user answers Yes, and the
                        // prompt defaults to No.
                        if (File.Exists(destFileName))
                        {
                            dialogResult = MessageBox.Show(StringTable.FU() + destFileName + StringTable.Fu(), StringTable.FV(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (dialogResult == DialogResult.Yes)
                            {
                                this.Logger.Write(LogLevel.Info, StringTable.Fv() + destFileName + StringTable.D());
                                // File.Move throws when the destination already exists, so the old
                                // backup is deleted first.
                                File.Delete(destFileName);
                                if (this.VerboseLogging)
                                {
                                    this.Logger.Write(LogLevel.Debug, StringTable.FW() + destFileName + StringTable.Fw());
                                }
                                File.Move(this.profilePath, destFileName);
                                this.Logger.Write(LogLevel.Info, StringTable.FX());
                                if (!MainForm.SilentMode)
                                {
                                    MessageBox.Show(StringTable.Fx() + destFileName, StringTable.FY(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            else
                            {
                                this.Logger.Write(LogLevel.Info, StringTable.Fy());
                            }
                        }
                        else
                        {
                            if (this.VerboseLogging)
                            {
                                this.Logger.Write(LogLevel.Debug, StringTable.FW() + destFileName + StringTable.Fw());
                            }
                            File.Move(this.profilePath, destFileName);
                            this.Logger.Write(LogLevel.Info, StringTable.FX());
                            if (!MainForm.SilentMode)
                            {
                                MessageBox.Show(StringTable.FZ() + destFileName + StringTable.D(), StringTable.FY(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else if (this.VerboseLogging)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.Fz());
                    }
                }
                catch (IOException ex)
                {
                    // A failed delete or move is reported but does not stop the upgrade; the
                    // converted profiles are still saved below.
                    this.Logger.Write(LogLevel.Warning, StringTable.fA() + ex.Message + StringTable.D());
                    if (!MainForm.SilentMode)
                    {
                        MessageBox.Show(StringTable.fa() + ex.Message + StringTable.h(), StringTable.fB(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.fb());
                }
                // The upgraded list is written to profilePath here whatever happened to the old
                // file above.
                this.SaveCompressed(list2, this.profilePath);
                // dialogResult is still Yes both when no backup existed and when the user allowed
                // it to be replaced, so the success notice covers both cases.
                if (dialogResult == DialogResult.Yes)
                {
                    this.Logger.Write(LogLevel.Info, StringTable.fC());
                    if (!MainForm.SilentMode)
                    {
                        MessageBox.Show(StringTable.fC(), StringTable.fc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // In silent mode both the warning and its log entry are skipped.
                if (dialogResult == DialogResult.No && !MainForm.SilentMode)
                {
                    MessageBox.Show(StringTable.fD(), StringTable.fd(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Logger.Write(LogLevel.Info, StringTable.fE());
                }
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.fe());
                }
            }
            else if (list.Count == 0 && this.rules.Count == 0)
            {
                // First run: neither format held data, so a default profile holding the empty rule
                // list is created, stamped with the current rules version, enabled and saved.
                this.Logger.Write(LogLevel.Info, StringTable.Fz());
                list = new List<Profile>();
                Rule.SetRulesVersion(this.rules, StringTable.fF());
                list.Add(new Profile(this.defaultProfileName, 1, this.rules));
                Profile.SetAsEnabled(list, this.defaultProfileName);
                this.SaveCompressed(list, this.profilePath);
                this.Logger.Write(LogLevel.Info, StringTable.ff());
            }
            else if (this.VerboseLogging)
            {
                this.Logger.Write(LogLevel.Debug, StringTable.fG());
            }
            // Every path that gets here rereads the file, so the returned list is what is on disk
            // after any upgrade or first-run save, not the list built in memory above.
            list = this.LoadListGz<Profile>(this.profilePath);
        }
        catch (Exception ex2)
        {
            // Any failure in loading, upgrading or saving ends here, and the caller gets an empty
            // list rather than an exception.
            this.Logger.Write(LogLevel.Error, StringTable.fg() + ex2.Message + StringTable.fH());
            if (!MainForm.SilentMode)
            {
                MessageBox.Show(StringTable.fg() + ex2.Message + StringTable.fH(), StringTable.fh(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return new List<Profile>();
        }
        return list;
    }

    private void SelectEnabledProfile()
    {
        // Must run after profiles is loaded. Throws when GetEnabledProfile returns null;
        // Initialize catches this and then skips all of its later start-up steps.
        this.activeProfile = Profile.GetEnabledProfile(this.profiles);
        if (this.activeProfile == null)
        {
            throw new Exception(StringTable.fI());
        }
        // The active profile's rules replace the rules field, which AddOrEnableProfile checks for
        // enabled rules before asking to switch.
        this.rules = this.activeProfile.GetRules();
    }

    private void RebuildProfileMenus()
    {
        ToolStripMenuItem toolStripMenuItem = null;
        ToolStripMenuItem toolStripMenuItem2 = null;
        bool flag = false;
        try
        {
            // Both menus are cleared and refilled so they mirror the current profile list.
            this.profileMenuMain.DropDownItems.Clear();
            this.profileMenuTray.DropDownItems.Clear();
            // Profiles are listed sorted by name; the outer select only passes the sorted list
            // through.
            foreach (Profile item in from x in (from f in this.profiles
                                                orderby f.GetName()
                                                select f).ToList<Profile>()
                                     select x)
            {
                // Two separate items are built per profile because a WinForms ToolStripItem can
                // belong to only one menu at a time.
                toolStripMenuItem = new ToolStripMenuItem();
                toolStripMenuItem2 = new ToolStripMenuItem();
                toolStripMenuItem.Text = item.GetName();
                toolStripMenuItem2.Text = item.GetName();
                flag = item.GetEnabled();
                toolStripMenuItem.Checked = flag;
                toolStripMenuItem2.Checked = flag;
                // The enabled profile is shown checked and gets no click handler, so choosing it
                // again does nothing; every other item switches profile through
                // OnProfileMenuClick.
                if (!flag)
                {
                    toolStripMenuItem.Click += new EventHandler(this.OnProfileMenuClick);
                    toolStripMenuItem2.Click += new EventHandler(this.OnProfileMenuClick);
                }
                this.profileMenuMain.DropDownItems.Add(toolStripMenuItem);
                this.profileMenuTray.DropDownItems.Add(toolStripMenuItem2);
            }
        }
        catch (Exception ex)
        {
            // The debug entry records the last items built and the last enabled flag, which shows
            // where building stopped; the error box appears even in silent mode.
            this.Logger.Write(LogLevel.Error, StringTable.fi() + ex.Message + StringTable.D());
            ActivityLog log = this.Logger;
            string level = LogLevel.Debug;
            string[] array = new string[6];
            array[0] = StringTable.fJ();
            array[1] = (toolStripMenuItem == null) ? null : toolStripMenuItem.ToString();
            array[2] = StringTable.CA();
            array[3] = flag.ToString();
            array[4] = StringTable.CA();
            array[5] = (toolStripMenuItem2 == null) ? null : toolStripMenuItem2.ToString();
            log.Write(level, string.Concat(array));
            MessageBox.Show(StringTable.fj() + ex.Message + StringTable.D(), StringTable.fK(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Switches to the named profile, adding <paramref name="newProfile"/> to the profile list first
    /// when it is given. When <paramref name="confirm"/> is set and enabled rules exist, the user is
    /// asked before switching; unsaved changes in the details form are also confirmed. The profiles
    /// are saved and monitoring is restarted.
    /// </summary>
    /// <returns>True if the profile was switched.</returns>
    public bool AddOrEnableProfile(string strName, Profile newProfile, bool confirm)
    {
        bool flag = false;
        try
        {
            // Because of the && chain the question is asked only when the current rules include an
            // enabled one and confirm is set; any answer but Yes cancels the switch and the method
            // returns false.
            if (Rule.CheckIfEnabledExists(this.rules) && confirm && MessageBox.Show(StringTable.fk() + strName + StringTable.fL(), StringTable.fl(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                this.Logger.Write(LogLevel.Info, StringTable.fP() + strName + StringTable.D());
            }
            else if (this.detailsForm != null && !this.isTrayIconPending)
            {
                // With the details form open and no tray icon pending, unsaved edits there need a
                // second confirmation, since detailsForm.Reload runs after the switch.
                if (this.detailsForm.HasUnsavedChanges)
                {
                    if (MessageBox.Show(StringTable.fM(), StringTable.fm(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.Logger.Write(LogLevel.Info, StringTable.fN() + strName + StringTable.aT());
                        if (newProfile != null)
                        {
                            // The new profile is added before SetAsEnabled so that enabling by
                            // name can find it.
                            this.profiles.Add(newProfile);
                        }
                        Profile.SetAsEnabled(this.profiles, strName);
                        // A failed save throws, and the catch below turns that into an error
                        // message and a false result.
                        if (!this.SaveCompressed(this.profiles, this.profilePath))
                        {
                            throw new Exception(StringTable.fo());
                        }
                        this.Logger.Write(LogLevel.Info, StringTable.fn());
                        // Monitoring is restarted only after the list has been saved with the new
                        // enabled profile.
                        this.StartMonitoring();
                        this.hasPendingRefresh = true;
                        this.detailsForm.Reload();
                        this.Logger.Write(LogLevel.Info, StringTable.fO() + strName + StringTable.D());
                        flag = true;
                    }
                    else
                    {
                        this.Logger.Write(LogLevel.Info, StringTable.fP() + strName + StringTable.fp());
                    }
                }
                else
                {
                    // No unsaved edits: the same add, enable, save and restart steps as the
                    // confirmed path, including the details form reload.
                    this.Logger.Write(LogLevel.Info, StringTable.fN() + strName + StringTable.aT());
                    if (newProfile != null)
                    {
                        this.profiles.Add(newProfile);
                    }
                    Profile.SetAsEnabled(this.profiles, strName);
                    if (!this.SaveCompressed(this.profiles, this.profilePath))
                    {
                        throw new Exception(StringTable.fo());
                    }
                    this.Logger.Write(LogLevel.Info, StringTable.fn());
                    this.StartMonitoring();
                    this.hasPendingRefresh = true;
                    this.detailsForm.Reload();
                    this.Logger.Write(LogLevel.Info, StringTable.fO() + strName + StringTable.D());
                    flag = true;
                }
            }
            else
            {
                // No details form, or a tray icon is pending: the same add, enable, save and
                // restart steps run without calling detailsForm.Reload.
                this.Logger.Write(LogLevel.Info, StringTable.fN() + strName + StringTable.aT());
                if (newProfile != null)
                {
                    this.profiles.Add(newProfile);
                }
                Profile.SetAsEnabled(this.profiles, strName);
                if (!this.SaveCompressed(this.profiles, this.profilePath))
                {
                    throw new Exception(StringTable.fo());
                }
                this.Logger.Write(LogLevel.Info, StringTable.fn());
                this.StartMonitoring();
                this.hasPendingRefresh = true;
                this.Logger.Write(LogLevel.Info, StringTable.fO() + strName + StringTable.D());
                flag = true;
            }
        }
        catch (Exception ex)
        {
            // Errors from every branch land here, are logged and shown even in silent mode, and
            // leave the result false.
            this.Logger.Write(LogLevel.Error, StringTable.fQ() + strName + StringTable.Bg() + ex.Message + StringTable.D());
            MessageBox.Show(StringTable.fq() + strName + StringTable.Bg() + ex.Message + StringTable.D(), StringTable.fR(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        return flag;
    }

    /// <summary>
    /// Handles a click on a profile menu item by switching to the profile named by the item,
    /// showing an error message if that fails.
    /// </summary>
    private void OnProfileMenuClick(object sender, EventArgs e)
    {
        // This fallback name is kept for the error message if reading the sender fails.
        string strName = StringTable.R();
        try
        {
            // ToolStripItem.ToString returns the item's Text, which RebuildProfileMenus set to the
            // profile name.
            strName = sender.ToString();
            // Passing true asks the user before leaving a profile with enabled rules; no new
            // profile is added.
            this.AddOrEnableProfile(strName, null, true);
        }
        catch (Exception ex)
        {
            this.Logger.Write(LogLevel.Error, StringTable.fr() + strName + StringTable.Bg() + ex.Message + StringTable.D());
            MessageBox.Show(StringTable.fq() + strName + StringTable.Bg() + ex.Message + StringTable.D(), StringTable.fR(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void ReloadProfiles()
    {
        // Replaces the list straight from the file, without the old-format upgrade or
        // default-profile creation that LoadProfiles performs.
        this.profiles = this.LoadListGz<Profile>(this.profilePath);
    }

    private void Initialize()
    {
        try
        {
            this.Logger.Write(LogLevel.Info, StringTable.fS());
            // Order matters: the menus and SelectEnabledProfile both need the loaded list, and if
            // SelectEnabledProfile throws, every later step, including the sweep thread, is
            // skipped.
            this.profiles = this.LoadProfiles();
            this.RebuildProfileMenus();
            this.SelectEnabledProfile();
            this.Logger.Write(LogLevel.Info, StringTable.fs());
            // The power delay applies only when started from the wizard, the active profile came
            // from the wizard and Rule.DisplayPreventHibernationRuleExists is true for its rules.
            if (this.launchedFromWizard && this.activeProfile.IsFromProfileWizar() && Rule.DisplayPreventHibernationRuleExists(this.rules))
            {
                this.Logger.Write(LogLevel.Info, StringTable.fT());
                PowerManager2.ApplyPowerDelay(ProfileWizardForm.PowerWaitSeconds);
                this.Logger.Write(LogLevel.Info, StringTable.ft());
            }
            if (this.deferredRefresh)
            {
                this.ApplyDeferredRefresh();
            }
            this.wakeRequested = false;
            this.wakeCount = 0;
            this.trayIcon.Visible = false;
            if (this.VerboseLogging)
            {
                this.Logger.Write(LogLevel.Debug, StringTable.fU() + this.wakeRequested.ToString() + StringTable.CA() + this.wakeCount.ToString() + StringTable.CA() + this.trayIcon.Visible.ToString());
            }
            this.Logger.Write(LogLevel.Info, StringTable.fu());
            // The default rule name includes the user name when the environment provides one.
            if (Environment.UserName != null)
            {
                this.defaultRuleName = StringTable.fV() + Environment.UserName + StringTable.Bw();
                this.Logger.Write(LogLevel.Info, StringTable.fv() + Environment.UserName);
            }
            else
            {
                this.defaultRuleName = StringTable.fW();
                this.Logger.Write(LogLevel.Info, StringTable.fw());
            }
            this.Armed = false;
            this.isPaused = true;
            this.pendingActivation = true;
            this.alwaysOn = true;
            // Boot time is estimated as now minus Environment.TickCount, the milliseconds since
            // the system started; for example 3,600,000 ticks read at 12:00 gives 11:00.
            this.bootTime = DateTime.Now - TimeSpan.FromMilliseconds(Environment.TickCount);
            if (this.VerboseLogging)
            {
                this.Logger.Write(LogLevel.Debug, StringTable.fX() + this.Armed.ToString() + StringTable.CA() + this.isPaused.ToString() + StringTable.CA() + this.bootTime.ToString());
            }
            // The two times are compared as default strings, so they count as equal when they
            // match at the precision that string form shows. Equal leads to these menu checks and
            // a command; an earlier pause time stops the wake timers; a later one is only logged
            // as an error.
            if (this.pausedSince.ToString().CompareTo(this.bootTime.ToString()) == 0)
            {
                this.ResetMenuChecks();
                this.lockMenuItem2.Checked = true;
                this.fiveHourMenuItem.Checked = true;
                this.dailyWakeMenuItem.Checked = true;
                this.disableAllMenuItem.Checked = true;
                this.menuDisplayOff.Checked = true;
                this.menuRestart.Checked = true;
                // Armed is set before ApplyCommand runs with these menu checks in place.
                this.Armed = true;
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.fx() + this.lockMenuItem2.Checked.ToString() + StringTable.CA() + this.fiveHourMenuItem.Checked.ToString() + StringTable.CA() + this.dailyWakeMenuItem.Checked.ToString() + StringTable.CA() + this.disableAllMenuItem.Checked.ToString() + StringTable.CA() + this.menuDisplayOff.Checked.ToString() + StringTable.CA() + this.menuRestart.Checked.ToString() + StringTable.CA() + this.Armed.ToString());
                }
                this.Logger.Write(LogLevel.Info, StringTable.fY());
                this.ApplyCommand(StringTable.fy());
                this.Logger.Write(LogLevel.Info, StringTable.fZ());
            }
            else if (this.pausedSince < this.bootTime)
            {
                this.StopWakeTimers();
            }
            else
            {
                this.Logger.Write(LogLevel.Error, StringTable.fz());
            }
            // A pending reboot applies its own menu checks and command after the branch above,
            // starting again from ResetMenuChecks, so it replaces any checks set there.
            if (this.rebootPending)
            {
                this.ResetMenuChecks();
                this.idleMenuItem2.Checked = true;
                this.logOffDelayMenuItem.Checked = true;
                this.keepAwakeMenuItem.Checked = true;
                this.dailyWakeMenuItem.Checked = true;
                this.disableAllMenuItem.Checked = true;
                this.cancelMenuItem.Checked = true;
                this.Armed = true;
                this.Logger.Write(LogLevel.Info, StringTable.fY());
                this.ApplyCommand(StringTable.GA());
                this.Logger.Write(LogLevel.Info, StringTable.fZ());
            }
            if (this.VerboseLogging)
            {
                this.Logger.Write(LogLevel.Debug, StringTable.Ga());
            }
            // Backdating the last check by one interval makes the first sweep reset the idle timer
            // at once: with idleMinutes 5 set at 10:00, LastCheckTime is 9:55, and a check at
            // 10:00:01 finds 9:55:01 later than that.
            this.LastCheckTime = DateTime.Now - TimeSpan.FromMinutes(this.idleMinutes);
            // As a background thread the sweep does not keep the process alive once the foreground
            // threads end.
            new Thread(new ThreadStart(this.RunSweepLoop))
            {
                Name = StringTable.GB(),
                IsBackground = true
            }.Start();
            if (this.restoreOnStart)
            {
                this.Logger.Write(LogLevel.Info, StringTable.Gb());
                this.ArmWakeTimers();
            }
            if (this.resetOnce)
            {
                this.Logger.Write(LogLevel.Info, StringTable.Gb());
                // resetOnce is cleared so its extra arming applies to this start only.
                this.resetOnce = false;
                this.ArmWakeTimers();
            }
            if (this.useFallbackMode)
            {
                this.Logger.Write(LogLevel.Info, StringTable.GC());
                this.StartBackgroundTask(true);
                this.Logger.Write(LogLevel.Info, StringTable.Gc());
            }
            if (this.runHelperOnLoad)
            {
                this.MinimizeToTray();
            }
        }
        catch (Exception ex)
        {
            // The stack trace goes only to the debug log; the message box is suppressed in silent
            // mode.
            this.Logger.Write(LogLevel.Error, StringTable.GD() + ex.Message + StringTable.Ci());
            this.Logger.Write(LogLevel.Debug, StringTable.Gd() + ex.StackTrace + StringTable.D());
            if (!MainForm.SilentMode)
            {
                MessageBox.Show(StringTable.GD() + ex.Message + StringTable.Ci(), StringTable.GE(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    /// <summary>
    /// Runs on a background thread and calls CheckAwayTime every idleMinutes minutes until a stop
    /// is requested or the interval is not positive.
    /// </summary>
    private void RunSweepLoop()
    {
        // The flags are tested only between sleeps, so a stop request takes effect up to one
        // interval later; an idleMinutes of zero or less means the loop body never runs.
        while (!this.isStopRequested && this.idleMinutes > 0)
        {
            this.Logger.Write(LogLevel.Info, StringTable.Ge());
            this.CheckAwayTime();
            this.Logger.Write(LogLevel.Info, StringTable.GF());
            // The interval is converted to milliseconds: 5 minutes gives 5 * 60 * 1000 = 300,000
            // ms.
            Thread.Sleep(this.idleMinutes * 60 * 1000);
        }
        if (this.VerboseLogging)
        {
            this.Logger.Write(LogLevel.Debug, StringTable.Gf());
        }
    }

    /// <summary>
    /// Checks whether the form is closing, has been disposed, is being disposed, or does not have
    /// a valid handle.
    /// 
    /// Returns:
    ///     a boolean value.
    /// </summary>
    private bool IsShuttingDown()
    {
        // IsHandleCreated is false until the window handle exists, so this also returns true
        // before the handle is created.
        return this.closing || base.IsDisposed || base.Disposing || !base.IsHandleCreated;
    }

    /// <summary>
    /// Requests the background loop to stop by setting the stop flag.
    /// </summary>
    private void StopMonitor()
    {
        if (this.VerboseLogging)
        {
            LogLevel.WriteEntry(MainForm.logFilePath, LogLevel.Debug, StringTable.GG());
        }
        // RunSweepLoop reads this flag before each pass and exits after its current sleep.
        this.isStopRequested = true;
    }

    /// <summary>
    /// Marks the monitoring as suspending.
    /// </summary>
    private void SuspendMonitoring()
    {
        if (this.VerboseLogging)
        {
            LogLevel.WriteEntry(MainForm.logFilePath, LogLevel.Debug, StringTable.Gg());
        }
        this.isSuspending = true;
    }

    /// <summary>
    /// Logs the start of a suspension and sets the suspended flag.
    /// </summary>
    public void BeginSuspension()
    {
        LogLevel.WriteEntry(MainForm.logFilePath, LogLevel.Info, StringTable.GH());
        this.suspended = true;
    }

    /// <summary>
    /// Logs the end of a suspension and clears the suspended flag.
    /// </summary>
    public void EndSuspension()
    {
        LogLevel.WriteEntry(MainForm.logFilePath, LogLevel.Info, StringTable.Gh());
        this.suspended = false;
    }

    /// <summary>
    /// Checks if the configured number of minutes has passed since the last check and, if so,
    /// performs the keep-alive action and records the time.
    /// </summary>
    private void CheckAwayTime()
    {
        try
        {
            // Acts only when more than idleMinutes have passed since the last reset: with 5
            // minutes and a last check at 10:00, a check at 10:04 does nothing, while one at
            // 10:05:30 finds 10:00:30 later than 10:00 and resets.
            TimeSpan t = TimeSpan.FromMinutes(this.idleMinutes);
            if (DateTime.Now - t > this.LastCheckTime)
            {
                // LastCheckTime moves only after ResetIdleTimer returns; if it throws, the catch
                // logs the values and the next sweep tries again.
                PowerManager2.ResetIdleTimer();
                this.LastCheckTime = DateTime.Now;
            }
        }
        catch (Exception ex)
        {
            this.Logger.Write(LogLevel.Error, StringTable.GI() + ex.Message + StringTable.D());
            this.Logger.Write(LogLevel.Debug, StringTable.Gi() + this.LastCheckTime.ToString() + StringTable.CA() + this.idleMinutes.ToString());
        }
    }

    /// <summary>
    /// Handles the timer elapsed event for wake-up events: due events get their next wake timer
    /// set, the others update their remaining time. Exceptions are logged.
    /// </summary>
    private void OnWakeTimerElapsed(object sender, ElapsedEventArgs e)
    {
        try
        {
            // Each event is handled inside its own try, so a failing event is logged and the rest
            // are still processed.
            foreach (WakeTimerEvent wakeTimerEvent in this.wakeEvents)
            {
                try
                {
                    // A time of zero or less marks the event as due; StartWakeTimers sets every
                    // event's time to zero, so the first tick after start treats all events as
                    // due.
                    if (wakeTimerEvent.TimeInSeconds <= 0.0)
                    {
                        // The next wake event is computed first, then any existing wake timer is
                        // cancelled and, unless the event has expired, a new wait timer is
                        // created.
                        wakeTimerEvent.SetNextWakeEvent();
                        if (wakeTimerEvent.NextWakeTimer != null)
                        {
                            wakeTimerEvent.NextWakeTimer.CancelWakeTimer();
                        }
                        if (!wakeTimerEvent.Expired)
                        {
                            wakeTimerEvent.NextWakeTimer.CreateWaitTimer();
                        }
                    }
                    else
                    {
                        // Not yet due: only the remaining time is refreshed.
                        wakeTimerEvent.GetRemainingTime();
                    }
                    if (this.VerboseLogging)
                    {
                        this.Logger.Write(LogLevel.Debug, StringTable.GJ() + wakeTimerEvent.GetID().ToString() + StringTable.CA() + wakeTimerEvent.TimeInSeconds.ToString());
                    }
                }
                catch (Exception ex)
                {
                    this.Logger.Write(LogLevel.Error, StringTable.Gj() + ex.Message + StringTable.D());
                }
            }
        }
        catch (Exception ex2)
        {
            // The outer catch covers failures of the loop itself rather than of one event, for
            // example if wakeEvents is changed while it is being enumerated.
            this.Logger.Write(LogLevel.Error, StringTable.GK() + ex2.Message + StringTable.D());
            this.Logger.Write(LogLevel.Debug, StringTable.Gk() + ex2.StackTrace + StringTable.D());
            if (this.wakeEvents != null)
            {
                this.Logger.Write(LogLevel.Debug, StringTable.GJ() + this.wakeEvents?.ToString());
            }
        }
    }

    /// <summary>
    /// Sets up the wake timer, loads the wake events and brings each one up to date according to
    /// its trigger, then enables the timer if there are any events.
    /// </summary>
    private void StartWakeTimers()
    {
        // The timer is created disabled and enabled only at the end, so it does not tick while the
        // events are being prepared.
        this.monitorTimer = new System.Timers.Timer((double)this.timerIntervalMs);
        this.monitorTimer.Elapsed += new ElapsedEventHandler(this.OnWakeTimerElapsed);
        this.monitorTimer.Enabled = false;
        this.Logger.Write(LogLevel.Info, StringTable.bN());
        // LoadWakeEvents fills wakeEvents, which the loop below walks while counting positions in
        // num.
        this.LoadWakeEvents();
        this.Logger.Write(LogLevel.Info, StringTable.GL());
        List<int> list = new List<int>();
        int num = 0;
        this.Logger.Write(LogLevel.Info, StringTable.Gl());
        foreach (WakeTimerEvent wakeTimerEvent in this.wakeEvents)
        {
            DateTime totalDate = wakeTimerEvent.GetTotalDate();
            // t is how long ago the event's start date was, and it is negative while that date is
            // still ahead.
            TimeSpan t = DateTime.Now - totalDate;
            int repeat = wakeTimerEvent.GetRepeat();
            string trigger = wakeTimerEvent.GetTrigger();
            // For this trigger an event whose date has passed, or is exactly now, is marked
            // expired and its position recorded.
            if (trigger == StringTable.GM())
            {
                if (t.TotalMilliseconds >= 0.0)
                {
                    wakeTimerEvent.Expired = true;
                    list.Add(num);
                }
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.GO() + wakeTimerEvent.GetID().ToString() + StringTable.CA() + wakeTimerEvent.TimeInSeconds.ToString() + StringTable.CA() + totalDate.ToString() + StringTable.CA() + t.ToString() + StringTable.CA() + repeat.ToString() + StringTable.CA() + wakeTimerEvent.GetTrigger() + StringTable.CA() + t.TotalMilliseconds.ToString() + StringTable.CA() + wakeTimerEvent.Expired.ToString());
                }
            }
            else if (trigger == StringTable.Gm())
            {
                // Elapsed hours are rounded down to a whole multiple of the repeat: 7 hours with
                // repeat 3 gives 7 - 7 % 3 = 6. The cast truncates toward zero, so half an hour
                // before the start gives 0, not -1, and still sets the count. The repeat must be
                // nonzero, as the modulo divides by it.
                int num2 = (int)t.TotalHours;
                if (num2 >= 0)
                {
                    wakeTimerEvent.HoursPassed = num2 - num2 % repeat;
                }
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.GO() + wakeTimerEvent.GetID().ToString() + StringTable.CA() + wakeTimerEvent.TimeInSeconds.ToString() + StringTable.CA() + totalDate.ToString() + StringTable.CA() + t.ToString() + StringTable.CA() + repeat.ToString() + StringTable.CA() + wakeTimerEvent.GetTrigger() + StringTable.CA() + num2.ToString() + StringTable.CA() + wakeTimerEvent.HoursPassed.ToString());
                }
            }
            else if (trigger == StringTable.GN())
            {
                // The same rounding in days: 10 days with repeat 7 gives 10 - 10 % 7 = 7.
                int num2 = (int)t.TotalDays;
                if (num2 >= 0)
                {
                    wakeTimerEvent.DaysPassed = num2 - num2 % repeat;
                }
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.GO() + wakeTimerEvent.GetID().ToString() + StringTable.CA() + wakeTimerEvent.TimeInSeconds.ToString() + StringTable.CA() + totalDate.ToString() + StringTable.CA() + t.ToString() + StringTable.CA() + repeat.ToString() + StringTable.CA() + wakeTimerEvent.GetTrigger() + StringTable.CA() + num2.ToString() + StringTable.CA() + wakeTimerEvent.DaysPassed.ToString());
                }
            }
            else if (trigger == StringTable.Gn())
            {
                DateTime now = DateTime.Now;
                // Once the start date is reached, the event's date becomes the one
                // SetFirstDayOfWeek returns for today and the index is taken from today's weekday;
                // before that the event is only flagged as a first run.
                if (DateTime.Now >= totalDate)
                {
                    wakeTimerEvent.SetDate(WakeTimerEvent.SetFirstDayOfWeek(now.Date));
                    wakeTimerEvent.GetCurrentIndex(now.DayOfWeek);
                }
                else
                {
                    wakeTimerEvent.FirstRun = true;
                }
                if (this.VerboseLogging)
                {
                    this.Logger.Write(LogLevel.Debug, StringTable.GO() + wakeTimerEvent.GetID().ToString() + StringTable.CA() + wakeTimerEvent.TimeInSeconds.ToString() + StringTable.CA() + totalDate.ToString() + StringTable.CA() + t.ToString() + StringTable.CA() + repeat.ToString() + StringTable.CA() + wakeTimerEvent.GetTrigger() + StringTable.CA() + wakeTimerEvent.GetDate()?.ToString() + StringTable.CA() + wakeTimerEvent.FirstRun.ToString());
                }
            }
            // Every event's time is cleared so OnWakeTimerElapsed treats it as due on the first
            // tick.
            wakeTimerEvent.TimeInSeconds = 0.0;
            num++;
        }
        this.Logger.Write(LogLevel.Info, StringTable.Go());
        this.Logger.Write(LogLevel.Info, StringTable.GP());
        this.Logger.Write(LogLevel.Info, StringTable.Gp());
        // With no events the timer stays disabled and never ticks.
        if (this.wakeEvents.Count > 0)
        {
            this.Logger.Write(LogLevel.Info, StringTable.GQ());
            this.monitorTimer.Enabled = true;
            this.Logger.Write(LogLevel.Info, StringTable.Gq());
            return;
        }
        this.Logger.Write(LogLevel.Info, StringTable.GR());
    }
}
}
