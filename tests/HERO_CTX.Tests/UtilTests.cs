/*
 * Tests that drive the CTX manager and configurator windows, the translation table, reading of
 * queued *.cqi files and the TintWise database lists through the program's real classes. xUnit
 * builds a new UtilTests for each test, so the constructor gives each test its own empty data
 * folder through HERO_DATA_PATH and resets the culture, and Dispose undoes both. Reflection
 * helpers reach private fields, event handlers and protected overrides, and Pump runs the WinForms
 * message loop so timers, polling and file watching can fire while a test waits. Forms are shown,
 * pumped, inspected and closed in finally blocks so a failed assertion still releases them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HERO_CTX;
using HERO_CTXManager;
using HERO_CTXTranslations;
using HERO_UnitText;
using HERO_Utilities;
using HERO_Utilities.Statics;
using HERO_VirtualDrv;
using Xunit;

// Jobs 1, 2, 3 (reading a *.cqi file), 10, 18, 19 and 22, through the program's own code.
public class UtilTests : IDisposable
{
    /// <summary>
    /// The GUID in "N" format makes the folder name unique per instance, so tests never see each
    /// other's settings, databases or queue files.
    /// </summary>
    private readonly string _Data = Path.Combine(Path.GetTempPath(), "ctxutil_" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The folder is created before HERO_DATA_PATH points at it; culture 0 is the language whose
    /// texts the English assertions below expect.
    /// </summary>
    public UtilTests()
    {
        Directory.CreateDirectory(_Data);
        Environment.SetEnvironmentVariable("HERO_DATA_PATH", _Data);
        CTXTranslations.SetCurrentCulture(0);
    }

    /// <summary>
    /// Deleting the folder is recursive and any exception is swallowed, so a file still held open
    /// cannot turn a passing test into a failure.
    /// </summary>
    public void Dispose()
    {
        CTXTranslations.SetCurrentCulture(0);
        Environment.SetEnvironmentVariable("HERO_DATA_PATH", null);
        try { Directory.Delete(_Data, true); } catch { }
    }

    /// <summary>
    /// Reads a non-public instance field by name; if the name is wrong GetField returns null and
    /// the call throws NullReferenceException.
    /// </summary>
    internal static T Field<T>(object pObject, string pName)
    {
        return (T)pObject.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObject);
    }

    /// <summary>
    /// Finds non-public instance methods, including inherited protected ones such as OnLeave; an
    /// exception thrown inside arrives wrapped in TargetInvocationException.
    /// </summary>
    private static void Call(object pObject, string pMethod, params object[] pArgs)
    {
        pObject.GetType().GetMethod(pMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pObject, pArgs);
    }

    /// <summary>
    /// Checks pUntil about every 20 ms and returns as soon as it is true; with no condition it
    /// always waits the full pMs, and the end may overrun by one round.
    /// </summary>
    internal static void Pump(int pMs, Func<bool> pUntil = null)
    {
        DateTime vEnd = DateTime.Now.AddMilliseconds(pMs);
        while (DateTime.Now < vEnd && (pUntil == null || !pUntil()))
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    // The manager window, started in demo mode (no PLC) or with the PLC stand-in over UDP.
    private frmCTXManager StartManager(CTXPlcStandIn.PlcStandIn pPlc = null)
    {
        VConnectionSettings vSettings = new VConnectionSettings { XmlPath = Path.Combine(HEROPath.HERODataPath + "\\CTX", "Connection"), DemoMode = pPlc == null };
        if (pPlc != null)
        {
            vSettings.CommunicationMode = E_CommunicationMode.Socket;
            vSettings.SocketSettings = new VSocketSettings { Address = "127.0.0.1", Port = pPlc.UdpPort };
        }
        vSettings.Save();
        frmCTXManager vForm = new frmCTXManager(false, "");
        vForm.Show();
        // One second of pumping lets Load and the first status polls run before the caller
        // inspects the form.
        Pump(1000);
        return vForm;
    }

    private void WriteDb(string pText)
    {
        Directory.CreateDirectory(HEROPath.TintWiseCurrentStandardDBPath);
        // Rows are written with '|' for readability and stored tab-separated, e.g. "NSF|3" becomes
        // "NSF" tab "3".
        File.WriteAllText(Path.Combine(HEROPath.TintWiseCurrentStandardDBPath, "TintDB.txt"), pText.Replace('|', '\t'));
    }

    /// <summary>
    /// NSF 3 with FORMULA rows of two selections plus a key; values are deliberately out of order
    /// so the sorted lists can be checked.
    /// </summary>
    private const string ThreeLevels =
        "NSF|3\nCAN|5 Lt\nCAN|1 Lt\nBASE|TR\nBASE|P\n" +
        "FORMULA|Interior|Matt|K2\nFORMULA|Interior|Gloss|K1\nFORMULA|Exterior|Matt|K3\n";

    [Fact]
    public void StartShowsTheTaggedTextsInTheCurrentLanguage()
    {
        // Culture 1 is set before the form is built, so the texts come out in Italian from the
        // start.
        CTXTranslations.SetCurrentCulture(1);
        frmCTXManager vForm = StartManager();
        try
        {
            Assert.Equal("Ignora lavaggio", Field<Button>(vForm, "btnIgnorePurgeRequirement").Text);
            Assert.Equal("Albero alto", Field<CheckBox>(vForm, "checkShaftUp").Text);
            Assert.Equal("Altezza barattolo attuale", Field<Label>(vForm, "lblCanHeight").Text);
            // Not tagged: the designer's text stays.
            Assert.Equal("Shaft Position", Field<Label>(vForm, "lblShaftPosition").Text);
            // The polled status name (StandBy in demo mode) is a key too.
            Assert.Equal("Attesa", Field<Label>(vForm, "lblStatus").Text);
        }
        finally { vForm.Close(); }
    }

    // Every Tag of the forms is a key of the table: a misspelt key leaves its text untranslated.
    [Fact]
    public void EveryTagOfTheFormsIsAKeyOfTheTranslationTable()
    {
        // Each form is disposed by the using block; the manager is tested apart because it needs
        // the saved connection settings and must be closed.
        foreach (Form f in new Form[] { new frmCTXConfigurator(), new frmManualCommands(new CTXDrv()),
                                        new frmAddQueueElement(null), new frmProgramSelection(null) })
            using (f) AssertTagsAreKeys(f, f.Name);
        frmCTXManager vManager = StartManager();
        try { AssertTagsAreKeys(vManager, vManager.Name); }
        finally { vManager.Close(); }
    }

    /// <summary>
    /// Walks the control tree collecting Tags of the control, its ToolStrip items, context menu
    /// items and grid columns; non-string, empty and DoNotTranslate tags are skipped, and "\0" as
    /// default means any key that returns it is missing from the table.
    /// </summary>
    private static void AssertTagsAreKeys(Control pControl, string pForm)
    {
        System.Collections.Generic.IEnumerable<object> vTags = new[] { pControl.Tag };
        if (pControl is ToolStrip) vTags = vTags.Concat(Tags(((ToolStrip)pControl).Items));
        if (pControl.ContextMenuStrip != null) vTags = vTags.Concat(Tags(pControl.ContextMenuStrip.Items));
        if (pControl is DataGridView) vTags = vTags.Concat(((DataGridView)pControl).Columns.Cast<DataGridViewColumn>().Select(c => c.Tag));
        foreach (string vKey in vTags.OfType<string>().Where(k => k != "" && k != HERO_Translater.TranslaterDrv.DoNotTranslate))
            Assert.True(CTXTranslations.GetString(vKey, "\0") != "\0", pForm + ": " + vKey);
        foreach (Control vChild in pControl.Controls) AssertTagsAreKeys(vChild, pForm);
    }

    private static System.Collections.Generic.IEnumerable<object> Tags(ToolStripItemCollection pItems)
    {
        // Recurses into drop-down items, so menu entries nested at any depth are checked too.
        return pItems.Cast<ToolStripItem>().SelectMany(i => new[] { i.Tag }.Concat(i is ToolStripDropDownItem ? Tags(((ToolStripDropDownItem)i).DropDownItems) : new object[0]));
    }

    [Fact]
    public void StatusShowsThePolledValuesInTheirUnits()
    {
        CTXPlcStandIn.PlcStandIn vPlc = new CTXPlcStandIn.PlcStandIn();
        vPlc.StartUdp(0);
        // Values go into the PLC object's registers before the manager starts, so the first poll
        // already reads them.
        vPlc.SetWord("W", 207, 350);    // shaft position, mm
        vPlc.SetWord("W", 208, 120);    // can height, mm
        vPlc.SetWord("W", 209, 2);      // AgitationInProgress
        vPlc.SetWord("W", 210, 75);     // inactivity timer, s
        vPlc.SetWord("HR", 0, 0x0125);  // agitation timer, BCD tenths of second
        frmCTXManager vForm = StartManager(vPlc);
        try
        {
            // Bare Xvfb has no window manager: Load's maximize raises no Resize, which is what turns
            // on the timers' polling; a resize by the user does.
            vForm.Size = new System.Drawing.Size(1000, 700);
            // The agitation timer register 0x0125 is read as BCD digits 1, 2, 5, giving 125
            // tenths; waiting on it also gives the other words time to be polled.
            Pump(3000, () => Field<UnitRichTextBox>(vForm, "utAgitationTimer").Number == 125);
            Assert.Equal("350 mm", Field<UnitRichTextBox>(vForm, "utShaftPosition").Text);
            Assert.Equal("120 mm", Field<UnitRichTextBox>(vForm, "utCanHeight").Text);
            Assert.Equal("75 sec", Field<UnitRichTextBox>(vForm, "utInactivityTimer").Text);
            // ToString("F1") uses the current culture's decimal separator, so the expected "12.5"
            // or "12,5" matches the box's formatting.
            Assert.Equal(12.5.ToString("F1") + " sec", Field<UnitRichTextBox>(vForm, "utAgitationTimer").Text);
            Assert.Equal("Agitation in progress", Field<Label>(vForm, "lblStatus").Text);
        }
        finally
        {
            vForm.Close();
            vPlc.Stop();
        }
    }

    [Fact]
    public void NumberDialogIsBoundedByTheDispensedCansAndCancelKeepsTheValue()
    {
        frmCTXManager vForm = StartManager();
        try
        {
            // The queue belongs to the form's private manager, so the element is added there and
            // the grid gets 200 ms to show it as row 0.
            CTXManager vDrv = Field<CTXManager>(vForm, "_Drv");
            CTXQueueElement vElement = new CTXQueueElement { AgitationProgramIndex = 0 };
            vElement.Formula.DispensedCans = 3;
            vDrv.Queue.Enqueue(vElement);
            Pump(200);

            // Mixed cans: 9 typed, OK pressed: the dialog keeps it within 0..3.
            AnswerNumberDialog("9", true);
            // Column 4 is the mixed cans cell; the answer timer must already be running because
            // the dialog opens modally inside this call.
            Call(vForm, "dgQueue_CellDoubleClick", Field<DataGridView>(vForm, "dgQueue"), new DataGridViewCellEventArgs(4, 0));
            Assert.Equal(3, vElement.MixedCans);

            // Ready to mix: 2 typed, then Cancel: nothing changes.
            AnswerNumberDialog("2", false);
            // Column 5 is the cans-to-mix cell; Cancel must leave CansToMix at its initial 0.
            Call(vForm, "dgQueue_CellDoubleClick", Field<DataGridView>(vForm, "dgQueue"), new DataGridViewCellEventArgs(5, 0));
            Assert.Equal(0, vElement.CansToMix);
        }
        finally
        {
            Field<CTXManager>(vForm, "_Drv").Queue.Clear();
            vForm.Close();
        }
    }

    // Once the modal frmNumber is open, types pText and presses OK or Cancel.
    private static void AnswerNumberDialog(string pText, bool pOK)
    {
        // The 100 ms timer keeps ticking inside the modal dialog's own message loop until a
        // frmNumber is open, then stops and disposes itself so it answers only once.
        System.Windows.Forms.Timer vTimer = new System.Windows.Forms.Timer { Interval = 100 };
        vTimer.Tick += (s, e) =>
        {
            frmNumber vDialog = Application.OpenForms.OfType<frmNumber>().FirstOrDefault();
            if (vDialog == null) return;
            vTimer.Stop();
            vTimer.Dispose();
            // The text goes into the NumericUpDown's inner TextBox; buttons are found by
            // "OK"/"Cancel", which assumes culture 0 texts.
            vDialog.Controls.OfType<NumericUpDown>().Single().Controls.OfType<TextBox>().Single().Text = pText;
            vDialog.Controls.OfType<Button>().Single(b => b.Text == (pOK ? "OK" : "Cancel")).PerformClick();
        };
        vTimer.Start();
    }

    [Fact]
    public void CqiFileIsReadWithItsCTXSectionAndDeleted()
    {
        CTXManager vDrv = new CTXManager();
        try
        {
            Assert.True(vDrv.OpenConnectionWithAutodetect(true));
            // Written aside and moved in, as a finished file arrives.
            string vFile = Path.Combine(HEROPath.CTXQueueDataPath, "F1.cqi"), vTemp = Path.Combine(_Data, "F1.tmp");
            File.WriteAllText(vTemp,
                "[OTHER]\r\nBaseCode=XX\r\n[CTX]\r\nSelection1= Interior \r\nSelection2=Matt\r\nBaseCode=TR\r\n" +
                "BaseMl=3500,5\r\nColorantsMl=12.25\r\nCanCode=C5\r\nCanCapacity=5000\r\nFormulaKey=K1\r\n" +
                "DispensedCans=2\r\nCreationOADateTime=45000,5\r\nTotalCans=4\r\n");
            File.Move(vTemp, vFile);
            // Waits up to 5 s for the manager to pick up the moved file.
            Pump(5000, () => vDrv.Queue.Count > 0);

            Assert.Single(vDrv.Queue);
            CTXDispensedFormulaInformation vFormula = vDrv.Queue[0].Formula;
            Assert.Equal("Interior", vFormula.Selection1);
            Assert.Equal("TR", vFormula.BaseCode);
            Assert.Equal(3500.5, vFormula.BaseMl);
            Assert.Equal(12.25, vFormula.ColorantsMl);
            Assert.Equal(45000.5, vFormula.CreationOADateTime);
            Assert.Equal(2, vFormula.DispensedCans);
            Assert.Equal(4, vFormula.TotalCans);
            // The queue file must be removed once it has been read.
            Assert.False(File.Exists(vFile));
        }
        finally { vDrv.CloseConnection(); }
    }

    [Fact]
    public void ListsFromTheDatabaseWithThreeAndTwoLevels()
    {
        WriteDb(ThreeLevels);
        DBAssociationInfo vInfo = new DBAssociationInfo();
        // Each list comes back sorted and without duplicates, e.g. cans "5 Lt", "1 Lt" become "1
        // Lt", "5 Lt".
        Assert.True(vInfo.GetAll());
        Assert.Equal(new[] { "1 Lt", "5 Lt" }, vInfo.Cans);
        Assert.Equal(new[] { "P", "TR" }, vInfo.Bases);
        Assert.Equal(new[] { "Exterior", "Interior" }, vInfo.Selection1);
        Assert.Equal(new[] { "Gloss", "Matt" }, vInfo.Selection2);
        Assert.Equal(new[] { "K1", "K2", "K3" }, vInfo.FormulaKey);

        // With NSF 2 a FORMULA row holds one selection and the key, so Selection2 must stay empty.
        WriteDb("NSF|2\nFORMULA|Wood|W2\nFORMULA|Metal|M1\nFORMULA|Wood|W1\n");
        vInfo = new DBAssociationInfo();
        Assert.True(vInfo.GetAll());
        Assert.Equal(2, vInfo.DBConfig.nSF);
        Assert.Equal(new[] { "Metal", "Wood" }, vInfo.Selection1);
        Assert.Empty(vInfo.Selection2);
        Assert.Equal(new[] { "M1", "W1", "W2" }, vInfo.FormulaKey);
    }

    private frmCTXConfigurator StartConfigurator(CTXManager pDrv)
    {
        frmCTXConfigurator vForm = new frmCTXConfigurator(pDrv);
        vForm.Show();
        Pump(300);
        return vForm;
    }

    // Closes without the "modified, but not saved" question.
    private static void CloseConfigurator(frmCTXConfigurator pForm)
    {
        // Clearing both flags through reflection stops Close from asking whether to save.
        foreach (string vFlag in new[] { "_NeedToSaveSettings", "_NeedToSaveProgramList" })
            pForm.GetType().GetField(vFlag, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pForm, false);
        pForm.Close();
    }

    [Fact]
    public void GetFromTintWiseFillsTheAssociationLists()
    {
        WriteDb(ThreeLevels);
        frmCTXConfigurator vForm = StartConfigurator(new CTXManager());
        try
        {
            // The click handler is called directly, reading the TintWise database written just
            // before.
            Call(vForm, "btnGetFromTintWise_Click", vForm, EventArgs.Empty);
            Assert.Equal(new object[] { "Exterior", "Interior" }, Field<ComboBox>(vForm, "cboASelection1").Items.Cast<object>());
            Assert.Equal(new object[] { "Gloss", "Matt" }, Field<ComboBox>(vForm, "cboASelection2").Items.Cast<object>());
            Assert.Equal(new object[] { "P", "TR" }, Field<ComboBox>(vForm, "cboABaseCode").Items.Cast<object>());
        }
        finally { CloseConfigurator(vForm); }
    }

    [Fact]
    public void LanguageMenuSwitchesTheTexts()
    {
        frmCTXConfigurator vForm = StartConfigurator(new CTXManager());
        try
        {
            ToolStripMenuItem vMenu = Field<ToolStripMenuItem>(vForm, "mnuLanguage");
            Assert.Equal(new[] { "English", "Italiano" }, vMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            // Item 1 switches to Italian; the menu's own texts and the global status names change
            // with it.
            vMenu.DropDownItems[1].PerformClick();
            Assert.Equal("Leggi da TintWise", Field<Button>(vForm, "btnGetFromTintWise").Text);
            Assert.Equal("Lingua", vMenu.Text);
            Assert.Equal("Italiano", vMenu.DropDownItems[1].Text);
            Assert.Equal("Attesa", CTXTranslations.GetString(E_CTXStatus.StandBy.ToString()));

            // Item 0 restores the first language for the later asserts and for Dispose.
            vMenu.DropDownItems[0].PerformClick();
            Assert.Equal("Get from TintWise", Field<Button>(vForm, "btnGetFromTintWise").Text);
        }
        finally { CloseConfigurator(vForm); }
    }

    [Fact]
    public void ConfiguratorShowsAndReadsValuesInTheirUnits()
    {
        frmCTXConfigurator vForm = StartConfigurator(new CTXManager());
        try
        {
            UnitRichTextBox vTime = Field<UnitRichTextBox>(vForm, "utWashInactivityTime");
            // 150 seconds shows as 2 min 30 sec; on leaving, "3 min 5" parses to 3 x 60 + 5 = 185,
            // and the edit marks the settings as needing saving.
            vTime.Number = 150;
            Assert.Equal("2 min 30 sec", vTime.Text);
            vTime.Text = "3 min 5";
            Call(vTime, "OnLeave", EventArgs.Empty);
            Assert.Equal(185, vTime.Number);
            Assert.True(Field<bool>(vForm, "_NeedToSaveSettings"));

            // Tenths of second shown as seconds; what is typed goes back in tenths.
            UnitRichTextBox vAgitation = Field<UnitRichTextBox>(vForm, "utPAgitationTime");
            // This box holds tenths: 125 shows as 12.5 sec, "7,5 sec" reads back as 75, and
            // unparsable "abc" keeps 75 and rewrites the text from it.
            vAgitation.Number = 125;
            Assert.Equal(12.5.ToString("F1") + " sec", vAgitation.Text);
            vAgitation.Text = "7,5 sec";
            Call(vAgitation, "OnLeave", EventArgs.Empty);
            Assert.Equal(75, vAgitation.Number);
            vAgitation.Text = "abc";
            Call(vAgitation, "OnLeave", EventArgs.Empty);
            Assert.Equal(75, vAgitation.Number);
            Assert.Equal(7.5.ToString("F1") + " sec", vAgitation.Text);
        }
        finally { CloseConfigurator(vForm); }
    }
}
