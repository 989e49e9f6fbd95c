// Stand-in for Microsoft.WindowsAPICodePack (not served by NuGet here): only what the program uses, for a machine
// whose monitor is on. PowerManager.IsMonitorOnChanged is never raised. The Dialogs and Shell namespaces are imported
// by the program but none of their types is used; each holds one empty marker so that the imports resolve.
using System;

namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
    public static class PowerManager
    {
        public static bool IsMonitorOn => true;

        public static event EventHandler IsMonitorOnChanged
        {
            add { }
            remove { }
        }
    }

    public class PowerManagerException : Exception
    {
        public PowerManagerException()
        {
        }

        public PowerManagerException(string message) : base(message)
        {
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    internal static class NamespaceMarker
    {
    }
}
