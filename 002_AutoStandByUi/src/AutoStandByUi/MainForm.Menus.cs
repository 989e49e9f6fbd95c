// MainForm's menu and tray handlers that InitializeComponent wires, and the help opener of all windows: one static
// method under five names that opens a page of the online help (the web site's help folder + topic) in the browser.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The address is ErrorLogPath + "/help/" + topic, so topic "a.html" opens
        /// ErrorLogPath/help/a.html. Unlike OpenWebLink, this does not catch exceptions.
        /// </summary>
        public static void A(Form owner, string topic)
        {
            Help.ShowHelp(owner, ErrorLogPath + "/help/" + topic);
        }

        public static void ShowHelp(Form owner, string topic)
        {
            A(owner, topic);
        }

        public static void ShowHelpTopic(Form owner, string topic)
        {
            A(owner, topic);
        }

        public static void OpenHelpLink(Form owner, string topic)
        {
            A(owner, topic);
        }

        public static void ShowInformation(Form owner, string topic)
        {
            A(owner, topic);
        }

        private void ShowHelp()
        {
            OpenHelp();
        }

        private void OnHelpButtonClicked(object sender, CancelEventArgs e)
        {
            OpenHelp();
            // Cancelling the event keeps the form from switching to its built-in help mode after
            // the help page opens.
            e.Cancel = true;
        }

        private void OnTrayHelpClick(object sender, EventArgs e)
        {
            OpenHelp();
        }

        private void OnTrayIconMouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button is handled here, and it runs the same code as opening the tray
            // menu.
            if (e.Button == MouseButtons.Left)
            {
                OnTrayMenuOpening(sender, e);
            }
        }

        private void OnShowWindowClick(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        private void OnLockClick(object sender, EventArgs e)
        {
            ApplyLock();
        }

        private void OnLockMenuClick(object sender, EventArgs e)
        {
            // Both lock entries share ApplyLock, so they always behave the same.
            ApplyLock();
        }

        private void OnSupportItemClick(object sender, EventArgs e)
        {
            SendReportMail(AppTitle + " " + AppVersion, Environment.OSVersion.VersionString);
        }

        private void OnPowerStateClick(object sender, EventArgs e)
        {
            MessageBox.Show(ReadSystemPowerState(), AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void OnWebLinkOneClick(object sender, EventArgs e)
        {
            OpenWebLink(ErrorLogPath);
        }

        private void OnWebLinkTwoClick(object sender, EventArgs e)
        {
            OpenWebLink(ErrorLogPath + "/help/" + StringTable.KH());
        }

        private void OnWebLinkThreeClick(object sender, EventArgs e)
        {
            OpenWebLink(ErrorLogPath + "/faq");
        }

        /// <summary>
        /// A failure is logged and shown in a message box, and the method then returns normally.
        /// </summary>
        private void OpenWebLink(string address)
        {
            try
            {
                Help.ShowHelp(this, address);
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, "The page " + address + " could not be opened: \"" + ex.Message + StringTable.D());
                MessageBox.Show("The page " + address + " could not be opened: \"" + ex.Message + StringTable.D(), AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
