// Named waitable timers that wake the machine (kernel32): one per wake timer event; zero or negative seconds cancels.
using System;
using System.Runtime.InteropServices;

namespace AutoStandByPro
{
    public static class exWaitableTimer
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWaitableTimer(IntPtr timerAttributes, bool manualReset, string timerName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetWaitableTimer(IntPtr timer, ref long dueTime, int period, IntPtr completionRoutine, IntPtr completionArgument, bool resume);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CancelWaitableTimer(IntPtr timer);

        /// <summary>
        /// Creates the timer, or opens the one already bearing this name, and hands its handle back
        /// through the ref argument before arming or cancelling it.
        /// </summary>
        public static bool exCreateWaitableTimer(ref IntPtr handle, string name, long seconds)
        {
            handle = CreateWaitableTimer(IntPtr.Zero, true, name);
            if (seconds <= 0)
            {
                return exCancelWaitableTimer(handle);
            }
            // The due time counts 100-nanosecond units, and a negative value means relative to
            // now: 30 seconds gives -300,000,000.
            long dueTime = -seconds * 10000000L;
            // Period 0 fires once, and resume true asks the system to wake from sleep when the
            // timer expires.
            return SetWaitableTimer(handle, ref dueTime, 0, IntPtr.Zero, IntPtr.Zero, true);
        }

        public static bool exCancelWaitableTimer(IntPtr handle)
        {
            return CancelWaitableTimer(handle);
        }
    }
}
