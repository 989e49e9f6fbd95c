/*
 * Keeps the rules grid and the one-row events grid in step with calls that may come from worker
 * threads, and saves rule changes to the profile file. Each grid method first returns if
 * IsShuttingDown() is true. If the grid needs an invoke, it re-posts itself to the UI thread with
 * the same arguments: AddRow does this with a blocking Invoke and the others with BeginInvoke.
 * Only on the UI thread does it touch rows, fonts and back colors. The fields focusedRowIndex,
 * focusedRuleGroup, alwaysOn, pendingActivation and lastToggleTime carry the highlighted row and
 * the focus state from one ShowActiveRule call to the next, while MarkRuleExecuted and
 * ApplyRuleStatus edit a rule, push the list into activeProfile and write all profiles through
 * SaveCompressed and WriteCompressedFile.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using AutoStandByPro;
using Localization;
using static o;

namespace AutoStandByUi
{

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends a row built from cells, sets it bold or regular, selects it and then calls Bx().
        /// The new row's index is read from Rows.Count before the add, so in a grid that already
        /// has 3 rows the new row is at index 3 and is the one that gets styled and selected.
        /// </summary>
        public void AddRow(string[] cells, bool bold)
        {
            // Starts at 0 so that the catch block can still log a value if reading Rows.Count
            // throws.
            int rowIndex = 0;
            try
            {       
                rowIndex = rulesGrid.Rows.Count;

                if (IsShuttingDown())
                {
                    return;
                }
                // Invoke blocks the caller until the UI thread has added the row, so the row
                // exists by the time AddRow returns to a worker thread.
                if (rulesGrid.InvokeRequired)
                {
                    ArgumentsHandler handler = new ArgumentsHandler(AddRow);
                    Invoke(handler, new object[] { cells, bold });
                }
                else
                {
                    // Builds one log line from every cell value, with a StringTable separator
                    // after each.
                    string text = StringTable.R();
                    foreach (string cell in cells)
                    {
                        text += cell + StringTable.CA();
                    }
                    Logger.A(ActivityLog.bwd, StringTable.Hv() + text);
                    DataGridViewRowCollection rows = rulesGrid.Rows;
                    {
                        // The string array is passed as the params object[] of Rows.Add, so the
                        // strings fill the columns in order from the first column.
                        object[] values = cells;
                        rows.Add(values);
                        if (bold)
                        {
                            // A new Font is made from the grid's own font each time, so only the
                            // style differs from the other rows.
                            rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new System.Drawing.Font(rulesGrid.Font, activeFontStyle);
                        }
                        else
                        {
                            rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new System.Drawing.Font(rulesGrid.Font, FontStyle.Regular);
                        }
                        rulesGrid.Rows[rowIndex].Selected = true;
                        Bx();
                    }
                }
                // A cross-thread call reaches this logging twice: once inside the re-posted call
                // and once more in the original call after Invoke returns.
                if (VerboseLogging)
                {
                    Logger.A(ActivityLog.C, StringTable.HW() + cells + StringTable.CA() + rowIndex.ToString() + StringTable.CA() + rulesGrid.Rows.Count.ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, the message at D level and the stack trace and arguments
                // at C level, and are not rethrown to the caller.
                Logger.A(ActivityLog.D, StringTable.Hw() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.HX() + ex.StackTrace + StringTable.D());         
                if (rulesGrid != null && rulesGrid.Rows != null)
                {
                    Logger.A(ActivityLog.C, StringTable.Hx() + cells + StringTable.CA() + rowIndex.ToString() + StringTable.CA() + bold.ToString() + StringTable.CA() + rulesGrid.Rows.Count.ToString());
                }
            }
        }
        
        /// <summary>
        /// Rewrites the status and details cells (columns 3 and 4) of an existing row and resets
        /// its font. An index at or past Rows.Count is skipped without a message, and a negative
        /// index reaches the grid indexer, which throws; that exception is caught and logged below.
        /// </summary>
        public void UpdateRow(int rowIndex, string status, string details, bool bold)
        {
            int rowCount = 0;
            try
            {
                // Read before the shutdown check so that the log shows the row count at call time
                // next to the count after the change.
                rowCount = rulesGrid.Rows.Count;

                if (IsShuttingDown())
                {
                    return;
                }
                if (rulesGrid.InvokeRequired)
                {
                    LogEntryHandler handler = new LogEntryHandler(UpdateRow);
                    // BeginInvoke only queues the update and returns at once, so the worker thread
                    // does not wait for the grid.
                    BeginInvoke(handler, new object[] { rowIndex, status, details, bold });
                }
                else
                {
                    if (rowIndex < rulesGrid.Rows.Count)
                    {
                        rulesGrid.Rows[rowIndex].Cells[3].Value = status;
                        rulesGrid.Rows[rowIndex].Cells[4].Value = details;
                        if (bold)
                        {
                            rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new System.Drawing.Font(rulesGrid.Font, activeFontStyle);
                        }
                        else
                        {
                            rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new System.Drawing.Font(rulesGrid.Font, FontStyle.Regular);
                            // Clearing bold also clears the running highlight. A row whose back
                            // color equals activeColor goes back to defaultRowColor, and any other
                            // back color is kept.
                            if (rulesGrid.Rows[rowIndex].DefaultCellStyle.BackColor == activeColor)
                            {
                                rulesGrid.Rows[rowIndex].DefaultCellStyle.BackColor = defaultRowColor;
                            }
                        }
                    }
                }
                if (VerboseLogging)
                {
                    Logger.A(ActivityLog.C, StringTable.HY() + rowCount.ToString() + StringTable.CA() + rowIndex.ToString() + StringTable.CA() + status + StringTable.CA() + details + StringTable.CA() + bold.ToString() + StringTable.CA() + rulesGrid.Rows.Count.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.Hy() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.HZ() + ex.StackTrace + StringTable.D());         
                if (rulesGrid != null && rulesGrid.Rows != null)
                {
                    Logger.A(ActivityLog.C, StringTable.HY() + rowCount.ToString() + StringTable.CA() + rowIndex.ToString() + StringTable.CA() + status + StringTable.CA() + details + StringTable.CA() + bold.ToString() + StringTable.CA() + rulesGrid.Rows.Count.ToString());
                }
            }
        }

        /// <summary>
        /// Works like UpdateRow but also writes state into column 2, so it updates columns 2, 3 and
        /// 4 together with the same bounds guard and font handling.
        /// </summary>
        public void UpdateRowDetails(int rowIndex, string state, string status, string details, bool bold)
        {
            int rowCount = 0;
            try
            {
                rowCount = rulesGrid.Rows.Count;

                if (IsShuttingDown())
                {
                    return;
                }
                if (rulesGrid.InvokeRequired)
                {
                    NotifyHandler handler = new NotifyHandler(UpdateRowDetails);
                    BeginInvoke(handler, new object[] { rowIndex, state, status, details, bold });
                }
                else
                {
                    // Same guard as UpdateRow: indexes at or beyond the row count are ignored.
                    if (rowIndex < rulesGrid.Rows.Count)
                    {
                        rulesGrid.Rows[rowIndex].Cells[2].Value = state;
                        rulesGrid.Rows[rowIndex].Cells[3].Value = status;
                        rulesGrid.Rows[rowIndex].Cells[4].Value = details;
                        if (bold)
                        {
                            rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new System.Drawing.Font(rulesGrid.Font, activeFontStyle);
                        }
                        else
                        {
                            rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new System.Drawing.Font(rulesGrid.Font, FontStyle.Regular);
                            if (rulesGrid.Rows[rowIndex].DefaultCellStyle.BackColor == activeColor)
                            {
                                rulesGrid.Rows[rowIndex].DefaultCellStyle.BackColor = defaultRowColor;
                            }
                        }
                    }
                }
                if (VerboseLogging)
                {
                    Logger.A(ActivityLog.C, StringTable.Hz() + rowCount.ToString() + StringTable.CA() + rowIndex.ToString() + StringTable.CA() + state + StringTable.CA() + status + StringTable.CA() + details + StringTable.CA() + bold.ToString() + StringTable.CA() + rulesGrid.Rows.Count.ToString());
                }
            }
            catch (Exception ex)
            {
                // Uses the same error message keys as UpdateRow; only the argument dump below
                // differs.
                Logger.A(ActivityLog.D, StringTable.Hy() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.HZ() + ex.StackTrace + StringTable.D());         
                if (rulesGrid != null && rulesGrid.Rows != null)
                {
                    Logger.A(ActivityLog.C, StringTable.Hz() + rowCount.ToString() + StringTable.CA() + rowIndex.ToString() + StringTable.CA() + state + StringTable.CA() + status + StringTable.CA() + details + StringTable.CA() + bold.ToString() + StringTable.CA() + rulesGrid.Rows.Count.ToString());
                }
            }
        }

        /// <summary>
        /// Puts title and details into the first row of eventsGrid. While isPaused is true, it also
        /// moves the activeColor highlight in rulesGrid to rowIndex and may give that row keyboard
        /// focus. The focus fields record which row and rule group are highlighted between calls.
        /// </summary>
        public void ShowActiveRule(int rowIndex, string title, string details, bool isRuleEvent, int ruleGroup)
        {
            try
            {     

                if (IsShuttingDown())
                {
                    return;
                }
                // Re-posts only when both grids report that an invoke is needed.
                if (eventsGrid.InvokeRequired && rulesGrid.InvokeRequired)
                {
                    LogEntryDetailHandler handler = new LogEntryDetailHandler(ShowActiveRule);
                    BeginInvoke(handler, new object[] { rowIndex, title, details, isRuleEvent, ruleGroup });
                }
                else
                {
                    eventsGrid.Rows[0].Cells[0].Value = title;

                    // A title longer than RetryLimit + 12 characters that contains none of the
                    // three marker strings is cut to that length and given a suffix, and the full
                    // title plus details go into the tooltip. With RetryLimit 8, a 30-character
                    // title keeps its first 20 characters. The text colors are left unchanged on
                    // this path.
                    if (title.Length > RetryLimit + 12 && !(title.Contains(StringTable.hA()) || title.Contains(StringTable.ha()) || title.Contains(StringTable.hB())))
                    {
                        eventsGrid.Rows[0].Cells[0].Value = title.Substring(0, RetryLimit + 12) + StringTable.hb();
                        eventsGrid.Rows[0].Cells[0].ToolTipText = title + StringTable.hC() + details;
                    }
                    else
                    {
                        // Short or marked titles set the colors: a title with the hB marker turns
                        // the events text dark red and the status label InactiveProfile, and any
                        // other title turns them green and ActiveProfile.
                        if (title.Contains(StringTable.hB()))
                        {
                            // red
                            eventsGrid.DefaultCellStyle.ForeColor = Color.DarkRed;
                            statusLabel.ForeColor = Profile.InactiveProfile;
                        }
                        else
                        {
                            // green
                            eventsGrid.DefaultCellStyle.ForeColor = Color.DarkGreen;
                            statusLabel.ForeColor = Profile.ActiveProfile;
                        }
                        eventsGrid.Rows[0].Cells[0].Value = title;
                    }
                    eventsGrid.Rows[0].Cells[1].Value = details;
                    // The rules grid highlight and focus are handled only while isPaused is true;
                    // otherwise only the events row changes.
                    if (isPaused)
                    {
                        // A title equal to RuleEngine.btr removes the highlight from the focused
                        // row and sets both focus fields to -1, which the later checks treat as no
                        // focused row.
                        if (title == RuleEngine.btr)
                        {
                            if (focusedRowIndex >= 0)
                            {
                                rulesGrid.Rows[focusedRowIndex].DefaultCellStyle.BackColor = defaultRowColor;
                            }
                            focusedRowIndex = -1;
                            focusedRuleGroup = -1;
                        }
                        else
                        {
                            // Nothing changes when the event is for the row that is already
                            // focused.
                            if (focusedRowIndex != rowIndex)
                            {
                                if (focusedRowIndex >= 0 && focusedRowIndex < rulesGrid.Rows.Count)
                                {
                                    if (rulesGrid.Rows[focusedRowIndex] != null)
                                    {
                                        // The old row loses its highlight for any non-rule event,
                                        // or when ruleEngine reports that its rule group is no
                                        // longer active. An old row whose group is still active
                                        // keeps activeColor next to the new one.
                                        if ((isRuleEvent && ruleEngine.IsRuleActive(focusedRuleGroup) == false) || !isRuleEvent)
                                        {
                                            rulesGrid.Rows[focusedRowIndex].DefaultCellStyle.BackColor = defaultRowColor;
                                        }
                                    }
                                }
                                if (rowIndex >= 0 && rowIndex < rulesGrid.Rows.Count)
                                {
                                    if (rulesGrid.Rows[rowIndex] != null)
                                    {
                                        rulesGrid.Rows[rowIndex].DefaultCellStyle.BackColor = activeColor;
                                        focusedRowIndex = rowIndex;
                                        focusedRuleGroup = ruleGroup;
                                        // Focus handling is skipped while detailsForm or
                                        // ruleDialog is open (not null and not disposed), so the
                                        // grid does not take focus from an open dialog. The new
                                        // row is still highlighted.
                                        if (detailsForm == null || (detailsForm != null && detailsForm.IsDisposed == true))
                                        {
                                            if (ruleDialog == null || (ruleDialog != null && ruleDialog.IsDisposed == true))
                                            {                                               
                                                // The first rule event seen while alwaysOn is true
                                                // records the time, sets pendingActivation and
                                                // clears alwaysOn. A non-rule event sets alwaysOn
                                                // again.
                                                if (isRuleEvent && alwaysOn == true)
                                                {
                                                    lastToggleTime = DateTime.Now;
                                                    pendingActivation = true;
                                                    alwaysOn = false;
                                                }
                                                else
                                                {
                                                    if (!isRuleEvent)
                                                    {
                                                        alwaysOn = true;
                                                    }
                                                }                                              
                                                // Non-rule events move focus at once. Rule events
                                                // move it only when pendingActivation is set and
                                                // more than 2 seconds have passed since
                                                // lastToggleTime, and the pending flag is then
                                                // cleared. For example, a rule event at t=0 with
                                                // alwaysOn true does not focus, because 0 seconds
                                                // have passed. A later rule event for another row at
                                                // t=3 does focus and clears the pending flag.
                                                if (!isRuleEvent || ((DateTime.Now - lastToggleTime).TotalSeconds > 2 && pendingActivation == true))
                                                {
                                                    rulesGrid.CurrentCell = rulesGrid.Rows[focusedRowIndex].Cells[0];
                                                    rulesGrid.Focus();
                                                    if (isRuleEvent)
                                                    {
                                                        pendingActivation = false;
                                                    }
                                                }                                               
                                            }
                                        }
                                    }
                                }
                            }
                        }                        
                    }                    
                }
                // The dump includes all the focus state fields, so the log shows the result of the
                // branches above.
                if (VerboseLogging)
                {
                    Logger.A(ActivityLog.C, StringTable.hc() + rowIndex.ToString() + StringTable.CA() + title + StringTable.CA() + details + StringTable.CA() + isRuleEvent.ToString() + StringTable.CA() + ruleGroup.ToString() + StringTable.CA() + focusedRowIndex.ToString() + StringTable.CA() + lastToggleTime.ToString() + StringTable.CA() + pendingActivation.ToString() + StringTable.CA() + alwaysOn.ToString() + StringTable.CA() + isPaused.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.hD() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.hd() + ex.StackTrace + StringTable.D());      
                Logger.A(ActivityLog.C, StringTable.hc() + rowIndex.ToString() + StringTable.CA() + title + StringTable.CA() + details + StringTable.CA() + isRuleEvent.ToString() + StringTable.CA() + ruleGroup.ToString() + StringTable.CA() + focusedRowIndex.ToString() + StringTable.CA() + lastToggleTime.ToString() + StringTable.CA() + pendingActivation.ToString() + StringTable.CA() + alwaysOn.ToString() + StringTable.CA() + isPaused.ToString());        
            }
        }

        /// <summary>
        /// Clears the highlight of rule rows for which ruleEngine.ShouldPreventSleep(index,
        /// preventSleep) returns false. Rows that pass are left as they are.
        /// </summary>
        public void RefreshRuleColors(bool preventSleep, bool refresh)
        {
            try
            {

                if (IsShuttingDown())
                {
                    return;
                }
                if (rulesGrid.InvokeRequired)
                {
                    StateChangeHandler handler = new StateChangeHandler(RefreshRuleColors);
                    BeginInvoke(handler, new object[] { preventSleep, refresh });
                }
                else
                {
                    // Grid rows are counted only over rules whose ActiveRule is true. With
                    // ActiveRule values false, true, true, rule indexes 1 and 2 map to grid rows 0
                    // and 1.
                    int row = 0;
                    for (int index = 0; index < rules.Count; index++)
                    {
                        // ElementAt is called on each pass to reach the rule at this index.
                        if (rules.ElementAt(index).ActiveRule)
                        {
                            if (ruleEngine.ShouldPreventSleep(index, preventSleep) == false)
                            {
                                rulesGrid.Rows[row].DefaultCellStyle.BackColor = defaultRowColor;
                            }
                            row++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log records the rule count and activeColor; the exception is not rethrown.
                Logger.A(ActivityLog.D, StringTable.hE() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.he() + rules.Count.ToString() + StringTable.CA() + activeColor.ToString());
            }
        }

        /// <summary>
        /// Goes through the rules whose third status field equals the hF string, mapping each one
        /// in turn to the next grid row. Any of them that ruleEngine reports as active gets
        /// activeColor. This method only sets highlights and never clears them.
        /// </summary>
        public void SelectRunningRules(int rowIndex)
        {
            try
            {

                if (IsShuttingDown())
                {
                    return;
                }
                if (rulesGrid.InvokeRequired)
                {
                    ProgressHandler handler = new ProgressHandler(SelectRunningRules);
                    BeginInvoke(handler, new object[] { rowIndex });
                }
                else
                {
                    int row = 0;
                    for (int index = 0; index < rules.Count; index++)
                    {
                        // The row counter advances only for rules that pass this status test, so
                        // grid row n is the n-th such rule.
                        if (rules.ElementAt(index).GetStatus()[2] == StringTable.hF())
                        {
                            if (ruleEngine.IsRuleActive(index) == true)
                            {
                                if (detailsForm == null || (detailsForm != null && detailsForm.IsDisposed == true))
                                {
                                    if (ruleDialog == null || (ruleDialog != null && ruleDialog.IsDisposed == true))
                                    {
                                        // The current cell is moved to each matching row in turn,
                                        // so when several rules match, the last one ends up with
                                        // focus. This is skipped while a dialog is open.
                                        rulesGrid.CurrentCell = rulesGrid.Rows[row].Cells[0];
                                        rulesGrid.Focus();
                                    }
                                }
                                rulesGrid.Rows[row].DefaultCellStyle.BackColor = activeColor;
                            }
                            row++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.hE() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.he() + rules.Count.ToString() + StringTable.CA() + activeColor.ToString());
            }
        }

        /// <summary>
        /// Works like SelectRunningRules, but maps grid rows over rules whose ActiveRule is true
        /// and highlights those for which ruleEngine.IsDisplayHeld returns true.
        /// </summary>
        public void SelectEnabledRules(int rowIndex)
        {
            try
            {

                if (IsShuttingDown())
                {
                    return;
                }
                if (rulesGrid.InvokeRequired)
                {
                    IndexHandler handler = new IndexHandler(SelectEnabledRules);
                    BeginInvoke(handler, new object[] { rowIndex });
                }
                else
                {
                    int row = 0;

                    for (int index = 0; index < rules.Count; index++)
                    {
                        if (rules.ElementAt(index).ActiveRule)
                        {
                            if (ruleEngine.IsDisplayHeld(index) == true)
                            {
                                if (detailsForm == null || (detailsForm != null && detailsForm.IsDisposed == true))
                                {
                                    if (ruleDialog == null || (ruleDialog != null && ruleDialog.IsDisposed == true))
                                    {
                                        // As above, focus ends on the last matching row unless a
                                        // dialog is open.
                                        rulesGrid.CurrentCell = rulesGrid.Rows[row].Cells[0];
                                        rulesGrid.Focus();
                                    }
                                }
                                rulesGrid.Rows[row].DefaultCellStyle.BackColor = activeColor;
                            }
                            row++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.hf() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.hG() + rules.Count.ToString() + StringTable.CA() + activeColor.ToString());
            }
        }

        /// <summary>
        /// Stamps the rule's after-period with the current time and keeps its two stored strings,
        /// then saves every profile. Returns false on shutdown, on a failed save or on an
        /// exception. A cross-thread call returns true as soon as the work is queued, before
        /// anything is saved.
        /// </summary>
        public bool MarkRuleExecuted(Rule rule)
        {
            string[] period = null;
            try
            {

                if (IsShuttingDown())
                {
                    return false;
                }
                if (rulesGrid.InvokeRequired)
                {
                    RuleMatchHandler handler = new RuleMatchHandler(MarkRuleExecuted);
                    BeginInvoke(handler, new object[] { rule });
                    return true;
                }
                else
                {
                    Logger.A(ActivityLog.bwd, StringTable.hg() + rule + StringTable.HP());       
                    // Rules are found by GetId() - 1, so ids are 1-based positions in rules: id 1
                    // is rules[0]. An id of 0 or above rules.Count throws, and the exception is
                    // caught below.
                    object[] afterPeriod = rules[rule.GetId() - 1].TriggerSettings.GetAfterPeriod();
                    // The first two elements are cast to string; any other type throws
                    // InvalidCastException, which the catch block handles.
                    period = new string[] { (string)afterPeriod[0], (string)afterPeriod[1] };
                    // One timestamp is taken and used for both copies so the stored rule and the
                    // passed rule hold the same time.
                    DateTime now = System.DateTime.Now;
                    rules[rule.GetId() - 1].TriggerSettings.SetAfterPeriod(period[0], period[1], now);
                    // The passed rule is updated as well as the list entry, because the caller
                    // keeps using its own reference.
                    rule.TriggerSettings.SetAfterPeriod(period[0], period[1], now);
                    // The edited list is pushed into activeProfile before the profiles list is
                    // written, so the write contains the new time.
                    activeProfile.SetRules(rules);
                    // SaveCompressed logs the error and may show a message box itself; this branch
                    // only adds rule-specific log lines.
                    if (SaveCompressed<List<Profile>>(profiles, profilePath))
                    {
                        Logger.A(ActivityLog.bwd, StringTable.hH() + rule + StringTable.hh());                     
                        if (VerboseLogging)
                        {
                            Logger.A(ActivityLog.C, StringTable.hI() + rule + StringTable.CA() + period[0] + StringTable.CA() + period[1] + StringTable.CA() + profilePath + StringTable.CA() + (rule.GetId() - 1).ToString());
                        }
                        return true;
                    }
                    else
                    {
                        Logger.A(ActivityLog.D, StringTable.hi());
                        Logger.A(ActivityLog.D, StringTable.hJ() + rule);                 
                        if (rulesGrid != null && period != null)
                        {
                            Logger.A(ActivityLog.C, StringTable.hI() + rule + StringTable.CA() + period[0] + StringTable.CA() + period[1] + StringTable.CA() + profilePath + StringTable.CA() + (rule.GetId() - 1).ToString());
                        }     
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.hj() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.hK() + ex.StackTrace + StringTable.D());         
                if (rulesGrid != null && period != null)
                {
                    Logger.A(ActivityLog.C, StringTable.hI() + rule + StringTable.CA() + period[0] + StringTable.CA() + period[1] + StringTable.CA() + profilePath + StringTable.CA() + (rule.GetId() - 1).ToString());
                }     
                return false;
            }
        }

        /// <summary>
        /// Sets the rule's status text to hL, keeps its other flags, optionally calls
        /// engine.C(slot), then saves every profile. Bx() is called only after a successful save.
        /// It returns values the same way as MarkRuleExecuted, including true for a call that was
        /// only queued.
        /// </summary>
        public bool ApplyRuleStatus(RuleEngine engine, Rule rule, int slot)
        {
            try
            {
                if (IsShuttingDown())
                {
                    return false;
                }
                if (rulesGrid.InvokeRequired)
                {
                    FilterHandler handler = new FilterHandler(ApplyRuleStatus);
                    BeginInvoke(handler, new object[] { engine, rule, slot });
                    return true;
                }
                else
                {
                    Logger.A(ActivityLog.bwd, StringTable.hk() + rule + StringTable.HP());    
                    // The rule's own flags are passed back unchanged, so only the third argument,
                    // the status text, is different. The list entry is updated first and then the
                    // caller's reference.
                    rules[rule.GetId() - 1].SetStatus(rule.forced, rule.confirm, StringTable.hL(), rule.ResetAfterExecution, rule.ExecuteEvenInPreventSleepHibernation, rule.DisableAfterExecution);
                    rule.SetStatus(rule.forced, rule.confirm, StringTable.hL(), rule.ResetAfterExecution, rule.ExecuteEvenInPreventSleepHibernation, rule.DisableAfterExecution);
                    // A negative slot skips the engine call, and the status and save still go
                    // ahead.
                    if (slot >= 0)
                    {
                        engine.C(slot);
                    }
                    activeProfile.SetRules(rules);
                    // The profiles are written only after the engine call, so an exception thrown
                    // from it leaves the file unchanged.
                    if (SaveCompressed<List<Profile>>(profiles, profilePath))
                    {
                        Logger.A(ActivityLog.bwd, StringTable.hH() + rule + StringTable.hl());               
                        if (VerboseLogging)
                        {
                            Logger.A(ActivityLog.C, StringTable.hM() + rule + StringTable.CA() + rule.forced + StringTable.CA() + rule.confirm + StringTable.CA() + rule.ExecuteEvenInPreventSleepHibernation.ToString() + StringTable.CA() + rule.DisableAfterExecution.ToString() + StringTable.CA() + profilePath + StringTable.CA() + (rule.GetId() - 1).ToString());
                        }
                        Bx();
                        return true;
                    }
                    else
                    {
                        Logger.A(ActivityLog.D, StringTable.hi());
                        Logger.A(ActivityLog.D, StringTable.hm() + rule);                   
                        if (rulesGrid != null)
                        {
                            Logger.A(ActivityLog.C, StringTable.hM() + rule + StringTable.hN() + rule.forced + StringTable.CA() + rule.confirm + StringTable.CA() + rule.ExecuteEvenInPreventSleepHibernation.ToString() + StringTable.CA() + rule.DisableAfterExecution.ToString() + StringTable.CA() + profilePath + StringTable.CA() + (rule.GetId() - 1).ToString());
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.hn() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.hO() + ex.StackTrace + StringTable.D());         
                if (rulesGrid != null)
                {
                    Logger.A(ActivityLog.C, StringTable.hM() + rule + StringTable.hN() + rule.forced + StringTable.CA() + rule.confirm + StringTable.CA() + rule.ExecuteEvenInPreventSleepHibernation.ToString() + StringTable.CA() + rule.DisableAfterExecution.ToString() + StringTable.CA() + profilePath + StringTable.CA() + (rule.GetId() - 1).ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Enables or disables the whole form and logs which one. There is no try block here, so
        /// any exception reaches the caller. Cross-thread calls are checked against the form rather
        /// than a grid.
        /// </summary>
        public void SetEnabledState(bool enabled)
        {

            if (IsShuttingDown())
            {
                return;
            }
            if (InvokeRequired)
            {
                VisibilityHandler handler = new VisibilityHandler(SetEnabledState);
                BeginInvoke(handler, new object[] { enabled });
                return;
            }
            if (enabled)
            {
                Logger.A(ActivityLog.bwd, StringTable.ho());
            }
            else
            {
                Logger.A(ActivityLog.bwd, StringTable.hP());
            }

            // Setting Form.Enabled to false also blocks input to every child control until it is
            // set back to true.
            Enabled = enabled;
        }

        /// <summary>
        /// Serializes an object to disk. Used to store AutoStandBy Pro profiles.
        /// </summary>
        public bool SaveCompressed<T>(T value, string path)
        {
            try
            {
                // Any exception from the write is caught below, so callers only need to check the
                // returned bool.
                if (VerboseLogging)
                {
                    Logger.A(ActivityLog.C, StringTable.Cn() + path + StringTable.aT());      
                }
                WriteCompressedFile(value, path);
                return true;
            }
            catch (Exception ex)
            {
                Logger.A(ActivityLog.D, StringTable.CO() + path + StringTable.Co() + ex.Message);  
                Logger.A(ActivityLog.C, StringTable.hp() + ex.StackTrace + StringTable.D());       
                // The error dialog is skipped when SilentMode is on; the log entries are written
                // either way.
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.CO() + path + StringTable.Co() + ex.Message, StringTable.hQ(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the value, serialized and compressed, to a temporary file beside the path, then puts it in the path's
        /// place, so that a write that fails leaves the file there as it was.
        /// </summary>
        public static void WriteCompressedFile<T>(T value, string path)
        {
            // The temp file sits beside the target with ".tmp" added, so "profiles.dat" is written
            // first as "profiles.dat.tmp". FileMode.Create overwrites a temp file left by an
            // earlier failed write.
            string tempPath = path + ".tmp";
            using (FileStream fileStream = File.Open(tempPath, FileMode.Create))
            {
                // Disposing the inner GZipStream first writes the last compressed block before the
                // file stream closes, so the temp file is complete before it is swapped in.
                using (GZipStream zipStream = new GZipStream(fileStream, CompressionMode.Compress))
                {
                    // BinaryFormatter needs every object reachable from value to be serializable;
                    // otherwise Serialize throws and the target file is left as it was.
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(zipStream, value);
                }
            }
            // File.Replace needs the destination to exist, so a first save moves the temp file
            // into place instead. No backup is kept, because the backup path is null.
            if (File.Exists(path))
            {
                // Errors from opening, serializing, replacing or moving reach the caller;
                // SaveCompressed is the wrapper that turns them into a false return.
                File.Replace(tempPath, path, null);
            }
            else
            {
                File.Move(tempPath, path);
            }
        }

        /// <summary>
        /// Shows the profiles panel, then opens a new rule dialog through detailsForm, which must
        /// not be null when this handler runs.
        /// </summary>
        private void OnDialogClosing(object sender, EventArgs e)
        {
            ShowProfilesPanel();
            detailsForm.OpenNewRuleDialog();
        }

        /// <summary>
        /// Same as OnDialogClosing, but does not open a new rule dialog.
        /// </summary>
        private void OnDialogClosingSimple(object sender, EventArgs e)
        {
            ShowProfilesPanel();
        }

        /// <summary>
        /// Restores the main window before showing the profiles panel and opening a new rule dialog
        /// through detailsForm.
        /// </summary>
        private void OnDialogClosed(object sender, EventArgs e)
        {
            RestoreWindow();
            ShowProfilesPanel();
            detailsForm.OpenNewRuleDialog();
        }

        /// <summary>
        /// Restores the window and shows the profiles panel, without opening a new rule dialog.
        /// </summary>
        private void OnDialogClosedSimple(object sender, EventArgs e)
        {
            RestoreWindow();
            ShowProfilesPanel();
        }

        /// <summary>
        /// Runs an external command with no window and reads its standard output. Each line that
        /// contains the hS marker is checked for five substrings, and a fixed fragment is added to
        /// the result for each one found. The result starts from StringTable.R() and is returned as
        /// built so far, even after an error.
        /// </summary>
        private string ReadSystemPowerState()
        {
            string result = StringTable.R();
            try
            {
                Process process = new Process
                {
                    StartInfo = {
                        FileName = StringTable.hq()
                    }
                };
                string query = StringTable.hR();
                // String.Format gets an empty argument array, so the concatenated text is used as
                // the whole format string.
                process.StartInfo.Arguments = String.Format(StringTable.hr() + query + StringTable.D(), new object[0]);
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.Start();
                // All output is read before WaitForExit, so a child that fills the output pipe
                // cannot block while this thread waits for it to exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();
                // Output is parsed only for exit code 0; any other code returns the starting value
                // unchanged.
                if (exitCode == 0)
                {
                    using (StringReader reader = new StringReader(output))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Every matching line is checked, so if two lines contain the marker
                            // and one substring, that substring's fragment is added twice.
                            if (line.Contains(StringTable.hS()))
                            {
                                // A missing substring only writes a console line; it does not stop
                                // the loop or change the result.
                                if (line.Contains(StringTable.hs()))
                                {
                                    result += StringTable.hT();
                                }
                                else
                                {
                                    Console.WriteLine(StringTable.ht());
                                }
                                if (line.Contains(StringTable.hU()))
                                {
                                    result += StringTable.hu();
                                }
                                else
                                {
                                    Console.WriteLine(StringTable.hV());
                                }
                                if (line.Contains(StringTable.hv()))
                                {
                                    result += StringTable.hW();
                                }
                                else
                                {
                                    Console.WriteLine(StringTable.hw());
                                }
                                if (line.Contains(StringTable.hX()))
                                {
                                    result += StringTable.hx();
                                }
                                else
                                {
                                    Console.WriteLine(StringTable.hY());
                                }
                                if (line.Contains(StringTable.hy()))
                                {
                                    result += StringTable.hZ();
                                }
                                else
                                {
                                    Console.WriteLine(StringTable.hz());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures to start or read the process are logged and shown unless SilentMode is
                // on, and the method then returns whatever it has built so far.
                Logger.A(ActivityLog.D, StringTable.IA() + ex.Message + StringTable.D());
                Logger.A(ActivityLog.C, StringTable.Ia() + ex.StackTrace + StringTable.D());       
                if (!SilentMode)
                {
                    MessageBox.Show(StringTable.IA() + ex.Message + StringTable.D(), StringTable.IB(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false only when all five of powerStatus.b, C, c, D and J are false, and returns
        /// true as soon as any one of them is set.
        /// </summary>
        private bool HasActionFlags()
        {
            if (!powerStatus.b && !powerStatus.C && !powerStatus.c && !powerStatus.D && !powerStatus.J)
            {
                return false;
            }
            return true;
        }
    }
}
