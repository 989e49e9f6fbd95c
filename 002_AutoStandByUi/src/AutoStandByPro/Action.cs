/*
 * Maps the text picked in the action combo box to a numeric action id, and builds the message that
 * confirms an action. SelectActionID compares the text first with the caller's logoff text. It
 * then compares it with ten localized texts from StringTable, each paired by position with an id.
 * SelectAction and GetActionConfirm work from those ids.
 */
namespace AutoStandByPro
{
    using System;
    using Localization;

    // The action a rule runs: the action ids and the mapping from the action combo's text to them.
    [Serializable]
    public class Action
    {
        /// <summary>
        /// The ids are static fields rather than constants, and 10 and 11 are not used. The id
        /// arrays below read the current values on each call.
        /// </summary>
        public static int Sleep = 0;
        public static int Hibernate = 1;
        public static int LogoffCurrentUser = 2;
        public static int HybridSleep = 3;
        public static int LockComputer = 4;
        public static int Restart = 5;
        public static int Shutdown = 6;
        public static int ShutdownAndInstallUpdates = 7;
        public static int PreventSleepHibernation = 8;
        public static int CustomCommand = 9;
        public static int PreventDisplaySleep = 12;

        public static int SelectActionID(string action, string logoffText)
        {
            if (action == null)
            {
                return -1;
            }

            if (action == logoffText)
            {
                return LogoffCurrentUser;
            }

            // texts[i] maps to ids[i], so the two arrays must keep the same order and length. For
            // example, a text equal to texts[2] gives HybridSleep (3), and one equal to texts[7]
            // gives PreventDisplaySleep (12).
            string[] texts = { StringTable.gG(), StringTable.hX(), StringTable.ResolveString1652(), StringTable.iB(), StringTable.iA(), StringTable.ia(), StringTable.ResolveString1653(), StringTable.ResolveString1634(), StringTable.ResolveString1635(), StringTable.ResolveString1654() };
            int[] ids = { Sleep, Hibernate, HybridSleep, LockComputer, Restart, Shutdown, ShutdownAndInstallUpdates, PreventDisplaySleep, PreventSleepHibernation, CustomCommand };
            int found = Array.IndexOf(texts, action);
            // Matching uses case-sensitive string equality, and a text that is not in the array
            // gives -1.
            return found < 0 ? -1 : ids[found];
        }

        public static string SelectAction(string action, string logoffText)
        {
            // Returns the action text unchanged when it is recognised, so callers get either a
            // known combo text or an empty string.
            if (SelectActionID(action, logoffText) < 0)
            {
                return string.Empty;
            }

            return action;
        }

        public static string GetActionConfirm(int action, Rule rule)
        {
            if (action == CustomCommand)
            {
                return "Running \"" + rule.GetCustomCommand() + "\".";
            }

            // HybridSleep and LockComputer have no entry here, so for them and for any unknown id
            // the message is the rule's own action text. For example, action 3 finds no index and
            // returns rule.GetAction().
            int[] ids = { Sleep, Hibernate, LogoffCurrentUser, Restart, Shutdown, ShutdownAndInstallUpdates, PreventDisplaySleep, PreventSleepHibernation };
            string[] confirms = { "Going to sleep.", "Going to hibernate.", "Logging off the user.", "Restarting.", "Shutting down.", "Installing updates, then shutting down.", "Keeping the display on.", "Keeping the computer awake." };
            int found = Array.IndexOf(ids, action);
            return found < 0 ? rule.GetAction() : confirms[found];
        }
    }
}
