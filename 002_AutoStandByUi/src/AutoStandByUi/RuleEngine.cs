/*
 * Keeps per-rule state in parallel arrays indexed by each rule's position in the rule list, and
 * answers questions about that state. A sweep over the list turns off rules that can no longer
 * fire: a one-time trigger whose moment has passed, a service trigger whose service is gone, or an
 * after-period trigger whose countdown has run out. It then reports how many rules it turned off.
 * Index-based queries combine the sleepHeld and displayHeld flags with the allSuspended switch and
 * a caller-supplied condition to decide whether a rule keeps the system or the display awake.
 * Every method catches its own exceptions and logs them through the main form's logger instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using AutoStandByPro;

namespace AutoStandByUi
{
    public partial class RuleEngine
    {
        private MainForm mainForm;
        private object[] ruleObjects;
        /// <summary>
        /// The rule list; its Count bounds the index checks in the query methods, and the per-rule
        /// arrays below use the same positions.
        /// </summary>
        private List<Rule> rules;
        public bool isRunning;
        private DataGridView ruleGrid;
        private DataGridView statusGrid;
        private bool[] firstRuleStates;
        private bool[] secondRuleStates;
        private bool[] thirdRuleStates;
        public int[] triggerIds;
        public bool[] enabledRules;
        public bool isPaused;
        private double primaryValue;
        private double secondaryValue;
        private bool stateFlag;
        private m[] ruleItems;
        public bool[] hasWarned;
        public bool[] isLocked;
        public double timeoutSeconds;
        public string statusText;
        public string logPath;
        public bool[] skipped;
        /// <summary>
        /// Per-rule flag that is enough on its own: when set and allSuspended is false, CanActivate
        /// and the sleep branch of ShouldPreventSleep return true without looking at conditionMet.
        /// </summary>
        private bool[] sleepHeld;
        /// <summary>
        /// Per-rule flag that counts only together with the caller's conditionMet argument and
        /// allSuspended, except in IsDisplayHeld, which returns it as stored.
        /// </summary>
        private bool[] displayHeld;
        private int[] ruleCounters;
        private System.Net.NetworkInformation.IPGlobalProperties ipProperties;
        private System.Net.IPEndPoint[] listeners;
        private System.Net.NetworkInformation.TcpConnectionInformation[] tcpConnections;
        private IdleTimeMonitor idleMonitor;
        private int idleCounter;
        private CountdownForm[] countdownForms;
        private int currentIndex;
        private bool[] timerArmed;
        /// <summary>
        /// Set by StopTimer; StartTimer does not clear it.
        /// </summary>
        private bool[] timerStopped;
        /// <summary>
        /// When true, the queries report that no rule holds anything. The exceptions are
        /// IsDisplayHeld, and ShouldPreventSleep for an action type other than the two it tests.
        /// </summary>
        private bool allSuspended;
        private int ruleCount;
        private bool[] timerElapsed;
        private bool busy;
        /// <summary>
        /// Per-rule action kind; ShouldPreventSleep compares it against PreventDisplaySleep and
        /// PreventSleepHibernation.
        /// </summary>
        private int[] actionTypes;
        /// <summary>
        /// One Stopwatch per rule. StartTimer restarts it and StopTimer stops it, so a null slot
        /// makes either call throw, and that exception is caught and logged.
        /// </summary>
        private Stopwatch[] timers;
        /// <summary>
        /// Duration recorded by StartTimer next to the matching Stopwatch; StopTimer resets it to
        /// 0.
        /// </summary>
        private double[] timerDurations;
        private double[] timerRemaining;
        private volatile bool stopRequested;
        /// <summary>
        /// Walks all rules once, turns off those that can no longer fire, and adds one report entry
        /// per rule it turns off. The index argument goes unchanged to ApplyRuleStatus for every
        /// rule turned off, whichever rule that is.
        /// </summary>
        private void CheckExpiredRules(int index)
        {
            try
            {
                mainForm.Logger.A(ActivityLog.bwd, Localization.StringTable.GetString2293());
                System.DateTime[] dates;
                string[] values;
                object[] periodData;
                double elapsedSeconds;
                double remainingSeconds;
                int disabledCount = 0;
                // The report starts with two heading pieces, and each entry appended below begins
                // with KC().
                string report = Localization.StringTable.GetString2294();
                report += Localization.StringTable.GetString2295();
                // Each rule has its own try block, so a failure on one rule is logged and the
                // sweep moves on to the next.
                foreach (Rule rule in rules)
                {
                    try
                    {
                        if (mainForm.VerboseLogging)
                        {
                            mainForm.Logger.A(ActivityLog.C, Localization.StringTable.GetString2296() + rule.ToString());
                        }
                        int triggerId = rule.GetTriggerID();
                        switch (triggerId)
                        {
                            case 0:
                                // Trigger 0 is checked only for active rules; inactive ones are
                                // left untouched.
                                if (rule.ActiveRule == true)
                                {
                                    if (Trigger.IsOnced(rule.TriggerSettings) == true)
                                    {
                                        dates = rule.TriggerSettings.GetUserDateSelection();
                                        // The date comes from dates[0] and the time of day from
                                        // dates[1]. Each of the three TimeSpan parts is read by
                                        // formatting dates[1].TimeOfDay with a format string and
                                        // parsing the result as an integer.
                                        System.TimeSpan time = new System.TimeSpan(Convert.ToInt32(dates[1].TimeOfDay.ToString(Localization.StringTable.ResolveString1699())), Convert.ToInt32(dates[1].TimeOfDay.ToString(Localization.StringTable.ResolveString1700())), Convert.ToInt32(dates[1].TimeOfDay.ToString(Localization.StringTable.ResolveString1701())));
                                        // A combined moment strictly before now means the single
                                        // run is over, so the rule is deactivated and counted.
                                        if (dates[0].Date + time < System.DateTime.Now)
                                        {
                                            rule.Activate(false);
                                            report += Localization.StringTable.KC();
                                            report = report + rule.GetId() + Localization.StringTable.GetString2297() + dates[0].ToString(Localization.StringTable.GetString2298()) + Localization.StringTable.Er() + dates[1].ToString(Localization.StringTable.GetString2299()) + Localization.StringTable.GetString2300();
                                            mainForm.ApplyRuleStatus(this, rule, index);
                                            disabledCount++;
                                        }
                                    }
                                    else
                                    {
                                        // An active rule whose trigger is not one-time is never
                                        // deactivated here; its stored date and time are refreshed
                                        // instead.
                                        rule.TriggerSettings.UpdateDateTimeAfterReset();
                                    }
                                }
                                break;
                            case 7:
                                values = rule.TriggerSettings.GetWindowsService();
                                // The rule is deactivated only when it is active and the service
                                // named in values[0] is not found. The lookup runs even for
                                // inactive rules.
                                if (rule.DoesServiceExist(values[0]) == false && rule.ActiveRule == true)
                                {
                                    rule.Activate(false);
                                    report += Localization.StringTable.KC();
                                    report = report + rule.GetId() + Localization.StringTable.GetString2301() + values[0] + Localization.StringTable.GetString2302();
                                    mainForm.ApplyRuleStatus(this, rule, index);
                                    disabledCount++;
                                }
                                break;
                            case 8:
                                // periodData holds the amount text, the unit text and the start
                                // time at positions 0, 1 and 2. If a cast fails, the exception
                                // goes to the per-rule handler.
                                periodData = rule.TriggerSettings.GetAfterPeriod();
                                values = new string[2];
                                values[0] = (string)periodData[0];
                                values[1] = (string)periodData[1];
                                elapsedSeconds = DateTime.Now.Subtract((System.DateTime)periodData[2]).TotalSeconds;
                                // Elapsed seconds are rounded to a whole number with banker's
                                // rounding, so 12.5 becomes 12 and 13.5 becomes 14.
                                elapsedSeconds = Math.Round(elapsedSeconds, 0, MidpointRounding.ToEven);
                                // Non-numeric amount text makes Convert.ToInt32 throw, and the
                                // per-rule handler logs it.
                                remainingSeconds = Convert.ToInt32(values[0]);
                                string unit = values[1];
                                // The four unit branches scale the amount to seconds by 1, 60,
                                // 3600 and 86400, then subtract the elapsed time. For example, an
                                // amount of 2 in the ×60 unit, started 150 s ago, gives 120 − 150
                                // = −30. If the unit matches none of them, remainingSeconds keeps
                                // the raw amount with nothing subtracted.
                                if (unit == Localization.StringTable.ResolveString1579())
                                {
                                    remainingSeconds = remainingSeconds - elapsedSeconds;
                                }
                                else if (unit == Localization.StringTable.IY())
                                {
                                    remainingSeconds = (remainingSeconds * 60) - elapsedSeconds;
                                }
                                else if (unit == Localization.StringTable.Iv())
                                {
                                    remainingSeconds = (remainingSeconds * 60 * 60) - elapsedSeconds;
                                }
                                else if (unit == Localization.StringTable.ResolveString1580())
                                {
                                    remainingSeconds = (remainingSeconds * 60 * 60 * 24) - elapsedSeconds;
                                }
                                // Zero counts as run out, as does any negative value, but only an
                                // active rule is deactivated and counted.
                                if (remainingSeconds <= 0 && rule.ActiveRule == true)
                                {
                                    rule.Activate(false);
                                    report += Localization.StringTable.KC();
                                    report = report + rule.GetId() + Localization.StringTable.GetString2303() + values[0] + Localization.StringTable.ResolveString1552() + values[1] + Localization.StringTable.GetString2304();
                                    mainForm.ApplyRuleStatus(this, rule, index);
                                    disabledCount++;
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The per-rule failure is logged with the exception message only, so the
                        // entry does not name which rule failed.
                        mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2305() + ex.Message + Localization.StringTable.D());
                    }
                }
                // When no rule was turned off, nothing is shown or logged. One rule and several
                // rules use different texts, and the several-rules text also includes the count.
                if (disabledCount == 1)
                {
                    // The message box is skipped in SilentMode, but the log entry below is written
                    // either way.
                    if (MainForm.SilentMode == false)
                    {
                        _ = MessageBox.Show(Localization.StringTable.GetString2306() + report, Localization.StringTable.GetString2307(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    mainForm.Logger.A(ActivityLog.bwd, Localization.StringTable.GetString2308() + report);
                }
                if (disabledCount > 1)
                {
                    if (MainForm.SilentMode == false)
                    {
                        _ = MessageBox.Show(Localization.StringTable.GetString2309() + disabledCount + Localization.StringTable.GetString2310() + report, Localization.StringTable.GetString2307(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    mainForm.Logger.A(ActivityLog.bwd, Localization.StringTable.GetString2311() + disabledCount + Localization.StringTable.GetString2312() + report);
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-rule handlers, such as the opening log call or
                // building the report header, and uses the same message prefix.
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2305() + ex.Message + Localization.StringTable.D());
            }
        }
        /// <summary>
        /// Returns the rule's sleepHeld flag. It returns false when the list is null, the index is
        /// at or past Count, or allSuspended is set. A negative index passes the check, throws on
        /// the array read, and is logged, and the method returns false.
        /// </summary>
        public bool IsRuleActive(int index)
        {
            bool result = false;
            try
            {
                if (mainForm.VerboseLogging)
                {
                    mainForm.Logger.A(ActivityLog.C, Localization.StringTable.GetString2313() + index + Localization.StringTable.GetString2314());
                }
                if (rules != null && index < rules.Count && allSuspended == false)
                {
                    result = sleepHeld[index];
                }
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2315() + index + Localization.StringTable.GetString2316() + ex.Message + Localization.StringTable.D());
            }
            return result;
        }
        /// <summary>
        /// Returns true when sleepHeld is set, or when displayHeld is set and conditionMet is true;
        /// allSuspended forces false in both cases. For example, sleepHeld false, displayHeld true
        /// and conditionMet false give false.
        /// </summary>
        public bool CanActivate(int index, bool conditionMet)
        {
            bool result = false;
            try
            {
                if (mainForm.VerboseLogging)
                {
                    mainForm.Logger.A(ActivityLog.C, Localization.StringTable.GetString2313() + index + Localization.StringTable.GetString2317());
                }
                if (rules != null && index < rules.Count)
                {
                    if (sleepHeld[index] == true && allSuspended == false)
                    {
                        result = true;
                    }
                    else if ((displayHeld[index] == true) && (conditionMet != false) && allSuspended == false)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2315() + index + Localization.StringTable.GetString2316() + ex.Message + Localization.StringTable.D());
            }
            return result;
        }
        /// <summary>
        /// Restart sets the elapsed time to zero and starts counting, and the new duration replaces
        /// any earlier one. timerStopped is left as it was.
        /// </summary>
        private void StartTimer(double duration, int index)
        {
            try
            {
                timers[index].Restart();
                timerDurations[index] = duration;
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2318() + index + Localization.StringTable.Bg() + ex.Message + Localization.StringTable.D());
            }
        }
        /// <summary>
        /// Stops the rule's Stopwatch without resetting its elapsed time, clears the duration, and
        /// marks the timer as stopped.
        /// </summary>
        private void StopTimer(int index)
        {
            try
            {
                timers[index].Stop();
                timerDurations[index] = 0;
                timerStopped[index] = true;
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2319() + index + Localization.StringTable.Bg() + ex.Message + Localization.StringTable.D());
            }
        }
        /// <summary>
        /// Uses the same test as the second branch of CanActivate on its own, so a set sleepHeld
        /// flag does not make this return true.
        /// </summary>
        public bool IsHoldingDisplay(int index, bool conditionMet)
        {
            bool result = false;
            try
            {
                if (mainForm.VerboseLogging)
                {
                    mainForm.Logger.A(ActivityLog.C, Localization.StringTable.GetString2313() + index + Localization.StringTable.GetString2317());
                }
                if (rules != null && index < rules.Count)
                {
                    if ((displayHeld[index] == true) && (conditionMet != false) && allSuspended == false)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2315() + index + Localization.StringTable.GetString2316() + ex.Message + Localization.StringTable.D());
            }
            return result;
        }
        /// <summary>
        /// result starts as true. An action type that matches neither branch therefore returns
        /// true, and so does any exception, because every throw happens before result is
        /// reassigned. The other queries return false on failure.
        /// </summary>
        public bool ShouldPreventSleep(int index, bool conditionMet)
        {
            bool result = true;
            try
            {
                if (mainForm.VerboseLogging)
                {
                    mainForm.Logger.A(ActivityLog.C, Localization.StringTable.GetString2313() + index + Localization.StringTable.GetString2320());
                }
                // For display-only rules this is the same test as IsHoldingDisplay. Here
                // actionTypes is read before the rules bounds check.
                if (actionTypes[index] == AutoStandByPro.Action.PreventDisplaySleep)
                {
                    if (rules != null && index < rules.Count && (displayHeld[index] == true) && (conditionMet != false) && allSuspended == false)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (actionTypes[index] == AutoStandByPro.Action.PreventSleepHibernation)
                {
                    // For sleep and hibernation rules this gives the same decision as CanActivate.
                    if (rules != null && index < rules.Count)
                    {
                        if (sleepHeld[index] == true && allSuspended == false)
                        {
                            result = true;
                        }
                        else if ((displayHeld[index] == true) && (conditionMet != false) && allSuspended == false)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2315() + index + Localization.StringTable.GetString2316() + ex.Message + Localization.StringTable.D());
            }
            return result;
        }
        /// <summary>
        /// Returns the displayHeld flag as stored, ignoring both allSuspended and any condition. It
        /// returns false when the list is null or the index is at or past Count.
        /// </summary>
        public bool IsDisplayHeld(int index)
        {
            bool result = false;
            try
            {
                if (mainForm.VerboseLogging)
                {
                    mainForm.Logger.A(ActivityLog.C, Localization.StringTable.GetString2313() + index + Localization.StringTable.GetString2317());
                }
                if (rules != null && index < rules.Count)
                {
                    result = displayHeld[index];
                }
            }
            catch (Exception ex)
            {
                mainForm.Logger.A(ActivityLog.D, Localization.StringTable.GetString2315() + index + Localization.StringTable.GetString2321() + ex.Message + Localization.StringTable.D());
            }
            return result;
        }
    }
}
