// The add/edit-rule dialog's handlers and members that the other MainForm3 parts wire or call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm3 : Form
    {
        /// <summary>
        /// Delegate shapes for marshalling calls from worker threads onto the UI thread;
        /// UpdateTextDelegate is how UpdatePostText re-posts itself through BeginInvoke.
        /// </summary>
        private delegate void SetComboTextDelegate(string text);
        private delegate void InsertComboItemDelegate(int index, string item);
        private delegate void ResetComboBoxDelegate();
        private delegate void SetStatusTextDelegate(string text);
        private delegate void UpdateTextDelegate(string text);

        /// <summary>
        /// Backing field for box and yearText as well: all three names read and write this one
        /// combo, so assigning through any of them replaces it for the others.
        /// </summary>
        ComboBox serviceCombo;
        ComboBox box { get { return serviceCombo; } set { serviceCombo = value; } }
        ComboBox yearText { get { return serviceCombo; } set { serviceCombo = value; } }

        bool formInitialized;
        bool formReady;
        bool hasChanges;

        bool m_ShowSleepStateMsgBox = true;
        bool m_ShowTimeBasedMsgBox = true;
        bool m_PreventOneTimeCallOtherSelectWindow = true;

        /// <summary>
        /// Vertical distance between hostCombo and disableCheck. HideDetails captures it and
        /// ShowDetails reuses it. It stays 0 until HideDetails has run once, so a ShowDetails
        /// before that moves nothing.
        /// </summary>
        int detailsOffset;

        /// <summary>
        /// Name of the local machine from DNS. ResolveHostName uses it in place of the StringTable
        /// local-host string.
        /// </summary>
        public static string GetHostname()
        {
            return Dns.GetHostName();
        }

        private static string _GetLocalGroupName()
        {
            return GetHostname();
        }

        /// <summary>
        /// Returns the entries field itself. OnTestButtonClick assigns a new list rather than
        /// editing this one, so a list obtained earlier keeps the old parameters. OnTestButtonClick
        /// also treats entries as possibly null.
        /// </summary>
        public List<string[]> GetPostParameters()
        {
            return entries;
        }

        /// <summary>
        /// Only shows the details block through ShowDetails; no timer is touched here, and
        /// StopServicesTimer likewise only hides it.
        /// </summary>
        private void StartServiceTimer()
        {
            ShowDetails();
        }

        private void StopServicesTimer()
        {
            HideDetails();
        }

        private void ShowDetails()
        {
            MoveDetails(true, detailsOffset);
        }

        private void HideDetails()
        {
            // Measured before moving, while the block is still expanded. For example,
            // hostCombo.Top 120 and disableCheck.Top 60 give 60, so the host controls rise 60 px
            // and the panel shrinks 60 px; ShowDetails later moves them back by the same 60.
            detailsOffset = hostCombo.Top - disableCheck.Top;
            MoveDetails(false, -detailsOffset);
        }

        /// <summary>
        /// Sets the visibility of the three detail controls and shifts the host controls and the
        /// panel height by offset. layoutSaved records the shown state, which OnResetButtonClick
        /// reads to pick the next toggle. Two calls in the same direction shift twice.
        /// </summary>
        private void MoveDetails(bool shown, int offset)
        {
            layoutSaved = shown;
            disableCheck.Visible = shown;
            enableCheck.Visible = shown;
            modeSelectCombo.Visible = shown;
            hostText.Top += offset;
            hostCombo.Top += offset;
            panelGroup.Height += offset;
        }

        private bool IsValidHost(string host)
        {
            return IsValidAddress(host);
        }

        private bool IsValidAddress(string address)
        {
            // Either of two StringTable strings is accepted as it stands. Any other text passes
            // only if Uri.CheckHostName classifies it as something other than Unknown.
            return address == StringTable.LoadString1774() || address == StringTable.ResolveString1602() || Uri.CheckHostName(address) != UriHostNameType.Unknown;
        }

        private string ResolveHostName(string host)
        {
            try
            {
                // The StringTable local-host string is replaced by the machine's DNS name before
                // the lookup.
                IPAddress[] addresses = Dns.GetHostAddresses(host == StringTable.ResolveString1602() ? GetHostname() : host);
                IPAddress address = addresses.FirstOrDefault(item => item.AddressFamily == AddressFamily.InterNetwork == appSettings.IPv4AddressPreffered) ?? addresses.FirstOrDefault();
                if (address != null)
                {
                    return address.ToString();
                }
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, "Unable to resolve host name \"" + host + "\". Error: \"" + ex.Message + "\"");
            }
            // If the lookup fails or yields no address, the host text comes back unchanged, so
            // callers get a string back either way.
            return host;
        }

        private void ResetInputState()
        {
            errorToolTip.Hide(this);
        }

        private bool IsResetBlocked()
        {
            // True while the selected trigger is the by-date trigger.
            return selectedIndex == AutoStandByPro.Trigger.ByDate;
        }

        private void RefreshDayState()
        {
            RefreshTriggerItems();
        }

        /// <summary>
        /// Index 0 (offIcon) is drawn for unselected nodes and index 1 (onIcon) for the selected
        /// node.
        /// </summary>
        private void SetBitmaps()
        {
            ImageList images = new ImageList();
            images.Images.Add(offIcon);
            images.Images.Add(onIcon);
            ruleTree.ImageList = images;
            ruleTree.ImageIndex = 0;
            ruleTree.SelectedImageIndex = 1;
        }

        /// <summary>
        /// Re-runs HandleCommand with the selected node's Name. With no node selected, field edits
        /// are not passed on.
        /// </summary>
        private void HandleSelectedNode()
        {
            if (selectedNode != null)
            {
                HandleCommand(selectedNode.Name);
            }
        }

        private void OnFormKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                PersistSettings();
            }
        }

        private void OnResetButtonClick(object sender, EventArgs e)
        {
            // Toggles by layoutSaved, which MoveDetails keeps equal to the current shown state.
            if (layoutSaved)
            {
                HideDetails();
            }
            else
            {
                ShowDetails();
            }
        }

        private void OnDisableCheckChanged(object sender, EventArgs e)
        {
            HandleSelectedNode();
        }

        private void OnEnableCheckChanged(object sender, EventArgs e)
        {
            // The mode combo can only be used while the enable option is checked.
            modeSelectCombo.Enabled = enableCheck.Checked;
            if (!enableCheck.Checked)
            {
                UpdateDisableOption();
            }
            else if (modeSelectCombo.SelectedIndex < 0)
            {
                // On the first enable with no mode chosen, index 0 is picked when the rule
                // disables after execution, otherwise index 1.
                modeSelectCombo.SelectedIndex = rule.DisableAfterExecution ? 0 : 1;
            }
            HandleSelectedNode();
        }

        private void OnModeSelectChanged(object sender, EventArgs e)
        {
            HandleSelectedNode();
        }

        private void OnHostComboChanged(object sender, EventArgs e)
        {
            // Changes raised while isBusy is set are not passed on.
            if (!isBusy)
            {
                HandleSelectedNode();
            }
        }

        private void OnFileTextChanged(object sender, EventArgs e)
        {
            HandleSelectedNode();
        }

        private void OnFileTextEnter(object sender, EventArgs e)
        {
            // Clears the StringTable placeholder on entry and switches to bold without italic, so
            // typed text looks different from the placeholder. OnFileTextLeave restores the
            // placeholder in bold italic when the field is left empty.
            if (fileText.Text == StringTable.ResolveString1688())
            {
                fileText.Text = StringTable.EmptyText();
                fileText.Font = new Font(StringTable.GetString1226(), 8, FontStyle.Bold);
            }
        }

        private void OnFileTextLeave(object sender, EventArgs e)
        {
            if (fileText.Text == StringTable.EmptyText())
            {
                fileText.Text = StringTable.ResolveString1688();
                fileText.Font = new Font(StringTable.GetString1226(), 8, FontStyle.Bold | FontStyle.Italic);
            }
        }

        private void OnPathTextGotFocus(object sender, EventArgs e)
        {
            // Same placeholder handling for pathText, but typed text gets the regular font of the
            // StringTable font family.
            if (pathText.Text == StringTable.ResolveString1617())
            {
                pathText.Text = StringTable.EmptyText();
                pathText.Font = new Font(StringTable.GetString1226(), 8);
            }
        }

        private void OnPathTextKeyUp(object sender, KeyEventArgs e)
        {
            HandleSelectedNode();
        }

        private void OnPathTextMouseHover(object sender, EventArgs e)
        {
            // The full path is shown as a tooltip only for real content, centred under the box for
            // 5000 ms. Nothing is shown for empty text or the placeholder.
            if (pathText.Text != StringTable.EmptyText() && pathText.Text != StringTable.ResolveString1617())
            {
                tipDate.IsBalloon = balloonEnabled;
                tipDate.Show(pathText.Text, pathText, pathText.Width / 2, pathText.Height, 5000);
            }
        }

        private void OnPathTextMouseLeave(object sender, EventArgs e)
        {
            tipDate.Hide(this);
        }

        private void OnCommandPathKeyUp(object sender, KeyEventArgs e)
        {
            HandleSelectedNode();
        }

        private void OnCommandPathLostFocus(object sender, EventArgs e)
        {
            // An emptied command path gets its placeholder back in 7.8 pt italic.
            if (commandPathInput.Text == StringTable.EmptyText())
            {
                commandPathInput.Text = StringTable.ResolveString1690();
                commandPathInput.Font = new Font(StringTable.GetString1226(), 7.8F, FontStyle.Italic);
            }
        }

        private void OnCommandPathMouseHover(object sender, EventArgs e)
        {
            if (commandPathInput.Text != StringTable.EmptyText() && commandPathInput.Text != StringTable.ResolveString1690())
            {
                tipBrowse.IsBalloon = balloonEnabled;
                tipBrowse.Show(commandPathInput.Text, commandPathInput, commandPathInput.Width / 2, commandPathInput.Height, 5000);
            }
        }

        private void OnCommandPathMouseLeave(object sender, EventArgs e)
        {
            tipBrowse.Hide(this);
        }

        private void OnPriorityComboChanged(object sender, EventArgs e)
        {
            try
            {
                // The date controls are updated before HandleCommand rebuilds the rule. An
                // exception from either call is logged, not thrown.
                UpdateDateControls();
                HandleCommand(StringTable.ResolveString1633());
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, "Unable to change the repeat of the date trigger. Error: \"" + ex.Message + "\"");
            }
        }

        private void OnPriorityTextChanged(object sender, EventArgs e)
        {
            // Only non-empty numeric text rebuilds the rule. Other text is left to the validation
            // tooltip shown by OnPriorityTextKeyUp.
            if (priorityText.Text != StringTable.EmptyText() && IsNumeric(priorityText.Text))
            {
                HandleCommand(StringTable.ResolveString1633());
            }
        }

        private void OnPriorityTextKeyUp(object sender, KeyEventArgs e)
        {
            ValidateNumber(priorityText, StringTable.ResolveString1633());
        }

        private void OnExitButtonClick(object sender, EventArgs e)
        {
            try
            {
                // May be null; then every weekday box starts unchecked.
                Dictionary<int, bool> days = rule.trg.GetUserDateWeekDays();
                // keys and names are parallel arrays: keys[i] is the weekday dictionary key and
                // names[i] the DayOfWeek whose localized name labels checkbox i, both starting
                // with Monday.
                int[] keys = { Notifier.Monday, Notifier.Tuesday, Notifier.Wednesday, Notifier.Thursday, Notifier.Friday, Notifier.Saturday, Notifier.Sunday };
                DayOfWeek[] names = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
                using (Form dialog = CreateDialog(exitButton.Text, new Size(200, 290)))
                {
                    FlowLayoutPanel panel = new FlowLayoutPanel();
                    panel.Dock = DockStyle.Fill;
                    panel.FlowDirection = FlowDirection.TopDown;
                    panel.WrapContents = false;
                    CheckBox[] checks = new CheckBox[keys.Length];
                    for (int index = 0; index < keys.Length; index++)
                    {
                        checks[index] = new CheckBox();
                        checks[index].Text = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(names[index]);
                        // A day is checked only if its key exists and maps to true.
                        checks[index].Checked = days != null && days.ContainsKey(keys[index]) && days[keys[index]];
                        panel.Controls.Add(checks[index]);
                    }
                    dialog.Controls.Add(panel);
                    // Only OK writes back. Closing through the title bar returns Cancel and leaves
                    // the rule's weekdays untouched.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // A fresh dictionary with all seven keys replaces the old one, so
                        // unchecked days are stored as false rather than left out.
                        days = new Dictionary<int, bool>();
                        for (int index = 0; index < keys.Length; index++)
                        {
                            days.Add(keys[index], checks[index].Checked);
                        }
                        rule.trg.SetUserDateWeekDays(days);
                        HandleCommand(StringTable.ResolveString1633());
                    }
                }
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, "Unable to select the weekdays. Error: \"" + ex.Message + "\"");
            }
        }

        private void OnModeTextEnter(object sender, EventArgs e)
        {
            ClearPlaceholder(modeText, StringTable.ResolveString1730());
        }

        private void OnModeTextKeyUp(object sender, KeyEventArgs e)
        {
            ValidateNumber(modeText, StringTable.ResolveString1637());
        }

        // The unit chosen last rebuilds the rule; HandleCommand logs its own errors.
        private void ValidateModeLeave(object sender, EventArgs e)
        {
            if (IsNumeric(modeText.Text))
            {
                HandleCommand(StringTable.ResolveString1637());
            }
        }

        private void OnPortComboChanged(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1638());
        }

        private void OnPasswordTextEnter(object sender, EventArgs e)
        {
            try
            {
                if (passwordText.Text == StringTable.LoadString1772())
                {
                    passwordText.Text = StringTable.EmptyText();
                    passwordText.TextAlign = HorizontalAlignment.Left;
                    passwordText.Font = new Font(StringTable.GetString1226(), 8);
                }
                // The hint tooltip is shown on every entry, whether or not the placeholder was
                // there.
                addressToolTip.IsBalloon = balloonEnabled;
                addressToolTip.SetToolTip(passwordText, StringTable.LoadString1884());
                addressToolTip.Show(StringTable.LoadString1884(), passwordText, passwordText.Width / 2, passwordText.Height, 5000);
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.LoadString1885() + ex.Message + StringTable.MessageSuffix());
            }
        }

        private void OnPasswordTextKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                string host = passwordText.Text;
                // layoutChanged is set from the name of Uri.CheckHostName's result and from
                // whether the text is the local-host StringTable string. It is set before
                // validation, so invalid text sets it as well.
                layoutChanged = Uri.CheckHostName(host).ToString() != StringTable.LoadString1895() && host != StringTable.ResolveString1602();
                // A valid host hides the hint and rebuilds the rule. Empty or invalid text shows
                // the error tooltip and clears canSubmit and runButton.Enabled.
                if (host != StringTable.EmptyText() && IsValidHost(host))
                {
                    addressToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1643());
                }
                else
                {
                    addressToolTip.IsBalloon = balloonEnabled;
                    addressToolTip.SetToolTip(passwordText, StringTable.LoadString1890());
                    addressToolTip.Show(StringTable.LoadString1891(), passwordText, passwordText.Width / 2, passwordText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.LoadString1896() + ex.Message + StringTable.MessageSuffix());
            }
        }

        private void OnAuthComboChanged(object sender, EventArgs e)
        {
            // The prevent-sleep and prevent-display-sleep actions rebuild the rule even when
            // param3Box holds no number.
            if ((param3Box.Text != StringTable.EmptyText() && IsNumeric(param3Box.Text)) || IsPreventAction())
            {
                HandleCommand(StringTable.ResolveString1643());
            }
        }

        private void OnParam3BoxEnter(object sender, EventArgs e)
        {
            ClearPlaceholder(param3Box, StringTable.LoadString1744());
        }

        private void OnParam3BoxKeyUp(object sender, KeyEventArgs e)
        {
            ValidateNumber(param3Box, StringTable.ResolveString1643());
        }

        private void OnParam3ComboChanged(object sender, EventArgs e)
        {
            if (param3Box.Text != StringTable.EmptyText() && IsNumeric(param3Box.Text))
            {
                HandleCommand(StringTable.ResolveString1643());
            }
        }

        private void OnCharsetComboChanged(object sender, EventArgs e)
        {
            if ((encodingText.Text != StringTable.EmptyText() && IsNumeric(encodingText.Text)) || IsPreventAction())
            {
                HandleCommand(StringTable.ResolveString1544());
            }
        }

        private void OnEncodingTextEnter(object sender, EventArgs e)
        {
            ClearPlaceholder(encodingText, StringTable.LoadString1744());
        }

        private void OnEncodingTextKeyUp(object sender, KeyEventArgs e)
        {
            ValidateNumber(encodingText, StringTable.ResolveString1544());
        }

        private void OnEncodingComboChanged(object sender, EventArgs e)
        {
            if (encodingText.Text != StringTable.EmptyText() && IsNumeric(encodingText.Text))
            {
                HandleCommand(StringTable.ResolveString1544());
            }
        }

        private void OnTitleTextChanged(object sender, EventArgs e)
        {
            ValidateSecondaryLabel();
        }

        private void OnTitleTextEnter(object sender, EventArgs e)
        {
            ClearSecondaryLabelPlaceholder(sender, e);
        }

        private void OnTitleTextMouseEnter(object sender, EventArgs e)
        {
            if (IsHttpUrl(titleText.Text) || IsSecureUrl(titleText.Text))
            {
                tipHelp.IsBalloon = balloonEnabled;
                tipHelp.SetToolTip(titleText, titleText.Text);
                tipHelp.Show(titleText.Text, titleText, titleText.Width / 2, titleText.Height, 5000);
            }
        }

        private void OnTitleTextMouseLeave(object sender, EventArgs e)
        {
            tipHelp.Hide(this);
        }

        private void OnNotesTextChanged(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1543());
        }

        private void OnNotesEnter(object sender, EventArgs e)
        {
            ClearNotePlaceholder(sender, e);
        }

        private void OnTestButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Name/Value grid seeded from entries; only the dialog's OK button keeps the
                // edits.
                using (Form dialog = CreateDialog(testButton.Text, new Size(320, 240)))
                {
                    DataGridView grid = new DataGridView();
                    grid.Dock = DockStyle.Fill;
                    grid.ColumnCount = 2;
                    grid.Columns[0].HeaderText = "Name";
                    grid.Columns[1].HeaderText = "Value";
                    grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    if (entries != null)
                    {
                        foreach (string[] entry in entries)
                        {
                            grid.Rows.Add(entry[0], entry[1]);
                        }
                    }
                    dialog.Controls.Add(grid);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        entries = new List<string[]>();
                        foreach (DataGridViewRow row in grid.Rows)
                        {
                            // Skips the grid's blank new-entry row and any row with no name. A
                            // missing value becomes an empty string through Convert.ToString.
                            if (!row.IsNewRow && row.Cells[0].Value != null)
                            {
                                entries.Add(new string[] { row.Cells[0].Value.ToString(), Convert.ToString(row.Cells[1].Value) });
                            }
                        }
                        HandleCommand(StringTable.ResolveString1543());
                    }
                }
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, "Unable to edit the HTTP POST parameters. Error: \"" + ex.Message + "\"");
            }
        }

        private void OnSaveNotesClick(object sender, EventArgs e)
        {
            try
            {
                Tag = "POST";
                // saveButton, isRunning and subtitleTimer are set here and restored by
                // UpdatePostText; notesBox is cleared to receive the result.
                saveButton.Enabled = false;
                notesBox.Text = StringTable.EmptyText();
                isRunning = true;
                string text = titleText.Text;
                // Long titles are cut for the status line: a 40-character title shows its first 28
                // characters plus the ellipsis string.
                if (titleText.Text.Length > 28)
                {
                    text = titleText.Text.Substring(0, 28) + StringTable.Ellipsis();
                }
                controller.MainWindow.Logger.Write(LogLevel.Info, "Testing the HTTP POST request to \"" + Description + "\"");
                SetStatusText(StringTable.ResolveString1551() + text + StringTable.ResolveString1552());
                subtitleTimer.Start();
                // A new Worker and thread are made on each click, with the form passed as the
                // thread argument. The background flag lets the process exit while the thread
                // still runs.
                scheduler = new Worker();
                workerThread = new Thread(new ParameterizedThreadStart(scheduler.Run));
                workerThread.IsBackground = true;
                workerThread.Start(this);
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.LoadString1952() + ex.Message + StringTable.MessageSuffix());
            }
        }

        public void UpdatePostText(string text)
        {
            try
            {
                // Posts the call to the UI thread with BeginInvoke and returns at once. The
                // re-posted call then takes the else branch.
                if (notesBox.InvokeRequired && saveButton.InvokeRequired)
                {
                    UpdateTextDelegate callback = new UpdateTextDelegate(UpdatePostText);
                    BeginInvoke(callback, new object[] { text });
                }
                else
                {
                    // Text equal to the StringTable empty text leaves notesBox as OnSaveNotesClick
                    // cleared it, but the button, timer and flag are still reset.
                    if (text != StringTable.EmptyText())
                    {
                        notesBox.Text = text;
                        notesBox.Font = new Font(StringTable.GetString1226(), 8);
                    }
                    saveButton.Enabled = true;
                    subtitleTimer.Stop();
                    isRunning = false;
                    HandleCommand(StringTable.ResolveString1543());
                }
            }
            catch (Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.LoadString1954() + ex.Message + StringTable.MessageSuffix());
            }
        }

        private bool IsPreventAction()
        {
            // OnAuthComboChanged and OnCharsetComboChanged use this to rebuild the rule without a
            // number.
            return actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep;
        }

        /// <summary>
        /// Removes the placeholder and right-aligns the box for numeric input. Text other than the
        /// placeholder is left as it is.
        /// </summary>
        private void ClearPlaceholder(TextBox box, string placeholder)
        {
            if (box.Text == placeholder)
            {
                box.Text = StringTable.EmptyText();
                box.TextAlign = HorizontalAlignment.Right;
                box.Font = new Font(StringTable.GetString1226(), 8);
            }
        }

        /// <summary>
        /// Empty text counts as valid and goes straight to HandleCommand. Non-numeric text shows
        /// the error tooltip for 5000 ms and clears canSubmit and runButton.Enabled.
        /// </summary>
        private void ValidateNumber(TextBox box, string command)
        {
            errorToolTip.IsBalloon = balloonEnabled;
            if (box.Text != StringTable.EmptyText() && !IsNumeric(box.Text))
            {
                errorToolTip.SetToolTip(box, StringTable.LoadString1841());
                errorToolTip.Show(StringTable.LoadString1841(), box, box.Width / 2, box.Height, 5000);
                canSubmit = false;
                runButton.Enabled = false;
            }
            else
            {
                errorToolTip.Hide(this);
                HandleCommand(command);
            }
        }

        /// <summary>
        /// The caller owns the returned form and disposes it; both callers use using. The only
        /// button returns OK, so closing the dialog any other way yields Cancel.
        /// </summary>
        private Form CreateDialog(string title, Size size)
        {
            Form dialog = new Form();
            dialog.Text = title;
            dialog.Size = size;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.MinimizeBox = false;
            dialog.MaximizeBox = false;
            dialog.ShowInTaskbar = false;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            dialog.Controls.Add(ok);
            dialog.AcceptButton = ok;
            return dialog;
        }

        // Fills the process combo on a background thread while the combo shows its "loading" animation.
        private class MonitorWorker
        {
            /// <summary>
            /// Runs on a background thread with the form as its owner argument. The combo changes
            /// only through form.InsertComboItem and form.ResetComboBox.
            /// </summary>
            public void Run(object owner)
            {
                MainForm3 form = (MainForm3)owner;
                try
                {
                    int index = 0;
                    // Process names are made distinct and sorted. index grows only for names that
                    // are kept, so they are inserted from position 0 in sorted order.
                    foreach (string name in Process.GetProcesses().Select(process => process.ProcessName).Distinct().OrderBy(name => name))
                    {
                        // Everything up to and including the first separator string is dropped
                        // before the result is compared with Environment.UserName.
                        string user = form.RunWmiQuery(name + StringTable.GetString1200());
                        int separator = user.IndexOf(StringTable.UserSeparator());
                        if (separator >= 0)
                        {
                            user = user.Substring(separator + 1);
                        }
                        // Keeps processes whose owner is the current user, except one name from
                        // StringTable.
                        if (name != StringTable.ResolveString1681() && user == Environment.UserName)
                        {
                            form.InsertComboItem(index, name + StringTable.GetString1200());
                            index++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    form.controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1683() + ex.Message + StringTable.MessageEnd());
                }
                // Runs whether the listing succeeded or its exception was logged.
                form.ResetComboBox();
            }
        }
    }

    // Kept by the rule dialog; it holds no state of its own.
    public class StateTracker
    {
    }
}
