/*
 * Event handlers for a rule-editing form. Each handler checks the text in its input box: a host
 * name and a port-like number, a numeric parameter, and two URL fields. Depending on the result it
 * shows or hides a tooltip, and it either clears canSubmit and disables runButton or calls
 * HandleCommand with a key to refresh the form. SaveRuleAndClose reads the checkboxes, combo boxes
 * and the rule-text fields those handlers fill in (forcedRuleText, confirmRuleText), builds the
 * rule, hands it to the controller and closes the form. OnStartClick starts a Worker on a
 * background thread, and UpdateStatusText moves the result back onto the UI thread and undoes the
 * running state. Nearly every handler catches all exceptions and writes an error line followed by
 * a debug line with the relevant field values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoStandByUi
{
    public partial class MainForm3 : Form
    {
        /// <summary>
        /// Runs on each key press in addressBox. It first applies its own Space editing, then
        /// recomputes layoutChanged. It then checks the host, and then checks hourText as a number
        /// below 65536. HandleCommand is called only when both checks pass; otherwise a tooltip is
        /// shown and submission is disabled.
        /// </summary>
        private void OnHostKeyDown(object sender, KeyEventArgs e)
        {
            // text and position are declared outside the try so the catch block can log them;
            // position stays 0 if the failure happens before the caret branch runs.
            string text = Localization.StringTable.EmptyText();
            int position = 0;
            try
            {
                // On Space the handler edits the text itself: both branches remove the single
                // character just before the caret.
                if (e.KeyCode == Keys.Space)
                {
                    // Caret at the end of the text: drop the last character and put the caret back
                    // at the end, e.g. "abc" with caret 3 becomes "ab" with caret 2.
                    if (addressBox.SelectionStart == addressBox.Text.Length)
                    {
                        // With an empty box SelectionStart is 0, so the length argument is -1 and
                        // Substring throws; the catch block below logs that case.
                        addressBox.Text = addressBox.Text.Substring(0, addressBox.SelectionStart - 1);
                        addressBox.SelectionStart = addressBox.Text.Length;
                    }
                    else
                    {
                        // Caret inside the text: keep everything before the caret except its last
                        // character, then append everything from the caret on. For example, "abcd"
                        // with caret 2 gives "a" + "cd" = "acd" with caret 1. Assigning Text moves
                        // the caret, so it is restored explicitly afterwards.
                        text = addressBox.Text.ToString();
                        position = addressBox.SelectionStart;
                        addressBox.Text = addressBox.Text.Substring(0, position - 1);
                        addressBox.Text += text.Substring(position, text.Length - position);
                        addressBox.SelectionStart = position - 1;
                    }
                }
                // Re-read the box because the Space branch may have changed it.
                text = addressBox.Text.ToString();
                // && binds tighter than ||, so layoutChanged becomes false in two cases: when the
                // CheckHostName result, compared by its enum name, equals LoadString1895, or when
                // both the text and the hourCombo comparisons hold.
                if (System.Uri.CheckHostName(text).ToString() == Localization.StringTable.LoadString1895() || text == Localization.StringTable.ResolveString1602() && hourCombo.Text == Localization.StringTable.ResolveString1603())
                {
                    layoutChanged = false;
                }
                else
                {
                    layoutChanged = true;
                }
                // hostValid carries the host result down to the port branch, so HandleCommand runs
                // only when both fields pass.
                bool hostValid = false;
                string host = addressBox.Text;
                // An empty string short-circuits here and never reaches IsValidHost.
                if (host != Localization.StringTable.EmptyText() && IsValidHost(host))
                {
                    addressToolTip.Hide(this);
                    hostValid = true;
                }
                else
                {
                    // balloonEnabled decides between balloon and rectangular style for each
                    // tooltip in this file; it is set before Show so the popup uses it.
                    if (balloonEnabled == true)
                    {
                        addressToolTip.IsBalloon = true;
                    }
                    else
                    {
                        addressToolTip.IsBalloon = false;
                    }
                    // SetToolTip registers the hover text. Show pops a message up at once, placed
                    // at half the box width and at its bottom edge relative to the control, for
                    // 5000 ms.
                    addressToolTip.SetToolTip(addressBox, Localization.StringTable.LoadString1890());
                    addressToolTip.Show(Localization.StringTable.LoadString1891(), addressBox, addressBox.Width / 2, addressBox.Height, 5000);
                    // On failure canSubmit is cleared and runButton disabled; no handler in this
                    // file sets canSubmit back to true.
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                string portText = hourText.Text;
                // An empty port is skipped here and is caught by the final gate further down.
                if (hourText.Text != Localization.StringTable.EmptyText() && IsNumeric(portText))
                {
                    // The port is only evaluated once addressBox has text, so HandleCommand cannot
                    // run while the host is empty.
                    if (addressBox.Text != Localization.StringTable.EmptyText())
                    {
                        errorToolTip.Hide(this);
                        // Convert.ToInt32 throws OverflowException for digit strings beyond the
                        // int range, which lands in the catch block. "8080" passes the range check
                        // below, while "70000" parses but fails it and shows the error tooltip.
                        portNumber = System.Convert.ToInt32(portText);
                        // Only the upper bound is tested here.
                        if (portNumber < 65536)
                        {
                            errorToolTip.Hide(this);
                            if (hostValid == true)
                            {
                                // Reached only when the port is below 65536 and the host check
                                // above succeeded.
                                HandleCommand(Localization.StringTable.ResolveString1642());
                            }
                        }
                        else
                        {
                            if (balloonEnabled == true)
                            {
                                errorToolTip.IsBalloon = true;
                            }
                            else
                            {
                                errorToolTip.IsBalloon = false;
                            }
                            // The same localized message is used for both the hover text and the
                            // immediate popup.
                            errorToolTip.SetToolTip(hourText, Localization.StringTable.LoadString1892());
                            errorToolTip.Show(Localization.StringTable.LoadString1892(), hourText, hourText.Width / 2, hourText.Height, 5000);
                            canSubmit = false;
                            runButton.Enabled = false;
                        }
                    }
                }
                // Final gate: if either box is empty, submission is disabled whatever the branches
                // above did. HandleCommand cannot have run in that case, because both branches
                // require non-empty text.
                if (hourText.Text == Localization.StringTable.EmptyText() || addressBox.Text == Localization.StringTable.EmptyText())
                {
                    canSubmit = false;
                    runButton.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                // The error line is followed by a debug line holding every value the handler read
                // or changed, including the caret position.
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1896() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1897() + balloonEnabled + Localization.StringTable.Separator() + hourText.Text + Localization.StringTable.Separator() + addressBox.Text + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + runButton.Enabled + Localization.StringTable.Separator() + e.KeyCode + Localization.StringTable.Separator() + text + Localization.StringTable.Separator() + position);
            }
        }
        /// <summary>
        /// Quieter counterpart of the key handler for hourText. It applies the same non-empty,
        /// numeric and below-65536 checks, plus a non-empty host, but shows no tooltip and disables
        /// nothing; it only calls HandleCommand when the checks pass.
        /// </summary>
        private void OnPortTextChanged(object sender, EventArgs e)
        {
            try
            {
                string text = hourText.Text;
                if (hourText.Text != Localization.StringTable.EmptyText() && IsNumeric(text))
                {
                    if (addressBox.Text != Localization.StringTable.EmptyText())
                    {
                        // An out-of-range integer string throws OverflowException here and is only
                        // logged.
                        portNumber = System.Convert.ToInt32(text);
                        if (portNumber < 65536)
                        {
                            HandleCommand(Localization.StringTable.ResolveString1642());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1898() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1899() + hourText.Text + Localization.StringTable.Separator() + addressBox.Text);
            }
        }
        /// <summary>
        /// For the two prevent-sleep actions the disableCheck box is forced off; for other actions
        /// it is left as the user set it.
        /// </summary>
        private void UncheckPreventSleepBox()
        {
            if (actionId == AutoStandByPro.Action.PreventDisplaySleep || actionId == AutoStandByPro.Action.PreventSleepHibernation)
            {
                disableCheck.Checked = false;
            }
        }

        /// <summary>
        /// Tells the rule whether it is one of the two prevent actions, using the same action test
        /// as UncheckPreventSleepBox.
        /// </summary>
        private void SyncPreventTypeFlag()
        {
            if (actionId == AutoStandByPro.Action.PreventDisplaySleep || actionId == AutoStandByPro.Action.PreventSleepHibernation)
            {
                rule.SetAsPrevenintgType(true);
            }
            else
            {
                rule.SetAsPrevenintgType(false);
            }
        }

        /// <summary>
        /// Validates preconditions, builds the rule from the form controls, saves it through the
        /// controller and closes the form. Any exception is logged and shown in a message box, and
        /// the form stays open.
        /// </summary>
        private void SaveRuleAndClose()
        {
            try
            {
                // Mouse and keyboard triggers need MainForm.IsRunning; otherwise an information
                // box is shown and the method returns before any state is touched.
                if (selectedIndex == AutoStandByPro.Trigger.MouseMovement || selectedIndex == AutoStandByPro.Trigger.KeyboardPressed)
                {
                    if (!MainForm.IsRunning)
                    {
                        MessageBox.Show(Localization.StringTable.LoadString1900(), Localization.StringTable.LoadString1901(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return;
                    }
                }
                // The HTTP GET, HTTP POST and power-request triggers have the same precondition,
                // with a different message.
                if (selectedIndex == AutoStandByPro.Trigger.HttpGet || selectedIndex == AutoStandByPro.Trigger.HttpPost || selectedIndex == AutoStandByPro.Trigger.PowerRequests)
                {
                    if (!MainForm.IsRunning)
                    {
                        MessageBox.Show(Localization.StringTable.LoadString1902(), Localization.StringTable.LoadString1901(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return;
                    }
                }
                // canSubmit is the gate kept up to date by the validation handlers.
                if (canSubmit)
                {
                    // Both branches run the same steps. They differ only in their log messages and
                    // in the SaveRule overload used: this branch passes the rule object, the other
                    // does not.
                    if (requireConfirm)
                    {
                        controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1903() + rule?.ToString() + Localization.StringTable.Ellipsis());
                        // The hostCombo selection decides the boolean passed to SetRule. A null
                        // SelectedItem throws here and is handled by the catch block.
                        if (hostCombo.SelectedItem.ToString() == Localization.StringTable.GetString1076())
                        {
                            rule.SetRule(selectedIndex, actionId, commandText, lastTitle, commandPathInput.Text, pathText.Text, fileText.Text, true, appSettings);
                        }
                        else
                        {
                            rule.SetRule(selectedIndex, actionId, commandText, lastTitle, commandPathInput.Text, pathText.Text, fileText.Text, false, appSettings);
                        }
                        // Each false flag overwrites the corresponding rule text with
                        // LoadString1904, replacing what the checkbox toggles stored. For example,
                        // an action text equal to ActionText3 gives {false, true}, so only
                        // forcedRuleText is overwritten.
                        bool[] catcher = ResolveHostFlags(actionCombo.Text.ToString());
                        if (catcher[0] == false)
                        {
                            forcedRuleText = Localization.StringTable.LoadString1904();
                        }
                        if (catcher[1] == false)
                        {
                            confirmRuleText = Localization.StringTable.LoadString1904();
                        }
                        // This must run before SetStatus reads disableCheck.Checked, so the
                        // prevent actions always save with that box off.
                        UncheckPreventSleepBox();
                        SyncPreventTypeFlag();
                        // The text of modeSelectCombo decides the last SetStatus argument.
                        if (modeSelectCombo.Text == Localization.StringTable.LoadString1905())
                        {
                            rule.SetStatus(forcedRuleText, confirmRuleText, activeRuleText, enableCheck.Checked, disableCheck.Checked, true);
                        }
                        else
                        {
                            rule.SetStatus(forcedRuleText, confirmRuleText, activeRuleText, enableCheck.Checked, disableCheck.Checked, false);
                        }
                        // For date triggers priorityText is parsed with Convert.ToInt32. Text that
                        // is not a number throws FormatException, the catch block reports it, and
                        // Close is never reached.
                        if (rule.GetTriggerID() == AutoStandByPro.Trigger.ByDate)
                        {
                            rule.trg.SetUserDateSelection(startDatePicker.Value, endDatePicker.Value, System.DateTime.Now, System.Convert.ToInt32(priorityText.Text), priorityCombo.SelectedIndex);
                        }
                        // This overload receives the built rule object as well as the individual
                        // fields.
                        controller.SaveRule(lastTitle, commandText, forcedRuleText, confirmRuleText, activeRuleText, selectedIndex, actionId, rule, fileText.Text);
                        controller.MainWindow.Logger.Write(LogLevel.Info, rule?.ToString() + Localization.StringTable.LoadString1906());
                    }
                    else
                    {
                        // Same sequence as the confirmed branch above; keep the two branches in
                        // step when changing either.
                        controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1907() + rule?.ToString() + Localization.StringTable.Ellipsis());
                        if (hostCombo.SelectedItem.ToString() == Localization.StringTable.GetString1076())
                        {
                            rule.SetRule(selectedIndex, actionId, commandText, lastTitle, commandPathInput.Text, pathText.Text, fileText.Text, true, appSettings);
                        }
                        else
                        {
                            rule.SetRule(selectedIndex, actionId, commandText, lastTitle, commandPathInput.Text, pathText.Text, fileText.Text, false, appSettings);
                        }
                        bool[] catcher = ResolveHostFlags(actionCombo.Text.ToString());
                        if (catcher[0] == false)
                        {
                            forcedRuleText = Localization.StringTable.LoadString1904();
                        }
                        if (catcher[1] == false)
                        {
                            confirmRuleText = Localization.StringTable.LoadString1904();
                        }
                        UncheckPreventSleepBox();
                        SyncPreventTypeFlag();
                        if (modeSelectCombo.Text == Localization.StringTable.LoadString1905())
                        {
                            rule.SetStatus(forcedRuleText, confirmRuleText, activeRuleText, enableCheck.Checked, disableCheck.Checked, true);
                        }
                        else
                        {
                            rule.SetStatus(forcedRuleText, confirmRuleText, activeRuleText, enableCheck.Checked, disableCheck.Checked, false);
                        }
                        if (rule.GetTriggerID() == AutoStandByPro.Trigger.ByDate)
                        {
                            rule.trg.SetUserDateSelection(startDatePicker.Value, endDatePicker.Value, System.DateTime.Now, System.Convert.ToInt32(priorityText.Text), priorityCombo.SelectedIndex);
                        }
                        // This overload is called without the rule object.
                        controller.SaveRule(lastTitle, commandText, forcedRuleText, confirmRuleText, activeRuleText, selectedIndex, actionId, fileText.Text);
                        controller.MainWindow.Logger.Write(LogLevel.Info, rule?.ToString() + Localization.StringTable.LoadString1908());
                    }
                    // After either save path, the Sleep action shows the Modern Standby notice, at
                    // most once per settings store.
                    if (actionId == AutoStandByPro.Action.Sleep)
                    {
                        ShowModernStandbyNotice();
                    }
                    // askOnClose is cleared before Close, so it already reads false while the
                    // close that Close starts is processed.
                    askOnClose = false;
                    this.Close();
                }
                else
                {
                    // Submission blocked: the message is logged and shown as an error box, and the
                    // form stays open.
                    controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1909());
                    MessageBox.Show(Localization.StringTable.LoadString1909(), Localization.StringTable.LoadString1910(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The verbose debug line is written on both the saved and the blocked paths.
                if (controller.MainWindow.VerboseLogging == true)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1911() + askOnClose + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + requireConfirm);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1912() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1911() + askOnClose + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + requireConfirm);
                // Unlike most handlers here, a failure is also shown to the user, with the
                // exception message.
                MessageBox.Show(Localization.StringTable.LoadString1912() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.LoadString1910(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows an information box about Modern Standby only when PowerManager2 reports it and the
        /// settings flag has not been set yet.
        /// </summary>
        private void ShowModernStandbyNotice()
        {
            try
            {
                if (!PowerManager2.IsModernStandby || appSettings.ModernStandbyNoticeShown)
                {
                    return;
                }

                // The flag is set and persisted before the box appears, so the notice is not shown
                // again. If Save throws, the box is skipped and the flag stays true in memory.
                appSettings.ModernStandbyNoticeShown = true;
                appSettings.Save();

                MessageBox.Show(
                    Localization.StringTable.LoadString1913(),
                    Localization.StringTable.LoadString1914(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1915() + ex.Message + Localization.StringTable.MessageSuffix());
            }
        }

        /// <summary>
        /// Maps an action text to two flags, used by SaveRuleAndClose as [0] for forcedRuleText and
        /// [1] for confirmRuleText; both start false, and unknown text leaves them false. The
        /// switch on Length is only a prefilter: each case number must equal the length of the
        /// string it compares with, or that comparison can never succeed.
        /// </summary>
        public bool[] ResolveHostFlags(string value)
        {
            bool[] flags = new bool[2];
            flags[0] = false;
            flags[1] = false;
            if (value != null)
            {
                // ActionText1, ActionText2, ActionText4, ActionText5, ResolveString1652 and
                // ResolveString1653 set both flags. ActionText3 and ResolveString1654 set only
                // [1]. ResolveString1634 and ResolveString1635 leave both false, the same as no
                // match.
                switch (value.Length)
                {
                    case 5:
                        if (value == Localization.StringTable.ActionText1()) { flags[0] = true; flags[1] = true; }
                        break;
                    case 9:
                        if (value == Localization.StringTable.ActionText2()) { flags[0] = true; flags[1] = true; }
                        break;
                    case 19:
                        if (value == Localization.StringTable.ResolveString1652()) { flags[0] = true; flags[1] = true; }
                        break;
                    case 13:
                        if (value == Localization.StringTable.ActionText3()) { flags[0] = false; flags[1] = true; }
                        break;
                    case 7:
                        if (value == Localization.StringTable.ActionText4()) { flags[0] = true; flags[1] = true; }
                        break;
                    case 8:
                        if (value == Localization.StringTable.ActionText5()) { flags[0] = true; flags[1] = true; }
                        break;
                    case 34:
                        if (value == Localization.StringTable.ResolveString1653()) { flags[0] = true; flags[1] = true; }
                        break;
                    case 21:
                        if (value == Localization.StringTable.ResolveString1634()) { flags[0] = false; flags[1] = false; }
                        break;
                    case 25:
                        if (value == Localization.StringTable.ResolveString1635()) { flags[0] = false; flags[1] = false; }
                        break;
                    case 14:
                        if (value == Localization.StringTable.ResolveString1654()) { flags[0] = false; flags[1] = true; }
                        break;
                    default:
                        break;
                }
            }
            // Applied after the switch: a value equal to actionParameter always yields {true,
            // true}, and this includes a null value when actionParameter is also null.
            if (actionParameter == value) { flags[0] = true; flags[1] = true; }
            return flags;
        }

        /// <summary>
        /// Save button: all work, including closing the form, happens in SaveRuleAndClose.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            SaveRuleAndClose();
        }

        /// <summary>
        /// On entry to param1Box, clears the placeholder text. It then right-aligns the box and
        /// switches to a plain 8-point font in the family from GetString1226. A box holding real
        /// text is left untouched.
        /// </summary>
        private void ClearPathPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (param1Box.Text == Localization.StringTable.LoadString1764())
                {
                    param1Box.Text = Localization.StringTable.EmptyText();
                    param1Box.TextAlign = HorizontalAlignment.Right;
                    param1Box.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1916() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1917() + param1Box.Text);
            }
        }
        /// <summary>
        /// Checks param1Box on each key press. Non-empty text that is not numeric shows the error
        /// tooltip and disables submission. Empty text and numeric text both take the else branch,
        /// which hides the tip and calls HandleCommand.
        /// </summary>
        private void OnAddressKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled == true)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = param1Box.Text;
                if (param1Box.Text != Localization.StringTable.EmptyText() && IsNumeric(text) == false)
                {
                    errorToolTip.SetToolTip(param1Box, Localization.StringTable.LoadString1841());
                    errorToolTip.Show(Localization.StringTable.LoadString1841(), param1Box, param1Box.Width / 2, param1Box.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(Localization.StringTable.ResolveString1644());
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1918() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1919() + param1Box.Text + Localization.StringTable.Separator() + balloonEnabled + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + runButton.Enabled);
            }
        }
        /// <summary>
        /// On validation, calls HandleCommand for numeric text. For the two prevent actions it
        /// calls HandleCommand whatever param1Box contains, even when it is empty.
        /// </summary>
        private void OnAddressValidated(object sender, EventArgs e)
        {
            try
            {
                string text = param1Box.Text;
                if ((param1Box.Text != Localization.StringTable.EmptyText() && IsNumeric(text) == true) || (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep))
                {
                    HandleCommand(Localization.StringTable.ResolveString1644());
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1920() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1921() + param1Box.Text);
            }
        }
        /// <summary>
        /// On text change, calls HandleCommand only for non-empty numeric text, with no tooltip and
        /// nothing disabled.
        /// </summary>
        private void OnAddressChanged(object sender, EventArgs e)
        {
            try
            {
                string text = param1Box.Text;
                if (param1Box.Text != Localization.StringTable.EmptyText() && IsNumeric(text) == true)
                {
                    HandleCommand(Localization.StringTable.ResolveString1644());
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1922() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1923() + param1Box.Text);
            }
        }
        /// <summary>
        /// Hides the host tooltip that OnHostKeyDown shows.
        /// </summary>
        private void HideHostBalloon(object sender, EventArgs e)
        {
            addressToolTip.Hide(this);
        }
        /// <summary>
        /// Hides portToolTip; the port errors in OnHostKeyDown use errorToolTip, which this handler
        /// does not hide.
        /// </summary>
        private void HidePortBalloon(object sender, EventArgs e)
        {
            portToolTip.Hide(this);
        }
        /// <summary>
        /// Stores EnabledText or DisabledText in forcedRuleText according to autoStartCheck;
        /// SaveRuleAndClose may later overwrite it through ResolveHostFlags. It then re-runs
        /// HandleCommand with the selected tree node's Name, and does nothing further when no node
        /// is selected.
        /// </summary>
        private void OnPrimaryToggled(object sender, EventArgs e)
        {
            try
            {
                if (autoStartCheck.Checked == true)
                {
                    forcedRuleText = Localization.StringTable.EnabledText();
                    controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1924());
                }
                else
                {
                    forcedRuleText = Localization.StringTable.DisabledText();
                    controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1925());
                }
                if (ruleTree.SelectedNode != null)
                {
                    HandleCommand(ruleTree.SelectedNode.Name);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1926() + ex.Message + Localization.StringTable.MessageSuffix());
                if (ruleTree.SelectedNode != null)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1927() + ruleTree.SelectedNode.Name);
                }
            }
        }
        /// <summary>
        /// Same pattern as OnPrimaryToggled, driving confirmRuleText from trayCheck.
        /// </summary>
        private void OnSecondaryToggled(object sender, EventArgs e)
        {
            try
            {
                if (trayCheck.Checked == true)
                {
                    confirmRuleText = Localization.StringTable.EnabledText();
                    controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1928());
                }
                else
                {
                    confirmRuleText = Localization.StringTable.DisabledText();
                    controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1929());
                }
                if (ruleTree.SelectedNode != null)
                {
                    HandleCommand(ruleTree.SelectedNode.Name);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1930() + ex.Message + Localization.StringTable.MessageSuffix());
                if (ruleTree.SelectedNode != null)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1931() + ruleTree.SelectedNode.Name);
                }
            }
        }
        /// <summary>
        /// Clears the commandPathInput placeholder and resets its font. Unlike
        /// ClearPathPlaceholder, the alignment is left unchanged.
        /// </summary>
        private void ClearHostPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (commandPathInput.Text == Localization.StringTable.ResolveString1690())
                {
                    commandPathInput.Text = Localization.StringTable.EmptyText();
                    commandPathInput.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1932() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1933() + commandPathInput.Text);
            }
        }
        /// <summary>
        /// subtitleText and titleText share the placeholder LoadString1820; logBox and notesBox
        /// share LoadString1821.
        /// </summary>
        private void ClearPortPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (subtitleText.Text == Localization.StringTable.LoadString1820())
                {
                    subtitleText.Text = Localization.StringTable.EmptyText();
                    subtitleText.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1934() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1935() + subtitleText.Text);
            }
        }
        private void ClearNamePlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (logBox.Text == Localization.StringTable.LoadString1821())
                {
                    logBox.Text = Localization.StringTable.EmptyText();
                    logBox.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1936() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1937() + logBox.Text);
            }
        }
        /// <summary>
        /// subtitleText must parse as an absolute URI whose scheme matches IsHttpUrl or
        /// IsSecureUrl. On success the tip is hidden, clearButton enabled, the text copied into
        /// Caption and HandleCommand called with ResolveString1542. On failure run and clear are
        /// disabled.
        /// </summary>
        private void ValidateLabelAndShowTip()
        {
            try
            {
                if (balloonEnabled == true)
                {
                    tipRepeat.IsBalloon = true;
                }
                else
                {
                    tipRepeat.IsBalloon = false;
                }
                if (IsHttpUrl(subtitleText.Text) == false && IsSecureUrl(subtitleText.Text) == false)
                {
                    tipRepeat.SetToolTip(subtitleText, Localization.StringTable.LoadString1938());
                    tipRepeat.Show(Localization.StringTable.LoadString1938(), subtitleText, subtitleText.Width / 2, subtitleText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                    clearButton.Enabled = false;
                }
                else
                {
                    tipRepeat.Hide(this);
                    clearButton.Enabled = true;
                    Caption = subtitleText.Text;
                    HandleCommand(Localization.StringTable.ResolveString1542());
                }
                // Empty text fails the URI test, so the tip is shown and then hidden at once here,
                // while the buttons stay disabled.
                if (subtitleText.Text == Localization.StringTable.EmptyText())
                {
                    tipRepeat.Hide(this);
                }
                if (controller.MainWindow.VerboseLogging)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1939() + balloonEnabled + Localization.StringTable.Separator() + titleText.Text + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + runButton.Enabled);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1940() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1941() + balloonEnabled + Localization.StringTable.Separator() + subtitleText.Text + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + runButton.Enabled);
            }
        }

        /// <summary>
        /// Key presses in subtitleText re-run the full URL validation.
        /// </summary>
        private void OnLabelKeyDown(object sender, KeyEventArgs e)
        {
            ValidateLabelAndShowTip();
        }

        /// <summary>
        /// For a valid URL the full address is shown as both hover text and a 5-second popup;
        /// invalid text shows nothing here.
        /// </summary>
        private void ShowLabelTip(object sender, EventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    tipFolder.IsBalloon = true;
                }
                else
                {
                    tipFolder.IsBalloon = false;
                }
                if (IsHttpUrl(subtitleText.Text) || IsSecureUrl(subtitleText.Text))
                {
                    tipFolder.SetToolTip(subtitleText, subtitleText.Text);
                    tipFolder.Show(subtitleText.Text, subtitleText, subtitleText.Width / 2, subtitleText.Height, 5000);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1942() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1943() + subtitleText.Text);
            }
        }
        /// <summary>
        /// Hides the tooltip shown by ShowLabelTip.
        /// </summary>
        private void HideLabelTip(object sender, EventArgs e)
        {
            tipFolder.Hide(this);
        }
        /// <summary>
        /// Clears logBox when Tab is pressed over the placeholder, or whenever its font is italic.
        /// The plain font set here stops the italic test from clearing it again on the next key.
        /// HandleCommand runs on every key press either way.
        /// </summary>
        private void OnDescriptionKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyCode == Keys.Tab && logBox.Text == Localization.StringTable.LoadString1821()) || logBox.Font.Italic == true)
                {
                    logBox.Text = Localization.StringTable.EmptyText();
                    logBox.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
                HandleCommand(Localization.StringTable.ResolveString1542());
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1944() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1945() + logBox.Text + Localization.StringTable.Separator() + e.KeyCode);
            }
        }
        /// <summary>
        /// Uri.TryCreate with UriKind.Absolute returns false for null and for relative text such as
        /// "/path", so the scheme is only read from a parsed URI; Uri.Scheme is lowercase.
        /// </summary>
        public static bool IsHttpUrl(string value)
        {
            Uri uri = null;
            return Uri.TryCreate(value, UriKind.Absolute, out uri) && uri.Scheme == Localization.StringTable.LoadString1946();
        }

        /// <summary>
        /// Same test as IsHttpUrl with the LoadString1947 scheme; the two methods are combined with
        /// || by the URL validators.
        /// </summary>
        public static bool IsSecureUrl(string value)
        {
            Uri uri = null;
            return Uri.TryCreate(value, UriKind.Absolute, out uri) && uri.Scheme == Localization.StringTable.LoadString1947();
        }

        /// <summary>
        /// Refreshes through the same ResolveString1542 command used after subtitleText validation.
        /// </summary>
        private void ResetStatusText(object sender, EventArgs e)
        {
            HandleCommand(Localization.StringTable.ResolveString1542());
        }
        /// <summary>
        /// Shows logBox content as a tooltip, skipping empty text and the placeholder.
        /// </summary>
        private void ShowDescriptionTip(object sender, EventArgs e)
        {
            try
            {
                if (balloonEnabled == true)
                {
                    tipStatus.IsBalloon = true;
                }
                else
                {
                    tipStatus.IsBalloon = false;
                }
                if (logBox.Text != Localization.StringTable.EmptyText() && logBox.Text != Localization.StringTable.LoadString1821())
                {
                    // Text over 250 characters only gets truncated hover text and no immediate
                    // popup: 300 characters become the first 250 plus the ellipsis.
                    if (logBox.Text.Length > 250)
                    {
                        tipStatus.SetToolTip(logBox, logBox.Text.Substring(0, 250) + Localization.StringTable.Ellipsis());
                    }
                    else
                    {
                        tipStatus.SetToolTip(logBox, logBox.Text);
                        tipStatus.Show(logBox.Text, logBox, logBox.Width / 2, logBox.Height, 5000);
                    }
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1948() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1949() + logBox.Text + Localization.StringTable.Separator() + balloonEnabled);
            }
        }
        private void HideDescriptionTip(object sender, EventArgs e)
        {
            tipStatus.Hide(this);
        }
        /// <summary>
        /// Puts the form into its running state: it sets Tag, disables clearButton, empties logBox,
        /// sets isRunning, writes the status text and starts titleTimer. It then starts a new
        /// Worker on a new thread with this form as the argument. UpdateStatusText reverses these
        /// steps.
        /// </summary>
        private void OnStartClick(object sender, EventArgs e)
        {
            try
            {
                Tag = Localization.StringTable.LoadString1950();
                clearButton.Enabled = false;
                logBox.Text = Localization.StringTable.EmptyText();
                isRunning = true;
                string text = subtitleText.Text;
                // Only the status text is shortened, e.g. a 40-character URL shows its first 28
                // characters plus the ellipsis; the log line uses Caption in full.
                if (subtitleText.Text.Length > 28)
                {
                    text = subtitleText.Text.Substring(0, 28) + Localization.StringTable.Ellipsis();
                }
                controller.MainWindow.Logger.Write(LogLevel.Info, Localization.StringTable.LoadString1951() + Caption + Localization.StringTable.LogSuffix());
                SetStatusText(Localization.StringTable.ResolveString1551() + text + Localization.StringTable.ResolveString1552());
                titleTimer.Start();
                // Each click creates its own Worker and thread.
                scheduler = new Worker();
                workerThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(scheduler.Run));
                // A background thread does not keep the process alive once the foreground threads
                // end.
                workerThread.IsBackground = true;
                workerThread.Start(this);
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1952() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1953() + subtitleText.Text);
            }
        }
        /// <summary>
        /// Ends a run and can be called from any thread.
        /// </summary>
        public void UpdateStatusText(string text)
        {
            try
            {
                // When both controls need marshalling, the call re-posts itself to the UI thread
                // with BeginInvoke, which does not wait for it to finish.
                if (logBox.InvokeRequired == true && clearButton.InvokeRequired == true)
                {
                    UpdateTextDelegate callback = new UpdateTextDelegate(UpdateStatusText);
                    BeginInvoke(callback, new object[] { text });
                }
                else
                {
                    // Empty text leaves logBox as it is, emptied by OnStartClick, but the button,
                    // the timer, isRunning and the refresh are still reset.
                    if (text != Localization.StringTable.EmptyText())
                    {
                        logBox.Text = text;
                        logBox.Font = new Font(Localization.StringTable.GetString1226(), 8);
                    }
                    clearButton.Enabled = true;
                    titleTimer.Stop();
                    isRunning = false;
                    HandleCommand(Localization.StringTable.ResolveString1542());
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1954() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1955() + text + Localization.StringTable.Separator() + logBox.Text + Localization.StringTable.Separator() + isRunning);
            }
        }
        /// <summary>
        /// Another refresh through the ResolveString1542 command.
        /// </summary>
        private void RefreshStatus(object sender, EventArgs e)
        {
            HandleCommand(Localization.StringTable.ResolveString1542());
        }
        /// <summary>
        /// Clears logBox only while it shows its placeholder; same steps as ClearNamePlaceholder.
        /// </summary>
        private void ClearDescriptionPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (logBox.Text == Localization.StringTable.LoadString1821())
                {
                    logBox.Text = Localization.StringTable.EmptyText();
                    logBox.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1956() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1957() + logBox.Text);
            }
        }
        /// <summary>
        /// Same steps as ClearPortPlaceholder for subtitleText.
        /// </summary>
        private void ClearLabelPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (subtitleText.Text == Localization.StringTable.LoadString1820())
                {
                    subtitleText.Text = Localization.StringTable.EmptyText();
                    subtitleText.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1958() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1959() + subtitleText.Text);
            }
        }
        /// <summary>
        /// Validation of subtitleText runs the same checks as its key handler.
        /// </summary>
        private void OnLabelValidated(object sender, EventArgs e)
        {
            ValidateLabelAndShowTip();
        }
        /// <summary>
        /// titleText uses the same placeholder as subtitleText.
        /// </summary>
        private void ClearSecondaryLabelPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (titleText.Text == Localization.StringTable.LoadString1820())
                {
                    titleText.Text = Localization.StringTable.EmptyText();
                    titleText.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1960() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1961() + titleText.Text);
            }
        }
        /// <summary>
        /// notesBox uses the same placeholder as logBox.
        /// </summary>
        private void ClearNotePlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (notesBox.Text == Localization.StringTable.LoadString1821())
                {
                    notesBox.Text = Localization.StringTable.EmptyText();
                    notesBox.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1962() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1963() + notesBox.Text);
            }
        }

        /// <summary>
        /// Same check as ValidateLabelAndShowTip, applied to titleText. A failure also disables
        /// saveButton and testButton. Success enables both, copies the text into Description and
        /// calls HandleCommand with ResolveString1543.
        /// </summary>
        private void ValidateSecondaryLabel()
        {
            try
            {
                if (balloonEnabled == true)
                {
                    tipStart.IsBalloon = true;
                }
                else
                {
                    tipStart.IsBalloon = false;
                }
                if (IsHttpUrl(titleText.Text) == false && IsSecureUrl(titleText.Text) == false)
                {
                    tipStart.SetToolTip(titleText, Localization.StringTable.LoadString1938());
                    tipStart.Show(Localization.StringTable.LoadString1938(), titleText, titleText.Width / 2, titleText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                    saveButton.Enabled = false;
                    testButton.Enabled = false;
                }
                else
                {
                    tipStart.Hide(this);
                    saveButton.Enabled = true;
                    testButton.Enabled = true;
                    Description = titleText.Text;
                    HandleCommand(Localization.StringTable.ResolveString1543());
                }
                // As with subtitleText, empty text shows the tip and then hides it, and the
                // buttons stay disabled.
                if (titleText.Text == Localization.StringTable.EmptyText())
                {
                    tipStart.Hide(this);
                }
                if (controller.MainWindow.VerboseLogging)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1939() + balloonEnabled + Localization.StringTable.Separator() + titleText.Text + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + runButton.Enabled);
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1964() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1939() + balloonEnabled + Localization.StringTable.Separator() + titleText.Text + Localization.StringTable.Separator() + canSubmit + Localization.StringTable.Separator() + runButton.Enabled);
            }
        }

        /// <summary>
        /// Key presses in titleText re-run its URL validation.
        /// </summary>
        private void OnSecondaryKeyDown(object sender, KeyEventArgs e)
        {
            ValidateSecondaryLabel();
        }
        /// <summary>
        /// Same placeholder handling as OnDescriptionKeyDown for notesBox, followed by the
        /// ResolveString1543 refresh.
        /// </summary>
        private void OnNoteKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyCode == Keys.Tab && notesBox.Text == Localization.StringTable.LoadString1821()) || notesBox.Font.Italic == true)
                {
                    notesBox.Text = Localization.StringTable.EmptyText();
                    notesBox.Font = new Font(Localization.StringTable.GetString1226(), 8);
                }
                HandleCommand(Localization.StringTable.ResolveString1543());
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1965() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1966() + notesBox.Text + Localization.StringTable.Separator() + e.KeyCode);
            }
        }
        /// <summary>
        /// Refresh through the ResolveString1543 command used by the titleText and notesBox paths.
        /// </summary>
        private void RefreshSecondaryStatus(object sender, EventArgs e)
        {
            HandleCommand(Localization.StringTable.ResolveString1543());
        }
        /// <summary>
        /// notesBox counterpart of ShowDescriptionTip, with the same 250-character cut-off and
        /// popup rule.
        /// </summary>
        private void ShowNoteTip(object sender, EventArgs e)
        {
            try
            {
                if (balloonEnabled == true)
                {
                    tipStop.IsBalloon = true;
                }
                else
                {
                    tipStop.IsBalloon = false;
                }
                if (notesBox.Text != Localization.StringTable.EmptyText() && notesBox.Text != Localization.StringTable.LoadString1821())
                {
                    if (notesBox.Text.Length > 250)
                    {
                        tipStop.SetToolTip(notesBox, notesBox.Text.Substring(0, 250) + Localization.StringTable.Ellipsis());
                    }
                    else
                    {
                        tipStop.SetToolTip(notesBox, notesBox.Text);
                        tipStop.Show(notesBox.Text, notesBox, notesBox.Width / 2, notesBox.Height, 5000);
                    }
                }
            }
            catch (System.Exception ex)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1967() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1968() + notesBox.Text + Localization.StringTable.Separator() + balloonEnabled);
            }
        }
        /// <summary>
        /// Hides the tooltip shown by ShowNoteTip.
        /// </summary>
        private void HideNoteTip(object sender, EventArgs e)
        {
            tipStop.Hide(this);
        }
    }
}
