// MainForm's setup jobs of the command line (ApplicationStartup: install, uninstall): the program's shortcuts in the
// Start menu, in the Startup folder (start at logon, with the startup switch) and on the desktop, for the user or for
// all users, and the autostart values in the Run keys. Shortcuts are made by the Windows Script Host (WScript.Shell,
// COM); folders, files and registry values are handled directly. Each step logs its failure and the next one runs.
// The settings window's Start with Windows sets or deletes the user's Run value (ApplyStartWithWindows).
using System;
using System.IO;
using System.Windows.Forms;
using App.Shell;
using App.Shortcuts;
using Localization;
using Microsoft.Win32;

namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Run key path relative to a hive. ApplyStartWithWindows writes under HKEY_CURRENT_USER,
        /// and DeleteRunValue is given HKEY_CURRENT_USER (from U) or HKEY_LOCAL_MACHINE (from V).
        /// All of them use AppTitle as the value name.
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string WshShellProgId = "WScript.Shell";

        /// <summary>
        /// Creation and deletion share this file name, so each delete looks for exactly the file a
        /// create wrote; a title of Tool gives Tool.lnk.
        /// </summary>
        private static string ShortcutName => AppTitle + ".lnk";

        /// <summary>
        /// Appends Microsoft\Windows\Start Menu\Programs to root, so root is the folder above
        /// Microsoft; for example C:\Data becomes C:\Data\Microsoft\Windows\Start Menu\Programs.
        /// </summary>
        private static string ProgramsFolder(string root) => Path.Combine(root, "Microsoft", "Windows", "Start Menu", "Programs");

        public static void U()
        {
            // Only the current user's Run value is removed; the value under HKEY_LOCAL_MACHINE is
            // left to V.
            DeleteRunValue(Registry.CurrentUser);
        }

        public static void u()
        {
            // The all-users Startup shortcut passes the startup switch as its argument, as the Run
            // value does; without write access to that folder the failure is only logged.
            CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), ShortcutName), StringTable.StartupSwitch());
        }

        public static void V()
        {
            // Opening the machine-wide Run key for writing can be refused without elevated rights;
            // DeleteRunValue then logs the error and returns.
            DeleteRunValue(Registry.LocalMachine);
        }

        public static void D(string root)
        {
            // Startup is a subfolder of the Programs folder under root, so this builds the
            // per-root counterpart of the common Startup shortcut made by u.
            CreateShortcut(Path.Combine(ProgramsFolder(root), "Startup", ShortcutName), StringTable.StartupSwitch());
        }

        public static void CreateStartMenuEntries(string root)
        {
            // Start-menu shortcuts sit in their own subfolder named DataFolderName and take no
            // arguments, so they start the program without the startup switch.
            CreateShortcut(Path.Combine(ProgramsFolder(root), DataFolderName, ShortcutName), string.Empty);
        }

        public static void CreateCommonStartMenuEntries()
        {
            CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), DataFolderName, ShortcutName), string.Empty);
        }

        public static void DeleteStartMenuFolder()
        {
            // The whole subfolder is removed with everything in it, not only the shortcut placed
            // there by CreateStartMenuEntries.
            DeleteFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), DataFolderName));
        }

        public static void DeleteCommonStartMenuFolder()
        {
            DeleteFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), DataFolderName));
        }

        public static void DeleteStartupFiles()
        {
            // Only the shortcut file is removed; the Startup folder itself stays.
            DeleteShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), ShortcutName));
        }

        public static void DeleteCommonStartupFiles()
        {
            DeleteShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), ShortcutName));
        }

        public static void Bv()
        {
            CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), ShortcutName), string.Empty);
        }

        public static void BW()
        {
            // Both the user's and the all-users desktop are cleared, while Bv creates the shortcut
            // only on the user's desktop.
            DeleteShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), ShortcutName));
            DeleteShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory), ShortcutName));
        }

        private static void CreateShortcut(string linkPath, string arguments)
        {
            try
            {
                // The parent folder is created first, and an existing one is left as it is, so the
                // link can be written into a Start-menu subfolder that does not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(linkPath));
                // With throwOnError true, an unregistered ProgID throws here and the catch below
                // logs it; the COM object is used only through the IShortcutFactory and
                // IShortcutFile casts.
                IShortcutFactory shell = (IShortcutFactory)Activator.CreateInstance(Type.GetTypeFromProgID(WshShellProgId, true));
                IShortcutFile shortcut = (IShortcutFile)shell.CreateShortcut(linkPath);
                shortcut.TargetPath = Application.ExecutablePath;
                shortcut.Arguments = arguments;
                shortcut.WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                // The ",0" suffix selects the first icon resource in the executable.
                shortcut.IconLocation = Application.ExecutablePath + ",0";
                shortcut.Description = AppTitle;
                shortcut.Save();
                ActivityLog.Write(logFilePath, ActivityLog.Info, "Shortcut created: " + linkPath);
            }
            catch (Exception ex)
            {
                ActivityLog.Write(logFilePath, ActivityLog.Error, "The shortcut " + linkPath + " could not be created: " + ex.Message);
            }
        }

        private static void DeleteShortcut(string linkPath)
        {
            try
            {
                // A missing file is not an error: nothing is deleted and nothing is logged.
                if (File.Exists(linkPath))
                {
                    File.Delete(linkPath);
                    ActivityLog.Write(logFilePath, ActivityLog.Info, "Shortcut deleted: " + linkPath);
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(logFilePath, ActivityLog.Error, "The shortcut " + linkPath + " could not be deleted: " + ex.Message);
            }
        }

        private static void DeleteFolder(string folder)
        {
            try
            {
                if (Directory.Exists(folder))
                {
                    // Deletes recursively; a failure on any file inside makes the call throw,
                    // which is logged like any other failure.
                    Directory.Delete(folder, true);
                    ActivityLog.Write(logFilePath, ActivityLog.Info, "Folder deleted: " + folder);
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(logFilePath, ActivityLog.Error, "The folder " + folder + " could not be deleted: " + ex.Message);
            }
        }

        public static void ApplyStartWithWindows(bool startWithWindows)
        {
            // Turning autostart off only removes the current user's value; a machine-wide value is
            // not touched here.
            if (!startWithWindows)
            {
                DeleteRunValue(Registry.CurrentUser);
                return;
            }
            try
            {
                // CreateSubKey opens the Run key for writing and creates it if it is missing; an
                // existing value with the same name is overwritten.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    // The path is quoted so a path with spaces stays one token, followed by a
                    // space and the startup switch; C:\My Apps\Tool.exe becomes "C:\My
                    // Apps\Tool.exe" and then the switch.
                    key.SetValue(AppTitle, "\"" + Application.ExecutablePath + "\" " + StringTable.StartupSwitch());
                    ActivityLog.Write(logFilePath, ActivityLog.Info, "Autostart value set: " + key.Name + "\\" + AppTitle);
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(logFilePath, ActivityLog.Error, "The autostart value " + AppTitle + " could not be set: " + ex.Message);
            }
        }

        private static void DeleteRunValue(RegistryKey hive)
        {
            try
            {
                // OpenSubKey returns null when the Run key does not exist. The value is checked
                // first because DeleteValue throws for a missing name. Either way, an absent entry
                // passes silently.
                using (RegistryKey key = hive.OpenSubKey(RunKey, true))
                {
                    if (key != null && key.GetValue(AppTitle) != null)
                    {
                        key.DeleteValue(AppTitle);
                        ActivityLog.Write(logFilePath, ActivityLog.Info, "Autostart value removed: " + key.Name + "\\" + AppTitle);
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(logFilePath, ActivityLog.Error, "The autostart value " + AppTitle + " could not be removed: " + ex.Message);
            }
        }
    }
}
