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
    // Jobs 1, 12, 13 and 15 through frmCTXManager as Program.Main starts it, with the PLC stand-in.
    public class ManagerWindowTests
    {
        private static T Field<T>(object pObject, string pName)
        {
            return (T)pObject.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObject);
        }

        private static void Pump(int pMs, Func<bool> pUntil)
        {
            DateTime vEnd = DateTime.Now.AddMilliseconds(pMs);
            while (DateTime.Now < vEnd && !pUntil()) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(pUntil());
        }

        [Fact]
        public void FailedStartShowsConnectionFailedAndConnectRetries()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                int vPort = t.LoadConnection().SocketSettings.Port;
                // Under Mono the constructor already runs Load, where the failed connection shows the dialog.
                frmCTXManager vForm = null;
                int vDialogs = DriverConnectionTests.OnSettingsDialog(
                    f => f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(),
                    () => { vForm = new frmCTXManager(false, ""); vForm.Show(); });
                try
                {
                    Assert.Equal(1, vDialogs);
                    Assert.Equal("Connection failed", Field<ToolStripStatusLabel>(vForm, "tlblConnection").Text);
                    Button vConnect = Field<Button>(vForm, "btnConnect");
                    Assert.True(vConnect.Visible);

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
                    DataGridView vGrid = Field<DataGridView>(vForm, "dgAlarms");
                    t.Set("W", 206, 0x0001);
                    Pump(5000, () => vGrid.Rows.Count == 1);
                    Assert.Equal(E_CTXAlarmStatus.On, vForm.Drv.Alarms.AlarmStatus[0]);

                    Field<Button>(vForm, "btnRecognizeAlarms").PerformClick();
                    Assert.Equal(E_CTXAlarmStatus.OnRecognized, vForm.Drv.Alarms.AlarmStatus[0]);

                    Field<Button>(vForm, "btnRestoreAlarms").PerformClick();
                    Assert.NotEqual(0, t.Get("W", 201) & (1 << (int)E_CTXCommandFlag.RestoreAlarms));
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
                    Assert.Equal(vForm.Drv.CTXDriver.Settings.WashingManagementEnabled,
                        Field<ToolStripMenuItem>(vForm, "startWashToolStripMenuItem").Enabled);
                    Field<ToolStripMenuItem>(vForm, "startAgitationToolStripMenuItem").PerformClick();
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
                    File.WriteAllText(vTemp, "[CTX]\nCommand=QUIT\n");
                    File.Move(vTemp, Path.Combine(HEROPath.CTXQueueDataPath, "quit.tci"));
                    Pump(5000, () => vForm.IsDisposed || !vForm.Visible);
                    Assert.False(File.Exists(Path.Combine(HEROPath.CTXQueueDataPath, "quit.tci")));
                }
                finally { if (!vForm.IsDisposed) { vForm.Close(); vForm.Dispose(); } }
            }
        }
    }
}
