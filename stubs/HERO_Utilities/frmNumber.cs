// Replacement for the maker's HERO_Utilities library: a dialog editing a number within bounds.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace HERO_Utilities
{
    public class frmNumberArgs
    {
        public frmNumberArgs(double pMin, double pMax, double pValue)
        {
            Min = pMin;
            Max = pMax;
            Value = pValue;
            ResultValue = pValue;
        }

        public double Min { get; private set; }
        public double Max { get; private set; }
        public double Value { get; private set; }
        public bool Changed { get; set; }
        public double ResultValue { get; set; }
    }

    public class frmNumber : Form
    {
        private readonly frmNumberArgs _Args;
        private readonly NumericUpDown _Number = new NumericUpDown();

        public frmNumber(frmNumberArgs pArgs)
        {
            _Args = pArgs;
            Text = "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(220, 80);

            _Number.Minimum = (decimal)pArgs.Min;
            _Number.Maximum = (decimal)pArgs.Max;
            _Number.Value = Math.Max(_Number.Minimum, Math.Min(_Number.Maximum, (decimal)pArgs.Value));
            _Number.SetBounds(10, 10, 200, 24);

            Button vOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            vOK.SetBounds(30, 45, 75, 25);
            vOK.Click += (s, e) =>
            {
                // The typed text, kept within the bounds (Mono's NumericUpDown ignores a typed value out of range).
                decimal vValue;
                if (!decimal.TryParse(_Number.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out vValue)) vValue = _Number.Value;
                _Args.ResultValue = (double)Math.Max(_Number.Minimum, Math.Min(_Number.Maximum, Math.Round(vValue)));
                _Args.Changed = true;
            };
            Button vCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            vCancel.SetBounds(115, 45, 75, 25);

            Controls.AddRange(new Control[] { _Number, vOK, vCancel });
            AcceptButton = vOK;
            CancelButton = vCancel;
        }
    }
}
