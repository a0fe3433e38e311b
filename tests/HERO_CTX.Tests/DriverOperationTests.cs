/*
 * Runs a connected CTXDrv against a PlcStandIn and checks both the driver's return values and the
 * words the PLC holds afterwards; the last test uses a CTXManager with background polling. The
 * cases cover mode changes in W201, one-shot command bits, alarm restore through W206, formula
 * writes to DM in BCD and binary, message counting in SPDiagnostic, and the events and log file a
 * polling manager produces. Connect opens with the settings PlcTestSupport saved. WaitFor gives
 * values set by the polling thread time to arrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using HERO_VirtualDrv;
using Xunit;

namespace HERO_CTX.Tests
{
    // Jobs 2, 5, 6, 11, 12, 13, 15, 21: library calls and polling against the PLC stand-in.
    public class DriverOperationTests
    {
        private static CTXDrv Connect(PlcTestSupport t)
        {
            CTXDrv drv = new CTXDrv();
            // Fails the test straight away if opening fails, so callers always get a connected
            // driver.
            Assert.True(drv.OpenConnectionWithSettings());
            return drv;
        }

        internal static void WaitFor(Func<bool> pCondition)
        {
            // Checks up to 100 times 50 ms apart, about 5 s, then asserts once more, so a timeout
            // shows up as a failed assertion.
            for (int i = 0; i < 100 && !pCondition(); i++) Thread.Sleep(50);
            Assert.True(pCondition());
        }

        [Fact]
        public void ChangeModeWritesTheCommandWordAndRaisesModeChanged()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXDrv drv = Connect(t);
                List<string> changes = new List<string>();
                drv.ModeChanged += (s, e) => changes.Add(e.PreviousMode + ">" + e.Mode);
                // The low manual bits are left set; the 0x8000 expected afterwards shows that
                // ChangeMode writes the whole word rather than OR-ing its bit in.
                t.Set("W", 201, 0x0003); // manual commands left on
                Assert.True(drv.ChangeMode(E_CTXMode.Manual));
                Assert.Equal(0x8000, t.Get("W", 201));
                // The refused change raises no ModeChanged event, as the list checked below shows.
                Assert.False(drv.ChangeMode(E_CTXMode.Pause)); // only from Automatic
                Assert.True(drv.ChangeMode(E_CTXMode.Automatic));
                Assert.True(drv.ChangeMode(E_CTXMode.Pause));
                Assert.Equal(0x1000, t.Get("W", 201));
                // The first entry starts from Automatic because W201 was 0 when the driver
                // connected.
                Assert.Equal(new[] { "Automatic>Manual", "Manual>Automatic", "Automatic>Pause" }, changes);
                // Changing to Disconnected is accepted, and after it commands return false.
                Assert.True(drv.ChangeMode(E_CTXMode.Disconnected));
                Assert.False(drv.StartAutomaticAgitation());
            }
        }

        [Fact]
        public void CommandsLandInTheCommandWordAndRestoreReadsTheAlarmsBack()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXDrv drv = Connect(t);
                // Each version word holds major in the high byte and minor in the low byte: 0x010A
                // is shown as 1.10 and 0x0109 as 1.9. The comparison uses the number, so minor 10
                // ranks above 9.
                t.Set("DM", 300, 0x010A);
                t.Set("DM", 301, 0x0109);
                Assert.True(drv.RefreshVersion());
                Assert.Equal("1.10", drv.Version.MachineVersionString);
                Assert.True(drv.Version.MachineVersion > drv.Version.FirmwareVersion); // 1.10 after 1.9
                Assert.True(drv.StartAutomaticAgitation());
                // 1 << 10 = 0x0400 is the whole word, so starting agitation cleared every other
                // bit.
                Assert.Equal(1 << 10, t.Get("W", 201));
                Assert.True(drv.StartAutomaticWash());
                Assert.Equal(1 << 11, t.Get("W", 201)); // the one-shot agitation bit is not sent again
                // W206 = 0x0004 is a raised alarm; the poll is bypassed, so IsInAlarm(true) reads
                // the status directly.
                t.Set("W", 206, 0x0004);
                Assert.True(drv.IsInAlarm(true));                     // no polling: the status is read
                // RestoreAlarms still writes bit 14 to W201 but returns false while W206 is
                // nonzero. It returns true once the word is cleared.
                Assert.False(drv.RestoreAlarms());
                Assert.Equal(1 << 14, t.Get("W", 201));
                // Bit 2 of W206 is reported as the TimeOutHorizontalMovement flag.
                Assert.True(drv.Status.GetAlarmFlag(E_CTXAlarmFlags.TimeOutHorizontalMovement));
                t.Set("W", 206, 0);
                Assert.True(drv.RestoreAlarms());
            }
        }

        [Fact]
        public void WriteCurrentFormulaLandsInDataMemoryInBcdAndBinary()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXDrv drv = Connect(t);
                CTXWriteCurrentFormulaArgs f = new CTXWriteCurrentFormulaArgs();
                // AgitationTimeDS 123 is written in BCD, giving 0x0123 in DM0.
                // OscillationHighPosition 300 is written in binary to DM6, and CansToMix 3 goes to
                // DM14.
                f.Product.AgitationTimeDS = 123;
                f.Product.OscillationHighPosition = 300;
                f.Can.CansToMix = 3;
                Assert.Equal(E_MessageResult.OK, drv.WriteCurrentFormula(f).eResult);
                Assert.Equal(0x0123, t.Get("DM", 0));
                Assert.Equal(300, t.Get("DM", 6));
                Assert.Equal(3, t.Get("DM", 14));
                // The driver caches the can count it wrote and reports that it is not ready for a
                // new formula while cans are pending.
                Assert.Equal(3, drv.CurrentCansToMix);
                Assert.True(drv.IsReadyForNewCurrentFormula() == false);
                // Reading DM0 back decodes the BCD 0x0123 to 123 again.
                Assert.Equal(123, drv.BoardCmdDrv.GetCurrentFormula().Product.AgitationTimeDS);
            }
        }

        [Fact]
        public void FailedMessagesGiveAFailedResultNotAnException()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXDrv drv = Connect(t);
                // 0xAB contains hex digits above 9, so decoding DM0 as BCD fails. The result is
                // reported as not OK and no exception is thrown.
                t.Set("DM", 0, 0x00AB); // not BCD
                Assert.NotEqual(E_MessageResult.OK, drv.BoardCmdDrv.GetCurrentFormula().eResult);
                // Beyond moves the read to address 9990, and the PLC answers that with a Nack.
                CTXGetCurrentFormulaResult beyond = new Beyond();
                drv.BoardCmdDrv.SPDrv.ReadArea(beyond);
                Assert.Equal(E_MessageResult.Nack, beyond.eResult);
                // With the PLC stopped, the write returns NoAnswer and StartAutomaticAgitation
                // returns false.
                t.Plc.Stop();
                CTXWriteCurrentFormulaArgs f = new CTXWriteCurrentFormulaArgs();
                Assert.Equal(E_MessageResult.NoAnswer, drv.WriteCurrentFormula(f).eResult);
                Assert.False(drv.StartAutomaticAgitation());
                SPDiagnostic d = drv.CommunicationDiagnostic;
                // Every sent message is counted in exactly one outcome counter. Here there is one
                // Nack, from the read at 9990, and two NoAnswer, from the formula write and the
                // agitation command.
                Assert.Equal(d.SentMSG, d.ExecutedMSG + d.NackErrors + d.NoAnswerErrors + d.OtherErrors);
                Assert.Equal(1, d.NackErrors);
                Assert.Equal(2, d.NoAnswerErrors);
                // Once closed, GetStatus is not sent: it returns NotConnected and is counted in
                // NotExecutedMSG.
                drv.BoardCmdDrv.CloseConnection();
                Assert.Equal(E_MessageResult.NotConnected, drv.BoardCmdDrv.GetStatus().eResult);
                Assert.Equal(1, d.NotExecutedMSG);
            }
        }

        private class Beyond : CTXGetCurrentFormulaResult
        {
            /// <summary>
            /// Uses the formula result's layout at a start address the PLC rejects.
            /// </summary>
            public override int StartingAddress { get { return 9990; } }
        }

        [Fact]
        public void PollingRaisesStatusAlarmOperationAndCommunicationEventsAndClosingLogsTheCounters()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager m = new CTXManager();
                int refreshed = 0, errors = 0, restored = 0;
                List<string> ev = new List<string>();
                // Handlers are attached before connecting so the first SlaveConnectionChanged
                // (True) is captured. ev is locked because the events arrive on the polling
                // thread.
                m.StatusRefreshed += (s, e) => refreshed++;
                m.AlarmsChanged += (s, e) => { lock (ev) ev.Add("alarms " + e.Status.AlarmFlagsWord); };
                m.NewOperation += (s, e) => { lock (ev) ev.Add(e.Operation + " " + e.CansToMix); };
                m.CommunicationError += (s, e) => errors++;
                m.CommunicationRestored += (s, e) => restored++;
                m.SlaveConnectionChanged += (s, e) => { lock (ev) ev.Add("slave " + e.Connected); };
                Assert.True(m.OpenConnectionWithSettings());
                WaitFor(() => refreshed > 0);
                // DM14 is set before status bit 14 is raised, so the NewOperation event reports 2
                // cans.
                t.Set("DM", 14, 2);
                t.Plc.SetBit("W", 205, 14, true);
                WaitFor(() => { lock (ev) return ev.Contains("AgitationStarted 2"); });
                // An alarm word of 0x0002 appears as AlarmsChanged with AlarmFlagsWord 2.
                t.Set("W", 206, 0x0002);
                WaitFor(() => { lock (ev) return ev.Contains("alarms 2"); });
                int port = t.Plc.UdpPort;
                // Stopping the PLC and restarting it on the same port makes the poll lose and then
                // regain it. That gives one CommunicationError, one CommunicationRestored, and
                // slave False followed by True.
                t.Plc.Stop();
                WaitFor(() => errors == 1);
                t.Plc.StartUdp(port);
                WaitFor(() => restored == 1);
                // errors is still 1 after the restore wait, so the repeated failed polls during
                // the outage raised the error only once.
                Assert.Equal(1, errors);
                lock (ev) Assert.Equal(new[] { "slave True", "slave False", "slave True" }, ev.Where(x => x.StartsWith("slave")).ToArray());
                m.CloseConnection();
                // Closing writes exactly one .log file under the test root, and it holds the
                // diagnostic counter names.
                string log = Directory.GetFiles(t.Root, "*.log").Select(File.ReadAllText).Single();
                Assert.Contains("SentMSG : ", log);
                Assert.Contains("NoAnswerErrors : ", log);
                // After the counters are logged they read 0 again.
                Assert.Equal(0, m.CTXDriver.CommunicationDiagnostic.SentMSG);
            }
        }
    }
}
