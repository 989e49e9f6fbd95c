// Small helpers of the main window's start: InstanceController marks the running (administrator) instance so that a
// second start at logon can see it, PathProvider names the network adapter in use (its performance-counter instance),
// p gives the window title.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;

namespace AutoStandByUi
{
    internal static class InstanceController
    {
        private static Mutex instanceMutex;

        private static string Name => "AutoStandByUi.Instance." + Environment.UserName;

        public static void Start()
        {
            instanceMutex = new Mutex(true, Name);
        }

        public static bool IsAnotherInstanceRunning()
        {
            try
            {
                if (Mutex.TryOpenExisting(Name, out Mutex existing))
                {
                    existing.Dispose();
                    return true;
                }
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
        }
    }

    internal static class PathProvider
    {
        public static string A()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up &&
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                n.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                n.GetIPProperties().GatewayAddresses.Count > 0);
            return adapter == null ? string.Empty : adapter.Description;
        }
    }

    internal static class p
    {
        public static string b()
        {
            return MainForm.AppTitle + " " + MainForm.AppVersion + (MainForm.IsRunning ? string.Empty : " (trial version)");
        }
    }
}
