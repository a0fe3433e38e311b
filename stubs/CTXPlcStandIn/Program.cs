// Stand-in for the PLC: console start; words are set and read from the command line and standard input.
using System;
using System.Globalization;

namespace CTXPlcStandIn
{
    public static class Program
    {
        const string Usage =
            "CTXPlcStandIn [--udp PORT] [--serial DEVICE] [AREA ADDR=VALUE ...]\n" +
            "stdin: set AREA ADDR VALUE | get AREA ADDR [COUNT] | bit AREA ADDR BIT 0|1 | quit\n" +
            "AREA: DM, W, IR, HR; VALUE decimal or 0x hex (BCD values are written in hex, e.g. 0x0123)\n" +
            "At the end of standard input it keeps serving until it is killed.";

        public static int Main(string[] args)
        {
            PlcStandIn plc = new PlcStandIn();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "--udp") plc.StartUdp(int.Parse(args[++i]));
                    else if (args[i] == "--serial") plc.StartSerial(args[++i]);
                    else { string[] kv = args[++i].Split('='); plc.SetWord(args[i - 1], int.Parse(kv[0]), Parse(kv[1])); }
                }
            }
            catch (Exception e) { Console.Error.WriteLine(e.Message + "\n" + Usage); return 2; }
            Console.WriteLine("PLC stand-in ready" + (plc.UdpPort > 0 ? " on UDP 127.0.0.1:" + plc.UdpPort : ""));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                try
                {
                    switch (p[0].ToLowerInvariant())
                    {
                        case "set": plc.SetWord(p[1], int.Parse(p[2]), Parse(p[3])); break;
                        case "bit": plc.SetBit(p[1], int.Parse(p[2]), int.Parse(p[3]), p[4] != "0"); break;
                        case "get":
                            int n = p.Length > 3 ? int.Parse(p[3]) : 1;
                            for (int k = 0; k < n; k++)
                            {
                                int a = int.Parse(p[2]) + k, v = plc.GetWord(p[1], a);
                                Console.WriteLine("{0} {1} = {2} (0x{2:X4})", p[1].ToUpperInvariant(), a, v);
                            }
                            break;
                        case "quit": plc.Stop(); return 0;
                        default: Console.WriteLine(Usage); break;
                    }
                }
                catch (Exception e) { Console.WriteLine("error: " + e.Message + "\n" + Usage); }
            }
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite); // no stdin: serve until killed
            return 0;
        }

        private static int Parse(string s)
        {
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? int.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : int.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
