/*
 * Opens the program's dialogs directly, builds each with the same argument objects the program
 * passes, and shows it modelessly so the test can drive it. C finds controls by name, and the
 * tests assert on PLC words through PlcTestSupport or on the CTXManager queue. Program dialogs are
 * driven from the QueueElementAdding handler, so they run inside
 * ManageNewDispensingFormulaInformation. Each dialog sits in a using block so it is disposed
 * before the next check.
 */
using System;
using System.Windows.Forms;
using HERO_UnitText;
using Xunit;

namespace HERO_CTX.Tests
{
    // Jobs 4, 8, 14: the dialogs opened as the program opens them, driven through their controls.
    public class DialogTests
    {
        /// <summary>
        /// Controls.Find with true also searches nested containers. A missing name throws on [0],
        /// and a control of another type throws on the cast.
        /// </summary>
        private static T C<T>(Form f, string pName) where T : Control
        {
            return (T)f.Controls.Find(pName, true)[0];
        }

        /// <summary>
        /// Two programs, P1 at index 0 and P2 "Fast" at index 1. Later assertions rely on these
        /// indices.
        /// </summary>
        private static CTXManager Manager()
        {
            CTXManager mgr = new CTXManager();
            mgr.ProgramList.Add(new CTXAgitationProgram { Code = "P1", Description = "Slow" });
            mgr.ProgramList.Add(new CTXAgitationProgram { Code = "P2", Description = "Fast" });
            return mgr;
        }

        // As frmCTXManager's QueueElementAdding handler: the selection dialog for a formula with no program.
        private static void ChooseProgram(CTXManager mgr, CTXQueueElementAddingEventArgs e, int pIndex)
        {
            // A pIndex of 0 or more selects that program and presses OK; a negative pIndex presses
            // Cancel.
            using (frmProgramSelection frm = new frmProgramSelection(new frmProgramSelectionArgs(e, mgr)))
            {
                frm.Show();
                Assert.Equal(e.QueueElement.Formula.ToString(), C<TextBox>(frm, "txtFormula").Text);
                // Items are expected as "Code - Description", so index 1 is P2.
                Assert.Equal("P2 - Fast", C<ListBox>(frm, "lstPrograms").Items[1]);
                if (pIndex >= 0)
                {
                    C<ListBox>(frm, "lstPrograms").SelectedIndex = pIndex;
                    C<Button>(frm, "btnOK").PerformClick();
                }
                else C<Button>(frm, "btnCancel").PerformClick();
            }
        }

        /// <summary>
        /// The two formulas added in one test differ in Selection1 and in creation time; every
        /// other field is the same.
        /// </summary>
        private static CTXDispensedFormulaInformation Formula(string pSelection1, double pOADate)
        {
            return new CTXDispensedFormulaInformation { Selection1 = pSelection1, BaseCode = "B", TotalCans = 1, DispensedCans = 1, CreationOADateTime = pOADate };
        }

        [Fact]
        public void ManualCommandsDialogDrivesThePlcInManualModeAndRestoresTheMode()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXDrv drv = new CTXDrv();
                Assert.True(drv.OpenConnectionWithSettings());
                t.Set("DM", 80, 0x0150); // rotation 150 (BCD) = 75 %
                t.Set("DM", 81, 2);      // shaft speed 2 = 50 %
                t.Set("DM", 82, 300);
                using (frmManualCommands frm = new frmManualCommands(drv))
                {
                    frm.Show();
                    Assert.Equal(E_CTXMode.Manual, drv.Mode);
                    // Opening the dialog switches to Manual. W 201 then holds only the 0x8000
                    // flag, with no command bits set yet.
                    Assert.Equal(0x8000, t.Get("W", 201));
                    Assert.Equal(75, C<UnitRichTextBox>(frm, "utRotationSpeed").Number);
                    Assert.Equal(50, C<UnitRichTextBox>(frm, "utShaftSpeed").Number);
                    Assert.Equal(300, C<UnitRichTextBox>(frm, "utVerticalPositionSetPoint").Number);

                    foreach (string name in new[] { "checkMotorRotation", "checkShaftWash", "checkWashPump", "checkLights", "checkVibration", "checkShaftUp" })
                        C<CheckBox>(frm, name).Checked = true;
                    // The six boxes set bits 0, 1 and 4 to 7, which gives 0x00F3.
                    Assert.Equal(0x8000 | 0x00F3, t.Get("W", 201));
                    C<CheckBox>(frm, "checkShaftDown").Checked = true; // clears shaft up
                    C<CheckBox>(frm, "checkShaftAgitation").Checked = true; // clears wash position
                    Assert.False(C<CheckBox>(frm, "checkShaftUp").Checked);
                    Assert.False(C<CheckBox>(frm, "checkShaftWash").Checked);
                    // From 0xF3: shaft up and wash clear bits 1 and 4 (0x12), while down and
                    // agitation set bits 2 and 3 (0x0C), giving 0xED.
                    Assert.Equal(0x8000 | 0x00ED, t.Get("W", 201));
                    C<CheckBox>(frm, "checkLights").Checked = false;
                    C<CheckBox>(frm, "checkGoVerticalPosition").Checked = true; // a one-shot command
                    // Lights off clears 0x40 and the vertical move sets 0x100: 0xED − 0x40 + 0x100
                    // = 0x1AD. The box unchecks itself, but its bit is still expected in W 201.
                    Assert.Equal(0x8000 | 0x01AD, t.Get("W", 201));
                    Assert.False(C<CheckBox>(frm, "checkGoVerticalPosition").Checked);

                    C<UnitRichTextBox>(frm, "utRotationSpeed").Number = 50;
                    C<UnitRichTextBox>(frm, "utShaftSpeed").Number = 25;
                    C<UnitRichTextBox>(frm, "utVerticalPositionSetPoint").Number = 420;
                    // Rotation is written in BCD at twice the percent (50 → 100 → 0x0100, as 75 →
                    // 0x0150 above). Shaft speed is percent / 25 (25 → 1), and the set point is
                    // written as it is.
                    Assert.Equal(new[] { 0x0100, 1, 420 }, new[] { t.Get("DM", 80), t.Get("DM", 81), t.Get("DM", 82) });

                    C<Button>(frm, "btnExit").PerformClick();
                }
                // Exit is expected to restore the mode the dialog was opened in, here Automatic.
                Assert.Equal(E_CTXMode.Automatic, drv.Mode);
                Assert.Equal(0, t.Get("W", 201)); // manual commands off with Automatic
            }
        }

        [Fact]
        public void ManualCommandsDialogOpenedInPauseReturnsToPause()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXDrv drv = new CTXDrv();
                // Set before connecting, so the driver reports Pause as soon as it is open.
                t.Set("W", 201, 0x1000);
                Assert.True(drv.OpenConnectionWithSettings());
                Assert.Equal(E_CTXMode.Pause, drv.Mode);
                using (frmManualCommands frm = new frmManualCommands(drv))
                {
                    frm.Show();
                    // Manual replaces the pause bit, so only 0x8000 remains while the dialog is
                    // open.
                    Assert.Equal(0x8000, t.Get("W", 201));
                    frm.Close();
                }
                Assert.Equal(E_CTXMode.Pause, drv.Mode);
                // Closing puts back both the Pause mode and the original 0x1000 word.
                Assert.Equal(0x1000, t.Get("W", 201));
            }
        }

        [Fact]
        public void ProgramSelectionQueuesTheFormulaWithTheChosenProgramOrLeavesItOut()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                CTXManager mgr = Manager();
                int choice = 1;
                // The handler reads choice when it runs, so changing choice between the calls
                // changes the answer. Formulas that already have a program skip the dialog.
                mgr.QueueElementAdding += (s, e) => { if (!e.QueueElement.AgitationProgramDetected) ChooseProgram(mgr, e, choice); };

                Assert.True(mgr.Queue.ManageNewDispensingFormulaInformation(Formula("S1", 1)));
                Assert.Single(mgr.Queue);
                // Index 1 was chosen in the dialog, which is P2.
                Assert.Equal(1, mgr.Queue[0].AgitationProgramIndex);

                choice = -1;
                // A cancelled selection still returns true, but the formula is left out, so the
                // queue keeps its single element.
                Assert.True(mgr.Queue.ManageNewDispensingFormulaInformation(Formula("S2", 2)));
                Assert.Single(mgr.Queue);

                // Double-click on the Program cell: the row's program is preselected and can be changed.
                CTXQueueElementAddingEventArgs args = new CTXQueueElementAddingEventArgs(mgr.Queue[0]);
                using (frmProgramSelection frm = new frmProgramSelection(new frmProgramSelectionArgs(args, mgr)))
                {
                    frm.Show();
                    // The dialog opens with the element's current program, index 1, selected.
                    Assert.Equal(1, C<ListBox>(frm, "lstPrograms").SelectedIndex);
                    C<ListBox>(frm, "lstPrograms").SelectedIndex = 0;
                    C<Button>(frm, "btnOK").PerformClick();
                }
                // Handled stays false, while the element's program still changes to index 0
                // through OK.
                Assert.False(args.Handled);
                Assert.Equal(0, mgr.Queue[0].AgitationProgramIndex);
            }
        }

        [Fact]
        public void AddDialogGivesAQueueElementWithItsProgramOrNullOnCancel()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                CTXManager mgr = Manager();
                frmAddQueueElementArgs args = new frmAddQueueElementArgs(mgr);
                using (frmAddQueueElement frm = new frmAddQueueElement(args))
                {
                    frm.Show();
                    C<TextBox>(frm, "txtSelection1").Text = "S1";
                    C<TextBox>(frm, "txtSelection2").Text = "S2";
                    C<TextBox>(frm, "txtBaseCode").Text = "B";
                    C<TextBox>(frm, "txtCanCode").Text = "C1";
                    C<TextBox>(frm, "txtFormulaKey").Text = "K";
                    C<UnitRichTextBox>(frm, "utTotalCans").Number = 3;
                    C<UnitRichTextBox>(frm, "utDispensedCans").Number = 2;
                    // Combo index 2 maps to program index 1, as checked below; the combo starts
                    // with a "---" entry, so every program sits one place higher.
                    C<ComboBox>(frm, "cboProgram").SelectedIndex = 2;
                    C<Button>(frm, "btnOK").PerformClick();
                }
                CTXQueueElement qe = args.ResultQueueElement;
                // The formula text is expected to join selection 1, selection 2, base, can code
                // and key with '/'.
                Assert.Equal("S1/S2/B/C1/K", qe.Formula.ToString());
                Assert.Equal(new[] { 3, 2, 1 }, new[] { qe.Formula.TotalCans, qe.Formula.DispensedCans, qe.AgitationProgramIndex });
                mgr.Queue.Enqueue(qe);
                Assert.Same(qe, mgr.Queue[0]);

                args = new frmAddQueueElementArgs(mgr);
                using (frmAddQueueElement frm = new frmAddQueueElement(args))
                {
                    frm.Show();
                    C<Button>(frm, "btnCancel").PerformClick();
                }
                // Cancel leaves ResultQueueElement null.
                Assert.Null(args.ResultQueueElement);
            }
        }

        [Fact]
        public void AddDialogWithoutProgramLeavesItToTheAssociations()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                CTXManager mgr = Manager();
                mgr.ProgramList[1].AssociationList.Add(new CTXProgramAssociation { Code = "A", Selection1 = "S9" });
                frmAddQueueElementArgs args = new frmAddQueueElementArgs(mgr);
                using (frmAddQueueElement frm = new frmAddQueueElement(args))
                {
                    frm.Show();
                    // With no program chosen, the combo shows "---".
                    Assert.Equal("---", C<ComboBox>(frm, "cboProgram").Text);
                    C<TextBox>(frm, "txtSelection1").Text = "S9";
                    C<Button>(frm, "btnOK").PerformClick();
                }
                // The element leaves the dialog with no program detected.
                Assert.False(args.ResultQueueElement.AgitationProgramDetected);
                mgr.Queue.Enqueue(args.ResultQueueElement);
                // Enqueue is expected to find the program through P2's association on Selection1
                // "S9", which gives index 1.
                Assert.Equal(1, mgr.Queue[0].AgitationProgramIndex);
            }
        }
    }
}
