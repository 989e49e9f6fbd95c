/*
 * Models one automation rule: a trigger id and action id with their display texts, per-rule
 * Trigger and Action settings objects, and status flags held twice, as "Yes"/"No" strings (forced,
 * confirm, active) and as bools (ForceAction, ConfirmAction, ActiveRule). SetStatus and Activate
 * write both forms together, but the bool setters change only the bool, so CheckIfUpgradeIsNeeded
 * rebuilds the bools from the strings across a loaded list. IsValid rejects a rule whose trigger
 * settings already lie in the past or name a missing service. The static helpers work over a
 * List<Rule>: counting and probing flags, finding the highest id, renumbering and stamping a
 * version string; several pass any exception to ActivityLog.A instead of throwing.
 */
namespace AutoStandByPro
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AutoStandByUi;

    [Serializable]
    public class Rule
    {
        public Rule()
        {
            this.act = new Action();
        }

        public Rule(int id)
        {
            this.id = id;
            this.trg = new Trigger();
            this.act = new Action();
        }

        public Rule(int id, int trigger, int action)
        {
            this.id = id;
            this.trigger = trigger;
            this.action = action;
            this.trg = new Trigger();
            this.act = new Action();
        }

        public void SetId(int id)
        {
            this.id = id;
        }

        public string GetRuleVersion()
        {
            return this.RuleVersion;
        }

        /// <summary>
        /// Gives every rule in the list the same version string; a null list or a null element
        /// throws a NullReferenceException out of this method.
        /// </summary>
        public static void SetRulesVersion(List<Rule> Rules, string RuleVersion)
        {
            using (List<Rule>.Enumerator enumerator = Rules.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Rule rule = enumerator.Current;
                    rule.SetVersion(RuleVersion);
                }
            }
        }

        public void SetVersion(string RuleVersion)
        {
            this.RuleVersion = RuleVersion;
        }

        public string GetRuleName()
        {
            return this.RuleName;
        }

        public bool GetNameOrDescription()
        {
            return this.ShowNameOrDescription;
        }

        /// <summary>
        /// Overwrites the ids, texts, custom command and naming fields in one call. A
        /// CustomCommandParameters value equal to the literal "Parameters" is not stored, so the
        /// previous parameters stay.
        /// </summary>
        public void SetRule(int trigger, int action, string actiontext, string triggertext, string CustomCommand, string CustomCommandParameters, string RuleName, bool ShowNameOrDescription, ApplicationSettings ApplicationSettings)
        {
            this.trigger = trigger;
            this.action = action;
            this.actiontext = actiontext;
            this.triggertext = triggertext;
            this.CustomCommand = CustomCommand;
            if (CustomCommandParameters != "Parameters")
            {
                this.CustomCommandParameters = CustomCommandParameters;
            }

            this.RuleName = RuleName;
            this.ShowNameOrDescription = ShowNameOrDescription;
            // For a network-connections trigger whose first stored connection is anything other
            // than "*", the trigger refreshes its address from the given settings; this reads trg
            // and element 0, so trg must be set and that array non-empty.
            if (trigger == Trigger.NetworkConnections && trg.GetNetworkConnection()[0] != "*")
            {
                trg.UpdateNetWorkAddress(ApplicationSettings);
            }
        }

        /// <summary>
        /// Each bool comes from an exact, case-sensitive comparison with "Yes": "yes", "No", null
        /// or any other value gives false. The last three bools are copied as given.
        /// </summary>
        public void SetStatus(string forced, string confirm, string active, bool ResetAfterExecution, bool ExecuteEvenInPreventSleepHibernation, bool DisableAfterExecutionSelect)
        {
            this.forced = forced;
            if (this.forced == "Yes")
            {
                ForceAction = true;
            }
            else
            {
                ForceAction = false;
            }

            this.confirm = confirm;
            if (this.confirm == "Yes")
            {
                ConfirmAction = true;
            }
            else
            {
                ConfirmAction = false;
            }

            this.active = active;
            if (this.active == "Yes")
            {
                ActiveRule = true;
            }
            else
            {
                ActiveRule = false;
            }

            this.ResetAfterExecution = ResetAfterExecution;
            this.ExecuteEvenInPreventSleepHibernation = ExecuteEvenInPreventSleepHibernation;
            DisableAfterExecution = DisableAfterExecutionSelect;
        }

        public void SetActionID(int action)
        {
            this.action = action;
        }

        public bool DoesServiceExist(string serviceName)
        {
            return v.A(serviceName);
        }

        /// <summary>
        /// Checks only triggers 0, 7 and 8; every other trigger id returns true and leaves reason
        /// unchanged. On failure, reason receives a readable message and false is returned.
        /// </summary>
        public bool IsValid(ref string reason)
        {
            switch (trigger)
            {
                case 0:
                    {
                        // Only a schedule that Trigger.IsOnced reports true for can be out of
                        // date; any other passes.
                        if (!Trigger.IsOnced(trg))
                        {
                            break;
                        }

                        // Element 0 supplies the calendar date and element 1 the time of day. The
                        // time is rebuilt from its hours, minutes and seconds, dropping fractional
                        // seconds, then added to the date; 09:15:30 earlier today fails.
                        var GetUserDateSelection = trg.GetUserDateSelection();
                        var timeSpan = new TimeSpan(Convert.ToInt32(GetUserDateSelection[1].TimeOfDay.ToString("hh")), Convert.ToInt32(GetUserDateSelection[1].TimeOfDay.ToString("mm")), Convert.ToInt32(GetUserDateSelection[1].TimeOfDay.ToString("ss")));
                        if (GetUserDateSelection[0].Date + timeSpan < DateTime.Now)
                        {
                            reason = "Date/Time: " + GetUserDateSelection[0].ToString("dd-MMM-yy") + " " + GetUserDateSelection[1].ToString("h\\:mm\\:ss tt") + " is older than now";
                            return false;
                        }

                        break;
                    }

                case 7:
                    {
                        var GetWindowsService = trg.GetWindowsService();
                        if (!DoesServiceExist(GetWindowsService[0]))
                        {
                            reason = "Service \"" + GetWindowsService[0] + "\" does not exist in this computer";
                            return false;
                        }

                        break;
                    }

                case 8:
                    {
                        // The period arrives as amount text, unit text and the DateTime it counts
                        // from. Elapsed seconds are rounded to whole seconds with banker's
                        // rounding and subtracted from the period in seconds: 5 minute(s) set 200
                        // s ago leaves 300 - 200 = 100 and passes, while 3 minute(s) leaves -20
                        // and fails. Non-numeric amount text makes Convert.ToInt32 throw
                        // FormatException.
                        var GetAfterPeriod = trg.GetAfterPeriod();
                        var array = new string[2];
                        array[0] = (string)GetAfterPeriod[0];
                        array[1] = (string)GetAfterPeriod[1];
                        var date = (DateTime)GetAfterPeriod[2];
                        double num = (DateTime.Now - date).TotalSeconds;
                        num = Math.Round(num, 0, MidpointRounding.ToEven);
                        double num2 = Convert.ToInt32(array[0]);
                        // A unit outside these four strings leaves num2 as the bare amount with no
                        // elapsed time subtracted.
                        switch (array[1])
                        {
                            case "second(s)":
                                num2 -= num;
                                break;
                            case "minute(s)":
                                num2 = num2 * 60.0 - num;
                                break;
                            case "hour(s)":
                                num2 = num2 * 60.0 * 60.0 - num;
                                break;
                            case "day(s)":
                                num2 = num2 * 60.0 * 60.0 * 24.0 - num;
                                break;
                        }

                        // Zero counts as expired, so at least one whole second must remain.
                        if (num2 <= 0.0)
                        {
                            reason = "The initial date/time which this rule was created is older than now";
                            return false;
                        }

                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Sets the string and the bool together, unlike SetActiveRule, which changes only the
        /// bool.
        /// </summary>
        public void Activate(bool status)
        {
            if (status)
            {
                active = "Yes";
                ActiveRule = true;
                return;
            }

            active = "No";
            ActiveRule = false;
        }

        /// <summary>
        /// Order is forced, confirm, active; CheckIfUpgradeIsNeeded reads these by index, and
        /// GetStatus2 index 2 is likewise read as ActiveRule.
        /// </summary>
        public string[] GetStatus()
        {
            return new[]
            {
                forced,
                confirm,
                active
            };
        }

        public bool[] GetStatus2()
        {
            return new[]
            {
                ForceAction,
                ConfirmAction,
                ActiveRule,
                DisableAfterExecution,
                ExecuteEvenInPreventSleepHibernation
            };
        }

        public int GetId()
        {
            return id;
        }

        public int GetTriggerID()
        {
            return trigger;
        }

        public int GetActionID()
        {
            return action;
        }

        public string GetAction()
        {
            return actiontext;
        }

        public string GetTrigger()
        {
            return triggertext;
        }

        public string GetForced()
        {
            return forced;
        }

        public string GetConfirm()
        {
            return confirm;
        }

        public string GetActive()
        {
            return active;
        }

        public string GetCustomCommand()
        {
            return CustomCommand;
        }

        public string GetCustomCommandParameters()
        {
            return CustomCommandParameters;
        }

        /// <summary>
        /// Produces e.g. "ID: 3  &lt;trigger text&gt; ==&gt; &lt;action text&gt;", with two spaces
        /// after the id.
        /// </summary>
        public override string ToString()
        {
            return "ID: " + id + "  " + triggertext + " ==> " + actiontext;
        }

        /// <summary>
        /// Counts by the ActiveRule bool, not the active string, so the two must agree; an empty
        /// list gives 0.
        /// </summary>
        public static int GetTotalActiveRule(List<Rule> Rules)
        {
            int num = 0;
            using (List<Rule>.Enumerator enumerator = Rules.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Rule rule = enumerator.Current;
                    if (rule.ActiveRule)
                    {
                        num++;
                    }
                }
            }

            return num;
        }

        /// <summary>
        /// Returns true at the first rule with ExecuteEvenInPreventSleepHibernation set. A null
        /// list or null element raises an exception that goes to ActivityLog.A, and false is
        /// returned.
        /// </summary>
        public static bool CheckIfExcludeExists(List<Rule> Rules)
        {
            bool result = false;
            try
            {
                using (List<Rule>.Enumerator enumerator = Rules.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current.ExecuteEvenInPreventSleepHibernation)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, "Error while checking for rule exclusion. Error: \"" + ex.Message + "\"");
            }

            return result;
        }

        public void SetAsDisplayType(bool IsToggleDisplayType)
        {
            this.IsToggleDisplayType = IsToggleDisplayType;
        }

        public void SetAsPrevenintgType(bool IsPreventType)
        {
            this.IsPreventType = IsPreventType;
        }

        /// <summary>
        /// Same pattern as CheckIfExcludeExists, testing ActiveRule through GetStatus2 index 2;
        /// errors again yield false.
        /// </summary>
        public static bool CheckIfEnabledExists(List<Rule> Rules)
        {
            try
            {
                using (List<Rule>.Enumerator enumerator = Rules.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current.GetStatus2()[2])
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, "Error while checking if it exists a rule that is active. Error: \"" + ex.Message + "\"");
            }

            return false;
        }

        /// <summary>
        /// Ids 1, 4, 2 give 4. Max throws on an empty list and Select on a null one; both are
        /// swallowed, so either case returns 0, the same as a list whose highest id is 0.
        /// </summary>
        public static int GetMaxID(List<Rule> Rules)
        {
            int result = 0;
            try
            {
                result = (from c in Rules
                    select c.GetId()).Max();
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Replaces existing ids in list order: starting at 1 with three rules gives 1, 2, 3,
        /// whatever duplicates or gaps the old ids had.
        /// </summary>
        public static void SetSequenceIDs(List<Rule> Rules, int StartingID)
        {
            int num = StartingID;
            foreach (Rule rule in Rules)
            {
                rule.SetId(num);
                num++;
            }
        }

        public void SetForceAction(bool ForceAction)
        {
            this.ForceAction = ForceAction;
        }

        public void SetConfirmAction(bool ConfirmAction)
        {
            this.ConfirmAction = ConfirmAction;
        }

        public void SetActiveRule(bool ActiveRule)
        {
            this.ActiveRule = ActiveRule;
        }

        /// <summary>
        /// Updates the rules in place and returns the same list. Per rule, the three bools are
        /// rebuilt from the "Yes" strings, a computer-activity trigger gets its second setting
        /// replaced by "(%)" with the other four kept, and IsPreventType is set only for the two
        /// prevent actions. An exception stops the loop at the failing rule; earlier rules keep
        /// their updates.
        /// </summary>
        public static List<Rule> CheckIfUpgradeIsNeeded(List<Rule> Rules)
        {
            try
            {
                foreach (Rule rule in Rules)
                {
                    var status = rule.GetStatus();
                    if (status[0] == "Yes")
                    {
                        rule.SetForceAction(true);
                    }
                    else
                    {
                        rule.SetForceAction(false);
                    }

                    if (status[1] == "Yes")
                    {
                        rule.SetConfirmAction(true);
                    }
                    else
                    {
                        rule.SetConfirmAction(false);
                    }

                    if (status[2] == "Yes")
                    {
                        rule.SetActiveRule(true);
                    }
                    else
                    {
                        rule.SetActiveRule(false);
                    }

                    if (rule.GetTriggerID() == Trigger.computeractivity)
                    {
                        var computerActivity = rule.trg.GetComputerActivity();
                        rule.trg.SetComputerActivity(computerActivity[0], "(%)", computerActivity[2], computerActivity[3], computerActivity[4]);
                    }

                    if (rule.GetActionID() == Action.PreventDisplaySleep || rule.GetActionID() == Action.PreventSleepHibernation)
                    {
                        rule.SetAsPrevenintgType(true);
                    }
                    else
                    {
                        rule.SetAsPrevenintgType(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, "Unable to upgrade Rules. Error: \"" + ex.Message + "\"");
            }

            return Rules;
        }

        /// <summary>
        /// True only when the ComputerDisplay trigger is paired with the PreventSleepHibernation
        /// action; other actions on that trigger do not count.
        /// </summary>
        public static bool DisplayPreventHibernationRuleExists(List<Rule> Rules)
        {
            try
            {
                using (List<Rule>.Enumerator enumerator = Rules.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var rule = enumerator.Current;
                        if (rule.GetTriggerID() == Trigger.ComputerDisplay && rule.GetActionID() == Action.PreventSleepHibernation)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, "Unable to check for prevent display rules. Error: \"" + ex.Message + "\"");
            }

            return false;
        }

        private int id;

        private int action;

        private int trigger;

        private string actiontext;

        private string triggertext;

        /// <summary>
        /// Status strings compared with "Yes"; the counting helpers read the matching bools below
        /// instead.
        /// </summary>
        public string forced;

        public string confirm;

        public string active;

        private string CustomCommand;

        private string CustomCommandParameters;

        public Trigger trg;

        public Trigger TriggerSettings => this.trg;

        public Action act;

        private string RuleName;

        public bool ShowNameOrDescription;

        public bool ConfirmAction;

        /// <summary>
        /// ForceAction and ActiveRule start true until SetStatus, CheckIfUpgradeIsNeeded or a
        /// setter replaces them.
        /// </summary>
        public bool ForceAction = true;

        public bool ActiveRule = true;

        public bool DisableAfterExecution;

        public bool ExecuteEvenInPreventSleepHibernation;

        private string RuleVersion = "2.0";

        public bool ResetAfterExecution;

        public bool IsToggleDisplayType;

        public bool IsPreventType;

        public static string Forced = "Yes";

        public static string Confirm = "No";

        public static string Active = "Yes";
    }
}
