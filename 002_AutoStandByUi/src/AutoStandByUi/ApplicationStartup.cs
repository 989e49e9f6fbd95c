/*
 * Program entry point that chooses between a headless run, setup actions and a normal
 * single-instance UI session. A named mutex built from a localized string plus the user name
 * guards against a second copy: IsAlreadyRunning probes for it before MainForm.HandleStartup runs,
 * and TryAcquireMutex creates and keeps it afterwards. The install and uninstall tokens bypass
 * both checks, do their shortcut work after settings load and exit with code 0. Any startup
 * exception is passed to ActivityLog.A and shown in an error box.
 */
namespace AutoStandByUi
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal static class ApplicationStartup
    {
        /// <summary>
        /// Kept in a static field for the life of the process so the named mutex stays open and
        /// owned.
        /// </summary>
        private static Mutex singleInstanceMutex;

        private static void RunUninstall()
        {
            MainForm.U();
            MainForm.V();
            MainForm.DeleteStartMenuFolder();
            MainForm.DeleteCommonStartMenuFolder();
            MainForm.DeleteStartupFiles();
            MainForm.DeleteCommonStartupFiles();
            MainForm.BW();
        }

        private static void PrepareInstall()
        {
            MainForm.U();
            MainForm.V();
            MainForm.DeleteStartupFiles();
            MainForm.DeleteCommonStartupFiles();
            MainForm.BW();
            MainForm.Bv();
        }

        /// <summary>
        /// Appending Environment.UserName gives different users different mutex names, so they do
        /// not block each other.
        /// </summary>
        private static string MutexName => Localization.StringTable.aFS() + Environment.UserName;

        /// <summary>
        /// A mutex that exists but cannot be opened for lack of rights still counts as running; any
        /// other failure counts as not running, so startup continues.
        /// </summary>
        private static bool IsAlreadyRunning()
        {
            try
            {
                if (Mutex.TryOpenExisting(MutexName, out var existing))
                {
                    existing.Dispose();
                    return true;
                }

                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// createdNew is false when another process made the mutex first. Access denial counts as
        /// already running, while other errors return true and let this instance continue without
        /// the lock.
        /// </summary>
        private static bool TryAcquireMutex()
        {
            try
            {
                singleInstanceMutex = new Mutex(true, MutexName, out bool createdNew);
                return createdNew;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        private static void ShowAlreadyRunningAndExit()
        {
            MessageBox.Show(MainForm.AppTitle + Localization.StringTable.aFs(), MainForm.AppTitle + Localization.StringTable.aFT(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Environment.Exit(0);
        }

        [STAThread]
        private static void Main()
        {
            string[] startupArgs = Environment.GetCommandLineArgs();

            // An exact two-argument command line with this token calls o.E(false) and returns
            // before any form exists or any mutex check is made.
            if (startupArgs.Length == 2 && startupArgs[1] == Localization.StringTable.CachedString2853())
            {
                o.E(false);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new();

            try
            {
                string[] args = Environment.GetCommandLineArgs();
                bool isSetupCommand = args.Length > 1 && (args[1] == Localization.StringTable.aFt() || args[1] == Localization.StringTable.aFU());

                if (!isSetupCommand && IsAlreadyRunning())
                {
                    ShowAlreadyRunningAndExit();
                }

                mainForm.HandleStartup(args);

                // Checked a second time after HandleStartup: an instance that created the mutex in
                // between makes createdNew false here.
                if (!isSetupCommand && !TryAcquireMutex())
                {
                    ShowAlreadyRunningAndExit();
                }

                mainForm.LoadSettings();
                
                if (!o.M() && !MainForm.SilentMode && args.Length <= 1)
                {
                    MessageBox.Show(MainForm.AppTitle + Localization.StringTable.aFu() + MainForm.AppTitle + Localization.StringTable.aFV(), Localization.StringTable.ResolveString1657(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (mainForm.runHelperOnLoad)
                {
                    mainForm.WindowState = FormWindowState.Minimized;
                }

                if (args.Length > 1)
                {
                    var shortcutRoot = Environment.GetEnvironmentVariable(Localization.StringTable.CT());

                    if (args[1] == Localization.StringTable.aFt())
                    {
                        PrepareInstall();
                        // A third argument equal to the IZ token selects the common start menu
                        // entries; otherwise entries go under the folder read from the environment
                        // variable.
                        if (args.Length == 3 && args[2] == Localization.StringTable.IZ())
                        {
                            MainForm.u();
                            MainForm.CreateCommonStartMenuEntries();
                        }
                        else
                        {
                            MainForm.D(shortcutRoot);
                            MainForm.CreateStartMenuEntries(shortcutRoot);
                        }

                        Environment.Exit(0);
                    }

                    if (args[1] == Localization.StringTable.aFU())
                    {
                        RunUninstall();
                        Environment.Exit(0);
                    }

                    // Compared after lowercasing, so any letter case matches; the form is marked
                    // and Application.Run still proceeds.
                    if (args[1].ToLower() == Localization.StringTable.cB())
                    {
                        mainForm.MarkShuttingDown();
                    }
                }

                Application.Run(mainForm);
            }
            catch (System.Exception ex)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, Localization.StringTable.aFv() + ex.Message + Localization.StringTable.D());
                MessageBox.Show(ex.Message + Localization.StringTable.dJ() + MainForm.AppTitle + Localization.StringTable.dj() + MainForm.ErrorLogPath + Localization.StringTable.i() + MainForm.ErrorDetails + Localization.StringTable.dK(), Localization.StringTable.aFW(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
