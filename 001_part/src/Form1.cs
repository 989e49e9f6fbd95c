using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Strings;

namespace AutoStandBy
{
    class IdleTimer
    {
        bool suspended = false;
        int previousIdleSeconds = 0;
        LastInputInfo lastInputInfo; int tickCount, lastInputTick;
        [DllImport("user32.dll")]
        static extern bool GetLastInputInfo(ref LastInputInfo info);
        [StructLayout(LayoutKind.Sequential)]
        struct LastInputInfo
        {
            [MarshalAs(UnmanagedType.U4)]
            public int Size;

            [MarshalAs(UnmanagedType.U4)]
            public uint Time;

            public static readonly int StructSize = Marshal.SizeOf(typeof(LastInputInfo));
        }

        public IdleTimer() { }

        public int GetIdleSeconds()
        {
            try
            {
                int idleMilliseconds = 0;
                lastInputInfo = new LastInputInfo();
                lastInputInfo.Size = Marshal.SizeOf(lastInputInfo);
                lastInputInfo.Time = 0;
                tickCount = Environment.TickCount;
                if (GetLastInputInfo(ref lastInputInfo))
                {
                    lastInputTick = (int)lastInputInfo.Time;
                    idleMilliseconds = (int)(tickCount - lastInputTick);
                }
                if (suspended)
                {
                    if (idleMilliseconds <= 0) suspended = false;
                    return 0;
                }
                if (idleMilliseconds > 0) return idleMilliseconds / 1000;
            }
            catch (Exception)
            { }
            return 0;
        }

        public int GetIdleSeconds(ref int counter)
        {
            try
            {
                int idleMilliseconds = 0;
                lastInputInfo = new LastInputInfo();
                lastInputInfo.Size = Marshal.SizeOf(lastInputInfo);
                lastInputInfo.Time = 0;
                tickCount = Environment.TickCount;
                if (GetLastInputInfo(ref lastInputInfo))
                {
                    lastInputTick = (int)lastInputInfo.Time;
                    idleMilliseconds = (int)(tickCount - lastInputTick);
                }
                if (idleMilliseconds > 0)
                {
                    if (previousIdleSeconds > idleMilliseconds / 1000)
                    {
                        counter = 0;
                        previousIdleSeconds = idleMilliseconds / 1000;
                    }
                    return idleMilliseconds / 1000;
                }
                else
                {
                    counter = 0;
                    return 0;
                }
            }
            catch (Exception)
            { }
            return 0;
        }

        public void SetSuspended(bool value)
        {
            suspended = value;
        }
    }

    public class AutoStandByForm : Form
    {
        public static int eventId = 1;
        static volatile bool stopRequested = false;
        static string pipeName = ResourceStrings.GetString19();
        static int connectTimeout = 50;
        static IdleTimer idleTimer;
        static string helperName = ResourceStrings.GetString0();
        static EventLog eventLog;
        const string EventSourceName = "asbp_helper";
        const string EventLogName = "AutoStandByPro Log";
        const string ApplicationLogName = "Application";
        static string message = null;
        static string pipeErrorPrefix = ResourceStrings.GetString20();
        LowLevelMouseHook mouseHook;
        public static Stopwatch mouseStopwatch = null;
        LowLevelKeyboardHook keyboardHook;
        public static Stopwatch keyboardStopwatch = null;
        const int ReconnectTimeoutSeconds = 60; static DateTime firstFailureTime = DateTime.MinValue;
        string[] args;
        IContainer components;
        
        public AutoStandByForm(string[] e)
        {
            this.InitializeComponent();
            args = e;
            eventLog = new EventLog();
            if (!EventLog.SourceExists(ResourceStrings.GetString0())) EventLog.CreateEventSource(ResourceStrings.GetString0(), ResourceStrings.GetString1());
            eventLog.Source = ResourceStrings.GetString0();
            eventLog.Log = ResourceStrings.GetString1();
        }
        private bool IsSystemAccount()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return identity.IsSystem;
            }
        }
        private void AutoStandByForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (args.Length != 2) throw new Exception(ResourceStrings.GetString2());
                else pipeName = pipeName + ResourceStrings.GetString3() + args[1];

                keyboardHook = new LowLevelKeyboardHook();
                keyboardHook.AddKeyboardHandler(new EventHandler<EventArgs>(OnKeyboardInput));
                keyboardStopwatch = new Stopwatch();
                keyboardStopwatch.Start();

                mouseHook = new LowLevelMouseHook();
                mouseHook.AddMouseHandler(new EventHandler<EventArgs>(OnMouseInput));
                mouseStopwatch = new Stopwatch();
                mouseStopwatch.Start();

                Thread pipeThread = new Thread(new ThreadStart(RunPipeClient))
                {
                    Name = ResourceStrings.GetString4(),
                    IsBackground = true
                };
                pipeThread.Start();
            }
            catch (Exception ex)
            {
                eventLog.WriteEntry(ResourceStrings.GetString5() + ex.Message + ResourceStrings.GetString6(), EventLogEntryType.Error, eventId++);
                Shutdown();
            }
        }
        static void OnMouseInput(object sender, EventArgs e)
        {
            try { if (mouseStopwatch != null) mouseStopwatch.Restart();
                else throw new Exception(ResourceStrings.GetString7());
            }
            catch (Exception ex)
            { eventLog.WriteEntry(ResourceStrings.GetString8() + ex.Message + ResourceStrings.GetString6(), EventLogEntryType.Error, eventId++); }
        }
        static void OnKeyboardInput(object sender, EventArgs e)
        {
            try { if (keyboardStopwatch != null) keyboardStopwatch.Restart();
                else throw new Exception(ResourceStrings.GetString7());
            }
            catch (Exception ex)
            { eventLog.WriteEntry(ResourceStrings.GetString9() + ex.Message + ResourceStrings.GetString6(), EventLogEntryType.Error, eventId++); }
        }
        public static void RunPipeClient()
        {
            try
            {
                idleTimer = new IdleTimer();
                StreamWriter writer; bool connected = false;
                while (!stopRequested)
                {
                    try
                    {
                        using (NamedPipeClientStream client = new NamedPipeClientStream(ResourceStrings.GetString10(), pipeName, PipeDirection.InOut, PipeOptions.Asynchronous))
                        {
                            try
                            {
                                connected = false;
                                try
                                {
                                    client.Connect(connectTimeout); connected = true;
                                }
                                catch (Exception connectError)
                                {
                                    connected = false;
                                    if (firstFailureTime == DateTime.MinValue) { firstFailureTime = DateTime.Now; eventLog.WriteEntry(ResourceStrings.GetString11() + connectError.Message + ResourceStrings.GetString6(), EventLogEntryType.Warning, eventId++); }
                                    else if ((DateTime.Now - firstFailureTime).TotalSeconds > ReconnectTimeoutSeconds) { eventLog.WriteEntry(pipeErrorPrefix + ResourceStrings.GetString12() + ReconnectTimeoutSeconds.ToString() + ResourceStrings.GetString13(), EventLogEntryType.Warning, eventId++); Shutdown(); }
                                }

                                if (connected)
                                {
                                    firstFailureTime = DateTime.MinValue;
                                    writer = new StreamWriter(client);
                                    message = idleTimer.GetIdleSeconds().ToString() + ResourceStrings.GetString14() + ((int)(mouseStopwatch.ElapsedMilliseconds / 1000)).ToString() + ResourceStrings.GetString14() + ((int)(keyboardStopwatch.ElapsedMilliseconds / 1000)).ToString();
                                    writer.WriteLine(message);
                                    writer.Flush();
                                }
                                Thread.Sleep(10);
                            }
                            catch (Exception ex)
                            {
                                eventLog.WriteEntry(ResourceStrings.GetString15() + ex.Message + ResourceStrings.GetString6(), EventLogEntryType.Warning, eventId++);
                                eventLog.WriteEntry(ResourceStrings.GetString16() + ex.StackTrace + ResourceStrings.GetString17(), EventLogEntryType.Warning, eventId++);
                            }
                        }
                    }
                    catch (Exception ex) { eventLog.WriteEntry(ResourceStrings.GetString15() + ex.Message + ResourceStrings.GetString6(), EventLogEntryType.Warning, eventId++); }

                }
            }
            catch (Exception ex) { eventLog.WriteEntry(ResourceStrings.GetString18() + ex.Message + ResourceStrings.GetString6(), EventLogEntryType.Warning, eventId++); }
        }
        public static void RequestStop() { stopRequested = true; }
        static void Shutdown()
        {
            try { RequestStop(); Thread.Sleep(200); } catch (Exception) { }
            Environment.Exit(0);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        void InitializeComponent()
        {
            this.SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(0, 0);
            FormBorderStyle = FormBorderStyle.None;
            Location = new Point(-1000, -1000);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceStrings.GetString0();
            Opacity = 0;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = ResourceStrings.GetString0();
            WindowState = FormWindowState.Minimized;
            Load += AutoStandByForm_Load;
            ResumeLayout(false);
        }
    }
    public class LowLevelKeyboardHook : IDisposable
    {
        EventHandler<EventArgs> keyboardInput;
        NativeMethods.HookProc hookProc;
        IntPtr hookHandle;
        const int WH_KEYBOARD_LL = 13;
        bool disposed = false;

        public void AddKeyboardHandler(EventHandler<EventArgs> value)
        {
            EventHandler<EventArgs> eventHandler = keyboardInput;
            EventHandler<EventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref keyboardInput, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public void RemoveKeyboardHandler(EventHandler<EventArgs> value)
        {
            EventHandler<EventArgs> eventHandler = keyboardInput;
            EventHandler<EventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref keyboardInput, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public LowLevelKeyboardHook()
        {
            hookProc = new NativeMethods.HookProc(HookCallback);
            hookHandle = NativeMethods.SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, IntPtr.Zero, 0);
        }
        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode < 0) return NativeMethods.CallNextHookEx(hookHandle, nCode, wParam, lParam);
            if (keyboardInput != null) keyboardInput(this, new EventArgs());
            return NativeMethods.CallNextHookEx(hookHandle, nCode, wParam, lParam);
        }
        public void Dispose()
        {
            this.ReleaseHook(true);
        }
        protected virtual void ReleaseHook(bool disposing)
        {
            if (!disposed)
            {
                if (hookHandle != IntPtr.Zero) NativeMethods.UnhookWindowsHookEx(hookHandle);
                disposed = true;
            }
        }
        ~LowLevelKeyboardHook()
        {
            this.ReleaseHook(false);
        }
    }
    public class LowLevelMouseHook : IDisposable
    {
        EventHandler<EventArgs> mouseInput;
        NativeMethods.HookProc hookProc;
        IntPtr hookHandle;
        const int WH_MOUSE_LL = 14;
        bool disposed = false;

        public void AddMouseHandler(EventHandler<EventArgs> value)
        {
            EventHandler<EventArgs> eventHandler = mouseInput;
            EventHandler<EventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref mouseInput, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public void RemoveMouseHandler(EventHandler<EventArgs> value)
        {
            EventHandler<EventArgs> eventHandler = mouseInput;
            EventHandler<EventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref mouseInput, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public LowLevelMouseHook()
        {
            hookProc = new NativeMethods.HookProc(HookCallback);
            hookHandle = NativeMethods.SetWindowsHookEx(WH_MOUSE_LL, hookProc, IntPtr.Zero, 0);
        }
        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode < 0) return NativeMethods.CallNextHookEx(hookHandle, nCode, wParam, lParam);
            if (mouseInput != null) mouseInput(this, new EventArgs());
            return NativeMethods.CallNextHookEx(hookHandle, nCode, wParam, lParam);
        }
        public void Dispose()
        {
            this.ReleaseHook(true);
        }
        protected virtual void ReleaseHook(bool disposing)
        {
            if (!disposed)
            {
                if (hookHandle != IntPtr.Zero) NativeMethods.UnhookWindowsHookEx(hookHandle);
                disposed = true;
            }
        }
        ~LowLevelMouseHook()
        {
            this.ReleaseHook(false);
        }
    }
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string[] args = Environment.GetCommandLineArgs();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AutoStandByForm(args));
        }
    }
    public class NativeMethods
    {
        [DllImport("User32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("User32.dll")]
        public static extern IntPtr UnhookWindowsHookEx(IntPtr hhk);
        [DllImport("User32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);
        public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);
    }
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources2
    {
        static ResourceManager resourceManager;
        static CultureInfo resourceCulture;
        internal Resources2() { }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("AutoStandBy.Resources2", typeof(Resources2).Assembly);
                }
                return resourceManager;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
internal sealed class AppSettings : ApplicationSettingsBase
{
    static AppSettings defaultInstance = (AppSettings)Synchronized(new AppSettings());

    #region Specialized settings
    public static AppSettings GetInstance()
    {
        return defaultInstance;
    }
    #endregion
}

}
namespace Strings
{
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class ResourceStrings
{
    internal static byte[] encodedBytes;

    internal static string[] cachedStrings;

    private static string GetCachedString(int index, int offset, int length)
    {
        // Gets the string from the array and stores it in the field.
        string text = Encoding.UTF8.GetString(encodedBytes, offset, length);
        cachedStrings[index] = text;
        return text;
    }

    public static string GetString0() { return cachedStrings[0] ?? GetCachedString(0, 0, 11); }

    public static string GetString1() { return cachedStrings[1] ?? GetCachedString(1, 11, 18); }

    public static string GetString2() { return cachedStrings[2] ?? GetCachedString(2, 29, 50); }

    public static string GetString3() { return cachedStrings[3] ?? GetCachedString(3, 79, 1); }

    public static string GetString4() { return cachedStrings[4] ?? GetCachedString(4, 80, 11); }

    public static string GetString5() { return cachedStrings[5] ?? GetCachedString(5, 91, 48); }

    public static string GetString6() { return cachedStrings[6] ?? GetCachedString(6, 139, 1); }

    public static string GetString7() { return cachedStrings[7] ?? GetCachedString(7, 140, 17); }

    public static string GetString8() { return cachedStrings[8] ?? GetCachedString(8, 157, 45); }

    public static string GetString9() { return cachedStrings[9] ?? GetCachedString(9, 202, 48); }

    public static string GetString10() { return cachedStrings[10] ?? GetCachedString(10, 250, 1); }

    public static string GetString11() { return cachedStrings[11] ?? GetCachedString(11, 251, 42); }

    public static string GetString12() { return cachedStrings[12] ?? GetCachedString(12, 293, 38); }

    public static string GetString13() { return cachedStrings[13] ?? GetCachedString(13, 331, 20); }

    public static string GetString14() { return cachedStrings[14] ?? GetCachedString(14, 351, 1); }

    public static string GetString15() { return cachedStrings[15] ?? GetCachedString(15, 352, 35); }

    public static string GetString16() { return cachedStrings[16] ?? GetCachedString(16, 387, 14); }

    public static string GetString17() { return cachedStrings[17] ?? GetCachedString(17, 401, 2); }

    public static string GetString18() { return cachedStrings[18] ?? GetCachedString(18, 403, 40); }

    public static string GetString19() { return cachedStrings[19] ?? GetCachedString(19, 443, 11); }

    public static string GetString20() { return cachedStrings[20] ?? GetCachedString(20, 454, 16); }

    static ResourceStrings()
    {
        cachedStrings = new string[21];
        encodedBytes = new byte[470]
        {
	        203,216,202,217,241,199,201,193,210,198,210,224,211,211,203,246,206,218,214,221,252,198,236,207,221,147,252,222,209,246,196,197,230,226,235,232,250,230,227,227,
	        162,235,225,242,166,229,225,224,244,187,235,237,255,237,232,248,246,179,231,248,226,255,180,226,152,132,134,142,206,159,141,159,131,142,133,149,131,149,151,186,
	        175,136,157,139,174,141,147,158,151,128,131,164,152,150,150,153,175,235,188,166,238,163,163,172,166,227,161,178,182,165,155,182,185,251,185,169,174,179,181,190,
	        179,167,185,190,184,247,246,251,10,110,90,91,65,93,12,16,2,1,0,3,114,78,73,64,72,27,86,86,74,31,76,79,87,64,85,95,66,98,90,84,104,
            103,109,41,122,96,44,106,103,119,32,108,105,114,119,96,58,114,118,127,113,109,113,124,102,122,127,127,54,53,58,53,47,25,26,6,28,79,81,77,64,67,53,15,7,5,8,0,90,
            15,23,89,25,26,8,93,25,22,9,19,25,22,6,17,106,34,38,47,33,61,33,44,54,42,47,47,102,101,106,101,31,41,42,54,44,127,97,125,112,115,126,4,56,54,54,57,207,139,220,
            198,142,204,195,195,204,198,195,213,134,211,203,133,201,222,202,207,215,220,217,157,144,157,144,244,196,197,219,199,170,182,168,171,174,168,255,173,209,230,242,
            247,239,228,225,165,242,250,235,185,240,240,232,189,240,246,245,255,182,229,241,244,137,131,137,139,130,138,204,139,141,145,192,193,149,130,135,138,148,159,139,
            215,222,186,132,148,134,154,158,150,216,217,218,217,143,185,186,166,188,239,191,168,172,167,169,175,161,231,169,160,169,168,185,190,187,255,254,243,242,150,162,
            163,185,165,244,232,10,9,8,122,90,78,79,70,118,81,65,66,67,7,25,5,24,25,22,124,76,77,83,79,18,90,94,88,66,94,85,89,99,113,97,103,105,47,124,127,109,96,101,114,
            117,39,38,43,58,94,106,107,113,109,60,32,50,49,48,112,116,100,100,74,2,14,4,25,11,29,45,24,22,12,64,50,18,6,10,1,56,2,88,41,12,16
        };
        for (int i = 0; i < encodedBytes.Length; i++)
        {
            // Reads the encoded byte then decodes it with the key.
            encodedBytes[i] = (byte)(encodedBytes[i] ^ i ^ 0xAA);
        }
    }
}

}
