namespace AutoStandByUi
{
    using System.Collections.Generic;

    // The keys of a rule trigger's weekday dictionary (Trigger.GetUserDateWeekDays): Monday first, as in WakeTimerEvent.
    public class Notifier
    {
        public static int Monday = 0;
        public static int Tuesday = 1;
        public static int Wednesday = 2;
        public static int Thursday = 3;
        public static int Friday = 4;
        public static int Saturday = 5;
        public static int Sunday = 6;

        public static bool HasAnyDay(Dictionary<int, bool> weekdays)
        {
            return weekdays != null && weekdays.ContainsValue(true);
        }
    }
}
