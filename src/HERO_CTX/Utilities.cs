/*
 * Shows an exception's message in an error box captioned with the translated "Error" text.
 */
using System;
using System.Windows.Forms;


namespace HERO_CTX
{
    public static class Utilities
    {
        public const Int32 BaloonTipTimeOut = 3500;

        public static void ShowErrorMessage(Exception pEx)
        {
            MessageBox.Show(pEx.Message, HERO_CTXTranslations.CTXTranslations.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
