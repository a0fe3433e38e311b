// Replacement for the maker's HERO_Utilities library: data folder paths, INI reading, number format.
using System;
using System.Globalization;
using System.IO;

namespace HERO_Utilities.Statics
{
    public static class HEROPath
    {
        public const string DataPathVariable = "HERO_DATA_PATH";

        // Read on every call: HERO_DATA_PATH when set, else "Data" beside the program.
        public static string HERODataPath
        {
            get
            {
                string vPath = Environment.GetEnvironmentVariable(DataPathVariable);
                if (!string.IsNullOrEmpty(vPath)) return vPath;
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            }
        }

        public static string CTXQueueDataPath { get { return Path.Combine(HERODataPath, "CTXQueue"); } }

        // A file name only: CTXSettings joins it to its own folder.
        public static string CTXXmlSettingsFileName { get { return "CTXSettings.xml"; } }

        public static string TintWiseCurrentStandardDBPath { get { return Path.Combine(HERODataPath, "TintWiseDB"); } }
    }

    public static class INIFile
    {
        // The value of key in [section] (names case-insensitive), or the default when the file, section or key is absent.
        public static string ReadINIValue(string pFile, string pSection, string pKey, string pDefault)
        {
            if (!File.Exists(pFile)) return pDefault;
            bool vInSection = false;
            foreach (string vRaw in File.ReadAllLines(pFile))
            {
                string vLine = vRaw.Trim();
                if (vLine.StartsWith("["))
                {
                    vInSection = string.Equals(vLine.TrimStart('[').TrimEnd(']').Trim(), pSection, StringComparison.OrdinalIgnoreCase);
                }
                else if (vInSection && !vLine.StartsWith(";"))
                {
                    int vEq = vLine.IndexOf('=');
                    if (vEq > 0 && string.Equals(vLine.Substring(0, vEq).Trim(), pKey, StringComparison.OrdinalIgnoreCase))
                        return vLine.Substring(vEq + 1).Trim();
                }
            }
            return pDefault;
        }
    }

    public static class StringConversions
    {
        private static readonly NumberFormatInfo _NFI = new NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "" };

        public static NumberFormatInfo NFI { get { return _NFI; } }
    }
}
