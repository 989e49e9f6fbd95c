/*
 * Main window that reacts to system suspend and resume and samples system load. Suspend notices
 * arrive through two routes, WndProc (WM_POWERBROADCAST) and SystemEvents.PowerModeChanged, and
 * both set one shared static flag. A resume notice from either route starts a background thread
 * running HandleResume, which clears that flag atomically so that only the first thread acts. The
 * OnResumeSelect setting then chooses between doing nothing, applying one fixed command, or
 * starting one worker thread per file found in DefaultExecutionPath. The constructor wires up
 * logging, scaling and the power events, while InitializeTimers separately builds two stopwatches
 * and three stopped 1500 ms sampling timers that the Set...Enabled methods switch on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.ApplicationServices;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        private Profile activeProfile;
        private DateTime lastActivityTime;
        private bool showConfirmation;
        private bool allowEdit;
        public double DaysRemaining;
        public string ActiveProfileName;
        public string ActiveProfilePath;
        public ActivityLog Logger;
        public bool VerboseLogging;
        private bool restoreOnStart;
        private bool resetOnce;
        /// <summary>
        /// Marked volatile, as are the next three flags, so a read on any thread sees the latest
        /// write without taking a lock.
        /// </summary>
        private volatile bool isStopRequested;
        private volatile bool isSuspending;
        private volatile bool suspended;
        private volatile bool closing;
        private bool launchedFromWizard;
        private bool deferredRefresh;
        private int deferredRefreshCount;
        private bool hasPendingRefresh;
        private MainForm2 detailsForm;
        private DialogResult exitChoice;
        private AboutForm powerWatcher;
        private RuleEngine ruleEngine;
        private Thread monitorThread;
        private WakeTimerListForm ruleDialog;
        private ProfileWizardForm profileDialog;
        private Thread workerThread;
        private bool commandHandled;
        private ApplicationSettings appSettings;
        private LicenseData license;
        public int MonitorOffCount;
        public int MonitorOnCount;
        private object[] cachedItems;
        public int layoutValue1;
        public int layoutValue2;
        public int layoutValue3;
        public int layoutValue4;
        public bool layoutFlag;
        public int layoutValue5;
        public bool runHelperOnLoad;
        public bool useFallbackMode;
        private bool isDocked;
        private bool snapshotTaken;
        private string defaultRuleName;
        public bool isElevated;
        private Image statusImage;
        private int anchorX;
        private int anchorY;
        private int scheduleIndex;
        public bool wakeRequested;
        public int wakeCount;
        private bool shownInSystemTray;
        private int trayCount;
        private int trayLimit;
        private bool trayHintPending;
        private bool trayHintShown;
        private int idleMinutes;
        public DateTime LastCheckTime;
        private l scheduler;
        private Stopwatch idleStopwatch;
        public double AverageCpuLoad;
        private bool activeByDefault;
        private I idleSource;
        private Stopwatch activeStopwatch;
        public double AverageNetworkLoad;
        public bool ValuesReady;
        /// <summary>
        /// InitializeTimers creates these three timers with sampleIntervalMs and attaches one
        /// sampling handler to each. They stay stopped until the matching Set...Enabled method
        /// turns them on.
        /// </summary>
        private System.Timers.Timer pollTimer;
        private System.Timers.Timer secondaryTimer;
        private System.Timers.Timer tertiaryTimer;
        /// <summary>
        /// The constructor creates this counter with no category or counter name. A parameterless
        /// PerformanceCounter has to be given both before NextValue can be read from it.
        /// </summary>
        private PerformanceCounter cpuCounter;
        private PerformanceCounter diskCounter;
        private PerformanceCounter networkCounter;
        public double CpuLoad;
        public double BytesReceived;
        public double BytesSent;
        public double LinkUtilization;
        public double AdapterBytes;
        public double AdapterSent;
        public double AdapterReceived;
        private PerformanceCounterCategory adapterCategory;
        private string[] counterNames;
        private PerformanceCounter[] cpuCounters;
        private PerformanceCounter[] diskCounters;
        private PerformanceCounter[] networkCounters;
        private PerformanceCounter[] memoryCounters;
        private int instanceCount;
        public bool IsCpuWatchEnabled;
        private int pauseSeconds;
        private DateTime bootTime;
        private DateTime pausedSince;
        public bool Armed;
        private DateTime lastToggleTime;
        private bool pendingActivation;
        private bool isPaused;
        private bool alwaysOn;
        public bool IsNetworkWatchEnabled;
        private bool rebootPending;
        private Color normalColor;
        private Color savedHeaderForeColor;
        private Color activeColor;
        private Color defaultRowColor;
        private Color gridForeColor;
        private Color dimmedColor;
        private Color highlightBackColor;
        private FontStyle activeFontStyle;
        public Color CpuColor;
        public Color DiskColor;
        public Color NetworkColor;
        public Color MemoryColor;
        public FontStyle HeaderFontStyle;
        public FontStyle RowFontStyle;
        public Color HighlightColor;
        public bool ShowTrayIcon;
        public bool ShowStatusBar;
        public bool StartMinimized;
        public bool AutoStart;
        public bool ConfirmExit2;
        public bool PlaySounds;
        public bool LogToFile;
        private o.ActionFlags powerStatus;
        private bool isIdleActionEnabled;
        private uint hookHandle;
        private bool isLidActionEnabled;
        private uint hookThreadId;
        private bool isHookInstalled;
        private bool isWakeTimerEnabled;
        private List<WakeTimerEvent> wakeEvents;
        private bool isScheduleEnabled;
        private System.Timers.Timer monitorTimer;
        public volatile int RefreshCount;
        private IdleTimeMonitor profileStore;
        private Thread updateThread;
        private string pendingError;
        private bool trayBalloonPending;
        private bool isRefreshing;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem legacyMenu;
        private ToolStripMenuItem legacyNewItem;
        private ToolStripMenuItem legacyItemTwo;
        private ToolStripSeparator legacySeparatorOne;
        private ToolStripMenuItem legacyItemThree;
        private ToolStripSeparator legacySeparatorTwo;
        private ToolStripMenuItem legacyExitItem;
        private NotifyIcon trayIcon;
        private MenuStrip mainMenu;
        private ToolStripMenuItem trayTitleItem;
        private ToolStripMenuItem trayAddRuleMenu;
        private ToolStripMenuItem trayRuleGroupOne;
        private ToolStripSeparator traySeparatorOne;
        private ToolStripMenuItem groupOneDefaultItem;
        private ToolStripMenuItem groupOneIdleItem;
        private ToolStripMenuItem groupOneResumeItem;
        private ToolStripSeparator groupOneSeparatorOne;
        private ToolStripSeparator groupOneSeparatorTwo;
        private ToolStripMenuItem groupOneUnlockItem;
        private ToolStripMenuItem trayRuleGroupTwo;
        private ToolStripMenuItem groupTwoDefaultItem;
        private ToolStripSeparator groupTwoSeparatorOne;
        private ToolStripMenuItem groupTwoIdleItem;
        private ToolStripMenuItem groupTwoResumeItem;
        private GroupBox optionsGroup;
        private Button applyButton;
        private GroupBox rulesGroup;
        private DataGridView rulesGrid;
        private DataGridView eventsGrid;
        private ToolStripMenuItem groupTwoUnlockItem;
        private ToolStripSeparator groupTwoSeparatorTwo;
        private ToolStripMenuItem trayRuleGroupThree;
        private ToolStripSeparator traySeparatorGroups;
        private ToolStripMenuItem dailyWakeMenuItem;
        private ToolStripSeparator groupThreeSeparatorOne;
        private ToolStripMenuItem pauseMenuItem;
        private ToolStripMenuItem cancelMenuItem;
        private ToolStripMenuItem menuDisplayOff;
        private ToolStripMenuItem hourlyWakeMenuItem;
        private ToolStripMenuItem fiveMinuteMenuItem;
        private ToolStripMenuItem shutdownDelayMenuItem;
        private ToolStripSeparator groupThreeSeparatorTwo;
        private ToolStripMenuItem hibernateDelayMenuItem;
        private ToolStripMenuItem oneHourMenuItem;
        private ToolStripMenuItem twoHourMenuItem;
        private ToolStripMenuItem fiveHourMenuItem;
        private ToolStripMenuItem powerSaveMenuItem;
        private ToolStripMenuItem groupThreeDefaultItem;
        private ToolStripMenuItem groupThreeIdleItem;
        private ToolStripMenuItem sleepMenuItem;
        private ToolStripMenuItem scheduleMenuItem;
        private ToolStripSeparator groupFourSeparatorOne;
        private ToolStripMenuItem groupThreeResumeItem;
        private ToolStripMenuItem groupThreeUnlockItem;
        private ToolStripMenuItem trayRuleGroupFour;
        private ToolStripMenuItem groupFourDefaultItem;
        private ToolStripMenuItem groupFourIdleItem;
        private ToolStripMenuItem contextMenuItemOne;
        private ToolStripMenuItem contextMenuItemTwo;
        private ToolStripSeparator contextMenuSeparator;
        private ToolStripMenuItem groupFourResumeItem;
        private ToolStripMenuItem groupFourUnlockItem;
        private ToolStripMenuItem trayNewItem;
        private ToolStripMenuItem trayOpenItem;
        private ToolStripSeparator groupFourSeparatorTwo;
        private ToolStripMenuItem trayActionMenu;
        private ToolStripMenuItem trayPromptHibernateItem;
        private ToolStripSeparator traySeparatorTwo;
        private ToolStripMenuItem profileMenuMain;
        private ToolStripMenuItem traySleepItem;
        private ContextMenuStrip trayContextMenu;
        private ToolStripMenuItem trayPromptSleepItem;
        private ToolStripSeparator traySeparatorThree;
        private ToolStripMenuItem trayPromptStandbyItem;
        private ToolStripMenuItem trayHelpItem;
        private ToolStripMenuItem shutdownMenuItem;
        private ToolStripMenuItem scheduleOffMenuItem;
        private ToolStripSeparator trayActionSeparatorOne;
        private ToolStripMenuItem trayExitItem;
        private ToolStripMenuItem fileMenu;
        private ToolStripSeparator trayActionSeparatorTwo;
        private ToolStripMenuItem fileNewItem;
        private ToolStripMenuItem fileOpenItem;
        private ToolStripMenuItem defaultProfileItem;
        private ToolStripMenuItem shutdownTrayMenuItem;
        private ToolStripMenuItem idleMenuItem;
        private ToolStripSeparator traySeparatorFour;
        private ToolStripMenuItem fileExitItem;
        private ToolStripMenuItem actionMenu;
        private ToolStripSeparator trayTimerSeparatorOne;
        private ToolStripMenuItem actionPromptHibernateItem;
        private ToolStripMenuItem actionSleepItem;
        private ToolStripSeparator trayTimerSeparatorTwo;
        private ToolStripMenuItem actionPromptSleepItem;
        private ToolStripMenuItem lockMenuItem;
        private ToolStripMenuItem lockOffMenuItem;
        private ToolStripSeparator traySeparatorFive;
        private ToolStripMenuItem actionPromptStandbyItem;
        private ToolStripMenuItem toolsMenu;
        private ToolStripSeparator traySeparatorSix;
        private ToolStripMenuItem clearListItem;
        private ToolStripMenuItem timerSetupItem;
        private ToolStripMenuItem startTaskItem;
        private ToolStripMenuItem lockTrayMenuItem;
        private ToolStripMenuItem idleOffMenuItem;
        private ToolStripSeparator fileSeparatorOne;
        private ToolStripMenuItem licenseSettingsItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripSeparator fileSeparatorTwo;
        private ToolStripMenuItem helpItem;
        private ToolStripMenuItem launchApplicationItem;
        private ToolStripMenuItem infoItem;
        private ToolStripMenuItem importLicenseItem;
        private ToolStripMenuItem profileMenuTray;
        private ToolStripSeparator timerSeparatorOne;
        private ToolStripMenuItem infoOptionItem;
        private ToolStripMenuItem sleepTrayMenuItem;
        private ToolStripMenuItem scheduleTrayMenuItem;
        private ToolStripSeparator timerSeparatorTwo;
        private ToolStripMenuItem licenseInfoItem;
        private ToolStripMenuItem registrationItem;
        private ToolStripSeparator fileSeparatorThree;
        private ToolStripMenuItem webLinkOneItem;
        private ToolStripMenuItem webLinkTwoItem;
        private ToolStripSeparator actionSeparatorOne;
        private ToolStripMenuItem resumeMenuItem;
        private ToolStripMenuItem disableAllMenuItem;
        private ToolStripMenuItem keepAwakeMenuItem;
        private ToolStripMenuItem pauseAllMenuItem;
        private ToolStripMenuItem sleepMenuItem2;
        private ToolStripMenuItem shutdownMenuItem2;
        private ToolStripSeparator actionSeparatorTwo;
        private ToolStripMenuItem hibernateMenuItem;
        private ToolStripMenuItem logMenuItem;
        private ToolStripMenuItem menuRestart;
        private ToolStripMenuItem hibernateMenuItem2;
        private ToolStripMenuItem lockMenuItem2;
        private ToolStripSeparator toolsSeparatorOne;
        private ToolStripMenuItem webLinkThreeItem;
        private ToolStripSeparator toolsSeparatorTwo;
        private ToolStripMenuItem supportItem;
        private ToolStripMenuItem powerStateItem;
        private ToolStripSeparator helpSeparatorOne;
        private ToolStripSeparator registrationSeparator;
        private Label statusLabel;
        private ToolStripSeparator helpSeparatorTwo;
        private ToolStripMenuItem idleMenuItem2;
        private ToolStripSeparator helpSeparatorThree;
        private ToolStripMenuItem logOffDelayMenuItem;
        private ToolStripMenuItem settingsItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem aboutMenuItem;

        /// <summary>
        /// kernel32 P/Invoke. TerminateProcess ends the process behind the given handle at once
        /// with the given exit code, so managed finalizers and FormClosing handlers do not run.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool TerminateProcess(IntPtr processHandle, uint exitCode);

        /// <summary>
        /// Returns a pseudo-handle for the calling process that needs no closing, which
        /// TerminateProcess accepts for ending the current process.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        public static string AppVersion
        {
            get
            {
                // Read from the executing assembly's metadata on every access, so the value always
                // matches the running binary.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return version.Major.ToString() + StringTable.s() + version.Minor.ToString() + StringTable.s() + version.Build.ToString();
            }
        }

        private bool engineReady = true;
        private string registrationInfo = StringTable.R();
        public string defaultFileName = StringTable.T();
        /// <summary>
        /// Instance field initializers can only read static members. FullConfigPath, BackupPath and
        /// DataFolderName are therefore static and already set when these paths are built, which
        /// happens before the constructor body runs.
        /// </summary>
        public string profilePath = string.Concat(FullConfigPath, StringTable.t());
        /// <summary>
        /// ExpandEnvironmentVariables replaces %NAME% tokens in the table string with their current
        /// values. The result is combined with a subfolder, then concatenated with the data folder
        /// name and a final part.
        /// </summary>
        public string shortcutPath = string.Concat(Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()), StringTable.V(), DataFolderName, StringTable.v());
        public string legacyLogPath = string.Concat(BackupPath, StringTable.W());
        /// <summary>
        /// Differs from shortcutPath only in its last part. legacyShortcutPath below is built from
        /// the same four pieces as shortcutPath, so those two hold equal strings.
        /// </summary>
        public string alternateShortcutPath = string.Concat(Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()), StringTable.V(), DataFolderName, StringTable.w());
        public string legacyShortcutPath = string.Concat(Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()), StringTable.V(), DataFolderName, StringTable.v());
        public string defaultProfileName = StringTable.X();
        private bool firstRun = true;
        private string lastRegistrationInfo = StringTable.R();
        private bool isTrayIconPending = true;
        private List<Rule> rules = new List<Rule>();
        private List<Profile> profiles = new List<Profile>();
        public int snapTolerance = 5;
        private bool isHiddenToTray = true;
        /// <summary>
        /// -1 lies below every zero-based row or group index, so no row or group counts as focused
        /// until one of these fields is set.
        /// </summary>
        private int focusedRowIndex = -1;
        private int focusedRuleGroup = -1;
        /// <summary>
        /// Interval shared by all three timers built in InitializeTimers, so each handler fires
        /// about every 1.5 seconds once it is enabled.
        /// </summary>
        private int sampleIntervalMs = 1500;
        private string cpuCategoryName = StringTable.x();
        private string cpuCounterName = StringTable.Y();
        private string receivedCategoryName = StringTable.y();
        private string receivedCounterName = StringTable.Z();
        private string sentCategoryName = StringTable.y();
        private string sentCounterName = StringTable.z();
        private string adapterCategoryName = StringTable.aA();
        private string adapterCounterName = StringTable.aa();
        private string secondaryCategoryName = StringTable.aA();
        private string secondaryCounterName = StringTable.aB();
        private string tertiaryCategoryName = StringTable.aA();
        private string tertiaryCounterName = StringTable.ab();
        private string quaternaryCategoryName = StringTable.aA();
        private string quaternaryCounterName = StringTable.aC();
        /// <summary>
        /// Read once while the object is built. RefreshMonitorState updates it on each
        /// IsMonitorOnChanged event, and HandleResume forces it to true after a resume.
        /// </summary>
        public bool MonitorOn = PowerManager.IsMonitorOn;
        private int timerIntervalMs = 500;
        private bool canRefresh = true;
        /// <summary>
        /// A string is immutable, so replacing the reference is enough to publish a new text, and
        /// volatile makes that new reference visible to reader threads.
        /// </summary>
        public volatile string StatusText = StringTable.ac();
        /// <summary>
        /// DateTime.MinValue is the "no event yet" value for these three timestamps, so any real
        /// event time compares as later.
        /// </summary>
        private DateTime lastSuspendTime = DateTime.MinValue;
        private DateTime lastResumeTime = DateTime.MinValue;
        private DateTime lastNotifyTime = DateTime.MinValue;

        public MainForm()
        {
            // All setup steps share one try block, so an exception skips every step after it. The
            // form is still constructed and returned, and the error is only reported.
            try
            {
                // The backup folder is ensured before the ActivityLog is opened. CreateDirectory
                // also creates missing parent folders and does nothing if the folder already
                // exists.
                if (!Directory.Exists(BackupPath))
                {
                    Directory.CreateDirectory(BackupPath);
                }
                // Logger is assigned this early so the catch block can use it. If the directory
                // step throws first, Logger is still null, which is why the catch checks for null.
                Logger = new ActivityLog(logFilePath);
                Logger.A(LogLevel.bwd, StringTable.aD());
                this.Z();
                // Must run before the font, combo-box and image scaling calls, because they walk
                // controls and menus that exist only after InitializeComponent.
                InitializeComponent();
                FontScaler.ApplyFontToForm(this);
                ComboBoxAutoWidth.HookDropDown((Control)this);
                FontScaler.ApplyFontToToolStrip(trayContextMenu);
                ImageScaling.ApplyImageScaling(mainMenu);
                ImageScaling.ApplyImageScaling(trayContextMenu);
                // VerboseLogging is read as it stands at this point. As a bool field it starts
                // false, so these extra calls run only if something before this point set it.
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.ad());
                }
                // OnFormMoved is attached before CenterOnScreen runs, so any location change made
                // while centring already reaches the handler, with isDocked already true.
                this.LocationChanged += new EventHandler(this.OnFormMoved);
                isDocked = true;
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.aE());
                }
                CenterOnScreen();
                trayHintPending = true;
                // Four slots, allocated empty; each element stays null until something fills it.
                cachedItems = new object[4];
                snapshotTaken = true;
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.ae());
                }
                // Only the three single counters are created here. The counter arrays and
                // adapterCategory remain null after construction.
                cpuCounter = new PerformanceCounter();
                diskCounter = new PerformanceCounter();
                networkCounter = new PerformanceCounter();
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.aF());
                }
                // SystemEvents.PowerModeChanged is a static event, so it keeps a reference to this
                // form for as long as the handler stays attached. Together with WndProc it gives
                // two routes for the same transition, which MarkSuspended and ConsumeResumeFlag
                // reconcile.
                SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(this.OnPowerModeChanged);
                // The Code Pack raises IsMonitorOnChanged when the display turns on or off. The
                // handler re-reads PowerManager.IsMonitorOn rather than relying on the event
                // arguments.
                PowerManager.IsMonitorOnChanged += new EventHandler(this.RefreshMonitorState);
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.af());
                }
                idleSource = new I();
                idleSource.A(new EventHandler<EventArgs>(this.HandleActiveRestart));
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.aG());
                }
                // Set to false as the last step: at this point the counters exist, but none has a
                // category or has been sampled.
                ValuesReady = false;
            }
            catch (Exception ex)
            {
                // A failure in CreateDirectory or in the ActivityLog constructor leaves Logger
                // null. The log calls are therefore guarded, and only the message box is certain
                // to run.
                if (Logger != null)
                {
                    Logger.A(LogLevel.D, StringTable.ag() + ex.Message + StringTable.D());
                    Logger.A(LogLevel.C, StringTable.aH() + ex.StackTrace + StringTable.D());
                    Logger.A(LogLevel.D, StringTable.ah());
                }
                // The exception is not rethrown after this dialog. Callers therefore receive a
                // form on which later setup steps, such as counter creation or event wiring, may
                // not have run.
                MessageBox.Show(StringTable.aI() + ex.Message + StringTable.I() + ErrorLogPath + StringTable.i() + ErrorDetails + StringTable.J(), StringTable.ai(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handler for PowerManager.IsMonitorOnChanged. It copies the current display state into
        /// the public MonitorOn field so that other threads can read it without querying the Code
        /// Pack.
        /// </summary>
        private void RefreshMonitorState(object sender, EventArgs e)
        {
            try
            {
                MonitorOn = PowerManager.IsMonitorOn;
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.aJ() + MonitorOn.ToString());
                }
            }
            catch (Exception ex)
            {
                // If the Code Pack read threw, the assignment never happened, so the MonitorOn
                // value written in this catch is the previous one.
                Logger.A(LogLevel.D, StringTable.aj() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aK() + ex.StackTrace + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aJ() + MonitorOn.ToString());
                // SilentMode suppresses only the dialog; the error lines are passed to Logger
                // either way.
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.aj() + ex.Message + StringTable.D(), StringTable.ak(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Runs each time a window handle is created, including when the handle is recreated. The
        /// base call must come first so that Handle is valid, and handing it over from here keeps
        /// PowerManager2 supplied with the current handle.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PowerManager2.c(this.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            // Every message goes to PowerEventMonitor.DispatchPowerMessage first, whatever its
            // type, before the power checks below and the default processing at the end.
            PowerEventMonitor.DispatchPowerMessage(m);
            // WM_POWERBROADCAST
            if (m.Msg == 536)
            {
                // PBT_APMSUSPEND
                if (m.WParam.ToInt32() == 4)
                {
                    // Sets the shared flag so that a later resume seen by either route can find
                    // it. The Suspend branch of OnPowerModeChanged also sets it; setting it to 1 a
                    // second time changes nothing.
                    MarkSuspended();
                }
            }
            if (m.Msg == 536)
            {
                // PBT_APMRESUMEAUTOMATIC
                if (m.WParam.ToInt32() == 18 && PowerManager2.ccg)
                {
                    // The automatic-resume branch starts HandleResume only when PowerManager2.ccg
                    // is true. The work runs on a background thread so WndProc returns quickly and
                    // the message loop keeps running.
                    new Thread(new ThreadStart(this.HandleResume)) { Name = StringTable.aL(), IsBackground = true }.Start();
                }
            }
            // Called for every message, so default window processing always follows the checks
            // above.
            base.WndProc(ref m);
        }

        /// <summary>
        /// This is the second route for suspend and resume notices, and it can fire for the same
        /// transition WndProc already saw. Both routes therefore go through the Attempts flag.
        /// </summary>
        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            try
            {
                switch (e.Mode)
                {
                    case PowerModes.Resume:
                        try
                        {
                            // IsBackground lets the process exit without waiting for this thread.
                            // HandleResume itself decides, through ConsumeResumeFlag, whether this
                            // resume was already handled.
                            new Thread(new ThreadStart(this.HandleResume)) { Name = StringTable.aL(), IsBackground = true }.Start();
                        }
                        catch (Exception ex)
                        {
                            Logger.A(LogLevel.D, StringTable.al() + ex.Message + StringTable.D());
                            Logger.A(LogLevel.C, StringTable.aM() + ex.StackTrace + StringTable.D());
                            // The extra context line is written only when appSettings is set.
                            // Without the check, a null dereference would throw from inside this
                            // catch and end up in the outer handler.
                            if (appSettings != null)
                            {
                                Logger.A(LogLevel.C, StringTable.am() + appSettings.DefaultExecutionPath + StringTable.aN() + Directory.Exists(appSettings.DefaultExecutionPath).ToString() + StringTable.an() + PowerManager2.M().ToString());
                            }
                            if (!SilentMode)
                            {
                                MessageBox.Show(StringTable.al() + ex.Message + StringTable.D(), StringTable.aO(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        break;
                    case PowerModes.Suspend:
                        try
                        {
                            MarkSuspended();
                            Logger.A(LogLevel.bwd, StringTable.ao());
                        }
                        catch (Exception ex)
                        {
                            Logger.A(LogLevel.D, StringTable.al() + ex.Message + StringTable.D());
                            Logger.A(LogLevel.C, StringTable.aM() + ex.StackTrace + StringTable.D());
                            if (!SilentMode)
                            {
                                MessageBox.Show(StringTable.al() + ex.Message + StringTable.D(), StringTable.aO(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        break;
                    // StatusChange covers changes in power status, such as switching between
                    // battery and mains power or a low battery. This branch only records it.
                    case PowerModes.StatusChange:
                        Logger.A(LogLevel.bwd, StringTable.aP());
                        break;
                    // PowerModes defines only Resume, Suspend and StatusChange, so this branch
                    // runs only for a value outside those three.
                    default:
                        Logger.A(LogLevel.D, StringTable.ap());
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.al() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aM() + ex.StackTrace + StringTable.D());
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.al() + ex.Message + StringTable.D(), StringTable.aO(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                Logger.A(LogLevel.D, StringTable.al() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Static because it touches only the static Attempts field and PowerManager2.
        /// Interlocked.Exchange writes the 1 with a full fence, so a resume thread on another core
        /// sees it.
        /// </summary>
        private static void MarkSuspended()
        {
            Interlocked.Exchange(ref Attempts, 1);
            PowerManager2.i();
        }

        /// <summary>
        /// Atomically reads the flag and clears it, so of several callers racing after one suspend,
        /// exactly one gets true. Example: a suspend sets Attempts to 1. The WndProc resume thread
        /// swaps in 0, gets back 1 and proceeds. The PowerModeChanged thread then swaps 0 for 0 and
        /// gets false.
        /// </summary>
        private static bool ConsumeResumeFlag()
        {
            return Interlocked.Exchange(ref Attempts, 0) == 1;
        }

        /// <summary>
        /// Runs on its own background thread for each resume notice, never on the UI thread, so any
        /// MessageBox below is shown from that thread.
        /// </summary>
        private void HandleResume()
        {
            try
            {
                // Returns at once when no suspend has been recorded since the last handled resume.
                // Examples are the second of two resume notices, or a resume that arrives before
                // any suspend.
                if (!ConsumeResumeFlag())
                {
                    if (VerboseLogging)
                    {
                        Logger.A(LogLevel.C, StringTable.aQ());
                    }
                    return;
                }
                Logger.A(LogLevel.bwd, StringTable.aq());
                KeyboardInput.A(Keys.None);
                if (ruleEngine != null)
                {
                    ruleEngine.B();
                }
                // Set to true without querying the Code Pack. A later IsMonitorOnChanged event
                // lets RefreshMonitorState correct it.
                MonitorOn = true;
                // OnResumeSelect chooses the action: 0 does nothing beyond an optional verbose
                // entry, 1 applies one fixed command, and 2 starts the files found in
                // DefaultExecutionPath. Any other value matches no case, so nothing runs. A null
                // appSettings throws here and is handled by the catch below.
                switch (appSettings.OnResumeSelect)
                {
                    case 0:
                        if (VerboseLogging)
                        {
                            Logger.A(LogLevel.C, StringTable.aR());
                        }
                        break;
                    case 1:
                        Logger.A(LogLevel.bwd, StringTable.ar());
                        // In this mode every handled resume applies the same fixed table string
                        // through ApplyCommand.
                        this.ApplyCommand(StringTable.aS());
                        break;
                    case 2:
                        {
                            Logger.A(LogLevel.bwd, StringTable.@as() + appSettings.DefaultExecutionPath + StringTable.aT());
                            // The folder's existence is checked at this moment. If it is missing,
                            // the problem is reported and nothing is started.
                            bool folderExists = Directory.Exists(appSettings.DefaultExecutionPath);
                            if (VerboseLogging)
                            {
                                Logger.A(LogLevel.C, StringTable.am() + appSettings.DefaultExecutionPath + StringTable.aN() + folderExists.ToString());
                            }
                            if (!folderExists)
                            {
                                if (!SilentMode)
                                {
                                    MessageBox.Show(StringTable.am() + appSettings.DefaultExecutionPath + StringTable.at(), StringTable.aU(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                Logger.A(LogLevel.D, StringTable.am() + appSettings.DefaultExecutionPath + StringTable.at());
                            }
                            else
                            {
                                // The three patterns are searched one after another, each in the
                                // top folder only, because GetFiles without a SearchOption does
                                // not recurse. A file that matches two patterns is returned for
                                // each of them and so is started twice.
                                foreach (string pattern in new string[] { StringTable.au(), StringTable.aw(), StringTable.aX() })
                                {
                                    string[] files = Directory.GetFiles(appSettings.DefaultExecutionPath, pattern);
                                    if (VerboseLogging)
                                    {
                                        Logger.A(LogLevel.C, StringTable.aV() + files.Length.ToString());
                                    }
                                    foreach (string file in files)
                                    {
                                        Logger.A(LogLevel.bwd, StringTable.av() + file + StringTable.aW() + PowerManager2.M().ToString());
                                        // Each file gets its own worker thread, so a slow or
                                        // failing file does not hold up the others.
                                        // PowerManager2.M() is read again for every file, once for
                                        // the log line and once for the argument.
                                        this.StartFileWorker(file, PowerManager2.M());
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null appSettings or a GetFiles error, ends the resume
                // handling here. Workers that were already started keep running.
                Logger.A(LogLevel.D, StringTable.ax() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aY() + ex.StackTrace + StringTable.D());
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.ax() + ex.Message + StringTable.D(), StringTable.ay(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// The lambda captures this call's own parameters, so each thread keeps the path it was
        /// started for even after the caller's loop moves on. The thread name ends with that path.
        /// </summary>
        private void StartFileWorker(string path, bool elevated)
        {
            new Thread(() => this.ProcessFile(path, elevated)) { IsBackground = true, Name = StringTable.aZ() + path }.Start();
        }

        /// <summary>
        /// Runs on the worker thread. Every exception is caught here because an unhandled exception
        /// on any thread, background or not, ends the whole .NET process.
        /// </summary>
        private void ProcessFile(string path, bool elevated)
        {
            try
            {
                Logger.A(LogLevel.bwd, StringTable.az() + path + StringTable.aW() + elevated.ToString());
                // The elevated parameter appears only in the log line above; this call reads
                // PowerManager2.M() afresh. A true result counts as success, and false leads to a
                // message that appends PowerManager2.l().
                if (PowerManager2.a(path, StringTable.R(), PowerManager2.M()))
                {
                    Logger.A(LogLevel.bwd, StringTable.BA() + path + StringTable.Ba());
                }
                else
                {
                    Logger.A(LogLevel.bwd, StringTable.BA() + path + StringTable.BB() + PowerManager2.l() + StringTable.D());
                    if (!SilentMode)
                    {
                        MessageBox.Show(StringTable.BA() + path + StringTable.BB() + PowerManager2.l() + StringTable.D(), StringTable.Bb(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.BC() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.Bc() + ex.StackTrace + StringTable.D());
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.BC() + ex.Message + StringTable.D(), StringTable.Bb(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Every read builds and disposes a new counter. A failed name lookup throws a plain
        /// Exception, which callers have to catch.
        /// </summary>
        public TimeSpan ReadUptime
        {
            get
            {
                string categoryName;
                string counterName;
                // PerfCounterHelper.A returns two indexes, one for the category and one for the
                // counter. A zero in either slot means it was not found, so both must be nonzero
                // before their names are resolved.
                int[] indexes = PerfCounterHelper.A(StringTable.BD(), StringTable.Bd());
                if (indexes[0] != 0 && indexes[1] != 0)
                {
                    categoryName = PerfCounterHelper.A(indexes[0]);
                    counterName = PerfCounterHelper.A(indexes[1]);
                }
                else
                {
                    throw new Exception(StringTable.BE());
                }
                using (PerformanceCounter counter = new PerformanceCounter(categoryName, counterName))
                {
                    // The first NextValue is discarded: for counter types computed from two
                    // samples the first reading is 0, so only the second reading is used.
                    counter.NextValue();
                    // The reading is taken as seconds. For example, 90061 becomes 1 day, 1 hour, 1
                    // minute and 1 second (86400 + 3600 + 60 + 1).
                    return TimeSpan.FromSeconds((double)counter.NextValue());
                }
            }
        }

        /// <summary>
        /// Must run before the Set...Enabled methods can have any effect. Until then the timer
        /// fields are null, and those methods skip them.
        /// </summary>
        private void InitializeTimers()
        {
            // Both stopwatches start immediately and count from this call onward.
            idleStopwatch = new Stopwatch();
            idleStopwatch.Start();
            if (VerboseLogging)
            {
                Logger.A(LogLevel.C, StringTable.Be() + idleStopwatch.IsRunning.ToString());
            }
            activeStopwatch = new Stopwatch();
            activeStopwatch.Start();
            if (VerboseLogging)
            {
                Logger.A(LogLevel.C, StringTable.BF() + activeStopwatch.IsRunning.ToString());
            }
            // A System.Timers.Timer built with only an interval starts disabled. With no
            // SynchronizingObject, its Elapsed handlers run on thread-pool threads rather than the
            // UI thread. At 1500 ms, each of the three handlers fires about 40 times a minute once
            // enabled.
            pollTimer = new System.Timers.Timer((double)sampleIntervalMs);
            pollTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SampleCpu);
            secondaryTimer = new System.Timers.Timer((double)sampleIntervalMs);
            secondaryTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SampleNetworkTotals);
            tertiaryTimer = new System.Timers.Timer((double)sampleIntervalMs);
            tertiaryTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SampleNetworkAdapters);
        }

        /// <summary>
        /// Switches the timer that drives SampleCpu: true starts it and false stops it. Called
        /// before InitializeTimers, the null check makes it do nothing.
        /// </summary>
        public void SetPollingEnabled(bool enabled)
        {
            try
            {
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.Bf() + enabled.ToString());
                }
                if (pollTimer != null)
                {
                    pollTimer.Enabled = enabled;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other two setters, this catch passes a second line with the requested
                // value to Logger. The exception is not rethrown.
                Logger.A(LogLevel.D, StringTable.BG() + enabled.ToString() + StringTable.Bg() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.Bf() + enabled.ToString());
            }
        }

        /// <summary>
        /// Same pattern for the timer that drives SampleNetworkTotals. Errors go to Logger and are
        /// not rethrown, so callers cannot tell whether the switch took effect.
        /// </summary>
        public void SetSecondaryEnabled(bool enabled)
        {
            try
            {
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.BH() + enabled.ToString());
                }
                if (secondaryTimer != null)
                {
                    secondaryTimer.Enabled = enabled;
                }
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.Bh() + enabled.ToString() + StringTable.Bg() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Same pattern for the timer that drives SampleNetworkAdapters. A true value resumes calls
        /// every sampleIntervalMs on thread-pool threads.
        /// </summary>
        public void SetTertiaryEnabled(bool enabled)
        {
            try
            {
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.BI() + enabled.ToString());
                }
                if (tertiaryTimer != null)
                {
                    tertiaryTimer.Enabled = enabled;
                }
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.Bi() + enabled.ToString() + StringTable.Bg() + ex.Message + StringTable.D());
            }
        }
    }
}
