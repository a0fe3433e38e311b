/*
 * Drives frmCTXConfigurator as a user would, then checks the PLC words held by PlcTestSupport and
 * what was saved to file. Each test builds the form with Open, reaches its private controls by
 * field name through UtilTests.Field, sets their values and presses buttons with PerformClick.
 * Answer answers the message boxes that closing the form raises, so a modal box cannot stall the
 * test. Some steps close the CTXManager and build a new one, so the values must come back from the
 * saved settings rather than from memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HERO_UnitText;
using HERO_Utilities.Statics;
using Xunit;

namespace HERO_CTX.Tests
{
    // Jobs 16, 17 (with the get-from-database button of 18) and 19 (Connection settings menu), through the
    // configurator as frmCTXManager opens it: new frmCTXConfigurator(manager), its controls set, buttons clicked.
    public class ConfiguratorTests
    {
        /// <summary>
        /// Looks the button up by field name; PerformClick raises its Click as a user click would.
        /// </summary>
        private static void Click(frmCTXConfigurator pForm, string pButton) { UtilTests.Field<Button>(pForm, pButton).PerformClick(); }

        private static frmCTXConfigurator Open(CTXManager pDrv)
        {
            // Show, not ShowDialog, so the call returns and the test can keep driving the form. A
            // form shown this way is disposed by Close, which the tests check through IsDisposed.
            frmCTXConfigurator vForm = new frmCTXConfigurator(pDrv);
            vForm.Show();
            UtilTests.Pump(200);
            return vForm;
        }

        // Runs pAct answering every message box with pAnswer; returns the captions of the boxes shown.
        private static string Answer(DialogResult pAnswer, Action pAct)
        {
            string vTexts = "";
            // Runs while a message box is open, whenever its message loop goes idle. A box is
            // recognised by the type name MessageBoxForm, and its caption is recorded with a
            // trailing '|'.
            EventHandler vIdle = (s, e) =>
            {
                // ToArray takes a snapshot first, because clicking closes the box and changes
                // OpenForms while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    vTexts += f.Text + "|";
                    // Compares button texts with any '&' mnemonic removed, so DialogResult.No
                    // matches a button labelled "&No". First throws when no button matches.
                    f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == pAnswer.ToString()).PerformClick();
                }
            };
            Application.Idle += vIdle;
            try { pAct(); UtilTests.Pump(100); }
            finally { Application.Idle -= vIdle; }
            return vTexts;
        }

        [Fact]
        public void SettingsAreShownSavedWrittenUploadedDownloadedAndRestored()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager vDrv = new CTXManager();
                Assert.True(vDrv.OpenConnectionWithSettings());
                frmCTXConfigurator f = Open(vDrv);
                UtilTests.Field<TabControl>(f, "tabConfigurator").SelectedIndex = 1;
                UtilTests.Field<UnitRichTextBox>(f, "utShaftUpPosition").Number = 432;
                UtilTests.Field<CheckBox>(f, "checkWashManagementEnabled").Checked = true;
                UtilTests.Field<TextBox>(f, "txtSBCDOpt1").Text = "Opt A";
                UtilTests.Field<UnitRichTextBox>(f, "utSBCDOpt1").Number = 5;
                UtilTests.Field<UnitRichTextBox>(f, "utSBCDOpt2").Number = 7;
                UtilTests.Field<CheckBox>(f, "checkAutoWash").Checked = true;
                Click(f, "btnSaveSettings");
                // Saving is expected to write the shaft up position straight to DM 53.
                Assert.Equal(432, t.Get("DM", 53));
                f.Close();
                // Nothing is unsaved at this point, so Close runs without a prompt and disposes
                // the form.
                Assert.True(f.IsDisposed);
                vDrv.CloseConnection();

                // Opened again (a new start): the saved settings are shown.
                vDrv = new CTXManager();
                // A fresh manager, so the values checked below must be the ones saved to file.
                Assert.True(vDrv.OpenConnectionWithSettings());
                f = Open(vDrv);
                UtilTests.Field<TabControl>(f, "tabConfigurator").SelectedIndex = 1;
                Assert.Equal(432, UtilTests.Field<UnitRichTextBox>(f, "utShaftUpPosition").Number);
                Assert.True(UtilTests.Field<CheckBox>(f, "checkWashManagementEnabled").Checked);
                // Wash position is expected to be editable because wash management was saved as
                // enabled.
                Assert.True(UtilTests.Field<UnitRichTextBox>(f, "utShaftWashPosition").Enabled);
                Assert.Equal("Opt A", UtilTests.Field<TextBox>(f, "txtSBCDOpt1").Text);
                Assert.Equal(5, UtilTests.Field<UnitRichTextBox>(f, "utSBCDOpt1").Number);
                Assert.Equal(7, UtilTests.Field<UnitRichTextBox>(f, "utSBCDOpt2").Number);
                Assert.True(UtilTests.Field<CheckBox>(f, "checkAutoWash").Checked);

                // Upload reads the PLC's values; Download writes what was read.
                t.Set("DM", 53, 321);
                t.Set("DM", 59, 600);                               // wash inactivity, s
                // Upload reads the PLC into the form; only DM 53 is checked on a control, while DM
                // 59 is checked through the download below.
                Click(f, "btnUploadSettings");
                Assert.Equal(321, UtilTests.Field<UnitRichTextBox>(f, "utShaftUpPosition").Number);
                t.Set("DM", 53, 0);
                t.Set("DM", 59, 0);
                // Both words were zeroed first, so 321 and 600 can only come from what the upload
                // read.
                Click(f, "btnDownloadSettings");
                Assert.Equal(321, t.Get("DM", 53));
                Assert.Equal(600, t.Get("DM", 59));

                // Unsaved: closing asks; No keeps the form open on the Settings tab.
                string vAsked = Answer(DialogResult.No, () => f.Close());
                // After the upload the form has unsaved changes, so exactly one box, captioned
                // "Confirm", is expected; answering No cancels the close.
                Assert.Equal("Confirm|", vAsked);
                Assert.False(f.IsDisposed);
                Assert.Equal(1, UtilTests.Field<TabControl>(f, "tabConfigurator").SelectedIndex);

                // Restore reloads the file; then it closes without asking.
                Click(f, "btnRestoreSettings");
                Assert.Equal(432, UtilTests.Field<UnitRichTextBox>(f, "utShaftUpPosition").Number);
                // Restore clears the unsaved state, so the empty result shows no box was raised.
                Assert.Equal("", Answer(DialogResult.No, () => f.Close()));
                Assert.True(f.IsDisposed);
                vDrv.CloseConnection();
            }
        }

        [Fact]
        public void ProgramWithAssociationFromTheDatabaseAndExclusionIsSavedAndRestored()
        {
            // No connection is opened in this test: the program list is saved and read back
            // through files only.
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                Directory.CreateDirectory(HEROPath.TintWiseCurrentStandardDBPath);
                // The database is tab-separated. Its bases are listed TR, P and its selections
                // Interior, Exterior; the combos below expect both in ascending order.
                File.WriteAllText(Path.Combine(HEROPath.TintWiseCurrentStandardDBPath, "TintDB.txt"),
                    "NSF\t3\nBASE\tTR\nBASE\tP\nFORMULA\tInterior\tMatt\tK2\nFORMULA\tExterior\tGloss\tK1\n");
                frmCTXConfigurator f = Open(new CTXManager());
                Click(f, "btnAddProgram");
                UtilTests.Field<TextBox>(f, "txtPCode").Text = "P1";
                UtilTests.Field<TextBox>(f, "txtPDescription").Text = "Fast";
                UtilTests.Field<UnitRichTextBox>(f, "utPAgitationTime").Number = 125;
                UtilTests.Field<TextBox>(f, "txtPBCDOpt1").Text = "Extra";
                Assert.Equal("P1", UtilTests.Field<DataGridView>(f, "dgProgramLst").Rows[0].Cells[0].Value);

                UtilTests.Field<TabControl>(f, "tabProgramDetail").SelectedIndex = 1;
                Click(f, "btnAddAssociation");
                Click(f, "btnGetFromTintWise");
                ComboBox vSel1 = UtilTests.Field<ComboBox>(f, "cboASelection1"), vBase = UtilTests.Field<ComboBox>(f, "cboABaseCode");
                Assert.Equal(new object[] { "Exterior", "Interior" }, vSel1.Items.Cast<object>());
                Assert.Equal(new object[] { "P", "TR" }, vBase.Items.Cast<object>());
                vSel1.SelectedIndex = 1;
                vBase.SelectedIndex = 1;
                UtilTests.Field<TextBox>(f, "txtACode").Text = "A1";

                // Exclusions (the label opens the group in place of the program detail).
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(UtilTests.Field<Label>(f, "lblExcluded"), new object[] { EventArgs.Empty });
                // Label has no PerformClick, so its protected OnClick is invoked by reflection
                // above to raise Click; the exclusions group is then expected to be visible.
                Assert.True(UtilTests.Field<GroupBox>(f, "grExclusions").Visible);
                UtilTests.Field<UnitRichTextBox>(f, "utExcludeCapacityRange").Number = 1000;
                Click(f, "btnSaveProgramList");

                // A new list built with true is expected to hold what btnSaveProgramList wrote.
                CTXAgitationProgramList vSaved = new CTXAgitationProgramList(true);
                Assert.Equal("P1", vSaved.Single().Code);
                Assert.Equal("Fast", vSaved[0].Description);
                Assert.Equal(125, vSaved[0].PLCFormula.Product.AgitationTimeDS);
                Assert.Equal("Extra", vSaved.OptionalDescriptions.BCDOptional1Description);
                CTXProgramAssociation vAss = vSaved[0].AssociationList.Single();
                Assert.Equal(new[] { "A1", "Interior", "TR" }, new[] { vAss.Code, vAss.Selection1, vAss.BaseCode });
                // The capacity typed as the exclusion is expected to become the maximum of its
                // range.
                Assert.Equal(1000, vSaved.ExcludedAssociationList.Single().CanCapacityRange.MaxValue);

                // Removed, then restored from the file.
                UtilTests.Field<DataGridView>(f, "dgProgramLst").Rows[0].Selected = true;
                // The row is selected first, since the removal is expected to act on the selected
                // program.
                Click(f, "btnRemoveProgram");
                Assert.Equal(0, UtilTests.Field<DataGridView>(f, "dgProgramLst").Rows.Count);
                Click(f, "btnRestoreProgramList");
                Assert.Equal("P1", UtilTests.Field<DataGridView>(f, "dgProgramLst").Rows[0].Cells[0].Value);
                Assert.Equal("", Answer(DialogResult.No, () => f.Close()));
                Assert.True(f.IsDisposed);
            }
        }

        [Fact]
        public void ConnectionSettingsMenuEditsAndSavesTheSettings()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager vDrv = new CTXManager();
                Assert.True(vDrv.OpenConnectionWithSettings());
                frmCTXConfigurator f = Open(vDrv);
                ToolStripMenuItem vMenu = UtilTests.Field<ToolStripMenuItem>(f, "connectionSettingsToolStripMenuItem");
                // OnSettingsDialog is expected to return 1 while the menu click runs. The callback
                // finds the Demo box by its text prefix and the OK button by its text, then checks
                // Demo and presses OK.
                Assert.Equal(1, DriverConnectionTests.OnSettingsDialog(d =>
                {
                    d.Controls.OfType<CheckBox>().Single(c => c.Text.StartsWith("Demo")).Checked = true;
                    d.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }, () => vMenu.PerformClick()));
                // OK in the settings dialog calls Save, so the demo flag is expected in the stored
                // connection settings.
                Assert.True(t.LoadConnection().DemoMode);
                // Exit is expected to close and dispose the form with no box, since nothing was
                // changed.
                UtilTests.Field<ToolStripMenuItem>(f, "mnuExit").PerformClick();
                Assert.True(f.IsDisposed);
                vDrv.CloseConnection();
            }
        }
    }
}
