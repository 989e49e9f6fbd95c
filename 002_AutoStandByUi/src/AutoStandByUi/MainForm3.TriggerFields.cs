/*
 * Handles the trigger input fields of the form: it clears placeholder text when a field is
 * entered, checks digit-only fields as keys are released, fills the process and service
 * drop-downs, and keeps a port field within range. When a check fails, the handler shows an error
 * tooltip for 5000 ms and sets both canSubmit and runButton.Enabled to false; when a check passes,
 * it hides the tooltip and passes a command string to HandleCommand. The shared flags
 * isRefreshing, isHidden and comboReady each let a list reload run once until they are set again
 * elsewhere. lastTriggerType holds the previous repeat choice so RefreshTriggerItems can tell when
 * to rebuild the port list. Every handler that can fail catches the exception and writes two log
 * entries: an Error entry with the message, then a Debug entry with the values involved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm3 : Form
    {
        /// <summary>
        /// On Space, drops the character just before the caret in titleCombo, then dispatches its
        /// command. With the caret at the end, the text is cut and the caret moved to the new end.
        /// Otherwise the text is split around the caret and the caret moves back by one. For
        /// example, "abcd" with the caret at 2 becomes "ab" minus "b" plus "cd", giving "acd" with
        /// the caret at 1. With the caret at 0, Substring gets a length of -1 and throws; the catch
        /// logs the saved text, caret and key.
        /// </summary>
        private void UserProcessKeyDown(object sender, KeyEventArgs e)
        {
            // These are declared outside the try so the catch block can log the values that were
            // in use when the failure happened.
            string text = StringTable.EmptyText();
            int caret = 0;
            try
            {
                if (e.KeyCode == Keys.Space)
                {
                    if (titleCombo.SelectionStart == titleCombo.Text.Length)
                    {
                        titleCombo.Text = titleCombo.Text.Substring(0, titleCombo.SelectionStart - 1);
                        titleCombo.SelectionStart = titleCombo.Text.Length;
                    }
                    else
                    {
                        // The full text is saved before titleCombo.Text is overwritten, because
                        // the part after the caret is read back from this copy on the next lines.
                        text = titleCombo.Text.ToString();
                        caret = titleCombo.SelectionStart;
                        titleCombo.Text = titleCombo.Text.Substring(0, caret - 1);
                        titleCombo.Text = titleCombo.Text + text.Substring(caret, text.Length - caret);
                        titleCombo.SelectionStart = caret - 1;
                    }
                }
                // The command is dispatched on every key, not only Space, so the rest of the form
                // is updated with each keystroke.
                HandleCommand(StringTable.ResolveString1620());
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1831() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1832() + text + StringTable.Separator() + caret + StringTable.Separator() + e.KeyCode);
            }
        }

        /// <summary>
        /// Several small handlers like this one only forward a fixed command string to
        /// HandleCommand. Any field logic therefore stays in that one method.
        /// </summary>
        private void ApplyEmptyState(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1620());
        }

        private void ApplyProcessPlaceholder(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1633());
        }

        /// <summary>
        /// When the hours field is entered while it still shows its placeholder, the placeholder is
        /// removed and the field switches to right-aligned 8-point regular text for typing. Text
        /// that the user has typed does not match the placeholder and is left as it is.
        /// </summary>
        private void ClearHoursPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (hoursBox.Text == StringTable.ResolveString1725())
                {
                    hoursBox.Text = StringTable.EmptyText();
                    hoursBox.TextAlign = HorizontalAlignment.Right;
                    hoursBox.Font = new Font(StringTable.GetString1226(), 8f);
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1833() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1834() + hoursBox.Text);
            }
        }

        private void ClearMinutesPlaceholder(object sender, EventArgs e)
        {
            try
            {
                // Uses the same placeholder string as the durationText check below, so these two
                // fields only clear when they show that shared text.
                if (minutesBox.Text == StringTable.ResolveString1730())
                {
                    minutesBox.Text = StringTable.EmptyText();
                    minutesBox.TextAlign = HorizontalAlignment.Right;
                    minutesBox.Font = new Font(StringTable.GetString1226(), 8f);
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1835() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1836() + minutesBox.Text);
            }
        }

        private void ClearSecondsPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (durationText.Text == StringTable.ResolveString1730())
                {
                    durationText.Text = StringTable.EmptyText();
                    durationText.TextAlign = HorizontalAlignment.Right;
                    durationText.Font = new Font(StringTable.GetString1226(), 8f);
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1837() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1838() + durationText.Text);
            }
        }

        /// <summary>
        /// int.TryParse on a one-character string succeeds only for a digit, so this returns true
        /// for letters, signs, spaces and punctuation. For example, '7' parses and gives false,
        /// while '-' or 'x' fails and gives true.
        /// </summary>
        private bool IsNonDigit(char character)
        {
            int value = 0;
            return !int.TryParse(character.ToString(), out value);
        }

        /// <summary>
        /// Returns true when every character is a digit. An empty string has no characters to
        /// reject, so it counts as numeric. A null input throws inside the loop; the catch logs it
        /// and returns false. For example, "120" gives true and "12a" stops at 'a' and gives false.
        /// The input is checked only character by character and is never converted to a number, so
        /// very long digit strings still pass.
        /// </summary>
        private bool IsNumeric(string input)
        {
            try
            {
                string text = input;
                for (int index = 0; index < text.Length; index++)
                {
                    char character = text[index];
                    if (IsNonDigit(character))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1839() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1840() + input);
                return false;
            }
        }

        /// <summary>
        /// Runs on KeyUp, so the text already includes the key just typed. The tooltip style
        /// follows balloonEnabled before any tooltip is shown.
        /// </summary>
        private void ValidateHoursKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = hoursBox.Text;
                // An empty field is not an error here: it falls through to the else branch, hides
                // the tooltip and dispatches the hours command just like valid digits do.
                if (hoursBox.Text != StringTable.EmptyText() && !IsNumeric(text))
                {
                    errorToolTip.SetToolTip(hoursBox, StringTable.LoadString1841());
                    // The tooltip is anchored at the horizontal middle and bottom edge of the box
                    // and stays up for 5000 ms.
                    errorToolTip.Show(StringTable.LoadString1841(), hoursBox, hoursBox.Width / 2, hoursBox.Height, 5000);
                    // This handler only ever turns submission off; it never sets canSubmit or the
                    // run button back to true itself.
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1636());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1842() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1843() + balloonEnabled + StringTable.Separator() + hoursBox.Text);
            }
        }

        /// <summary>
        /// Follows the same pattern as the hours check, but reads minutesBox and dispatches its own
        /// command string.
        /// </summary>
        private void ValidateMinutesKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = minutesBox.Text;
                if (minutesBox.Text != StringTable.EmptyText() && !IsNumeric(text))
                {
                    errorToolTip.SetToolTip(minutesBox, StringTable.LoadString1841());
                    errorToolTip.Show(StringTable.LoadString1841(), minutesBox, minutesBox.Width / 2, minutesBox.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1540());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1844() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1845() + balloonEnabled + StringTable.Separator() + minutesBox.Text);
            }
        }

        /// <summary>
        /// Follows the same pattern, applied to durationText with its own command string.
        /// </summary>
        private void ValidateSecondsKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = durationText.Text;
                if (durationText.Text != StringTable.EmptyText() && !IsNumeric(text))
                {
                    errorToolTip.SetToolTip(durationText, StringTable.LoadString1841());
                    errorToolTip.Show(StringTable.LoadString1841(), durationText, durationText.Width / 2, durationText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1541());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1846() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1847() + balloonEnabled + StringTable.Separator() + durationText.Text);
            }
        }

        /// <summary>
        /// When focus leaves the hours field, its command is dispatched only for numeric content.
        /// Because IsNumeric accepts an empty string, a field that was cleared also dispatches.
        /// Text that contains any non-digit dispatches nothing.
        /// </summary>
        private void ValidateHoursLeave(object sender, EventArgs e)
        {
            try
            {
                string text = hoursBox.Text;
                if (hoursBox.Text != null && IsNumeric(text))
                {
                    HandleCommand(StringTable.ResolveString1636());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1848() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1849() + hoursBox.Text);
            }
        }

        /// <summary>
        /// The leave check for minutesBox mirrors the hours version, with the minutes command
        /// string.
        /// </summary>
        private void ValidateMinutesLeave(object sender, EventArgs e)
        {
            try
            {
                string text = minutesBox.Text;
                if (minutesBox.Text != null && IsNumeric(text))
                {
                    HandleCommand(StringTable.ResolveString1540());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1850() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1851() + minutesBox.Text);
            }
        }

        /// <summary>
        /// The leave check for durationText mirrors the hours version, with the seconds command
        /// string.
        /// </summary>
        private void ValidateSecondsLeave(object sender, EventArgs e)
        {
            try
            {
                string text = durationText.Text;
                if (durationText.Text != null && IsNumeric(text))
                {
                    HandleCommand(StringTable.ResolveString1541());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1852() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1853() + durationText.Text);
            }
        }

        private void ApplyTriggerPlaceholder(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1633());
        }

        /// <summary>
        /// Like the other placeholder handlers, but RefreshDayState is called as well. It is called
        /// only when the placeholder was actually removed.
        /// </summary>
        private void ClearDayPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (dayBox.Text == StringTable.LoadString1743())
                {
                    dayBox.Text = StringTable.EmptyText();
                    dayBox.TextAlign = HorizontalAlignment.Right;
                    dayBox.Font = new Font(StringTable.GetString1226(), 8f);
                    RefreshDayState();
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1854() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1855() + dayBox.Text);
            }
        }

        private void ClearMonthPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (dayText.Text == StringTable.LoadString1744())
                {
                    dayText.Text = StringTable.EmptyText();
                    dayText.TextAlign = HorizontalAlignment.Right;
                    dayText.Font = new Font(StringTable.GetString1226(), 8f);
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1856() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1857() + dayText.Text);
            }
        }

        /// <summary>
        /// The day and month key checks both dispatch the same command string, so either field
        /// leads to the same update.
        /// </summary>
        private void ValidateDayKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = dayBox.Text;
                if (dayBox.Text != StringTable.EmptyText() && !IsNumeric(text))
                {
                    errorToolTip.SetToolTip(dayBox, StringTable.LoadString1841());
                    errorToolTip.Show(StringTable.LoadString1841(), dayBox, dayBox.Width / 2, dayBox.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1638());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1858() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1859() + dayBox.Text);
            }
        }

        /// <summary>
        /// Follows the same digit check, applied to dayText.
        /// </summary>
        private void ValidateMonthKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = dayText.Text;
                if (dayText.Text != StringTable.EmptyText() && !IsNumeric(text))
                {
                    errorToolTip.SetToolTip(dayText, StringTable.LoadString1841());
                    errorToolTip.Show(StringTable.LoadString1841(), dayText, dayText.Width / 2, dayText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1638());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1860() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1861() + dayText.Text);
            }
        }

        /// <summary>
        /// Rebuilds portCombo only when the repeat choice moves to or from one specific value.
        /// Choosing that value cuts the list to its first entry. Leaving it restores all seven
        /// entries at indexes 0 to 6 and selects the first. A change between two other values
        /// leaves the list untouched. For example, going from A to the special value gives one
        /// item; from the special value to B gives seven; from B to C gives no change.
        /// </summary>
        private void RefreshTriggerItems()
        {
            if (repeatCombo.Text == StringTable.ResolveString1584())
            {
                portCombo.Items.Clear();
                portCombo.Items.Insert(0, StringTable.ResolveString1589());
                portCombo.SelectedIndex = 0;
            }
            else if (lastTriggerType == StringTable.ResolveString1584())
            {
                portCombo.Items.Clear();
                portCombo.Items.Insert(0, StringTable.ResolveString1589());
                portCombo.Items.Insert(1, StringTable.ResolveString1590());
                portCombo.Items.Insert(2, StringTable.ResolveString1591());
                portCombo.Items.Insert(3, StringTable.ResolveString1592());
                portCombo.Items.Insert(4, StringTable.ResolveString1593());
                portCombo.Items.Insert(5, StringTable.ResolveString1594());
                portCombo.Items.Insert(6, StringTable.ResolveString1595());
                portCombo.SelectedIndex = 0;
            }
            // This is stored after the comparison so the next call can compare against the choice
            // that was made before it.
            lastTriggerType = repeatCombo.Text;
        }

        /// <summary>
        /// The list is rebuilt before the command is dispatched, so HandleCommand sees portCombo's
        /// new items and selection.
        /// </summary>
        private void OnTriggerTypeChanged(object sender, EventArgs e)
        {
            try
            {
                RefreshTriggerItems();
                HandleCommand(StringTable.ResolveString1638());
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1862() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1863() + isRefreshing + StringTable.Separator() + monthCombo.Text + StringTable.Separator() + requireConfirm);
            }
        }

        private void ApplyTriggerDefault(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1638());
        }

        /// <summary>
        /// Fills monthCombo with running process names, but only while isRefreshing is set. The
        /// flag is cleared at the end, so later calls do nothing until it is set again. If an
        /// exception is thrown earlier, the flag stays set and the next call tries again.
        /// </summary>
        private void LoadProcessList()
        {
            try
            {
                if (isRefreshing)
                {
                    // A leftover marker entry is removed and the combo text is reset through empty
                    // to a loading string before the list is filled.
                    if (monthCombo.Items.IndexOf(StringTable.ResolveString1678()) >= 0)
                    {
                        monthCombo.Items.Remove(StringTable.ResolveString1678());
                        monthCombo.Text = StringTable.EmptyText();
                        monthCombo.Text = StringTable.LoadString1864();
                    }
                    if (requireConfirm)
                    {
                        monthCombo.Font = new Font(StringTable.GetString1226(), 8f, FontStyle.Italic);
                    }
                    monthCombo.Font = new Font(StringTable.GetString1226(), 8f);
                    // Processes are sorted by name first, so the duplicate filter below keeps the
                    // first process of each name in that order.
                    IOrderedEnumerable<global::System.Diagnostics.Process> sortedProcesses = global::System.Diagnostics.Process.GetProcesses().OrderBy(process => process.ProcessName.ToString());
                    List<global::System.Diagnostics.Process> uniqueProcesses = new List<global::System.Diagnostics.Process>();
                    int index;
                    foreach (global::System.Diagnostics.Process process in sortedProcesses)
                    {
                        bool duplicate = false;
                        // Process.ToString includes the process name, so this inner scan drops any
                        // process whose name has already been seen. The scan compares against the
                        // whole kept list, so it grows with the square of the process count.
                        foreach (global::System.Diagnostics.Process existing in uniqueProcesses)
                        {
                            if (existing.ToString() == process.ToString())
                            {
                                duplicate = true;
                            }
                        }
                        if (!duplicate)
                        {
                            uniqueProcesses.Add(process);
                        }
                    }
                    index = 0;
                    foreach (global::System.Diagnostics.Process process in uniqueProcesses)
                    {
                        // One process name given by the string table is left out. Every other name
                        // gets a fixed suffix appended.
                        if (process.ProcessName.ToString() != StringTable.ResolveString1681())
                        {
                            // Inserting at an index that counts up keeps the sorted order, and
                            // places the names ahead of any items already in the list.
                            monthCombo.Items.Insert(index, process.ProcessName.ToString() + StringTable.GetString1200());
                            index++;
                        }
                    }
                    monthCombo.Text = StringTable.EmptyText();
                    // DropDown style lets the user type a name that is not in the list as well as
                    // pick one.
                    monthCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    isRefreshing = false;
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1862() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1863() + isRefreshing + StringTable.Separator() + monthCombo.Text + StringTable.Separator() + requireConfirm);
            }
        }

        /// <summary>
        /// The list is loaded and opened unless confirmation is required and the rule's trigger is
        /// already systemprocess. Because of the short-circuit, rule is read only when
        /// requireConfirm is true.
        /// </summary>
        private void OnProcessBoxDropDown(object sender, EventArgs e)
        {
            try
            {
                if (!requireConfirm || rule.GetTriggerID() != Trigger.systemprocess)
                {
                    LoadProcessList();
                    monthCombo.DroppedDown = true;
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1865() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1866() + requireConfirm + StringTable.Separator() + rule.GetTriggerID());
            }
        }

        /// <summary>
        /// Works the same way as UserProcessKeyDown but on monthCombo. It drops the character
        /// before the caret on Space and throws, then logs, when the caret is at 0.
        /// </summary>
        private void ProcessNameKeyDown(object sender, KeyEventArgs e)
        {
            string text = StringTable.EmptyText();
            int caret = 0;
            try
            {
                if (e.KeyCode == Keys.Space)
                {
                    if (monthCombo.SelectionStart == monthCombo.Text.Length)
                    {
                        monthCombo.Text = monthCombo.Text.Substring(0, monthCombo.SelectionStart - 1);
                        monthCombo.SelectionStart = monthCombo.Text.Length;
                    }
                    else
                    {
                        text = monthCombo.Text.ToString();
                        caret = monthCombo.SelectionStart;
                        monthCombo.Text = monthCombo.Text.Substring(0, caret - 1);
                        monthCombo.Text = monthCombo.Text + text.Substring(caret, text.Length - caret);
                        monthCombo.SelectionStart = caret - 1;
                    }
                }
                HandleCommand(StringTable.ResolveString1639());
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1867() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1868() + e.KeyCode + StringTable.Separator() + text + StringTable.Separator() + monthCombo.Text + StringTable.Separator() + caret);
            }
        }

        private void ApplyProcessDefault(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1639());
        }

        /// <summary>
        /// When confirmation is required, this rebuilds the service list from the installed
        /// services each time the box drops down. The list is in the order GetServices returns,
        /// with no sorting.
        /// </summary>
        private void OnServiceBoxDropDown(object sender, EventArgs e)
        {
            try
            {
                if (requireConfirm)
                {
                    if (box.Items.IndexOf(StringTable.ResolveString1598()) >= 0)
                    {
                        box.Items.Remove(StringTable.ResolveString1598());
                        box.Text = StringTable.EmptyText();
                        box.Text = StringTable.LoadString1864();
                    }
                    box.Font = new Font(StringTable.GetString1226(), 8f);
                    // Clear removes every item, including any marker left by the removal step just
                    // above.
                    box.Items.Clear();
                    ServiceController[] services = ServiceController.GetServices();
                    int index = 0;
                    ServiceController[] array = services;
                    foreach (ServiceController service in array)
                    {
                        // Each service has its own try, so one entry whose display name cannot be
                        // read is logged and skipped while the others are still added.
                        try
                        {
                            box.Items.Insert(index, service.DisplayName.ToString());
                            index++;
                        }
                        catch (Exception ex)
                        {
                            controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1869() + ex.Message + StringTable.Suffix());
                            controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1870() + service.DisplayName.ToString());
                        }
                    }
                    // DropDownList style allows only listed services to be chosen; typed text is
                    // not accepted.
                    box.DropDownStyle = ComboBoxStyle.DropDownList;
                    box.DroppedDown = true;
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1871() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1872() + requireConfirm + StringTable.Separator() + box.Text);
            }
        }

        /// <summary>
        /// Fills the service box once per isHidden flag. The flag is cleared before any other work,
        /// so a failure later in this method does not make it run again.
        /// </summary>
        private void OnServiceBoxRefresh(object sender, EventArgs e)
        {
            try
            {
                if (isHidden)
                {
                    isHidden = false;
                    if (box.Items.IndexOf(StringTable.ResolveString1598()) >= 0)
                    {
                        box.Items.Remove(StringTable.ResolveString1598());
                        box.Text = StringTable.EmptyText();
                        box.Text = StringTable.LoadString1864();
                    }
                    // Existing items are cleared only when confirmation is required. Otherwise the
                    // sorted names are inserted at the front of whatever the box already holds.
                    if (requireConfirm)
                    {
                        box.Items.Clear();
                    }
                    box.Font = new Font(StringTable.GetString1226(), 8f);
                    IOrderedEnumerable<ServiceController> services = ServiceController.GetServices().OrderBy(service => service.DisplayName);
                    int index = 0;
                    foreach (ServiceController service in services)
                    {
                        box.Items.Insert(index, service.DisplayName.ToString());
                        index++;
                    }
                    // Without confirmation the box is left blank. With confirmation it shows the
                    // first stored page item.
                    if (!requireConfirm)
                    {
                        box.Text = StringTable.EmptyText();
                    }
                    else
                    {
                        box.Text = pageItems[0];
                    }
                    box.DropDownStyle = ComboBoxStyle.DropDownList;
                    box.DroppedDown = true;
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1873() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1874() + requireConfirm + StringTable.Separator() + box.Text + StringTable.Separator() + isHidden);
            }
        }

        private void ApplyServiceDefault(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1640());
        }

        private void ResetServiceMessage(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1640());
        }

        private void ApplyProcessMessage(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1639());
        }

        /// <summary>
        /// When confirmation is required, this reloads the process list, which only happens if
        /// isRefreshing is set. It then shows the first stored page item if the rule's trigger is
        /// systemprocess, or clears the text if it is not.
        /// </summary>
        private void OnProcessBoxSelected(object sender, EventArgs e)
        {
            try
            {
                if (requireConfirm)
                {
                    LoadProcessList();
                    if (rule.GetTriggerID() == Trigger.systemprocess)
                    {
                        monthCombo.Text = pageItems[0];
                    }
                    else
                    {
                        monthCombo.Text = StringTable.EmptyText();
                    }
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1875() + ex.Message + StringTable.Suffix());
                // The Debug entry reads rule.GetTriggerID, so it is written only when rule exists;
                // otherwise the logging itself would throw.
                if (rule != null)
                {
                    controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1876() + requireConfirm + StringTable.Separator() + rule.GetTriggerID() + StringTable.Separator() + monthCombo.Text);
                }
            }
        }

        /// <summary>
        /// Runs once per comboReady flag, and only when confirmation is required. An italic loading
        /// text stays visible while PopulateProcessList fills titleCombo. After that the regular
        /// font and DropDown style are restored.
        /// </summary>
        private void OnUserProcessBoxRefresh(object sender, EventArgs e)
        {
            try
            {
                if (requireConfirm && comboReady)
                {
                    comboReady = false;
                    if (titleCombo.Items.IndexOf(StringTable.ResolveString1678()) >= 0)
                    {
                        titleCombo.Items.Remove(StringTable.ResolveString1678());
                        titleCombo.Text = StringTable.EmptyText();
                    }
                    titleCombo.Font = new Font(StringTable.GetString1226(), 8f, FontStyle.Italic);
                    titleCombo.Text = StringTable.LoadString1864();
                    PopulateProcessList();
                    titleCombo.Text = StringTable.EmptyText();
                    titleCombo.Font = new Font(StringTable.GetString1226(), 8f);
                    titleCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    // The first stored page item is put back only when the rule's trigger is
                    // UserProcess; for any other trigger the box is left empty.
                    if (rule.GetTriggerID() == Trigger.UserProcess)
                    {
                        titleCombo.Text = pageItems[0];
                    }
                    else
                    {
                        titleCombo.Text = StringTable.EmptyText();
                    }
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1877() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1876() + requireConfirm + StringTable.Separator() + comboReady + StringTable.Separator() + titleCombo.Text);
            }
        }

        private void ApplyUserProcessDefault(object sender, EventArgs e)
        {
            HandleCommand(StringTable.ResolveString1620());
        }

        /// <summary>
        /// Clears the placeholder in quarterText and gives it the same right-aligned 8-point
        /// regular text as the other numeric fields.
        /// </summary>
        private void ClearYearPlaceholder(object sender, EventArgs e)
        {
            try
            {
                if (quarterText.Text == StringTable.LoadString1761())
                {
                    quarterText.Text = StringTable.EmptyText();
                    quarterText.TextAlign = HorizontalAlignment.Right;
                    quarterText.Font = new Font(StringTable.GetString1226(), 8f);
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1878() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1879() + quarterText.Text);
            }
        }

        /// <summary>
        /// Follows the same digit check, on quarterText. On failure its Debug entry also records
        /// canSubmit and the run button state.
        /// </summary>
        private void ValidateYearKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string text = quarterText.Text;
                if (quarterText.Text != StringTable.EmptyText() && !IsNumeric(text))
                {
                    errorToolTip.SetToolTip(quarterText, StringTable.LoadString1841());
                    errorToolTip.Show(StringTable.LoadString1841(), quarterText, quarterText.Width / 2, quarterText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    HandleCommand(StringTable.ResolveString1641());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1880() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1881() + balloonEnabled + StringTable.Separator() + quarterText.Text + StringTable.Separator() + canSubmit + StringTable.Separator() + runButton.Enabled);
            }
        }

        /// <summary>
        /// Like the other leave checks, an empty or all-digit quarterText dispatches its command
        /// and any other text dispatches nothing.
        /// </summary>
        private void ValidateYearLeave(object sender, EventArgs e)
        {
            try
            {
                string text = quarterText.Text;
                if (quarterText.Text != null && IsNumeric(text))
                {
                    HandleCommand(StringTable.ResolveString1641());
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1882() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1883() + quarterText.Text);
            }
        }

        /// <summary>
        /// Entering the address box removes its placeholder and switches to left-aligned,
        /// left-to-right text. The hint tooltip then appears on every entry, whether or not the
        /// placeholder was there.
        /// </summary>
        private void ShowAddressTip(object sender, EventArgs e)
        {
            try
            {
                if (addressBox.Text == StringTable.LoadString1772())
                {
                    addressBox.Text = StringTable.EmptyText();
                    addressBox.TextAlign = HorizontalAlignment.Left;
                    addressBox.RightToLeft = RightToLeft.No;
                    addressBox.Font = new Font(StringTable.GetString1226(), 8f);
                }
                if (balloonEnabled)
                {
                    addressToolTip.IsBalloon = true;
                }
                else
                {
                    addressToolTip.IsBalloon = false;
                }
                addressToolTip.SetToolTip(addressBox, StringTable.LoadString1884());
                addressToolTip.Show(StringTable.LoadString1884(), addressBox, addressBox.Width / 2, addressBox.Height, 5000);
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1885() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1886() + balloonEnabled + StringTable.Separator() + addressBox.Text);
            }
        }

        /// <summary>
        /// The port field is treated as showing its placeholder when it holds the placeholder text
        /// or uses an italic font. Either case empties it and switches it to a regular font.
        /// </summary>
        private void ShowPortTip(object sender, EventArgs e)
        {
            try
            {
                if (hourText.Text == StringTable.LoadString1773() || hourText.Font.Italic)
                {
                    hourText.Text = StringTable.EmptyText();
                    hourText.TextAlign = HorizontalAlignment.Right;
                    hourText.Font = new Font(StringTable.GetString1226(), 8f);
                }
                if (balloonEnabled)
                {
                    portToolTip.IsBalloon = true;
                }
                else
                {
                    portToolTip.IsBalloon = false;
                }
                portToolTip.SetToolTip(hourText, StringTable.LoadString1887());
                portToolTip.Show(StringTable.LoadString1887(), hourText, hourText.Width / 2, hourText.Height, 5000);
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1888() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1889() + balloonEnabled + StringTable.Separator() + hourText.Text);
            }
        }

        /// <summary>
        /// Checks the address and the port on each key press. The two checks are separate, so both
        /// tooltips can be visible at once.
        /// </summary>
        private void ValidatePortKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // && binds tighter than ||, so this reads as (Tab pressed and placeholder text) or
                // italic font. An italic field is therefore cleared on any key, not only Tab.
                if (e.KeyCode == Keys.Tab && hourText.Text == StringTable.LoadString1773() || hourText.Font.Italic)
                {
                    hourText.Text = StringTable.EmptyText();
                    hourText.TextAlign = HorizontalAlignment.Right;
                    hourText.Font = new Font(StringTable.GetString1226(), 8f);
                }
                string address = addressBox.Text;
                // IsValidAddress is called only for non-empty text; an empty address goes straight
                // to the error branch.
                if (address != StringTable.EmptyText() && IsValidAddress(address))
                {
                    addressToolTip.Hide(this);
                }
                else
                {
                    if (balloonEnabled)
                    {
                        addressToolTip.IsBalloon = true;
                    }
                    else
                    {
                        addressToolTip.IsBalloon = false;
                    }
                    addressToolTip.SetToolTip(addressBox, StringTable.LoadString1890());
                    addressToolTip.Show(StringTable.LoadString1891(), addressBox, addressBox.Width / 2, addressBox.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                if (balloonEnabled)
                {
                    errorToolTip.IsBalloon = true;
                }
                else
                {
                    errorToolTip.IsBalloon = false;
                }
                string port = hourText.Text;
                if (hourText.Text != StringTable.EmptyText() && !IsNumeric(port))
                {
                    errorToolTip.SetToolTip(hourText, StringTable.LoadString1841());
                    errorToolTip.Show(StringTable.LoadString1841(), hourText, hourText.Width / 2, hourText.Height, 5000);
                    canSubmit = false;
                    runButton.Enabled = false;
                }
                else
                {
                    errorToolTip.Hide(this);
                    // Conversion happens only when both the port and the address are filled in. An
                    // empty port skips it, which avoids converting an empty string.
                    if (port != null && port != StringTable.EmptyText() && addressBox.Text != StringTable.EmptyText())
                    {
                        // Convert.ToInt32 throws OverflowException when the digits exceed the int
                        // range, for example "99999999999". The outer catch then logs it, and the
                        // button state from the earlier steps stays as it was.
                        portNumber = Convert.ToInt32(port);
                        // Only the upper bound is checked, since the digit check already rules out
                        // a minus sign. For example, "8080" gives 8080, which is below 65536, so
                        // the port command is dispatched. "70000" fails and shows the range
                        // message instead.
                        if (portNumber < 65536)
                        {
                            errorToolTip.Hide(this);
                            HandleCommand(StringTable.ResolveString1642());
                        }
                        else
                        {
                            if (balloonEnabled)
                            {
                                errorToolTip.IsBalloon = true;
                            }
                            else
                            {
                                errorToolTip.IsBalloon = false;
                            }
                            errorToolTip.SetToolTip(hourText, StringTable.LoadString1892());
                            errorToolTip.Show(StringTable.LoadString1892(), hourText, hourText.Width / 2, hourText.Height, 5000);
                            canSubmit = false;
                            runButton.Enabled = false;
                        }
                    }
                }
                // As a last step, submission is turned off if either field is empty, even when the
                // port branch above dispatched nothing.
                if (hourText.Text == StringTable.EmptyText() || addressBox.Text == StringTable.EmptyText())
                {
                    canSubmit = false;
                    runButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Write(LogLevel.Error, StringTable.LoadString1893() + ex.Message + StringTable.Suffix());
                controller.Host.Logger.Write(LogLevel.Debug, StringTable.LoadString1894() + balloonEnabled + StringTable.Separator() + hourText.Text + StringTable.Separator() + addressBox.Text + StringTable.Separator() + canSubmit + StringTable.Separator() + runButton.Enabled);
            }
        }
    }
}
