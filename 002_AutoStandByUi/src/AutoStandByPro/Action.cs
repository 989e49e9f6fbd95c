namespace AutoStandByPro
{
    using System;
    using Localization;

    // The action a rule runs: the action ids and the mapping from the action combo's text to them.
    [Serializable]
    public class Action
    {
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

            if (action == StringTable.gG())
            {
                return Sleep;
            }

            if (action == StringTable.hX())
            {
                return Hibernate;
            }

            if (action == StringTable.ResolveString1652())
            {
                return HybridSleep;
            }

            if (action == StringTable.iB())
            {
                return LockComputer;
            }

            if (action == StringTable.iA())
            {
                return Restart;
            }

            if (action == StringTable.ia())
            {
                return Shutdown;
            }

            if (action == StringTable.ResolveString1653())
            {
                return ShutdownAndInstallUpdates;
            }

            if (action == StringTable.ResolveString1634())
            {
                return PreventDisplaySleep;
            }

            if (action == StringTable.ResolveString1635())
            {
                return PreventSleepHibernation;
            }

            if (action == StringTable.ResolveString1654())
            {
                return CustomCommand;
            }

            return -1;
        }

        public static string SelectAction(string action, string logoffText)
        {
            if (SelectActionID(action, logoffText) < 0)
            {
                return string.Empty;
            }

            return action;
        }

        public static string GetActionConfirm(int action, Rule rule)
        {
            if (action == Sleep)
            {
                return "The computer will go to sleep.";
            }

            if (action == Hibernate)
            {
                return "The computer will hibernate.";
            }

            if (action == LogoffCurrentUser)
            {
                return "The current user will be logged off.";
            }

            if (action == Restart)
            {
                return "The computer will restart.";
            }

            if (action == Shutdown)
            {
                return "The computer will shut down.";
            }

            if (action == ShutdownAndInstallUpdates)
            {
                return "Windows will install the pending updates and shut down the computer.";
            }

            if (action == PreventDisplaySleep)
            {
                return "The display will be kept on.";
            }

            if (action == PreventSleepHibernation)
            {
                return "Sleep and hibernation will be prevented.";
            }

            if (action == CustomCommand)
            {
                return "The command \"" + rule.GetCustomCommand() + "\" will run.";
            }

            return rule.GetAction();
        }
    }
}
