// The licence window (Help menu): the licence state and hardware ID of this computer; asking for a trial, activating
// a licence key, checking the licence online and opening the registration page. Also the layout of the licence
// server's replies: activation key, licence key, expiry (HH:mm dd.MM.yyyy), owner and details, joined by the field separator.
using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;

namespace AutoStandByUi
{
	/// <summary>
	/// The licence dialog, where mode picks the layout: 0 from the one-argument constructor, bvg
	/// (1) or bvh (2). Only mode bvh shows the online check in place of the registration button,
	/// and only mode 0 offers a trial. option decides whether a key can be entered in mode bvh and
	/// whether success is announced in mode bvg.
	/// </summary>
	public class InfoDialog : Form
	{
		/// <summary>
		/// bvg and bvh are values of mode; TrialEdition and FullEdition are the values GetEdition
		/// returns.
		/// </summary>
		public const int bvg = 1;
		public const int bvh = 2;
		public const int TrialEdition = 1;
		public const int FullEdition = 2;
		public const int TrialWarningDays = 5;
		private const string TrialKeyPrefix = "TRIAL";

		private readonly MainForm owner;
		private readonly int mode;
		private readonly bool option;
		private readonly string registeredTo;
		private readonly Label stateLabel = new Label();
		private readonly TextBox hardwareIdBox = new TextBox();
		private readonly TextBox keyBox = new TextBox();
		private readonly Button activateButton = new Button();
		private readonly Button trialButton = new Button();
		private readonly Button registrationButton = new Button();
		private readonly Button checkButton = new Button();
		private readonly Button closeButton = new Button();

		/// <summary>
		/// Uses mode 0 with option true, so key entry and the registration button are shown, plus
		/// the trial button while unlicensed.
		/// </summary>
		public InfoDialog(MainForm owner)
			: this(owner, 0, true, StringTable.R())
		{
		}

		public InfoDialog(MainForm owner, int mode, bool option, string registeredTo)
		{
			this.owner = owner;
			this.mode = mode;
			this.option = option;
			this.registeredTo = registeredTo;
			Text = MainForm.AppTitle + " - Licence";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 170);
			stateLabel.SetBounds(12, 12, 436, 30);
			AddLabel("Hardware ID:", 52);
			hardwareIdBox.SetBounds(110, 49, 338, 20);
			hardwareIdBox.ReadOnly = true;
			// The hardware ID is read once, when the dialog is built.
			hardwareIdBox.Text = MainForm.GetHardwareId();
			AddLabel("Licence key:", 84);
			keyBox.SetBounds(110, 81, 238, 20);
			activateButton.SetBounds(356, 79, 92, 24);
			activateButton.Text = "Activate";
			activateButton.Click += OnActivateClick;
			trialButton.SetBounds(12, 130, 130, 26);
			trialButton.Text = "Start trial";
			trialButton.Click += OnTrialClick;
			registrationButton.SetBounds(150, 130, 150, 26);
			registrationButton.Text = "Registration page";
			registrationButton.Click += OnRegistrationPageClick;
			// The check button takes the same place as the registration button, and ShowState
			// makes exactly one of them visible.
			checkButton.SetBounds(150, 130, 150, 26);
			checkButton.Text = "Check licence online";
			checkButton.Click += OnCheckClick;
			closeButton.SetBounds(356, 130, 92, 26);
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.Cancel;
			CancelButton = closeButton;
			Controls.AddRange(new Control[] { stateLabel, hardwareIdBox, keyBox, activateButton, trialButton, registrationButton, checkButton, closeButton });
			// ShowState sets texts and visibility only after every control exists.
			ShowState();
		}

		/// <summary>
		/// Always returns five entries. The reply is trimmed as a whole but its fields are not;
		/// missing fields stay null and parts past the fifth are dropped. For example, a reply with
		/// two fields gives those two strings and three nulls.
		/// </summary>
		public static string[] SplitFields(string reply)
		{
			var fields = new string[5];
			string[] parts = reply.Trim().Split(new string[1] { StringTable.FieldSeparator() }, StringSplitOptions.None);
			for (int i = 0; i < parts.Length && i < fields.Length; i++)
			{
				fields[i] = parts[i];
			}
			return fields;
		}

		public static int GetEdition(string licenseKey)
		{
			// A key starting with TRIAL in any letter case, such as trial-123, counts as trial
			// edition (1). A null key or any other key counts as full edition (2).
			if (licenseKey != null && licenseKey.StartsWith(TrialKeyPrefix, StringComparison.OrdinalIgnoreCase))
			{
				return TrialEdition;
			}
			return FullEdition;
		}

		private void AddLabel(string text, int top)
		{
			var label = new Label();
			label.SetBounds(12, top, 96, 20);
			label.Text = text;
			Controls.Add(label);
		}

		private void ShowState()
		{
			// Covers three states: licensed, trial still running (TrialEnd later than now), or
			// neither.
			bool licensed = MainForm.IsRunning;
			if (licensed)
			{
				stateLabel.Text = MainForm.AppTitle + " is licensed to " + registeredTo + ".";
			}
			else if (owner.TrialEnd > DateTime.Now)
			{
				stateLabel.Text = "Trial version until " + owner.TrialEnd.ToString("g") + ". The Pro features need a licence.";
			}
			else
			{
				stateLabel.Text = MainForm.AppTitle + " is not licensed on this computer: the Pro features are disabled.";
			}
			// Key entry is off only in mode bvh with option false. For example, mode 2 with option
			// false disables both the key box and the Activate button.
			bool keyEntry = mode != bvh || option;
			keyBox.Enabled = keyEntry;
			activateButton.Enabled = keyEntry;
			trialButton.Visible = mode == 0 && !licensed;
			registrationButton.Visible = mode != bvh;
			checkButton.Visible = mode == bvh;
		}

		private void OnActivateClick(object sender, EventArgs e)
		{
			// A blank key does nothing, and a non-blank one is passed on untrimmed.
			if (keyBox.Text.Trim().Length == 0)
			{
				return;
			}
			// ActivateKey is called on the UI thread, so the wait cursor is all the user sees
			// until it returns.
			Cursor = Cursors.WaitCursor;
			bool activated = owner.ActivateKey(keyBox.Text);
			Cursor = Cursors.Default;
			if (activated)
			{
				// The success message is left out only for mode bvg with option false; the dialog
				// closes either way.
				if (mode != bvg || option)
				{
					MessageBox.Show(this, "The licence key has been activated. Thank you!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				Close();
				return;
			}
			ShowRefused("The licence key could not be activated");
		}

		private void OnTrialClick(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			bool started = owner.RequestTrial();
			Cursor = Cursors.Default;
			if (!started)
			{
				ShowRefused("The trial could not be started");
			}
			// The state is redrawn whether or not the request worked, so a new trial end shows at
			// once.
			ShowState();
		}

		private void OnCheckClick(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			owner.SyncLicenseOnline();
			Cursor = Cursors.Default;
			// The state is redrawn after the check, so the labels reflect whatever licence state
			// the check leaves.
			ShowState();
		}

		private void OnRegistrationPageClick(object sender, EventArgs e)
		{
			owner.LaunchApplication();
		}

		private void ShowRefused(string what)
		{
			// Points the user to MainForm.logFilePath for the details of the failure.
			MessageBox.Show(this, what + ": the licence server refused the request or could not be reached. " + MainForm.AppTitle + " stays unlicensed.\n\nDetails are in the log file:\n" + MainForm.logFilePath, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
