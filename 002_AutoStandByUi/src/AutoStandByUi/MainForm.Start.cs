// MainForm's start and settings: the Load handler that runs the window's start-up code, the command line, reading the
// settings into the window (LoadSettings) and creating them, and the small members the other windows call on it.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The two strings are joined with string.Concat, not Path.Combine, so any separator
        /// between them must already be part of one of them.
        /// </summary>
        public string defaultRulesPath = string.Concat(FullConfigPath, StringTable.t());
        public string defaultExecutionPath = System.IO.Path.Combine(BackupPath, "Resume");

        public bool IsDebugLogging => VerboseLogging;

        public bool DebugEnabled => VerboseLogging;

        public ActivityLog Log => Logger;

        public Profile EnabledProfile => activeProfile;

        /// <summary>
        /// Runs the start-up steps in order. An exception stops all later steps, is logged with its
        /// stack trace, and is shown in a message box unless SilentMode is set.
        /// </summary>
        private void OnMainFormLoad(object sender, EventArgs e)
        {
            try
            {
                FormClosing += new FormClosingEventHandler(OnFormClosing);
                trayIcon.BalloonTipClicked += new EventHandler(OnPendingMessageTick);
                trayIcon.BalloonTipClosed += new EventHandler(OnTrayBalloonClosed);
                isElevated = PowerManager2.IsElevated();
                InitializeTimers();
                LoadCounterNames();
                ConfigureMainGrid();
                ConfigureDetailGrid();
                ApplyDarkTheme();
                RefreshStatus();
                LoadLicenseState();
                // The activation controls are shown only while IsRunning is false.
                SetActivationControlsVisible(!IsRunning);
                StartWakeTimers();
                Initialize();
                RefreshAll();
                RunPeriodicChecks();
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, "Error while starting the main window: \"" + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, "Stack trace: " + ex.StackTrace);
                if (!SilentMode)
                {
                    MessageBox.Show("Error while starting the main window: \"" + ex.Message + StringTable.D(), AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void ProcessArguments(string[] args)
        {
            // Only the second element is compared, by exact case-sensitive match, with the switch
            // that the Startup shortcuts and the Run value pass.
            if (args.Length > 1 && args[1] == StringTable.StartupSwitch())
            {
                runHelperOnLoad = true;
            }
        }

        /// <summary>
        /// Upgrade runs once: after it, the flag is cleared and saved, so later starts skip it. The
        /// colour migration is called on every start while ColorDefaultsMigrated is false.
        /// </summary>
        public void CreateSettings()
        {
            appSettings = new ApplicationSettings();
            if (appSettings.NeedsUpdating)
            {
                appSettings.Upgrade();
                appSettings.NeedsUpdating = false;
                appSettings.Save();
            }
            if (!appSettings.ColorDefaultsMigrated)
            {
                appSettings.MigrateOldDefaultColors();
            }
            VerboseLogging = appSettings.Debug;
        }

        private void Z()
        {
            CreateSettings();
        }

        public ApplicationSettings LoadSettings()
        {
            try
            {
                // Empty paths are filled with defaults, and the settings are saved once, only if
                // at least one path was filled.
                bool filled = false;
                if (string.IsNullOrEmpty(appSettings.RulesFile))
                {
                    appSettings.RulesFile = defaultRulesPath;
                    filled = true;
                }
                if (string.IsNullOrEmpty(appSettings.LogFile))
                {
                    appSettings.LogFile = legacyLogPath;
                    filled = true;
                }
                if (string.IsNullOrEmpty(appSettings.DefaultExecutionPath))
                {
                    appSettings.DefaultExecutionPath = defaultExecutionPath;
                    filled = true;
                }
                if (filled)
                {
                    appSettings.Save();
                }
                VerboseLogging = appSettings.Debug;
                SilentMode = appSettings.SuppressErrorMessages;
                // A custom path is kept in the settings even when it is not selected, but only a
                // selected one is used.
                profilePath = appSettings.UserRulesSelect ? appSettings.RulesFile : defaultRulesPath;
                logFilePath = appSettings.UserLogSelect ? appSettings.LogFile : legacyLogPath;
                ArchiveUserLog();
                // logFilePath has to be decided before the logger is created, and ArchiveUserLog
                // runs before the logger opens the file.
                Logger = new ActivityLog(logFilePath);
                // The OR keeps a startup switch already found on the command line.
                runHelperOnLoad = runHelperOnLoad || appSettings.StartMinimized;
                useFallbackMode = appSettings.UpdateCheckOnStartUp;
                LogToFile = appSettings.SentApplicationToSystemTray;
                shownInSystemTray = appSettings.ShownInSystemTray;
                trayCount = appSettings.NumOfSystemTray;
                trayLimit = appSettings.MaximumNumbersShowonSystemTray;
                sampleIntervalMs = appSettings.TimerInterval;
                ShowTrayIcon = appSettings.DisableRuleOnUserRequest;
                ShowStatusBar = appSettings.DefaultExecutionAction;
                activeByDefault = appSettings.ForceExecutionQuickRule;
                ConfirmExit2 = appSettings.ResetAfterResume;
                rebootPending = appSettings.PauseIndefinitely;
                // A fixed culture lets the stored text parse the same way under any user locale.
                // Text that does not parse throws, which leaves the button, colour and licence
                // fields below unloaded.
                pausedSince = DateTime.Parse(appSettings.UpTimeSincePaused, new CultureInfo(StringTable.Cf()));
                isIdleActionEnabled = appSettings.PowerButtonEnable;
                hookHandle = appSettings.PowerButtonSelect;
                isLidActionEnabled = appSettings.SleepButtonEnable;
                hookThreadId = appSettings.SleepButtonSelect;
                isScheduleEnabled = appSettings.EnableHibernation;
                isWakeTimerEnabled = appSettings.WakeTimesEnable;
                activeColor = appSettings.HighLightColor;
                defaultRowColor = appSettings.TableCellColor;
                gridForeColor = appSettings.TableFontCellColor;
                dimmedColor = appSettings.DisableFontColor;
                highlightBackColor = appSettings.DisableHightLightColor;
                // The stored integers are cast directly to FontStyle flag values.
                activeFontStyle = (FontStyle)appSettings.ActivatedFontStyle;
                CpuColor = appSettings.RulesTableFontColor;
                DiskColor = appSettings.RulesTableCellColor;
                HeaderFontStyle = (FontStyle)appSettings.RuleFontStyle;
                NetworkColor = appSettings.DisabledRulesTableFontColor;
                MemoryColor = appSettings.DisabledRulesTableCellColor;
                RowFontStyle = (FontStyle)appSettings.DisabledRuleFontStyle;
                HighlightColor = appSettings.RulesTableSelectedColor;
                ApplyDarkTheme();
                // The licence is read from the file again on every load.
                license = ReadLicenseFile(CommonConfigPath);
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, "Error while loading the settings: \"" + ex.Message + StringTable.D());
                if (!SilentMode)
                {
                    MessageBox.Show("Error while loading the settings: \"" + ex.Message + StringTable.D(), AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return appSettings;
        }

        /// <summary>
        /// Disables the main window, and the details window if it is visible, while the settings
        /// are edited. EndSettingsEdit undoes this through RestoreWindowState.
        /// </summary>
        public void BeginSettingsEdit()
        {
            Enabled = false;
            if (detailsForm != null && detailsForm.Visible)
            {
                detailsForm.Enabled = false;
            }
        }

        public void EndSettingsEdit()
        {
            RestoreWindowState();
        }

        public void ApplyPowerSettings()
        {
            RefreshStatus();
        }

        private void ApplyDeferredRefresh()
        {
            RefreshAll();
        }

        public void RefreshWakeTimes()
        {
            // The monitor is enabled only while at least one wake event exists.
            SetMonitorEnabled(wakeEvents.Count > 0);
        }

        public void PopulateWakeTimeTab()
        {
            SetMonitorEnabled(false);
        }

        public void RefreshProfiles()
        {
            ShowProfilesPanel();
        }

        public void v()
        {
            hasPendingRefresh = false;
        }

        public void W()
        {
            detailsForm = null;
        }

        private void Bx()
        {
            rulesGrid.ClearSelection();
        }

        private void aB()
        {
            ReleaseCounters();
        }

        private bool Bo()
        {
            return PrepareHibernation();
        }
    }
}
