// Replacement for the maker's HERO_Translater library: a translation table and form translation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace HERO_Translater
{
    // Table file (UTF-8, tab-separated): a header line "key<TAB>Language1<TAB>Language2...",
    // then one line per key "key<TAB>text1<TAB>text2..."; empty lines and lines starting with '#' are skipped.
    // In texts, "\n" stands for a line break.
    public class TranslaterDrv
    {
        public const string DoNotTranslate = "DoNotTranslate";

        private string[] _Languages = new string[0];
        private readonly Dictionary<string, string[]> _Texts = new Dictionary<string, string[]>();
        private int _CurrentLanguage;

        public TranslaterDrv()
        {
        }

        public TranslaterDrv(string pFileName)
        {
            Load(pFileName);
        }

        public string[] Languages { get { return (string[])_Languages.Clone(); } }

        public int CurrentLanguage
        {
            get { return _CurrentLanguage; }
            set
            {
                if (value < 0 || value >= _Languages.Length) throw new ArgumentOutOfRangeException("value");
                _CurrentLanguage = value;
            }
        }

        public void Load(string pFileName)
        {
            _Texts.Clear();
            _Languages = new string[0];
            _CurrentLanguage = 0;
            bool vHeader = true;
            foreach (string vLine in File.ReadAllLines(pFileName, Encoding.UTF8))
            {
                if (vLine.Trim().Length == 0 || vLine.StartsWith("#")) continue;
                string[] vFields = vLine.Split('\t');
                if (vHeader)
                {
                    _Languages = new string[vFields.Length - 1];
                    Array.Copy(vFields, 1, _Languages, 0, _Languages.Length);
                    vHeader = false;
                    continue;
                }
                string[] vTexts = new string[_Languages.Length];
                for (int i = 0; i < vTexts.Length && i + 1 < vFields.Length; ++i)
                    vTexts[i] = vFields[i + 1].Replace("\\n", "\n");
                _Texts[vFields[0].Trim()] = vTexts;
            }
        }

        // The key's text in the current language; when it has none, the default given, else the key.
        public string GetString(string pKey, string pDefault)
        {
            string[] vTexts;
            if (pKey != null && _Texts.TryGetValue(pKey, out vTexts) && _CurrentLanguage < vTexts.Length
                && !string.IsNullOrEmpty(vTexts[_CurrentLanguage]))
                return vTexts[_CurrentLanguage];
            return pDefault ?? pKey;
        }

        public string GetString(string pKey)
        {
            return GetString(pKey, null);
        }

        // Gives every control, menu item and grid column whose Tag is a key (not DoNotTranslate) that key's text.
        public void TranslateForm(Form pForm)
        {
            TranslateControl(pForm);
        }

        private static bool IsKey(object pTag)
        {
            string vKey = pTag as string;
            return !string.IsNullOrEmpty(vKey) && vKey != DoNotTranslate;
        }

        private void TranslateControl(Control pControl)
        {
            if (IsKey(pControl.Tag)) pControl.Text = GetString((string)pControl.Tag, pControl.Text);
            if (pControl is ToolStrip)
                TranslateItems(((ToolStrip)pControl).Items);
            if (pControl.ContextMenuStrip != null)
                TranslateItems(pControl.ContextMenuStrip.Items);
            if (pControl is DataGridView)
                foreach (DataGridViewColumn vColumn in ((DataGridView)pControl).Columns)
                    if (IsKey(vColumn.Tag)) vColumn.HeaderText = GetString((string)vColumn.Tag, vColumn.HeaderText);
            foreach (Control vChild in pControl.Controls)
                TranslateControl(vChild);
        }

        private void TranslateItems(ToolStripItemCollection pItems)
        {
            foreach (ToolStripItem vItem in pItems)
            {
                if (IsKey(vItem.Tag)) vItem.Text = GetString((string)vItem.Tag, vItem.Text);
                if (vItem is ToolStripDropDownItem)
                    TranslateItems(((ToolStripDropDownItem)vItem).DropDownItems);
            }
        }
    }
}
