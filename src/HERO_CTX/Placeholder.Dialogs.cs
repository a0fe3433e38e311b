// TEMPORARY PLACEHOLDER so the library builds while the real forms are written.
// Whoever writes frmManualCommands, frmProgramSelection and frmAddQueueElement deletes this file (git rm).
using System.Windows.Forms;
namespace HERO_CTX
{
    public class frmManualCommands : Form { public frmManualCommands(CTXDrv pDrv) { } }
    public class frmProgramSelectionArgs { public frmProgramSelectionArgs(CTXQueueElementAddingEventArgs pQE, CTXManager pDrv) { } }
    public class frmProgramSelection : Form { public frmProgramSelection(frmProgramSelectionArgs pArgs) { } }
    public class frmAddQueueElementArgs { public frmAddQueueElementArgs(CTXManager pDrv) { } public CTXQueueElement ResultQueueElement { get { return null; } } }
    public class frmAddQueueElement : Form { public frmAddQueueElement(frmAddQueueElementArgs pArgs) { } }
}
