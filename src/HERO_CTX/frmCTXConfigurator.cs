/*
 * Lets the user edit a CTX manager's machine settings and its agitation program list, including
 * each program's associations, through a tabbed WinForms form. The Load event runs OnInitialize,
 * which builds the language menu and translates the form. It then sets unit formats and fills the
 * combo boxes, and only after that copies _Drv.CTXDriver.Settings and _Drv.ProgramList into the
 * controls. Values go back to the driver objects through SaveSettingsOnClass and
 * SavePreviousProgram. The _Loading* flags guard the code that fills controls from the data. The
 * _Previous*Index fields remember which program row and association row are shown in the detail
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HERO_CTXTranslations;
using HERO_UnitText;
using HERO_Utilities;

namespace HERO_CTX
{
    public partial class frmCTXConfigurator : BaseFormGradient
    {
        /// <summary>
        /// Manager whose CTXDriver.Settings and ProgramList this form reads and writes. It comes
        /// from the constructor, or OnInitialize creates it, so it is null until the form loads
        /// when no manager was passed.
        /// </summary>
        CTXManager _Drv;
        /// <summary>
        /// True when the constructor received a manager; OnInitialize creates its own CTXManager
        /// only when this is false.
        /// </summary>
        bool _ExternalDrv;

        /// <summary>
        /// Set while LoadSettingsFromClass copies settings into the controls, and reset to false
        /// even when that copy throws.
        /// </summary>
        bool _LoadingSettings;
        /// <summary>
        /// While true, LoadCurrentProgram returns without touching the detail controls, so
        /// rebuilding the grid does not load a half-built selection.
        /// </summary>
        bool _LoadingProgramList;
        /// <summary>
        /// Set around the copy of one program into the detail controls, and reset on exception as
        /// well.
        /// </summary>
        bool _LoadingCurrentProgram;
        /// <summary>
        /// While true, LoadCurrentAssociation does nothing, mirroring the guard that
        /// _LoadingProgramList gives the program grid.
        /// </summary>
        bool _LoadingAssociationList;
        bool _LoadingCurrentAssociation;

        /// <summary>
        /// Cleared only after vSettings.Save() succeeds; when true, FormClosing asks before the
        /// settings edits are dropped.
        /// </summary>
        bool _NeedToSaveSettings;
        /// <summary>
        /// When true, FormClosing asks first whether to drop the program list edits, before it
        /// checks the settings.
        /// </summary>
        bool _NeedToSaveProgramList;
        bool _ExclusionsShown;
        bool _LoadingExclusions;

        /// <summary>
        /// One menu item per language description, in the order CTXTranslations returns them; each
        /// shares the mnuChangeLanguage_Click handler.
        /// </summary>
        List<ToolStripMenuItem> _MnuChangeLanguage;

        private System.ComponentModel.IContainer components;
        private TabControl tabConfigurator;
        private TabPage tpagProgramList;
        private TabPage tpagSettings;
        private Button btnExit;
        private Label lblHostType;
        private ComboBox cboHostType;
        private Label lblWashInactivityTime;
        /// <summary>
        /// UnitRichTextBox controls get their unit format in OnInitialize, and their Number is
        /// copied to and from CTXSettings or the selected program.
        /// </summary>
        private UnitRichTextBox utWashInactivityTime;
        private Label lblWashNozzleDownPosition;
        private UnitRichTextBox utWashNozzleDownPosition;
        private Label lblWashNozzleUpPosition;
        private UnitRichTextBox utWashNozzleUpPosition;
        private Label lblShaftWashPosition;
        private UnitRichTextBox utShaftWashPosition;
        private Label lblShaftAgitationPosition;
        private UnitRichTextBox utShaftAgitationPosition;
        private Label lblShaftDownPosition;
        private UnitRichTextBox utShaftDownPosition;
        private Label lblShaftUpPosition;
        private UnitRichTextBox utShaftUpPosition;
        private Label lblSpeedMax;
        private UnitRichTextBox utSpeedMax;
        private Label lblSpeedMin;
        private UnitRichTextBox utSpeedMin;
        private Label lblBaudRate;
        private ComboBox cboBaudRate;
        private CheckBox checkVibrator;
        private CheckBox checkCanSensor;
        private CheckBox checkWashInactivityTimeEnabled;
        private UnitRichTextBox utCheckForRightCanOffset;
        private UnitRichTextBox utOscillationOffsetFromTop;
        private Label lblCheckForRightCanOffset;
        private Label lblOscillationOffsetFromTop;
        private ImageList imCTXConfigurator;
        private Button btnUploadSettings;
        private Button btnRestoreSettings;
        private Button btnSaveSettings;
        private Button btnDownloadSettings;
        private DataGridView dgProgramLst;
        private DataGridViewTextBoxColumn colProgram;
        private Button btnRestoreProgramList;
        private Button btnSaveProgramList;
        private Button btnRemoveProgram;
        private Button btnAddProgram;
        private UnitRichTextBox utPHighSpeed;
        private Label lblPHighSpeed;
        private UnitRichTextBox utPLowSpeed;
        private Label lblPLowSpeed;
        private UnitRichTextBox utPVibrationTime;
        private Label lblPVibrationTime;
        private TextBox txtPDescription;
        private TextBox txtPCode;
        private Label lblPDescription;
        private Label lblPCode;
        private UnitRichTextBox utPAgitationTime;
        private Label lblPAgitationTime;
        private UnitRichTextBox utPOscillationDownPosition;
        private Label lblPOscillationDownPosition;
        private UnitRichTextBox utPWashingTime;
        private Label lblPWashingTime;
        private UnitRichTextBox utPOscillationUpPosition;
        private Label lblPOscillationUpPosition;
        private TabControl tabProgramDetail;
        private TabPage tpagProgramDetail;
        private TabPage tpagAssociation;
        private GroupBox grAssociation;
        private Button btnRemoveAssociation;
        private Button btnAddAssociation;
        private DataGridView dgAssociationList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Label lblACode;
        private TextBox txtACode;
        private ComboBox cboABaseCode;
        private Label lblABaseCode;
        private ComboBox cboASelection2;
        private Label lblASelection2;
        private ComboBox cboASelection1;
        private Label lblASelection1;
        private Button btnGetFromTintWise;
        private Label lblExcluded;
        private GroupBox grExclusions;
        private UnitRichTextBox utExcludeCapacityRange;
        private Label lblExcludeCapacityRange;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuLanguage;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuExit;
        private UnitRichTextBox utPOscillationDownWaitingTime;
        private UnitRichTextBox utPVibrationPosition;
        private UnitRichTextBox utPOscillationUpWaitingTime;
        private UnitRichTextBox utPOscillationSpeedPerc;
        private Label label2;
        private Label label1;
        private TextBox txtPUINTOpt3;
        private TextBox txtPUINTOpt2;
        private TextBox txtPUINTOpt1;
        private TextBox txtPBCDOpt2;
        private TextBox txtPBCDOpt1;
        private UnitRichTextBox utPUINTOpt3;
        private UnitRichTextBox utPUINTOpt1;
        private UnitRichTextBox utPBCDOpt1;
        private UnitRichTextBox utPUINTOpt2;
        private UnitRichTextBox utPBCDOpt2;
        private TextBox txtSUINTOpt2;
        private TextBox txtSUINTOpt1;
        private TextBox txtSFLAGOpt1;
        private TextBox txtSBCDOpt1;
        private UnitRichTextBox utSUINTOpt1;
        private UnitRichTextBox utSBCDOpt1;
        private UnitRichTextBox utSUINTOpt2;
        private UnitRichTextBox utSBCDOpt2;
        private TextBox txtSFLAGOpt3;
        private TextBox txtSFLAGOpt2;
        private TextBox txtSBCDOpt2;
        private CheckBox checkSFLAGOpt3;
        private CheckBox checkSFLAGOpt2;
        private CheckBox checkSFLAGOpt1;
        private CheckBox checkAutoWash;
        private ToolStripMenuItem connectionSettingsToolStripMenuItem;
        private UnitRichTextBox utPVibrationTimeLastCan;
        private Label lblPVibrationTimeLastCan;
        private CheckBox checkWashManagementEnabled;

        /// <summary>
        /// Chains to the main constructor with null, so the form builds its own CTXManager when it
        /// loads.
        /// </summary>
        public frmCTXConfigurator() : this (null)
        {
        }

        /// <summary>
        /// Only stores the given manager; creating one is deferred to OnInitialize so that failures
        /// surface through the Load handler's error message.
        /// </summary>
        public frmCTXConfigurator(CTXManager pDrv)
        {
            InitializeComponent();

            if (pDrv != null)
            {
                _ExternalDrv = true;
                _Drv = pDrv;
            }
            else
            {
                _ExternalDrv = false;
            }
        }

        /// <summary>
        /// Runs once from the Load event, and the order matters. The menu and translation come
        /// first, then the manager, then the unit formats. The baud and host combos must be filled
        /// before LoadSettingsFromClass, because it selects items by matching or indexing into
        /// them.
        /// </summary>
        private void OnInitialize()
        {
            try
            {
                string[] vLanguages = CTXTranslations.GetAvailableLanguagesDescription();
                int vCount;

                _MnuChangeLanguage = new List<ToolStripMenuItem>();
                for (vCount = 0; vCount < vLanguages.Length; ++vCount)
                {
                    _MnuChangeLanguage.Add(new ToolStripMenuItem(vLanguages[vCount]));
                    // The marker goes on every language item before TranslateForm runs on the form
                    // below.
                    _MnuChangeLanguage[vCount].Tag = "DoNotTranslate";
                    mnuLanguage.DropDown.Items.Add(_MnuChangeLanguage[vCount]);
                    _MnuChangeLanguage[vCount].Click += new EventHandler(mnuChangeLanguage_Click);
                }

                //The translation class is static, so I have to translate here the list
        
                CTXTranslations.TranslateForm(this);

                // Set after TranslateForm so these composed texts, a translated word plus the
                // number, are what the labels keep.
                lblASelection1.Text = CTXTranslations.GetString("Selection") + " 1";
                lblASelection2.Text = CTXTranslations.GetString("Selection") + " 2";

                // A caller-supplied manager is used as is; otherwise a new one is created here
                // before any settings are read.
                if (!_ExternalDrv)
                {
                    _Drv = new CTXManager();
                }

                // Unit formats shared across the controls below; the trailing comment on each
                // assignment names the unit intended for that field.
                Unit vUnitNull = new Unit(0, "mm", "mm", 1, 0, 0, false, true);
                Unit vUnitTime = new Unit(0, "sec", "sec", E_UnitShowType.DaysMinutesSeconds, 60, 60, 1, "min", 0, 0, false, true);
                Unit vUnitPercentage = new Unit(0, "perc", "%", 1, 0, 2, false, true);
                Unit vUnitNoType = new Unit(0, "int", "", 1, 0, 0, false, true);
                Unit vUnitTenthOfSecond = new Unit(0, "dsec", "sec", 10, 0, 1, false, true);
                Unit vUnitLiters = new Unit(0, "Lt", "Lt", 1000, 0, 5, false, true);
                Unit vUnitNoName = new Unit(0, "Null", "", 1, 0, 0, false, true);

                utCheckForRightCanOffset.SetUnitFormat(vUnitNull);//mm
                utOscillationOffsetFromTop.SetUnitFormat(vUnitNull);//mm
                utShaftDownPosition.SetUnitFormat(vUnitNull);//mm
                utShaftUpPosition.SetUnitFormat(vUnitNull);//mm
                utWashNozzleDownPosition.SetUnitFormat(vUnitNull);//mm
                utWashNozzleUpPosition.SetUnitFormat(vUnitNull);//mm
                utShaftAgitationPosition.SetUnitFormat(vUnitNoType);//int
                utShaftWashPosition.SetUnitFormat(vUnitNoType);//int
                utSpeedMax.SetUnitFormat(vUnitPercentage);//ok
                utSpeedMin.SetUnitFormat(vUnitPercentage);//ok
                utWashInactivityTime.SetUnitFormat(vUnitTime);//ok
                utPHighSpeed.SetUnitFormat(vUnitPercentage);//ok
                utPLowSpeed.SetUnitFormat(vUnitPercentage);//ok
                utPOscillationUpPosition.SetUnitFormat(vUnitPercentage);
                utPVibrationTime.SetUnitFormat(vUnitTenthOfSecond);//ok
                utPVibrationTimeLastCan.SetUnitFormat(vUnitTenthOfSecond);//ok
                utPWashingTime.SetUnitFormat(vUnitTenthOfSecond);//ok
                utPOscillationDownPosition.SetUnitFormat(vUnitNull);//mm
                utPAgitationTime.SetUnitFormat(vUnitTenthOfSecond);//ok
                utExcludeCapacityRange.SetUnitFormat(vUnitLiters);
                utPBCDOpt1.SetUnitFormat(vUnitNoName);//ok
                utPBCDOpt2.SetUnitFormat(vUnitNoName);//ok
                utPOscillationDownWaitingTime.SetUnitFormat(vUnitTenthOfSecond);//ok
                utPOscillationSpeedPerc.SetUnitFormat(vUnitPercentage);//ok
                utPOscillationUpWaitingTime.SetUnitFormat(vUnitTenthOfSecond);//ok
                utPUINTOpt1.SetUnitFormat(vUnitNoName);//ok
                utPUINTOpt2.SetUnitFormat(vUnitNoName);//ok
                utPUINTOpt3.SetUnitFormat(vUnitNoName);//ok
                utPVibrationPosition.SetUnitFormat(vUnitNull);//mm
                utSBCDOpt1.SetUnitFormat(vUnitNoName);//ok
                utSBCDOpt2.SetUnitFormat(vUnitNoName);//ok
                utSUINTOpt1.SetUnitFormat(vUnitNoName);//ok
                utSUINTOpt2.SetUnitFormat(vUnitNoName);//ok

                cboBaudRate.Items.Clear();
                // Starts at 1200 and doubles six times, giving 1200, 2400, 4800, 9600, 19200 and
                // 38400; index 3 is 9600, the fallback used in LoadSettingsFromClass.
                int vBaudRate = 1200;
                for (vCount = 0; vCount < 6; ++vCount)
                {
                    cboBaudRate.Items.Add(vBaudRate.ToString());
                    vBaudRate *= 2;
                }

                cboHostType.Items.Clear();
                // Each name's position in the combo is later treated as the enum value, by casting
                // in both LoadSettingsFromClass and SaveSettingsOnClass. The mapping holds only
                // while E_CTXHostType values run 0, 1, 2 and so on in this same order.
                string[] vHostTypes = Enum.GetNames(typeof(E_CTXHostType));
                for (vCount = 0; vCount < vHostTypes.Length; ++vCount)
                {
                    cboHostType.Items.Add(vHostTypes[vCount]);
                }

                // Settings first, then the program list; LoadProgramList itself ends by loading
                // the selected program into the detail tab.
                LoadSettingsFromClass();
                LoadProgramList();

                // The exclusions group is hidden and sized and placed exactly over
                // tabProgramDetail, so it can take the detail tab's place when shown.
                grExclusions.Visible = false;
                grExclusions.Size = tabProgramDetail.Size;
                grExclusions.Location = tabProgramDetail.Location;
            }
            catch (Exception ex)
            {
                // Passes the failure to frmCTXConfigurator_Load, which reports it to the user.
                throw ex;
            }
        }


        /// <summary>
        /// Any failure during initialization is shown as an error message instead of escaping the
        /// Load event.
        /// </summary>
        private void frmCTXConfigurator_Load(object sender, EventArgs e)
        {
            try
            {
                OnInitialize();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Asks about the program list first, then about the settings, and asks the second question
        /// only if the first was answered Yes. Answering No switches to the tab at index 0 or 1 and
        /// cancels the close. Answering Yes to every question lets the form close and discards the
        /// unsaved in-memory edits.
        /// </summary>
        private void frmCTXConfigurator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                bool vNeedToKeepOpen = false;

                if (_NeedToSaveProgramList)
                {
                    string vMessage = CTXTranslations.GetString("ProgramList", "Program List") + " " +
                                      CTXTranslations.GetString("ModifiedNotSaved", "modified, but not saved") + ".\r\n" +
                                      CTXTranslations.GetString("ExitWithoutSaving", "Exit without saving?");

                    if (MessageBox.Show(vMessage, CTXTranslations.GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        tabConfigurator.SelectedIndex = 0;
                        vNeedToKeepOpen = true;
                    }
                }

                // Skipped once the user has chosen to stay, so only one question is asked per
                // close attempt.
                if (!vNeedToKeepOpen && _NeedToSaveSettings)
                {
                    string vMessage = CTXTranslations.GetString("Settings")  + " " + 
                                      CTXTranslations.GetString("ModifiedNotSaved", "modified, but not saved") + ".\r\n" +
                                      CTXTranslations.GetString("ExitWithoutSaving", "Exit without saving?");

                    if (MessageBox.Show(vMessage, CTXTranslations.GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        tabConfigurator.SelectedIndex = 1;
                        vNeedToKeepOpen = true;
                    }
                }

                // True cancels the close and keeps the form open on the tab chosen above; false
                // lets it close.
                e.Cancel = vNeedToKeepOpen;
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        #region Information
        /// <summary>
        /// Copies every settings field into its control while _LoadingSettings is set. The flag is
        /// cleared on both the normal path and the exception path before rethrowing.
        /// </summary>
        private void LoadSettingsFromClass()
        {
            try
            {
                _LoadingSettings = true;

                CTXSettings vSettings = _Drv.CTXDriver.Settings;

                utCheckForRightCanOffset.Number = vSettings.CheckForRightCanOffset;
                utOscillationOffsetFromTop.Number = vSettings.OscillationMinOffsetFromTop;
                utShaftAgitationPosition.Number = vSettings.PositionAgitation;
                utShaftDownPosition.Number = vSettings.PositionDown;
                utShaftUpPosition.Number = vSettings.PositionUp;
                utShaftWashPosition.Number = vSettings.PositionWash;
                utWashNozzleDownPosition.Number = vSettings.WashNozzleDownPosition;
                utWashNozzleUpPosition.Number = vSettings.WashNozzleUpPosition;
                utSpeedMax.Number = (vSettings.SpeedMaxPerc);
                utSpeedMin.Number = (vSettings.SpeedMinPerc);
                utWashInactivityTime.Number = vSettings.WashInactivityTimeSec;
                checkCanSensor.Checked = vSettings.CanSensorEnabled;
                checkVibrator.Checked = vSettings.VibratorEnabled;
                checkWashInactivityTimeEnabled.Checked = vSettings.WashInactivityEnabled;
                checkWashManagementEnabled.Checked = vSettings.WashingManagementEnabled;

                bool vFound = false;
                // Parses each baud item and stops at the first one equal to the stored rate. For
                // example, a stored 9600 matches item 3.
                for (int vCount = 0; vCount < cboBaudRate.Items.Count && !vFound; ++vCount)
                {
                    if (int.Parse(cboBaudRate.Items[vCount].ToString()) == vSettings.BaudRate)
                    {
                        vFound = true;
                        cboBaudRate.SelectedIndex = vCount;
                    }
                }
                // When the stored rate matches no item, the current selection is kept if there is
                // one; otherwise it falls back to index 3 (9600).
                if (!vFound && cboBaudRate.SelectedIndex < 0)
                {
                    cboBaudRate.SelectedIndex = 3;
                }
                
                vFound = false;
                // The enum value is used directly as the combo index. An out-of-range value, such
                // as 7 with four names, selects the last item (index 3).
                int vHostTypeIndx = (int)(vSettings.HostType);
                if (vHostTypeIndx >= 0 && vHostTypeIndx < cboHostType.Items.Count)
                {
                    vFound = true;
                    cboHostType.SelectedIndex = vHostTypeIndx;
                }
                if (!vFound)
                {
                    cboHostType.SelectedIndex = cboHostType.Items.Count - 1;
                }

                utSBCDOpt1.Number = vSettings.BCDOptional1;
                utSBCDOpt2.Number = vSettings.BCDOptional2;
                utSUINTOpt1.Number = vSettings.UINTOptional1;
                utSUINTOpt2.Number = vSettings.UINTOptional2;
                checkSFLAGOpt1.Checked = vSettings.FlagOptional1;
                checkSFLAGOpt2.Checked = vSettings.FlagOptional2;
                checkSFLAGOpt3.Checked = vSettings.FlagOptional3;
                txtSBCDOpt1.Text = vSettings.BCDOptional1Description;
                txtSBCDOpt2.Text = vSettings.BCDOptional2Description;
                txtSUINTOpt1.Text = vSettings.UINTOptional1Description;
                txtSUINTOpt2.Text = vSettings.UINTOptional2Description;
                txtSFLAGOpt1.Text = vSettings.FlagOptional1Description;
                txtSFLAGOpt2.Text = vSettings.FlagOptional2Description;
                txtSFLAGOpt3.Text = vSettings.FlagOptional3Description;
                checkAutoWash.Checked = vSettings.AutomaticWashingEnable;
                // Called after every wash-related checkbox has been filled, so it sees the loaded
                // values and not the ones left from before.
                ManageWashElementsEnable();

                _LoadingSettings = false;
            }
            catch (Exception ex)
            {
                _LoadingSettings = false;
                throw ex;
            }
        }

        /// <summary>
        /// Writes the controls back into the shared CTXSettings object and persists it. The (int)
        /// casts drop any fractional part, so 12.7 is stored as 12, while the speed percentages are
        /// assigned without a cast. int.Parse throws if the baud text is not a whole number, and
        /// then Save is never reached.
        /// </summary>
        private void SaveSettingsOnClass()
        {
            try
            {
                CTXSettings vSettings = _Drv.CTXDriver.Settings;

                vSettings.CheckForRightCanOffset = (int)(utCheckForRightCanOffset.Number);
                vSettings.OscillationMinOffsetFromTop = (int) (utOscillationOffsetFromTop.Number);
                vSettings.PositionAgitation = (int)(utShaftAgitationPosition.Number);
                vSettings.PositionDown = (int)(utShaftDownPosition.Number);
                vSettings.PositionUp = (int)(utShaftUpPosition.Number);
                vSettings.PositionWash = (int)(utShaftWashPosition.Number);
                vSettings.WashNozzleDownPosition = (int)(utWashNozzleDownPosition.Number);
                vSettings.WashNozzleUpPosition = (int)(utWashNozzleUpPosition.Number);
                vSettings.SpeedMaxPerc = utSpeedMax.Number;
                vSettings.SpeedMinPerc = utSpeedMin.Number;
                vSettings.WashInactivityTimeSec = (int)(utWashInactivityTime.Number);
                vSettings.CanSensorEnabled = checkCanSensor.Checked;
                vSettings.VibratorEnabled = checkVibrator.Checked;
                vSettings.WashInactivityEnabled = checkWashInactivityTimeEnabled.Checked;
                vSettings.WashingManagementEnabled = checkWashManagementEnabled.Checked;
                vSettings.BaudRate = int.Parse(cboBaudRate.Text);
                // Inverse of the cast in LoadSettingsFromClass: the selected position becomes the
                // enum value.
                vSettings.HostType = (E_CTXHostType)(cboHostType.SelectedIndex);
                vSettings.BCDOptional1 = (int)(utSBCDOpt1.Number);
                vSettings.BCDOptional2 = (int)(utSBCDOpt2.Number);
                vSettings.UINTOptional1 = (int)(utSUINTOpt1.Number);
                vSettings.UINTOptional2 = (int)(utSUINTOpt2.Number);
                vSettings.FlagOptional1 = checkSFLAGOpt1.Checked;
                vSettings.FlagOptional2 = checkSFLAGOpt2.Checked;
                vSettings.FlagOptional3 = checkSFLAGOpt3.Checked;
                vSettings.BCDOptional1Description = txtSBCDOpt1.Text;
                vSettings.BCDOptional2Description = txtSBCDOpt2.Text;
                vSettings.UINTOptional1Description = txtSUINTOpt1.Text;
                vSettings.UINTOptional2Description = txtSUINTOpt2.Text;
                vSettings.FlagOptional1Description = txtSFLAGOpt1.Text;
                vSettings.FlagOptional2Description = txtSFLAGOpt2.Text;
                vSettings.FlagOptional3Description = txtSFLAGOpt3.Text;
                vSettings.AutomaticWashingEnable = checkAutoWash.Checked;

                // Persisting happens only here; the assignments above change the in-memory
                // settings object only.
                vSettings.Save();

                // Cleared only after Save returns, so a failed save leaves the form still asking
                // on close.
                _NeedToSaveSettings = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Program List
        /// <summary>
        /// Row of the program whose values are currently in the detail controls, or -1 for none.
        /// SavePreviousProgram writes back to this row, and the association list is read from it.
        /// </summary>
        private int _PreviousProgramIndex = -1;

        /// <summary>
        /// Rebuilds the program grid from _Drv.ProgramList codes and restores the previous
        /// selection, clamped to the new length. For example, with an index of 5 and 3 programs,
        /// row 2 is selected; with an empty list the index becomes -1 and nothing is selected.
        /// </summary>
        private void LoadProgramList()
        {
            try
            {
                _LoadingProgramList = true;

                // Layout is suspended while rows are cleared and added one at a time, then resumed
                // once at the end.
                dgProgramLst.SuspendLayout();
                dgProgramLst.Rows.Clear();
                for (int vCount = 0; vCount < _Drv.ProgramList.Count; ++vCount)
                {
                    dgProgramLst.Rows.Add();
                    dgProgramLst.Rows[vCount].Cells[0].Value = _Drv.ProgramList[vCount].Code;
                }

                if (_PreviousProgramIndex >= _Drv.ProgramList.Count)
                {
                    _PreviousProgramIndex = _Drv.ProgramList.Count - 1;
                }
                // Both bounds are checked because the index may still be -1 after clamping.
                if (_PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count)
                {
                    dgProgramLst.ClearSelection();
                    dgProgramLst.Rows[_PreviousProgramIndex].Selected = true;
                }

                dgProgramLst.ResumeLayout(true);

                // Cleared before LoadCurrentProgram, because that method returns early while the
                // flag is true.
                _LoadingProgramList = false;

                LoadCurrentProgram();
            }
            catch (Exception ex)
            {
                _LoadingProgramList = false;
                throw ex;
            }
        }


        /// <summary>
        /// Loads the program at the first selected cell's row into the detail controls and records
        /// that row in _PreviousProgramIndex. It does nothing while the grid is being rebuilt. With
        /// no selection it disables the detail tab and resets the index to -1.
        /// </summary>
        private void LoadCurrentProgram()
        {
            try
            {
                if (!_LoadingProgramList)
                {
                    _LoadingCurrentProgram = true;

                    if (dgProgramLst.SelectedCells.Count > 0)
                    {
                        int vRowIndx = dgProgramLst.SelectedCells[0].RowIndex;
                        _PreviousProgramIndex = vRowIndx;

                        // The grid row index is used directly as the program list index, which
                        // holds because LoadProgramList adds exactly one row per program, in
                        // order.
                        CTXAgitationProgram vProg = _Drv.ProgramList[vRowIndx];

                        txtPCode.Text = vProg.Code;
                        txtPDescription.Text = vProg.Description;

                        utPAgitationTime.Number = vProg.PLCFormula.Product.AgitationTimeDS;
                        utPHighSpeed.Number = vProg.PLCFormula.Product.RotationHighSpeedPerc;
                        utPLowSpeed.Number = vProg.PLCFormula.Product.RotationLowSpeedPerc;
                        utPOscillationDownPosition.Number = vProg.PLCFormula.Product.OscillationLowPosition;
                        utPOscillationUpPosition.Number = vProg.PLCFormula.Product.OscillationHighPosition;
                        utPVibrationTime.Number = vProg.PLCFormula.Product.VibrationTimeDS;
                        utPVibrationTimeLastCan.Number = vProg.PLCFormula.Product.VibrationTimeLastCanDS;
                        utPWashingTime.Number = vProg.PLCFormula.Product.WashTimeDS;
                        utPBCDOpt1.Number = vProg.PLCFormula.OptionalParameters.BCDOpt1;
                        utPBCDOpt2.Number = vProg.PLCFormula.OptionalParameters.BCDOpt2;
                        utPOscillationDownWaitingTime.Number = vProg.PLCProduct.OscillationDownWaitingTimeDS;
                        utPOscillationSpeedPerc.Number = vProg.PLCProduct.OscillationSpeedPerc;
                        utPOscillationUpWaitingTime.Number = vProg.PLCProduct.OscillationUpWaitingTimeDS;
                        utPUINTOpt1.Number = vProg.PLCFormula.OptionalParameters.UINTOpt1;
                        utPUINTOpt2.Number = vProg.PLCFormula.OptionalParameters.UINTOpt2;
                        utPUINTOpt3.Number = vProg.PLCFormula.OptionalParameters.UINTOpt3;
                        utPVibrationPosition.Number = vProg.PLCCan.VibrationPosition;
                        // The optional descriptions belong to the program list as a whole, so
                        // every program shows the same texts.
                        txtPBCDOpt1.Text = _Drv.ProgramList.OptionalDescriptions.BCDOptional1Description;
                        txtPBCDOpt2.Text = _Drv.ProgramList.OptionalDescriptions.BCDOptional2Description;
                        txtPUINTOpt1.Text = _Drv.ProgramList.OptionalDescriptions.UINTOptional1Description;
                        txtPUINTOpt2.Text = _Drv.ProgramList.OptionalDescriptions.UINTOptional2Description;
                        txtPUINTOpt3.Text = _Drv.ProgramList.OptionalDescriptions.UINTOptional3Description;

                        tabProgramDetail.Enabled = true;
                    }
                    else
                    {
                        tabProgramDetail.Enabled = false;
                        _PreviousProgramIndex = -1;
                    }
                    _LoadingCurrentProgram = false;
                }
            }
            catch (Exception ex)
            {
                _LoadingCurrentProgram = false;
                throw ex;
            }
        }

        /// <summary>
        /// Writes the detail controls back into the program at _PreviousProgramIndex, in memory
        /// only. It must run before LoadCurrentProgram moves to another row; otherwise the controls
        /// are overwritten with the new program and the edits are lost. It does nothing when the
        /// detail tab is disabled or the index is out of range.
        /// </summary>
        private void SavePreviousProgram()
        {
            try
            {
                if (tabProgramDetail.Enabled)
                {
                    if (_PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count)
                    {
                        CTXAgitationProgram vProg = _Drv.ProgramList[_PreviousProgramIndex];

                        vProg.Code = txtPCode.Text;
                        vProg.Description = txtPDescription.Text;
                        
                        // The (int) casts drop fractional parts, so a tenths-of-second value of
                        // 15.6 is stored as 15; the speed percentages keep full precision.
                        vProg.PLCFormula.Product.AgitationTimeDS = (int)(utPAgitationTime.Number);
                        vProg.PLCFormula.Product.RotationHighSpeedPerc = utPHighSpeed.Number;
                        vProg.PLCFormula.Product.RotationLowSpeedPerc = utPLowSpeed.Number;
                        vProg.PLCFormula.Product.OscillationLowPosition = (int)(utPOscillationDownPosition.Number);
                        vProg.PLCFormula.Product.OscillationHighPosition = (int)(utPOscillationUpPosition.Number);
                        vProg.PLCFormula.Product.VibrationTimeDS = (int)(utPVibrationTime.Number);
                        vProg.PLCFormula.Product.VibrationTimeLastCanDS = (int)(utPVibrationTimeLastCan.Number);
                        vProg.PLCFormula.Product.WashTimeDS = (int)(utPWashingTime.Number);
                        vProg.PLCFormula.OptionalParameters.BCDOpt1 = (int)(utPBCDOpt1.Number);
                        vProg.PLCFormula.OptionalParameters.BCDOpt2 = (int)(utPBCDOpt2.Number);
                        vProg.PLCProduct.OscillationDownWaitingTimeDS = (int)(utPOscillationDownWaitingTime.Number);
                        vProg.PLCProduct.OscillationSpeedPerc = utPOscillationSpeedPerc.Number;
                        vProg.PLCProduct.OscillationUpWaitingTimeDS = (int)(utPOscillationUpWaitingTime.Number);
                        vProg.PLCFormula.OptionalParameters.UINTOpt1 = (int)(utPUINTOpt1.Number);
                        vProg.PLCFormula.OptionalParameters.UINTOpt2 = (int)(utPUINTOpt2.Number);
                        vProg.PLCFormula.OptionalParameters.UINTOpt3 = (int)(utPUINTOpt3.Number);
                        vProg.PLCCan.VibrationPosition = (int)(utPVibrationPosition.Number);
                        // Writing these list-wide texts changes the descriptions shown for every
                        // program, not just the current one.
                        _Drv.ProgramList.OptionalDescriptions.BCDOptional1Description = txtPBCDOpt1.Text;
                        _Drv.ProgramList.OptionalDescriptions.BCDOptional2Description = txtPBCDOpt2.Text;
                        _Drv.ProgramList.OptionalDescriptions.UINTOptional1Description = txtPUINTOpt1.Text;
                        _Drv.ProgramList.OptionalDescriptions.UINTOptional2Description = txtPUINTOpt2.Text;
                        _Drv.ProgramList.OptionalDescriptions.UINTOptional3Description = txtPUINTOpt3.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Association
        /// <summary>
        /// Row of the association shown in grAssociation, within the program at
        /// _PreviousProgramIndex, or -1 for none.
        /// </summary>
        private int _PreviousAssociationIndex = -1;

        /// <summary>
        /// Rebuilds the association grid for the current program, restores the clamped previous
        /// selection, and then loads that association. When no valid program is selected, the grid
        /// and controls are left untouched.
        /// </summary>
        private void LoadAssociationList()
        {
            try
            {
                if (_PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count)
                {
                    _LoadingAssociationList = true;

                    dgAssociationList.SuspendLayout();
                    dgAssociationList.Rows.Clear();
                    for (int vCount = 0; vCount < _Drv.ProgramList[_PreviousProgramIndex].AssociationList.Count; ++vCount)
                    {
                        dgAssociationList.Rows.Add();
                        dgAssociationList.Rows[vCount].Cells[0].Value = _Drv.ProgramList[_PreviousProgramIndex].AssociationList[vCount].Code;
                    }

                    // Clamped the same way as the program index: 4 with 2 associations becomes 1,
                    // and an empty list gives -1.
                    if (_PreviousAssociationIndex >= _Drv.ProgramList[_PreviousProgramIndex].AssociationList.Count)
                    {
                        _PreviousAssociationIndex = _Drv.ProgramList[_PreviousProgramIndex].AssociationList.Count - 1;
                    }
                    if (_PreviousAssociationIndex >= 0 && _PreviousAssociationIndex < _Drv.ProgramList[_PreviousProgramIndex].AssociationList.Count)
                    {
                        dgAssociationList.ClearSelection();
                        dgAssociationList.Rows[_PreviousAssociationIndex].Selected = true;
                    }

                    dgAssociationList.ResumeLayout(true);

                    // Cleared before LoadCurrentAssociation, which skips its work while this flag
                    // is set.
                    _LoadingAssociationList = false;

                    LoadCurrentAssociation();
                }
            }
            catch (Exception ex)
            {
                _LoadingAssociationList = false;
                throw ex;
            }
        }

        /// <summary>
        /// Shows the association at the first selected row in the code, base code and selection
        /// controls. It needs both the list flag cleared and a valid program index. With no
        /// selection it disables grAssociation and resets the association index to -1.
        /// </summary>
        private void LoadCurrentAssociation()
        {
            try
            {
                if (!_LoadingAssociationList && _PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count)
                {
                    _LoadingCurrentAssociation = true;

                    if (dgAssociationList.SelectedCells.Count > 0)
                    {
                        int vRowIndx = dgAssociationList.SelectedCells[0].RowIndex;
                        _PreviousAssociationIndex = vRowIndx;

                        // Indexed through _PreviousProgramIndex, so it always reads the
                        // association list of the program currently shown in the detail tab.
                        CTXProgramAssociation vAss = _Drv.ProgramList[_PreviousProgramIndex].AssociationList[vRowIndx];

                        txtACode.Text = vAss.Code;
                        cboABaseCode.Text = vAss.BaseCode;
                        cboASelection1.Text = vAss.Selection1;
                        cboASelection2.Text = vAss.Selection2;

                        grAssociation.Enabled = true;
                    }
                    else
                    {
                        grAssociation.Enabled = false;
                        _PreviousAssociationIndex = -1;
                    }
                    _LoadingCurrentAssociation = false;
                }
            }
            catch (Exception ex)
            {
                _LoadingCurrentAssociation = false;
                throw ex;
            }
        }
        #endregion
    }
}
