using System;
using System.IO;
using CTXPlcStandIn;
using HERO_VirtualDrv;

namespace HERO_CTX.Tests
{
    // A PLC stand-in on a free UDP port of 127.0.0.1 and a temporary data folder (HERO_DATA_PATH) whose
    // saved Connection settings point at it in socket mode. Dispose stops the stand-in and removes the folder.
    public sealed class PlcTestSupport : IDisposable
    {
        public PlcStandIn Plc { get; private set; }
        public string Root { get; private set; }

        // CTXDrv's own data folder: HERODataPath + "\CTX" (a literal name on Linux).
        public string CtxDataPath { get { return Path.Combine(Root, "Data") + "\\CTX"; } }

        public PlcTestSupport(bool pStartPlc = true)
        {
            Root = Path.Combine(Path.GetTempPath(), "ctxtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "Data"));
            Environment.SetEnvironmentVariable("HERO_DATA_PATH", Path.Combine(Root, "Data"));
            Plc = new PlcStandIn();
            Plc.StartUdp(0);
            if (!pStartPlc) Plc.Stop(); // the saved port then has no PLC behind it
            SaveConnection(s => { s.CommunicationMode = E_CommunicationMode.Socket; s.SocketSettings.Port = Plc.UdpPort; });
        }

        public int Get(string pArea, int pAddress) { return Plc.GetWord(pArea, pAddress); }
        public void Set(string pArea, int pAddress, int pValue) { Plc.SetWord(pArea, pAddress, pValue); }

        public VConnectionSettings LoadConnection()
        {
            VConnectionSettings s = new VConnectionSettings { XmlPath = Path.Combine(CtxDataPath, "Connection") };
            s.Load();
            return s;
        }

        public void SaveConnection(Action<VConnectionSettings> pChange)
        {
            VConnectionSettings s = LoadConnection();
            pChange(s);
            s.Save();
        }

        public void Dispose()
        {
            Plc.Stop();
            Environment.SetEnvironmentVariable("HERO_DATA_PATH", null);
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
