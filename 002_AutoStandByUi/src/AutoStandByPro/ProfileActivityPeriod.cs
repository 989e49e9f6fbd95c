/*
 * Describes a daily time window on selected weekdays and decides whether the present moment falls
 * in any window of a list. Each period holds a day-number-to-flag dictionary and from/to times
 * whose dates are ignored when checking. GetTimePeriod moves both times onto today's date before
 * CheckIfInActivityPeriod compares them with now.
 */
namespace AutoStandByPro
{
    using System;
    using System.Collections.Generic;
    using Localization;

    // A time of day on chosen weekdays during which a profile is active (or inactive). Weekdays are numbered as DayOfWeek.
    [Serializable]
    public class ProfileActivityPeriod
    {
        public static int Sunday = 0;
        public static int Monday = 1;
        public static int Tuesday = 2;
        public static int Wednesday = 3;
        public static int Thursday = 4;
        public static int Friday = 5;
        public static int Saturday = 6;

        /// <summary>
        /// Defaults to Monday to Friday, 9:00 to 17:00, on the date the object is made. All seven
        /// day keys are present, which GetActiveWeekdays needs.
        /// </summary>
        public ProfileActivityPeriod()
        {
            this.id = 0;
            this.weekdays = new Dictionary<int, bool>();
            this.weekdays.Add(Monday, true);
            this.weekdays.Add(Tuesday, true);
            this.weekdays.Add(Wednesday, true);
            this.weekdays.Add(Thursday, true);
            this.weekdays.Add(Friday, true);
            this.weekdays.Add(Saturday, false);
            this.weekdays.Add(Sunday, false);
            this.timeFrom = DateTime.Today + new TimeSpan(9, 0, 0);
            this.timeTo = DateTime.Today + new TimeSpan(17, 0, 0);
        }

        public int GetID()
        {
            return this.id;
        }

        public void SetID(int id)
        {
            this.id = id;
        }

        public Dictionary<int, bool> GetUserDateWeekDays()
        {
            return this.weekdays;
        }

        public void SetUserDateWeekDays(Dictionary<int, bool> weekdays)
        {
            this.weekdays = weekdays;
        }

        public void SetTimeFromTo(DateTime timeFrom, DateTime timeTo)
        {
            this.timeFrom = timeFrom;
            this.timeTo = timeTo;
        }

        /// <summary>
        /// Returns the times as stored, keeping the date they were set on. GetTimePeriod gives the
        /// same times of day on today's date.
        /// </summary>
        public DateTime[] GetTimeFromTo()
        {
            return new DateTime[2] { this.timeFrom, this.timeTo };
        }

        public DateTime[] GetTimePeriod()
        {
            return new DateTime[2] { DateTime.Today + this.timeFrom.TimeOfDay, DateTime.Today + this.timeTo.TimeOfDay };
        }

        public static string GetActiveWeekdays(ProfileActivityPeriod period)
        {
            // The indexer needs all seven day keys and throws KeyNotFoundException if one is
            // missing. CheckIfInActivityPeriod, by contrast, skips such a day.
            Dictionary<int, bool> days = period.GetUserDateWeekDays();
            string text = string.Empty;
            if (days[Monday]) text += StringTable.ResolveString1714();
            if (days[Tuesday]) text += StringTable.ResolveString1715();
            if (days[Wednesday]) text += StringTable.ResolveString1716();
            if (days[Thursday]) text += StringTable.ResolveString1717();
            if (days[Friday]) text += StringTable.ResolveString1718();
            if (days[Saturday]) text += StringTable.ResolveString1719();
            if (days[Sunday]) text += StringTable.ResolveString1720();
            // The last two characters of the joined text are dropped. When no day is selected, the
            // text stays empty.
            if (text.Length >= 2)
            {
                text = text.Substring(0, text.Length - 2);
            }

            return text;
        }

        public static bool CheckIfInActivityPeriod(List<ProfileActivityPeriod> periods)
        {
            DateTime now = DateTime.Now;
            int today = (int)now.DayOfWeek;
            foreach (ProfileActivityPeriod period in periods)
            {
                bool enabled;
                // A period whose dictionary lacks today's key, or holds false for it, is skipped.
                if (!period.GetUserDateWeekDays().TryGetValue(today, out enabled) || !enabled)
                {
                    continue;
                }

                DateTime[] times = period.GetTimePeriod();
                // Both ends are inclusive. When from is later than to, the window spans midnight:
                // with 22:00 to 06:00, 23:00 passes through now >= from and 05:00 through now <=
                // to. The 05:00 case is judged by today's day flag, not the previous day's.
                if (times[0] <= times[1] ? (now >= times[0] && now <= times[1]) : (now >= times[0] || now <= times[1]))
                {
                    return true;
                }
            }

            // An empty list, or a list with no matching period, gives false.
            return false;
        }

        private int id;

        private Dictionary<int, bool> weekdays;

        private DateTime timeFrom;

        private DateTime timeTo;
    }
}
