/*
 * Holds one named wake timer: an id, a name, a duration in seconds and a native handle, and hands
 * them to exWaitableTimer to create or cancel it. CreateWaitTimer sends the duration rounded to
 * whole seconds and passes the handle by reference, so whatever the call writes there is kept for
 * a later CancelWakeTimer. The handle starts as zero unless a constructor or SetHandlerAndTime
 * supplies one. ToString and GetID expose the id and remaining time for display.
 */
using System;
using AutoStandByUi;

namespace AutoStandByPro
{
    [Serializable()]
    public class WakeTimer
    {
        int id;
        string Name;
        public double TimeInSeconds;
        IntPtr Handler = IntPtr.Zero;
        /// <summary>
        /// Generic's field initializer runs before the constructor body, so an id of 3 gets the
        /// name "AutoStandBy_3".
        /// </summary>
        public WakeTimer(int id)
        {
            this.id = id;
            Name = Generic + "_" + id;
            Handler = IntPtr.Zero;
            TimeInSeconds = 0;
        }
        public WakeTimer(int id, string Name)
        {
            this.id = id;
            this.Name = Name;
            Handler = IntPtr.Zero;
            TimeInSeconds = 0;
        }
        public WakeTimer(int id, string Name, IntPtr Handler)
        {
            this.id = id;
            this.Name = Name;
            this.Handler = Handler;
            TimeInSeconds = 0;
        }
        public WakeTimer(int id, string Name, IntPtr Handler,double TimeInSeconds)
        {
            this.id = id;
            this.Name = Name;
            this.Handler = Handler;
            this.TimeInSeconds = TimeInSeconds;
        }
        /// <summary>
        /// Handler is not assigned here, but its field initializer has already left it at zero.
        /// </summary>
        public WakeTimer(int id, double TimeInSeconds)
        {
            this.id = id;
            Name = Generic + "_" + id;
            this.TimeInSeconds = TimeInSeconds;
        }
        public void CreateWaitTimer()
        {
            // Rounds to whole seconds with banker's rounding (2.5 becomes 2 and 3.5 becomes 4).
            // Handler is passed by reference, so the call can store a handle in it.
            exWaitableTimer.exCreateWaitableTimer(ref Handler, Name, (long)(Math.Round(TimeInSeconds,0,MidpointRounding.ToEven)));
        }
        public void CreateWaitTimer(double TimeInSeconds)
        {
            this.TimeInSeconds = TimeInSeconds;
            CreateWaitTimer();
        }
        /// <summary>
        /// Returns false without making the call when no handle is stored.
        /// </summary>
        public bool CancelWakeTimer()
        {

            bool Result = false;
            if (Handler != IntPtr.Zero)
            {
                Result = exWaitableTimer.exCancelWaitableTimer(Handler);
            }
            return Result;
        }
        public void SetName(string Name)
        {
            this.Name = Name;
        }
        string Generic = "AutoStandBy";
        public void SetHandlerAndTime(IntPtr Handler, double TimeInSeconds)
        {
            this.Handler = Handler;
            this.TimeInSeconds = TimeInSeconds;
        }
        // Override the ToString method:
        public override string ToString()
        {
            // The cast truncates toward zero, so 90.7 seconds prints as 00:01:30.
            return "ID = " + id + ", Time Remaining = " + new TimeSpan( 0,0,(int) TimeInSeconds);
        }
        public int GetID()
        {
            return id;
        }
    }
}
