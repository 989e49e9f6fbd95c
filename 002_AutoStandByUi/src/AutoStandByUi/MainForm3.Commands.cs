/*
 * Turns the values in one trigger's input controls into a readable summary, a title and an update
 * of the rule's trigger, and decides whether the rule can be run. HandleCommand returns at once
 * while a run is active. Otherwise it clears the summary, title and submit state, calls
 * ApplyActionSelection and ResetInputState, and then picks one trigger section by comparing the
 * command with strings from Localization.StringTable. An accepted section appends wording to
 * actionDescription, sets lastTitle and selectedIndex, calls the matching rule.trg setter and
 * finally UpdateRunButton. Rejected input keeps the reset state, an overflowing number shows a tip
 * on its control, and any other exception is logged by the outer catch.
 */
using System;

namespace AutoStandByUi
{
    public partial class MainForm3 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the trigger summary from nothing on each call, so calling it twice with the
        /// same control values gives the same result. The command string decides which controls are
        /// read. A string that matches no case still runs the reset steps, the custom-command check
        /// and the optional debug log, so the form is left in its reset state. Fields such as
        /// lastTitle, selectedIndex and rowEnabledMap are shared with the rest of the form and are
        /// overwritten here.
        /// </summary>
        private void HandleCommand(string command)
        {
            try
            {
                // While a run is active, the method returns before touching any control or field.
                // The summary, title, flags and rule trigger all stay as the last successful call
                // left them.
                if (isRunning) return;

                // The cases append to whatever the description holds after ApplyActionSelection
                // has run. Clearing it here is what stops text from an earlier call from piling up
                // in front of the new wording. For the same reason, this clear must come before
                // ApplyActionSelection and before the switch.
                actionDescription.Text = Localization.StringTable.EmptyValue();
                ApplyActionSelection();

                // These resets put the form into its not-submittable state before any input is
                // checked. A case leaves this state only by reaching UpdateRunButton, so a guard
                // that rejects input needs no extra code to keep the rule from being submitted.
                // askOnClose is set to true on every call that gets past the isRunning check,
                // whether or not a case accepts the input.
                lastTitle = Localization.StringTable.EmptyValue();
                askOnClose = true;
                canSubmit = false;
                runButton.Enabled = false;
                ResetInputState();

                // Each case guard compares command with a string from the table using ordinal
                // string equality, and the first guard that matches wins. The outer switch has no
                // default section, so an unknown command changes nothing beyond the resets above.
                // Every case ends with break, so no section runs into another.
                switch (command)
                {
                    // Accepts only titleCombo text that is not blank, is not equal to one table
                    // string and does not contain another. Text that fails any of these leaves the
                    // description empty, selectedIndex unchanged and the rule trigger untouched.
                    case var _ when command == Localization.StringTable.ResolveString1620():
                        if (!string.IsNullOrWhiteSpace(titleCombo.Text) && titleCombo.Text != Localization.StringTable.ResolveString1678() && !titleCombo.Text.Contains(Localization.StringTable.ResolveString1694()))
                        {
                            // The title part is appended before intervalCombo is checked. A later
                            // rejection at the null check therefore still leaves this partial
                            // wording visible in the description.
                            actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1695() + titleCombo.Text + Localization.StringTable.ClosingText();

                            // When intervalCombo.Text is null, the method sets neither
                            // selectedIndex nor lastTitle, and it neither updates the trigger nor
                            // calls UpdateRunButton. Only the partial wording added just above
                            // remains.
                            if (intervalCombo.Text != null)
                            {
                                // The description includes the field currentText after the
                                // interval, but lastTitle, built on the next line, does not. The
                                // two strings are built from the same controls with different
                                // connecting table strings.
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.Separator() + intervalCombo.Text + Localization.StringTable.ResolveString1696() + currentText + Localization.StringTable.ClosingText();
                                lastTitle = Localization.StringTable.ResolveString1697() + titleCombo.Text + Localization.StringTable.ClosingText() + intervalCombo.Text + Localization.StringTable.ResolveString1698();
                                // selectedIndex is set before the trigger setter. If
                                // SetUserProcess throws, the outer catch logs the error while
                                // selectedIndex already points to UserProcess and UpdateRunButton
                                // has not run.
                                selectedIndex = AutoStandByPro.Trigger.UserProcess;
                                // Both combo texts are passed to the trigger as raw strings, and
                                // nothing is parsed or checked for range here. Any further checks
                                // happen inside the trigger.
                                rule.trg.SetUserProcess(titleCombo.Text, intervalCombo.Text);
                                UpdateRunButton();
                            }
                        }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1633():
                        // The moment checked against the clock combines the date part of
                        // startDatePicker with the time of day of endDatePicker. The time of day
                        // of startDatePicker is not used. A maintainer changing either picker
                        // should keep this mix in mind.
                        DateTime start = startDatePicker.Value.Date;
                        // Each of three format strings from the table turns the end picker's
                        // TimeOfDay into text, and Convert.ToInt32 parses that text. The three
                        // numbers become the hours, minutes and seconds of the TimeSpan
                        // constructor. For example, if they parse to 14, 30 and 0, start becomes
                        // the start picker's date at 14:30:00. Text that does not parse raises
                        // FormatException, which the outer catch logs.
                        TimeSpan time = new TimeSpan(Convert.ToInt32(endDatePicker.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1699())), Convert.ToInt32(endDatePicker.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1700())), Convert.ToInt32(endDatePicker.Value.TimeOfDay.ToString(Localization.StringTable.ResolveString1701())));
                        start = start.Date + time;

                        // The past-time check applies only when priorityCombo index 0 is selected;
                        // with any other index a start in the past is accepted. The break here
                        // leaves the outer switch, so the repeat switch below never runs. In that
                        // case lastTitle stays empty, and the description holds only the rejection
                        // text, because this assignment replaces the text rather than appending to
                        // it.
                        if (start < System.DateTime.Now && priorityCombo.SelectedIndex == 0)
                        {
                            actionDescription.Text = Localization.StringTable.ResolveString1702();
                            canSubmit = false;
                            break;
                        }

                        // Dispatches on the visible text of priorityCombo. Every accepted branch
                        // sets the ByDate trigger and passes both picker values and the current
                        // time to SetUserDateSelectionUpdated. The branches differ only in the
                        // wording they append and in what they check first. The DateTime.Now
                        // passed here is read again, a moment after the one used in the past-time
                        // check above.
                        switch (priorityCombo.Text)
                        {
                            // This option needs no count from priorityText. It builds its wording
                            // from both pickers, formatted with the table's format strings, and is
                            // accepted as soon as the past-time check has passed.
                            case var repeat when repeat == Localization.StringTable.ResolveString1626():
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1703() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                lastTitle = Localization.StringTable.ResolveString1707() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                selectedIndex = AutoStandByPro.Trigger.ByDate;
                                rule.trg.SetUserDateSelectionUpdated(startDatePicker.Value, endDatePicker.Value, DateTime.Now);
                                UpdateRunButton();
                                break;

                            case var repeat when repeat == Localization.StringTable.RepeatOption2():
                                // The next three options all require priorityText to be non-empty
                                // and to parse to a positive int. For example, "3" is accepted,
                                // while "0" or "-2" leave the trigger untouched. This section has
                                // no inner try. Non-numeric text or text beyond Int32 range
                                // therefore goes to the outer catch and is logged, rather than
                                // showing a control tip.
                                if (priorityText.Text != Localization.StringTable.EmptyValue() && Convert.ToInt32(priorityText.Text) > 0)
                                {
                                    // The wording of these three branches differs only in the
                                    // table string placed right after priorityText:
                                    // ResolveString1709 here, ResolveString1711 and
                                    // ResolveString1712 in the next two. Description and lastTitle
                                    // share that string but start with different leading strings.
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1708() + priorityText.Text + Localization.StringTable.ResolveString1709() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    lastTitle = Localization.StringTable.ResolveString1710() + priorityText.Text + Localization.StringTable.ResolveString1709() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    selectedIndex = AutoStandByPro.Trigger.ByDate;
                                    rule.trg.SetUserDateSelectionUpdated(startDatePicker.Value, endDatePicker.Value, DateTime.Now);
                                    UpdateRunButton();
                                }
                                break;

                            case var repeat when repeat == Localization.StringTable.RepeatOption3():
                                if (priorityText.Text != Localization.StringTable.EmptyValue() && Convert.ToInt32(priorityText.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1708() + priorityText.Text + Localization.StringTable.ResolveString1711() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    lastTitle = Localization.StringTable.ResolveString1710() + priorityText.Text + Localization.StringTable.ResolveString1711() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    selectedIndex = AutoStandByPro.Trigger.ByDate;
                                    rule.trg.SetUserDateSelectionUpdated(startDatePicker.Value, endDatePicker.Value, DateTime.Now);
                                    UpdateRunButton();
                                }
                                break;

                            case var repeat when repeat == Localization.StringTable.ResolveString1580():
                                if (priorityText.Text != Localization.StringTable.EmptyValue() && Convert.ToInt32(priorityText.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1708() + priorityText.Text + Localization.StringTable.ResolveString1712() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    lastTitle = Localization.StringTable.ResolveString1710() + priorityText.Text + Localization.StringTable.ResolveString1712() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    selectedIndex = AutoStandByPro.Trigger.ByDate;
                                    rule.trg.SetUserDateSelectionUpdated(startDatePicker.Value, endDatePicker.Value, DateTime.Now);
                                    UpdateRunButton();
                                }
                                break;

                            case var repeat when repeat == Localization.StringTable.ResolveString1627():
                                // rowEnabledMap is reloaded from the trigger before the guard, so
                                // the field is refreshed even when the guard rejects the input.
                                // The weekdays come from what rule.trg already stores, not from
                                // any control read in this method. The list shown therefore
                                // reflects the trigger's saved selection.
                                rowEnabledMap = rule.trg.GetUserDateWeekDays();
                                // Notifier.HasAnyDay is checked together with the count. The day
                                // list is built only when the map passes that test and
                                // priorityText holds a positive int.
                                if (priorityText.Text != Localization.StringTable.EmptyValue() && Convert.ToInt32(priorityText.Text) > 0 && Notifier.HasAnyDay(rowEnabledMap))
                                {
                                    // Day suffixes are appended in fixed Monday-to-Sunday order,
                                    // one for each map entry that is true, whatever order the map
                                    // itself uses. For example, with Tuesday and Friday enabled,
                                    // only those two suffixes are added after the starting string,
                                    // Tuesday first.
                                    var days = Localization.StringTable.ResolveString1713();
                                    if (rowEnabledMap[Notifier.Monday]) days += Localization.StringTable.ResolveString1714();

                                    if (rowEnabledMap[Notifier.Tuesday]) days += Localization.StringTable.ResolveString1715();

                                    if (rowEnabledMap[Notifier.Wednesday]) days += Localization.StringTable.ResolveString1716();

                                    if (rowEnabledMap[Notifier.Thursday]) days += Localization.StringTable.ResolveString1717();

                                    if (rowEnabledMap[Notifier.Friday]) days += Localization.StringTable.ResolveString1718();

                                    if (rowEnabledMap[Notifier.Saturday]) days += Localization.StringTable.ResolveString1719();

                                    if (rowEnabledMap[Notifier.Sunday]) days += Localization.StringTable.ResolveString1720();

                                    // Drops the last two characters of the built list before the
                                    // closing string is added. If the list were shorter than two
                                    // characters, Substring would throw
                                    // ArgumentOutOfRangeException, which the outer catch logs.
                                    days = days.Substring(0, days.Length - 2);
                                    days += Localization.StringTable.ResolveString1721();
                                    // Both the description and lastTitle put the day list between
                                    // the count wording and the picker dates. Each uses the same
                                    // date formats as the other repeat options, so all ByDate
                                    // summaries read alike.
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1708() + priorityText.Text + Localization.StringTable.ResolveString1722() + days + Localization.StringTable.ResolveString1723() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    lastTitle = Localization.StringTable.ResolveString1710() + priorityText.Text + Localization.StringTable.ResolveString1722() + days + Localization.StringTable.ResolveString1723() + startDatePicker.Value.ToString(Localization.StringTable.ResolveString1704()) + Localization.StringTable.ResolveString1705() + endDatePicker.Value.ToString(Localization.StringTable.ResolveString1706()) + Localization.StringTable.ClosingText();
                                    selectedIndex = AutoStandByPro.Trigger.ByDate;
                                    rule.trg.SetUserDateSelectionUpdated(startDatePicker.Value, endDatePicker.Value, DateTime.Now);
                                    UpdateRunButton();
                                }
                                break;

                            // Reached when priorityCombo shows text matching none of the five
                            // options. The error is logged, and no description, title or trigger
                            // change is made. UpdateRunButton is not called, so the reset state
                            // stands.
                            default:
                                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.ResolveString1724());
                                break;
                        }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1636():
                        // The text must be non-null, non-empty and different from one placeholder
                        // table string before it is parsed. Inside the try, only OverflowException
                        // is handled. A value beyond Int32 range, such as 99999999999, shows the
                        // tip on hoursBox and leaves the trigger unchanged. Letters raise
                        // FormatException instead, which skips this handler and reaches the outer
                        // catch.
                        if (hoursBox.Text != null && hoursBox.Text != Localization.StringTable.EmptyValue() && hoursBox.Text != Localization.StringTable.ResolveString1725())
                            try
                            {
                                // A positive count produces wording with the number and
                                // messageCombo. Zero or a negative number produces fixed wording
                                // from the table. Both outcomes still set the UserInput trigger
                                // and pass the raw text to SetUserInput, so "0" is accepted rather
                                // than rejected.
                                if (Convert.ToInt32(hoursBox.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1726() + hoursBox.Text + Localization.StringTable.Separator() + messageCombo.Text;
                                    lastTitle = Localization.StringTable.ResolveString1727() + hoursBox.Text + Localization.StringTable.Separator() + messageCombo.Text;
                                }
                                else
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1728();
                                    lastTitle = Localization.StringTable.ResolveString1729();
                                }

                                selectedIndex = AutoStandByPro.Trigger.UserInput;
                                // The unparsed hoursBox text is stored, not the int computed
                                // above. The trigger receives exactly what the user typed,
                                // including any leading zeros or signs that Convert.ToInt32
                                // accepted.
                                rule.trg.SetUserInput(hoursBox.Text, messageCombo.Text);
                                UpdateRunButton();
                            }
                            catch (System.OverflowException)
                            {
                                ShowControlTip(hoursBox);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1637():
                        // Follows the same pattern as the previous case, using modeText and
                        // levelCombo for the MouseKeyboardActivity trigger. The placeholder
                        // checked here is ResolveString1730 rather than ResolveString1725. Zero or
                        // a negative number is accepted with fixed wording, and overflow shows the
                        // tip on modeText.
                        if (modeText.Text != null && modeText.Text != Localization.StringTable.EmptyValue() && modeText.Text != Localization.StringTable.ResolveString1730())
                            try
                            {
                                if (Convert.ToInt32(modeText.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1731() + modeText.Text + Localization.StringTable.Separator() + levelCombo.Text;
                                    lastTitle = Localization.StringTable.LoadString1732() + modeText.Text + Localization.StringTable.Separator() + levelCombo.Text;
                                }
                                else
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1733();
                                    lastTitle = Localization.StringTable.LoadString1734();
                                }

                                selectedIndex = AutoStandByPro.Trigger.MouseKeyboardActivity;
                                rule.trg.SetUserInputMouseKeyboard(modeText.Text, levelCombo.Text);
                                UpdateRunButton();
                            }
                            catch (System.OverflowException)
                            {
                                ShowControlTip(modeText);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1540():
                        // Uses the same steps again for minutesBox and soundCombo, setting the
                        // MouseMovement trigger through SetUserInputMouse. The placeholder
                        // compared is ResolveString1730, the same as in the mode case above.
                        if (minutesBox.Text != null && minutesBox.Text != Localization.StringTable.EmptyValue() && minutesBox.Text != Localization.StringTable.ResolveString1730())
                            try
                            {
                                if (Convert.ToInt32(minutesBox.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1735() + minutesBox.Text + Localization.StringTable.Separator() + soundCombo.Text;
                                    lastTitle = Localization.StringTable.LoadString1736() + minutesBox.Text + Localization.StringTable.Separator() + soundCombo.Text;
                                }
                                else
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1737();
                                    lastTitle = Localization.StringTable.LoadString1738();
                                }

                                selectedIndex = AutoStandByPro.Trigger.MouseMovement;
                                rule.trg.SetUserInputMouse(minutesBox.Text, soundCombo.Text);
                                UpdateRunButton();
                            }
                            catch (System.OverflowException)
                            {
                                ShowControlTip(minutesBox);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1541():
                        // Uses the same steps for durationText and durationCombo, setting the
                        // KeyboardPressed trigger through SetUserInputKeyboard. As in the three
                        // cases before it, non-numeric text reaches the outer catch while overflow
                        // shows a tip on the text box.
                        if (durationText.Text != null && durationText.Text != Localization.StringTable.EmptyValue() && durationText.Text != Localization.StringTable.ResolveString1730())
                            try
                            {
                                if (Convert.ToInt32(durationText.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1739() + durationText.Text + Localization.StringTable.Separator() + durationCombo.Text;
                                    lastTitle = Localization.StringTable.LoadString1740() + durationText.Text + Localization.StringTable.Separator() + durationCombo.Text;
                                }
                                else
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1741();
                                    lastTitle = Localization.StringTable.LoadString1742();
                                }

                                selectedIndex = AutoStandByPro.Trigger.KeyboardPressed;
                                rule.trg.SetUserInputKeyboard(durationText.Text, durationCombo.Text);
                                UpdateRunButton();
                            }
                            catch (System.OverflowException)
                            {
                                ShowControlTip(durationText);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1638():
                        if (dayBox.Text != Localization.StringTable.EmptyValue() && dayBox.Text != Localization.StringTable.LoadString1743() && Convert.ToDouble(dayBox.Text) >= 0 && ((dayText.Text != Localization.StringTable.EmptyValue() && dayText.Text != Localization.StringTable.LoadString1744()) || (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)))
                            try
                            {
                                // For the two Prevent actions, dayText is never parsed. The
                                // wording uses a fixed ending without dayText or dayCombo, because
                                // those controls may hold placeholders that the guard allowed
                                // through.
                                if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                {
                                    // When portCombo equals one table string, its text is left out
                                    // of the wording and dayBox is followed straight by the repeat
                                    // text. Otherwise portCombo's text is inserted after dayBox.
                                    // The same split repeats in the two branches below.
                                    if (portCombo.Text == Localization.StringTable.ResolveString1589())
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1745() + dayBox.Text + Localization.StringTable.LoadString1746() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                        lastTitle = Localization.StringTable.LoadString1748() + dayBox.Text + Localization.StringTable.LoadString1746() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                    }
                                    else
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1745() + dayBox.Text + Localization.StringTable.Separator() + portCombo.Text + Localization.StringTable.LoadString1749() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                        lastTitle = Localization.StringTable.LoadString1748() + dayBox.Text + Localization.StringTable.Separator() + portCombo.Text + Localization.StringTable.LoadString1749() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                    }
                                }
                                else if (Convert.ToInt32(dayText.Text) > 0)
                                {
                                    // Reached for the other actions when dayText parses to a
                                    // positive int. The wording then also names dayText and
                                    // dayCombo after the repeat text.
                                    if (portCombo.Text == Localization.StringTable.ResolveString1589())
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1750() + dayBox.Text + Localization.StringTable.LoadString1746() + repeatCombo.Text + Localization.StringTable.LoadString1751() + dayText.Text + Localization.StringTable.Separator() + dayCombo.Text;
                                        lastTitle = Localization.StringTable.LoadString1752() + dayBox.Text + Localization.StringTable.LoadString1746() + repeatCombo.Text + Localization.StringTable.LoadString1751() + dayText.Text + Localization.StringTable.Separator() + dayCombo.Text;
                                    }
                                    else
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1750() + dayBox.Text + Localization.StringTable.Separator() + portCombo.Text + Localization.StringTable.LoadString1749() + repeatCombo.Text + Localization.StringTable.LoadString1751() + dayText.Text + Localization.StringTable.Separator() + dayCombo.Text;
                                        lastTitle = Localization.StringTable.LoadString1752() + dayBox.Text + Localization.StringTable.Separator() + portCombo.Text + Localization.StringTable.LoadString1749() + repeatCombo.Text + Localization.StringTable.LoadString1751() + dayText.Text + Localization.StringTable.Separator() + dayCombo.Text;
                                    }
                                }
                                else
                                {
                                    // A dayText of zero or less lands here. The wording leaves
                                    // dayText out, but the real dayText and dayCombo values are
                                    // still passed to SetComputerActivity below, as for a positive
                                    // count.
                                    if (portCombo.Text == Localization.StringTable.ResolveString1589())
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1753() + dayBox.Text + Localization.StringTable.LoadString1746() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                        lastTitle = Localization.StringTable.LoadString1754() + dayBox.Text + Localization.StringTable.LoadString1746() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                    }
                                    else
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1753() + dayBox.Text + Localization.StringTable.Separator() + portCombo.Text + Localization.StringTable.LoadString1749() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                        lastTitle = Localization.StringTable.LoadString1754() + dayBox.Text + Localization.StringTable.LoadString1749() + repeatCombo.Text + Localization.StringTable.LoadString1747();
                                    }
                                }

                                selectedIndex = AutoStandByPro.Trigger.computeractivity;

                                // For the Prevent actions, two fixed table strings take the place
                                // of dayText and dayCombo in the trigger data. This matches the
                                // wording above, which never shows those controls for these
                                // actions.
                                if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep) rule.trg.SetComputerActivity(dayBox.Text, portCombo.Text, repeatCombo.Text, Localization.StringTable.LoadString1755(), Localization.StringTable.ResolveString1579());

                                else rule.trg.SetComputerActivity(dayBox.Text, portCombo.Text, repeatCombo.Text, dayText.Text, dayCombo.Text);

                                UpdateRunButton();
                            }
                            catch (System.OverflowException)
                            {
                                // Only dayText is converted with ToInt32 inside this try, so the
                                // overflow tip goes on dayText and not on dayBox.
                                ShowControlTip(dayText);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1639():
                        // This case has the same shape as the user process case: non-blank
                        // monthCombo text is required, but without the second "contains" test. The
                        // method uses weekCombo to finish the wording and sets the systemprocess
                        // trigger.
                        if (!string.IsNullOrWhiteSpace(monthCombo.Text) && monthCombo.Text != Localization.StringTable.ResolveString1678())
                        {
                            actionDescription.Text = actionDescription.Text + Localization.StringTable.ResolveString1695() + monthCombo.Text + Localization.StringTable.ClosingText();

                            // As with intervalCombo earlier, a null weekCombo.Text leaves only the
                            // partial wording appended above. selectedIndex, the title and the
                            // trigger are not changed.
                            if (weekCombo.Text != null)
                            {
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.Separator() + weekCombo.Text + Localization.StringTable.LoadString1756();
                                // lastTitle joins the two combo texts with ResolveString1552,
                                // while the description uses Separator. The two strings are
                                // therefore not simply the same text with a different prefix.
                                lastTitle = Localization.StringTable.ResolveString1697() + monthCombo.Text + Localization.StringTable.ResolveString1552() + weekCombo.Text + Localization.StringTable.LoadString1756();
                                selectedIndex = AutoStandByPro.Trigger.systemprocess;
                                rule.trg.SetSystemProcessSelection(monthCombo.Text, weekCombo.Text);
                                UpdateRunButton();
                            }
                        }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1640():
                        // Requires non-blank serviceCombo text different from one table string.
                        // yearCombo then supplies the second value, and the case sets the Service
                        // trigger through SetWindowsService.
                        if (!string.IsNullOrWhiteSpace(serviceCombo.Text) && serviceCombo.Text != Localization.StringTable.ResolveString1598())
                        {
                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1757() + serviceCombo.Text + Localization.StringTable.ClosingText();

                            if (yearCombo.Text != null)
                            {
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1758() + yearCombo.Text;
                                lastTitle = Localization.StringTable.LoadString1759() + serviceCombo.Text + Localization.StringTable.LoadString1760() + yearCombo.Text;
                                selectedIndex = AutoStandByPro.Trigger.Service;
                                // Both combo texts are passed raw. Whether the named service
                                // exists is not checked in this method.
                                rule.trg.SetWindowsService(serviceCombo.Text, yearCombo.Text);
                                UpdateRunButton();
                            }
                        }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1641():
                        // The text must be non-blank and differ from one placeholder before
                        // ToInt32 is attempted. Overflow shows the tip on quarterText, and
                        // non-numeric text goes to the outer catch.
                        if (!string.IsNullOrWhiteSpace(quarterText.Text) && quarterText.Text != Localization.StringTable.LoadString1761())
                            try
                            {
                                // Small counts are allowed only when halfCombo is on a non-zero
                                // index. For example, 15 with index 0 is rejected, 15 with index 1
                                // is accepted, and 20 or more is accepted with any index.
                                if (Convert.ToInt32(quarterText.Text) >= 20 || halfCombo.SelectedIndex != 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1762() + quarterText.Text + Localization.StringTable.Separator() + halfCombo.Text;
                                    lastTitle = Localization.StringTable.AfterPeriodTitle() + quarterText.Text + Localization.StringTable.Separator() + halfCombo.Text;
                                    selectedIndex = AutoStandByPro.Trigger.AfterSpecificTime;
                                    // The current time is passed with the period, so the trigger
                                    // records when this period was set and not when the rule is
                                    // run.
                                    rule.trg.SetAfterPeriod(quarterText.Text, halfCombo.Text, DateTime.Now);
                                    UpdateRunButton();
                                }
                                else
                                {
                                    // The rejection replaces the whole description instead of
                                    // appending to it. It clears canSubmit and disables the run
                                    // button again explicitly, and the trigger keeps whatever
                                    // settings it had before this call.
                                    actionDescription.Text = Localization.StringTable.LoadString1763();
                                    canSubmit = false;
                                    runButton.Enabled = false;
                                }
                            }
                            catch (System.OverflowException)
                            {
                                ShowControlTip(quarterText);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1644():
                        // Accepts when param1Box holds non-blank text other than one placeholder,
                        // or when the action is one of the two Prevent actions. In the second case
                        // param1Box is not looked at at all.
                        if ((param1Box.Text != Localization.StringTable.LoadString1764() && !string.IsNullOrWhiteSpace(param1Box.Text)) || (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep))
                            try
                            {
                                // For the Prevent actions, the wording names only secondCombo, and
                                // the count controls are replaced by fixed table strings in the
                                // SetComputerDisplay call below.
                                if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1765() + secondCombo.Text + Localization.StringTable.ClosingText();
                                    lastTitle = Localization.StringTable.LoadString1766() + secondCombo.Text + Localization.StringTable.ClosingText();
                                }
                                else if (Convert.ToInt32(param1Box.Text) > 0)
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1767() + secondCombo.Text + Localization.StringTable.LoadString1768() + param1Box.Text + Localization.StringTable.Separator() + param1Combo.Text;
                                    lastTitle = Localization.StringTable.LoadString1769() + secondCombo.Text + Localization.StringTable.LoadString1768() + param1Box.Text + Localization.StringTable.Separator() + param1Combo.Text;
                                }
                                else
                                {
                                    // Reached when param1Box parses to zero or less. The wording
                                    // then names only secondCombo, but the real param1Box and
                                    // param1Combo values still go to the trigger.
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1770() + secondCombo.Text + Localization.StringTable.ClosingText();
                                    lastTitle = Localization.StringTable.LoadString1771() + secondCombo.Text + Localization.StringTable.ClosingText();
                                }

                                selectedIndex = AutoStandByPro.Trigger.ComputerDisplay;

                                if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep) rule.trg.SetComputerDisplay(secondCombo.Text, Localization.StringTable.LoadString1755(), Localization.StringTable.ResolveString1579());

                                else rule.trg.SetComputerDisplay(secondCombo.Text, param1Box.Text, param1Combo.Text);

                                UpdateRunButton();
                            }
                            catch (System.OverflowException)
                            {
                                // Only param1Box is parsed inside the try, so the overflow tip
                                // goes there. For the Prevent actions nothing is parsed, and this
                                // handler cannot be reached.
                                ShowControlTip(param1Box);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1642():
                        // Requires addressBox and hourText to differ from their placeholders and
                        // IsValidAddress to accept the address text. Inside, the value of
                        // hourCombo picks one of two wording families. In each family,
                        // layoutChanged chooses whether the address appears as the ResolveHostName
                        // result or as typed.
                        if (addressBox.Text != Localization.StringTable.LoadString1772() && hourText.Text != Localization.StringTable.LoadString1773() && IsValidAddress(addressBox.Text))
                        {
                            if (hourCombo.Text == Localization.StringTable.ResolveString1603())
                            {
                                if (layoutChanged)
                                {
                                    // ResolveHostName is called before the placeholder check
                                    // below, so it also runs when addressBox holds the
                                    // LoadString1774 value. Its result is stored in the shared
                                    // field statusMessage, not only in a local.
                                    statusMessage = ResolveHostName(addressBox.Text);

                                    if (addressBox.Text != Localization.StringTable.LoadString1774())
                                    {
                                        // hourText differing from LoadString1775 adds the port to
                                        // the wording. The number shown comes from the field
                                        // portNumber, because hourText itself is never parsed in
                                        // this method.
                                        if (hourText.Text != Localization.StringTable.LoadString1775())
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1776() + statusMessage + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            // Both validation tooltips are hidden only on accepted
                                            // paths. The rejection branches further down leave any
                                            // tooltip visible.
                                            addressToolTip.Hide(this);
                                            portToolTip.Hide(this);
                                            lastTitle = Localization.StringTable.LoadString1778() + statusMessage + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                            // Every accepted network path sends the same three
                                            // values: the address as typed (not the resolved
                                            // name), portNumber as text and hourCombo's text. Only
                                            // the wording differs between the paths.
                                            rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                            UpdateRunButton();
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1776() + statusMessage + Localization.StringTable.ClosingText();
                                            addressToolTip.Hide(this);
                                            portToolTip.Hide(this);
                                            lastTitle = Localization.StringTable.LoadString1778() + statusMessage + Localization.StringTable.ClosingText();
                                            selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                            rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                            UpdateRunButton();
                                        }
                                    }
                                    else if (hourText.Text != Localization.StringTable.LoadString1775())
                                    {
                                        // When the address equals the LoadString1774 value, the
                                        // wording names only the port. This is still accepted, as
                                        // long as hourText differs from its own placeholder.
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1779() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                        addressToolTip.Hide(this);
                                        portToolTip.Hide(this);
                                        lastTitle = Localization.StringTable.LoadString1780() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                        selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                        rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                        UpdateRunButton();
                                    }
                                    else
                                    {
                                        // Neither an address nor a port is usable here. The
                                        // description is replaced with a single message, and
                                        // canSubmit is cleared. The run button keeps its reset
                                        // value, because UpdateRunButton is not called.
                                        actionDescription.Text = Localization.StringTable.LoadString1781();
                                        canSubmit = false;
                                    }
                                }
                                else
                                {
                                    // Without layoutChanged, this family treats two address values
                                    // specially: LoadString1774, which leads to port-only wording,
                                    // and ResolveString1602, which uses currentKey. Any other
                                    // valid address is shown as typed.
                                    if (addressBox.Text != Localization.StringTable.LoadString1774() && addressBox.Text != Localization.StringTable.ResolveString1602())
                                    {
                                        if (hourText.Text != Localization.StringTable.LoadString1775())
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1782() + addressBox.Text + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            addressToolTip.Hide(this);
                                            portToolTip.Hide(this);
                                            lastTitle = Localization.StringTable.LoadString1783() + addressBox.Text + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                            rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                            UpdateRunButton();
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1782() + addressBox.Text + Localization.StringTable.ClosingText();
                                            addressToolTip.Hide(this);
                                            portToolTip.Hide(this);
                                            lastTitle = Localization.StringTable.LoadString1783() + addressBox.Text + Localization.StringTable.ClosingText();
                                            selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                            rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                            UpdateRunButton();
                                        }
                                    }
                                    else if (addressBox.Text == Localization.StringTable.ResolveString1602())
                                    {
                                        if (hourText.Text != Localization.StringTable.LoadString1775())
                                        {
                                            // currentKey takes the place of the address in the
                                            // text, but SetNetworkConnection still receives
                                            // addressBox.Text. This branch requires a port;
                                            // without one it falls to the rejection below.
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1782() + currentKey + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            addressToolTip.Hide(this);
                                            portToolTip.Hide(this);
                                            lastTitle = Localization.StringTable.LoadString1783() + currentKey + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                            rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                            UpdateRunButton();
                                        }
                                        else
                                        {
                                            actionDescription.Text = Localization.StringTable.LoadString1781();
                                            canSubmit = false;
                                        }
                                    }
                                    else
                                    {
                                        if (hourText.Text != Localization.StringTable.LoadString1775())
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1779() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            addressToolTip.Hide(this);
                                            portToolTip.Hide(this);
                                            lastTitle = Localization.StringTable.LoadString1780() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                            selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                            rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                            UpdateRunButton();
                                        }
                                        else
                                        {
                                            actionDescription.Text = Localization.StringTable.LoadString1781();
                                            canSubmit = false;
                                        }
                                    }
                                }
                            }
                            else if (layoutChanged)
                            {
                                statusMessage = ResolveHostName(addressBox.Text);

                                if (addressBox.Text != Localization.StringTable.LoadString1774())
                                {
                                    if (hourText.Text != Localization.StringTable.LoadString1775())
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1784() + statusMessage + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                        addressToolTip.Hide(this);
                                        portToolTip.Hide(this);
                                        lastTitle = Localization.StringTable.LoadString1785() + statusMessage + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                        selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                        rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                        UpdateRunButton();
                                    }
                                    else
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1784() + statusMessage + Localization.StringTable.ClosingText();
                                        addressToolTip.Hide(this);
                                        portToolTip.Hide(this);
                                        lastTitle = Localization.StringTable.LoadString1785() + statusMessage + Localization.StringTable.ClosingText();
                                        selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                        rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                        UpdateRunButton();
                                    }
                                }
                                else if (hourText.Text != Localization.StringTable.LoadString1775())
                                {
                                    // Port-only wording in the second family, reached when the
                                    // address equals the LoadString1774 value and hourText holds a
                                    // port.
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1786() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                    addressToolTip.Hide(this);
                                    portToolTip.Hide(this);
                                    lastTitle = Localization.StringTable.LoadString1787() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                    selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                    rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                    UpdateRunButton();
                                }
                                else
                                {
                                    actionDescription.Text = Localization.StringTable.LoadString1781();
                                    canSubmit = false;
                                }
                            }
                            else
                            {
                                // In this family the ResolveString1602 address gets no currentKey
                                // wording. It falls into the port-only branch, just like the
                                // LoadString1774 value, and is rejected if no port is given.
                                if (addressBox.Text != Localization.StringTable.LoadString1774() && addressBox.Text != Localization.StringTable.ResolveString1602())
                                {
                                    if (hourText.Text != Localization.StringTable.LoadString1775())
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1788() + addressBox.Text + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                        addressToolTip.Hide(this);
                                        portToolTip.Hide(this);
                                        lastTitle = Localization.StringTable.LoadString1789() + addressBox.Text + Localization.StringTable.LoadString1777() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                        selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                        rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                        UpdateRunButton();
                                    }
                                    else
                                    {
                                        actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1788() + addressBox.Text + Localization.StringTable.ClosingText();
                                        addressToolTip.Hide(this);
                                        portToolTip.Hide(this);
                                        lastTitle = Localization.StringTable.LoadString1789() + addressBox.Text + Localization.StringTable.ClosingText();
                                        selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                        rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                        UpdateRunButton();
                                    }
                                }
                                else if (hourText.Text != Localization.StringTable.LoadString1775())
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1786() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                    addressToolTip.Hide(this);
                                    portToolTip.Hide(this);
                                    lastTitle = Localization.StringTable.LoadString1787() + portNumber.ToString() + Localization.StringTable.ClosingText();
                                    selectedIndex = AutoStandByPro.Trigger.NetworkConnections;
                                    rule.trg.SetNetworkConnection(addressBox.Text, portNumber.ToString(), hourCombo.Text);
                                    UpdateRunButton();
                                }
                                else
                                {
                                    actionDescription.Text = Localization.StringTable.LoadString1781();
                                    canSubmit = false;
                                }
                            }
                        }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1643():
                        // The host text in passwordText must differ from its placeholder and pass
                        // IsValidHost. param3Box must differ from its placeholder unless the
                        // action is one of the Prevent actions. The outcome is a RechableComputers
                        // trigger, built from four parallel branches chosen by layoutChanged and
                        // authCombo.
                        if (passwordText.Text != Localization.StringTable.LoadString1772() && (param3Box.Text != Localization.StringTable.LoadString1744() || actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep) && IsValidHost(passwordText.Text))
                            try
                            {
                                if (layoutChanged)
                                {
                                    // With layoutChanged, the host is shown as the ResolveHostName
                                    // result held in statusMessage. The trigger setter below still
                                    // receives passwordText.Text unchanged.
                                    statusMessage = ResolveHostName(passwordText.Text);

                                    // authCombo equal to GetString1386 selects the endings
                                    // LoadString1791 and LoadString1793. Any other value selects
                                    // LoadString1796 and LoadString1797. The count logic is the
                                    // same on both sides.
                                    if (authCombo.Text == Localization.StringTable.GetString1386())
                                    {
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1790() + statusMessage + Localization.StringTable.LoadString1791();
                                            lastTitle = Localization.StringTable.LoadString1792() + statusMessage + Localization.StringTable.LoadString1791();
                                        }
                                        else if (Convert.ToInt32(param3Box.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1790() + statusMessage + Localization.StringTable.LoadString1793() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                            lastTitle = Localization.StringTable.LoadString1792() + statusMessage + Localization.StringTable.LoadString1793() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                        }
                                        else
                                        {
                                            // A param3Box of zero or less switches the leading
                                            // string to LoadString1794 and drops the count from
                                            // the wording. The trigger still receives the raw
                                            // param3Box text.
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1794() + statusMessage + Localization.StringTable.LoadString1791();
                                            lastTitle = Localization.StringTable.LoadString1795() + statusMessage + Localization.StringTable.LoadString1791();
                                        }

                                        // Only addressToolTip is hidden in this case, and
                                        // portToolTip is left as it is. The hide happens after the
                                        // wording is built and before the trigger is updated.
                                        addressToolTip.Hide(this);
                                        selectedIndex = AutoStandByPro.Trigger.RechableComputers;
                                        // The same four values go to SetReachableNetwork in every
                                        // branch of this case, whatever wording was chosen.
                                        rule.trg.SetReachableNetwork(passwordText.Text, authCombo.Text, param3Box.Text, param3Combo.Text);
                                        UpdateRunButton();
                                    }
                                    else
                                    {
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1790() + statusMessage + Localization.StringTable.LoadString1796();
                                            lastTitle = Localization.StringTable.LoadString1792() + statusMessage + Localization.StringTable.LoadString1796();
                                        }
                                        else if (Convert.ToInt32(param3Box.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1790() + statusMessage + Localization.StringTable.LoadString1797() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                            lastTitle = Localization.StringTable.LoadString1792() + statusMessage + Localization.StringTable.LoadString1797() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1794() + statusMessage + Localization.StringTable.LoadString1796();
                                            lastTitle = Localization.StringTable.LoadString1795() + statusMessage + Localization.StringTable.LoadString1796();
                                        }

                                        addressToolTip.Hide(this);
                                        selectedIndex = AutoStandByPro.Trigger.RechableComputers;
                                        rule.trg.SetReachableNetwork(passwordText.Text, authCombo.Text, param3Box.Text, param3Combo.Text);
                                        UpdateRunButton();
                                    }
                                }
                                else
                                {
                                    // Without layoutChanged, the host is shown as typed, with
                                    // LoadString1798 through LoadString1801 as leading strings.
                                    // The authCombo split and count rules are the same as in the
                                    // resolved-name branch above.
                                    if (authCombo.Text == Localization.StringTable.GetString1386())
                                    {
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1798() + passwordText.Text + Localization.StringTable.LoadString1791();
                                            lastTitle = Localization.StringTable.LoadString1799() + passwordText.Text + Localization.StringTable.LoadString1791();
                                        }
                                        else if (Convert.ToInt32(param3Box.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1798() + passwordText.Text + Localization.StringTable.LoadString1793() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                            lastTitle = Localization.StringTable.LoadString1799() + passwordText.Text + Localization.StringTable.LoadString1793() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1800() + passwordText.Text + Localization.StringTable.LoadString1791();
                                            lastTitle = Localization.StringTable.LoadString1801() + passwordText.Text + Localization.StringTable.LoadString1791();
                                        }

                                        addressToolTip.Hide(this);
                                        selectedIndex = AutoStandByPro.Trigger.RechableComputers;
                                        rule.trg.SetReachableNetwork(passwordText.Text, authCombo.Text, param3Box.Text, param3Combo.Text);
                                        UpdateRunButton();
                                    }
                                    else
                                    {
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1798() + passwordText.Text + Localization.StringTable.LoadString1796();
                                            lastTitle = Localization.StringTable.LoadString1799() + passwordText.Text + Localization.StringTable.LoadString1796();
                                        }
                                        else if (Convert.ToInt32(param3Box.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1798() + passwordText.Text + Localization.StringTable.LoadString1797() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                            lastTitle = Localization.StringTable.LoadString1799() + passwordText.Text + Localization.StringTable.LoadString1797() + param3Box.Text + Localization.StringTable.Separator() + param3Combo.Text;
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1800() + passwordText.Text + Localization.StringTable.LoadString1796();
                                            lastTitle = Localization.StringTable.LoadString1801() + passwordText.Text + Localization.StringTable.LoadString1796();
                                        }

                                        addressToolTip.Hide(this);
                                        selectedIndex = AutoStandByPro.Trigger.RechableComputers;
                                        rule.trg.SetReachableNetwork(passwordText.Text, authCombo.Text, param3Box.Text, param3Combo.Text);
                                        UpdateRunButton();
                                    }
                                }
                            }
                            catch (System.OverflowException)
                            {
                                // Only param3Box is parsed with ToInt32 inside this try, so an
                                // overflow puts the tip on param3Box.
                                ShowControlTip(param3Box);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1544():
                        // encodingText must differ from its placeholder unless the action is a
                        // Prevent action. The case then dispatches on charsetCombo. Each of its
                        // three branches sets the PowerRequests trigger with the same three raw
                        // values and differs only in wording.
                        if (encodingText.Text != Localization.StringTable.LoadString1744() || actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                            try
                            {
                                // This inner switch has no default. Text in charsetCombo that
                                // matches none of the three values leaves the wording, title and
                                // trigger untouched, and UpdateRunButton is not called.
                                switch (charsetCombo.Text)
                                {
                                    case var request when request == Localization.StringTable.ResolveString1614():
                                        // For the Prevent actions, encodingText is not parsed and
                                        // fixed wording is used. For other actions, a positive
                                        // count adds encodingText and encodingCombo, and zero or
                                        // less uses fixed wording again.
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1802();
                                            lastTitle = Localization.StringTable.LoadString1803();
                                        }
                                        else if (Convert.ToInt32(encodingText.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1804() + encodingText.Text + Localization.StringTable.Separator() + encodingCombo.Text;
                                            lastTitle = Localization.StringTable.LoadString1805() + encodingText.Text + Localization.StringTable.Separator() + encodingCombo.Text;
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1806();
                                            lastTitle = Localization.StringTable.LoadString1807();
                                        }

                                        selectedIndex = AutoStandByPro.Trigger.PowerRequests;
                                        // charsetCombo's own text is passed to the trigger, so the
                                        // choice of branch above is also recorded in the rule and
                                        // not only in the wording.
                                        rule.trg.SetPowerRequest(charsetCombo.Text, encodingText.Text, encodingCombo.Text);
                                        UpdateRunButton();
                                        break;

                                    case var request when request == Localization.StringTable.ResolveString1615():
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1808();
                                            lastTitle = Localization.StringTable.LoadString1809();
                                        }
                                        else if (Convert.ToInt32(encodingText.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1810() + encodingText.Text + Localization.StringTable.Separator() + encodingCombo.Text;
                                            lastTitle = Localization.StringTable.LoadString1811() + encodingText.Text + Localization.StringTable.Separator() + encodingCombo.Text;
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1812();
                                            lastTitle = Localization.StringTable.LoadString1813();
                                        }

                                        selectedIndex = AutoStandByPro.Trigger.PowerRequests;
                                        rule.trg.SetPowerRequest(charsetCombo.Text, encodingText.Text, encodingCombo.Text);
                                        UpdateRunButton();
                                        break;

                                    case var request when request == Localization.StringTable.ResolveString1616():
                                        if (actionId == AutoStandByPro.Action.PreventSleepHibernation || actionId == AutoStandByPro.Action.PreventDisplaySleep)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1814();
                                            lastTitle = Localization.StringTable.LoadString1815();
                                        }
                                        else if (Convert.ToInt32(encodingText.Text) > 0)
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1816() + encodingText.Text + Localization.StringTable.Separator() + encodingCombo.Text;
                                            lastTitle = Localization.StringTable.LoadString1817() + encodingText.Text + Localization.StringTable.Separator() + encodingCombo.Text;
                                        }
                                        else
                                        {
                                            actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1818();
                                            lastTitle = Localization.StringTable.LoadString1819();
                                        }

                                        selectedIndex = AutoStandByPro.Trigger.PowerRequests;
                                        rule.trg.SetPowerRequest(charsetCombo.Text, encodingText.Text, encodingCombo.Text);
                                        UpdateRunButton();
                                        break;
                                }
                            }
                            catch (System.OverflowException)
                            {
                                ShowControlTip(encodingText);
                            }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1542():
                        // Both subtitleText and logBox must be non-empty and differ from their
                        // placeholders before any wording is built. There is no parsing in this
                        // case, so no inner try is needed.
                        if (subtitleText.Text != null && subtitleText.Text != Localization.StringTable.EmptyValue() && subtitleText.Text != Localization.StringTable.LoadString1820() && logBox.Text != Localization.StringTable.EmptyValue() && logBox.Text != Localization.StringTable.LoadString1821())
                        {
                            // Only the displayed text is shortened. A subtitleText of 40
                            // characters shows its first 28 characters followed by an ending
                            // string. Text of 28 characters or fewer uses a different ending and
                            // appears in full.
                            if (subtitleText.Text.Length > 28)
                                if (presetCombo.Text == Localization.StringTable.ResolveString1609())
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + subtitleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1823();
                                    lastTitle = Localization.StringTable.LoadString1824() + subtitleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1823();
                                }
                                else
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + subtitleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1825();
                                    lastTitle = Localization.StringTable.LoadString1824() + subtitleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1825();
                                }
                            else if (presetCombo.Text == Localization.StringTable.ResolveString1609())
                            {
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + subtitleText.Text + Localization.StringTable.LoadString1826();
                                lastTitle = Localization.StringTable.LoadString1824() + subtitleText.Text + Localization.StringTable.LoadString1826();
                            }
                            else
                            {
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + subtitleText.Text + Localization.StringTable.LoadString1827();
                                lastTitle = Localization.StringTable.LoadString1824() + subtitleText.Text + Localization.StringTable.LoadString1827();
                            }

                            selectedIndex = AutoStandByPro.Trigger.HttpGet;
                            // The trigger receives the full subtitleText, never the shortened
                            // form, together with logBox and presetCombo.
                            rule.trg.SetHttpGet(subtitleText.Text, logBox.Text, presetCombo.Text);
                            UpdateRunButton();
                        }
                        break;

                    case var _ when command == Localization.StringTable.ResolveString1543():
                        // Follows the same checks and shortening rule as the previous case, but
                        // reads titleText, notesBox and profileCombo and sets the HttpPost
                        // trigger. The description shares its leading string with the previous
                        // case, while lastTitle starts with LoadString1828.
                        if (titleText.Text != null && titleText.Text != Localization.StringTable.EmptyValue() && titleText.Text != Localization.StringTable.LoadString1820() && notesBox.Text != Localization.StringTable.EmptyValue() && notesBox.Text != Localization.StringTable.LoadString1821())
                        {
                            if (titleText.Text.Length > 28)
                                if (profileCombo.Text == Localization.StringTable.ResolveString1609())
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + titleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1823();
                                    lastTitle = Localization.StringTable.LoadString1828() + titleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1823();
                                }
                                else
                                {
                                    actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + titleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1825();
                                    lastTitle = Localization.StringTable.LoadString1828() + titleText.Text.Substring(0, 28) + Localization.StringTable.LoadString1825();
                                }
                            else if (profileCombo.Text == Localization.StringTable.ResolveString1609())
                            {
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + titleText.Text + Localization.StringTable.LoadString1826();
                                lastTitle = Localization.StringTable.LoadString1828() + titleText.Text + Localization.StringTable.LoadString1826();
                            }
                            else
                            {
                                actionDescription.Text = actionDescription.Text + Localization.StringTable.LoadString1822() + titleText.Text + Localization.StringTable.LoadString1827();
                                lastTitle = Localization.StringTable.LoadString1828() + titleText.Text + Localization.StringTable.LoadString1827();
                            }

                            selectedIndex = AutoStandByPro.Trigger.HttpPost;
                            // Unlike SetHttpGet, this setter also receives the entries field,
                            // which is not read or changed anywhere else in this method.
                            rule.trg.SetHttpPost(titleText.Text, notesBox.Text, profileCombo.Text, entries);
                            UpdateRunButton();
                        }
                        break;
                }

                // Runs after whichever case ran. For CustomCommand with commandPathInput equal to
                // the ResolveString1690 value, it clears the submit state again and overrides
                // anything UpdateRunButton did. Moving it before the switch would let an accepted
                // trigger enable the run button.
                if (actionId == AutoStandByPro.Action.CustomCommand)
                    if (commandPathInput.Text == Localization.StringTable.ResolveString1690())
                    {
                        canSubmit = false;
                        runButton.Enabled = false;
                    }

                // The state dump is written only when verbose logging is on. It records the final
                // description, title, flags, trigger index, rule, confirmation setting and the
                // command that started the call.
                if (controller.MainWindow.VerboseLogging)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1829() + actionDescription.Text + Localization.StringTable.LogSeparator() + lastTitle + Localization.StringTable.LogSeparator() + canSubmit + Localization.StringTable.LogSeparator() + runButton.Enabled + Localization.StringTable.LogSeparator() + lastTitle + Localization.StringTable.LogSeparator() + selectedIndex + Localization.StringTable.LogSeparator() + rule?.ToString() + Localization.StringTable.LogSeparator() + requireConfirm + Localization.StringTable.LogSeparator() + askOnClose + Localization.StringTable.LogSeparator() + command);
                }
            }
            catch (System.Exception e)
            {
                // The error message is always logged, followed by the same state dump at debug
                // level. Here the dump does not depend on VerboseLogging, so a failed call leaves
                // a full trace of the state at the point of failure.
                controller.MainWindow.Logger.Write(LogLevel.Error, Localization.StringTable.LoadString1830() + e.Message + Localization.StringTable.ClosingText());

                controller.MainWindow.Logger.Write(LogLevel.Debug, Localization.StringTable.LoadString1829() + actionDescription.Text + Localization.StringTable.LogSeparator() + lastTitle + Localization.StringTable.LogSeparator() + canSubmit + Localization.StringTable.LogSeparator() + runButton.Enabled + Localization.StringTable.LogSeparator() + lastTitle + Localization.StringTable.LogSeparator() + selectedIndex + Localization.StringTable.LogSeparator() + rule?.ToString() + Localization.StringTable.LogSeparator() + requireConfirm + Localization.StringTable.LogSeparator() + askOnClose + Localization.StringTable.LogSeparator() + command);
            }
        }
    }
}
