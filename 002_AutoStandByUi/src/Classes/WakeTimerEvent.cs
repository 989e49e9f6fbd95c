/*
 * Describes a scheduled wake event whose Trigger is "Once", "Hourly", "Daily" or "Weekly". It
 * computes the seconds until the next occurrence and wraps them in a WakeTimer. SetParameters
 * stores the schedule, builds a sorted list of selected weekday indexes (Monday = 0) and then
 * calls SetNextWakeEvent. That method uses GetRemainingTime and the counters HoursPassed,
 * DaysPassed, WeekDaysPassed and DaysProcessed to step forward to a future occurrence, then fills
 * NextWakeTimer and OccuredDate. The static helpers act on a whole list, re-creating timers,
 * moving dates to now or printing the events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoStandByPro
{
    [Serializable()]
    public class WakeTimerEvent
    {
        int id;
        DateTime Date;
        DateTime Time;
        public DateTime OccuredDate;
        public double TimeInSeconds;
        string Trigger;
        int RepeatTimes;
        bool[] Days;
        public WakeTimer NextWakeTimer;
        public bool Expired;
        DateTime DateInitialized;
        DateTime TimeInitialized;
        public int HoursPassed;
        public int DaysPassed;
        public int WeekDaysPassed;
        public int DaysProcessed;
        private List<int> WeekDaysPassedArray;
        /// <summary>
        /// These Monday-first indexes are the positions used in Days and WeekDaysPassedArray.
        /// </summary>
        public static int MONDAY = 0;
        public static int TUESDAY = 1;
        public static int WEDNESDAY = 2;
        public static int THURSDAY = 3;
        public static int FRIDAY = 4;
        public static int SATURDAY = 5;
        public static int SUNDAY = 6;
        TimeSpan ts;
        public bool ToBeDeleted;
        public bool FirstRun; 
        public WakeTimerEvent(int id)
        {
            this.id = id;
            Date = DateTime.Now;
            Time = DateTime.Now;
            TimeInSeconds = 0;
            this.Trigger = "";
            RepeatTimes = 0;
            Days = new bool[7];
            Expired = false;
            DateInitialized = DateTime.Now;
            TimeInitialized = DateTime.Now;
            HoursPassed = 0;
            DaysPassed = 0;
            DaysProcessed = 0;
            ToBeDeleted = false;
            FirstRun = true;
        }
        public void SetParameters(string Trigger, DateTime Date, DateTime Time, int RepeatTimes, bool[] Days)
        {
            this.Trigger = Trigger;
            this.Date = Date;
            this.Time = Time;
            DateInitialized = this.Date;
            TimeInitialized = this.Time;
            // Keeps only whole hours, minutes and seconds of Time's time of day, so 07:30:15.5
            // becomes 07:30:15.
            ts = new TimeSpan(Convert.ToInt32(Time.TimeOfDay.ToString("hh")), Convert.ToInt32(Time.TimeOfDay.ToString("mm")), Convert.ToInt32(Time.TimeOfDay.ToString("ss")));
            this.RepeatTimes = RepeatTimes;
            int i = 0;
            WeekDaysPassedArray = new List<int>();
            // With a null Days, every flag stays false and the weekday list stays empty.
            if (Days != null)
            {
                foreach (bool d in Days)
                {
                    this.Days[i] = Days[i];
                    if (this.Days[i] == true)
                    {
                        WeekDaysPassedArray.Add(i);
                    }
                    i++;
                }
                WeekDaysPassedArray.Sort();
            }
            SetNextWakeEvent();
        }
        public static DateTime SetFirstDayOfWeek(DateTime FirstDayOfWeek)
        {
            // DayOfWeek numbers Sunday as 0, so subtracting 1 gives Monday 0, and Sunday's -1 is
            // moved to 6. For a Wednesday the offset is 2, which steps back to that week's Monday
            // and keeps the time of day.
            int Offset = (int)FirstDayOfWeek.DayOfWeek - 1;
            if (Offset < 0)
            {
                Offset = 6;
            }
            FirstDayOfWeek -= new TimeSpan(Offset, 00, 00, 00);
            return FirstDayOfWeek;
        }
        /// <summary>
        /// Resets the counters and FirstRun so the next SetNextWakeEvent starts again from the
        /// stored dates.
        /// </summary>
        public void InitializeWakeTimer()
        {
            TimeInSeconds = 0;
            Expired = false;
            HoursPassed = 0;
            DaysPassed = 0;
            DaysProcessed = 0;
            WeekDaysPassed = 0;
            ToBeDeleted = false;
            FirstRun = true;
        }
        public DateTime GetTotalDate()
        {
            // Combines the initial date with Time's time of day, truncated to whole seconds like
            // ts.
            return DateInitialized.Date + new TimeSpan(Convert.ToInt32(Time.TimeOfDay.ToString("hh")), Convert.ToInt32(Time.TimeOfDay.ToString("mm")), Convert.ToInt32(Time.TimeOfDay.ToString("ss")));
        }
        public int GetID()
        {
            return id;
        }
        public void SetToBeDeleted(bool ToBeDeleted)
        {
            this.ToBeDeleted = ToBeDeleted;
        }
        public bool GetToBeDeleted()
        {
            return ToBeDeleted;
        }
        public string[] GetTableRow()
        {
            // The escaped f produces a literal "of" between the day number and the month name.
            // Time.ToString() is appended with no separator.
            return new string[] { id.ToString(), Date.ToString("dddd dd o\\f MMMM, yyyy")+Time.ToString() };

        }

        public string GetTrigger()
        {
            return Trigger;
        }
        public DateTime[] GetDate()
        {
            return new DateTime[] {Date,Time };
        }
        public DateTime[] GetInitializedDate()
        {
            return new DateTime[] { DateInitialized, TimeInitialized };
        }

        public int GetRepeat()
        {
            return RepeatTimes;
        }
        public bool[] GetDays()
        {
            return Days;
        }
        public string GetRemainingTime()
        {
            switch (Trigger)
            {
                case "Once":
                    // The target is the stored date at time ts. A target at or before now marks
                    // the event expired.
                    TimeInSeconds = (Date.Date + ts - DateTime.Now).TotalSeconds;
                    if (TimeInSeconds <= 0)
                    {
                        Expired = true;
                    }
                    else
                    {
                        Expired = false;
                    }
                    break;
                case "Hourly":
                    // When the target has passed, the hour offset moves forward by RepeatTimes, so
                    // the next call sees a later target. The TimeInSeconds returned is still the
                    // value from before that step.
                    TimeInSeconds = (Date.Date + ts + new TimeSpan(HoursPassed, 0, 0) - DateTime.Now).TotalSeconds;
                    if (TimeInSeconds <= 0)
                    {
                        HoursPassed += RepeatTimes;
                    }
                    break;
                case "Daily":
                    TimeInSeconds = (Date.Date + ts + new TimeSpan(24 * DaysPassed, 0, 0) - DateTime.Now).TotalSeconds;
                    if (TimeInSeconds <= 0)
                    {
                        DaysPassed += RepeatTimes;
                    }
                    break;
                case "Weekly":
                    // Weekly only reads WeekDaysPassed, which SetNextWakeEvent has already chosen,
                    // and changes no counters.
                    TimeInSeconds = (Date.Date + ts + new TimeSpan(24 * WeekDaysPassed, 0, 0) - DateTime.Now).TotalSeconds;
                    break;
            }
            return System.TimeSpan.FromSeconds(TimeInSeconds).ToString();
        }
        public void SetId(int id)
        {
            this.id = id;
        }
        int GetDayID(DayOfWeek DOW)
        {
            // Stays -1 only for a value that matches none of the named days.
            int DayId = -1;
            switch (DOW)
            {
                case DayOfWeek.Monday:
                    DayId = MONDAY;
                    break;
                case DayOfWeek.Tuesday:
                    DayId = TUESDAY;
                    break;
                case DayOfWeek.Wednesday:
                    DayId = WEDNESDAY;
                    break;
                case DayOfWeek.Thursday:
                    DayId = THURSDAY;
                    break;
                case DayOfWeek.Friday:
                    DayId = FRIDAY;
                    break;
                case DayOfWeek.Saturday:
                    DayId = SATURDAY;
                    break;
                case DayOfWeek.Sunday:
                    DayId = SUNDAY;
                    break;
            }
            return DayId;
        }
        public bool SetNextWakeEvent()
        {
            bool Result = true;
            switch (Trigger)
            {
                case "Once":
                    GetRemainingTime();
                    if (Expired)
                    {
                        Result = false;
                    }
                    else
                    {
                        NextWakeTimer = new WakeTimer(id, TimeInSeconds);
                        OccuredDate = DateTime.Now + TimeSpan.FromSeconds(Math.Round(TimeInSeconds, 0, MidpointRounding.ToEven));
                    }
                    break;
                case "Hourly":
                    GetRemainingTime();
                    // Each GetRemainingTime call advances HoursPassed until the target is in the
                    // future. With a start of 08:00, RepeatTimes 2 and the time now 11:30, the
                    // targets go 08:00, 10:00, 12:00 and the loop ends at 1800 seconds. With
                    // RepeatTimes 0 the loop is skipped, and a non-positive value goes into the
                    // timer.
                    while (TimeInSeconds <= 0 && RepeatTimes > 0)
                    {
                        GetRemainingTime();
                    }
                    NextWakeTimer = new WakeTimer(id, TimeInSeconds);
                    OccuredDate = DateTime.Now + TimeSpan.FromSeconds(Math.Round(TimeInSeconds, 0, MidpointRounding.ToEven));
                    break;
                case "Daily":
                    GetRemainingTime();
                    // Same stepping as Hourly, but in blocks of RepeatTimes days.
                    while (TimeInSeconds <= 0 && RepeatTimes > 0)
                    {
                        GetRemainingTime();
                    }
                    NextWakeTimer = new WakeTimer(id, TimeInSeconds);
                    OccuredDate = DateTime.Now + TimeSpan.FromSeconds(Math.Round(TimeInSeconds, 0, MidpointRounding.ToEven));
                    break;
                case "Weekly":
                    // On the first run, Date moves to the Monday of its week, and DaysProcessed
                    // points at the first selected day on or after the initial weekday.
                    if (FirstRun)
                    {
                        SetDate(SetFirstDayOfWeek(Date));
                        GetCurrentIndex(DateInitialized.DayOfWeek);
                        FirstRun = false;
                    }
                    // DaysProcessed indexes WeekDaysPassedArray. Past the end, Date jumps
                    // RepeatTimes weeks (168 hours each) and the list restarts at its first day.
                    // With Monday and Thursday selected and a Wednesday start, the first call
                    // picks Thursday and leaves DaysProcessed at 2. The next call rolls to Monday
                    // of a later week.
                    if (DaysProcessed <= WeekDaysPassedArray.Count() - 1)
                    {
                        WeekDaysPassed = WeekDaysPassedArray.ElementAt(DaysProcessed);
                    }
                    if (DaysProcessed >= WeekDaysPassedArray.Count())
                    {
                        Date += new TimeSpan(168 * RepeatTimes, 0, 0);
                        DaysProcessed = 0;
                        WeekDaysPassed = WeekDaysPassedArray.ElementAt(DaysProcessed);
                        DaysProcessed++;
                    }
                    else
                    {
                        DaysProcessed++;
                    }
                    GetRemainingTime();
                    NextWakeTimer = new WakeTimer(id, TimeInSeconds);
                    OccuredDate = DateTime.Now + TimeSpan.FromSeconds(Math.Round(TimeInSeconds, 0, MidpointRounding.ToEven));
                    break;
                default:
                    Result = false;
                    break;
            }
            return Result;
        }
        public void GetCurrentIndex(DayOfWeek CurrentDay)
        {
            // Uses the same Monday = 0 mapping as SetFirstDayOfWeek.
            int Offset = (int)CurrentDay -1;
            if (Offset == -1)
            {
                Offset = 6;
            }
            int i = 0;
            foreach (int DayPassed in WeekDaysPassedArray)
            {
                if (Offset <= DayPassed) { DaysProcessed = i; return; }
                i++;
            }
            // If no selected day is on or after the current one, DaysProcessed equals the count,
            // so the next weekly step rolls into the following repeat week.
            DaysProcessed = i;

        }
        public DateTime GetInitialDate()
        {
            return DateInitialized;
        }

        public void SetDate(DateTime Date)
        {
            this.Date = Date;
        }
        double GetTimeInSeconds()
        {
            return TimeInSeconds;
        }
        //This works becasue is a list of classes so In c# has a reference to an object, only when we use Linq(ToList, etc) or new keyword it dont's affect. So I can only add, remove items don't really need to return the list..
        public static void CancelAllWakeTimers(List<WakeTimerEvent> WakeTimerEvents)
        {
            if (WakeTimerEvents != null)
            {
                foreach (WakeTimerEvent W in WakeTimerEvents)
                {
                    // The new WakeTimer starts with a zero handle and a duration of -1 seconds,
                    // which CreateWaitTimer passes on as -1.
                    W.NextWakeTimer = new WakeTimer(W.GetID(), -1);
                    W.NextWakeTimer.CreateWaitTimer();

                }
            }
        }
        public static void EnableAllWakeTimers(List<WakeTimerEvent> WakeTimerEvents)
        {
            if (WakeTimerEvents != null)
            {
                foreach (WakeTimerEvent W in WakeTimerEvents)
                {
                    // The recalculation can advance the Hourly or Daily counters. NextWakeTimer
                    // must already exist, from SetNextWakeEvent or CancelAllWakeTimers, and it
                    // reuses that timer's stored handle.
                    W.GetRemainingTime();
                    W.NextWakeTimer.CreateWaitTimer(W.GetTimeInSeconds());
                }
            }
        }
        public static void UpdateWakeTimers(List<WakeTimerEvent> WakeTimerEvents)
        {
            foreach (WakeTimerEvent W in WakeTimerEvents)
            {
                // Later calculations then add ts and the counters to today's date instead of the
                // original one.
                W.Date = DateTime.Now;
            }
        }
        public static string PrintWakeTimers(List<WakeTimerEvent> WakeTimerEvents)
        {
            string S = "";
            int Index = 0;
            foreach (WakeTimerEvent W in WakeTimerEvents)
            {
                S += W.ToString();
                // A newline goes only between entries, so there is no trailing newline, and an
                // empty list gives an empty string.
                if (Index < WakeTimerEvents.Count - 1)
                {
                    S += Environment.NewLine;
                }
                Index++;
            }
            return S;
        }
        // Override the ToString method:
        public override string ToString()
        {
            // Reads all seven Days entries, which the constructor always allocates.
            return "ID = " + id + ", " + Trigger + ", " + Date + ", " + Time + ", " + DateInitialized + ", " + TimeInitialized + ", " + ts + ", " + RepeatTimes + ", " + Days[0] + ", " + Days[1] + ", " + Days[2] + ", " + Days[3] + ", " + Days[4] + ", " + Days[5] + ", " + Days[6];
        }
    }
}
