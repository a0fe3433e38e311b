// Replacement for the maker's HERO_VirtualDrv library: the master end of a serial (or socket) link to a PLC.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;

namespace HERO_VirtualDrv
{
    public delegate void SlaveConnectionChangedEventHandler(object sender, SlaveConnectionChangedEventArgs e);

    public class SlaveConnectionChangedEventArgs : EventArgs
    {
        public SlaveConnectionChangedEventArgs(bool pConnected) { Connected = pConnected; }
        public bool Connected { get; private set; }
    }

    public class SPDiagnostic
    {
        public int SentMSG, ExecutedMSG, NotExecutedMSG, NackErrors, NoAnswerErrors, OtherErrors;

        public void Reset() { SentMSG = ExecutedMSG = NotExecutedMSG = NackErrors = NoAnswerErrors = OtherErrors = 0; }
    }

    public class SerialMasterDrv
    {
        private SerialPort _SP = new SerialPort();
        private SPDiagnostic _MSGDiagnostic = new SPDiagnostic();
        private int _PortNumber = 1;
        private string _PortName;
        private int _InterMinMs = 10;
        private double _InterChars = 1.5;
        private bool _SlaveConnected;
        protected int AnswerTimeoutMs = 1000;

        public event SlaveConnectionChangedEventHandler SlaveConnectionChanged;

        public SerialPort SP { get { return _SP; } }

        public SPDiagnostic MSGDiagnostic { get { return _MSGDiagnostic; } }

        private static bool IsWindows { get { return Path.DirectorySeparatorChar == '\\'; } }

        // On Linux port N is the device <dir>/ttyS<N-1>, dir being $HERO_SERIAL_DIR or /dev; on Windows COM<N>.
        private static string SerialDir
        {
            get { string d = Environment.GetEnvironmentVariable("HERO_SERIAL_DIR"); return string.IsNullOrEmpty(d) ? "/dev" : d; }
        }

        public static string[] GetPortNames()
        {
            if (IsWindows) return SerialPort.GetPortNames();
            List<KeyValuePair<int, string>> l = new List<KeyValuePair<int, string>>();
            if (Directory.Exists(SerialDir))
                foreach (string f in Directory.GetFiles(SerialDir, "ttyS*"))
                {
                    int n;
                    if (int.TryParse(Path.GetFileName(f).Substring(4), out n)) l.Add(new KeyValuePair<int, string>(n, f));
                }
            l.Sort((a, b) => a.Key.CompareTo(b.Key));
            return l.ConvertAll(p => p.Value).ToArray();
        }

        public int PortNumber
        {
            get { return _PortNumber; }
            set { _PortNumber = value; _PortName = IsWindows ? "COM" + value : Path.Combine(SerialDir, "ttyS" + (value - 1)); }
        }

        public string PortName
        {
            get { if (_PortName == null) PortNumber = _PortNumber; return _PortName; }
            set
            {
                _PortName = value;
                int i = value.Length;
                while (i > 0 && char.IsDigit(value[i - 1])) i--;
                if (i < value.Length) _PortNumber = int.Parse(value.Substring(i)) + (IsWindows ? 0 : 1);
            }
        }

        // Silence between two characters that ends an answer: pCharTimes characters at the baud rate, at least pMinMs.
        public void AutoSetTimeInter(int pMinMs, double pCharTimes)
        {
            _InterMinMs = pMinMs; _InterChars = pCharTimes;
        }

        protected int InterCharMs
        {
            get { return Math.Max(_InterMinMs, (int)Math.Ceiling(_InterChars * 10 * 1000.0 / _SP.BaudRate)); }
        }

        public virtual bool OpenConnection()
        {
            try
            {
                CloseConnection();
                _SP.PortName = PortName;
                try { _SP.Open(); }
                catch (IOException) { if (IsWindows) throw; _Fd = OpenWithoutModemLines(PortName, _SP); }
                if (ProbeSlave()) return true;
            }
            catch { }
            CloseConnection();
            return false;
        }

        public virtual void CloseConnection()
        {
            try
            {
                if (_SP.IsOpen) _SP.Close();
                if (_Fd >= 0) close_serial(_Fd);
                _Fd = -1;
            }
            finally { SetSlaveConnected(false); }
        }

        // Asks the slave for something harmless: true when it answers.
        protected virtual bool ProbeSlave() { return true; }

        protected bool SerialIsOpen { get { return _SP.IsOpen || _Fd >= 0; } }

        // Mono's SerialPort sets DTR and RTS on opening, which a device without modem lines (a pty, as made by socat)
        // refuses; such a device is opened through Mono's own serial helper without touching those lines.
        private int _Fd = -1;
        [DllImport("MonoPosixHelper", SetLastError = true)] static extern int open_serial(string pPortName);
        [DllImport("MonoPosixHelper", SetLastError = true)] static extern bool set_attributes(int pFd, int pBaudRate, Parity pParity, int pDataBits, StopBits pStopBits, Handshake pHandshake);
        [DllImport("MonoPosixHelper", SetLastError = true)] static extern bool poll_serial(int pFd, out int pError, int pTimeout);
        [DllImport("MonoPosixHelper", SetLastError = true)] static extern int read_serial(int pFd, byte[] pBuffer, int pOffset, int pCount);
        [DllImport("MonoPosixHelper", SetLastError = true)] static extern int write_serial(int pFd, byte[] pBuffer, int pOffset, int pCount, int pTimeout);
        [DllImport("MonoPosixHelper", SetLastError = true)] static extern int close_serial(int pFd);

        private static int OpenWithoutModemLines(string pName, SerialPort pSP)
        {
            int fd = open_serial(pName);
            if (fd < 0) throw new IOException("Cannot open " + pName);
            if (!set_attributes(fd, pSP.BaudRate, pSP.Parity, pSP.DataBits, pSP.StopBits, Handshake.None))
            {
                close_serial(fd);
                throw new IOException("Cannot set up " + pName);
            }
            return fd;
        }

        // One byte, or -1 when none comes within pTimeout ms.
        private int ReadByte(int pTimeout)
        {
            if (_Fd < 0)
            {
                _SP.ReadTimeout = pTimeout;
                try { return _SP.ReadByte(); }
                catch (TimeoutException) { return -1; }
            }
            int err;
            byte[] b = new byte[1];
            if (!poll_serial(_Fd, out err, pTimeout)) { if (err != 0) throw new IOException("poll failed"); return -1; }
            if (read_serial(_Fd, b, 0, 1) != 1) throw new IOException("read failed");
            return b[0];
        }

        protected void SetSlaveConnected(bool pConnected)
        {
            if (pConnected == _SlaveConnected) return;
            _SlaveConnected = pConnected;
            if (SlaveConnectionChanged != null) SlaveConnectionChanged(this, new SlaveConnectionChangedEventArgs(pConnected));
        }

        // Sends an ASCII frame and returns the answer up to and including pEnd, or null when none comes in time.
        protected string SerialExchange(string pFrame, char pEnd)
        {
            while (ReadByte(0) >= 0) { }
            byte[] b = Encoding.ASCII.GetBytes(pFrame);
            if (_Fd < 0) _SP.Write(b, 0, b.Length);
            else if (write_serial(_Fd, b, 0, b.Length, AnswerTimeoutMs) < 0) throw new IOException("write failed");
            StringBuilder sb = new StringBuilder();
            int c = ReadByte(AnswerTimeoutMs);
            while (c >= 0)
            {
                sb.Append((char)c);
                if (c == pEnd) return sb.ToString();
                c = ReadByte(InterCharMs);
            }
            return null;
        }
    }
}
