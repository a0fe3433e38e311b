// Replacement for the maker's HERO_Utilities library: tells whether a process runs.
using System;
using System.Diagnostics;

namespace HERO_Utilities
{
    public static class CheckProcess
    {
        public const string TintWiseProcessName = "TintWise";

        // Name without ".exe", compared case-insensitively (Mono reports a managed program under its own name).
        public static bool IsProcessRunning(string pName)
        {
            if (pName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) pName = pName.Substring(0, pName.Length - 4);
            foreach (Process vProcess in Process.GetProcesses())
            {
                try
                {
                    if (string.Equals(vProcess.ProcessName, pName, StringComparison.OrdinalIgnoreCase)) return true;
                }
                catch { }
                finally { vProcess.Dispose(); }
            }
            return false;
        }

        public static bool IsTintWiseRunning()
        {
            return IsProcessRunning(TintWiseProcessName);
        }
    }
}
