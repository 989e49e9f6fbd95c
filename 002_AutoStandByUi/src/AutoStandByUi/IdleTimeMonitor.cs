/*
 * Measures how many whole seconds have passed since the last user input in the session, using the
 * user32 GetLastInputInfo call and the current tick count. GetIdleSeconds can be paused, and it
 * then reports 0 until fresh input is seen. GetIdleSecondsReset clears a caller's counter whenever
 * input has happened since its previous call. Any exception is written to the owner form's log,
 * and the method returns 0.
 */
using System;
using System.Runtime.InteropServices;

namespace AutoStandByUi
{
    internal class IdleTimeMonitor
    {
        [DllImport("user32.dll", ExactSpelling = true)]
        private static extern bool GetLastInputInfo(ref LastInputInfo info);

        /// <summary>
        /// The owner must be a MainForm, because the cast throws otherwise. The form is kept only
        /// so errors can be written to its Logger.
        /// </summary>
        public IdleTimeMonitor(object owner) { mainForm = (MainForm)owner; }

        public int GetIdleSeconds()
        {
            try
            {
                var idleMilliseconds = 0;
                lastInputInfo = default;
                // GetLastInputInfo requires Size to be set to the structure's size before the
                // call.
                lastInputInfo.Size = Marshal.SizeOf(lastInputInfo);
                lastInputInfo.LastInputTick = 0U;
                currentTick = Environment.TickCount;
                if (GetLastInputInfo(ref lastInputInfo))
                {
                    lastInputTick = (int)lastInputInfo.LastInputTick;
                    // Both values are millisecond tick counts, so their difference is the idle
                    // time. For example, 125000 minus 120500 is 4500 ms, which integer division
                    // turns into 4 seconds. If the call fails, the idle time stays 0.
                    idleMilliseconds = currentTick - lastInputTick;
                }

                if (paused)
                {
                    // Less than one second of idle time means new input has arrived, which ends
                    // the pause. This call still returns 0.
                    if (idleMilliseconds / 1000 <= 0)
                    {
                        paused = false;
                    }

                    return 0;
                }

                return idleMilliseconds > 0 ? idleMilliseconds / 1000 : 0;
            }

            catch (Exception ex)
            {
                mainForm.Logger.Write(ActivityLog.Error, Localization.StringTable.ResolveString1448() + ex.Message + Localization.StringTable.ResolveMessageSuffix());
            }

            return 0;
        }

        public int GetIdleSecondsReset(ref int counter)
        {
            try
            {
                var idleMilliseconds = 0;
                lastInputInfo = default;
                lastInputInfo.Size = Marshal.SizeOf(lastInputInfo);
                lastInputInfo.LastInputTick = 0U;
                currentTick = Environment.TickCount;
                if (GetLastInputInfo(ref lastInputInfo))
                {
                    lastInputTick = (int)lastInputInfo.LastInputTick;
                    idleMilliseconds = currentTick - lastInputTick;
                }

                if (idleMilliseconds <= 0)
                {
                    counter = 0;
                    return 0;
                }

                // A smaller value than on the previous call means input happened in between, so
                // the caller's counter starts over. For example, a reading of 30 followed by 2
                // resets it.
                if (lastIdleSeconds > idleMilliseconds / 1000)
                {
                    counter = 0;
                }

                // This is stored after the comparison so that the next call compares against this
                // reading.
                lastIdleSeconds = idleMilliseconds / 1000;

                return idleMilliseconds / 1000;
            }

            catch (Exception ex)
            {
                mainForm.Logger.Write(ActivityLog.Error, Localization.StringTable.ResolveString1448() + ex.Message + Localization.StringTable.ResolveMessageSuffix());
            }

            return 0;
        }

        public void SetPaused(bool value) { paused = value; }

        private MainForm mainForm;
        private bool paused;
        private int lastIdleSeconds;
        private LastInputInfo lastInputInfo;
        private int currentTick;
        private int lastInputTick;

        /// <summary>
        /// The field order and the 32-bit marshaling match the native structure the call fills: the
        /// size first, then the tick of the last input.
        /// </summary>
        private struct LastInputInfo
        {
            public static readonly int StructSize = Marshal.SizeOf(typeof(LastInputInfo));
            [MarshalAs(UnmanagedType.U4)]
            public int Size;
            [MarshalAs(UnmanagedType.U4)]
            public uint LastInputTick;
        }
    }
}
