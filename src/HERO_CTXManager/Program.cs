/*
 * Starts the manager's Windows Forms application with visual styles on its main form.
 */
using System;
using System.Windows.Forms;

namespace HERO_CTXManager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmCTXManager());
        }
    }
}
