/*
 * Fills a rule-editing form from a stored rule, and prepares the form when it loads. OnFormLoad
 * loads the application settings and adds a user-specific entry to actionCombo. It resets the
 * trigger panel and renders two 16x16 check icons. It then either copies an existing rule into the
 * controls through LoadRuleSettings, when requireConfirm is set, or applies defaults for a new
 * date trigger; after that it creates timers and sets readiness flags. LoadRuleSettings reads the
 * rule's name, status strings, trigger ID and action ID. It selects one tree node per trigger ID
 * and maps each stored string onto a combo index by comparing it with localized StringTable
 * values, reusing the pageItems field as a scratch array throughout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Principal;
using System.Management;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm3 : Form
    {
        /// <summary>
        /// Called by OnFormLoad inside its try block, so any exception thrown here, such as an
        /// out-of-range SelectedIndex or a failed cast, is logged there and shown in a message box.
        /// The remaining assignments of this method and of OnFormLoad are then skipped. The order
        /// is fixed: name, then name-or-description choice, then status flags, then trigger
        /// controls, then action.
        /// </summary>
        private void LoadRuleSettings()
        {
            // Set form Name.
            runButton.Text = StringTable.ResolveString1536();

            // A fresh four-slot array is allocated here, but only slot 0 is used before
            // rule.GetStatus replaces the whole array further down.
            pageItems = new string[4];
            // isBusy is raised only around the hostCombo assignment, so whatever reads this flag
            // sees that selection as coming from code rather than from the user.
            isBusy = true;
            pageItems[0] = rule.GetRuleName();
            fileText.Font = new Font(StringTable.GetString1226(), 8, FontStyle.Bold);
            // The rule name appears both in pageItems[0] and in fileText, in an 8-point bold font
            // whose family comes from StringTable.GetString1226.
            fileText.Text = pageItems[0];

            // Set form for name or description of the rule
            bool result = rule.GetNameOrDescription();

            // GetNameOrDescription decides the choice: true selects the first hostCombo entry and
            // false selects the second.
            if (result)
            {
                hostCombo.SelectedIndex = 0;
            }
            else
            {
                hostCombo.SelectedIndex = 1;
            }
            // The flag is cleared before the debug line below, so that line always logs isBusy as
            // False.
            isBusy = false;

            // This debug line, like every debug line in this file, joins its values with
            // StringTable.Separator and is written only when DebugEnabled is true.
            if (controller.Context.DebugEnabled == true)
            {
                controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1573() + pageItems[0] + StringTable.Separator() + fileText.Text + StringTable.Separator() + result.ToString() + StringTable.Separator() + isBusy.ToString());
            }

            // Set form for status
            pageItems = rule.GetStatus();
            // ENABLED
            if (pageItems[0] == StringTable.EnabledValue())
            {
                // The check is set only on an exact, case-sensitive match with
                // StringTable.EnabledValue. Any other value, including null, clears it.
                autoStartCheck.Checked = true;
            }
            else
            {
                autoStartCheck.Checked = false;
            }

            // DISABLED
            if (pageItems[1] == StringTable.EnabledValue())
            {
                // The second status slot uses the same exact comparison with EnabledValue, so
                // GetStatus must return at least two elements.
                trayCheck.Checked = true;
            }
            else
            {
                trayCheck.Checked = false;
            }

            // Set status after execution
            enableCheck.Checked = rule.ResetAfterExecution;
            // Only when reset-after-execution is off does modeSelectCombo get reloaded from the
            // application settings. When it is on, the combo keeps its current selection.
            if (enableCheck.Checked == false) { UpdateDisableOption(); }

            // Set status for execute even in disable sleep / hibernation action
            disableCheck.Checked = rule.ExecuteEvenInPreventSleepHibernation;

            if (controller.Context.DebugEnabled == true)
            {
                controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1574() + pageItems[0] + StringTable.Separator() + pageItems[1]);
            }

            // Set form for trigger selection
            int triggerID = rule.GetTriggerID();
            // triggerDateValues is assigned only in case 0; the other cases never read it.
            DateTime[] triggerDateValues;

            // Each trigger ID selects a tree node by group and child position, for example ID 0
            // selects Nodes[2].Nodes[0] and ID 9 selects Nodes[1].Nodes[4]. An ID outside 0 to 15
            // matches no case, so no node is selected and no trigger control is filled.
            switch (triggerID)
            {
                case 0:
                    ruleTree.SelectedNode = ruleTree.Nodes[2].Nodes[0];

                    // Set values for specified date rule.
                    int[] specifiedDateValues = rule.trg.GetUserDateRepeat();
                    // The first value is shown as text. The second is used directly as the combo
                    // index, so it must lie within priorityCombo's item range or setting
                    // SelectedIndex throws ArgumentOutOfRangeException.
                    priorityText.Text = specifiedDateValues[0].ToString();
                    priorityCombo.SelectedIndex = specifiedDateValues[1];


                    // rowEnabledMap is replaced by the array that rule.trg returns, not merged
                    // with the previous contents.
                    rowEnabledMap = rule.trg.GetUserDateWeekDays();

                    triggerDateValues = rule.trg.GetUserDateSelection();

                    // DateTimePicker.Value throws ArgumentOutOfRangeException for a date outside
                    // the picker's MinDate and MaxDate. Both stored dates must fall within that
                    // range.
                    startDatePicker.Value = triggerDateValues[0];
                    endDatePicker.Value = triggerDateValues[1];

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1575() + triggerDateValues[0].ToString() + StringTable.Separator() + triggerDateValues[1].ToString());
                    }

                    break;
                case 1:
                    // Trigger ID 1 uses the fifth child of the first group.
                    ruleTree.SelectedNode = ruleTree.Nodes[0].Nodes[4];

                    // Set value for specific process running
                    pageItems = rule.trg.GetUserProcess();

                    // DropDown style lets the combo show the stored process name as free text even
                    // when that name is not one of its list items.
                    titleCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    titleCombo.Font = new Font(StringTable.GetString1226(), 8);
                    // titleCombo shows pageItems[0] and intervalCombo is chosen from pageItems[1],
                    // so GetUserProcess must return at least two elements.
                    titleCombo.Text = pageItems[0];

                    // When pageItems[1] matches neither of the two values, intervalCombo keeps
                    // whatever selection it already had.
                    if (pageItems[1] == StringTable.ResolveString1576())
                    {
                        intervalCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1577())
                    {
                        intervalCombo.SelectedIndex = 1;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1578() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }

                    break;
                case 2:
                    ruleTree.SelectedNode = ruleTree.Nodes[0].Nodes[0];

                    // Set value for user input
                    pageItems = rule.trg.GetUserInput();

                    // hoursBox takes the same 8-point font family as the other inputs on the
                    // trigger pages.
                    hoursBox.Font = new Font(StringTable.GetString1226(), 8);

                    hoursBox.Text = pageItems[0];

                    // The four values ResolveString1579, SecondChoice, ThirdChoice and
                    // ResolveString1580 map to indices 0 to 3 here. The same mapping is repeated
                    // for the unit combos of triggers 3, 4, 5, 8, 10, 13, 14 and 15, so each of
                    // those combos must list its entries in that same order.
                    if (pageItems[1] == StringTable.ResolveString1579())
                    {
                        messageCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.SecondChoice())
                    {
                        messageCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[1] == StringTable.ThirdChoice())
                    {
                        messageCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1580())
                    {
                        messageCombo.SelectedIndex = 3;
                    }

                    // An unmatched unit string leaves messageCombo unchanged, and the raw string
                    // is still logged here.
                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1581() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
                case 3:
                    // Trigger ID 3 uses the third child of the first group; the mouse values are
                    // laid out the same way as the user-input values of case 2.
                    ruleTree.SelectedNode = ruleTree.Nodes[0].Nodes[2];

                    // Set value for user input - MOUSE
                    pageItems = rule.trg.GetUserInputMouse();

                    minutesBox.Font = new Font(StringTable.GetString1226(), 8);

                    // minutesBox receives pageItems[0], and soundCombo is chosen below from
                    // pageItems[1] using the shared four-value mapping.
                    minutesBox.Text = pageItems[0];

                    if (pageItems[1] == StringTable.ResolveString1579())
                    {
                        soundCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.SecondChoice())
                    {
                        soundCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[1] == StringTable.ThirdChoice())
                    {
                        soundCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1580())
                    {
                        soundCombo.SelectedIndex = 3;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1582() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
                case 4:
                    // Trigger ID 4 uses the fourth child of the first group.
                    ruleTree.SelectedNode = ruleTree.Nodes[0].Nodes[3];

                    // Set value for user input - KEYBOARD
                    pageItems = rule.trg.GetUserInputKeyboard();

                    durationText.Font = new Font(StringTable.GetString1226(), 8);

                    // durationText receives pageItems[0], and durationCombo is chosen below from
                    // pageItems[1] using the shared four-value mapping.
                    durationText.Text = pageItems[0];

                    if (pageItems[1] == StringTable.ResolveString1579())
                    {
                        durationCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.SecondChoice())
                    {
                        durationCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[1] == StringTable.ThirdChoice())
                    {
                        durationCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1580())
                    {
                        durationCombo.SelectedIndex = 3;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1583() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
                case 5:
                    ruleTree.SelectedNode = ruleTree.Nodes[1].Nodes[0];

                    // Set value for computer activity
                    pageItems = rule.trg.GetComputerActivity();

                    // GetComputerActivity must return at least five elements: amount, unit, the
                    // repeatCombo key, the dayText value and the dayCombo key.
                    dayBox.Font = new Font(StringTable.GetString1226(), 8);

                    // Lock event so the selection changed event does not fire. 
                    isBusy = true;

                    // repeatCombo is set before RefreshTriggerItems runs, and portCombo is set
                    // only afterwards, so the portCombo selection is applied after that refresh.
                    if (pageItems[2] == StringTable.ResolveString1584())
                    {
                        repeatCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1585())
                    {
                        repeatCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1586())
                    {
                        repeatCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1587())
                    {
                        repeatCombo.SelectedIndex = 3;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1588())
                    {
                        repeatCombo.SelectedIndex = 4;
                    }

                    // Set amount without bit/s (bps), without KiB/s (kilobits), without Mb/s (megabits), without % just numbers
                    dayBox.Text = pageItems[0];

                    // This call sits between the repeatCombo and portCombo assignments; moving it
                    // would change which of the two selections it sees.
                    RefreshTriggerItems();
                    // A null unit skips the portCombo selection entirely. An empty unit has length
                    // 0, matches no length case and is skipped as well.
                    if (pageItems[1] != null)
                    {
                        // The unit string is narrowed by length, then by first character, before
                        // the full equality test. A three-character value starting with '(', 'K',
                        // 'M' or 'G' can select index 0, 1, 2 or 3. A five-character value
                        // starting with 'K', 'M' or 'G' can select index 4, 5 or 6.
                        switch (pageItems[1].Length)
                        {
                            // Example: a three-character unit beginning with 'K' is compared only
                            // with ResolveString1590 and, on a match, selects portCombo index 1. A
                            // mismatch leaves portCombo unchanged.
                            case 3:
                                switch (pageItems[1][0])
                                {
                                    case '(':
                                        if (pageItems[1] == StringTable.ResolveString1589())
                                        {
                                            portCombo.SelectedIndex = 0;
                                        }
                                        break;
                                    case 'G':
                                        if (pageItems[1] == StringTable.ResolveString1592())
                                        {
                                            portCombo.SelectedIndex = 3;
                                        }
                                        break;
                                    case 'K':
                                        if (pageItems[1] == StringTable.ResolveString1590())
                                        {
                                            portCombo.SelectedIndex = 1;
                                        }
                                        break;
                                    case 'M':
                                        if (pageItems[1] == StringTable.ResolveString1591())
                                        {
                                            portCombo.SelectedIndex = 2;
                                        }
                                        break;
                                }
                                break;
                            // Five-character units use the same first-character test. Example: a
                            // unit beginning with 'M' that equals ResolveString1594 selects index
                            // 5.
                            case 5:
                                switch (pageItems[1][0])
                                {
                                    case 'G':
                                        if (pageItems[1] == StringTable.ResolveString1595())
                                        {
                                            portCombo.SelectedIndex = 6;
                                        }
                                        break;
                                    case 'K':
                                        if (pageItems[1] == StringTable.ResolveString1593())
                                        {
                                            portCombo.SelectedIndex = 4;
                                        }
                                        break;
                                    case 'M':
                                        if (pageItems[1] == StringTable.ResolveString1594())
                                        {
                                            portCombo.SelectedIndex = 5;
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                    dayText.Font = new Font(StringTable.GetString1226(), 8);
                    // The fourth and fifth elements feed the second amount and unit pair, dayText
                    // and dayCombo, with the shared four-value unit mapping.
                    dayText.Text = pageItems[3];
                    if (pageItems[4] == StringTable.ResolveString1579())
                    {
                        dayCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[4] == StringTable.SecondChoice())
                    {
                        dayCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[4] == StringTable.ThirdChoice())
                    {
                        dayCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[4] == StringTable.ResolveString1580())
                    {
                        dayCombo.SelectedIndex = 3;
                    }

                    // isBusy is released only after every combo in this case has been set, so all
                    // of them happen under the lock.
                    isBusy = false;

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1596() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2] + StringTable.Separator() + pageItems[3]);
                    }
                    break;
                case 6:
                    ruleTree.SelectedNode = ruleTree.Nodes[1].Nodes[2];

                    // Set value for specific system process is running
                    pageItems = rule.trg.GetSystemProcessSelection();

                    // monthCombo uses DropDown style for the same reason as titleCombo in case 1:
                    // the stored name may not be in its list.
                    monthCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    monthCombo.Font = new Font(StringTable.GetString1226(), 8);
                    monthCombo.Text = pageItems[0];

                    if (pageItems[1] == StringTable.ResolveString1576())
                    {
                        weekCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1577())
                    {
                        weekCombo.SelectedIndex = 1;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1597() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
                case 7:
                    ruleTree.SelectedNode = ruleTree.Nodes[1].Nodes[3];

                    // GetWindowsService must return at least two elements: the service name and
                    // the yearCombo key.
                    pageItems = rule.trg.GetWindowsService();

                    serviceCombo.Font = new Font(StringTable.GetString1226(), 8);

                    // The placeholder entry is removed if present. The stored service name is then
                    // inserted at position 0 and selected; this is needed because DropDownList
                    // style accepts only values that exist as items.
                    if (serviceCombo.Items.IndexOf(StringTable.ResolveString1598()) >= 0) { serviceCombo.Items.Remove(StringTable.ResolveString1598()); }
                    serviceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Each call inserts another item at position 0. Loading the same form twice
                    // therefore leaves both inserted names in the list, with the latest one on
                    // top.
                    serviceCombo.Items.Insert(0, pageItems[0]);
                    serviceCombo.SelectedIndex = 0;

                    if (pageItems[1] == StringTable.ResolveString1599())
                    {
                        yearCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1600())
                    {
                        yearCombo.SelectedIndex = 1;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1597() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
                case 8:
                    ruleTree.SelectedNode = ruleTree.Nodes[2].Nodes[1];

                    // Set value for passed time after last input
                    object[] triggerPeriod = rule.trg.GetAfterPeriod();

                    // GetAfterPeriod returns an object array whose first two elements are cast to
                    // string. A non-string element throws InvalidCastException, while a null
                    // element passes through as null.
                    pageItems = new string[2];
                    pageItems[0] = (string)triggerPeriod[0];
                    pageItems[1] = (string)triggerPeriod[1];

                    quarterText.Font = new Font(StringTable.GetString1226(), 8);
                    // quarterText shows the period amount, and halfCombo takes the unit through
                    // the shared four-value mapping.
                    quarterText.Text = pageItems[0];

                    if (pageItems[1] == StringTable.ResolveString1579())
                    {
                        halfCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.SecondChoice())
                    {
                        halfCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[1] == StringTable.ThirdChoice())
                    {
                        halfCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1580())
                    {
                        halfCombo.SelectedIndex = 3;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1601() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
                case 9:
                    ruleTree.SelectedNode = ruleTree.Nodes[1].Nodes[4];

                    // Set value for network
                    pageItems = rule.trg.GetNetworkConnection();

                    // GetNetworkConnection must return at least three elements: address, number
                    // and the hourCombo key.
                    addressBox.Font = new Font(StringTable.GetString1226(), 8);

                    // Translate value, otherwise we get internal "hardcoded string".
                    if (pageItems[0] == StringTable.ResolveString1602())
                    {
                        // currentKey holds the local group name that OnFormLoad obtained from
                        // _GetLocalGroupName before this method runs. Without that earlier call
                        // this text would be null.
                        addressBox.Text = currentKey;
                    }
                    else { addressBox.Text = pageItems[0]; }

                    hourText.Font = new Font(StringTable.GetString1226(), 8);
                    hourText.Text = pageItems[1];
                    // Convert.ToInt32 on the text box content throws FormatException for empty or
                    // non-numeric text and OverflowException for numbers beyond the Int32 range.
                    // For example "8080" stores 8080 in portNumber.
                    portNumber = Convert.ToInt32(hourText.Text);

                    if (pageItems[2] == StringTable.ResolveString1603())
                    {
                        hourCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1604())
                    {
                        hourCombo.SelectedIndex = 1;
                    }
                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1605() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2]);
                    }
                    break;
                case 10:
                    // Trigger ID 10 uses the second child of the second group. Here pageItems[0]
                    // chooses secondCombo and pageItems[1] is the amount.
                    ruleTree.SelectedNode = ruleTree.Nodes[1].Nodes[1];

                    // Set values for computer display / screensaver rule.
                    pageItems = rule.trg.GetComputerDisplay();

                    param1Box.Font = new Font(StringTable.GetString1226(), 8);
                    // The amount comes from pageItems[1], unlike most other cases, where the
                    // amount is slot 0.
                    param1Box.Text = pageItems[1];

                    if (pageItems[0] == StringTable.ResolveString1606())
                    {
                        secondCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[0] == StringTable.ResolveString1607())
                    {
                        secondCombo.SelectedIndex = 1;
                    }

                    // The unit in slot 2 uses the shared four-value mapping for param1Combo.
                    if (pageItems[2] == StringTable.ResolveString1579())
                    {
                        param1Combo.SelectedIndex = 0;
                    }
                    else if (pageItems[2] == StringTable.SecondChoice())
                    {
                        param1Combo.SelectedIndex = 1;
                    }
                    else if (pageItems[2] == StringTable.ThirdChoice())
                    {
                        param1Combo.SelectedIndex = 2;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1580())
                    {
                        param1Combo.SelectedIndex = 3;
                    }
                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1608() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2]);
                    }
                    break;
                case 11:
                    ruleTree.SelectedNode = ruleTree.Nodes[3].Nodes[0];

                    // Set values for HTTP GET request
                    pageItems = rule.trg.GetHttpGet();

                    // GetHttpGet must return at least three elements: the two text values and the
                    // presetCombo key.
                    subtitleText.Font = new Font(StringTable.GetString1226(), 8);
                    logBox.Font = new Font(StringTable.GetString1226(), 8);

                    subtitleText.Text = pageItems[0];
                    logBox.Text = pageItems[1];

                    if (pageItems[2] == StringTable.ResolveString1609())
                    {
                        presetCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1610())
                    {
                        presetCombo.SelectedIndex = 1;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1611() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2]);
                    }
                    break;
                case 12:
                    ruleTree.SelectedNode = ruleTree.Nodes[3].Nodes[1];

                    // Set values for HTTP POST response
                    object[] httpPostTriggerValues = rule.trg.GetHttpPost();

                    // These writes go into the array pageItems already holds, which at this point
                    // is the one returned by rule.GetStatus. That array needs at least three
                    // slots.
                    pageItems[0] = (string)httpPostTriggerValues[0];
                    pageItems[1] = (string)httpPostTriggerValues[1];
                    pageItems[2] = (string)httpPostTriggerValues[2];
                    // The fourth element must be a List<string[]> or the cast throws
                    // InvalidCastException. The list is stored in entries as returned, without
                    // copying.
                    entries = (List<string[]>)httpPostTriggerValues[3];

                    titleText.Font = new Font(StringTable.GetString1226(), 8);
                    notesBox.Font = new Font(StringTable.GetString1226(), 8);

                    titleText.Text = pageItems[0];
                    notesBox.Text = pageItems[1];

                    // profileCombo uses the same two values as presetCombo in case 11, mapping
                    // them to indices 0 and 1.
                    if (pageItems[2] == StringTable.ResolveString1609())
                    {
                        profileCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1610())
                    {
                        profileCombo.SelectedIndex = 1;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1612() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2]);
                    }
                    break;
                case 13:
                    ruleTree.SelectedNode = ruleTree.Nodes[1].Nodes[5];

                    // Set value for reachable network.
                    pageItems = rule.trg.GetReachableNetwork();

                    // hostname
                    passwordText.Font = new Font(StringTable.GetString1226(), 8);
                    // The host name goes to passwordText. authCombo is chosen from pageItems[1],
                    // where the first value to compare comes from GetString1386 rather than from a
                    // ResolveString call.
                    passwordText.Text = pageItems[0];

                    if (pageItems[1] == StringTable.GetString1386())
                    {
                        authCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1613())
                    {
                        authCombo.SelectedIndex = 1;
                    }

                    // timeout
                    param3Box.Font = new Font(StringTable.GetString1226(), 8);
                    // The timeout amount goes to param3Box, and its unit in slot 3 uses the shared
                    // four-value mapping.
                    param3Box.Text = pageItems[2];

                    if (pageItems[3] == StringTable.ResolveString1579())
                    {
                        param3Combo.SelectedIndex = 0;
                    }
                    else if (pageItems[3] == StringTable.SecondChoice())
                    {
                        param3Combo.SelectedIndex = 1;
                    }
                    else if (pageItems[3] == StringTable.ThirdChoice())
                    {
                        param3Combo.SelectedIndex = 2;
                    }
                    else if (pageItems[3] == StringTable.ResolveString1580())
                    {
                        param3Combo.SelectedIndex = 3;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1608() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2]);
                    }
                    break;
                case 14:
                    ruleTree.SelectedNode = ruleTree.Nodes[3].Nodes[2];

                    // Set value for power request
                    pageItems = rule.trg.GetPowerRequest();

                    // The first element selects one of three charsetCombo entries; any other value
                    // leaves charsetCombo unchanged.
                    if (pageItems[0] == StringTable.ResolveString1614())
                    {
                        charsetCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[0] == StringTable.ResolveString1615())
                    {
                        charsetCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[0] == StringTable.ResolveString1616())
                    {
                        charsetCombo.SelectedIndex = 2;
                    }

                    encodingText.Font = new Font(StringTable.GetString1226(), 8);
                    // encodingText receives the amount from slot 1, and encodingCombo takes the
                    // unit from slot 2.
                    encodingText.Text = pageItems[1];

                    if (pageItems[2] == StringTable.ResolveString1579())
                    {
                        encodingCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[2] == StringTable.SecondChoice())
                    {
                        encodingCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[2] == StringTable.ThirdChoice())
                    {
                        encodingCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[2] == StringTable.ResolveString1580())
                    {
                        encodingCombo.SelectedIndex = 3;
                    }
                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1608() + pageItems[0] + StringTable.Separator() + pageItems[1] + StringTable.Separator() + pageItems[2]);
                    }
                    break;
                case 15:
                    // Trigger ID 15 uses the second child of the first group.
                    ruleTree.SelectedNode = ruleTree.Nodes[0].Nodes[1];

                    // Set value for user input - MOUSE and KEYBOARD
                    pageItems = rule.trg.GetUserMouseKeyboard();

                    modeText.Font = new Font(StringTable.GetString1226(), 8);

                    // modeText receives pageItems[0], and levelCombo is chosen below from
                    // pageItems[1] using the shared four-value mapping.
                    modeText.Text = pageItems[0];

                    if (pageItems[1] == StringTable.ResolveString1579())
                    {
                        levelCombo.SelectedIndex = 0;
                    }
                    else if (pageItems[1] == StringTable.SecondChoice())
                    {
                        levelCombo.SelectedIndex = 1;
                    }
                    else if (pageItems[1] == StringTable.ThirdChoice())
                    {
                        levelCombo.SelectedIndex = 2;
                    }
                    else if (pageItems[1] == StringTable.ResolveString1580())
                    {
                        levelCombo.SelectedIndex = 3;
                    }

                    if (controller.Context.DebugEnabled == true)
                    {
                        controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1611() + pageItems[0] + StringTable.Separator() + pageItems[1]);
                    }
                    break;
            }

            // Set action
            actionCombo.SelectedIndex = -1;
            // actionCombo is cleared to -1 first, so an action ID with no case below, such as 7,
            // 10 or 11, leaves nothing selected.
            int actionID = rule.GetActionID();
            // Combo positions are counted after OnFormLoad inserted the user entry at index 3. IDs
            // 2 and 3 map to indices 3 and 2, and ID 12 shares index 7 with the short-list form of
            // ID 9.
            switch (actionID)
            {
                case 0:
                    actionCombo.SelectedIndex = 0;
                    break;
                case 1:
                    actionCombo.SelectedIndex = 1;
                    break;
                case 2:
                    actionCombo.SelectedIndex = 3;
                    break;
                case 3:
                    actionCombo.SelectedIndex = 2;
                    break;
                case 4:
                    actionCombo.SelectedIndex = 4;
                    break;
                case 5:
                    actionCombo.SelectedIndex = 5;
                    break;
                case 6:
                    actionCombo.SelectedIndex = 6;
                    break;
                case 8:
                    actionCombo.SelectedIndex = 8;
                    break;
                case 9:
                    // With ten or more items, ID 9 selects index 9; with fewer it selects index 7.
                    // Example: a nine-item list sends ID 9 to index 7, the same entry ID 12 uses.
                    if (actionCombo.Items.Count >= 10)
                    {
                        actionCombo.SelectedIndex = 9;
                    }
                    else
                    {
                        actionCombo.SelectedIndex = 7;
                    }
                    commandPathInput.Font = new Font(StringTable.GetString1226(), 8);
                    // Only ID 9 fills the command path and its parameters from the rule.
                    commandPathInput.Text = rule.GetCustomCommand();
                    pathText.Text = rule.GetCustomCommandParameters();

                    // The 8-point font is applied to pathText only when the parameters differ from
                    // the ResolveString1617 value. When they equal it, the control keeps its
                    // existing font.
                    if (pathText.Text != StringTable.ResolveString1617()) { pathText.Font = new Font(StringTable.GetString1226(), 8); }

                    break;
                case 12:
                    actionCombo.SelectedIndex = 7;
                    break;
            }

            if (controller.Context.DebugEnabled == true)
            {
                // GetActionID is called a second time for this log line rather than reusing
                // actionID.
                controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1618() + rule.GetActionID().ToString());
            }
        }

        /// <summary>
        /// Renders the two checkbox images from IconCache into new 16x16 32-bit ARGB bitmaps,
        /// stored in offIcon and onIcon. DrawImage with a destination width and height scales any
        /// source size down or up to 16x16. Each Graphics object is disposed by its using block
        /// once drawing ends, and offIcon and onIcon are replaced on every call.
        /// </summary>
        private void CreateIconBitmaps()
        {
            // 16 x 16
            int width = 16;
            int height = 16;

            // Create "check" images.
            offIcon = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            onIcon = new Bitmap(width, height, PixelFormat.Format32bppArgb);

            // Create resized version of "uncheck" image
            using (Graphics g = Graphics.FromImage(offIcon))
            {
                // Set quality
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // Bicubic interpolation with high-quality compositing and smoothing keeps the
                // scaled edges smooth. The second block repeats the same settings for the checked
                // image.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // Scale the original image to 16x16
                g.DrawImage(global::App.Shortcuts.IconCache.UncheckedBoxImage(), 0, 0, width, height);
            }

            // Create resized version of "checked" image
            using (Graphics g = Graphics.FromImage(onIcon))
            {
                // Set quality
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // Scale the original image to 16x16
                g.DrawImage(global::App.Shortcuts.IconCache.CheckedBoxImage(), 0, 0, width, height);
            }
        }

        /// <summary>
        /// Selects modeSelectCombo index 0 when appSettings.DisableAfterExecution is true and index
        /// 1 otherwise. appSettings must already be loaded, which OnFormLoad does before any call
        /// to this method; a null appSettings throws NullReferenceException.
        /// </summary>
        private void UpdateDisableOption()
        {
            if (appSettings.DisableAfterExecution == true)
            {
                modeSelectCombo.SelectedIndex = 0;
            }
            else
            {
                modeSelectCombo.SelectedIndex = 1;
            }
        }

        // Windows & Application events
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Every step runs inside one try block. On an exception, the remaining steps are
            // skipped, so formInitialized, formReady and hasChanges keep their previous values.
            // The catch logs the error, writes a state dump at Debug level whether or not
            // DebugEnabled is set, and shows an error message box.
            try
            {
                // Log
                controller.Context.Log.Write(LogLevel.Info, StringTable.ResolveString1619());

                // Load settings
                appSettings = controller.Context.LoadSettings();

                // The tree is collapsed before LoadRuleSettings or the defaults select a node.
                ruleTree.CollapseAll();

                if (System.Environment.UserName != null)
                {
                    // The action entry is built as prefix, user name and suffix. currentText is
                    // set only in this branch, so when the else branch runs it keeps its earlier
                    // value.
                    actionParameter = StringTable.UserActionPrefix() + System.Environment.UserName + StringTable.UserActionSuffix();
                    currentText = System.Environment.UserName;
                }
                else
                {
                    actionParameter = StringTable.NoUserActionText();
                }

                // Get the local group name
                currentKey = _GetLocalGroupName();

                // The entry is inserted at index 3 before any action selection, and the indices
                // LoadRuleSettings assigns count this inserted item. Moving this line after the
                // load would shift those selections by one.
                actionCombo.Items.Insert(3, actionParameter);
                // These flags are set before the panel reset below, so HideDetails and
                // SelectNodePanel run with isLoaded false and layoutSaved true.
                isLoaded = false;
                layoutSaved = true;
                HideDetails();
                // The TreeNode passed to SelectNodePanel is a new node that is not added to
                // ruleTree; only its Name, taken from ResolveString1620, is set.
                System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode();

                tn.Name = StringTable.ResolveString1620();
                SelectNodePanel(tn);
                comboReady = true;
                isRefreshing = true;
                isHidden = true;
                // This bold italic font is later replaced with bold only if LoadRuleSettings runs,
                // because that method sets fileText's font again.
                fileText.Font = new Font(StringTable.GetString1226(), 8, FontStyle.Bold | FontStyle.Italic);
                // The icon bitmaps are created before SetBitmaps, which comes next.
                CreateIconBitmaps();
                // Set canvas image
                SetBitmaps();

                // When requireConfirm is set, an existing rule is copied into the controls.
                // Otherwise new-rule defaults are applied: the first action, an end date one hour
                // from now, the date trigger node, hostCombo index 0 and reset-after-execution
                // off.
                if (requireConfirm)
                {
                    LoadRuleSettings();
                }
                else
                {
                    actionCombo.SelectedIndex = 0;
                    endDatePicker.Value = DateTime.Now.AddHours(1);
                    ruleTree.SelectedNode = ruleTree.Nodes[2].Nodes[0];
                    // selectedIndex is assigned only in the defaults branch; the load branch
                    // leaves it unchanged.
                    selectedIndex = AutoStandByPro.Trigger.ByDate;
                    hostCombo.SelectedIndex = 0;
                    enableCheck.Checked = false;
                    // enableCheck is cleared just before this call, so modeSelectCombo is always
                    // taken from the loaded settings for a new rule.
                    UpdateDisableOption();
                }

                // Timers are created only after the controls hold either the loaded rule or the
                // defaults.
                CreateTimers();
                endDatePicker.Format = DateTimePickerFormat.Custom;
                // The custom format string is set after the end-date value, so it changes only how
                // the date is displayed.
                endDatePicker.CustomFormat = StringTable.ResolveString1621();

                if (requireConfirm)
                {
                    // For an existing rule, askOnClose and canSubmit start false and runButton
                    // starts disabled.
                    askOnClose = false;
                    canSubmit = false;
                    runButton.Enabled = false;
                }

                // These flags are set only after every preceding step succeeded, and hasChanges is
                // reset to false at this point.
                formInitialized = true;
                formReady = true;
                hasChanges = false;

                if (controller.Context.DebugEnabled == true)
                {
                    // appSettings?.ToString() yields null for missing settings, and concatenation
                    // turns that into an empty segment instead of throwing.
                    controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1622() + appSettings?.ToString() + StringTable.Separator() + actionParameter + StringTable.Separator() + isLoaded.ToString() + StringTable.Separator() + comboReady.ToString() + StringTable.Separator() + isRefreshing.ToString() + StringTable.Separator() + isHidden.ToString() + StringTable.Separator() + requireConfirm.ToString() + StringTable.Separator() + askOnClose.ToString() + StringTable.Separator() + canSubmit.ToString() + StringTable.Separator() + selectedIndex.ToString());
                }

                controller.Context.Log.Write(LogLevel.Info, StringTable.ResolveString1623());
            }
            catch (Exception ex)
            {
                controller.Context.Log.Write(LogLevel.Error, StringTable.ResolveString1624() + ex.Message + StringTable.ErrorMessageEnd());
                controller.Context.Log.Write(LogLevel.Debug, StringTable.ResolveString1622() + appSettings?.ToString() + StringTable.Separator() + actionParameter + StringTable.Separator() + isLoaded.ToString() + StringTable.Separator() + comboReady.ToString() + StringTable.Separator() + isRefreshing.ToString() + StringTable.Separator() + isHidden.ToString() + StringTable.Separator() + requireConfirm.ToString() + StringTable.Separator() + askOnClose.ToString() + StringTable.Separator() + canSubmit.ToString() + StringTable.Separator() + selectedIndex.ToString());
                _ = MessageBox.Show(StringTable.ResolveString1624() + ex.Message + StringTable.ErrorMessageEnd(), StringTable.ResolveString1625(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets Visible to false on every trigger editor control and group in its list. It does not
        /// enable anything, so the controls for the chosen trigger must be made visible afterwards.
        /// </summary>
        private void HideAllControls()
        {
            dateGroup.Visible = false;
            startDatePicker.Visible = false;
            endDatePicker.Visible = false;
            priorityLabel.Visible = false;
            priorityText.Visible = false;
            priorityCombo.Visible = false;
            exitButton.Visible = false;
            modeGroup.Visible = false;
            titleCombo.Visible = false;
            statusGroup.Visible = false;
            hoursBox.Visible = false;
            messageCombo.Visible = false;
            modeSelectGroup.Visible = false;
            modeText.Visible = false;
            levelCombo.Visible = false;
            messageGroup.Visible = false;
            minutesBox.Visible = false;
            soundCombo.Visible = false;
            soundGroup.Visible = false;
            durationText.Visible = false;
            durationCombo.Visible = false;
            durationGroup.Visible = false;
            dayBox.Visible = false;
            repeatCombo.Visible = false;
            dayText.Visible = false;
            dayCombo.Visible = false;
            portCombo.Visible = false;
            dayGroup.Visible = false;
            monthCombo.Visible = false;
            weekCombo.Visible = false;
            monthGroup.Visible = false;
            serviceCombo.Visible = false;
            yearCombo.Visible = false;
            quarterGroup.Visible = false;
            quarterText.Visible = false;
            halfCombo.Visible = false;
            halfGroup.Visible = false;
            hourText.Visible = false;
            hourCombo.Visible = false;
            addressBox.Visible = false;
            portGroup.Visible = false;
            passwordText.Visible = false;
            authCombo.Visible = false;
            param3Box.Visible = false;
            param3Combo.Visible = false;
            minuteGroup.Visible = false;
            secondCombo.Visible = false;
            param1Box.Visible = false;
            param1Combo.Visible = false;
            weekdayGroup.Visible = false;
            subtitleText.Visible = false;
            clearButton.Visible = false;
            logBox.Visible = false;
            presetCombo.Visible = false;
            presetGroup.Visible = false;
            titleText.Visible = false;
            saveButton.Visible = false;
            notesBox.Visible = false;
            profileCombo.Visible = false;
            testButton.Visible = false;
            authGroup.Visible = false;
            charsetCombo.Visible = false;
            encodingText.Visible = false;
            encodingCombo.Visible = false;
            panelGroup.Visible = false;
        }

        /// <summary>
        /// Shows the priority label, the priority text, priorityCombo and exitButton for each of
        /// five recognised priorityCombo texts. Only the first text disables the label and text
        /// field, and only the ResolveString1627 text enables exitButton. Example: the SecondChoice
        /// text enables the text field and leaves exitButton disabled.
        /// </summary>
        private void UpdateDateControls()
        {
            string selectedTrigger = priorityCombo.Text;
            // Each branch returns at once. Only text that matches none of the five values reaches
            // the exception at the end.
            if (selectedTrigger == StringTable.ResolveString1626())
            {
                priorityLabel.Visible = true;
                priorityText.Visible = true;
                priorityLabel.Enabled = false;
                priorityText.Enabled = false;
                priorityCombo.Visible = true;
                exitButton.Visible = true;
                exitButton.Enabled = false;
                return;
            }
            else if (selectedTrigger == StringTable.SecondChoice())
            {
                priorityLabel.Visible = true;
                priorityText.Visible = true;
                priorityLabel.Enabled = true;
                priorityText.Enabled = true;
                priorityCombo.Visible = true;
                exitButton.Visible = true;
                exitButton.Enabled = false;
                return;
            }
            else if (selectedTrigger == StringTable.ThirdChoice())
            {
                priorityLabel.Visible = true;
                priorityText.Visible = true;
                priorityLabel.Enabled = true;
                priorityText.Enabled = true;
                priorityCombo.Visible = true;
                exitButton.Visible = true;
                exitButton.Enabled = false;
                return;
            }
            else if (selectedTrigger == StringTable.ResolveString1580())
            {
                priorityLabel.Visible = true;
                priorityText.Visible = true;
                priorityLabel.Enabled = true;
                priorityText.Enabled = true;
                priorityCombo.Visible = true;
                exitButton.Visible = true;
                exitButton.Enabled = false;
                return;
            }
            else if (selectedTrigger == StringTable.ResolveString1627())
            {
                priorityLabel.Visible = true;
                priorityText.Visible = true;
                priorityLabel.Enabled = true;
                priorityText.Enabled = true;
                priorityCombo.Visible = true;
                exitButton.Visible = true;
                exitButton.Enabled = true;
                return;
            }

            // Any other combo text, including an empty one, throws a plain Exception with the
            // ResolveString1628 message.
            throw new Exception(StringTable.ResolveString1628());
        }
    }
}
