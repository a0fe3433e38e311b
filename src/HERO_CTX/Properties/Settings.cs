/*
 * The library's user settings: the serial port found by autodetection, kept by Save().
 */
using System.Configuration;

namespace HERO_CTX.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings _Default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _Default; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DefaultComPort
        {
            get { return (int)this["DefaultComPort"]; }
            set { this["DefaultComPort"] = value; }
        }
    }
}
