// Designer code of frmCTXConfigurator: its controls, their layout and the handlers of both partial halves
namespace HERO_CTX
{
    public partial class frmCTXConfigurator
    {
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.connectionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.imCTXConfigurator = new System.Windows.Forms.ImageList(this.components);
			this.tabConfigurator = new System.Windows.Forms.TabControl();
			this.tpagProgramList = new System.Windows.Forms.TabPage();
			this.dgProgramLst = new System.Windows.Forms.DataGridView();
			this.colProgram = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnAddProgram = new System.Windows.Forms.Button();
			this.btnRemoveProgram = new System.Windows.Forms.Button();
			this.lblExcluded = new System.Windows.Forms.Label();
			this.btnSaveProgramList = new System.Windows.Forms.Button();
			this.btnRestoreProgramList = new System.Windows.Forms.Button();
			this.tabProgramDetail = new System.Windows.Forms.TabControl();
			this.tpagProgramDetail = new System.Windows.Forms.TabPage();
			this.lblPCode = new System.Windows.Forms.Label();
			this.txtPCode = new System.Windows.Forms.TextBox();
			this.lblPDescription = new System.Windows.Forms.Label();
			this.txtPDescription = new System.Windows.Forms.TextBox();
			this.lblPAgitationTime = new System.Windows.Forms.Label();
			this.utPAgitationTime = new HERO_UnitText.UnitRichTextBox();
			this.lblPHighSpeed = new System.Windows.Forms.Label();
			this.utPHighSpeed = new HERO_UnitText.UnitRichTextBox();
			this.lblPLowSpeed = new System.Windows.Forms.Label();
			this.utPLowSpeed = new HERO_UnitText.UnitRichTextBox();
			this.lblPVibrationTime = new System.Windows.Forms.Label();
			this.utPVibrationTime = new HERO_UnitText.UnitRichTextBox();
			this.lblPVibrationTimeLastCan = new System.Windows.Forms.Label();
			this.utPVibrationTimeLastCan = new HERO_UnitText.UnitRichTextBox();
			this.lblPWashingTime = new System.Windows.Forms.Label();
			this.utPWashingTime = new HERO_UnitText.UnitRichTextBox();
			this.lblPOscillationUpPosition = new System.Windows.Forms.Label();
			this.utPOscillationUpPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblPOscillationDownPosition = new System.Windows.Forms.Label();
			this.utPOscillationDownPosition = new HERO_UnitText.UnitRichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.utPVibrationPosition = new HERO_UnitText.UnitRichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.utPOscillationSpeedPerc = new HERO_UnitText.UnitRichTextBox();
			this.utPOscillationUpWaitingTime = new HERO_UnitText.UnitRichTextBox();
			this.utPOscillationDownWaitingTime = new HERO_UnitText.UnitRichTextBox();
			this.txtPBCDOpt1 = new System.Windows.Forms.TextBox();
			this.utPBCDOpt1 = new HERO_UnitText.UnitRichTextBox();
			this.txtPBCDOpt2 = new System.Windows.Forms.TextBox();
			this.utPBCDOpt2 = new HERO_UnitText.UnitRichTextBox();
			this.txtPUINTOpt1 = new System.Windows.Forms.TextBox();
			this.utPUINTOpt1 = new HERO_UnitText.UnitRichTextBox();
			this.txtPUINTOpt2 = new System.Windows.Forms.TextBox();
			this.utPUINTOpt2 = new HERO_UnitText.UnitRichTextBox();
			this.txtPUINTOpt3 = new System.Windows.Forms.TextBox();
			this.utPUINTOpt3 = new HERO_UnitText.UnitRichTextBox();
			this.tpagAssociation = new System.Windows.Forms.TabPage();
			this.dgAssociationList = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnAddAssociation = new System.Windows.Forms.Button();
			this.btnRemoveAssociation = new System.Windows.Forms.Button();
			this.grAssociation = new System.Windows.Forms.GroupBox();
			this.lblACode = new System.Windows.Forms.Label();
			this.txtACode = new System.Windows.Forms.TextBox();
			this.lblASelection1 = new System.Windows.Forms.Label();
			this.cboASelection1 = new System.Windows.Forms.ComboBox();
			this.lblASelection2 = new System.Windows.Forms.Label();
			this.cboASelection2 = new System.Windows.Forms.ComboBox();
			this.lblABaseCode = new System.Windows.Forms.Label();
			this.cboABaseCode = new System.Windows.Forms.ComboBox();
			this.btnGetFromTintWise = new System.Windows.Forms.Button();
			this.grExclusions = new System.Windows.Forms.GroupBox();
			this.lblExcludeCapacityRange = new System.Windows.Forms.Label();
			this.utExcludeCapacityRange = new HERO_UnitText.UnitRichTextBox();
			this.tpagSettings = new System.Windows.Forms.TabPage();
			this.lblSpeedMin = new System.Windows.Forms.Label();
			this.utSpeedMin = new HERO_UnitText.UnitRichTextBox();
			this.lblSpeedMax = new System.Windows.Forms.Label();
			this.utSpeedMax = new HERO_UnitText.UnitRichTextBox();
			this.lblShaftUpPosition = new System.Windows.Forms.Label();
			this.utShaftUpPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblShaftDownPosition = new System.Windows.Forms.Label();
			this.utShaftDownPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblShaftAgitationPosition = new System.Windows.Forms.Label();
			this.utShaftAgitationPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblShaftWashPosition = new System.Windows.Forms.Label();
			this.utShaftWashPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblWashNozzleUpPosition = new System.Windows.Forms.Label();
			this.utWashNozzleUpPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblWashNozzleDownPosition = new System.Windows.Forms.Label();
			this.utWashNozzleDownPosition = new HERO_UnitText.UnitRichTextBox();
			this.lblOscillationOffsetFromTop = new System.Windows.Forms.Label();
			this.utOscillationOffsetFromTop = new HERO_UnitText.UnitRichTextBox();
			this.lblCheckForRightCanOffset = new System.Windows.Forms.Label();
			this.utCheckForRightCanOffset = new HERO_UnitText.UnitRichTextBox();
			this.lblWashInactivityTime = new System.Windows.Forms.Label();
			this.utWashInactivityTime = new HERO_UnitText.UnitRichTextBox();
			this.lblBaudRate = new System.Windows.Forms.Label();
			this.cboBaudRate = new System.Windows.Forms.ComboBox();
			this.lblHostType = new System.Windows.Forms.Label();
			this.cboHostType = new System.Windows.Forms.ComboBox();
			this.checkCanSensor = new System.Windows.Forms.CheckBox();
			this.checkVibrator = new System.Windows.Forms.CheckBox();
			this.checkWashManagementEnabled = new System.Windows.Forms.CheckBox();
			this.checkWashInactivityTimeEnabled = new System.Windows.Forms.CheckBox();
			this.checkAutoWash = new System.Windows.Forms.CheckBox();
			this.txtSBCDOpt1 = new System.Windows.Forms.TextBox();
			this.utSBCDOpt1 = new HERO_UnitText.UnitRichTextBox();
			this.txtSBCDOpt2 = new System.Windows.Forms.TextBox();
			this.utSBCDOpt2 = new HERO_UnitText.UnitRichTextBox();
			this.txtSUINTOpt1 = new System.Windows.Forms.TextBox();
			this.utSUINTOpt1 = new HERO_UnitText.UnitRichTextBox();
			this.txtSUINTOpt2 = new System.Windows.Forms.TextBox();
			this.utSUINTOpt2 = new HERO_UnitText.UnitRichTextBox();
			this.txtSFLAGOpt1 = new System.Windows.Forms.TextBox();
			this.checkSFLAGOpt1 = new System.Windows.Forms.CheckBox();
			this.txtSFLAGOpt2 = new System.Windows.Forms.TextBox();
			this.checkSFLAGOpt2 = new System.Windows.Forms.CheckBox();
			this.txtSFLAGOpt3 = new System.Windows.Forms.TextBox();
			this.checkSFLAGOpt3 = new System.Windows.Forms.CheckBox();
			this.btnUploadSettings = new System.Windows.Forms.Button();
			this.btnDownloadSettings = new System.Windows.Forms.Button();
			this.btnSaveSettings = new System.Windows.Forms.Button();
			this.btnRestoreSettings = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.tabConfigurator.SuspendLayout();
			this.tpagProgramList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgProgramLst)).BeginInit();
			this.tabProgramDetail.SuspendLayout();
			this.tpagProgramDetail.SuspendLayout();
			this.tpagAssociation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgAssociationList)).BeginInit();
			this.grAssociation.SuspendLayout();
			this.grExclusions.SuspendLayout();
			this.tpagSettings.SuspendLayout();
			this.SuspendLayout();
			// menuStrip1
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuLanguage });
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(800, 24);
			this.menuStrip1.Tag = "DoNotTranslate";
			// mnuFile
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.connectionSettingsToolStripMenuItem, this.toolStripMenuItem1, this.mnuExit });
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Tag = "File";
			this.mnuFile.Text = "File";
			// connectionSettingsToolStripMenuItem
			this.connectionSettingsToolStripMenuItem.Name = "connectionSettingsToolStripMenuItem";
			this.connectionSettingsToolStripMenuItem.Tag = "ConnectionSettings";
			this.connectionSettingsToolStripMenuItem.Text = "Connection settings";
			this.connectionSettingsToolStripMenuItem.Click += new System.EventHandler(this.connectionSettingsToolStripMenuItem_Click);
			// toolStripMenuItem1
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// mnuExit
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Tag = "Exit";
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// mnuLanguage
			this.mnuLanguage.Name = "mnuLanguage";
			this.mnuLanguage.Tag = "Language";
			this.mnuLanguage.Text = "Language";
			// imCTXConfigurator
			this.imCTXConfigurator.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imCTXConfigurator.TransparentColor = System.Drawing.Color.Transparent;
			// tabConfigurator
			this.tabConfigurator.Controls.Add(this.tpagProgramList);
			this.tabConfigurator.Controls.Add(this.tpagSettings);
			this.tabConfigurator.Location = new System.Drawing.Point(6, 28);
			this.tabConfigurator.Name = "tabConfigurator";
			this.tabConfigurator.Size = new System.Drawing.Size(788, 470);
			this.tabConfigurator.SelectedIndex = 0;
			this.tabConfigurator.Tag = "DoNotTranslate";
			// tpagProgramList
			this.tpagProgramList.BackColor = System.Drawing.Color.White;
			this.tpagProgramList.Controls.Add(this.dgProgramLst);
			this.tpagProgramList.Controls.Add(this.btnAddProgram);
			this.tpagProgramList.Controls.Add(this.btnRemoveProgram);
			this.tpagProgramList.Controls.Add(this.lblExcluded);
			this.tpagProgramList.Controls.Add(this.btnSaveProgramList);
			this.tpagProgramList.Controls.Add(this.btnRestoreProgramList);
			this.tpagProgramList.Controls.Add(this.tabProgramDetail);
			this.tpagProgramList.Controls.Add(this.grExclusions);
			this.tpagProgramList.Location = new System.Drawing.Point(4, 22);
			this.tpagProgramList.Name = "tpagProgramList";
			this.tpagProgramList.Size = new System.Drawing.Size(780, 444);
			this.tpagProgramList.Tag = "ProgramList";
			this.tpagProgramList.Text = "Program list";
			// dgProgramLst
			this.dgProgramLst.AllowUserToAddRows = false;
			this.dgProgramLst.AllowUserToDeleteRows = false;
			this.dgProgramLst.AllowUserToResizeRows = false;
			this.dgProgramLst.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgProgramLst.BackgroundColor = System.Drawing.Color.White;
			this.dgProgramLst.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colProgram });
			this.dgProgramLst.Location = new System.Drawing.Point(8, 8);
			this.dgProgramLst.MultiSelect = false;
			this.dgProgramLst.Name = "dgProgramLst";
			this.dgProgramLst.ReadOnly = true;
			this.dgProgramLst.RowHeadersVisible = false;
			this.dgProgramLst.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgProgramLst.Size = new System.Drawing.Size(180, 300);
			this.dgProgramLst.SelectionChanged += new System.EventHandler(this.dgProgramLst_SelectionChanged);
			// colProgram
			this.colProgram.HeaderText = "Program";
			this.colProgram.Name = "colProgram";
			this.colProgram.ReadOnly = true;
			this.colProgram.Tag = "Program";
			// btnAddProgram
			this.btnAddProgram.Location = new System.Drawing.Point(8, 314);
			this.btnAddProgram.Name = "btnAddProgram";
			this.btnAddProgram.Size = new System.Drawing.Size(85, 30);
			this.btnAddProgram.Tag = "Add";
			this.btnAddProgram.Text = "Add";
			this.btnAddProgram.UseVisualStyleBackColor = true;
			this.btnAddProgram.Click += new System.EventHandler(this.btnAddProgram_Click);
			// btnRemoveProgram
			this.btnRemoveProgram.Location = new System.Drawing.Point(103, 314);
			this.btnRemoveProgram.Name = "btnRemoveProgram";
			this.btnRemoveProgram.Size = new System.Drawing.Size(85, 30);
			this.btnRemoveProgram.Tag = "Remove";
			this.btnRemoveProgram.Text = "Remove";
			this.btnRemoveProgram.UseVisualStyleBackColor = true;
			this.btnRemoveProgram.Click += new System.EventHandler(this.btnRemoveProgram_Click);
			// lblExcluded
			this.lblExcluded.BackColor = System.Drawing.Color.White;
			this.lblExcluded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExcluded.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblExcluded.ForeColor = System.Drawing.Color.DodgerBlue;
			this.lblExcluded.Location = new System.Drawing.Point(8, 352);
			this.lblExcluded.Name = "lblExcluded";
			this.lblExcluded.Size = new System.Drawing.Size(180, 24);
			this.lblExcluded.Tag = "Exclusions";
			this.lblExcluded.Text = "Exclusions";
			this.lblExcluded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblExcluded.Click += new System.EventHandler(this.lblExcluded_Click);
			// btnSaveProgramList
			this.btnSaveProgramList.Location = new System.Drawing.Point(8, 392);
			this.btnSaveProgramList.Name = "btnSaveProgramList";
			this.btnSaveProgramList.Size = new System.Drawing.Size(85, 40);
			this.btnSaveProgramList.Tag = "Save";
			this.btnSaveProgramList.Text = "Save";
			this.btnSaveProgramList.UseVisualStyleBackColor = true;
			this.btnSaveProgramList.Click += new System.EventHandler(this.btnSaveProgramList_Click);
			// btnRestoreProgramList
			this.btnRestoreProgramList.Location = new System.Drawing.Point(103, 392);
			this.btnRestoreProgramList.Name = "btnRestoreProgramList";
			this.btnRestoreProgramList.Size = new System.Drawing.Size(85, 40);
			this.btnRestoreProgramList.Tag = "Restore";
			this.btnRestoreProgramList.Text = "Restore";
			this.btnRestoreProgramList.UseVisualStyleBackColor = true;
			this.btnRestoreProgramList.Click += new System.EventHandler(this.btnRestoreProgramList_Click);
			// tabProgramDetail
			this.tabProgramDetail.Controls.Add(this.tpagProgramDetail);
			this.tabProgramDetail.Controls.Add(this.tpagAssociation);
			this.tabProgramDetail.Location = new System.Drawing.Point(198, 8);
			this.tabProgramDetail.Name = "tabProgramDetail";
			this.tabProgramDetail.Size = new System.Drawing.Size(574, 424);
			this.tabProgramDetail.SelectedIndex = 0;
			this.tabProgramDetail.Tag = "DoNotTranslate";
			this.tabProgramDetail.SelectedIndexChanged += new System.EventHandler(this.tabProgramDetail_SelectedIndexChanged);
			// tpagProgramDetail
			this.tpagProgramDetail.BackColor = System.Drawing.Color.White;
			this.tpagProgramDetail.Controls.Add(this.lblPCode);
			this.tpagProgramDetail.Controls.Add(this.txtPCode);
			this.tpagProgramDetail.Controls.Add(this.lblPDescription);
			this.tpagProgramDetail.Controls.Add(this.txtPDescription);
			this.tpagProgramDetail.Controls.Add(this.lblPAgitationTime);
			this.tpagProgramDetail.Controls.Add(this.utPAgitationTime);
			this.tpagProgramDetail.Controls.Add(this.lblPHighSpeed);
			this.tpagProgramDetail.Controls.Add(this.utPHighSpeed);
			this.tpagProgramDetail.Controls.Add(this.lblPLowSpeed);
			this.tpagProgramDetail.Controls.Add(this.utPLowSpeed);
			this.tpagProgramDetail.Controls.Add(this.lblPVibrationTime);
			this.tpagProgramDetail.Controls.Add(this.utPVibrationTime);
			this.tpagProgramDetail.Controls.Add(this.lblPVibrationTimeLastCan);
			this.tpagProgramDetail.Controls.Add(this.utPVibrationTimeLastCan);
			this.tpagProgramDetail.Controls.Add(this.lblPWashingTime);
			this.tpagProgramDetail.Controls.Add(this.utPWashingTime);
			this.tpagProgramDetail.Controls.Add(this.lblPOscillationUpPosition);
			this.tpagProgramDetail.Controls.Add(this.utPOscillationUpPosition);
			this.tpagProgramDetail.Controls.Add(this.lblPOscillationDownPosition);
			this.tpagProgramDetail.Controls.Add(this.utPOscillationDownPosition);
			this.tpagProgramDetail.Controls.Add(this.label2);
			this.tpagProgramDetail.Controls.Add(this.utPVibrationPosition);
			this.tpagProgramDetail.Controls.Add(this.label1);
			this.tpagProgramDetail.Controls.Add(this.utPOscillationSpeedPerc);
			this.tpagProgramDetail.Controls.Add(this.utPOscillationUpWaitingTime);
			this.tpagProgramDetail.Controls.Add(this.utPOscillationDownWaitingTime);
			this.tpagProgramDetail.Controls.Add(this.txtPBCDOpt1);
			this.tpagProgramDetail.Controls.Add(this.utPBCDOpt1);
			this.tpagProgramDetail.Controls.Add(this.txtPBCDOpt2);
			this.tpagProgramDetail.Controls.Add(this.utPBCDOpt2);
			this.tpagProgramDetail.Controls.Add(this.txtPUINTOpt1);
			this.tpagProgramDetail.Controls.Add(this.utPUINTOpt1);
			this.tpagProgramDetail.Controls.Add(this.txtPUINTOpt2);
			this.tpagProgramDetail.Controls.Add(this.utPUINTOpt2);
			this.tpagProgramDetail.Controls.Add(this.txtPUINTOpt3);
			this.tpagProgramDetail.Controls.Add(this.utPUINTOpt3);
			this.tpagProgramDetail.Location = new System.Drawing.Point(4, 22);
			this.tpagProgramDetail.Name = "tpagProgramDetail";
			this.tpagProgramDetail.Size = new System.Drawing.Size(566, 398);
			this.tpagProgramDetail.Tag = "Program";
			this.tpagProgramDetail.Text = "Program";
			// lblPCode
			this.lblPCode.AutoSize = true;
			this.lblPCode.Location = new System.Drawing.Point(8, 12);
			this.lblPCode.Name = "lblPCode";
			this.lblPCode.Tag = "Code";
			this.lblPCode.Text = "Code";
			// txtPCode
			this.txtPCode.Location = new System.Drawing.Point(190, 10);
			this.txtPCode.Name = "txtPCode";
			this.txtPCode.Size = new System.Drawing.Size(150, 20);
			this.txtPCode.Tag = "DoNotTranslate";
			this.txtPCode.TextChanged += new System.EventHandler(this.txtPCode_TextChanged);
			// lblPDescription
			this.lblPDescription.AutoSize = true;
			this.lblPDescription.Location = new System.Drawing.Point(8, 40);
			this.lblPDescription.Name = "lblPDescription";
			this.lblPDescription.Tag = "Description";
			this.lblPDescription.Text = "Description";
			// txtPDescription
			this.txtPDescription.Location = new System.Drawing.Point(190, 38);
			this.txtPDescription.Name = "txtPDescription";
			this.txtPDescription.Size = new System.Drawing.Size(360, 20);
			this.txtPDescription.Tag = "DoNotTranslate";
			this.txtPDescription.TextChanged += new System.EventHandler(this.txtPDescription_TextChanged);
			// lblPAgitationTime
			this.lblPAgitationTime.AutoSize = true;
			this.lblPAgitationTime.Location = new System.Drawing.Point(8, 70);
			this.lblPAgitationTime.Name = "lblPAgitationTime";
			this.lblPAgitationTime.Tag = "AgitationTime";
			this.lblPAgitationTime.Text = "Agitation time";
			// utPAgitationTime
			this.utPAgitationTime.Location = new System.Drawing.Point(190, 68);
			this.utPAgitationTime.Name = "utPAgitationTime";
			this.utPAgitationTime.Size = new System.Drawing.Size(110, 22);
			this.utPAgitationTime.Tag = "DoNotTranslate";
			this.utPAgitationTime.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPHighSpeed
			this.lblPHighSpeed.AutoSize = true;
			this.lblPHighSpeed.Location = new System.Drawing.Point(8, 98);
			this.lblPHighSpeed.Name = "lblPHighSpeed";
			this.lblPHighSpeed.Tag = "HighSpeed";
			this.lblPHighSpeed.Text = "High speed";
			// utPHighSpeed
			this.utPHighSpeed.Location = new System.Drawing.Point(190, 96);
			this.utPHighSpeed.Name = "utPHighSpeed";
			this.utPHighSpeed.Size = new System.Drawing.Size(110, 22);
			this.utPHighSpeed.Tag = "DoNotTranslate";
			this.utPHighSpeed.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPLowSpeed
			this.lblPLowSpeed.AutoSize = true;
			this.lblPLowSpeed.Location = new System.Drawing.Point(8, 126);
			this.lblPLowSpeed.Name = "lblPLowSpeed";
			this.lblPLowSpeed.Tag = "LowSpeed";
			this.lblPLowSpeed.Text = "Low speed";
			// utPLowSpeed
			this.utPLowSpeed.Location = new System.Drawing.Point(190, 124);
			this.utPLowSpeed.Name = "utPLowSpeed";
			this.utPLowSpeed.Size = new System.Drawing.Size(110, 22);
			this.utPLowSpeed.Tag = "DoNotTranslate";
			this.utPLowSpeed.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPVibrationTime
			this.lblPVibrationTime.AutoSize = true;
			this.lblPVibrationTime.Location = new System.Drawing.Point(8, 154);
			this.lblPVibrationTime.Name = "lblPVibrationTime";
			this.lblPVibrationTime.Tag = "VibrationTime";
			this.lblPVibrationTime.Text = "Vibration time";
			// utPVibrationTime
			this.utPVibrationTime.Location = new System.Drawing.Point(190, 152);
			this.utPVibrationTime.Name = "utPVibrationTime";
			this.utPVibrationTime.Size = new System.Drawing.Size(110, 22);
			this.utPVibrationTime.Tag = "DoNotTranslate";
			this.utPVibrationTime.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPVibrationTimeLastCan
			this.lblPVibrationTimeLastCan.AutoSize = true;
			this.lblPVibrationTimeLastCan.Location = new System.Drawing.Point(8, 182);
			this.lblPVibrationTimeLastCan.Name = "lblPVibrationTimeLastCan";
			this.lblPVibrationTimeLastCan.Tag = "VibrationTimeLastCan";
			this.lblPVibrationTimeLastCan.Text = "Vibration time last can";
			// utPVibrationTimeLastCan
			this.utPVibrationTimeLastCan.Location = new System.Drawing.Point(190, 180);
			this.utPVibrationTimeLastCan.Name = "utPVibrationTimeLastCan";
			this.utPVibrationTimeLastCan.Size = new System.Drawing.Size(110, 22);
			this.utPVibrationTimeLastCan.Tag = "DoNotTranslate";
			this.utPVibrationTimeLastCan.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPWashingTime
			this.lblPWashingTime.AutoSize = true;
			this.lblPWashingTime.Location = new System.Drawing.Point(8, 210);
			this.lblPWashingTime.Name = "lblPWashingTime";
			this.lblPWashingTime.Tag = "WashingTime";
			this.lblPWashingTime.Text = "Washing time";
			// utPWashingTime
			this.utPWashingTime.Location = new System.Drawing.Point(190, 208);
			this.utPWashingTime.Name = "utPWashingTime";
			this.utPWashingTime.Size = new System.Drawing.Size(110, 22);
			this.utPWashingTime.Tag = "DoNotTranslate";
			this.utPWashingTime.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPOscillationUpPosition
			this.lblPOscillationUpPosition.AutoSize = true;
			this.lblPOscillationUpPosition.Location = new System.Drawing.Point(8, 238);
			this.lblPOscillationUpPosition.Name = "lblPOscillationUpPosition";
			this.lblPOscillationUpPosition.Tag = "OscillationUpPosition";
			this.lblPOscillationUpPosition.Text = "Oscillation up position";
			// utPOscillationUpPosition
			this.utPOscillationUpPosition.Location = new System.Drawing.Point(190, 236);
			this.utPOscillationUpPosition.Name = "utPOscillationUpPosition";
			this.utPOscillationUpPosition.Size = new System.Drawing.Size(110, 22);
			this.utPOscillationUpPosition.Tag = "DoNotTranslate";
			this.utPOscillationUpPosition.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// lblPOscillationDownPosition
			this.lblPOscillationDownPosition.AutoSize = true;
			this.lblPOscillationDownPosition.Location = new System.Drawing.Point(8, 266);
			this.lblPOscillationDownPosition.Name = "lblPOscillationDownPosition";
			this.lblPOscillationDownPosition.Tag = "OscillationDownPosition";
			this.lblPOscillationDownPosition.Text = "Oscillation down position";
			// utPOscillationDownPosition
			this.utPOscillationDownPosition.Location = new System.Drawing.Point(190, 264);
			this.utPOscillationDownPosition.Name = "utPOscillationDownPosition";
			this.utPOscillationDownPosition.Size = new System.Drawing.Size(110, 22);
			this.utPOscillationDownPosition.Tag = "DoNotTranslate";
			this.utPOscillationDownPosition.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 294);
			this.label2.Name = "label2";
			this.label2.Tag = "VibrationPosition";
			this.label2.Text = "Vibration position";
			// utPVibrationPosition
			this.utPVibrationPosition.Location = new System.Drawing.Point(190, 292);
			this.utPVibrationPosition.Name = "utPVibrationPosition";
			this.utPVibrationPosition.Size = new System.Drawing.Size(110, 22);
			this.utPVibrationPosition.Tag = "DoNotTranslate";
			this.utPVibrationPosition.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 322);
			this.label1.Name = "label1";
			this.label1.Tag = "OscillationSpeedWaitingTimes";
			this.label1.Text = "Oscillation speed, up and down waiting time";
			// utPOscillationSpeedPerc
			this.utPOscillationSpeedPerc.Location = new System.Drawing.Point(190, 342);
			this.utPOscillationSpeedPerc.Name = "utPOscillationSpeedPerc";
			this.utPOscillationSpeedPerc.Size = new System.Drawing.Size(110, 22);
			this.utPOscillationSpeedPerc.Tag = "DoNotTranslate";
			this.utPOscillationSpeedPerc.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// utPOscillationUpWaitingTime
			this.utPOscillationUpWaitingTime.Location = new System.Drawing.Point(305, 342);
			this.utPOscillationUpWaitingTime.Name = "utPOscillationUpWaitingTime";
			this.utPOscillationUpWaitingTime.Size = new System.Drawing.Size(110, 22);
			this.utPOscillationUpWaitingTime.Tag = "DoNotTranslate";
			this.utPOscillationUpWaitingTime.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// utPOscillationDownWaitingTime
			this.utPOscillationDownWaitingTime.Location = new System.Drawing.Point(420, 342);
			this.utPOscillationDownWaitingTime.Name = "utPOscillationDownWaitingTime";
			this.utPOscillationDownWaitingTime.Size = new System.Drawing.Size(110, 22);
			this.utPOscillationDownWaitingTime.Tag = "DoNotTranslate";
			this.utPOscillationDownWaitingTime.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// txtPBCDOpt1
			this.txtPBCDOpt1.Location = new System.Drawing.Point(320, 69);
			this.txtPBCDOpt1.Name = "txtPBCDOpt1";
			this.txtPBCDOpt1.Size = new System.Drawing.Size(110, 20);
			this.txtPBCDOpt1.Tag = "DoNotTranslate";
			this.txtPBCDOpt1.TextChanged += new System.EventHandler(this.OptDescription_TextChanged);
			// utPBCDOpt1
			this.utPBCDOpt1.Location = new System.Drawing.Point(440, 68);
			this.utPBCDOpt1.Name = "utPBCDOpt1";
			this.utPBCDOpt1.Size = new System.Drawing.Size(110, 22);
			this.utPBCDOpt1.Tag = "DoNotTranslate";
			this.utPBCDOpt1.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// txtPBCDOpt2
			this.txtPBCDOpt2.Location = new System.Drawing.Point(320, 97);
			this.txtPBCDOpt2.Name = "txtPBCDOpt2";
			this.txtPBCDOpt2.Size = new System.Drawing.Size(110, 20);
			this.txtPBCDOpt2.Tag = "DoNotTranslate";
			this.txtPBCDOpt2.TextChanged += new System.EventHandler(this.OptDescription_TextChanged);
			// utPBCDOpt2
			this.utPBCDOpt2.Location = new System.Drawing.Point(440, 96);
			this.utPBCDOpt2.Name = "utPBCDOpt2";
			this.utPBCDOpt2.Size = new System.Drawing.Size(110, 22);
			this.utPBCDOpt2.Tag = "DoNotTranslate";
			this.utPBCDOpt2.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// txtPUINTOpt1
			this.txtPUINTOpt1.Location = new System.Drawing.Point(320, 125);
			this.txtPUINTOpt1.Name = "txtPUINTOpt1";
			this.txtPUINTOpt1.Size = new System.Drawing.Size(110, 20);
			this.txtPUINTOpt1.Tag = "DoNotTranslate";
			this.txtPUINTOpt1.TextChanged += new System.EventHandler(this.OptDescription_TextChanged);
			// utPUINTOpt1
			this.utPUINTOpt1.Location = new System.Drawing.Point(440, 124);
			this.utPUINTOpt1.Name = "utPUINTOpt1";
			this.utPUINTOpt1.Size = new System.Drawing.Size(110, 22);
			this.utPUINTOpt1.Tag = "DoNotTranslate";
			this.utPUINTOpt1.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// txtPUINTOpt2
			this.txtPUINTOpt2.Location = new System.Drawing.Point(320, 153);
			this.txtPUINTOpt2.Name = "txtPUINTOpt2";
			this.txtPUINTOpt2.Size = new System.Drawing.Size(110, 20);
			this.txtPUINTOpt2.Tag = "DoNotTranslate";
			this.txtPUINTOpt2.TextChanged += new System.EventHandler(this.OptDescription_TextChanged);
			// utPUINTOpt2
			this.utPUINTOpt2.Location = new System.Drawing.Point(440, 152);
			this.utPUINTOpt2.Name = "utPUINTOpt2";
			this.utPUINTOpt2.Size = new System.Drawing.Size(110, 22);
			this.utPUINTOpt2.Tag = "DoNotTranslate";
			this.utPUINTOpt2.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// txtPUINTOpt3
			this.txtPUINTOpt3.Location = new System.Drawing.Point(320, 181);
			this.txtPUINTOpt3.Name = "txtPUINTOpt3";
			this.txtPUINTOpt3.Size = new System.Drawing.Size(110, 20);
			this.txtPUINTOpt3.Tag = "DoNotTranslate";
			this.txtPUINTOpt3.TextChanged += new System.EventHandler(this.OptDescription_TextChanged);
			// utPUINTOpt3
			this.utPUINTOpt3.Location = new System.Drawing.Point(440, 180);
			this.utPUINTOpt3.Name = "utPUINTOpt3";
			this.utPUINTOpt3.Size = new System.Drawing.Size(110, 22);
			this.utPUINTOpt3.Tag = "DoNotTranslate";
			this.utPUINTOpt3.NumberChanged += new System.EventHandler(this._utProgram_NumberChanged);
			// tpagAssociation
			this.tpagAssociation.BackColor = System.Drawing.Color.White;
			this.tpagAssociation.Controls.Add(this.dgAssociationList);
			this.tpagAssociation.Controls.Add(this.btnAddAssociation);
			this.tpagAssociation.Controls.Add(this.btnRemoveAssociation);
			this.tpagAssociation.Controls.Add(this.grAssociation);
			this.tpagAssociation.Controls.Add(this.btnGetFromTintWise);
			this.tpagAssociation.Location = new System.Drawing.Point(4, 22);
			this.tpagAssociation.Name = "tpagAssociation";
			this.tpagAssociation.Size = new System.Drawing.Size(566, 398);
			this.tpagAssociation.Tag = "Associations";
			this.tpagAssociation.Text = "Associations";
			// dgAssociationList
			this.dgAssociationList.AllowUserToAddRows = false;
			this.dgAssociationList.AllowUserToDeleteRows = false;
			this.dgAssociationList.AllowUserToResizeRows = false;
			this.dgAssociationList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgAssociationList.BackgroundColor = System.Drawing.Color.White;
			this.dgAssociationList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn1 });
			this.dgAssociationList.Location = new System.Drawing.Point(8, 8);
			this.dgAssociationList.MultiSelect = false;
			this.dgAssociationList.Name = "dgAssociationList";
			this.dgAssociationList.ReadOnly = true;
			this.dgAssociationList.RowHeadersVisible = false;
			this.dgAssociationList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgAssociationList.Size = new System.Drawing.Size(170, 300);
			this.dgAssociationList.SelectionChanged += new System.EventHandler(this.dgAssociation_SelectionChanged);
			// dataGridViewTextBoxColumn1
			this.dataGridViewTextBoxColumn1.HeaderText = "Code";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Tag = "Code";
			// btnAddAssociation
			this.btnAddAssociation.Location = new System.Drawing.Point(8, 314);
			this.btnAddAssociation.Name = "btnAddAssociation";
			this.btnAddAssociation.Size = new System.Drawing.Size(80, 30);
			this.btnAddAssociation.Tag = "Add";
			this.btnAddAssociation.Text = "Add";
			this.btnAddAssociation.UseVisualStyleBackColor = true;
			this.btnAddAssociation.Click += new System.EventHandler(this.btnAddAssociation_Click);
			// btnRemoveAssociation
			this.btnRemoveAssociation.Location = new System.Drawing.Point(98, 314);
			this.btnRemoveAssociation.Name = "btnRemoveAssociation";
			this.btnRemoveAssociation.Size = new System.Drawing.Size(80, 30);
			this.btnRemoveAssociation.Tag = "Remove";
			this.btnRemoveAssociation.Text = "Remove";
			this.btnRemoveAssociation.UseVisualStyleBackColor = true;
			this.btnRemoveAssociation.Click += new System.EventHandler(this.btnRemoveAssociation_Click);
			// grAssociation
			this.grAssociation.BackColor = System.Drawing.Color.Transparent;
			this.grAssociation.Controls.Add(this.lblACode);
			this.grAssociation.Controls.Add(this.txtACode);
			this.grAssociation.Controls.Add(this.lblASelection1);
			this.grAssociation.Controls.Add(this.cboASelection1);
			this.grAssociation.Controls.Add(this.lblASelection2);
			this.grAssociation.Controls.Add(this.cboASelection2);
			this.grAssociation.Controls.Add(this.lblABaseCode);
			this.grAssociation.Controls.Add(this.cboABaseCode);
			this.grAssociation.Location = new System.Drawing.Point(188, 8);
			this.grAssociation.Name = "grAssociation";
			this.grAssociation.Size = new System.Drawing.Size(366, 146);
			this.grAssociation.Tag = "Association";
			this.grAssociation.Text = "Association";
			// lblACode
			this.lblACode.AutoSize = true;
			this.lblACode.Location = new System.Drawing.Point(10, 26);
			this.lblACode.Name = "lblACode";
			this.lblACode.Tag = "Code";
			this.lblACode.Text = "Code";
			// txtACode
			this.txtACode.Location = new System.Drawing.Point(130, 24);
			this.txtACode.Name = "txtACode";
			this.txtACode.Size = new System.Drawing.Size(220, 20);
			this.txtACode.Tag = "DoNotTranslate";
			this.txtACode.TextChanged += new System.EventHandler(this.txtACode_TextChanged);
			// lblASelection1
			this.lblASelection1.AutoSize = true;
			this.lblASelection1.Location = new System.Drawing.Point(10, 54);
			this.lblASelection1.Name = "lblASelection1";
			this.lblASelection1.Tag = "DoNotTranslate";
			this.lblASelection1.Text = "Selection 1";
			// cboASelection1
			this.cboASelection1.Location = new System.Drawing.Point(130, 52);
			this.cboASelection1.Name = "cboASelection1";
			this.cboASelection1.Size = new System.Drawing.Size(220, 21);
			this.cboASelection1.Tag = "DoNotTranslate";
			this.cboASelection1.TextChanged += new System.EventHandler(this.cboAssociation_TextChanged);
			// lblASelection2
			this.lblASelection2.AutoSize = true;
			this.lblASelection2.Location = new System.Drawing.Point(10, 82);
			this.lblASelection2.Name = "lblASelection2";
			this.lblASelection2.Tag = "DoNotTranslate";
			this.lblASelection2.Text = "Selection 2";
			// cboASelection2
			this.cboASelection2.Location = new System.Drawing.Point(130, 80);
			this.cboASelection2.Name = "cboASelection2";
			this.cboASelection2.Size = new System.Drawing.Size(220, 21);
			this.cboASelection2.Tag = "DoNotTranslate";
			this.cboASelection2.TextChanged += new System.EventHandler(this.cboAssociation_TextChanged);
			// lblABaseCode
			this.lblABaseCode.AutoSize = true;
			this.lblABaseCode.Location = new System.Drawing.Point(10, 110);
			this.lblABaseCode.Name = "lblABaseCode";
			this.lblABaseCode.Tag = "BaseCode";
			this.lblABaseCode.Text = "Base code";
			// cboABaseCode
			this.cboABaseCode.Location = new System.Drawing.Point(130, 108);
			this.cboABaseCode.Name = "cboABaseCode";
			this.cboABaseCode.Size = new System.Drawing.Size(220, 21);
			this.cboABaseCode.Tag = "DoNotTranslate";
			this.cboABaseCode.TextChanged += new System.EventHandler(this.cboAssociation_TextChanged);
			// btnGetFromTintWise
			this.btnGetFromTintWise.Location = new System.Drawing.Point(188, 164);
			this.btnGetFromTintWise.Name = "btnGetFromTintWise";
			this.btnGetFromTintWise.Size = new System.Drawing.Size(180, 30);
			this.btnGetFromTintWise.Tag = "GetFromTintWise";
			this.btnGetFromTintWise.Text = "Get from TintWise";
			this.btnGetFromTintWise.UseVisualStyleBackColor = true;
			this.btnGetFromTintWise.Click += new System.EventHandler(this.btnGetFromTintWise_Click);
			// grExclusions
			this.grExclusions.BackColor = System.Drawing.Color.Transparent;
			this.grExclusions.Controls.Add(this.lblExcludeCapacityRange);
			this.grExclusions.Controls.Add(this.utExcludeCapacityRange);
			this.grExclusions.Location = new System.Drawing.Point(198, 8);
			this.grExclusions.Name = "grExclusions";
			this.grExclusions.Size = new System.Drawing.Size(574, 424);
			this.grExclusions.Tag = "Exclusions";
			this.grExclusions.Text = "Exclusions";
			// lblExcludeCapacityRange
			this.lblExcludeCapacityRange.AutoSize = true;
			this.lblExcludeCapacityRange.Location = new System.Drawing.Point(10, 30);
			this.lblExcludeCapacityRange.Name = "lblExcludeCapacityRange";
			this.lblExcludeCapacityRange.Tag = "ExcludeCansUpToCapacity";
			this.lblExcludeCapacityRange.Text = "Exclude cans up to capacity";
			// utExcludeCapacityRange
			this.utExcludeCapacityRange.Location = new System.Drawing.Point(230, 28);
			this.utExcludeCapacityRange.Name = "utExcludeCapacityRange";
			this.utExcludeCapacityRange.Size = new System.Drawing.Size(120, 22);
			this.utExcludeCapacityRange.Tag = "DoNotTranslate";
			this.utExcludeCapacityRange.NumberChanged += new System.EventHandler(this.utExcludeCapacityRange_NumberChanged);
			// tpagSettings
			this.tpagSettings.BackColor = System.Drawing.Color.White;
			this.tpagSettings.Controls.Add(this.lblSpeedMin);
			this.tpagSettings.Controls.Add(this.utSpeedMin);
			this.tpagSettings.Controls.Add(this.lblSpeedMax);
			this.tpagSettings.Controls.Add(this.utSpeedMax);
			this.tpagSettings.Controls.Add(this.lblShaftUpPosition);
			this.tpagSettings.Controls.Add(this.utShaftUpPosition);
			this.tpagSettings.Controls.Add(this.lblShaftDownPosition);
			this.tpagSettings.Controls.Add(this.utShaftDownPosition);
			this.tpagSettings.Controls.Add(this.lblShaftAgitationPosition);
			this.tpagSettings.Controls.Add(this.utShaftAgitationPosition);
			this.tpagSettings.Controls.Add(this.lblShaftWashPosition);
			this.tpagSettings.Controls.Add(this.utShaftWashPosition);
			this.tpagSettings.Controls.Add(this.lblWashNozzleUpPosition);
			this.tpagSettings.Controls.Add(this.utWashNozzleUpPosition);
			this.tpagSettings.Controls.Add(this.lblWashNozzleDownPosition);
			this.tpagSettings.Controls.Add(this.utWashNozzleDownPosition);
			this.tpagSettings.Controls.Add(this.lblOscillationOffsetFromTop);
			this.tpagSettings.Controls.Add(this.utOscillationOffsetFromTop);
			this.tpagSettings.Controls.Add(this.lblCheckForRightCanOffset);
			this.tpagSettings.Controls.Add(this.utCheckForRightCanOffset);
			this.tpagSettings.Controls.Add(this.lblWashInactivityTime);
			this.tpagSettings.Controls.Add(this.utWashInactivityTime);
			this.tpagSettings.Controls.Add(this.lblBaudRate);
			this.tpagSettings.Controls.Add(this.cboBaudRate);
			this.tpagSettings.Controls.Add(this.lblHostType);
			this.tpagSettings.Controls.Add(this.cboHostType);
			this.tpagSettings.Controls.Add(this.checkCanSensor);
			this.tpagSettings.Controls.Add(this.checkVibrator);
			this.tpagSettings.Controls.Add(this.checkWashManagementEnabled);
			this.tpagSettings.Controls.Add(this.checkWashInactivityTimeEnabled);
			this.tpagSettings.Controls.Add(this.checkAutoWash);
			this.tpagSettings.Controls.Add(this.txtSBCDOpt1);
			this.tpagSettings.Controls.Add(this.utSBCDOpt1);
			this.tpagSettings.Controls.Add(this.txtSBCDOpt2);
			this.tpagSettings.Controls.Add(this.utSBCDOpt2);
			this.tpagSettings.Controls.Add(this.txtSUINTOpt1);
			this.tpagSettings.Controls.Add(this.utSUINTOpt1);
			this.tpagSettings.Controls.Add(this.txtSUINTOpt2);
			this.tpagSettings.Controls.Add(this.utSUINTOpt2);
			this.tpagSettings.Controls.Add(this.txtSFLAGOpt1);
			this.tpagSettings.Controls.Add(this.checkSFLAGOpt1);
			this.tpagSettings.Controls.Add(this.txtSFLAGOpt2);
			this.tpagSettings.Controls.Add(this.checkSFLAGOpt2);
			this.tpagSettings.Controls.Add(this.txtSFLAGOpt3);
			this.tpagSettings.Controls.Add(this.checkSFLAGOpt3);
			this.tpagSettings.Controls.Add(this.btnUploadSettings);
			this.tpagSettings.Controls.Add(this.btnDownloadSettings);
			this.tpagSettings.Controls.Add(this.btnSaveSettings);
			this.tpagSettings.Controls.Add(this.btnRestoreSettings);
			this.tpagSettings.Location = new System.Drawing.Point(4, 22);
			this.tpagSettings.Name = "tpagSettings";
			this.tpagSettings.Size = new System.Drawing.Size(780, 444);
			this.tpagSettings.Tag = "Settings";
			this.tpagSettings.Text = "Settings";
			// lblSpeedMin
			this.lblSpeedMin.AutoSize = true;
			this.lblSpeedMin.Location = new System.Drawing.Point(10, 14);
			this.lblSpeedMin.Name = "lblSpeedMin";
			this.lblSpeedMin.Tag = "MinimumSpeed";
			this.lblSpeedMin.Text = "Minimum speed";
			// utSpeedMin
			this.utSpeedMin.Location = new System.Drawing.Point(230, 12);
			this.utSpeedMin.Name = "utSpeedMin";
			this.utSpeedMin.Size = new System.Drawing.Size(120, 22);
			this.utSpeedMin.Tag = "DoNotTranslate";
			this.utSpeedMin.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblSpeedMax
			this.lblSpeedMax.AutoSize = true;
			this.lblSpeedMax.Location = new System.Drawing.Point(10, 42);
			this.lblSpeedMax.Name = "lblSpeedMax";
			this.lblSpeedMax.Tag = "MaximumSpeed";
			this.lblSpeedMax.Text = "Maximum speed";
			// utSpeedMax
			this.utSpeedMax.Location = new System.Drawing.Point(230, 40);
			this.utSpeedMax.Name = "utSpeedMax";
			this.utSpeedMax.Size = new System.Drawing.Size(120, 22);
			this.utSpeedMax.Tag = "DoNotTranslate";
			this.utSpeedMax.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblShaftUpPosition
			this.lblShaftUpPosition.AutoSize = true;
			this.lblShaftUpPosition.Location = new System.Drawing.Point(10, 70);
			this.lblShaftUpPosition.Name = "lblShaftUpPosition";
			this.lblShaftUpPosition.Tag = "ShaftUpPosition";
			this.lblShaftUpPosition.Text = "Shaft up position";
			// utShaftUpPosition
			this.utShaftUpPosition.Location = new System.Drawing.Point(230, 68);
			this.utShaftUpPosition.Name = "utShaftUpPosition";
			this.utShaftUpPosition.Size = new System.Drawing.Size(120, 22);
			this.utShaftUpPosition.Tag = "DoNotTranslate";
			this.utShaftUpPosition.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblShaftDownPosition
			this.lblShaftDownPosition.AutoSize = true;
			this.lblShaftDownPosition.Location = new System.Drawing.Point(10, 98);
			this.lblShaftDownPosition.Name = "lblShaftDownPosition";
			this.lblShaftDownPosition.Tag = "ShaftDownPosition";
			this.lblShaftDownPosition.Text = "Shaft down position";
			// utShaftDownPosition
			this.utShaftDownPosition.Location = new System.Drawing.Point(230, 96);
			this.utShaftDownPosition.Name = "utShaftDownPosition";
			this.utShaftDownPosition.Size = new System.Drawing.Size(120, 22);
			this.utShaftDownPosition.Tag = "DoNotTranslate";
			this.utShaftDownPosition.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblShaftAgitationPosition
			this.lblShaftAgitationPosition.AutoSize = true;
			this.lblShaftAgitationPosition.Location = new System.Drawing.Point(10, 126);
			this.lblShaftAgitationPosition.Name = "lblShaftAgitationPosition";
			this.lblShaftAgitationPosition.Tag = "ShaftAgitationPosition";
			this.lblShaftAgitationPosition.Text = "Shaft agitation position";
			// utShaftAgitationPosition
			this.utShaftAgitationPosition.Location = new System.Drawing.Point(230, 124);
			this.utShaftAgitationPosition.Name = "utShaftAgitationPosition";
			this.utShaftAgitationPosition.Size = new System.Drawing.Size(120, 22);
			this.utShaftAgitationPosition.Tag = "DoNotTranslate";
			this.utShaftAgitationPosition.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblShaftWashPosition
			this.lblShaftWashPosition.AutoSize = true;
			this.lblShaftWashPosition.Location = new System.Drawing.Point(10, 154);
			this.lblShaftWashPosition.Name = "lblShaftWashPosition";
			this.lblShaftWashPosition.Tag = "ShaftWashPosition";
			this.lblShaftWashPosition.Text = "Shaft wash position";
			// utShaftWashPosition
			this.utShaftWashPosition.Location = new System.Drawing.Point(230, 152);
			this.utShaftWashPosition.Name = "utShaftWashPosition";
			this.utShaftWashPosition.Size = new System.Drawing.Size(120, 22);
			this.utShaftWashPosition.Tag = "DoNotTranslate";
			this.utShaftWashPosition.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblWashNozzleUpPosition
			this.lblWashNozzleUpPosition.AutoSize = true;
			this.lblWashNozzleUpPosition.Location = new System.Drawing.Point(10, 182);
			this.lblWashNozzleUpPosition.Name = "lblWashNozzleUpPosition";
			this.lblWashNozzleUpPosition.Tag = "WashNozzleUpPosition";
			this.lblWashNozzleUpPosition.Text = "Wash nozzle up position";
			// utWashNozzleUpPosition
			this.utWashNozzleUpPosition.Location = new System.Drawing.Point(230, 180);
			this.utWashNozzleUpPosition.Name = "utWashNozzleUpPosition";
			this.utWashNozzleUpPosition.Size = new System.Drawing.Size(120, 22);
			this.utWashNozzleUpPosition.Tag = "DoNotTranslate";
			this.utWashNozzleUpPosition.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblWashNozzleDownPosition
			this.lblWashNozzleDownPosition.AutoSize = true;
			this.lblWashNozzleDownPosition.Location = new System.Drawing.Point(10, 210);
			this.lblWashNozzleDownPosition.Name = "lblWashNozzleDownPosition";
			this.lblWashNozzleDownPosition.Tag = "WashNozzleDownPosition";
			this.lblWashNozzleDownPosition.Text = "Wash nozzle down position";
			// utWashNozzleDownPosition
			this.utWashNozzleDownPosition.Location = new System.Drawing.Point(230, 208);
			this.utWashNozzleDownPosition.Name = "utWashNozzleDownPosition";
			this.utWashNozzleDownPosition.Size = new System.Drawing.Size(120, 22);
			this.utWashNozzleDownPosition.Tag = "DoNotTranslate";
			this.utWashNozzleDownPosition.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblOscillationOffsetFromTop
			this.lblOscillationOffsetFromTop.AutoSize = true;
			this.lblOscillationOffsetFromTop.Location = new System.Drawing.Point(10, 238);
			this.lblOscillationOffsetFromTop.Name = "lblOscillationOffsetFromTop";
			this.lblOscillationOffsetFromTop.Tag = "OscillationOffsetFromTop";
			this.lblOscillationOffsetFromTop.Text = "Oscillation offset from top";
			// utOscillationOffsetFromTop
			this.utOscillationOffsetFromTop.Location = new System.Drawing.Point(230, 236);
			this.utOscillationOffsetFromTop.Name = "utOscillationOffsetFromTop";
			this.utOscillationOffsetFromTop.Size = new System.Drawing.Size(120, 22);
			this.utOscillationOffsetFromTop.Tag = "DoNotTranslate";
			this.utOscillationOffsetFromTop.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblCheckForRightCanOffset
			this.lblCheckForRightCanOffset.AutoSize = true;
			this.lblCheckForRightCanOffset.Location = new System.Drawing.Point(10, 266);
			this.lblCheckForRightCanOffset.Name = "lblCheckForRightCanOffset";
			this.lblCheckForRightCanOffset.Tag = "CheckForRightCanOffset";
			this.lblCheckForRightCanOffset.Text = "Check for right can offset";
			// utCheckForRightCanOffset
			this.utCheckForRightCanOffset.Location = new System.Drawing.Point(230, 264);
			this.utCheckForRightCanOffset.Name = "utCheckForRightCanOffset";
			this.utCheckForRightCanOffset.Size = new System.Drawing.Size(120, 22);
			this.utCheckForRightCanOffset.Tag = "DoNotTranslate";
			this.utCheckForRightCanOffset.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblWashInactivityTime
			this.lblWashInactivityTime.AutoSize = true;
			this.lblWashInactivityTime.Location = new System.Drawing.Point(10, 294);
			this.lblWashInactivityTime.Name = "lblWashInactivityTime";
			this.lblWashInactivityTime.Tag = "WashInactivityTime";
			this.lblWashInactivityTime.Text = "Wash inactivity time";
			// utWashInactivityTime
			this.utWashInactivityTime.Location = new System.Drawing.Point(230, 292);
			this.utWashInactivityTime.Name = "utWashInactivityTime";
			this.utWashInactivityTime.Size = new System.Drawing.Size(120, 22);
			this.utWashInactivityTime.Tag = "DoNotTranslate";
			this.utWashInactivityTime.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// lblBaudRate
			this.lblBaudRate.AutoSize = true;
			this.lblBaudRate.Location = new System.Drawing.Point(10, 322);
			this.lblBaudRate.Name = "lblBaudRate";
			this.lblBaudRate.Tag = "BaudRate";
			this.lblBaudRate.Text = "Baud rate";
			// cboBaudRate
			this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaudRate.Location = new System.Drawing.Point(230, 320);
			this.cboBaudRate.Name = "cboBaudRate";
			this.cboBaudRate.Size = new System.Drawing.Size(120, 21);
			this.cboBaudRate.Tag = "DoNotTranslate";
			this.cboBaudRate.SelectedIndexChanged += new System.EventHandler(this._cboSettings_SelectedIndexChanged);
			// lblHostType
			this.lblHostType.AutoSize = true;
			this.lblHostType.Location = new System.Drawing.Point(10, 350);
			this.lblHostType.Name = "lblHostType";
			this.lblHostType.Tag = "HostType";
			this.lblHostType.Text = "Host type";
			// cboHostType
			this.cboHostType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHostType.Location = new System.Drawing.Point(230, 348);
			this.cboHostType.Name = "cboHostType";
			this.cboHostType.Size = new System.Drawing.Size(120, 21);
			this.cboHostType.Tag = "DoNotTranslate";
			this.cboHostType.SelectedIndexChanged += new System.EventHandler(this._cboSettings_SelectedIndexChanged);
			// checkCanSensor
			this.checkCanSensor.AutoSize = true;
			this.checkCanSensor.Location = new System.Drawing.Point(400, 12);
			this.checkCanSensor.Name = "checkCanSensor";
			this.checkCanSensor.Tag = "CanSensorEnabled";
			this.checkCanSensor.Text = "Can sensor enabled";
			this.checkCanSensor.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// checkVibrator
			this.checkVibrator.AutoSize = true;
			this.checkVibrator.Location = new System.Drawing.Point(400, 38);
			this.checkVibrator.Name = "checkVibrator";
			this.checkVibrator.Tag = "VibratorEnabled";
			this.checkVibrator.Text = "Vibrator enabled";
			this.checkVibrator.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// checkWashManagementEnabled
			this.checkWashManagementEnabled.AutoSize = true;
			this.checkWashManagementEnabled.Location = new System.Drawing.Point(400, 64);
			this.checkWashManagementEnabled.Name = "checkWashManagementEnabled";
			this.checkWashManagementEnabled.Tag = "WashManagementEnabled";
			this.checkWashManagementEnabled.Text = "Wash management enabled";
			this.checkWashManagementEnabled.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// checkWashInactivityTimeEnabled
			this.checkWashInactivityTimeEnabled.AutoSize = true;
			this.checkWashInactivityTimeEnabled.Location = new System.Drawing.Point(400, 90);
			this.checkWashInactivityTimeEnabled.Name = "checkWashInactivityTimeEnabled";
			this.checkWashInactivityTimeEnabled.Tag = "WashInactivityTimeEnabled";
			this.checkWashInactivityTimeEnabled.Text = "Wash inactivity time enabled";
			this.checkWashInactivityTimeEnabled.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// checkAutoWash
			this.checkAutoWash.AutoSize = true;
			this.checkAutoWash.Location = new System.Drawing.Point(400, 116);
			this.checkAutoWash.Name = "checkAutoWash";
			this.checkAutoWash.Tag = "AutomaticWash";
			this.checkAutoWash.Text = "Automatic wash";
			this.checkAutoWash.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// txtSBCDOpt1
			this.txtSBCDOpt1.Location = new System.Drawing.Point(400, 151);
			this.txtSBCDOpt1.Name = "txtSBCDOpt1";
			this.txtSBCDOpt1.Size = new System.Drawing.Size(200, 20);
			this.txtSBCDOpt1.Tag = "DoNotTranslate";
			this.txtSBCDOpt1.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// utSBCDOpt1
			this.utSBCDOpt1.Location = new System.Drawing.Point(610, 150);
			this.utSBCDOpt1.Name = "utSBCDOpt1";
			this.utSBCDOpt1.Size = new System.Drawing.Size(120, 22);
			this.utSBCDOpt1.Tag = "DoNotTranslate";
			this.utSBCDOpt1.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// txtSBCDOpt2
			this.txtSBCDOpt2.Location = new System.Drawing.Point(400, 179);
			this.txtSBCDOpt2.Name = "txtSBCDOpt2";
			this.txtSBCDOpt2.Size = new System.Drawing.Size(200, 20);
			this.txtSBCDOpt2.Tag = "DoNotTranslate";
			this.txtSBCDOpt2.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// utSBCDOpt2
			this.utSBCDOpt2.Location = new System.Drawing.Point(610, 178);
			this.utSBCDOpt2.Name = "utSBCDOpt2";
			this.utSBCDOpt2.Size = new System.Drawing.Size(120, 22);
			this.utSBCDOpt2.Tag = "DoNotTranslate";
			this.utSBCDOpt2.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// txtSUINTOpt1
			this.txtSUINTOpt1.Location = new System.Drawing.Point(400, 207);
			this.txtSUINTOpt1.Name = "txtSUINTOpt1";
			this.txtSUINTOpt1.Size = new System.Drawing.Size(200, 20);
			this.txtSUINTOpt1.Tag = "DoNotTranslate";
			this.txtSUINTOpt1.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// utSUINTOpt1
			this.utSUINTOpt1.Location = new System.Drawing.Point(610, 206);
			this.utSUINTOpt1.Name = "utSUINTOpt1";
			this.utSUINTOpt1.Size = new System.Drawing.Size(120, 22);
			this.utSUINTOpt1.Tag = "DoNotTranslate";
			this.utSUINTOpt1.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// txtSUINTOpt2
			this.txtSUINTOpt2.Location = new System.Drawing.Point(400, 235);
			this.txtSUINTOpt2.Name = "txtSUINTOpt2";
			this.txtSUINTOpt2.Size = new System.Drawing.Size(200, 20);
			this.txtSUINTOpt2.Tag = "DoNotTranslate";
			this.txtSUINTOpt2.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// utSUINTOpt2
			this.utSUINTOpt2.Location = new System.Drawing.Point(610, 234);
			this.utSUINTOpt2.Name = "utSUINTOpt2";
			this.utSUINTOpt2.Size = new System.Drawing.Size(120, 22);
			this.utSUINTOpt2.Tag = "DoNotTranslate";
			this.utSUINTOpt2.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
			// txtSFLAGOpt1
			this.txtSFLAGOpt1.Location = new System.Drawing.Point(400, 263);
			this.txtSFLAGOpt1.Name = "txtSFLAGOpt1";
			this.txtSFLAGOpt1.Size = new System.Drawing.Size(200, 20);
			this.txtSFLAGOpt1.Tag = "DoNotTranslate";
			this.txtSFLAGOpt1.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// checkSFLAGOpt1
			this.checkSFLAGOpt1.AutoSize = true;
			this.checkSFLAGOpt1.Location = new System.Drawing.Point(610, 264);
			this.checkSFLAGOpt1.Name = "checkSFLAGOpt1";
			this.checkSFLAGOpt1.Tag = "DoNotTranslate";
			this.checkSFLAGOpt1.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// txtSFLAGOpt2
			this.txtSFLAGOpt2.Location = new System.Drawing.Point(400, 291);
			this.txtSFLAGOpt2.Name = "txtSFLAGOpt2";
			this.txtSFLAGOpt2.Size = new System.Drawing.Size(200, 20);
			this.txtSFLAGOpt2.Tag = "DoNotTranslate";
			this.txtSFLAGOpt2.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// checkSFLAGOpt2
			this.checkSFLAGOpt2.AutoSize = true;
			this.checkSFLAGOpt2.Location = new System.Drawing.Point(610, 292);
			this.checkSFLAGOpt2.Name = "checkSFLAGOpt2";
			this.checkSFLAGOpt2.Tag = "DoNotTranslate";
			this.checkSFLAGOpt2.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// txtSFLAGOpt3
			this.txtSFLAGOpt3.Location = new System.Drawing.Point(400, 319);
			this.txtSFLAGOpt3.Name = "txtSFLAGOpt3";
			this.txtSFLAGOpt3.Size = new System.Drawing.Size(200, 20);
			this.txtSFLAGOpt3.Tag = "DoNotTranslate";
			this.txtSFLAGOpt3.TextChanged += new System.EventHandler(this.SettingsOptDescription_TextChanged);
			// checkSFLAGOpt3
			this.checkSFLAGOpt3.AutoSize = true;
			this.checkSFLAGOpt3.Location = new System.Drawing.Point(610, 320);
			this.checkSFLAGOpt3.Name = "checkSFLAGOpt3";
			this.checkSFLAGOpt3.Tag = "DoNotTranslate";
			this.checkSFLAGOpt3.CheckedChanged += new System.EventHandler(this._CheckSettings_CheckedChanged);
			// btnUploadSettings
			this.btnUploadSettings.Location = new System.Drawing.Point(10, 392);
			this.btnUploadSettings.Name = "btnUploadSettings";
			this.btnUploadSettings.Size = new System.Drawing.Size(120, 40);
			this.btnUploadSettings.Tag = "Upload";
			this.btnUploadSettings.Text = "Upload";
			this.btnUploadSettings.UseVisualStyleBackColor = true;
			this.btnUploadSettings.Click += new System.EventHandler(this.btnUploadSettings_Click);
			// btnDownloadSettings
			this.btnDownloadSettings.Location = new System.Drawing.Point(140, 392);
			this.btnDownloadSettings.Name = "btnDownloadSettings";
			this.btnDownloadSettings.Size = new System.Drawing.Size(120, 40);
			this.btnDownloadSettings.Tag = "Download";
			this.btnDownloadSettings.Text = "Download";
			this.btnDownloadSettings.UseVisualStyleBackColor = true;
			this.btnDownloadSettings.Click += new System.EventHandler(this.btnDownloadSettings_Click);
			// btnSaveSettings
			this.btnSaveSettings.Location = new System.Drawing.Point(520, 392);
			this.btnSaveSettings.Name = "btnSaveSettings";
			this.btnSaveSettings.Size = new System.Drawing.Size(120, 40);
			this.btnSaveSettings.Tag = "Save";
			this.btnSaveSettings.Text = "Save";
			this.btnSaveSettings.UseVisualStyleBackColor = true;
			this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
			// btnRestoreSettings
			this.btnRestoreSettings.Location = new System.Drawing.Point(650, 392);
			this.btnRestoreSettings.Name = "btnRestoreSettings";
			this.btnRestoreSettings.Size = new System.Drawing.Size(120, 40);
			this.btnRestoreSettings.Tag = "Restore";
			this.btnRestoreSettings.Text = "Restore";
			this.btnRestoreSettings.UseVisualStyleBackColor = true;
			this.btnRestoreSettings.Click += new System.EventHandler(this.btnRestoreSettings_Click);
			// btnExit
			this.btnExit.Location = new System.Drawing.Point(684, 504);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(110, 32);
			this.btnExit.Tag = "Exit";
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// frmCTXConfigurator
			this.ClientSize = new System.Drawing.Size(800, 544);
			this.Controls.Add(this.tabConfigurator);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmCTXConfigurator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "CTXConfigurator";
			this.Text = "CTX Configurator";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCTXConfigurator_FormClosing);
			this.Load += new System.EventHandler(this.frmCTXConfigurator_Load);
			this.tpagSettings.ResumeLayout(false);
			this.tpagSettings.PerformLayout();
			this.grExclusions.ResumeLayout(false);
			this.grExclusions.PerformLayout();
			this.grAssociation.ResumeLayout(false);
			this.grAssociation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgAssociationList)).EndInit();
			this.tpagAssociation.ResumeLayout(false);
			this.tpagAssociation.PerformLayout();
			this.tpagProgramDetail.ResumeLayout(false);
			this.tpagProgramDetail.PerformLayout();
			this.tabProgramDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgProgramLst)).EndInit();
			this.tpagProgramList.ResumeLayout(false);
			this.tpagProgramList.PerformLayout();
			this.tabConfigurator.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
