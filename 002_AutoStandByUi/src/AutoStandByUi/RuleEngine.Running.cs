// The running half of the rule engine: the monitoring thread that evaluates the enabled rules of the active
// profile once a second, shows a firing rule's countdown (CountdownForm, through MainForm.ShowRuleDialog) and runs
// its action.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;
using Action = AutoStandByPro.Action;

namespace AutoStandByUi
{
    public partial class RuleEngine
    {
        /// <summary>
        /// Status text shown when no rule has a countdown or a hold to report.
        /// </summary>
        public static string btr = "Monitoring";

        private ApplicationSettings appSettings;
        private int[] rowIndexes;
        private bool[] rowBold;
        private bool[] snoozed;
        private Stopwatch pauseWatch = new Stopwatch();

        public void A(object owner)
        {
            Run(owner);
        }

        public void A()
        {
            Stop();
        }

        public void Stop()
        {
            // Only raises the flag. The row wait notices it within 100 ms, and the main loop
            // notices it after the current pass and its one-second sleep.
            stopRequested = true;
        }

        public bool IsStopped()
        {
            // Also true before the loop starts, since isRunning is set only after the rows are
            // shown.
            return stopRequested || !isRunning;
        }

        public void Run(object owner)
        {
            try
            {
                mainForm = (MainForm)owner;
                logPath = MainForm.logFilePath;
                // The cached items are expected in a fixed order: rules, flag, rule grid, status
                // grid. A wrong type throws, and the catch below logs it.
                ruleObjects = mainForm.GetCachedItems();
                rules = (List<Rule>)ruleObjects[0];
                stateFlag = (bool)ruleObjects[1];
                ruleGrid = (DataGridView)ruleObjects[2];
                statusGrid = (DataGridView)ruleObjects[3];
                appSettings = mainForm.GetSettings();
                // ruleCount is fixed for this run. Every per-rule array below is indexed by
                // position in rules, so rules added later are seen only after a restart.
                ruleCount = rules.Count;
                firstRuleStates = new bool[ruleCount];
                secondRuleStates = new bool[ruleCount];
                thirdRuleStates = new bool[ruleCount];
                triggerIds = new int[ruleCount];
                enabledRules = new bool[ruleCount];
                ruleItems = new m[ruleCount];
                hasWarned = new bool[ruleCount];
                snoozed = new bool[ruleCount];
                isLocked = new bool[ruleCount];
                skipped = new bool[ruleCount];
                sleepHeld = new bool[ruleCount];
                displayHeld = new bool[ruleCount];
                ruleCounters = new int[ruleCount];
                countdownForms = new CountdownForm[ruleCount];
                timerArmed = new bool[ruleCount];
                timerStopped = new bool[ruleCount];
                timerElapsed = new bool[ruleCount];
                actionTypes = new int[ruleCount];
                timers = new Stopwatch[ruleCount];
                timerDurations = new double[ruleCount];
                timerRemaining = new double[ruleCount];
                rowIndexes = new int[ruleCount];
                rowBold = new bool[ruleCount];
                idleMonitor = new IdleTimeMonitor(mainForm);
                ipProperties = IPGlobalProperties.GetIPGlobalProperties();
                // Tick count at start, passed to the window and to every countdown dialog this run
                // opens.
                currentIndex = Environment.TickCount;
                mainForm.SetScheduleIndex(currentIndex);
                mainForm.Logger.A(ActivityLog.bwd, "Rule monitoring started with " + ruleCount + " rule(s)");
                CheckExpiredRules(-1);
                List<string[]> rows = new List<string[]>();
                for (int index = 0; index < ruleCount; index++)
                {
                    Rule rule = rules[index];
                    actionTypes[index] = rule.GetActionID();
                    timers[index] = new Stopwatch();
                    ruleItems[index] = new m();
                    // -1 marks "no probe result yet"; CheckTrigger does not fire on it.
                    triggerIds[index] = -1;
                    rowIndexes[index] = -1;
                    // Only active rules get a row. rowIndexes maps rule position to row position,
                    // and -1 means the rule is skipped for the whole run. For example, if rule 0
                    // is inactive and rule 1 is active, rowIndexes[1] is 0.
                    if (rule.ActiveRule && !Pair.RuleStatusHelper.A(rule))
                    {
                        rowIndexes[index] = rows.Count;
                        string[] flags = rule.GetStatus();
                        rows.Add(new string[] { rule.GetId().ToString(), GetRuleText(rule), flags[0], flags[1], flags[2] });
                    }
                }
                // The window's thread shows the rows; this thread waits for it only until it is stopped, since a restart
                // joins it on that thread. A stopped engine's rows are not shown.
                IAsyncResult shown = mainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    if (!stopRequested)
                    {
                        mainForm.RemoveAllRows();
                        rows.ForEach(cells => mainForm.AddRow(cells, false));
                    }
                }));
                // Waits in 100 ms steps so that a Stop issued while the window thread is busy
                // still ends the wait.
                while (!stopRequested && !shown.AsyncWaitHandle.WaitOne(100))
                {
                }
                // Menus are enabled and isRunning is set only after the rows exist, so UI actions
                // never address rows that are not there yet.
                mainForm.SetPollingEnabled(true);
                mainForm.SetSecondaryEnabled(true);
                mainForm.SetTertiaryEnabled(true);
                mainForm.SetMenuEnabled(true);
                isRunning = true;
                // One pass per second. Countdown and snooze remaining times drop by 1 per pass, so
                // a slow pass stretches them.
                while (!stopRequested)
                {
                    EvaluateRules();
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends monitoring for this run; it is logged and not rethrown from the
                // thread.
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, "Rule monitoring failed. Error: \"" + ex.Message + "\"");
                ActivityLog.A(MainForm.logFilePath, ActivityLog.C, "Rule monitoring stack trace: " + ex.StackTrace);
            }
            finally
            {
                isRunning = false;
                // timerArmed is allocated after sleepHeld and displayHeld, so a non-null
                // timerArmed means all three exist. Clearing them drops every hold once monitoring
                // has stopped.
                if (timerArmed != null)
                {
                    for (int index = 0; index < ruleCount; index++)
                    {
                        timerArmed[index] = false;
                        sleepHeld[index] = false;
                        displayHeld[index] = false;
                    }
                }
                // mainForm is null when the owner cast itself failed.
                if (mainForm != null)
                {
                    mainForm.SetMenuEnabled(false);
                    mainForm.Logger.A(ActivityLog.bwd, "Rule monitoring stopped");
                }
            }
        }

        /// <summary>
        /// Restarts every rule from zero: timers, fired and countdown states, snoozes and probe
        /// counters. Disabled rules (secondRuleStates) and holds are kept. Does nothing before Run
        /// has allocated the arrays.
        /// </summary>
        public void B()
        {
            if (timers == null)
            {
                return;
            }
            mainForm.Logger.A(ActivityLog.bwd, "Rule monitoring restarts the rules' timers");
            for (int index = 0; index < ruleCount; index++)
            {
                timers[index].Reset();
                firstRuleStates[index] = false;
                thirdRuleStates[index] = false;
                hasWarned[index] = false;
                snoozed[index] = false;
                isLocked[index] = false;
                skipped[index] = false;
                timerArmed[index] = false;
                ruleCounters[index] = 0;
            }
        }

        public void C(int slot)
        {
            // Out-of-range slots and calls made before Run has allocated the arrays are ignored.
            if (secondRuleStates == null || slot < 0 || slot >= ruleCount)
            {
                return;
            }
            // Disables the rule for the rest of this run, releases its holds and strikes its row
            // out.
            secondRuleStates[slot] = true;
            sleepHeld[slot] = false;
            displayHeld[slot] = false;
            timerArmed[slot] = false;
            if (rowIndexes[slot] >= 0)
            {
                string[] flags = rules[slot].GetStatus();
                mainForm.UpdateRow(rowIndexes[slot], flags[1], flags[2], false);
                mainForm.StrikeOutRow(rowIndexes[slot]);
            }
        }

        private void EvaluateRules()
        {
            // Paused state: no rule is evaluated. The pause watch restarts only when the pause
            // begins, or when it begins again after isPaused was set.
            if (mainForm.IsCpuWatchEnabled)
            {
                if (!allSuspended || isPaused)
                {
                    allSuspended = true;
                    isPaused = false;
                    pauseWatch.Restart();
                    mainForm.RefreshRuleColors(false, true);
                }
                // Pause length from GetStatusCode minus elapsed seconds. Once this reaches 0,
                // StopWakeTimers is called on every pass until the pause ends.
                double pauseLeft = mainForm.GetStatusCode() - pauseWatch.Elapsed.TotalSeconds;
                if (pauseLeft <= 0)
                {
                    mainForm.StopWakeTimers();
                }
                statusText = StringTable.hA();
                // A remaining time of 365 days (31,536,000 s) or more is shown without a
                // countdown.
                mainForm.ShowActiveRule(-1, statusText, pauseLeft < 365 * 86400 ? FormatSeconds(pauseLeft) : string.Empty, false, -1);
                return;
            }
            if (!Profile.CheckAndSetupProfileStatus(mainForm.EnabledProfile))
            {
                if (!allSuspended)
                {
                    allSuspended = true;
                    mainForm.RefreshRuleColors(false, true);
                }
                statusText = StringTable.Text3403();
                mainForm.ShowActiveRule(-1, statusText, string.Empty, false, -1);
                return;
            }
            // Leaving a pause or an inactive profile restarts all rule timers, so the time spent
            // suspended does not count towards any rule.
            if (allSuspended)
            {
                allSuspended = false;
                pauseWatch.Reset();
                B();
            }
            // The TCP connection list is fetched at most once per pass and shared by all
            // network-connection rules.
            tcpConnections = null;
            bool holdChanged = false;
            bool holding = false;
            int nearest = -1;
            double nearestLeft = double.MaxValue;
            string nearestDetails = string.Empty;
            // Prevent rules go first, so their holds for this pass are recorded before any other
            // rule is checked.
            foreach (int index in Enumerable.Range(0, ruleCount).OrderBy(i => IsPrevent(i) ? 0 : 1))
            {
                Rule rule = rules[index];
                // Inactive rules, rules disabled in this run, and rules without a row are not
                // evaluated.
                if (!rule.ActiveRule || secondRuleStates[index] || rowIndexes[index] < 0)
                {
                    continue;
                }
                double left = -1;
                bool holds = false;
                try
                {
                    // A trigger that throws counts as not holding. It is logged only with verbose
                    // logging, so a failing rule does not flood the log once a second.
                    holds = CheckTrigger(index, rule, ref left);
                }
                catch (Exception ex)
                {
                    if (mainForm.VerboseLogging)
                    {
                        mainForm.Logger.A(ActivityLog.C, "Unable to check the trigger of rule " + rule + ". Error: \"" + ex.Message + "\"");
                    }
                }
                timerElapsed[index] = holds;
                string details = left >= 0 ? FormatSeconds(left) : string.Empty;
                if (IsPrevent(index))
                {
                    bool wasHeld = sleepHeld[index] || displayHeld[index];
                    if (actionTypes[index] == Action.PreventDisplaySleep)
                    {
                        displayHeld[index] = holds;
                    }
                    else
                    {
                        sleepHeld[index] = holds;
                    }
                    // holdChanged is raised only when a hold starts or ends, so the colours and
                    // selection are refreshed on change rather than every pass.
                    holdChanged |= wasHeld != holds;
                    holding |= holds;
                    SetRow(index, holds);
                    if (holds)
                    {
                        // A holding prevent rule becomes the reported rule with no countdown. A
                        // later rule's remaining time cannot be below 0, so it never replaces it;
                        // a running confirmation countdown does.
                        nearest = index;
                        nearestLeft = 0;
                        nearestDetails = string.Empty;
                    }
                    continue;
                }
                // A fired rule stays idle until its trigger stops holding, so a condition that
                // stays true fires only once.
                if (firstRuleStates[index])
                {
                    if (!holds)
                    {
                        firstRuleStates[index] = false;
                    }
                    SetRow(index, false);
                    continue;
                }
                if (thirdRuleStates[index])
                {
                    // The countdown dialog shares timerArmed and timerRemaining, and sees here
                    // whether the trigger still holds.
                    timerArmed[index] = holds;
                    // A skip, or a trigger that stops holding, closes the countdown without
                    // running anything.
                    if (skipped[index] || !holds)
                    {
                        thirdRuleStates[index] = false;
                        skipped[index] = false;
                        mainForm.SetTopMost(false);
                        SetRow(index, false);
                        continue;
                    }
                    // While isLocked is unset the countdown runs: 1 off per pass, never below 0.
                    if (!isLocked[index])
                    {
                        timerRemaining[index] = Math.Max(0, timerRemaining[index] - 1);
                        SetRow(index, true);
                        nearest = index;
                        nearestLeft = 0;
                        nearestDetails = FormatSeconds(timerRemaining[index]);
                        continue;
                    }
                    thirdRuleStates[index] = false;
                    mainForm.SetTopMost(false);
                    // Once isLocked is set the countdown is over: hasWarned set runs the action;
                    // otherwise the user declined it.
                    if (hasWarned[index])
                    {
                        ExecuteRule(index, rule);
                        continue;
                    }
                    mainForm.Logger.A(ActivityLog.bwd, "Rule " + rule + " was not run at the user's request");
                    if (appSettings.DisableRuleOnUserRequest)
                    {
                        DisableRule(index, rule);
                        continue;
                    }
                    // A declined rule is snoozed for GraceDuration passes before it can fire
                    // again.
                    snoozed[index] = true;
                    timerRemaining[index] = appSettings.GraceDuration;
                    SetRow(index, false);
                    continue;
                }
                if (!holds)
                {
                    // A trigger that stops holding also clears the snooze, so the next firing is
                    // not delayed.
                    snoozed[index] = false;
                    SetRow(index, timers[index].IsRunning);
                    // Among waiting rules, the one with the least time left is reported.
                    if (details.Length > 0 && left < nearestLeft)
                    {
                        nearest = index;
                        nearestLeft = left;
                        nearestDetails = details;
                    }
                    continue;
                }
                if (snoozed[index])
                {
                    // With GraceDuration 60, the rule can fire again on the 60th pass after it was
                    // declined, if its trigger still holds on that pass.
                    timerRemaining[index] = timerRemaining[index] - 1;
                    if (timerRemaining[index] > 0)
                    {
                        SetRow(index, false);
                        continue;
                    }
                    snoozed[index] = false;
                }
                // Another active rule blocks this one unless the rule is set to run anyway. With
                // ResetAfterExecution, its timer restarts, so the full wait applies once it is
                // unblocked.
                if (!rule.ExecuteEvenInPreventSleepHibernation && IsBlocked(index))
                {
                    if (rule.ResetAfterExecution)
                    {
                        StopTimer(index);
                    }
                    SetRow(index, false);
                    continue;
                }
                // SilentMode runs confirmable rules directly, without a countdown.
                if (rule.ConfirmAction && !MainForm.SilentMode)
                {
                    mainForm.Logger.A(ActivityLog.bwd, "Rule " + rule + " fired: its countdown is shown");
                    thirdRuleStates[index] = true;
                    isLocked[index] = false;
                    skipped[index] = false;
                    hasWarned[index] = false;
                    timerArmed[index] = true;
                    timerRemaining[index] = appSettings.ConfimDuration;
                    SetRow(index, true);
                    mainForm.SetTopMost(true);
                    // The arrays are passed by reference, so the dialog and this loop read and
                    // write the same entries; ref lets the dialog replace countdownForms.
                    mainForm.ShowRuleDialog(index, rule, timerArmed, timerRemaining, ref countdownForms, currentIndex);
                    continue;
                }
                ExecuteRule(index, rule);
            }
            if (holding)
            {
                // While any prevent rule holds, the idle timer is reset on every pass.
                PowerManager2.ResetIdleTimer();
            }
            if (holdChanged)
            {
                mainForm.RefreshRuleColors(true, true);
                mainForm.SelectRunningRules(0);
                mainForm.SelectEnabledRules(0);
            }
            if (nearest >= 0)
            {
                statusText = GetRuleText(rules[nearest]);
                mainForm.ShowActiveRule(rowIndexes[nearest], statusText, nearestDetails, IsPrevent(nearest), nearest);
            }
            else
            {
                statusText = btr;
                mainForm.ShowActiveRule(-1, btr, string.Empty, false, -1);
            }
        }

        private void ExecuteRule(int index, Rule rule)
        {
            mainForm.Logger.A(ActivityLog.bwd, "Rule " + rule + " fired: running its action");
            // Marked as fired first, so the rule does not run again while its trigger keeps
            // holding.
            firstRuleStates[index] = true;
            SetRow(index, false);
            int triggerId = rule.GetTriggerID();
            if (triggerId == Trigger.ByDate)
            {
                // A one-time date rule is disabled; a recurring one moves on to its next date.
                if (Trigger.IsOnced(rule.TriggerSettings))
                {
                    DisableRule(index, rule);
                }
                else
                {
                    rule.TriggerSettings.UpdateDateTimeAfterReset();
                }
            }
            else if (triggerId == Trigger.AfterSpecificTime && rule.ResetAfterExecution)
            {
                mainForm.MarkRuleExecuted(rule);
            }
            else if (rule.ResetAfterExecution)
            {
                StopTimer(index);
            }
            // A rule already disabled above is not disabled a second time.
            if (rule.DisableAfterExecution && !secondRuleStates[index])
            {
                DisableRule(index, rule);
            }
            // The action runs last, so the rule's state is already recorded when the machine
            // sleeps, restarts or shuts down.
            RunAction(rule);
        }

        private void DisableRule(int index, Rule rule)
        {
            mainForm.Logger.A(ActivityLog.bwd, "Rule " + rule + " is disabled");
            // Disables the rule for the rest of this run; EvaluateRules skips it from now on.
            secondRuleStates[index] = true;
            mainForm.ApplyRuleStatus(this, rule, index);
        }

        private void RunAction(Rule rule)
        {
            int action = rule.GetActionID();
            bool force = rule.ForceAction;
            bool done = false;
            if (action == Action.Sleep || action == Action.HybridSleep)
            {
                done = PowerManager2.Shutdown(force, null);
            }
            else if (action == Action.Hibernate)
            {
                done = PowerManager2.Hibernate(force);
            }
            else if (action == Action.LogoffCurrentUser)
            {
                done = PowerManager2.a(force);
            }
            else if (action == Action.LockComputer)
            {
                done = PowerManager2.LogOff();
            }
            else if (action == Action.Restart)
            {
                done = PowerManager2.b(force);
            }
            else if (action == Action.Shutdown || action == Action.ShutdownAndInstallUpdates)
            {
                done = PowerManager2.B(force);
            }
            else if (action == Action.CustomCommand)
            {
                // A missing parameter string is passed as empty.
                done = PowerManager2.RunElevated(rule.GetCustomCommand(), rule.GetCustomCommandParameters() ?? string.Empty, PowerManager2.IsElevated());
            }
            // An action id with no branch here leaves done false and is logged as failed.
            if (done)
            {
                mainForm.Logger.A(ActivityLog.bwd, "Action of rule " + rule + " requested");
            }
            else
            {
                mainForm.Logger.A(ActivityLog.D, "Action of rule " + rule + " failed. Error: \"" + PowerManager2.GetLastErrorText() + "\"");
            }
        }

        private bool CheckTrigger(int index, Rule rule, ref double left)
        {
            // Returns whether the trigger fires now. left receives the seconds still to wait, and
            // stays -1 when the trigger has no countdown.
            Trigger trigger = rule.TriggerSettings;
            int id = rule.GetTriggerID();
            bool prevent = IsPrevent(index);
            if (id == Trigger.ByDate)
            {
                DateTime[] dates = trigger.GetUserDateSelectionUpdated();
                // Day from the first entry, hour and minute from the second; seconds are always 0.
                DateTime due = dates[0].Date.AddHours(dates[1].Hour).AddMinutes(dates[1].Minute);
                left = (due - DateTime.Now).TotalSeconds;
                return left <= 0;
            }
            if (id == Trigger.AfterSpecificTime)
            {
                object[] period = trigger.GetAfterPeriod();
                // period[2] is the start time. A 10-minute period started 240 s ago leaves 600 -
                // 240 = 360 s.
                left = ToSeconds((string)period[0], (string)period[1]) - (DateTime.Now - (DateTime)period[2]).TotalSeconds;
                return left <= 0;
            }
            if (id == Trigger.UserInput || id == Trigger.MouseMovement || id == Trigger.KeyboardPressed || id == Trigger.MouseKeyboardActivity)
            {
                string[] values = id == Trigger.UserInput ? trigger.GetUserInput() : id == Trigger.MouseMovement ? trigger.GetUserInputMouse() : id == Trigger.KeyboardPressed ? trigger.GetUserInputKeyboard() : trigger.GetUserMouseKeyboard();
                int idle = idleMonitor.GetIdleSeconds();
                // A 5-minute threshold with 120 s of idle time leaves 180 s.
                left = ToSeconds(values[0], values[1]) - idle;
                return left <= 0;
            }
            if (id == Trigger.UserProcess || id == Trigger.systemprocess)
            {
                string[] values = id == Trigger.UserProcess ? trigger.GetUserProcess() : trigger.GetSystemProcessSelection();
                bool running = IsProcessRunning(values[0], id == Trigger.UserProcess);
                // values[1] picks whether a running or a stopped process fires the rule.
                return running == (values[1] == StringTable.ResolveString1576());
            }
            if (id == Trigger.Service)
            {
                string[] values = trigger.GetWindowsService();
                ServiceController service = v.Find(values[0]);
                // A service that cannot be found counts as not running.
                bool running = service != null && service.Status == ServiceControllerStatus.Running;
                return running == (values[1] == StringTable.ResolveString1599());
            }
            if (id == Trigger.computeractivity)
            {
                string[] values = trigger.GetComputerActivity();
                // Nothing fires until the window has load readings.
                if (!mainForm.ValuesReady)
                {
                    return false;
                }
                double load = GetLoad(values[2], values[1]);
                bool high = load > Convert.ToDouble(values[0]);
                // Prevent rules hold while the load is above the threshold; other rules fire once
                // it has stayed at or below it for the set duration.
                return Held(index, prevent ? high : !high, ToSeconds(values[3], values[4]), ref left);
            }
            if (id == Trigger.ComputerDisplay)
            {
                string[] values = trigger.GetComputerDisplay();
                return Held(index, mainForm.MonitorOn == (values[0] == StringTable.ResolveString1606()), ToSeconds(values[1], values[2]), ref left);
            }
            if (id == Trigger.NetworkConnections)
            {
                // No duration: fires on any pass that finds a matching connection.
                return IsConnected(trigger.GetNetworkConnection(), trigger.GetNeworkActualIPs());
            }
            if (id == Trigger.RechableComputers)
            {
                string[] values = trigger.GetReachableNetwork();
                // Pings run on a background thread every PingIntervalCheck passes. triggerIds
                // keeps the last result, and it is -1 until the first one arrives.
                Probe(index, appSettings.PingIntervalCheck, () => new PingMonitor().ProbeHost(this, values[0], index, appSettings.NumOfPingRequests, appSettings.Timeout));
                if (triggerIds[index] < 0)
                {
                    return false;
                }
                bool reachable = triggerIds[index] == PingMonitor.StatusOk;
                return Held(index, reachable == (values[1] == StringTable.GetString1386()), ToSeconds(values[2], values[3]), ref left);
            }
            if (id == Trigger.HttpGet || id == Trigger.HttpPost)
            {
                object[] values = id == Trigger.HttpGet ? trigger.GetHttpGet() : trigger.GetHttpPost();
                List<string[]> parameters = values.Length > 3 ? (List<string[]>)values[3] : null;
                Probe(index, appSettings.HttpIntervalCheck, () =>
                {
                    // 0 when the response contains the expected text, 1 otherwise; values[3] is an
                    // optional parameter list.
                    triggerIds[index] = Worker.Request((string)values[0], id == Trigger.HttpPost, parameters).Contains((string)values[1]) ? 0 : 1;
                    enabledRules[index] = false;
                });
                if (triggerIds[index] < 0)
                {
                    return false;
                }
                return (triggerIds[index] == 0) == ((string)values[2] == StringTable.ResolveString1609());
            }
            if (id == Trigger.PowerRequests)
            {
                string[] values = trigger.GetPowerRequest();
                Probe(index, appSettings.PowerRequestIntervalCheck, () =>
                {
                    // Runs powercfg, which blocks, so it stays on the probe thread.
                    triggerIds[index] = HasPowerRequest(values[0]) ? 0 : 1;
                    enabledRules[index] = false;
                });
                if (triggerIds[index] < 0)
                {
                    return false;
                }
                bool requested = triggerIds[index] == 0;
                return Held(index, prevent ? requested : !requested, ToSeconds(values[1], values[2]), ref left);
            }
            return false;
        }

        /// <summary>
        /// The condition must stay true without a break for the full duration; one false pass stops
        /// the timer, and the next true pass starts the full duration again. Of 30 s, with 10 s
        /// elapsed, 20 s are left.
        /// </summary>
        private bool Held(int index, bool condition, double seconds, ref double left)
        {
            if (!condition)
            {
                if (timers[index].IsRunning)
                {
                    StopTimer(index);
                }
                return false;
            }
            if (!timers[index].IsRunning)
            {
                StartTimer(seconds, index);
            }
            left = timerDurations[index] - timers[index].Elapsed.TotalSeconds;
            return left <= 0;
        }

        private void Probe(int index, int intervalSeconds, ThreadStart check)
        {
            // Skips while the previous probe thread is alive, without counting down, and while the
            // counter is above 0. With an interval of 5, a probe starts every 6th pass. The first
            // probe runs on the first pass, since the counter starts at 0.
            if (ruleItems[index].A() || ruleCounters[index]-- > 0)
            {
                return;
            }
            ruleCounters[index] = intervalSeconds;
            // enabledRules stays true while a probe runs; the HTTP and power-request probes clear
            // it when they finish.
            enabledRules[index] = true;
            ruleItems[index].A(check);
        }

        private double ToSeconds(string value, string unit)
        {
            double amount;
            // An unparsable amount counts as 0, so the trigger fires at once.
            if (!double.TryParse(value, out amount))
            {
                amount = 0;
            }
            if (unit == StringTable.IY())
            {
                return amount * 60;
            }
            if (unit == StringTable.Iv())
            {
                return amount * 60 * 60;
            }
            if (unit == StringTable.ResolveString1580())
            {
                return amount * 60 * 60 * 24;
            }
            // An unknown unit is taken as seconds. "2" with the hour unit gives 7200.
            return amount;
        }

        private double GetLoad(string type, string unit)
        {
            if (type == StringTable.ResolveString1584())
            {
                return mainForm.CpuLoad;
            }
            if (type == StringTable.ResolveString1586() && unit == StringTable.ResolveString1589())
            {
                return mainForm.LinkUtilization;
            }
            // An unmatched type falls back to AdapterSent.
            double bytes = type == StringTable.ResolveString1585() ? mainForm.BytesReceived + mainForm.BytesSent : type == StringTable.ResolveString1586() ? mainForm.AdapterBytes : type == StringTable.ResolveString1587() ? mainForm.AdapterReceived : mainForm.AdapterSent;
            // The first three units give bits in powers of 1000, the next two bytes in powers of
            // 1024, and anything else gigabytes. For example, 250,000 bytes with the first unit
            // gives 2000, and 1,048,576 bytes with the fifth gives 1.
            if (unit == StringTable.ResolveString1590())
            {
                return bytes * 8 / 1000;
            }
            if (unit == StringTable.ResolveString1591())
            {
                return bytes * 8 / 1000000;
            }
            if (unit == StringTable.ResolveString1592())
            {
                return bytes * 8 / 1000000000;
            }
            if (unit == StringTable.ResolveString1593())
            {
                return bytes / 1024;
            }
            if (unit == StringTable.ResolveString1594())
            {
                return bytes / 1024 / 1024;
            }
            return bytes / 1024 / 1024 / 1024;
        }

        private bool IsProcessRunning(string name, bool ownSession)
        {
            string suffix = StringTable.GetString1200();
            // GetProcessesByName matches the bare process name, so the suffix from the table is
            // removed first, ignoring case.
            if (name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.Length - suffix.Length);
            }
            int session = Process.GetCurrentProcess().SessionId;
            // With ownSession, only processes in this process's session count.
            return Process.GetProcessesByName(name).Any(process => !ownSession || process.SessionId == session);
        }

        private bool IsConnected(string[] values, string[] addresses)
        {
            int port;
            // An unparsable port stays 0, which matches any port.
            int.TryParse(values[1], out port);
            bool local = values[2] == StringTable.ResolveString1603();
            if (tcpConnections == null)
            {
                tcpConnections = ipProperties.GetActiveTcpConnections();
            }
            foreach (TcpConnectionInformation connection in tcpConnections)
            {
                if (connection.State != TcpState.Established)
                {
                    continue;
                }
                // The port is checked on the chosen side, but the address is always checked on the
                // remote endpoint.
                IPEndPoint endPoint = local ? connection.LocalEndPoint : connection.RemoteEndPoint;
                if (port != 0 && endPoint.Port != port)
                {
                    continue;
                }
                // The table value in values[0] matches any address; otherwise the remote address
                // must be listed, and a null list matches nothing.
                if (values[0] == StringTable.LoadString1774() || addresses != null && addresses.Contains(connection.RemoteEndPoint.Address.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool HasPowerRequest(string type)
        {
            ProcessStartInfo start = new ProcessStartInfo("powercfg", "/requests");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.CreateNoWindow = true;
            string output;
            using (Process process = Process.Start(start))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            // Any type other than the first two reads the AWAYMODE section.
            string section = type == StringTable.ResolveString1614() ? "DISPLAY:" : type == StringTable.ResolveString1615() ? "SYSTEM:" : "AWAYMODE:";
            int position = output.IndexOf(section, StringComparison.Ordinal);
            if (position < 0)
            {
                return false;
            }
            // The first line after the section header holds either "None." or the first request; a
            // missing header counts as no request.
            string[] lines = output.Substring(position + section.Length).Trim().Split('\n');
            return lines[0].Trim() != "None.";
        }

        private bool IsPrevent(int index)
        {
            return actionTypes[index] == Action.PreventSleepHibernation || actionTypes[index] == Action.PreventDisplaySleep;
        }

        private bool IsBlocked(int index)
        {
            for (int other = 0; other < ruleCount; other++)
            {
                if (other != index && IsRuleActive(other))
                {
                    return true;
                }
            }
            return false;
        }

        private void SetRow(int index, bool bold)
        {
            // The row is updated only when its bold state changes, so unchanged rows cost no UI
            // call each second.
            if (rowBold[index] != bold)
            {
                rowBold[index] = bold;
                string[] flags = rules[index].GetStatus();
                mainForm.UpdateRowDetails(rowIndexes[index], flags[0], flags[1], flags[2], bold);
            }
        }

        private static string GetRuleText(Rule rule)
        {
            if (rule.GetNameOrDescription() && !string.IsNullOrEmpty(rule.GetRuleName()))
            {
                return rule.GetRuleName();
            }
            return rule.GetTrigger() + " ==> " + rule.GetAction();
        }

        private static string FormatSeconds(double seconds)
        {
            // Rounds up and clamps at 0: 59.2 s shows as 00:01:00, and a negative value shows as
            // 00:00:00.
            return TimeSpan.FromSeconds(Math.Ceiling(Math.Max(0, seconds))).ToString();
        }
    }
}

// A rule's background probe (ping, HTTP request, power requests): runs one check off the monitoring thread, which
// leaves its result in the engine.
public class m
{
    private Thread thread;

    public bool A()
    {
        // True while a started probe is still running; Probe starts no new one until then.
        return thread != null && thread.IsAlive;
    }

    public void A(ThreadStart check)
    {
        // A check that throws is logged and leaves the previous result in place.
        thread = new Thread(() =>
        {
            try
            {
                check();
            }
            catch (Exception ex)
            {
                AutoStandByUi.ActivityLog.A(AutoStandByUi.MainForm.logFilePath, AutoStandByUi.ActivityLog.C, "Rule probe failed. Error: \"" + ex.Message + "\"");
            }
        });
        // A background thread, so a probe that hangs does not keep the process alive.
        thread.IsBackground = true;
        thread.Start();
    }
}
