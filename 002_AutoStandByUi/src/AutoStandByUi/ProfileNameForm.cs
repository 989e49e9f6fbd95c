// The profile-name dialog of the profile and rule window: a new profile's name or the current profile's new name.
namespace AutoStandByUi
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modal dialog built entirely in code. The text box starts with the given name, and OK closes
    /// the dialog only after the owner accepts the name.
    /// </summary>
    public class G : Form
    {
        private readonly MainForm2 owner;
        private readonly bool isNew;
        private readonly TextBox nameText;

        public G(MainForm2 owner, string name, bool isNew)
        {
            this.owner = owner;
            this.isNew = isNew;
            this.Text = isNew ? "New profile" : "Rename profile";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            Label nameLabel = new Label();
            nameLabel.Text = "Profile name:";
            nameLabel.Location = new Point(10, 12);
            nameLabel.AutoSize = true;
            this.nameText = new TextBox();
            this.nameText.Text = name;
            this.nameText.Location = new Point(10, 30);
            this.nameText.Size = new Size(240, 20);
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(94, 54);
            okButton.Click += new EventHandler(this.OnOkClick);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(175, 54);
            // Cancel closes the dialog with DialogResult.Cancel. OK has no DialogResult of its
            // own, so the dialog closes with OK only through OnOkClick.
            cancelButton.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(260, 84);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.nameText);
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            FontScaler.ApplyFontToForm(this);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Surrounding whitespace is trimmed, so "  Work " becomes "Work". A blank name leaves
            // the dialog open with no message.
            string name = this.nameText.Text.Trim();
            if (name.Length == 0)
            {
                return;
            }
            // isNew picks CreateProfile or RenameProfile on the owner; a false return keeps the
            // dialog open for another try.
            if (this.isNew ? this.owner.CreateProfile(name) : this.owner.RenameProfile(name))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
