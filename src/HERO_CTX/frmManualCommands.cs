/*
 * Manual commands dialog: puts the driver in Manual mode while it is open and back to the mode it
 * had when it closes. Each check box drives one manual command of CTXManualCommands, each number
 * box one manual setting; both are written on the PLC as they change.
 */
using System;
using System.Windows.Forms;
using HERO_CTXTranslations;
using HERO_UnitText;

namespace HERO_CTX
{
    public class frmManualCommands : Form
    {
        /// <summary>
        /// Driver whose ManualCommands object every handler reads and writes; the constructor
        /// stores it before Load runs.
        /// </summary>
        CTXDrv _Drv;
        /// <summary>
        /// Mode read in Load just before switching to Manual, and restored by FormClosing; if Load
        /// fails before reading it, it keeps the enum's default value.
        /// </summary>
        E_CTXMode _PreviousMode;
        /// <summary>
        /// True while LoadCommands or LoadSettings copy driver values into the controls, so the
        /// CheckedChanged and NumberChanged events those assignments raise do not write the same
        /// values back.
        /// </summary>
        bool _Loading;

        private System.ComponentModel.IContainer components = null;
        private GroupBox grCommands;
        private CheckBox checkMotorRotation;
        private CheckBox checkShaftUp;
        private CheckBox checkShaftDown;
        private CheckBox checkShaftAgitation;
        private CheckBox checkShaftWash;
        private CheckBox checkWashPump;
        private CheckBox checkLights;
        private CheckBox checkVibration;
        private CheckBox checkGoVerticalPosition;
        private GroupBox grSettings;
        private Label lblRotationSpeed;
        private UnitRichTextBox utRotationSpeed;
        private Label lblShaftSpeed;
        private UnitRichTextBox utShaftSpeed;
        private Label lblVerticalPositionSetPoint;
        private UnitRichTextBox utVerticalPositionSetPoint;
        private Button btnExit;

        /// <summary>
        /// Only stores the driver; the mode change and PLC read wait until Load.
        /// </summary>
        public frmManualCommands(CTXDrv pDrv)
        {
            InitializeComponent();
            _Drv = pDrv;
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
            this.grCommands = new System.Windows.Forms.GroupBox();
            this.checkMotorRotation = new System.Windows.Forms.CheckBox();
            this.checkShaftUp = new System.Windows.Forms.CheckBox();
            this.checkShaftDown = new System.Windows.Forms.CheckBox();
            this.checkShaftAgitation = new System.Windows.Forms.CheckBox();
            this.checkShaftWash = new System.Windows.Forms.CheckBox();
            this.checkWashPump = new System.Windows.Forms.CheckBox();
            this.checkLights = new System.Windows.Forms.CheckBox();
            this.checkVibration = new System.Windows.Forms.CheckBox();
            this.checkGoVerticalPosition = new System.Windows.Forms.CheckBox();
            this.grSettings = new System.Windows.Forms.GroupBox();
            this.lblRotationSpeed = new System.Windows.Forms.Label();
            this.utRotationSpeed = new HERO_UnitText.UnitRichTextBox();
            this.lblShaftSpeed = new System.Windows.Forms.Label();
            this.utShaftSpeed = new HERO_UnitText.UnitRichTextBox();
            this.lblVerticalPositionSetPoint = new System.Windows.Forms.Label();
            this.utVerticalPositionSetPoint = new HERO_UnitText.UnitRichTextBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.grCommands.SuspendLayout();
            this.grSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // grCommands
            // 
            this.grCommands.Controls.Add(this.checkMotorRotation);
            this.grCommands.Controls.Add(this.checkShaftUp);
            this.grCommands.Controls.Add(this.checkShaftDown);
            this.grCommands.Controls.Add(this.checkShaftAgitation);
            this.grCommands.Controls.Add(this.checkShaftWash);
            this.grCommands.Controls.Add(this.checkWashPump);
            this.grCommands.Controls.Add(this.checkLights);
            this.grCommands.Controls.Add(this.checkVibration);
            this.grCommands.Controls.Add(this.checkGoVerticalPosition);
            this.grCommands.Location = new System.Drawing.Point(12, 12);
            this.grCommands.Name = "grCommands";
            this.grCommands.Size = new System.Drawing.Size(240, 250);
            this.grCommands.TabIndex = 0;
            this.grCommands.TabStop = false;
            this.grCommands.Tag = "Commands";
            this.grCommands.Text = "Commands";
            // 
            // checkMotorRotation
            // 
            this.checkMotorRotation.Location = new System.Drawing.Point(12, 20);
            this.checkMotorRotation.Name = "checkMotorRotation";
            this.checkMotorRotation.Size = new System.Drawing.Size(220, 22);
            this.checkMotorRotation.TabIndex = 0;
            this.checkMotorRotation.Tag = "MotorRotation";
            this.checkMotorRotation.Text = "Motor rotation";
            this.checkMotorRotation.UseVisualStyleBackColor = true;
            this.checkMotorRotation.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkShaftUp
            // 
            this.checkShaftUp.Location = new System.Drawing.Point(12, 45);
            this.checkShaftUp.Name = "checkShaftUp";
            this.checkShaftUp.Size = new System.Drawing.Size(220, 22);
            this.checkShaftUp.TabIndex = 1;
            this.checkShaftUp.Tag = "ShaftUp";
            this.checkShaftUp.Text = "Shaft up";
            this.checkShaftUp.UseVisualStyleBackColor = true;
            this.checkShaftUp.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkShaftDown
            // 
            this.checkShaftDown.Location = new System.Drawing.Point(12, 70);
            this.checkShaftDown.Name = "checkShaftDown";
            this.checkShaftDown.Size = new System.Drawing.Size(220, 22);
            this.checkShaftDown.TabIndex = 2;
            this.checkShaftDown.Tag = "ShaftDown";
            this.checkShaftDown.Text = "Shaft down";
            this.checkShaftDown.UseVisualStyleBackColor = true;
            this.checkShaftDown.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkShaftAgitation
            // 
            this.checkShaftAgitation.Location = new System.Drawing.Point(12, 95);
            this.checkShaftAgitation.Name = "checkShaftAgitation";
            this.checkShaftAgitation.Size = new System.Drawing.Size(220, 22);
            this.checkShaftAgitation.TabIndex = 3;
            this.checkShaftAgitation.Tag = "ShaftAgitationPosition";
            this.checkShaftAgitation.Text = "Shaft agitation position";
            this.checkShaftAgitation.UseVisualStyleBackColor = true;
            this.checkShaftAgitation.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkShaftWash
            // 
            this.checkShaftWash.Location = new System.Drawing.Point(12, 120);
            this.checkShaftWash.Name = "checkShaftWash";
            this.checkShaftWash.Size = new System.Drawing.Size(220, 22);
            this.checkShaftWash.TabIndex = 4;
            this.checkShaftWash.Tag = "ShaftWashPosition";
            this.checkShaftWash.Text = "Shaft wash position";
            this.checkShaftWash.UseVisualStyleBackColor = true;
            this.checkShaftWash.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkWashPump
            // 
            this.checkWashPump.Location = new System.Drawing.Point(12, 145);
            this.checkWashPump.Name = "checkWashPump";
            this.checkWashPump.Size = new System.Drawing.Size(220, 22);
            this.checkWashPump.TabIndex = 5;
            this.checkWashPump.Tag = "WashPump";
            this.checkWashPump.Text = "Wash pump";
            this.checkWashPump.UseVisualStyleBackColor = true;
            this.checkWashPump.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkLights
            // 
            this.checkLights.Location = new System.Drawing.Point(12, 170);
            this.checkLights.Name = "checkLights";
            this.checkLights.Size = new System.Drawing.Size(220, 22);
            this.checkLights.TabIndex = 6;
            this.checkLights.Tag = "Lights";
            this.checkLights.Text = "Lights";
            this.checkLights.UseVisualStyleBackColor = true;
            this.checkLights.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkVibration
            // 
            this.checkVibration.Location = new System.Drawing.Point(12, 195);
            this.checkVibration.Name = "checkVibration";
            this.checkVibration.Size = new System.Drawing.Size(220, 22);
            this.checkVibration.TabIndex = 7;
            this.checkVibration.Tag = "Vibration";
            this.checkVibration.Text = "Vibration";
            this.checkVibration.UseVisualStyleBackColor = true;
            this.checkVibration.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // checkGoVerticalPosition
            // 
            this.checkGoVerticalPosition.Location = new System.Drawing.Point(12, 220);
            this.checkGoVerticalPosition.Name = "checkGoVerticalPosition";
            this.checkGoVerticalPosition.Size = new System.Drawing.Size(220, 22);
            this.checkGoVerticalPosition.TabIndex = 8;
            this.checkGoVerticalPosition.Tag = "GoVerticalPosition";
            this.checkGoVerticalPosition.Text = "Go to vertical position";
            this.checkGoVerticalPosition.UseVisualStyleBackColor = true;
            this.checkGoVerticalPosition.CheckedChanged += new System.EventHandler(this._checkCommand_CheckedChanged);
            // 
            // grSettings
            // 
            this.grSettings.Controls.Add(this.lblRotationSpeed);
            this.grSettings.Controls.Add(this.utRotationSpeed);
            this.grSettings.Controls.Add(this.lblShaftSpeed);
            this.grSettings.Controls.Add(this.utShaftSpeed);
            this.grSettings.Controls.Add(this.lblVerticalPositionSetPoint);
            this.grSettings.Controls.Add(this.utVerticalPositionSetPoint);
            this.grSettings.Location = new System.Drawing.Point(262, 12);
            this.grSettings.Name = "grSettings";
            this.grSettings.Size = new System.Drawing.Size(200, 250);
            this.grSettings.TabIndex = 1;
            this.grSettings.TabStop = false;
            this.grSettings.Tag = "Settings";
            this.grSettings.Text = "Settings";
            // 
            // lblRotationSpeed
            // 
            this.lblRotationSpeed.Location = new System.Drawing.Point(12, 20);
            this.lblRotationSpeed.Name = "lblRotationSpeed";
            this.lblRotationSpeed.Size = new System.Drawing.Size(176, 15);
            this.lblRotationSpeed.TabIndex = 0;
            this.lblRotationSpeed.Tag = "RotationSpeed";
            this.lblRotationSpeed.Text = "Rotation speed";
            // 
            // utRotationSpeed
            // 
            this.utRotationSpeed.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
            this.utRotationSpeed.FixedHeight = false;
            this.utRotationSpeed.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
            this.utRotationSpeed.Location = new System.Drawing.Point(12, 38);
            this.utRotationSpeed.MaxLimit = 100;
            this.utRotationSpeed.MaxLimitEnable = true;
            this.utRotationSpeed.MaxLimitIncluded = true;
            this.utRotationSpeed.MinLimit = 0;
            this.utRotationSpeed.MinLimitEnable = true;
            this.utRotationSpeed.MinLimitIncluded = true;
            this.utRotationSpeed.Multiline = false;
            this.utRotationSpeed.Name = "utRotationSpeed";
            this.utRotationSpeed.Size = new System.Drawing.Size(176, 21);
            this.utRotationSpeed.TabIndex = 1;
            this.utRotationSpeed.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
            // 
            // lblShaftSpeed
            // 
            this.lblShaftSpeed.Location = new System.Drawing.Point(12, 70);
            this.lblShaftSpeed.Name = "lblShaftSpeed";
            this.lblShaftSpeed.Size = new System.Drawing.Size(176, 15);
            this.lblShaftSpeed.TabIndex = 2;
            this.lblShaftSpeed.Tag = "ShaftSpeed";
            this.lblShaftSpeed.Text = "Shaft speed";
            // 
            // utShaftSpeed
            // 
            this.utShaftSpeed.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
            this.utShaftSpeed.FixedHeight = false;
            this.utShaftSpeed.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
            this.utShaftSpeed.Location = new System.Drawing.Point(12, 88);
            this.utShaftSpeed.MaxLimit = 100;
            this.utShaftSpeed.MaxLimitEnable = true;
            this.utShaftSpeed.MaxLimitIncluded = true;
            this.utShaftSpeed.MinLimit = 0;
            this.utShaftSpeed.MinLimitEnable = true;
            this.utShaftSpeed.MinLimitIncluded = true;
            this.utShaftSpeed.Multiline = false;
            this.utShaftSpeed.Name = "utShaftSpeed";
            this.utShaftSpeed.Size = new System.Drawing.Size(176, 21);
            this.utShaftSpeed.TabIndex = 3;
            this.utShaftSpeed.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
            // 
            // lblVerticalPositionSetPoint
            // 
            this.lblVerticalPositionSetPoint.Location = new System.Drawing.Point(12, 120);
            this.lblVerticalPositionSetPoint.Name = "lblVerticalPositionSetPoint";
            this.lblVerticalPositionSetPoint.Size = new System.Drawing.Size(176, 15);
            this.lblVerticalPositionSetPoint.TabIndex = 4;
            this.lblVerticalPositionSetPoint.Tag = "VerticalPositionSetPoint";
            this.lblVerticalPositionSetPoint.Text = "Vertical position set-point";
            // 
            // utVerticalPositionSetPoint
            // 
            this.utVerticalPositionSetPoint.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
            this.utVerticalPositionSetPoint.FixedHeight = false;
            this.utVerticalPositionSetPoint.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
            this.utVerticalPositionSetPoint.Location = new System.Drawing.Point(12, 138);
            this.utVerticalPositionSetPoint.MaxLimitEnable = false;
            this.utVerticalPositionSetPoint.MinLimit = 0;
            this.utVerticalPositionSetPoint.MinLimitEnable = true;
            this.utVerticalPositionSetPoint.MinLimitIncluded = true;
            this.utVerticalPositionSetPoint.Multiline = false;
            this.utVerticalPositionSetPoint.Name = "utVerticalPositionSetPoint";
            this.utVerticalPositionSetPoint.Size = new System.Drawing.Size(176, 21);
            this.utVerticalPositionSetPoint.TabIndex = 5;
            this.utVerticalPositionSetPoint.NumberChanged += new System.EventHandler(this._utSettings_NumberChanged);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(362, 272);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 30);
            this.btnExit.TabIndex = 2;
            this.btnExit.Tag = "Exit";
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmManualCommands
            // 
            this.ClientSize = new System.Drawing.Size(474, 312);
            this.Controls.Add(this.grCommands);
            this.Controls.Add(this.grSettings);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManualCommands";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "ManualCommands";
            this.Text = "Manual commands";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmManualCommands_FormClosing);
            this.Load += new System.EventHandler(this.frmManualCommands_Load);
            this.grCommands.ResumeLayout(false);
            this.grSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private void frmManualCommands_Load(object sender, EventArgs e)
        {
            try
            {
                CTXTranslations.TranslateForm(this);

                // Both speed boxes use a percent format, and the designer limits them to 0 to 100
                // inclusive; the set-point box uses millimetres and has only a lower limit of 0.
                utRotationSpeed.SetUnitFormat(new Unit(0, "perc", "%", 1, 0, 2, false, true));
                utShaftSpeed.SetUnitFormat(new Unit(0, "perc", "%", 1, 0, 2, false, true));
                utVerticalPositionSetPoint.SetUnitFormat(new Unit(0, "mm", "mm", 1, 0, 0, false, true));

                //CTXManualCommands acts only in Manual mode
                _PreviousMode = _Drv.Mode;
                // The previous mode must be read before this call, or FormClosing would restore
                // Manual instead of the mode the driver had.
                _Drv.ChangeMode(E_CTXMode.Manual);
                // Refreshes the settings from the PLC before LoadSettings copies them into the
                // boxes; the commands are read straight from their properties.
                _Drv.ManualCommands.GetSettingsFromPLC();

                // Each loader sets and clears _Loading itself, so the order of the two calls does
                // not matter.
                LoadCommands();
                LoadSettings();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        private void frmManualCommands_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //Pause can only be entered from Automatic
                if (_PreviousMode == E_CTXMode.Pause)
                    _Drv.ChangeMode(E_CTXMode.Automatic);
                // Previous Pause takes two steps, first Automatic, then Pause; previous Automatic
                // or Manual takes this single call.
                _Drv.ChangeMode(_PreviousMode);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        private void LoadCommands()
        {
            try
            {
                // The finally block clears the flag even if a property read throws; otherwise
                // every later user change would be ignored.
                _Loading = true;

                CTXManualCommands vCmd = _Drv.ManualCommands;
                // Each assignment raises _checkCommand_CheckedChanged, which does nothing while
                // _Loading is true.
                checkMotorRotation.Checked = vCmd.ManualCmdMotorRotation;
                checkShaftUp.Checked = vCmd.ManualCmdShaftUpPosition;
                checkShaftDown.Checked = vCmd.ManualCmdShaftDownPosition;
                checkShaftAgitation.Checked = vCmd.ManualCmdShaftAgitationPosition;
                checkShaftWash.Checked = vCmd.ManualCmdShaftWashPosition;
                checkWashPump.Checked = vCmd.ManualCmdWashPump;
                checkLights.Checked = vCmd.ManualCmdLights;
                checkVibration.Checked = vCmd.ManualCmdVibration;
                checkGoVerticalPosition.Checked = vCmd.ManualCmdGoVerticalPosition;
            }
            finally
            {
                _Loading = false;
            }
        }

        private void LoadSettings()
        {
            try
            {
                _Loading = true;

                CTXManualCommands vCmd = _Drv.ManualCommands;
                // These assignments raise NumberChanged, which _Loading keeps from writing the
                // values back to the driver.
                utRotationSpeed.Number = vCmd.ManualRotationSpeedPerc;
                utShaftSpeed.Number = vCmd.ManualShaftSpeedPerc;
                utVerticalPositionSetPoint.Number = vCmd.ManualVerticalPositionSetPoint;
            }
            finally
            {
                _Loading = false;
            }
        }

        private void _checkCommand_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips the events raised by LoadCommands, including the reload at the end of this
                // handler, so it does not recurse.
                if (!_Loading)
                {
                    CTXManualCommands vCmd = _Drv.ManualCommands;
                    // The cast holds because only the nine check boxes are wired to this handler.
                    CheckBox vCheck = (CheckBox)sender;

                    // The sender is matched against each box in turn, and only the matching
                    // command is written; e.g. ticking Shaft up sets ManualCmdShaftUpPosition to
                    // true.
                    if (sender.Equals(checkMotorRotation)) vCmd.ManualCmdMotorRotation = vCheck.Checked;
                    else if (sender.Equals(checkShaftUp)) vCmd.ManualCmdShaftUpPosition = vCheck.Checked;
                    else if (sender.Equals(checkShaftDown)) vCmd.ManualCmdShaftDownPosition = vCheck.Checked;
                    else if (sender.Equals(checkShaftAgitation)) vCmd.ManualCmdShaftAgitationPosition = vCheck.Checked;
                    else if (sender.Equals(checkShaftWash)) vCmd.ManualCmdShaftWashPosition = vCheck.Checked;
                    else if (sender.Equals(checkWashPump)) vCmd.ManualCmdWashPump = vCheck.Checked;
                    else if (sender.Equals(checkLights)) vCmd.ManualCmdLights = vCheck.Checked;
                    else if (sender.Equals(checkVibration)) vCmd.ManualCmdVibration = vCheck.Checked;
                    else if (sender.Equals(checkGoVerticalPosition)) vCmd.ManualCmdGoVerticalPosition = vCheck.Checked;

                    //up/down and agitation/wash exclude each other, and some commands reset themselves
                    LoadCommands();
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        private void _utSettings_NumberChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_Loading)
                {
                    CTXManualCommands vCmd = _Drv.ManualCommands;

                    // Only the setting whose box raised the event is written.
                    if (sender.Equals(utRotationSpeed)) vCmd.ManualRotationSpeedPerc = utRotationSpeed.Number;
                    else if (sender.Equals(utShaftSpeed)) vCmd.ManualShaftSpeedPerc = utShaftSpeed.Number;
                    else if (sender.Equals(utVerticalPositionSetPoint)) vCmd.ManualVerticalPositionSetPoint = (int)utVerticalPositionSetPoint.Number;
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which restores the previous mode; closing from the
                // title bar takes the same path.
                this.Close();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
    }
}
