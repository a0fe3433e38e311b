/*
 * The CTX texts: a TranslaterDrv loaded with CTXTranslations.txt, copied beside the HERO_CTX assembly at build.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HERO_Translater;

namespace HERO_CTXTranslations
{
    /// <summary>
    /// Gives the library one shared TranslaterDrv for its texts. The Translater property builds it
    /// on first read from the translations file in the assembly's folder and then caches it in a
    /// static field. Every other member goes through that property, so the first lookup, form
    /// translation or language change loads the file. A driver assigned to Translater before that
    /// replaces the file-based one.
    /// </summary>
    public static class CTXTranslations
    {
        public const string TranslationsFileName = "CTXTranslations.txt";

        private static TranslaterDrv _Translater;

        public static TranslaterDrv Translater
        {
            get
            {
                if (_Translater == null)
                {
                    // CodeBase: the assembly's own folder, also when the assembly is run from a shadow copy.
                    string vFolder = Path.GetDirectoryName(new Uri(typeof(CTXTranslations).Assembly.CodeBase).LocalPath);
                    _Translater = new TranslaterDrv(Path.Combine(vFolder, TranslationsFileName));
                }
                return _Translater;
            }
            // Assigning null makes the next read build a fresh driver from the file.
            set { _Translater = value; }
        }

        public static string GetString(string pKey)
        {
            return Translater.GetString(pKey);
        }

        public static string GetString(string pKey, string pDefault)
        {
            return Translater.GetString(pKey, pDefault);
        }

        public static void TranslateForm(Form pForm)
        {
            Translater.TranslateForm(pForm);
        }

        public static string[] GetAvailableLanguagesDescription()
        {
            return Translater.Languages;
        }

        /// <summary>
        /// The index is passed unchanged to CurrentLanguage.
        /// </summary>
        public static void SetCurrentCulture(int pLanguageIndex)
        {
            Translater.CurrentLanguage = pLanguageIndex;
        }
    }
}
