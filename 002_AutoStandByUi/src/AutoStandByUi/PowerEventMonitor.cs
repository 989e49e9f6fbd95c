/*
 * Logs Windows power events received by a window. RegisterAllNotifications subscribes a window
 * handle to each power-setting GUID in PowerSettingNames. DispatchPowerMessage ignores every
 * message except WM_POWERBROADCAST. It logs suspend, resume and power-status events directly and
 * sends setting changes to HandlePowerSettingChange, which decodes the setting GUID and value and
 * adds text from GetPowerModeDescription. Every entry goes through AppLog, which stamps it with
 * the current time, and LogPowerStatus writes a flags object's fields on one line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;



namespace AutoStandByUi
{
    public static class PowerEventMonitor
     {
        /// <summary>
        /// Win32 message and power-broadcast event codes written in decimal; WM_POWERBROADCAST is
        /// 0x218 and PBT_POWERSETTINGCHANGE is 0x8013.
        /// </summary>
        private const int WM_POWERBROADCAST = 536;
        private const int PBT_APMSUSPEND = 4;
        private const int PBT_APMRESUMESUSPEND = 7;
        private const int PBT_APMPOWERSTATUSCHANGE = 10;
        private const int PBT_APMRESUMEAUTOMATIC = 18;
        private const int PBT_POWERSETTINGCHANGE = 32787;
        /// <summary>
        /// Recipient flag meaning the handle is a window; RegisterAllNotifications passes the same
        /// value as a literal 0.
        /// </summary>
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

        /// <summary>
        /// Maps each subscribed setting GUID to its display name. Keys are parsed from table
        /// strings when the class is first used, so a string that is not a valid GUID, or two that
        /// parse to the same GUID, makes that first use throw. GetPowerModeDescription matches on
        /// these same names.
        /// </summary>
        private static readonly Dictionary<Guid, string> PowerSettingNames = new Dictionary<Guid, string>
        {
            { new Guid(Localization.StringTable.CachedString2766()), Localization.StringTable.CachedString2745() },
            { new Guid(Localization.StringTable.CachedString2767()), Localization.StringTable.CachedString2749() },
            { new Guid(Localization.StringTable.CachedString2768()), Localization.StringTable.CachedString2747() },
            { new Guid(Localization.StringTable.CachedString2769()), Localization.StringTable.CachedString2746() },
            { new Guid(Localization.StringTable.CachedString2770()), Localization.StringTable.CachedString2748() },
            { new Guid(Localization.StringTable.CachedString2771()), Localization.StringTable.CachedString2750() },
            { new Guid(Localization.StringTable.CachedString2772()), Localization.StringTable.CachedString2751() },
        };

        // 전원 설정 변경 알림 함수
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterPowerSettingNotification(IntPtr hRecipient, ref Guid PowerSettingGuid, int Flags);

        // 전원 상태 변경 알림 함수
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern IntPtr RegisterSuspendResumeNotification(IntPtr hRecipient, int Flags);

        /// <summary>
        /// Prefixes each entry with the current local time, formatted by a table format string, and
        /// writes it to MainForm.logFilePath.
        /// </summary>
        private static void AppLog(string LogStr)
        {
            ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, Localization.StringTable.LoadString2720() + DateTime.Now.ToString(Localization.StringTable.LoadString2721()) + Localization.StringTable.Er() + LogStr);
        }

        // 전원 설정 변경 알림 등록 함수
        public static void RegisterAllNotifications(IntPtr windowHandle)
        {
            // Registers one notification per dictionary entry and counts the successes. A zero
            // handle means failure, and SetLastError on the import lets GetLastWin32Error report
            // that call's code.
            int registeredCount = 0;

            foreach (var guidPair in PowerSettingNames)
            {
                Guid settingGuid = guidPair.Key;
                if (RegisterPowerSettingNotification(windowHandle, ref settingGuid, 0) != IntPtr.Zero)
                {
                    registeredCount++;
                }
                else
                {
                    AppLog(Localization.StringTable.LoadString2722() + guidPair.Value +
                          Localization.StringTable.LoadString2723() + Marshal.GetLastWin32Error().ToString() + Localization.StringTable.Bw());
                }
            }

            // Summary entry with the number of successful registrations and the window handle,
            // formatted by a table format string.
            AppLog(Localization.StringTable.LoadString2724() + registeredCount.ToString() +
                      Localization.StringTable.LoadString2725() + windowHandle.ToString(Localization.StringTable.LoadString2726()));
        }

        /// <summary>
        /// Writes all twelve fields of flags on one log entry, in a fixed order, each after its own
        /// label string.
        /// </summary>
        public static void LogPowerStatus(o.ActionFlags flags)
        {
            AppLog(Localization.StringTable.LoadString2727() + flags.b.ToString() + Localization.StringTable.LoadString2728() +
                      flags.C.ToString() + Localization.StringTable.LoadString2729() +
                      flags.c.ToString() + Localization.StringTable.LoadString2730() +
                      flags.D.ToString() + Localization.StringTable.LoadString2731() +
                      flags.d.ToString() + Localization.StringTable.LoadString2732() +
                      flags.J.ToString() + Localization.StringTable.LoadString2733() +
                      flags.i.ToString() + Localization.StringTable.LoadString2734() +
                      flags.e.ToString() + Localization.StringTable.LoadString2735() +
                      flags.I.ToString() + Localization.StringTable.LoadString2736() +
                      flags.E.ToString() + Localization.StringTable.LoadString2737() +
                      flags.h.ToString() + Localization.StringTable.CachedString2738() +
                      flags.B.ToString());
        }


        // 전원 설정 변경 알림 처리 함수
        public static void DispatchPowerMessage(Message m)
        {
            if (m.Msg != WM_POWERBROADCAST)
                return;

            // wParam carries the event code; ToInt64 reads it the same way in 32- and 64-bit
            // processes.
            long wParam = m.WParam.ToInt64();

            switch (wParam)
            {
                case PBT_APMSUSPEND:
                    AppLog(Localization.StringTable.CachedString2739());
                    break;

                case PBT_APMRESUMESUSPEND:
                    AppLog(Localization.StringTable.CachedString2740());
                    break;

                case PBT_APMRESUMEAUTOMATIC:
                    AppLog(Localization.StringTable.CachedString2741());
                    break;

                case PBT_APMPOWERSTATUSCHANGE:
                    AppLog(Localization.StringTable.CachedString2742());
                    break;

                // For this event, lParam points to a POWERBROADCAST_SETTING block holding the
                // setting GUID, the data length and the data.
                case PBT_POWERSETTINGCHANGE:
                    HandlePowerSettingChange(m.LParam);
                    break;

                // Any other event code is logged with its value, using the same format string as
                // the window handle.
                default: AppLog(Localization.StringTable.CachedString2743() + wParam.ToString(Localization.StringTable.LoadString2726()));
                    break;
            }
        }

        // 전원 설정 변경 처리
        private static void HandlePowerSettingChange(IntPtr lParam)
        {
            // A null lParam leaves nothing to read, so no entry is written.
            if (lParam == IntPtr.Zero)
                return;

            Guid powerSetting = (Guid)Marshal.PtrToStructure(lParam, typeof(Guid));

            // Layout: a 16-byte GUID, then a 4-byte DataLength at offset 16, then the data at
            // offset 20. The first 4 data bytes are read only when DataLength is at least 4;
            // otherwise dataValue is -1. Example: DataLength 4 with data 1 gives dataValue 1.
            int dataValue = Marshal.ReadInt32(lParam, Marshal.SizeOf(typeof(Guid))) >= 4 ?
                            Marshal.ReadInt32(lParam, Marshal.SizeOf(typeof(Guid)) + 4) :
                            -1;

            string settingName;
            // A GUID not in the table is logged under its own string form, which matches no branch
            // in GetPowerModeDescription.
            if (!PowerSettingNames.TryGetValue(powerSetting, out settingName))
            {
                settingName = powerSetting.ToString();
            }

            AppLog(settingName + Localization.StringTable.CachedString2744() +
                   dataValue.ToString() +
                   GetPowerModeDescription(settingName, dataValue));

        }

        // 전원 모드 설명
        private static string GetPowerModeDescription(string settingName, int dataValue)
        {
            // The mapping is chosen by exact name equality. These two settings share it: 2, 1 and
            // 0 each have their own text, and any other value, including -1 from a short payload,
            // gives R().
            if (settingName == Localization.StringTable.CachedString2747() || settingName == Localization.StringTable.CachedString2745())
                return dataValue == 2 ? Localization.StringTable.CachedString2752() : (dataValue == 1 ? Localization.StringTable.CachedString2753() : (dataValue == 0 ? Localization.StringTable.CachedString2754() : Localization.StringTable.R()));
            // Zero versus non-zero only, so -1 counts as non-zero.
            if (settingName == Localization.StringTable.CachedString2749())
                return dataValue != 0 ? Localization.StringTable.CachedString2755() : Localization.StringTable.CachedString2756();
            // Only 2 and 0 have text here; 1 falls to R().
            if (settingName == Localization.StringTable.CachedString2746())
                return dataValue == 2 ? Localization.StringTable.CachedString2757() : (dataValue == 0 ? Localization.StringTable.CachedString2758() : Localization.StringTable.R());
            if (settingName == Localization.StringTable.CachedString2748())
                return dataValue != 0 ? Localization.StringTable.CachedString2759() : Localization.StringTable.CachedString2760();
            // Same three-way split as the first branch, with its own texts.
            if (settingName == Localization.StringTable.CachedString2750())
                return dataValue == 2 ? Localization.StringTable.CachedString2761() : (dataValue == 1 ? Localization.StringTable.CachedString2762() : (dataValue == 0 ? Localization.StringTable.CachedString2763() : Localization.StringTable.R()));
            // Only 1 has its own text; every other value, -1 included, gives CachedString2764.
            if (settingName == Localization.StringTable.CachedString2751())
                return dataValue == 1 ? Localization.StringTable.CachedString2765() : Localization.StringTable.CachedString2764();
            // Reached for names without a mapping, such as an unlisted GUID's string form.
            return Localization.StringTable.R();
        }
    }
}
