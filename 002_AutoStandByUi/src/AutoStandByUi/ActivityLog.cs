/*
 * Appends timestamped entries to a text log file, either through an instance that holds the path
 * or through static methods that take it. Every write goes through the static Write, which runs
 * under the shared lock, creates the folder if needed and swallows I/O and access errors. The
 * global alias makes LogLevel name this class throughout the project, so names such as LogLevel.D
 * pick the level strings below.
 */
global using LogLevel = AutoStandByUi.ActivityLog;
namespace AutoStandByUi
{
    using System;
    using System.Globalization;
    using System.IO;

    // The activity log: a plain text file, one line an entry: "yyyy-MM-dd HH:mm:ss<TAB>level<TAB>message".
    public class ActivityLog
    {
        // Writers and the code that moves the log file take this lock.
        public static readonly object SyncRoot = new object();

        // The four levels, under the names the callers use.
        public const string Info = "Info";
        public const string Error = "Error";
        public const string Debug = "Debug";
        public const string Warning = "Warning";
        /// <summary>
        /// Each alias is a constant equal to one of the four level strings, so the log only ever
        /// shows those four words. For example, LogLevel.D and LogLevel.err both write Error.
        /// </summary>
        public const string bwd = Info, info = Info, Information = Info, Call = Info, EnableDebugMode = Info;
        public const string D = Error, err = Error, ErrorDebugMode = Error;
        public const string C = Debug, var = Debug, State = Debug, ParameterDebugMode = Debug;
        public const string c = Warning, DisableDebugMode = Warning;

        private readonly string logFilePath;

        public ActivityLog(string logFilePath)
        {
            this.logFilePath = logFilePath;
        }

        public void Write(string level, string message) => Write(logFilePath, level, message);

        public void A(string level, string message) => Write(logFilePath, level, message);

        public void Log(string level, string message) => Write(logFilePath, level, message);

        public void WriteLog(string level, string message) => Write(logFilePath, level, message);

        public static void Write(string path, string level, string message)
        {
            // A null or empty path writes nothing and raises nothing.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            lock (SyncRoot)
            {
                // Only IOException and UnauthorizedAccessException are swallowed; any other
                // exception still reaches the caller.
                try
                {
                    string folder = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    // The timestamp is local time formatted with the invariant culture, so the
                    // text does not change with the user's regional settings.
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\t" + level + "\t" + message + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        public static void A(string path, string level, string message) => Write(path, level, message);

        public static void WriteLog(string path, string level, string message) => Write(path, level, message);

        public static void WriteEntry(string path, string level, string message) => Write(path, level, message);
    }
}
