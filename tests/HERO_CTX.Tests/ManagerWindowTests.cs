/*
 * Opens frmCTXManager with the arguments Program.Main would pass, runs it against a PlcStandIn,
 * and reads private controls and fields by name through UtilTests.Field. UtilTests.Pump waits with
 * a timeout for the driver's background work to reach the window. The cases are a failed start
 * followed by the Connect button, showing, recognizing and restoring alarms, a queue reload from
 * another thread that must not hold _LockObj while waiting for the window, the Commands menu, and
 * a QUIT command file that closes the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HERO_CTXManager;
using HERO_Utilities.Statics;
using Xunit;

namespace HERO_CTX.Tests
{
    // Jobs 1, 3, 12, 13 and 15 through frmCTXManager as Program.Main starts it, with the PLC stand-in.
    public class ManagerWindowTests
    {
        [Fact]
        public void FailedStartShowsConnectionFailedAndConnectRetries()
        {
            // With the PLC stopped, the form's first connection attempt fails.
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                // The saved port is kept so the PLC can later be started exactly where the form
                // looks.
                int vPort = t.LoadConnection().SocketSettings.Port;
                // Under Mono the constructor already runs Load, where the failed connection shows the dialog.
                frmCTXManager vForm = null;
                // Construction and Show run inside OnSettingsDialog, so the dialog raised by the
                // failed connection is cancelled instead of blocking the test.
                int vDialogs = DriverConnectionTests.OnSettingsDialog(
                    f => f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(),
                    () => { vForm = new frmCTXManager(false, ""); vForm.Show(); });
                try
                {
                    Assert.Equal(1, vDialogs);
                    // The failed state shows in the status label and through the visible Connect
                    // button.
                    Assert.Equal("Connection failed", UtilTests.Field<ToolStripStatusLabel>(vForm, "tlblConnection").Text);
                    Button vConnect = UtilTests.Field<Button>(vForm, "btnConnect");
                    Assert.True(vConnect.Visible);

                    // Once the PLC listens on the saved port, Connect succeeds within
                    // PerformClick: the button hides and W201 = 0 gives Automatic.
                    t.Plc.StartUdp(vPort);
                    vConnect.PerformClick();
                    Assert.False(vConnect.Visible);
                    Assert.Equal(E_CTXMode.Automatic, vForm.Drv.CTXDriver.Mode);
                }
                finally { vForm.Close(); vForm.Dispose(); }
            }
        }

        [Fact]
        public void AlarmBitShowsInTheGridRecognizeAcknowledgesAndRestoreIsSent()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                frmCTXManager vForm = new frmCTXManager(false, "");
                vForm.Show();
                try
                {
                    DataGridView vGrid = UtilTests.Field<DataGridView>(vForm, "dgAlarms");
                    // Setting bit 0 of W206 should produce one grid row with alarm 0 On; Pump
                    // waits up to 5 s for the poll to reach the grid.
                    t.Set("W", 206, 0x0001);
                    UtilTests.Pump(5000, () => vGrid.Rows.Count == 1);
                    Assert.Equal(1, vGrid.Rows.Count);
                    Assert.Equal(E_CTXAlarmStatus.On, vForm.Drv.Alarms.AlarmStatus[0]);

                    int vRecognized = 0;
                    vForm.Drv.AlarmsRecognized += (s, e) => vRecognized++;
                    // Recognize moves alarm 0 from On to OnRecognized and raises AlarmsRecognized
                    // once, before PerformClick returns.
                    UtilTests.Field<Button>(vForm, "btnRecognizeAlarms").PerformClick();
                    Assert.Equal(E_CTXAlarmStatus.OnRecognized, vForm.Drv.Alarms.AlarmStatus[0]);
                    Assert.Equal(1, vRecognized);

                    UtilTests.Field<Button>(vForm, "btnRestoreAlarms").PerformClick();
                    // Only the RestoreAlarms bit is checked, since other bits in W201 may also be
                    // set.
                    Assert.NotEqual(0, t.Get("W", 201) & (1 << (int)E_CTXCommandFlag.RestoreAlarms));
                }
                finally { vForm.Close(); vForm.Dispose(); }
            }
        }

        [Fact]
        public void AQueueReloadFromTheDriverThreadLeavesTheGridLockFreeWhileItWaitsForTheWindow()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                frmCTXManager vForm = new frmCTXManager(false, "");
                vForm.Show();
                try
                {
                    // The private LoadQueue(bool) overload is looked up by its exact parameter
                    // types.
                    MethodInfo vLoadQueue = typeof(frmCTXManager).GetMethod("LoadQueue",
                        BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null);
                    // LoadQueue runs on another thread, as a driver event would run it, while this
                    // thread owns the window and is asleep, so any call into the window waits.
                    Thread vDriver = new Thread(() => vLoadQueue.Invoke(vForm, new object[] { true }));
                    vDriver.Start();
                    Thread.Sleep(300);                          // the window's thread is busy meanwhile
                    object vLock = UtilTests.Field<object>(vForm, "_LockObj");
                    // If LoadQueue kept _LockObj while waiting for the window, TryEnter would fail
                    // here; the lock is released straight away so LoadQueue can still take it.
                    bool vFree = Monitor.TryEnter(vLock);       // what a resize or Remove would wait for
                    if (vFree) Monitor.Exit(vLock);
                    // Pump lets the waiting call to the window run, so the worker can finish
                    // within 3 s before the asserts.
                    UtilTests.Pump(3000, () => !vDriver.IsAlive);
                    Assert.True(vFree);
                    Assert.False(vDriver.IsAlive);
                }
                finally { vForm.Close(); vForm.Dispose(); }
            }
        }

        [Fact]
        public void CommandsMenuStartsAgitationAndOffersWashOnlyWithWashManagement()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                frmCTXManager vForm = new frmCTXManager(false, "");
                vForm.Show();
                try
                {
                    // Start wash is enabled exactly when WashingManagementEnabled is set.
                    Assert.Equal(vForm.Drv.CTXDriver.Settings.WashingManagementEnabled,
                        UtilTests.Field<ToolStripMenuItem>(vForm, "startWashToolStripMenuItem").Enabled);
                    UtilTests.Field<ToolStripMenuItem>(vForm, "startAgitationToolStripMenuItem").PerformClick();
                    // The menu item sets the StartAutomaticAgitation bit in W201; no other bits
                    // are checked.
                    Assert.NotEqual(0, t.Get("W", 201) & (1 << (int)E_CTXCommandFlag.StartAutomaticAgitation));
                }
                finally { vForm.Close(); vForm.Dispose(); }
            }
        }

        [Fact]
        public void QuitCommandFileClosesTheWindowWithAnEmptyQueue()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                frmCTXManager vForm = new frmCTXManager(false, "");
                vForm.Show();
                try
                {
                    string vTemp = Path.Combine(t.Root, "quit.tmp");
                    // The file is written under another name and then moved in, so the queue
                    // folder only ever holds the complete .tci file.
                    File.WriteAllText(vTemp, "[CTX]\nCommand=QUIT\n");
                    File.Move(vTemp, Path.Combine(HEROPath.CTXQueueDataPath, "quit.tci"));
                    // Either disposed or hidden counts as closed, and the command file must have
                    // been consumed.
                    UtilTests.Pump(5000, () => vForm.IsDisposed || !vForm.Visible);
                    Assert.True(vForm.IsDisposed || !vForm.Visible);
                    Assert.False(File.Exists(Path.Combine(HEROPath.CTXQueueDataPath, "quit.tci")));
                }
                finally { if (!vForm.IsDisposed) { vForm.Close(); vForm.Dispose(); } }
            }
        }
    }
}
