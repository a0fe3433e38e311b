// Replacement for the maker's HERO_VirtualDrv library: Omron FINS memory area read/write over UDP or Host Link serial.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace HERO_VirtualDrv
{
    public class OmronMasterDrv : SerialMasterDrv
    {
        private UdpClient _Udp;
        private byte _SID;
        private readonly object _LinkLock = new object();

        public E_OmronCommunicationPortType PortType { get; set; }

        public VSocketSettings SocketSettings { get; set; }

        private static byte AreaCode(E_PLCAreaType pArea)
        {
            switch (pArea)
            {
                case E_PLCAreaType.DataMemory: return 0x82;
                case E_PLCAreaType.IR: return 0xB0;
                case E_PLCAreaType.WorkingArea: return 0xB1;
                default: return 0xB2;
            }
        }

        public override bool OpenConnection()
        {
            if (PortType == E_OmronCommunicationPortType.Serial) return base.OpenConnection();
            try
            {
                CloseConnection();
                _Udp = new UdpClient(AddressFamily.InterNetwork);
                _Udp.Client.ReceiveTimeout = AnswerTimeoutMs;
                _Udp.Connect(SocketSettings.Address, SocketSettings.Port);
                if (ProbeSlave()) return true;
            }
            catch { }
            CloseConnection();
            return false;
        }

        public override void CloseConnection()
        {
            lock (_LinkLock)
            {
                if (_Udp != null) { _Udp.Close(); _Udp = null; }
                base.CloseConnection();
            }
        }

        protected override bool ProbeSlave()
        {
            return Exchange(ReadCommand(E_PLCAreaType.DataMemory, 0, 1)).eResult == E_MessageResult.OK;
        }

        public OmronReadAreaResult ReadArea(OmronBaseReadableArea pArea)
        {
            OmronReadAreaResult r = Exchange(ReadCommand(pArea.PLCAreaType, pArea.StartingAddress, pArea.NOfWords));
            if (r.eResult == E_MessageResult.OK && r.WordList.Count != pArea.NOfWords) r.eResult = E_MessageResult.WrongAnswer;
            if (r.eResult == E_MessageResult.OK && !pArea.FromReadAreaResult(r)) r.eResult = E_MessageResult.WrongAnswer;
            pArea.FromSendMessageResult(r);
            return r;
        }

        public SendMessageResult WriteArea(IOmronWriteableArea pArea)
        {
            OmronWriteAreaArgs a = pArea.GetWriteAreaArgs();
            byte[] cmd = new byte[8 + 2 * a.Words.Count];
            Array.Copy(ReadCommand(a.AreaType, a.StartingAddress, a.Words.Count), cmd, 8);
            cmd[1] = 0x02;
            for (int i = 0; i < a.Words.Count; i++)
            {
                cmd[8 + 2 * i] = a.Words[i].GetMSB();
                cmd[9 + 2 * i] = a.Words[i].GetLSB();
            }
            SendMessageResult r = new SendMessageResult();
            r.eResult = Exchange(cmd).eResult;
            VCmdResult v = pArea as VCmdResult;
            if (v != null) v.eResult = r.eResult;
            return r;
        }

        // FINS command from MRC on: 01 01 (read), area code, word address, bit 0, word count.
        private static byte[] ReadCommand(E_PLCAreaType pArea, int pAddress, int pCount)
        {
            return new byte[] { 0x01, 0x01, AreaCode(pArea), (byte)(pAddress >> 8), (byte)pAddress, 0, (byte)(pCount >> 8), (byte)pCount };
        }

        // Sends one FINS command and reads the answer's end code and words, counting it in MSGDiagnostic.
        // One message at a time on the link: the polling timer and the caller's commands take turns.
        private OmronReadAreaResult Exchange(byte[] pCommand)
        {
            lock (_LinkLock) return ExchangeOnLink(pCommand);
        }

        private OmronReadAreaResult ExchangeOnLink(byte[] pCommand)
        {
            OmronReadAreaResult r = new OmronReadAreaResult();
            bool socket = PortType == E_OmronCommunicationPortType.Socket;
            if (socket ? _Udp == null : !SerialIsOpen)
            {
                MSGDiagnostic.NotExecutedMSG++;
                r.eResult = E_MessageResult.NotConnected;
                return r;
            }
            MSGDiagnostic.SentMSG++;
            byte sid = ++_SID;
            byte[] answer = null;
            try
            {
                answer = socket ? UdpExchange(pCommand, sid) : HostLinkExchange(pCommand, sid);
            }
            catch
            {
                MSGDiagnostic.OtherErrors++;
                r.eResult = E_MessageResult.Exception;
                SetSlaveConnected(false);
                return r;
            }
            if (answer == null)
            {
                MSGDiagnostic.NoAnswerErrors++;
                r.eResult = E_MessageResult.NoAnswer;
                SetSlaveConnected(false);
                return r;
            }
            SetSlaveConnected(true);
            // answer: MRC SRC MRES SRES data...
            if (answer.Length < 4 || answer[0] != pCommand[0] || answer[1] != pCommand[1] || (answer.Length - 4) % 2 != 0)
            {
                MSGDiagnostic.OtherErrors++;
                r.eResult = E_MessageResult.WrongAnswer;
                return r;
            }
            if (answer[2] != 0 || (answer[3] & 0x3F) != 0)
            {
                MSGDiagnostic.NackErrors++;
                r.eResult = E_MessageResult.Nack;
                return r;
            }
            for (int i = 4; i < answer.Length; i += 2) r.WordList.Add(new MemoryWord((answer[i] << 8) | answer[i + 1]));
            MSGDiagnostic.ExecutedMSG++;
            r.eResult = E_MessageResult.OK;
            return r;
        }

        // UDP: 10-byte FINS header (ICF 80, RSV, GCT 02, DNA DA1 DA2, SNA SA1 SA2, SID), then the command.
        private byte[] UdpExchange(byte[] pCommand, byte pSid)
        {
            byte[] frame = new byte[10 + pCommand.Length];
            frame[0] = 0x80; frame[2] = 0x02; frame[9] = pSid;
            Array.Copy(pCommand, 0, frame, 10, pCommand.Length);
            _Udp.Send(frame, frame.Length);
            DateTime end = DateTime.Now.AddMilliseconds(AnswerTimeoutMs);
            while (DateTime.Now < end)
            {
                byte[] a;
                try
                {
                    IPEndPoint ep = null;
                    a = _Udp.Receive(ref ep);
                }
                catch (SocketException) { return null; }
                if (a.Length >= 10 && (a[0] & 0x40) != 0 && a[9] == pSid)
                {
                    byte[] body = new byte[a.Length - 10];
                    Array.Copy(a, 10, body, 0, body.Length);
                    return body;
                }
            }
            return null;
        }

        // Host Link: "@00FA0" + ICF DA2 SA2 SID + command, all in hex, then FCS (XOR of the characters) and "*\r".
        // The answer is "@00FA00" + ICF DA2 SA2 SID + MRC SRC MRES SRES data, FCS and "*\r".
        private byte[] HostLinkExchange(byte[] pCommand, byte pSid)
        {
            string frame = "@00FA0" + "000000" + pSid.ToString("X2") + ToHex(pCommand);
            string a = SerialExchange(frame + Fcs(frame) + "*\r", '\r');
            if (a == null) return null;
            if (!a.StartsWith("@00FA00") || !a.EndsWith("*\r") || a.Length < 27) return new byte[0];
            string body = a.Substring(0, a.Length - 4);
            if (Fcs(body) != a.Substring(a.Length - 4, 2) || body.Substring(13, 2) != pSid.ToString("X2")) return new byte[0];
            return FromHex(body.Substring(15));
        }

        internal static string Fcs(string s)
        {
            int x = 0;
            foreach (char c in s) x ^= c;
            return x.ToString("X2");
        }

        internal static string ToHex(byte[] b)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte x in b) sb.Append(x.ToString("X2"));
            return sb.ToString();
        }

        internal static byte[] FromHex(string s)
        {
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = byte.Parse(s.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return b;
        }
    }
}
