// The update check of the Tools menu and of the start (setting UpdateCheckOnStartUp), run on a background thread by
// MainForm.ServiceRefresher: the web site's version file names the latest version; when it is newer the download
// page is offered. A silent check tells nothing unless there is a newer version.
namespace AutoStandByUi
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class Worker
    {
        public void A(string version, bool silent)
        {
            try
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.Info, "Checking for a version newer than " + version + "...");
                string latest = MainForm.ServerClient.Get(MainForm.ErrorLogPath + "/version.txt").Trim();
                if (new Version(latest) > new Version(version))
                {
                    ActivityLog.Write(MainForm.logFilePath, ActivityLog.Info, "Version " + latest + " is available.");
                    if (MessageBox.Show("Version " + latest + " of " + MainForm.AppTitle + " is available (this is version " + version + ").\n\nDo you want to open the download page?", MainForm.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Process.Start(MainForm.ErrorLogPath + "/download");
                    }
                }
                else
                {
                    ActivityLog.Write(MainForm.logFilePath, ActivityLog.Info, "Version " + version + " is the latest version.");
                    if (!silent)
                    {
                        MessageBox.Show(MainForm.AppTitle + " " + version + " is the latest version.", MainForm.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Write(MainForm.logFilePath, ActivityLog.Warning, "The check for a newer version failed: \"" + ex.Message + "\"");
                if (!silent)
                {
                    MessageBox.Show("The check for a newer version failed: \"" + ex.Message + "\"", MainForm.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
