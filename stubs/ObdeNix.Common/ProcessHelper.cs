// Stand-in for part of ObdeNix.Common, the maker's shared library, which this repository
// does not have: only the members that ObdeNix.LicenseKey.Activation calls.
using System.Diagnostics;

namespace ObdeNix.Common.Helpers
{
    public static class ProcessHelper
    {
        public static string GetCurrentProcessName()
        {
            return Process.GetCurrentProcess().ProcessName;
        }

        public static bool IsProcessRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }

        public static void KillProcess(string processName)
        {
            foreach (Process process in Process.GetProcessesByName(processName))
                process.Kill();
        }
    }
}
