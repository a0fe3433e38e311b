// Stand-in for the PLC: word memory (DM, W, IR, HR) answering FINS memory area read/write over UDP and Host Link serial.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace CTXPlcStandIn
{
    public class PlcStandIn
    {
        // Area names and their FINS word area codes.
        private static readonly Dictionary<string, byte> Codes = new Dictionary<string, byte>
            { { "DM", 0x82 }, { "IR", 0xB0 }, { "W", 0xB1 }, { "HR", 0xB2 } };
        private readonly Dictionary<byte, ushort[]> _Memory = new Dictionary<byte, ushort[]>();
        private UdpClient _Udp;
        private SerialPort _Serial;
        private volatile bool _Running;
        private int _Fd = -1;
        [DllImport("MonoPosixHelper")] static extern int open_serial(string pPortName);
        [DllImport("MonoPosixHelper")] static extern bool set_attributes(int pFd, int pBaudRate, Parity pParity, int pDataBits, StopBits pStopBits, Handshake pHandshake);
        [DllImport("MonoPosixHelper")] static extern bool poll_serial(int pFd, out int pError, int pTimeout);
        [DllImport("MonoPosixHelper")] static extern int read_serial(int pFd, byte[] pBuffer, int pOffset, int pCount);
        [DllImport("MonoPosixHelper")] static extern int write_serial(int pFd, byte[] pBuffer, int pOffset, int pCount, int pTimeout);
        [DllImport("MonoPosixHelper")] static extern int close_serial(int pFd);

        public PlcStandIn()
        {
            // Here all four areas get the same 10000 words, whatever their sizes on a real PLC.
            foreach (byte c in Codes.Values) _Memory[c] = new ushort[10000];
        }

        public int UdpPort { get; private set; }

        // Port 0 takes a free port; UdpPort tells which.
        public void StartUdp(int pPort)
        {
            _Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, pPort));
            UdpPort = ((IPEndPoint)_Udp.Client.LocalEndPoint).Port;
            _Running = true;
            new Thread(UdpLoop) { IsBackground = true }.Start();
        }

        public void StartSerial(string pDevice)
        {
            _Serial = new SerialPort(pDevice, 9600) { ReadTimeout = 200 };
            try { _Serial.Open(); }
            catch (System.IO.IOException)
            {
                // A pty has no modem lines, which Mono's SerialPort sets on opening: open it through Mono's serial helper.
                _Fd = open_serial(pDevice);
                if (_Fd < 0 || !set_attributes(_Fd, 9600, Parity.None, 8, StopBits.One, Handshake.None)) throw;
            }
            _Running = true;
            new Thread(SerialLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Running = false;
            if (_Udp != null) { _Udp.Close(); _Udp = null; }
            if (_Serial != null && _Serial.IsOpen) _Serial.Close();
            if (_Fd >= 0) close_serial(_Fd);
            _Serial = null; _Fd = -1;
        }

        public int GetWord(string pArea, int pAddress)
        {
            lock (_Memory) return _Memory[Codes[pArea.ToUpperInvariant()]][pAddress];
        }

        public void SetWord(string pArea, int pAddress, int pValue)
        {
            lock (_Memory) _Memory[Codes[pArea.ToUpperInvariant()]][pAddress] = (ushort)pValue;
        }

        public void SetBit(string pArea, int pAddress, int pBit, bool pOn)
        {
            lock (_Memory)
            {
                int w = GetWord(pArea, pAddress);
                SetWord(pArea, pAddress, pOn ? w | (1 << pBit) : w & ~(1 << pBit));
            }
        }

        // Executes a FINS command (MRC SRC ...) and returns the answer (MRC SRC MRES SRES data).
        private byte[] Execute(byte[] c)
        {
            List<byte> a = new List<byte>();
            if (c.Length < 2) return new byte[] { 0, 0, 0x10, 0x02 };
            a.Add(c[0]); a.Add(c[1]);
            int end = 0;
            ushort[] mem;
            bool read = c[0] == 1 && c[1] == 1, write = c[0] == 1 && c[1] == 2;
            if (!read && !write) end = 0x0401;
            else if (c.Length < 8) end = 0x1002;
            else if (!_Memory.TryGetValue(c[2], out mem)) end = 0x1101;
            else
            {
                int addr = (c[3] << 8) | c[4], n = (c[6] << 8) | c[7];
                if (c[5] != 0 || addr + n > mem.Length) end = 0x1103;
                else if (write && c.Length != 8 + 2 * n) end = 0x1003;
                else lock (_Memory)
                    for (int i = 0; i < n; i++)
                    {
                        if (write) mem[addr + i] = (ushort)((c[8 + 2 * i] << 8) | c[9 + 2 * i]);
                        else { a.Add((byte)(mem[addr + i] >> 8)); a.Add((byte)mem[addr + i]); }
                    }
            }
            a.Insert(2, (byte)(end >> 8)); a.Insert(3, (byte)end);
            return a.ToArray();
        }

        private void UdpLoop()
        {
            UdpClient udp = _Udp;
            while (_Running)
            {
                try
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] q = udp.Receive(ref from);
                    if (q.Length < 12 || (q[0] & 0x40) != 0) continue;
                    byte[] cmd = new byte[q.Length - 10];
                    Array.Copy(q, 10, cmd, 0, cmd.Length);
                    byte[] ans = Execute(cmd);
                    byte[] r = new byte[10 + ans.Length];
                    r[0] = 0xC0; r[2] = 0x02;
                    r[3] = q[6]; r[4] = q[7]; r[5] = q[8]; r[6] = q[3]; r[7] = q[4]; r[8] = q[5]; r[9] = q[9];
                    Array.Copy(ans, 0, r, 10, ans.Length);
                    udp.Send(r, r.Length, from);
                }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { if (udp.Client == null) return; }
            }
        }

        private void SerialLoop()
        {
            SerialPort sp = _Serial;
            int fd = _Fd, err;
            byte[] one = new byte[1];
            StringBuilder sb = new StringBuilder();
            while (_Running)
            {
                try
                {
                    char ch;
                    if (fd < 0) ch = (char)sp.ReadByte();
                    else if (!poll_serial(fd, out err, 200)) continue;
                    else if (read_serial(fd, one, 0, 1) == 1) ch = (char)one[0];
                    else return;
                    if (ch == '@') sb.Clear();
                    sb.Append(ch);
                    if (ch != '\r') continue;
                    string f = sb.ToString(); sb.Clear();
                    // "@00FA0" ICF DA2 SA2 SID command FCS "*\r"
                    if (f.Length < 22 || !f.StartsWith("@00FA") || Fcs(f.Substring(0, f.Length - 4)) != f.Substring(f.Length - 4, 2)) continue;
                    byte[] ans = Execute(FromHex(f.Substring(14, f.Length - 18)));
                    string r = "@00FA00" + "400000" + f.Substring(12, 2);
                    foreach (byte b in ans) r += b.ToString("X2");
                    r += Fcs(r) + "*\r";
                    byte[] rb = Encoding.ASCII.GetBytes(r);
                    if (fd < 0) sp.Write(rb, 0, rb.Length); else write_serial(fd, rb, 0, rb.Length, 1000);
                }
                catch (TimeoutException) { }
                catch (Exception) { if (!_Running) return; }
            }
        }

        private static string Fcs(string s)
        {
            int x = 0;
            foreach (char c in s) x ^= c;
            return x.ToString("X2");
        }

        private static byte[] FromHex(string s)
        {
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = byte.Parse(s.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return b;
        }
    }
}
