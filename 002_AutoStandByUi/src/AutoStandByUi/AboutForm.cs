// The About window of the Help menu: program name, version, licence state, web site and support address.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoStandByUi
{
    /// <summary>
    /// A fixed-size modal dialog built entirely in code. It keeps the main form only to log a
    /// failure to open the link.
    /// </summary>
    public class AboutForm : Form
    {
        private readonly MainForm mainForm;

        public AboutForm(MainForm owner)
        {
            mainForm = owner;
            Text = "About " + MainForm.AppTitle;
            Icon = owner.Icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);

            Label titleLabel = new Label();
            titleLabel.Text = MainForm.AppTitle;
            titleLabel.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            titleLabel.Location = new Point(16, 16);
            titleLabel.AutoSize = true;

            Label versionLabel = new Label();
            // The trial suffix appears whenever MainForm.IsRunning is false.
            versionLabel.Text = "Version " + MainForm.AppVersion + (MainForm.IsRunning ? string.Empty : " (trial version)");
            versionLabel.Location = new Point(16, 48);
            versionLabel.AutoSize = true;

            LinkLabel siteLink = new LinkLabel();
            // The link shows MainForm.ErrorLogPath and OnSiteLinkClicked opens the same value, so
            // both must stay in step.
            siteLink.Text = MainForm.ErrorLogPath;
            siteLink.Location = new Point(16, 76);
            siteLink.AutoSize = true;
            siteLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnSiteLinkClicked);

            Label supportLabel = new Label();
            supportLabel.Text = MainForm.ErrorDetails;
            supportLabel.Location = new Point(16, 100);
            supportLabel.AutoSize = true;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(270, 130);
            okButton.Size = new Size(75, 26);

            Controls.Add(titleLabel);
            Controls.Add(versionLabel);
            Controls.Add(siteLink);
            Controls.Add(supportLabel);
            Controls.Add(okButton);
            AcceptButton = okButton;
            // OK is both the accept and the cancel button, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            CancelButton = okButton;
        }

        private void OnSiteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception here is caught and logged with LogLevel.D, which ActivityLog maps
                // to Error, so a failed open leaves the dialog running.
                Help.ShowHelp(this, MainForm.ErrorLogPath);
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(LogLevel.D, "The page " + MainForm.ErrorLogPath + " could not be opened: \"" + ex.Message + "\"");
            }
        }
    }
}
