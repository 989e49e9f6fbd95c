// Localized performance-counter names: Windows keeps the English counter names with their indexes in the registry
// (Perflib\009); a counter is opened under the name of the system language, which is looked up by that index.
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace AutoStandByUi
{
    internal static class PerfCounterHelper
    {
        private const string PerflibKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Perflib";

        /// <summary>
        /// A null machine name queries the local computer. The buffer size is in characters and is
        /// passed by reference.
        /// </summary>
        [DllImport("pdh.dll", CharSet = CharSet.Unicode)]
        private static extern int PdhLookupPerfNameByIndex(string machineName, int nameIndex, StringBuilder nameBuffer, ref int bufferSize);

        /// <summary>
        /// Returns {category index, counter index} from Perflib\009's Counter value, a flat list of
        /// index/name pairs. Each slot keeps its first match and stays 0 when the name is absent or
        /// the key is missing. For example, {"238","Processor","6","% Processor Time"} with those
        /// two names gives {238, 6}.
        /// </summary>
        public static int[] A(string categoryName, string counterName)
        {
            int[] indexes = new int[2];
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PerflibKey + @"\009"))
            {
                string[] names = key == null ? null : key.GetValue("Counter") as string[];
                if (names == null)
                {
                    return indexes;
                }
                // Stepping by two keeps each index paired with its name; a trailing unpaired entry
                // is ignored.
                for (int i = 0; i + 1 < names.Length; i += 2)
                {
                    if (indexes[0] == 0 && string.Equals(names[i + 1], categoryName, StringComparison.OrdinalIgnoreCase))
                    {
                        int.TryParse(names[i], out indexes[0]);
                    }
                    if (indexes[1] == 0 && string.Equals(names[i + 1], counterName, StringComparison.OrdinalIgnoreCase))
                    {
                        int.TryParse(names[i], out indexes[1]);
                    }
                }
            }
            return indexes;
        }

        public static string A(int index)
        {
            int size = 1024;
            StringBuilder name = new StringBuilder(size);
            int status = PdhLookupPerfNameByIndex(null, index, name, ref size);
            if (status != 0)
            {
                // Any nonzero PDH status is thrown with its code as eight hex digits.
                throw new Exception("PdhLookupPerfNameByIndex(" + index.ToString() + ") failed: 0x" + status.ToString("X8"));
            }
            return name.ToString();
        }

        public static bool A()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PerflibKey))
            {
                object value = key == null ? null : key.GetValue("Disable Performance Counters");
                // True only when the value exists as a DWORD and is nonzero; a missing key, a
                // missing value or another value type gives false.
                return value is int && (int)value != 0;
            }
        }
    }
}
