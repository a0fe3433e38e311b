/*
 * Program selection dialog, opened when no association matches a formula being queued: OK gives
 * the queue element the chosen program, Cancel (or closing) sets Handled so the formula is not queued.
 */
using System;
using System.Windows.Forms;
using HERO_CTXTranslations;

namespace HERO_CTX
{
    /// <summary>
    /// Carries what the dialog works on: the adding event, whose element receives the chosen
    /// program index and whose Handled flag drops the formula, and the manager, whose ProgramList
    /// fills the list.
    /// </summary>
    public class frmProgramSelectionArgs
    {
        CTXQueueElementAddingEventArgs _QueueElementAdding;
        CTXManager _Drv;

        public frmProgramSelectionArgs(CTXQueueElementAddingEventArgs pQE, CTXManager pDrv)
        {
            _QueueElementAdding = pQE;
            _Drv = pDrv;
        }

        public CTXQueueElementAddingEventArgs QueueElementAdding
        {
            get { return _QueueElementAdding; }
        }

        public CTXManager Drv
        {
            get { return _Drv; }
        }
    }

    public class frmProgramSelection : Form
    {
        /// <summary>
        /// Set once by the constructor and read by the Load, OK and closing handlers.
        /// </summary>
        frmProgramSelectionArgs _Args;

        private System.ComponentModel.IContainer components = null;
        private Label lblFormula;
        private TextBox txtFormula;
        private Label lblProgram;
        private ListBox lstPrograms;
        private Button btnOK;
        private Button btnCancel;

        public frmProgramSelection(frmProgramSelectionArgs pArgs)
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
            this.lblFormula = new System.Windows.Forms.Label();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.lblProgram = new System.Windows.Forms.Label();
            this.lstPrograms = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFormula
            // 
            this.lblFormula.Location = new System.Drawing.Point(12, 12);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Size = new System.Drawing.Size(360, 15);
            this.lblFormula.TabIndex = 0;
            this.lblFormula.Tag = "Formula";
            this.lblFormula.Text = "Formula";
            // 
            // txtFormula
            // 
            this.txtFormula.Location = new System.Drawing.Point(12, 30);
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.ReadOnly = true;
            this.txtFormula.Size = new System.Drawing.Size(360, 20);
            this.txtFormula.TabIndex = 1;
            this.txtFormula.Tag = "DoNotTranslate";
            // 
            // lblProgram
            // 
            this.lblProgram.Location = new System.Drawing.Point(12, 60);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new System.Drawing.Size(360, 15);
            this.lblProgram.TabIndex = 2;
            this.lblProgram.Tag = "Program";
            this.lblProgram.Text = "Program";
            // 
            // lstPrograms
            // 
            this.lstPrograms.Location = new System.Drawing.Point(12, 78);
            this.lstPrograms.Name = "lstPrograms";
            this.lstPrograms.Size = new System.Drawing.Size(360, 160);
            this.lstPrograms.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(166, 248);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 4;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(272, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmProgramSelection
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 290);
            this.Controls.Add(this.lblFormula);
            this.Controls.Add(this.txtFormula);
            this.Controls.Add(this.lblProgram);
            this.Controls.Add(this.lstPrograms);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgramSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "ProgramSelection";
            this.Text = "Program selection";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProgramSelection_FormClosing);
            this.Load += new System.EventHandler(this.frmProgramSelection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void frmProgramSelection_Load(object sender, EventArgs e)
        {
            try
            {
                CTXTranslations.TranslateForm(this);

                CTXQueueElement vQE = _Args.QueueElementAdding.QueueElement;
                txtFormula.Text = vQE.Formula.ToString();

                // Items are added in ProgramList order, so a list index is also a program index.
                // OK stores the selected list index as AgitationProgramIndex, so any reordering or
                // filtering here would store the wrong program.
                lstPrograms.Items.Clear();
                foreach (CTXAgitationProgram vProg in _Args.Drv.ProgramList)
                {
                    lstPrograms.Items.Add(vProg.Code + " - " + vProg.Description);
                }

                // The element's current index is kept when it falls within the list; otherwise the
                // first program is preselected. With five programs, index -1 or 7 selects 0 and
                // index 3 selects the fourth; an empty list leaves nothing selected.
                if (vQE.AgitationProgramIndex >= 0 && vQE.AgitationProgramIndex < lstPrograms.Items.Count)
                    lstPrograms.SelectedIndex = vQE.AgitationProgramIndex;
                else if (lstPrograms.Items.Count > 0)
                    lstPrograms.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Runs on every close, OK included, and DialogResult is what tells them apart, so
        /// btnOK_Click must set it before calling Close.
        /// </summary>
        private void frmProgramSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Any close but OK leaves the formula out of the queue
            if (this.DialogResult != DialogResult.OK)
                _Args.QueueElementAdding.Handled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When nothing is selected, as happens when ProgramList is empty, OK does nothing
                // and the dialog stays open. Only Cancel or closing remain, and both drop the
                // formula.
                if (lstPrograms.SelectedIndex >= 0)
                {
                    _Args.QueueElementAdding.QueueElement.AgitationProgramIndex = lstPrograms.SelectedIndex;
                    // This must come before Close, because the closing handler reads DialogResult
                    // and would otherwise mark the event Handled.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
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
                // Because btnCancel is the form's CancelButton, pressing Esc also lands here, and
                // the closing handler then sets Handled.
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
