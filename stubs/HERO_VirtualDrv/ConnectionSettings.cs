// Replacement for the maker's HERO_VirtualDrv library: saved connection settings and the connection-failed event.
using System;
using System.IO;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace HERO_VirtualDrv
{
    public class VSocketSettings
    {
        public string Address { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 9600;
        [XmlIgnore]
        public ProtocolType protocolType { get; set; } = ProtocolType.Udp;
    }

    // Saved as XML in the file XmlPath.
    public class VConnectionSettings
    {
        [XmlIgnore]
        public string XmlPath { get; set; }
        public E_CommunicationMode CommunicationMode { get; set; }
        public int ComPortNumber { get; set; } = 1;
        public bool AutodetectSerialPort { get; set; }
        public bool DemoMode { get; set; }
        public bool RetryingInDemoMode { get; set; }
        public VSocketSettings SocketSettings { get; set; } = new VSocketSettings();

        // A missing file keeps the current values.
        public void Load()
        {
            if (!File.Exists(XmlPath)) return;
            VConnectionSettings s;
            using (FileStream f = File.OpenRead(XmlPath))
                s = (VConnectionSettings)new XmlSerializer(typeof(VConnectionSettings)).Deserialize(f);
            CommunicationMode = s.CommunicationMode; ComPortNumber = s.ComPortNumber;
            AutodetectSerialPort = s.AutodetectSerialPort; DemoMode = s.DemoMode;
            RetryingInDemoMode = s.RetryingInDemoMode; SocketSettings = s.SocketSettings;
        }

        public void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(XmlPath));
            Directory.CreateDirectory(dir);
            using (FileStream f = File.Create(XmlPath))
                new XmlSerializer(typeof(VConnectionSettings)).Serialize(f, this);
        }
    }

    public interface IHasConnectionSettings
    {
        bool AllowSocketConnection { get; }
        bool AlwaysAutodetectSerialPort { get; }
        VConnectionSettings ConnectionSettings { get; set; }
        HERO_Translater.TranslaterDrv Translater { get; set; }
    }

    public delegate void ConnectionFailedEventHandler(object sender, ConnectionFailedEventArgs e);

    public class ConnectionFailedEventArgs : EventArgs
    {
        public bool Retry { get; set; }
        public bool ShowConnectionSettongsWindows { get; private set; } = true;
    }
}
