// Replacement for the maker's HERO_UnitText library: a rich text box showing a number in its unit.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HERO_UnitText
{
    // Number is in the unit's base (e.g. tenths of second); the box shows it divided by the unit's factor.
    // What the user types is read back on Enter or when the box loses focus; limits (in Number's terms) apply to it.
    public class UnitRichTextBox : RichTextBox
    {
        private Unit _Unit = new Unit(0, "", "", 1, 0, 0, false, true);
        private double _Number;
        private bool _Showing;
        private HorizontalAlignment _Aligment = HorizontalAlignment.Left;
        private Font _NumbersFont;
        private Font _SymbolsFont;
        private Color _NumbersForeColor = Color.Black;
        private Color _SymbolsForeColor = Color.Black;

        public event EventHandler NumberChanged;

        public UnitRichTextBox()
        {
            Multiline = false;
            ScrollBars = RichTextBoxScrollBars.None;
            ShowNumber();
        }

        public double Number
        {
            get { return _Number; }
            set
            {
                bool vChanged = value != _Number;
                _Number = value;
                ShowNumber();
                if (vChanged) OnNumberChanged(EventArgs.Empty);
            }
        }

        public HorizontalAlignment Aligment { get { return _Aligment; } set { _Aligment = value; ShowNumber(); } }
        public bool FixedHeight { get; set; }
        public E_UnitLimitType LimitType { get; set; }
        public double MaxLimit { get; set; }
        public double MinLimit { get; set; }
        public bool MaxLimitEnable { get; set; }
        public bool MaxLimitIncluded { get; set; }
        public bool MinLimitEnable { get; set; }
        public bool MinLimitIncluded { get; set; }
        public double NumberG { get; set; }
        public double NumberMl { get; set; }
        public float SW { get; set; }
        public Font NumbersFont { get { return _NumbersFont ?? Font; } set { _NumbersFont = value; ShowNumber(); } }
        public Font SymbolsFont { get { return _SymbolsFont ?? Font; } set { _SymbolsFont = value; ShowNumber(); } }
        public Color NumbersForeColor { get { return _NumbersForeColor; } set { _NumbersForeColor = value; ShowNumber(); } }
        public Color SymbolsForeColor { get { return _SymbolsForeColor; } set { _SymbolsForeColor = value; ShowNumber(); } }

        public void SetUnitFormat(Unit pUnit)
        {
            _Unit = pUnit;
            ShowNumber();
        }

        protected virtual void OnNumberChanged(EventArgs e)
        {
            EventHandler vHandler = NumberChanged;
            if (vHandler != null) vHandler(this, e);
        }

        // The parts of the shown text: number, symbol, number, symbol...
        private List<string> FormatParts()
        {
            List<string> vParts = new List<string>();
            double vValue = _Number / _Unit.Factor;
            string vSymbol = _Unit.ShowSymbol ? _Unit.Symbol : "";
            if (_Unit.ShowType == E_UnitShowType.DaysMinutesSeconds && _Unit.SubUnitsPerMajor > 0)
            {
                long vTotal = (long)Math.Round(vValue);
                long vMajor = vTotal / _Unit.SubUnitsPerMajor;
                if (vMajor != 0)
                {
                    vParts.Add(vMajor.ToString(CultureInfo.CurrentCulture));
                    vParts.Add(" " + _Unit.MajorSymbol + " ");
                }
                vParts.Add((vTotal % _Unit.SubUnitsPerMajor).ToString(CultureInfo.CurrentCulture));
            }
            else
            {
                vParts.Add(vValue.ToString("F" + Math.Max(0, _Unit.Decimals), CultureInfo.CurrentCulture));
            }
            vParts.Add(vSymbol.Length > 0 ? " " + vSymbol : "");
            return vParts;
        }

        private void ShowNumber()
        {
            _Showing = true;
            try
            {
                List<string> vParts = FormatParts();
                Text = string.Concat(vParts.ToArray());
                int vStart = 0;
                for (int i = 0; i < vParts.Count; ++i)
                {
                    Select(vStart, vParts[i].Length);
                    SelectionFont = (i % 2 == 0) ? NumbersFont : SymbolsFont;
                    SelectionColor = (i % 2 == 0) ? NumbersForeColor : SymbolsForeColor;
                    vStart += vParts[i].Length;
                }
                SelectAll();
                SelectionAlignment = _Aligment;
                Select(0, 0);
            }
            catch { }
            finally { _Showing = false; }
        }

        // Reads the typed text: the numbers in it (',' or '.' as decimal separator), in the unit shown.
        private bool TryParseText(out double pNumber)
        {
            pNumber = 0;
            MatchCollection vMatches = Regex.Matches(Text, @"-?\d+(?:[.,]\d+)?");
            if (vMatches.Count == 0) return false;
            List<double> vValues = new List<double>();
            foreach (Match vMatch in vMatches)
                vValues.Add(double.Parse(vMatch.Value.Replace(',', '.'), CultureInfo.InvariantCulture));
            double vShown = vValues[0];
            if (_Unit.ShowType == E_UnitShowType.DaysMinutesSeconds && _Unit.SubUnitsPerMajor > 0)
            {
                if (vValues.Count > 1)
                    vShown = vValues[0] * _Unit.SubUnitsPerMajor + vValues[1];
                else if (_Unit.MajorSymbol.Length > 0 && Text.Contains(_Unit.MajorSymbol))
                    vShown = vValues[0] * _Unit.SubUnitsPerMajor;
            }
            else
            {
                vShown = Math.Round(vShown, Math.Max(0, _Unit.Decimals));
            }
            pNumber = vShown * _Unit.Factor;
            return true;
        }

        private bool InLimits(double pNumber)
        {
            if (MinLimitEnable && (pNumber < MinLimit || (!MinLimitIncluded && pNumber == MinLimit))) return false;
            if (MaxLimitEnable && (pNumber > MaxLimit || (!MaxLimitIncluded && pNumber == MaxLimit))) return false;
            return true;
        }

        // Takes the typed value when it is a number within the enabled limits; otherwise shows Number again.
        private void AcceptText()
        {
            if (ReadOnly || _Showing) return;
            double vNumber;
            if (TryParseText(out vNumber) && InLimits(vNumber))
            {
                if (vNumber != _Number)
                {
                    Number = vNumber;
                    return;
                }
            }
            ShowNumber();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !Multiline)
            {
                AcceptText();
                e.Handled = e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            AcceptText();
            base.OnLeave(e);
        }
    }
}
