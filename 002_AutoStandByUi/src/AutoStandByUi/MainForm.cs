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
        private RuleEngine settings;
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
        private System.Timers.Timer pollTimer;
        private System.Timers.Timer secondaryTimer;
        private System.Timers.Timer tertiaryTimer;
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
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem5;
        private NotifyIcon trayIcon;
        private MenuStrip mainMenu;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private GroupBox optionsGroup;
        private Button applyButton;
        private GroupBox rulesGroup;
        private DataGridView rulesGrid;
        private DataGridView eventsGrid;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem dailyWakeMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem pauseMenuItem;
        private ToolStripMenuItem cancelMenuItem;
        private ToolStripMenuItem menuDisplayOff;
        private ToolStripMenuItem hourlyWakeMenuItem;
        private ToolStripMenuItem fiveMinuteMenuItem;
        private ToolStripMenuItem shutdownDelayMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem hibernateDelayMenuItem;
        private ToolStripMenuItem oneHourMenuItem;
        private ToolStripMenuItem twoHourMenuItem;
        private ToolStripMenuItem fiveHourMenuItem;
        private ToolStripMenuItem powerSaveMenuItem;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem sleepMenuItem;
        private ToolStripMenuItem scheduleMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem contextMenuItemOne;
        private ToolStripMenuItem contextMenuItemTwo;
        private ToolStripSeparator contextMenuSeparator;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem toolStripMenuItem28;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem profileMenuMain;
        private ToolStripMenuItem toolStripMenuItem32;
        private ContextMenuStrip trayContextMenu;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem shutdownMenuItem;
        private ToolStripMenuItem scheduleOffMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripMenuItem shutdownTrayMenuItem;
        private ToolStripMenuItem idleMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem toolStripMenuItem43;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripMenuItem lockMenuItem;
        private ToolStripMenuItem lockOffMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem toolStripMenuItem46;
        private ToolStripMenuItem toolStripMenuItem47;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem toolStripMenuItem48;
        private ToolStripMenuItem toolStripMenuItem49;
        private ToolStripMenuItem toolStripMenuItem50;
        private ToolStripMenuItem lockTrayMenuItem;
        private ToolStripMenuItem idleOffMenuItem;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem toolStripMenuItem51;
        private ToolStripMenuItem toolStripMenuItem52;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem toolStripMenuItem53;
        private ToolStripMenuItem toolStripMenuItem54;
        private ToolStripMenuItem toolStripMenuItem55;
        private ToolStripMenuItem toolStripMenuItem56;
        private ToolStripMenuItem profileMenuTray;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem toolStripMenuItem57;
        private ToolStripMenuItem sleepTrayMenuItem;
        private ToolStripMenuItem scheduleTrayMenuItem;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem toolStripMenuItem58;
        private ToolStripMenuItem toolStripMenuItem59;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem toolStripMenuItem60;
        private ToolStripMenuItem toolStripMenuItem61;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem resumeMenuItem;
        private ToolStripMenuItem disableAllMenuItem;
        private ToolStripMenuItem keepAwakeMenuItem;
        private ToolStripMenuItem pauseAllMenuItem;
        private ToolStripMenuItem sleepMenuItem2;
        private ToolStripMenuItem shutdownMenuItem2;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem hibernateMenuItem;
        private ToolStripMenuItem logMenuItem;
        private ToolStripMenuItem menuRestart;
        private ToolStripMenuItem hibernateMenuItem2;
        private ToolStripMenuItem lockMenuItem2;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem toolStripMenuItem62;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripMenuItem toolStripMenuItem63;
        private ToolStripMenuItem toolStripMenuItem64;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripSeparator toolStripSeparator32;
        private Label statusLabel;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripMenuItem idleMenuItem2;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripMenuItem logOffDelayMenuItem;
        private ToolStripMenuItem toolStripMenuItem65;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem aboutMenuItem;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool TerminateProcess(IntPtr processHandle, uint exitCode);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        public static string AppVersion
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return version.Major.ToString() + StringTable.s() + version.Minor.ToString() + StringTable.s() + version.Build.ToString();
            }
        }

        private bool engineReady = true;
        private string registrationInfo = StringTable.R();
        public string defaultFileName = StringTable.T();
        public string profilePath = string.Concat(FullConfigPath, StringTable.t());
        public string shortcutPath = string.Concat(Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.U()), StringTable.u()), StringTable.V(), DataFolderName, StringTable.v());
        public string legacyLogPath = string.Concat(BackupPath, StringTable.W());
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
        private int focusedRowIndex = -1;
        private int focusedRuleGroup = -1;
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
        public bool MonitorOn = PowerManager.IsMonitorOn;
        private int timerIntervalMs = 500;
        private bool canRefresh = true;
        public volatile string StatusText = StringTable.ac();
        private DateTime lastSuspendTime = DateTime.MinValue;
        private DateTime lastResumeTime = DateTime.MinValue;
        private DateTime lastNotifyTime = DateTime.MinValue;

        public MainForm()
        {
            try
            {
                if (!Directory.Exists(BackupPath))
                {
                    Directory.CreateDirectory(BackupPath);
                }
                Logger = new ActivityLog(logFilePath);
                Logger.A(LogLevel.bwd, StringTable.aD());
                this.Z();
                InitializeComponent();
                FontScaler.ApplyFontToForm(this);
                ComboBoxAutoWidth.HookDropDown((Control)this);
                FontScaler.ApplyFontToToolStrip(trayContextMenu);
                ImageScaling.ApplyImageScaling(mainMenu);
                ImageScaling.ApplyImageScaling(trayContextMenu);
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.ad());
                }
                this.LocationChanged += new EventHandler(this.OnFormMoved);
                isDocked = true;
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.aE());
                }
                CenterOnScreen();
                trayHintPending = true;
                cachedItems = new object[4];
                snapshotTaken = true;
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.ae());
                }
                cpuCounter = new PerformanceCounter();
                diskCounter = new PerformanceCounter();
                networkCounter = new PerformanceCounter();
                if (VerboseLogging)
                {
                    Logger.A(LogLevel.C, StringTable.aF());
                }
                SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(this.OnPowerModeChanged);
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
                ValuesReady = false;
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.ag() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aH() + ex.StackTrace + StringTable.D());
                Logger.A(LogLevel.D, StringTable.ah());
                MessageBox.Show(StringTable.aI() + ex.Message + StringTable.I() + ErrorLogPath + StringTable.i() + ErrorDetails + StringTable.J(), StringTable.ai(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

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
                Logger.A(LogLevel.D, StringTable.aj() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aK() + ex.StackTrace + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aJ() + MonitorOn.ToString());
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.aj() + ex.Message + StringTable.D(), StringTable.ak(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PowerManager2.c(this.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_POWERBROADCAST
            if (m.Msg == 536)
            {
                // PBT_APMSUSPEND
                if (m.WParam.ToInt32() == 4)
                {
                    MarkSuspended();
                }
            }
            if (m.Msg == 536)
            {
                // PBT_APMRESUMEAUTOMATIC
                if (m.WParam.ToInt32() == 18 && PowerManager2.ccg)
                {
                    new Thread(new ThreadStart(this.HandleResume)) { Name = StringTable.aL(), IsBackground = true }.Start();
                }
            }
            base.WndProc(ref m);
        }

        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            try
            {
                switch (e.Mode)
                {
                    case PowerModes.Resume:
                        try
                        {
                            new Thread(new ThreadStart(this.HandleResume)) { Name = StringTable.aL(), IsBackground = true }.Start();
                        }
                        catch (Exception ex)
                        {
                            Logger.A(LogLevel.D, StringTable.al() + ex.Message + StringTable.D());
                            Logger.A(LogLevel.C, StringTable.aM() + ex.StackTrace + StringTable.D());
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
                    case PowerModes.StatusChange:
                        Logger.A(LogLevel.bwd, StringTable.aP());
                        break;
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

        private static void MarkSuspended()
        {
            Interlocked.Exchange(ref Attempts, 1);
            PowerManager2.i();
        }

        private static bool ConsumeResumeFlag()
        {
            return Interlocked.Exchange(ref Attempts, 0) == 1;
        }

        private void HandleResume()
        {
            try
            {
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
                if (settings != null)
                {
                    settings.B();
                }
                MonitorOn = true;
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
                        this.ApplyCommand(StringTable.aS());
                        break;
                    case 2:
                        {
                            Logger.A(LogLevel.bwd, StringTable.@as() + appSettings.DefaultExecutionPath + StringTable.aT());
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
                Logger.A(LogLevel.D, StringTable.ax() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.aY() + ex.StackTrace + StringTable.D());
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.ax() + ex.Message + StringTable.D(), StringTable.ay(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void StartFileWorker(string path, bool elevated)
        {
            new Thread(() => this.ProcessFile(path, elevated)) { IsBackground = true, Name = StringTable.aZ() + path }.Start();
        }

        private void ProcessFile(string path, bool elevated)
        {
            try
            {
                Logger.A(LogLevel.bwd, StringTable.az() + path + StringTable.aW() + elevated.ToString());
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

        public TimeSpan ReadUptime
        {
            get
            {
                string categoryName;
                string counterName;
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
                    counter.NextValue();
                    return TimeSpan.FromSeconds((double)counter.NextValue());
                }
            }
        }

        private void InitializeTimers()
        {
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
            pollTimer = new System.Timers.Timer((double)sampleIntervalMs);
            pollTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SampleCpu);
            secondaryTimer = new System.Timers.Timer((double)sampleIntervalMs);
            secondaryTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SampleNetworkTotals);
            tertiaryTimer = new System.Timers.Timer((double)sampleIntervalMs);
            tertiaryTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.SampleNetworkAdapters);
        }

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
                Logger.A(LogLevel.D, StringTable.BG() + enabled.ToString() + StringTable.Bg() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.Bf() + enabled.ToString());
            }
        }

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
