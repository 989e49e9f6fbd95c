/*
 * Holds the settings of one rule trigger: a trigger type number, and for each type the values the
 * user entered, stored through Set methods and read back as arrays in a fixed order by Get
 * methods. For date triggers it keeps the user's original date, time and repeat settings, and a
 * second "updated" set that UpdateDateTimeAfterReset recomputes as the next occurrence after now.
 * Week repeats depend on WeekDaysPassedArray, which InitializeWeeKDays builds from the weekday
 * dictionary when SetUserDateSelection sees a Week repeat type. Network triggers resolve their
 * address to IP strings through UpdateNetWorkAddress.
 */
using AutoStandByUi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace AutoStandByPro
{
    /// <summary>
    /// Marked Serializable, so every private settings field, including the computed ones, is part
    /// of the stored state.
    /// </summary>
    [Serializable]
    public class Trigger
    {
        /// <summary>
        /// Trigger type numbers, compared with a rule's GetTriggerID; each Set and Get pair below
        /// belongs to one of these types.
        /// </summary>
        public static int ByDate = 0;
        public static int UserProcess = 1;
        public static int UserInput = 2;
        public static int MouseMovement = 3;
        public static int KeyboardPressed = 4;
        public static int computeractivity = 5;
        public static int systemprocess = 6;
        public static int Service = 7;
        public static int AfterSpecificTime = 8;
        public static int NetworkConnections = 9;
        public static int ComputerDisplay = 10;
        public static int HttpGet = 11;
        public static int HttpPost = 12;
        public static int RechableComputers = 13;
        public static int PowerRequests = 14;
        public static int MouseKeyboardActivity = 15;

        /// <summary>
        /// RepeatType values; the switch in UpdateDateTimeAfterReset uses the literals 1 to 4 for
        /// Minute, Hour, Day and Week.
        /// </summary>
        public static int Once = 0;
        public static int Minute = 1;
        public static int Hour = 2;
        public static int Day = 3;
        public static int Week = 4;
        /// <summary>
        /// Sorted day numbers of the selected weekdays, built by InitializeWeeKDays;
        /// GetCurrentIndex compares them with a day number in which Monday is 0 and Sunday is 6.
        /// </summary>
        List<int> WeekDaysPassedArray;

        #region Settings
        string UserProcessSelection;
        string UserYesNo;
        /// <summary>
        /// The user's original date selection, with seconds kept and fractions of a second dropped
        /// by SynchronizeDateTimeObjects.
        /// </summary>
        DateTime DatePicker;
        DateTime TimePicker;
        DateTime SetDateTime;
        /// <summary>
        /// Next computed occurrence, written by SetUserDateSelection and by
        /// UpdateDateTimeAfterReset; the original fields above are never changed by the
        /// recomputation.
        /// </summary>
        DateTime UpdatedDatePicker;
        DateTime UpdatedTimePicker;
        DateTime UpdatedSetDateTime;
        public int RepeatTime;
        public int RepeatType;
        Dictionary<int, bool> weekdays;
        string UserInputData;
        string UserInputDataFormat;
        string UserInputMouse;
        string UserInputMouseFormat;
        string UserInputMouseKeyboard;
        string UserInputMouseKeyboardFormat;
        string UserInputKeyboard;
        string UserInputKeyboardFormat;
        string ComputerActivityValue;
        string ComputerActivityType;
        string ComputerActivityPeriod;
        string ComputerActivityAction;
        string SystemProcessSelection;
        string SystemYesNo;
        string WindowsServiceSelect;
        string WindowsServiceStatus;
        string AfterPeriodInput;
        string AfterPeriodSelect;
        DateTime SetAfterPeriodDate;
        string ComputerDisplaySelect;
        string ComputerDisplayInput;
        string ComputerDisplayTime;
        string ComputerActivitySelect;
        string NetworkAddress;
        string NetworkPort;
        string NetworkSelect;
        string[] ActualIP;
        string RechableMachineHostname;
        string RechableMachineSelect;
        string RechableMachinePeriod;
        string RechableMachineTimeSelect;
        string UrlNameInput;
        string ResultGet;
        string HttpGetSelect;
        string UrlNameInputPost;
        string ResultPost;
        string HttpPostSelect;
        List<string[]> parameters;
        string PowerRequestSelect;
        string PowerRequestPeriod;
        string PowerRequestTime;
        #endregion Settings

        /// <summary>
        /// Throws on a null trigger; any repeat type other than Once counts as repeating.
        /// </summary>
        public static bool IsOnced(Trigger trigger)
        {
            if (trigger.RepeatType == Trigger.Once)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void SetUserProcess(string UserProcessSelection, string UserYesNo)
        {
            this.UserProcessSelection = UserProcessSelection;
            this.UserYesNo = UserYesNo;
        }
        /// <summary>
        /// Copies each value truncated to whole seconds. Because the new values are built from
        /// parts, their Kind is Unspecified. If an exception is thrown, the logged result is
        /// whatever was built so far, or null when Times itself was null.
        /// </summary>
        public static DateTime[] SynchronizeDateTimeObjects(DateTime[] Times)
        {
            DateTime[] ptr_dt = null;
            try
            {
                ptr_dt = new DateTime[Times.Length];
                int i = 0;
                foreach (DateTime Time in Times)
                {
                    // Rebuilding from year to second drops milliseconds and ticks, so 09:00:05.750
                    // becomes 09:00:05.
                    ptr_dt[i] = new DateTime(Time.Year, Time.Month, Time.Day, Time.Hour, Time.Minute, Time.Second);
                    i++;
                }
            }
            catch (Exception ex)
            {
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.err, "Unable to update date time objects. Error: \"" + ex.Message + "\"");
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.var, "Date time objects variables are: " + ptr_dt);
            }
            return ptr_dt;
        }

        /// <summary>
        /// Combines the date part of DatePicker with the time of day of TimePicker; a date picked
        /// with a time of 14:30:15 gives that day at 14:30:15.
        /// </summary>
        public DateTime GetTotalDate()
        {
            // The "hh" format on a TimeSpan gives the hours component from 00 to 23, so no AM or
            // PM conversion is involved.
            return (DatePicker.Date + new TimeSpan(Convert.ToInt32(TimePicker.TimeOfDay.ToString("hh")), Convert.ToInt32(TimePicker.TimeOfDay.ToString("mm")), Convert.ToInt32(TimePicker.TimeOfDay.ToString("ss"))));
        }

        public Trigger()
        {

        }

        /// <summary>
        /// Moves the updated date and time to the first occurrence after now plus one second,
        /// counted from the original start. It returns true only for a repeating trigger whose
        /// computation did not throw; Once triggers return false and leave the updated values
        /// alone.
        /// </summary>
        public bool UpdateDateTimeAfterReset()
        {
            bool bRetVal = false;
            int i = 0;
            int iToAdd = 1;
            try
            {
                // Once triggers have no next occurrence to compute.
                if (!Trigger.IsOnced(this))
                {
                    // The start's time of day, which is added back onto every computed day.
                    TimeSpan timeSpan = new TimeSpan(Convert.ToInt32(TimePicker.TimeOfDay.ToString("hh")), Convert.ToInt32(TimePicker.TimeOfDay.ToString("mm")), Convert.ToInt32(TimePicker.TimeOfDay.ToString("ss")));
                    DateTime dateTime = GetTotalDate();
                    // Adding one second makes an occurrence that falls exactly now count as
                    // passed, so the result lies strictly in the future.
                    DateTime currDate = DateTime.Now + new TimeSpan(0, 0, iToAdd);

                    // Time elapsed since the original start; it is negative when the start is
                    // still in the future.
                    TimeSpan timespan1 = currDate - dateTime;
                    DateTime dtNow = currDate;
                    switch (RepeatType)
                    {
                        // Minute repeat: with RepeatTime 15 and 40 minutes elapsed, i becomes
                        // 40/15 = 2 and then (2+1)*15 = 45, so the next run is the start plus 45
                        // minutes. If the start is in the future, i stays 0 and the start itself
                        // is kept.
                        case 1:
                            double d_min = timespan1.TotalMinutes;
                            if (d_min >= 0.0)
                            {
                                // The cast truncates toward zero, which gives whole intervals
                                // already passed.
                                i = (int)(d_min / (double)RepeatTime);
                                i = (i + 1) * RepeatTime;
                            }

                            // Counts from the original start date and time, not from now, so the
                            // runs stay aligned to the start.
                            dtNow = (DatePicker.Date + timeSpan + new TimeSpan(0, i, 0));
                            break;
                        case 2:
                            double d_hour = timespan1.TotalHours;
                            if (d_hour >= 0)
                            {
                                i = (int)(d_hour / (double)RepeatTime);
                                i = (i + 1) * RepeatTime;
                            }
                            dtNow = (DatePicker.Date + timeSpan + new TimeSpan(i, 0, 0));
                            break;
                        case 3:
                            double d_day = timespan1.TotalDays;
                            if (d_day >= 0)
                            {
                                i = (int)(d_day / (double)RepeatTime);
                                i = (i + 1) * RepeatTime;
                            }
                            // Day repeat uses 24 hours per day: with RepeatTime 2 and 5.3 days
                            // elapsed, i = 2 and then 6, so the next run is the start plus 144
                            // hours.
                            dtNow = (DatePicker.Date + timeSpan + new TimeSpan(24 * i, 0, 0));
                            break;
                        // Week repeat: the result is a week anchor plus the start's time of day
                        // plus the day offset of the selected weekday at index.
                        case 4:
                            // Converts DayOfWeek, where Sunday is 0, to a numbering where Monday
                            // is 0 and Sunday is 6.
                            int RunPassedDay = (int)DatePicker.Date.DayOfWeek;
                            RunPassedDay -= 1;
                            if (RunPassedDay == -1)
                            {
                                RunPassedDay = 6;
                            }
                            // Days from the start date to the end of its week, counting the start
                            // day: a start on Wednesday (2) gives 5.
                            int NumberOfDaysPassed = 7 - RunPassedDay;
                            // How many of the selected weekdays have already passed in the current
                            // week; it equals the list count once all have passed.
                            int index = GetCurrentIndex(currDate, timeSpan);
                            double d_dayweek = timespan1.TotalDays;
                            // Jumps forward by whole repeat periods when the start's week is over
                            // or when no selected day is left this week. With 20 days elapsed and
                            // RepeatTime 2: 20/7 = 2 weeks, 2/2 = 1, and (1+1)*2 = 4 weeks ahead.
                            if ((d_dayweek >= NumberOfDaysPassed) || (index >= WeekDaysPassedArray.Count()))
                            {
                                // Both divisions are integer divisions after the cast, so partial
                                // weeks and partial periods are dropped.
                                i = (int)(d_dayweek / 7.0);
                                i /= RepeatTime;
                                i = (i + 1) * RepeatTime;
                            }

                            // 168 hours per week; when the branch above was skipped, i is 0 and
                            // the anchor comes from the start's own week.
                            dtNow = (DatePicker.Date + timeSpan + new TimeSpan(168 * i, 0, 0));
                            dtNow = WakeTimerEvent.SetFirstDayOfWeek(dtNow.Date).Date;
                            // Days from the anchor to now; a value between 0 and 7 means now lies
                            // in the anchor's week.
                            double difference = (currDate - dtNow).TotalDays;
                            if ((difference > 0) && (difference < 7))
                            {
                                // Same week update index
                                if (index >= WeekDaysPassedArray.Count())
                                {
                                    index = 0;
                                }
                            }
                            else if (d_dayweek < 0)
                            {
                                // The start is still ahead, so the anchor and the index come from
                                // the start date instead of from now.
                                dtNow = DatePicker.Date + timeSpan;
                                index = GetCurrentIndex(dtNow, timeSpan);
                                dtNow = WakeTimerEvent.SetFirstDayOfWeek(dtNow.Date).Date;
                                // Next day of week update index to first
                                if (index >= WeekDaysPassedArray.Count())
                                {
                                    // Every selected day in the start's week is already earlier
                                    // than the start, so the first selected day of the following
                                    // repeat period is used.
                                    index = 0;
                                    dtNow += new TimeSpan(168 * RepeatTime, 0, 0);
                                }
                            }
                            else
                            {
                                // Any other case begins the anchor's week at its first selected
                                // day.
                                index = 0;
                            }

                            // With an empty weekday selection this throws; the catch logs it and
                            // the method returns false without updating.
                            int ConvertedFromIndex = WeekDaysPassedArray.ElementAt(index);
                            // Example: with selected days Monday and Thursday and index 1, the
                            // offset is 3 days, so the result is the anchor plus 72 hours plus the
                            // start's time of day.
                            dtNow = dtNow + timeSpan + new TimeSpan(24 * ConvertedFromIndex, 0, 0);
                            break;
                        // For a repeat type outside 1 to 4, dtNow stays equal to currDate, so the
                        // updated time becomes now plus one second.
                        default:
                            break;
                    }

                    // The same value goes into both the updated date and the updated time;
                    // currDate, truncated to the second, becomes the updated set time.
                    SetUserDateSelectionUpdated(dtNow, dtNow, currDate);
                    bRetVal = true;
                }
            }
            catch (Exception ex)
            {
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.err, "Unable to update date time objects 2. Error: \"" + ex.Message + "\"");
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.var, "Date time objects 2 variables are: " + bRetVal.ToString());
            }
            return bRetVal;
        }

        /// <summary>
        /// Counts the selected weekdays that are already behind Date: days earlier in the week, and
        /// the same day once Date has reached Time. With selected days {0, 2, 4}, Date a Wednesday
        /// at 10:00 and Time 09:00, Monday and Wednesday count and Friday stops the loop, so the
        /// result is 2. It returns 0 if the list is null, because the exception is caught.
        /// </summary>
        public int GetCurrentIndex(DateTime Date, TimeSpan Time)
        {
            int iCurrentIndex = 0;
            try
            {
                // Same Monday-is-0 conversion as in UpdateDateTimeAfterReset, so both methods
                // compare day numbers on one scale.
                int RunPassedDay = (int)Date.DayOfWeek;
                RunPassedDay -= 1;
                if (RunPassedDay == -1)
                {
                    RunPassedDay = 6;
                }
                int index = 0;
                foreach (int day in WeekDaysPassedArray)
                {
                    // The loop relies on the list being sorted in ascending order: it stops at the
                    // first selected day that is still ahead.
                    if ((RunPassedDay < day) || ((RunPassedDay == day) && (Date < (Date.Date + Time))))
                    {
                        break;
                    }
                    index++;
                }
                iCurrentIndex = index;
            }
            catch (Exception ex)
            {
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.err, "Unable to calculate number of processed days. Error: \"" + ex.Message + "\"");
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.var, "Calculate number of processed days variables are: " + Date.ToString());
            }
            return iCurrentIndex;
        }
        /// <summary>
        /// Call SetUserDateWeekDays before this method for Week repeats, because the weekday list
        /// is built here from whatever dictionary is stored at that moment.
        /// </summary>
        public void SetUserDateSelection(DateTime DatePicker, DateTime TimePicker, DateTime SetDateTime, int RepeatTime, int RepeatType)
        {
            DateTime[] times = new DateTime[3] { DatePicker, TimePicker, SetDateTime };
            times = SynchronizeDateTimeObjects(times);
            this.DatePicker = times[0];
            this.TimePicker = times[1];
            this.SetDateTime = times[2];
            this.RepeatTime = RepeatTime;
            this.RepeatType = RepeatType;
            // Starts the updated values equal to the original selection, truncated to the second
            // inside SetUserDateSelectionUpdated.
            SetUserDateSelectionUpdated(DatePicker, TimePicker, SetDateTime);
            // Only Week repeats build WeekDaysPassedArray; for other types it keeps its previous
            // value, which may be null.
            if (RepeatType == Week)
            {
                InitializeWeeKDays();
            }
        }

        /// <summary>
        /// w_day counts the entries in the dictionary's enumeration order, so the stored number is
        /// an entry's position, not its key. A null dictionary leaves an empty list, which makes
        /// UpdateDateTimeAfterReset fail for Week repeats.
        /// </summary>
        void InitializeWeeKDays()
        {
            int w_day = 0;
            WeekDaysPassedArray = new List<int>();
            if (weekdays != null)
            {
                foreach (KeyValuePair<int, bool> item in weekdays)
                {
                    if (item.Value)
                    {
                        WeekDaysPassedArray.Add(w_day);
                    }
                    w_day++;
                }
                // Sorting keeps the ascending order that GetCurrentIndex depends on.
                WeekDaysPassedArray.Sort();
            }
        }
        /// <summary>
        /// All three values are truncated to whole seconds before they are stored.
        /// </summary>
        public void SetUserDateSelectionUpdated(DateTime UpdatedDatePicker, DateTime UpdatedTimePicker, DateTime UpdatedSetDateTime)
        {
            DateTime[] times = new DateTime[3] { UpdatedDatePicker, UpdatedTimePicker, UpdatedSetDateTime };
            times = SynchronizeDateTimeObjects(times);
            this.UpdatedDatePicker = times[0];
            this.UpdatedTimePicker = times[1];
            this.UpdatedSetDateTime = times[2];
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so later changes by the caller show through
        /// GetUserDateWeekDays but not in WeekDaysPassedArray until it is rebuilt.
        /// </summary>
        public void SetUserDateWeekDays(Dictionary<int, bool> weekdays)
        {
            this.weekdays = weekdays;
        }

        public void SetUserInput(string UserInputData, string UserInpuDatatFormat)
        {
            this.UserInputData = UserInputData;
            this.UserInputDataFormat = UserInpuDatatFormat;
        }

        public void SetUserInputMouse(string UserInputMouse, string UserInputMouseFormat)
        {
            this.UserInputMouse = UserInputMouse;
            this.UserInputMouseFormat = UserInputMouseFormat;
        }

        public void SetUserInputMouseKeyboard(string UserInputMouseKeyboard, string UserInputMouseKeyboardFormat)
        {
            this.UserInputMouseKeyboard = UserInputMouseKeyboard;
            this.UserInputMouseKeyboardFormat = UserInputMouseKeyboardFormat;
        }

        public void SetHttpGet(string UrlNameInput, string ResultGet, string HttpGetSelect)
        {
            this.UrlNameInput = UrlNameInput;
            this.ResultGet = ResultGet;
            this.HttpGetSelect = HttpGetSelect;
        }

        /// <summary>
        /// The parameter list is stored as the same reference and returned as such by GetHttpPost.
        /// </summary>
        public void SetHttpPost(string UrlNameInputPost, string ResultPost, string HttpPostSelect, List<string[]> parameters)
        {
            this.UrlNameInputPost = UrlNameInputPost;
            this.ResultPost = ResultPost;
            this.HttpPostSelect = HttpPostSelect;
            this.parameters = parameters;
        }

        public void SetUserInputKeyboard(string UserInputKeyboard, string UserInputKeyboardFormat)
        {
            this.UserInputKeyboard = UserInputKeyboard;
            this.UserInputKeyboardFormat = UserInputKeyboardFormat;
        }

        public void SetComputerActivity(string ComputerActivityValue, string ComputerActivityType, string ComputerActivitySelect, string ComputerActivityPeriod, string ComputerActivityAction)
        {
            this.ComputerActivityValue = ComputerActivityValue;
            this.ComputerActivityType = ComputerActivityType;
            this.ComputerActivityPeriod = ComputerActivityPeriod;
            this.ComputerActivityAction = ComputerActivityAction;
            this.ComputerActivitySelect = ComputerActivitySelect;
        }

        public void SetSystemProcessSelection(string SystemProcessSelection, string SystemYesNo)
        {
            this.SystemProcessSelection = SystemProcessSelection;
            this.SystemYesNo = SystemYesNo;
        }

        public void SetWindowsService(string WindowsServiceSelect, string WindowsServiceStatus)
        {
            this.WindowsServiceSelect = WindowsServiceSelect;
            this.WindowsServiceStatus = WindowsServiceStatus;
        }

        public void SetAfterPeriod(string AfterPeriodInput, string AfterPeriodSelect, DateTime SetAfterPeriodDate)
        {
            this.AfterPeriodInput = AfterPeriodInput;
            this.AfterPeriodSelect = AfterPeriodSelect;
            this.SetAfterPeriodDate = SetAfterPeriodDate;
        }

        public void SetComputerDisplay(string ComputerDisplaySelect, string ComputerDisplayInput, string ComputerDisplayTime)
        {
            this.ComputerDisplaySelect = ComputerDisplaySelect;
            this.ComputerDisplayInput = ComputerDisplayInput;
            this.ComputerDisplayTime = ComputerDisplayTime;
        }

        public void SetReachableNetwork(string RechableMachineHostname, string RechableMachineSelect, string RechableMachinePeriod, string RechableMachineTimeSelect)
        {
            this.RechableMachineHostname = RechableMachineHostname;
            this.RechableMachineSelect = RechableMachineSelect;
            this.RechableMachinePeriod = RechableMachinePeriod;
            this.RechableMachineTimeSelect = RechableMachineTimeSelect;
        }

        public void SetPowerRequest(string PowerRequestSelect, string PowerRequestPeriod, string PowerRequestTime)
        {
            this.PowerRequestSelect = PowerRequestSelect;
            this.PowerRequestPeriod = PowerRequestPeriod;
            this.PowerRequestTime = PowerRequestTime;
        }

        public void SetNetworkConnection(string NetworkAddress, string NetworkPort, string NetworkSelect)
        {
            this.NetworkAddress = NetworkAddress;
            this.NetworkPort = NetworkPort;
            this.NetworkSelect = NetworkSelect;
        }

        /// <summary>
        /// Call after SetNetworkConnection; it resolves the stored address and keeps the result for
        /// GetNeworkActualIPs. Name resolution can block, and a failure shows a message box.
        /// </summary>
        public void UpdateNetWorkAddress(ApplicationSettings ApplicationSettings)
        {
            ActualIP = GetCorrectHostnameIP(NetworkAddress, ApplicationSettings);
        }

        public string[] GetUserInputMouse()
        {
            return new string[2] { UserInputMouse, UserInputMouseFormat };
        }
        /// <summary>
        /// Returns the values in the order date, time and set time; GetUserDateSelectionUpdated
        /// uses the same order.
        /// </summary>
        public DateTime[] GetUserDateSelection()
        {
            return new DateTime[3] { DatePicker, TimePicker, SetDateTime };
        }
        public DateTime[] GetUserDateSelectionUpdated()
        {
            return new DateTime[3] { UpdatedDatePicker, UpdatedTimePicker, UpdatedSetDateTime };
        }

        public int[] GetUserDateRepeat()
        {
            return new int[2] { RepeatTime, RepeatType };
        }
        /// <summary>
        /// Returns the stored dictionary, not a copy.
        /// </summary>
        public Dictionary<int, bool> GetUserDateWeekDays()
        {
            return weekdays;
        }
        public string[] GetUserProcess()
        {
            return new string[2] { UserProcessSelection, UserYesNo };
        }
        public string[] GetUserInput()
        {
            return new string[2] { UserInputData, UserInputDataFormat };
        }

        public string[] GetUserInputKeyboard()
        {
            return new string[2] { UserInputKeyboard, UserInputKeyboardFormat };
        }
        public string[] GetUserMouseKeyboard()
        {
            return new string[2] { UserInputMouseKeyboard, UserInputMouseKeyboardFormat };
        }
        public string[] GetComputerActivity()
        {
            return new string[5] { ComputerActivityValue, ComputerActivityType, ComputerActivitySelect, ComputerActivityPeriod, ComputerActivityAction };
        }

        public string[] GetSystemProcessSelection()
        {
            return new string[2] { SystemProcessSelection, SystemYesNo };
        }

        public string[] GetWindowsService()
        {
            return new string[2] { WindowsServiceSelect, WindowsServiceStatus };
        }

        /// <summary>
        /// Mixed element types: two strings and then a DateTime, hence object[].
        /// </summary>
        public object[] GetAfterPeriod()
        {
            return new object[3] { AfterPeriodInput, AfterPeriodSelect, SetAfterPeriodDate };
        }

        public string[] GetComputerDisplay()
        {
            return new string[3] { ComputerDisplaySelect, ComputerDisplayInput, ComputerDisplayTime };
        }

        public string[] GetNetworkConnection()
        {
            return new string[3] { NetworkAddress, NetworkPort, NetworkSelect };
        }

        public string[] GetReachableNetwork()
        {
            return new string[4] { RechableMachineHostname, RechableMachineSelect, RechableMachinePeriod, RechableMachineTimeSelect };
        }

        public string[] GetPowerRequest()
        {
            return new string[3] { PowerRequestSelect, PowerRequestPeriod, PowerRequestTime };
        }

        public string[] GetNeworkActualIPs()
        {
            return ActualIP;
        }

        public string[] GetHttpGet()
        {
            return new string[3] { UrlNameInput, ResultGet, HttpGetSelect };
        }

        public object[] GetHttpPost()
        {
            return new object[4] { UrlNameInputPost, ResultPost, HttpPostSelect, parameters };
        }

        /// <summary>
        /// Never returns null: a DNS name gives all of its resolved addresses, which may be none;
        /// an IP literal gives itself; any other form, or any failure, gives a single empty string.
        /// </summary>
        string[] GetCorrectHostnameIP(string address, ApplicationSettings ApplicationSettings)
        {
            string[] ipaddresses;
            try
            {
                // The placeholder "**" is replaced by the value MainForm3.GetHostname returns
                // before the name is classified.
                if (address == "**")
                {
                    address = MainForm3.GetHostname();
                }
                // Uri.CheckHostName classifies the text as Dns, IPv4, IPv6, Basic or Unknown
                // without any network lookup.
                UriHostNameType hostnameType = Uri.CheckHostName(address);
                string hostnamestr = hostnameType.ToString();
                System.Net.IPAddress[] ipaddr = new System.Net.IPAddress[20];

                // Only DNS names are looked up; this call can block and throws when the name
                // cannot be resolved.
                if (hostnamestr == "Dns")
                {
                    IPHostEntry iphost = System.Net.Dns.GetHostEntry(address);
                    ipaddr = iphost.AddressList;
                    int i = 0;
                    ipaddresses = new string[ipaddr.Length];
                    foreach (System.Net.IPAddress ip in ipaddr)
                    {
                        ipaddresses[i] = ip.ToString();
                        i++;
                    }
                }
                else
                {
                    IPHostEntry iphost = new IPHostEntry();
                    ipaddresses = new string[1];

                    if ((hostnamestr == "IPv4") || (hostnamestr == "IPv6"))
                    {
                        iphost.AddressList = new System.Net.IPAddress[1];
                        iphost.AddressList[0] = System.Net.IPAddress.Parse(address);
                        ipaddresses[0] = iphost.AddressList[0].ToString();
                    }
                    else
                    {
                        // Basic and Unknown names produce an empty entry instead of an exception.
                        ipaddresses[0] = "";
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the caller still receives one empty string, and the user is warned
                // that creating the rule goes on anyway.
                ipaddresses = new string[1];
                ipaddresses[0] = "";
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.err, "Unable to convert hostname to IP address.  Error: \"" + ex.Message + "\"");
                ActivityLog.WriteLog(MainForm.logFilePath, ActivityLog.var, "Convert hostname to IP address variable are: " + address);

                System.Windows.Forms.MessageBox.Show("Unable to verify given hostname \"" + address + "\".\r\nReason: \"" + ex.Message + "\".\r\nRule creation will continue but you may not get the prefered results.", "Hostname NOT verified",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return ipaddresses;
        }

    }

}
