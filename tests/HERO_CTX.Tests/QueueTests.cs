/*
 * Runs the CTXManager formula queue from end to end. Formula files dropped into
 * HEROPath.CTXQueueDataPath are read and deleted, matched to an agitation program, then merged
 * into an existing row, added, or excluded. The head row is written to the PLC's DM formula area
 * and to the can count in DM14. Connect loads the two-program list built by Fill before opening,
 * so matching uses it. Edge toggles W205 status bits and waits for the NewOperation event the poll
 * raises. Those events drive the queue: an agitation end records mixed cans or removes the row,
 * and the shaft-dirty bit holds the next row until a wash or IgnoreWash. Waits allow up to 10 s
 * because queue handling and polling run on other threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace HERO_CTX.Tests
{
    // Jobs 3, 4, 5, 6, 7, 9, 11 and 17 (program list): the queue through CTXManager, as frmCTXManager
    // joins it, against the PLC stand-in (status word W205, cans to mix DM14, commands W201).
    public class QueueTests
    {
        /// <summary>
        /// Bit numbers in status word W205: 14 is agitation running, 15 wash running, 5 shaft
        /// dirty.
        /// </summary>
        private const int Agitation = 14, Wash = 15, ShaftDirty = 5;

        // GEN (listed first) takes base B1; SPEC takes base B1 with selection S1; cans under 500 are excluded.
        private static CTXAgitationProgramList Fill(CTXAgitationProgramList l)
        {
            // GEN is listed before SPEC, so a correct pick of SPEC shows that matching prefers the
            // more specific association over list order.
            l.Add(Program("GEN", 0x300, new CTXProgramAssociation { BaseCode = "B1" }));
            l.Add(Program("SPEC", 0x450, new CTXProgramAssociation { BaseCode = "B1", Selection1 = "S1" }));
            CTXProgramAssociation excluded = new CTXProgramAssociation();
            // An association with only a capacity maximum of 500 excludes cans up to that size;
            // the 250 can later is excluded by it.
            excluded.CanCapacityRange.MaxValue = 500;
            l.ExcludedAssociationList.Add(excluded);
            l.OptionalDescriptions.UINTOptional1Description = "Viscosity";
            return l;
        }

        private static CTXAgitationProgram Program(string pCode, int pAgitationBcd, CTXProgramAssociation pAss)
        {
            CTXAgitationProgram p = new CTXAgitationProgram { Code = pCode, Description = pCode + " mix" };
            // The hex digits are read back as a decimal number: 0x450 gives 450. In the PLC this
            // value is stored as BCD, so DM0 then holds 0x450.
            p.PLCFormula.Product.AgitationTimeDS = int.Parse(pAgitationBcd.ToString("X"));
            p.PLCCan.VibrationPosition = 321;
            p.PLCFormula.OptionalParameters.UINTOpt1 = 7;
            p.AssociationList.Add(pAss);
            return p;
        }

        private static CTXManager Connect(PlcTestSupport t)
        {
            CTXManager m = new CTXManager();
            // The list is filled before connecting so the queue matches against it from the first
            // file on.
            Fill(m.ProgramList);
            Assert.True(m.OpenConnectionWithSettings());
            return m;
        }

        private static CTXDispensedFormulaInformation Formula(string pBase, double pCreated, int pDispensed, int pTotal)
        {
            // Selection S1 and capacity 1000 are fixed, so rows differ only in base, creation time
            // and can counts.
            return new CTXDispensedFormulaInformation { Selection1 = "S1", BaseCode = pBase, CanCapacity = 1000,
                CreationOADateTime = pCreated, DispensedCans = pDispensed, TotalCans = pTotal };
        }

        // Writes a formula file and returns its path.
        private static string Write(string pName, string pSelection1, string pBase, int pCapacity, int pDispensed)
        {
            string f = Path.Combine(HERO_Utilities.Statics.HEROPath.CTXQueueDataPath, pName);
            // BaseMl uses a comma as decimal separator (900,5) while ColorantsMl uses a dot. A
            // test below expects BaseMl 900.5. Creation time and TotalCans are the same in every
            // file written here.
            File.WriteAllText(f, "[CTX]\r\nSelection1=" + pSelection1 + "\r\nSelection2=\r\nBaseCode=" + pBase +
                "\r\nBaseMl=900,5\r\nColorantsMl=99.5\r\nCanCode=C1\r\nCanCapacity=" + pCapacity + "\r\nFormulaKey=K1\r\nDispensedCans=" +
                pDispensed + "\r\nCreationOADateTime=45000.25\r\nTotalCans=3\r\n");
            return f;
        }

        // Writes a formula file and waits until the queue has read and deleted it, and a little more.
        private static void Drop(string pName, string pSelection1, string pBase, int pCapacity, int pDispensed)
        {
            string f = Write(pName, pSelection1, pBase, pCapacity, pDispensed);
            // The file's deletion shows the queue has read it. The extra 400 ms lets the row's
            // processing, such as the PLC write, finish.
            WaitFor(() => !File.Exists(f));
            Thread.Sleep(400);
        }

        private static void WaitFor(Func<bool> pCondition)
        {
            // Up to 200 × 50 ms = 10 s.
            for (int i = 0; i < 200 && !pCondition(); i++) Thread.Sleep(50);
            Assert.True(pCondition());
        }

        // Sets or clears a status bit and waits for the operation edge the poll reports.
        private static void Edge(PlcTestSupport t, List<string> pOps, int pBit, bool pOn, string pOperation)
        {
            // Counts the operations first, then waits for a new last entry equal to pOperation, so
            // an earlier identical operation does not end the wait.
            int n; lock (pOps) n = pOps.Count;
            t.Plc.SetBit("W", 205, pBit, pOn);
            WaitFor(() => { lock (pOps) return pOps.Count > n && pOps[pOps.Count - 1] == pOperation; });
        }

        private static List<string> Operations(CTXManager m)
        {
            List<string> ops = new List<string>();
            // ops is locked because NewOperation is raised off the test thread.
            m.NewOperation += (s, e) => { lock (ops) ops.Add(e.Operation.ToString()); };
            return ops;
        }

        [Fact]
        public void SavedProgramListIsWhatANewManagerLoadsAndLoadRestoresIt()
        {
            using (PlcTestSupport t = new PlcTestSupport(false))
            {
                // With no saved list in the fresh data folder, a new manager starts with an empty
                // list.
                Assert.Empty(new CTXManager().ProgramList);
                Assert.True(Fill(new CTXAgitationProgramList(false)).Save());
                // A new CTXManager loads the list that was saved just before.
                CTXAgitationProgramList l = new CTXManager().ProgramList;
                Assert.Equal(new[] { "GEN", "SPEC" }, l.ConvertAll(p => p.Code));
                Assert.Equal("SPEC mix", l[1].Description);
                // AgitationTimeDS reads back as 450, from the 0x450 passed to Program.
                Assert.Equal(450, l[1].PLCProduct.AgitationTimeDS);
                Assert.Equal(321, l[1].PLCCan.VibrationPosition);
                Assert.Equal(7, l[1].PLCFormula.OptionalParameters.UINTOpt1);
                Assert.Equal("S1", l[1].AssociationList[0].Selection1);
                Assert.Equal(500, l.ExcludedAssociationList[0].CanCapacityRange.MaxValue);
                Assert.Equal("Viscosity", l.OptionalDescriptions.UINTOptional1Description);
                // A description that was never set loads with a default text.
                Assert.Equal("UINT 2", l.OptionalDescriptions.UINTOptional2Description);
                // Load drops the in-memory edits and rereads the saved file, giving back two
                // programs and one exclusion.
                l.RemoveAt(0);
                l.ExcludedAssociationList.Clear();
                Assert.True(l.Load());
                Assert.Equal(2, l.Count);
                Assert.Single(l.ExcludedAssociationList);
            }
        }

        [Fact]
        public void DroppedFormulasAreQueuedWithTheMostSpecificProgramUpdatedOrExcluded()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager m = Connect(t);
                List<string> excluded = new List<string>();
                m.QueueElementExcluded += (s, e) => { lock (excluded) excluded.Add(e.QueueElement.Formula.BaseCode); };
                // QueueElementAdding acts only on rows with no matching program. Base B9 is
                // cancelled through Handled; any other base gets GEN at index 0.
                m.QueueElementAdding += (s, e) =>
                {
                    if (!e.QueueElement.AgitationProgramDetected)
                    {
                        if (e.QueueElement.Formula.BaseCode == "B9") e.Handled = true; // selection cancelled
                        else e.QueueElement.AgitationProgramIndex = 0;                 // GEN chosen
                    }
                };
                // S1/B1 matches both programs. SPEC wins with its extra Selection1, so DM0 gets
                // 0x450 and DM14 the 1 dispensed can.
                Drop("a.cqi", "S1", "B1", 1000, 1);
                WaitFor(() => m.Queue.Count == 1 && m.Queue[0].ProgramSentToCTX);
                Assert.Equal(1, m.Queue[0].AgitationProgramIndex);              // SPEC, though GEN is listed first
                Assert.Equal(900.5, m.Queue[0].Formula.BaseMl);
                Assert.Equal(0x450, t.Get("DM", 0));
                Assert.Equal(1, t.Get("DM", 14));

                // The file equals a.cqi except for DispensedCans, so the existing row goes from 1
                // to 2 cans instead of a new row being added.
                Drop("b.cqi", "S1", "B1", 1000, 2);                             // more cans of the same formula
                Assert.Single(m.Queue);
                Assert.Equal(2, m.Queue[0].Formula.DispensedCans);
                WaitFor(() => t.Get("DM", 14) == 2);                            // the PLC follows the head row

                // Capacity 250 falls under the 500 exclusion, so no row is added and the excluded
                // event reports base B1.
                Drop("c.cqi", "S1", "B1", 250, 1);
                lock (excluded) Assert.Equal(new[] { "B1" }, excluded);
                // S2/B1 has no selection match, so only GEN's base-only association applies; this
                // row is checked below as Queue[1] with index 0.
                Drop("d.cqi", "S2", "B1", 1000, 1);
                Drop("e.cqi", "S1", "B9", 1000, 1);                             // no association: dialog cancelled
                Drop("f.cqi", "S1", "B8", 1000, 1);                             // no association: GEN chosen
                // The rows are the SPEC head, S2 with GEN, and B8 with GEN from the handler; B9
                // was dropped. The -1 confirms B8 matched nothing on its own.
                Assert.Equal(3, m.Queue.Count);
                Assert.Equal(0, m.Queue[1].AgitationProgramIndex);
                Assert.Equal("B8", m.Queue[2].Formula.BaseCode);
                Assert.Equal(-1, m.ProgramList.IndexOfFirstMatched(m.Queue[2].Formula));

                // g is written without waiting, so g and h are in the folder together, and both
                // become rows, 5 in total.
                string g = Write("g.cqi", "S3", "B1", 1000, 1);                 // two files at once: both are read
                Drop("h.cqi", "S4", "B1", 1000, 1);
                WaitFor(() => !File.Exists(g) && m.Queue.Count == 5);
                m.CloseConnection();
            }
        }

        [Fact]
        public void AnAssociationWithACapacityRangeOutranksOneWithASelectionOnly()
        {
            // SEL matches on Selection1 S1 and CAP on a capacity range up to 2000 that holds the
            // 1000 can. Index 1 (CAP) wins although it is listed second.
            CTXAgitationProgramList l = new CTXAgitationProgramList(false);
            l.Add(Program("SEL", 0x100, new CTXProgramAssociation { Selection1 = "S1" }));
            CTXProgramAssociation cap = new CTXProgramAssociation();
            cap.CanCapacityRange.MaxValue = 2000;
            l.Add(Program("CAP", 0x200, cap));
            Assert.Equal(1, l.IndexOfFirstMatched(Formula("B1", 45001, 1, 1)));
        }

        [Fact]
        public void AgitationAndWashEdgesUpdateDequeueAndMarkTheWash()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager m = Connect(t);
                List<string> ops = Operations(m);
                int sent = 0;
                m.QueueElementSentToCTX += (s, e) => sent++;
                // With automatic washing on, ending the last row on a dirty shaft makes the queue
                // send a wash command itself.
                m.CTXDriver.Settings.AutomaticWashingEnable = true;
                // The row becomes the queue head straight away and is sent with its 2 dispensed
                // cans to DM14.
                Assert.True(m.Queue.ManageNewDispensingFormulaInformation(Formula("B1", 45001, 2, 2)));
                WaitFor(() => sent == 1);
                Assert.Equal(2, t.Get("DM", 14));

                Edge(t, ops, Agitation, true, "AgitationStarted");
                // The PLC lowers DM14 to 1 during mixing. At the terminated edge the row records 1
                // mixed can and stays in the queue, and W201 stays 0.
                t.Set("DM", 14, 1);
                Edge(t, ops, Agitation, false, "AgitationTerminated");
                Assert.Single(m.Queue);
                Assert.Equal(1, m.Queue[0].MixedCans);
                Assert.Equal(0, t.Get("W", 201));

                Edge(t, ops, Agitation, true, "AgitationStarted");
                // DM14 at 0 with the shaft-dirty bit set ends the row: it is removed and W201
                // becomes the wash bit, 1 << 11 = 0x0800.
                t.Set("DM", 14, 0);
                t.Plc.SetBit("W", 205, ShaftDirty, true);
                Edge(t, ops, Agitation, false, "AgitationTerminated");
                WaitFor(() => t.Get("W", 201) == 1 << 11);              // removed: automatic wash started
                Assert.Empty(m.Queue);
                Assert.True(m.WashRequired);

                // WashRequired stays set when the wash starts and clears only at WashTerminated.
                Edge(t, ops, Wash, true, "WashStarted");
                Assert.True(m.WashRequired);
                Edge(t, ops, Wash, false, "WashTerminated");
                Assert.False(m.WashRequired);
                m.CloseConnection();
            }
        }

        [Fact]
        public void AWaitingRowIsSentWithoutWashByIgnoreWashRequiredOrByTheIgnoreWashColumn()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager m = Connect(t);
                List<string> ops = Operations(m);
                // The three rows differ in creation time, so they are not merged; the second is
                // marked IgnoreWash before the head ends.
                m.Queue.ManageNewDispensingFormulaInformation(Formula("B1", 45001, 1, 1));
                m.Queue.ManageNewDispensingFormulaInformation(Formula("B1", 45002, 2, 2));
                m.Queue.ManageNewDispensingFormulaInformation(Formula("B1", 45003, 3, 3));
                WaitFor(() => m.Queue[0].ProgramSentToCTX);
                m.Queue[1].IgnoreWash = true;

                Edge(t, ops, Agitation, true, "AgitationStarted");
                t.Set("DM", 14, 0);
                t.Plc.SetBit("W", 205, ShaftDirty, true);
                Edge(t, ops, Agitation, false, "AgitationTerminated");
                // The shaft-dirty bit holds the next row from being sent across several polls.
                Thread.Sleep(1000);                                      // polls: the dirty shaft holds the row
                Assert.False(m.Queue[0].ProgramSentToCTX);
                Assert.True(m.IsCurrentQueueWaitingForWash());
                // IgnoreWashRequired sends the held row at once and clears WashRequired, so DM14
                // is 2 before it returns.
                m.IgnoreWashRequired();
                Assert.True(m.Queue[0].ProgramSentToCTX);
                Assert.Equal(2, t.Get("DM", 14));
                Assert.False(m.WashRequired);

                Edge(t, ops, Agitation, true, "AgitationStarted");       // the IgnoreWash row ends:
                // The shaft-dirty bit is still set, yet the third row is sent, because the row
                // that just ended had IgnoreWash.
                t.Set("DM", 14, 0);                                      // the next goes without a wash
                Edge(t, ops, Agitation, false, "AgitationTerminated");
                WaitFor(() => m.Queue.Count == 1 && m.Queue[0].ProgramSentToCTX);
                Assert.Equal(3, t.Get("DM", 14));
                m.CloseConnection();
            }
        }

        [Fact]
        public void ResetCtxAndRemovingTheHeadZeroThePlcCount()
        {
            using (PlcTestSupport t = new PlcTestSupport())
            {
                CTXManager m = Connect(t);
                // A single row with 3 cans becomes the head, and DM14 is 3 once it is sent.
                m.Queue.ManageNewDispensingFormulaInformation(Formula("B1", 45001, 3, 3));
                WaitFor(() => t.Get("DM", 14) == 3);

                // ResetCurrentCansToMix sets DM14 to 0 before returning. Clearing the row's
                // progress and calling QueueWasModified(0) makes the queue send it again, so DM14
                // returns to 3.
                m.ResetCurrentCansToMix();                               // Reset CTX, as frmCTXManager does it
                Assert.Equal(0, t.Get("DM", 14));
                m.Queue[0].MixedCans = 0;
                m.Queue[0].ProgramSentToCTX = false;
                m.Queue.QueueWasModified(0);
                WaitFor(() => m.Queue[0].ProgramSentToCTX && t.Get("DM", 14) == 3);

                // Resetting before removing the head leaves DM14 at 0; after 700 ms there is still
                // no row to send.
                m.ResetCurrentCansToMix();                               // Remove of the head row
                m.Queue.RemoveAt(0);
                Thread.Sleep(700);
                Assert.Equal(0, t.Get("DM", 14));
                Assert.Empty(m.Queue);
                m.CloseConnection();
            }
        }
    }
}
