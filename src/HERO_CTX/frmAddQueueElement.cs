/*
 * Dialog to add a queue row by hand: a formula (selections, base, can, formula key, total and
 * dispensed cans) and an optional program. OK gives ResultQueueElement; Cancel leaves it null.
 * Without a program the queue matches one through the associations, as for a formula file.
 */
using System;
using System.Windows.Forms;
using HERO_CTXTranslations;
using HERO_UnitText;

namespace HERO_CTX
{
    /// <summary>
    /// Builds one queue element from typed input. The caller creates frmAddQueueElementArgs with a
    /// CTXManager, passes it to the form and reads ResultQueueElement once the dialog returns. The
    /// args object is the only state the form and its caller share. Load translates the form and
    /// fills the program list from Drv.ProgramList. OK copies every field into a new
    /// CTXQueueElement and stores it in the args. Cancel closes without writing anything.
    /// </summary>
    public class frmAddQueueElementArgs
    {
        CTXManager _Drv;
        CTXQueueElement _ResultQueueElement;

        public frmAddQueueElementArgs(CTXManager pDrv)
        {
            _Drv = pDrv;
        }

        public CTXManager Drv
        {
            get { return _Drv; }
        }

        public CTXQueueElement ResultQueueElement
        {
            get { return _ResultQueueElement; }
            set { _ResultQueueElement = value; }
        }
    }

    public class frmAddQueueElement : Form
    {
        frmAddQueueElementArgs _Args;

        private System.ComponentModel.IContainer components = null;
        private Label lblSelection1;
        private TextBox txtSelection1;
        private Label lblSelection2;
        private TextBox txtSelection2;
        private Label lblBaseCode;
        private TextBox txtBaseCode;
        private Label lblCanCode;
        private TextBox txtCanCode;
        private Label lblFormulaKey;
        private TextBox txtFormulaKey;
        private Label lblTotalCans;
        private UnitRichTextBox utTotalCans;
        private Label lblDispensedCans;
        private UnitRichTextBox utDispensedCans;
        private Label lblProgram;
        private ComboBox cboProgram;
        private Button btnOK;
        private Button btnCancel;

        public frmAddQueueElement(frmAddQueueElementArgs pArgs)
        {
            InitializeComponent();
            _Args = pArgs;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSelection1 = new System.Windows.Forms.Label();
            this.txtSelection1 = new System.Windows.Forms.TextBox();
            this.lblSelection2 = new System.Windows.Forms.Label();
            this.txtSelection2 = new System.Windows.Forms.TextBox();
            this.lblBaseCode = new System.Windows.Forms.Label();
            this.txtBaseCode = new System.Windows.Forms.TextBox();
            this.lblCanCode = new System.Windows.Forms.Label();
            this.txtCanCode = new System.Windows.Forms.TextBox();
            this.lblFormulaKey = new System.Windows.Forms.Label();
            this.txtFormulaKey = new System.Windows.Forms.TextBox();
            this.lblTotalCans = new System.Windows.Forms.Label();
            this.utTotalCans = new HERO_UnitText.UnitRichTextBox();
            this.lblDispensedCans = new System.Windows.Forms.Label();
            this.utDispensedCans = new HERO_UnitText.UnitRichTextBox();
            this.lblProgram = new System.Windows.Forms.Label();
            this.cboProgram = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSelection1
            // 
            this.lblSelection1.Location = new System.Drawing.Point(12, 15);
            this.lblSelection1.Name = "lblSelection1";
            this.lblSelection1.Size = new System.Drawing.Size(120, 15);
            this.lblSelection1.TabIndex = 0;
            this.lblSelection1.Tag = "Selection";
            this.lblSelection1.Text = "Selection 1";
            // 
            // txtSelection1
            // 
            this.txtSelection1.Location = new System.Drawing.Point(140, 12);
            this.txtSelection1.Name = "txtSelection1";
            this.txtSelection1.Size = new System.Drawing.Size(220, 20);
            this.txtSelection1.TabIndex = 1;
            this.txtSelection1.Tag = "DoNotTranslate";
            // 
            // lblSelection2
            // 
            this.lblSelection2.Location = new System.Drawing.Point(12, 43);
            this.lblSelection2.Name = "lblSelection2";
            this.lblSelection2.Size = new System.Drawing.Size(120, 15);
            this.lblSelection2.TabIndex = 2;
            this.lblSelection2.Tag = "Selection";
            this.lblSelection2.Text = "Selection 2";
            // 
            // txtSelection2
            // 
            this.txtSelection2.Location = new System.Drawing.Point(140, 40);
            this.txtSelection2.Name = "txtSelection2";
            this.txtSelection2.Size = new System.Drawing.Size(220, 20);
            this.txtSelection2.TabIndex = 3;
            this.txtSelection2.Tag = "DoNotTranslate";
            // 
            // lblBaseCode
            // 
            this.lblBaseCode.Location = new System.Drawing.Point(12, 71);
            this.lblBaseCode.Name = "lblBaseCode";
            this.lblBaseCode.Size = new System.Drawing.Size(120, 15);
            this.lblBaseCode.TabIndex = 4;
            this.lblBaseCode.Tag = "BaseCode";
            this.lblBaseCode.Text = "Base code";
            // 
            // txtBaseCode
            // 
            this.txtBaseCode.Location = new System.Drawing.Point(140, 68);
            this.txtBaseCode.Name = "txtBaseCode";
            this.txtBaseCode.Size = new System.Drawing.Size(220, 20);
            this.txtBaseCode.TabIndex = 5;
            this.txtBaseCode.Tag = "DoNotTranslate";
            // 
            // lblCanCode
            // 
            this.lblCanCode.Location = new System.Drawing.Point(12, 99);
            this.lblCanCode.Name = "lblCanCode";
            this.lblCanCode.Size = new System.Drawing.Size(120, 15);
            this.lblCanCode.TabIndex = 6;
            this.lblCanCode.Tag = "CanCode";
            this.lblCanCode.Text = "Can code";
            // 
            // txtCanCode
            // 
            this.txtCanCode.Location = new System.Drawing.Point(140, 96);
            this.txtCanCode.Name = "txtCanCode";
            this.txtCanCode.Size = new System.Drawing.Size(220, 20);
            this.txtCanCode.TabIndex = 7;
            this.txtCanCode.Tag = "DoNotTranslate";
            // 
            // lblFormulaKey
            // 
            this.lblFormulaKey.Location = new System.Drawing.Point(12, 127);
            this.lblFormulaKey.Name = "lblFormulaKey";
            this.lblFormulaKey.Size = new System.Drawing.Size(120, 15);
            this.lblFormulaKey.TabIndex = 8;
            this.lblFormulaKey.Tag = "FormulaKey";
            this.lblFormulaKey.Text = "Formula key";
            // 
            // txtFormulaKey
            // 
            this.txtFormulaKey.Location = new System.Drawing.Point(140, 124);
            this.txtFormulaKey.Name = "txtFormulaKey";
            this.txtFormulaKey.Size = new System.Drawing.Size(220, 20);
            this.txtFormulaKey.TabIndex = 9;
            this.txtFormulaKey.Tag = "DoNotTranslate";
            // 
            // lblTotalCans
            // 
            this.lblTotalCans.Location = new System.Drawing.Point(12, 155);
            this.lblTotalCans.Name = "lblTotalCans";
            this.lblTotalCans.Size = new System.Drawing.Size(120, 15);
            this.lblTotalCans.TabIndex = 10;
            this.lblTotalCans.Tag = "TotalCans";
            this.lblTotalCans.Text = "Total cans";
            // 
            // utTotalCans
            // 
            this.utTotalCans.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
            this.utTotalCans.FixedHeight = false;
            this.utTotalCans.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
            this.utTotalCans.Location = new System.Drawing.Point(140, 152);
            this.utTotalCans.MaxLimitEnable = false;
            this.utTotalCans.MinLimit = 1;
            this.utTotalCans.MinLimitEnable = true;
            this.utTotalCans.MinLimitIncluded = true;
            this.utTotalCans.Multiline = false;
            this.utTotalCans.Name = "utTotalCans";
            this.utTotalCans.Number = 1;
            this.utTotalCans.Size = new System.Drawing.Size(100, 21);
            this.utTotalCans.TabIndex = 11;
            // 
            // lblDispensedCans
            // 
            this.lblDispensedCans.Location = new System.Drawing.Point(12, 183);
            this.lblDispensedCans.Name = "lblDispensedCans";
            this.lblDispensedCans.Size = new System.Drawing.Size(120, 15);
            this.lblDispensedCans.TabIndex = 12;
            this.lblDispensedCans.Tag = "DispensedCans";
            this.lblDispensedCans.Text = "Dispensed cans";
            // 
            // utDispensedCans
            // 
            this.utDispensedCans.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
            this.utDispensedCans.FixedHeight = false;
            this.utDispensedCans.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
            this.utDispensedCans.Location = new System.Drawing.Point(140, 180);
            this.utDispensedCans.MaxLimitEnable = false;
            this.utDispensedCans.MinLimit = 0;
            this.utDispensedCans.MinLimitEnable = true;
            this.utDispensedCans.MinLimitIncluded = true;
            this.utDispensedCans.Multiline = false;
            this.utDispensedCans.Name = "utDispensedCans";
            this.utDispensedCans.Number = 1;
            this.utDispensedCans.Size = new System.Drawing.Size(100, 21);
            this.utDispensedCans.TabIndex = 13;
            // 
            // lblProgram
            // 
            this.lblProgram.Location = new System.Drawing.Point(12, 211);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new System.Drawing.Size(120, 15);
            this.lblProgram.TabIndex = 14;
            this.lblProgram.Tag = "Program";
            this.lblProgram.Text = "Program";
            // 
            // cboProgram
            // 
            this.cboProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProgram.Location = new System.Drawing.Point(140, 208);
            this.cboProgram.Name = "cboProgram";
            this.cboProgram.Size = new System.Drawing.Size(220, 21);
            this.cboProgram.TabIndex = 15;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 16;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(260, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmAddQueueElement
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 286);
            this.Controls.Add(this.lblSelection1);
            this.Controls.Add(this.txtSelection1);
            this.Controls.Add(this.lblSelection2);
            this.Controls.Add(this.txtSelection2);
            this.Controls.Add(this.lblBaseCode);
            this.Controls.Add(this.txtBaseCode);
            this.Controls.Add(this.lblCanCode);
            this.Controls.Add(this.txtCanCode);
            this.Controls.Add(this.lblFormulaKey);
            this.Controls.Add(this.txtFormulaKey);
            this.Controls.Add(this.lblTotalCans);
            this.Controls.Add(this.utTotalCans);
            this.Controls.Add(this.lblDispensedCans);
            this.Controls.Add(this.utDispensedCans);
            this.Controls.Add(this.lblProgram);
            this.Controls.Add(this.cboProgram);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddQueueElement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "AddQueueElement";
            this.Text = "Add to queue";
            this.Load += new System.EventHandler(this.frmAddQueueElement_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void frmAddQueueElement_Load(object sender, EventArgs e)
        {
            try
            {
                CTXTranslations.TranslateForm(this);

                // Both labels carry the same Selection tag, so TranslateForm gives them the same
                // text; these lines overwrite that text and add the number that tells them apart.
                lblSelection1.Text = CTXTranslations.GetString("Selection") + " 1";
                lblSelection2.Text = CTXTranslations.GetString("Selection") + " 2";

                // Both can counters share this single Unit instance.
                Unit vUnitNoType = new Unit(0, "int", "", 1, 0, 0, false, true);
                utTotalCans.SetUnitFormat(vUnitNoType);
                utDispensedCans.SetUnitFormat(vUnitNoType);

                //The first item leaves the program to the associations
                cboProgram.Items.Clear();
                // Index 0 is the placeholder, so every program sits one place lower in the combo
                // than in ProgramList.
                cboProgram.Items.Add("---");
                // Program i in ProgramList lands at combo index i + 1; btnOK_Click undoes this
                // shift.
                foreach (CTXAgitationProgram vProg in _Args.Drv.ProgramList)
                {
                    cboProgram.Items.Add(vProg.Code + " - " + vProg.Description);
                }
                // With the placeholder selected by default, pressing OK without choosing a program
                // gives program index -1.
                cboProgram.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If any step below throws, the error is shown, ResultQueueElement is not set and
                // the dialog stays open.
                CTXQueueElement vQE = new CTXQueueElement();
                vQE.Formula.Selection1 = txtSelection1.Text.Trim();
                vQE.Formula.Selection2 = txtSelection2.Text.Trim();
                vQE.Formula.BaseCode = txtBaseCode.Text.Trim();
                vQE.Formula.CanCode = txtCanCode.Text.Trim();
                vQE.Formula.FormulaKey = txtFormulaKey.Text.Trim();
                vQE.Formula.TotalCans = (int)utTotalCans.Number;
                vQE.Formula.DispensedCans = (int)utDispensedCans.Number;
                // Maps the combo index back to a ProgramList index. The placeholder at 0 gives -1,
                // and combo index 3 gives program 2.
                vQE.AgitationProgramIndex = cboProgram.SelectedIndex - 1;

                _Args.ResultQueueElement = vQE;
                // Set before Close so that ShowDialog returns OK to the caller.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
    }
}
