/*
 * Checks how CTXDrv.OpenConnectionWithSettings connects using the Connection settings that
 * PlcTestSupport saves. The cases are socket mode to a running PlcStandIn, a fixed or autodetected
 * serial port reached through a socat pty pair, demo mode with no PLC, and a dead port where the
 * ConnectionFailed handler and the settings dialog decide the result. Each test creates
 * PlcTestSupport first, which sets HERO_DATA_PATH, and creates CTXDrv only after any
 * SaveConnection change, so the driver reads the final settings. OnSettingsDialog answers
 * frmConnectionSettings while the blocking open call runs. SerialPair points HERO_SERIAL_DIR at
 * its own pty and attaches the PLC's serial side to the other end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HERO_VirtualDrv;
using Xunit;

namespace HERO_CTX.Tests
{
    // Jobs 1, 19, 20: opening the link by the saved connection settings.
    public class DriverConnectionTests
    {
        /// <summary>
        /// The mode read at connect follows the preset command word W201: 0x0000 gives Automatic,
        /// 0x1000 gives Pause, and both 0x8000 and 0x9000 give Manual. Since 0x9000 = 0x8000 |
        /// 0x1000, the Manual bit takes precedence over the Pause bit.
        /// </summary>
        [Theory]
        [InlineData(0x0000, E_CTXMode.Automatic)]
        [InlineData(0x1000, E_CTXMode.Pause)]
        [InlineData(0x8000, E_CTXMode.Manual)]
        [InlineData(0x9000, E_CTXMode.Manual)]
        public void SavedSocketSettingsConnectAndTakeTheModeFromTheCommandWord(int pCommandWord, E_CTXMode pMode)
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                // The word is set before opening, so the mode read during
                // OpenConnectionWithSettings already sees it.
                t.Set("W", 201, pCommandWord);
                CTXDrv drv = new CTXDrv();
                Assert.True(drv.OpenConnectionWithSettings());
                Assert.Equal(pMode, drv.Mode);
                drv.CloseConnection();
                // Closing resets Mode to Disconnected whatever the command word held.
                Assert.Equal(E_CTXMode.Disconnected, drv.Mode);
            }
        }

        [Fact]
        public void FixedSerialPortConnects()
        {
            // Passing false stops the UDP side at once, so only the serial link through SerialPair
            // can answer.
            using (PlcTestSupport t = new PlcTestSupport(false))
            using (SerialPair p = new SerialPair(t, 3))
            {
                t.Set("W", 201, 0x1000);
                // Replaces the socket settings saved by PlcTestSupport with serial mode on port 3,
                // which SerialPair exposes as ttyS2. Autodetect is off, so no other port is tried.
                t.SaveConnection(s => { s.CommunicationMode = E_CommunicationMode.Serial; s.ComPortNumber = 3; s.AutodetectSerialPort = false; });
                CTXDrv drv = new CTXDrv();
                Assert.True(drv.OpenConnectionWithSettings());
                Assert.Equal(E_CTXMode.Pause, drv.Mode);
                // Starting a wash from Pause keeps the Pause bit and adds bit 11: 0x1000 | 0x0800
                // = 0x1800.
                Assert.True(drv.StartAutomaticWash());
                Assert.Equal(0x1800, t.Get("W", 201));
                drv.CloseConnection();
            }
        }

        [Fact]
        public void SerialAutodetectFindsThePortAndSavesIt()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            using (SerialPair p = new SerialPair(t, 5))
            {
                // The saved port 2 has no device behind it, because SerialPair created only ttyS4
                // for port 5, so the connection can succeed only through autodetection.
                t.SaveConnection(s => { s.CommunicationMode = E_CommunicationMode.Serial; s.ComPortNumber = 2; s.AutodetectSerialPort = true; });
                CTXDrv drv = new CTXDrv();
                Assert.True(drv.OpenConnectionWithSettings());
                // Autodetection switched the live serial driver to port 5 and also wrote 5 back
                // into the saved Connection settings.
                Assert.Equal(5, drv.BoardCmdDrv.SPDrv.PortNumber);
                Assert.Equal(5, t.LoadConnection().ComPortNumber);
                drv.CloseConnection();
            }
        }

        [Fact]
        public void DemoModeNeedsNoPlc()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                // Only DemoMode changes; the saved port still points at the stopped PLC.
                t.SaveConnection(s => s.DemoMode = true);
                CTXDrv drv = new CTXDrv();
                Assert.True(drv.OpenConnectionWithSettings());
                Assert.Equal(E_CTXMode.Automatic, drv.Mode);
                Assert.True(drv.StartAutomaticAgitation());
                // SentMSG stays 0 even though the agitation command returned true, so demo mode
                // answers commands without sending any message.
                Assert.Equal(0, drv.CommunicationDiagnostic.SentMSG);
            }
        }

        [Fact]
        public void WithoutPlcTheConnectionFailsAfterConnectionFailedAndTheDialog()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                CTXDrv drv = new CTXDrv();
                int failed = 0;
                // Setting Retry to false ends the retry loop after a single ConnectionFailed
                // event; the settings dialog then appears once.
                drv.ConnectionFailed += (s, e) => { failed++; e.Retry = false; };
                // Pressing Cancel on the dialog ends the attempt, so OpenConnectionWithSettings
                // returns false while the Idle hook is installed.
                int dialogs = OnSettingsDialog(f => f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(),
                    () => Assert.False(drv.OpenConnectionWithSettings()));
                Assert.Equal(1, failed);
                Assert.Equal(1, dialogs);
                Assert.Equal(E_CTXMode.Disconnected, drv.Mode);
                // Commands are refused while the mode is Disconnected.
                Assert.False(drv.StartAutomaticAgitation());
            }
        }

        [Fact]
        public void TheDialogShownAfterAFailureSavesNewSettingsAndRetries()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                int port = t.Plc.UdpPort;
                // A second PlcStandIn is started on a free port only to obtain a port number and
                // is then stopped. The saved settings therefore point where nothing answers, while
                // t.Plc keeps listening on its own port.
                CTXPlcStandIn.PlcStandIn none = new CTXPlcStandIn.PlcStandIn();
                none.StartUdp(0);
                none.Stop();
                t.SaveConnection(s => s.SocketSettings.Port = none.UdpPort);
                CTXDrv drv = new CTXDrv();
                int dialogs = OnSettingsDialog(f =>
                {
                    // The last NumericUpDown on the dialog is used as the socket port field.
                    // Entering the live port and pressing OK lets the retry reach t.Plc.
                    f.Controls.OfType<NumericUpDown>().Last().Value = port;
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }, () => Assert.True(drv.OpenConnectionWithSettings()));
                Assert.Equal(1, dialogs);
                // The edited port was saved to the Connection settings, not only applied to the
                // running driver.
                Assert.Equal(port, t.LoadConnection().SocketSettings.Port);
                drv.CloseConnection();
            }
        }

        // Runs pAct while answering each connection settings dialog with pAnswer; returns how many were shown.
        internal static int OnSettingsDialog(Action<Form> pAnswer, Action pAct)
        {
            int n = 0;
            // Application.Idle also fires inside a modal dialog's message loop, so the handler
            // runs while pAct is still blocked in the dialog.
            EventHandler idle = (s, e) =>
            {
                // OpenForms is copied with ToArray because pAnswer can close a form and change the
                // collection during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is frmConnectionSettings && f.Visible && f.Tag == null) { f.Tag = "answered"; n++; pAnswer(f); }
            };
            Application.Idle += idle;
            try { pAct(); }
            finally { Application.Idle -= idle; }
            return n;
        }
    }

    // A socat pty pair: the driver's port pNumber ($HERO_SERIAL_DIR/ttyS<pNumber-1>) and the stand-in's end.
    internal sealed class SerialPair : IDisposable
    {
        /// <summary>
        /// The socat process that holds both pty ends; Dispose kills it.
        /// </summary>
        private Process _Socat;

        public SerialPair(PlcTestSupport pT, int pNumber)
        {
            string dir = Path.Combine(pT.Root, "serial");
            Directory.CreateDirectory(dir);
            // The variable is set process-wide, so the driver's port pNumber resolves to a device
            // in this test's folder.
            Environment.SetEnvironmentVariable("HERO_SERIAL_DIR", dir);
            // Port numbers start at 1 and device names at 0, so port 3 becomes ttyS2.
            string plc = Path.Combine(dir, "plc"), port = Path.Combine(dir, "ttyS" + (pNumber - 1));
            // socat creates two raw ptys without echo and links them to the two paths, so bytes
            // written at one end are read at the other.
            _Socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + plc) { UseShellExecute = false });
            // Waits for both links for up to 100 × 50 ms = 5 s, then continues either way.
            for (int i = 0; i < 100 && !(File.Exists(plc) && File.Exists(port)); i++) Thread.Sleep(50);
            // The PLC can open its end only after socat has created the link.
            pT.Plc.StartSerial(plc);
        }

        public void Dispose()
        {
            // Clearing the variable first means later tests go back to the driver's default serial
            // lookup.
            Environment.SetEnvironmentVariable("HERO_SERIAL_DIR", null);
            // Errors are ignored in case socat has already exited.
            try { _Socat.Kill(); _Socat.WaitForExit(); } catch { }
        }
    }
}
