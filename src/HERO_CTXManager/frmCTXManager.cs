/*
 * Shows and drives an agitation device through a CTXManager instance: a grid of the pending queue,
 * a panel of status flags, positions and timers, an alarm list, and a tray icon that pops balloon
 * tips. The driver raises events, often from its own thread, and each handler reloads the affected
 * panel, moving the UI work onto the window's thread through delegates that the constructor binds.
 * A FileSystemWatcher on the queue-data folder picks up *.tci command files, reads one Command
 * key, acts on it and deletes the file. Closing is gated: while a parent process runs the close is
 * refused, and a non-empty queue asks the user; ExitApplication instead waits for the queue to
 * empty and then closes. Most refreshes are skipped while the window is minimised or hidden, and
 * returning it to view reloads everything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using HERO_CTX;
using Microsoft.Win32;
using HERO_Utilities;
using HERO_Utilities.Statics;
using System.Threading;
using HERO_CTXTranslations;

namespace HERO_CTXManager
{
    /// <summary>
    /// Main window of the manager. Its handlers share _Drv, _AlarmsGridList and the flags
    /// _ExitingApplication, _ReadingFile and _ApplicationExitCalled, and they are reached from the
    /// window thread, the driver's threads and the watcher's pool threads.
    /// </summary>
    public class frmCTXManager : BaseFormGradient
    {
        #region Private variables

        /// <summary>
        /// Delegate types for Control.Invoke, one per Safe... method below; the matching fields are
        /// bound in CreateSafeMethods so that code running on a driver or watcher thread can hand
        /// UI work to the window's thread.
        /// </summary>
        private delegate void _WritedgTestCellDelegate(DataGridViewCell pCell, string pValue);
        private delegate void _AddRowInQueueDataGridDelegate(int pIndex);
        private delegate void _dgRowsClearDelegate();
        private delegate void _dgSuspendLayoutDelegate();
        private delegate void _dgResumeLayoutDelegate(bool pPerform);
        private delegate void _UpdateAlarmsGridDelegate(bool pShowBallonTip);
        private delegate void _LoadStatusControlsDelegate();
        private delegate void _ShowProgramSelectionDelegate(CTXQueueElementAddingEventArgs pQE);
        private delegate void _ShowManualCommandsDelegate();
        private delegate void _ShowCommunicationStatusDelegate(bool pIsOk);
        private delegate void _FormCloseDelegate();
        //
        private _WritedgTestCellDelegate _WritedgTestCellMethod;
        private _AddRowInQueueDataGridDelegate _AddRowInQueueDataGridMethod;
        private _dgRowsClearDelegate _dgRowsClearMethod;
        private _dgSuspendLayoutDelegate _dgSuspendLayoutMethod;
        private _dgResumeLayoutDelegate _dgResumeLayoutMethod;
        private _UpdateAlarmsGridDelegate _UpdateAlarmsGridMethod;
        private _LoadStatusControlsDelegate _LoadStatusControlsMethod;
        private _ShowProgramSelectionDelegate _ShowProgramSelectionMethod;
        private _ShowManualCommandsDelegate _ShowManualCommandsMethod;
        private _ShowCommunicationStatusDelegate _ShowCommunicationStatusMethod;
        private _FormCloseDelegate _FormCloseMethod;
        //
        private AutoResetEvent _ShowProgramSelectionTerminated = new AutoResetEvent(false);
        /// <summary>
        /// Both events start unsignalled and are auto-reset, so each Set releases one WaitOne. A
        /// background thread waits on one of them after a modal UI action has been invoked on the
        /// window thread, and a pool thread sets it when that action is over.
        /// </summary>
        private AutoResetEvent _ShowManualCommandsTerminated = new AutoResetEvent(false);
        //
        private NotifyIcon _Notify;
        /// <summary>
        /// Created in Load and set to null in FormClosing once the connection is closed;
        /// LoadStatusControls and the Resize handler check it for null before use.
        /// </summary>
        private CTXManager _Drv;
        /// <summary>
        /// Watches HEROPath.CTXQueueDataPath for *.tci command files; its events arrive on pool
        /// threads.
        /// </summary>
        private FileSystemWatcher _FSW;

        /// <summary>
        /// Set by ExitApplication or by a QUIT command file. While true, FormClosing skips the
        /// parent-process and queue checks, and every queue removal calls ExitApplication again.
        /// </summary>
        private bool _ExitingApplication;
        /// <summary>
        /// True while ManageINICmdFile runs; watcher events that arrive meanwhile are dropped
        /// rather than queued.
        /// </summary>
        private bool _ReadingFile;

        /// <summary>
        /// Serialises the rebuild of dgQueue in LoadQueue.
        /// </summary>
        private object _LockObj = new object();
        //
        List<AlarmGridItem> _AlarmsGridList = new List<AlarmGridItem>();

        /// <summary>
        /// Set at the end of a completed close; after that FormClosing lets every close pass
        /// without touching _Drv, which is already null.
        /// </summary>
        private bool _ApplicationExitCalled;
        #endregion
        #region InitializeComponent

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grQueue;
        private System.Windows.Forms.DataGridView dgQueue;
        private System.Windows.Forms.GroupBox grAlarms;
        private System.Windows.Forms.GroupBox grStatus;
        private System.Windows.Forms.DataGridView dgAlarms;
        private System.Windows.Forms.Button btnRestoreAlarms;
        private System.Windows.Forms.Button btnRecognizeAlarms;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnAlarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnDateTime;
        private System.Windows.Forms.ImageList ilCTXManager;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.CheckBox checkWashRequired;
        private System.Windows.Forms.CheckBox checkCanSensor;
        private System.Windows.Forms.CheckBox checkShaftWash;
        private System.Windows.Forms.CheckBox checkShaftAgitation;
        private System.Windows.Forms.CheckBox checkShaftDown;
        private System.Windows.Forms.CheckBox checkShaftUp;
        private System.Windows.Forms.Label lblShaftPosition;
        private HERO_UnitText.UnitRichTextBox utShaftPosition;
        private System.Windows.Forms.Label lblCanHeight;
        private HERO_UnitText.UnitRichTextBox utCanHeight;
        private System.Windows.Forms.Label lblInactivityTimer;
        private HERO_UnitText.UnitRichTextBox utInactivityTimer;
        private System.Windows.Forms.Label lblWashTimer;
        private HERO_UnitText.UnitRichTextBox utWashTimer;
        private System.Windows.Forms.Label lblVibrationTimer;
        private HERO_UnitText.UnitRichTextBox utVibrationTimer;
        private System.Windows.Forms.Label lblAgitationTimer;
        private HERO_UnitText.UnitRichTextBox utAgitationTimer;
        private System.Windows.Forms.Button btnIgnorePurgeRequirement;
        private System.Windows.Forms.Button btnRemoveQueue;
        private System.Windows.Forms.CheckBox checkDoorClosed;
        private System.Windows.Forms.StatusStrip ssInfo;
        private System.Windows.Forms.ToolStripStatusLabel tlblConnection;
        private System.Windows.Forms.ToolStripStatusLabel tlblCommunication;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnResetCans;
        private System.Windows.Forms.ImageList ilStatusBar;
        private System.Windows.Forms.Button btnAddQueue;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commanfsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startAgitationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startWashToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem manualCommandsToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormula;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProgram;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalCans;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDispensedCans;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMixedCans;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadyToMix;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColIgnoreWash;
        private System.Windows.Forms.ToolStripMenuItem configuratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;

        /// <summary>
        /// The designer container owns both image lists; the tray icon is not in it and is disposed
        /// in FormClosing instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The queue grid has seven columns, read-only except the Ignore Wash
        /// check box at index 6, which the cell handlers address by number. The window starts
        /// minimised with a manual position, and Load then picks its final state.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HERO_CTXManager.frmCTXManager));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.grQueue = new System.Windows.Forms.GroupBox();
			this.btnAddQueue = new System.Windows.Forms.Button();
			this.ilCTXManager = new System.Windows.Forms.ImageList(this.components);
			this.btnRemoveQueue = new System.Windows.Forms.Button();
			this.btnIgnorePurgeRequirement = new System.Windows.Forms.Button();
			this.dgQueue = new System.Windows.Forms.DataGridView();
			this.colFormula = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colProgram = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTotalCans = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDispensedCans = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMixedCans = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReadyToMix = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColIgnoreWash = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.grAlarms = new System.Windows.Forms.GroupBox();
			this.btnRestoreAlarms = new System.Windows.Forms.Button();
			this.btnRecognizeAlarms = new System.Windows.Forms.Button();
			this.dgAlarms = new System.Windows.Forms.DataGridView();
			this.clnAlarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grStatus = new System.Windows.Forms.GroupBox();
			this.checkDoorClosed = new System.Windows.Forms.CheckBox();
			this.lblCanHeight = new System.Windows.Forms.Label();
			this.utCanHeight = new HERO_UnitText.UnitRichTextBox();
			this.lblInactivityTimer = new System.Windows.Forms.Label();
			this.utInactivityTimer = new HERO_UnitText.UnitRichTextBox();
			this.lblWashTimer = new System.Windows.Forms.Label();
			this.utWashTimer = new HERO_UnitText.UnitRichTextBox();
			this.lblVibrationTimer = new System.Windows.Forms.Label();
			this.utVibrationTimer = new HERO_UnitText.UnitRichTextBox();
			this.lblAgitationTimer = new System.Windows.Forms.Label();
			this.utAgitationTimer = new HERO_UnitText.UnitRichTextBox();
			this.lblShaftPosition = new System.Windows.Forms.Label();
			this.utShaftPosition = new HERO_UnitText.UnitRichTextBox();
			this.checkWashRequired = new System.Windows.Forms.CheckBox();
			this.checkCanSensor = new System.Windows.Forms.CheckBox();
			this.checkShaftWash = new System.Windows.Forms.CheckBox();
			this.checkShaftAgitation = new System.Windows.Forms.CheckBox();
			this.checkShaftDown = new System.Windows.Forms.CheckBox();
			this.checkShaftUp = new System.Windows.Forms.CheckBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.ssInfo = new System.Windows.Forms.StatusStrip();
			this.tlblConnection = new System.Windows.Forms.ToolStripStatusLabel();
			this.tlblCommunication = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnConnect = new System.Windows.Forms.Button();
			this.ilStatusBar = new System.Windows.Forms.ImageList(this.components);
			this.btnResetCans = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configuratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.commanfsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startAgitationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startWashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.manualCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grQueue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgQueue)).BeginInit();
			this.grAlarms.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgAlarms)).BeginInit();
			this.grStatus.SuspendLayout();
			this.ssInfo.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grQueue
			// 
			this.grQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.grQueue.BackColor = System.Drawing.Color.Transparent;
			this.grQueue.Controls.Add(this.btnAddQueue);
			this.grQueue.Controls.Add(this.btnRemoveQueue);
			this.grQueue.Controls.Add(this.btnIgnorePurgeRequirement);
			this.grQueue.Controls.Add(this.dgQueue);
			this.grQueue.Location = new System.Drawing.Point(12, 27);
			this.grQueue.Name = "grQueue";
			this.grQueue.Size = new System.Drawing.Size(892, 234);
			this.grQueue.TabIndex = 0;
			this.grQueue.TabStop = false;
			this.grQueue.Text = "Queue";
			// 
			// btnAddQueue
			// 
			this.btnAddQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddQueue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.btnAddQueue.ForeColor = System.Drawing.Color.DarkOrange;
			this.btnAddQueue.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAddQueue.ImageIndex = 2;
			this.btnAddQueue.ImageList = this.ilCTXManager;
			this.btnAddQueue.Location = new System.Drawing.Point(513, 153);
			this.btnAddQueue.Margin = new System.Windows.Forms.Padding(4);
			this.btnAddQueue.Name = "btnAddQueue";
			this.btnAddQueue.Size = new System.Drawing.Size(185, 77);
			this.btnAddQueue.TabIndex = 10;
			this.btnAddQueue.Text = "Add";
			this.btnAddQueue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnAddQueue.UseVisualStyleBackColor = true;
			this.btnAddQueue.Click += new System.EventHandler(this.btnAddQueue_Click);
			// 
			// ilCTXManager
			// 
			this.ilCTXManager.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCTXManager.ImageStream")));
			this.ilCTXManager.TransparentColor = System.Drawing.Color.Transparent;
			this.ilCTXManager.Images.SetKeyName(0, "ok.ico");
			this.ilCTXManager.Images.SetKeyName(1, "DELETE.ICO");
			this.ilCTXManager.Images.SetKeyName(2, "add.ico");
			// 
			// btnRemoveQueue
			// 
			this.btnRemoveQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveQueue.Enabled = false;
			this.btnRemoveQueue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.btnRemoveQueue.ForeColor = System.Drawing.Color.DarkOrange;
			this.btnRemoveQueue.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRemoveQueue.ImageIndex = 1;
			this.btnRemoveQueue.ImageList = this.ilCTXManager;
			this.btnRemoveQueue.Location = new System.Drawing.Point(700, 153);
			this.btnRemoveQueue.Margin = new System.Windows.Forms.Padding(4);
			this.btnRemoveQueue.Name = "btnRemoveQueue";
			this.btnRemoveQueue.Size = new System.Drawing.Size(185, 77);
			this.btnRemoveQueue.TabIndex = 9;
			this.btnRemoveQueue.Text = "Remove";
			this.btnRemoveQueue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnRemoveQueue.UseVisualStyleBackColor = true;
			this.btnRemoveQueue.Click += new System.EventHandler(this.btnRemoveQueue_Click);
			// 
			// btnIgnorePurgeRequirement
			// 
			this.btnIgnorePurgeRequirement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnIgnorePurgeRequirement.Enabled = false;
			this.btnIgnorePurgeRequirement.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.btnIgnorePurgeRequirement.ForeColor = System.Drawing.Color.DarkOrange;
			this.btnIgnorePurgeRequirement.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnIgnorePurgeRequirement.ImageIndex = 0;
			this.btnIgnorePurgeRequirement.ImageList = this.ilCTXManager;
			this.btnIgnorePurgeRequirement.Location = new System.Drawing.Point(325, 153);
			this.btnIgnorePurgeRequirement.Margin = new System.Windows.Forms.Padding(4);
			this.btnIgnorePurgeRequirement.Name = "btnIgnorePurgeRequirement";
			this.btnIgnorePurgeRequirement.Size = new System.Drawing.Size(185, 77);
			this.btnIgnorePurgeRequirement.TabIndex = 8;
			this.btnIgnorePurgeRequirement.Tag = "IgnoreWash";
			this.btnIgnorePurgeRequirement.Text = "Ignore Wash";
			this.btnIgnorePurgeRequirement.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnIgnorePurgeRequirement.UseVisualStyleBackColor = true;
			this.btnIgnorePurgeRequirement.Click += new System.EventHandler(this.btnIgnorePurgeRequirement_Click);
			// 
			// dgQueue
			// 
			this.dgQueue.AllowUserToAddRows = false;
			this.dgQueue.AllowUserToDeleteRows = false;
			this.dgQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.dgQueue.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgQueue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgQueue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFormula,
            this.colProgram,
            this.colTotalCans,
            this.colDispensedCans,
            this.colMixedCans,
            this.colReadyToMix,
            this.ColIgnoreWash});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.DodgerBlue;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Lavender;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Orange;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgQueue.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgQueue.Location = new System.Drawing.Point(6, 19);
			this.dgQueue.Name = "dgQueue";
			this.dgQueue.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgQueue.Size = new System.Drawing.Size(879, 128);
			this.dgQueue.TabIndex = 0;
			this.dgQueue.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgQueue_CellMouseUp);
			this.dgQueue.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgQueue_CellDoubleClick);
			this.dgQueue.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgQueue_CellEndEdit);
			this.dgQueue.SelectionChanged += new System.EventHandler(this.dgQueue_SelectionChanged);
			// 
			// colFormula
			// 
			this.colFormula.FillWeight = 150F;
			this.colFormula.HeaderText = "Formula";
			this.colFormula.Name = "colFormula";
			this.colFormula.ReadOnly = true;
			// 
			// colProgram
			// 
			this.colProgram.FillWeight = 1F;
			this.colProgram.HeaderText = "Program";
			this.colProgram.MinimumWidth = 150;
			this.colProgram.Name = "colProgram";
			this.colProgram.ReadOnly = true;
			// 
			// colTotalCans
			// 
			this.colTotalCans.FillWeight = 1F;
			this.colTotalCans.HeaderText = "Total";
			this.colTotalCans.MinimumWidth = 85;
			this.colTotalCans.Name = "colTotalCans";
			this.colTotalCans.ReadOnly = true;
			// 
			// colDispensedCans
			// 
			this.colDispensedCans.FillWeight = 1F;
			this.colDispensedCans.HeaderText = "Dispensed";
			this.colDispensedCans.MinimumWidth = 85;
			this.colDispensedCans.Name = "colDispensedCans";
			this.colDispensedCans.ReadOnly = true;
			// 
			// colMixedCans
			// 
			this.colMixedCans.FillWeight = 1F;
			this.colMixedCans.HeaderText = "Mixed";
			this.colMixedCans.MinimumWidth = 85;
			this.colMixedCans.Name = "colMixedCans";
			this.colMixedCans.ReadOnly = true;
			// 
			// colReadyToMix
			// 
			this.colReadyToMix.FillWeight = 1F;
			this.colReadyToMix.HeaderText = "Ready";
			this.colReadyToMix.MinimumWidth = 85;
			this.colReadyToMix.Name = "colReadyToMix";
			this.colReadyToMix.ReadOnly = true;
			// 
			// ColIgnoreWash
			// 
			this.ColIgnoreWash.FillWeight = 1F;
			this.ColIgnoreWash.HeaderText = "Ignore Wash";
			this.ColIgnoreWash.MinimumWidth = 95;
			this.ColIgnoreWash.Name = "ColIgnoreWash";
			// 
			// grAlarms
			// 
			this.grAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.grAlarms.BackColor = System.Drawing.Color.Transparent;
			this.grAlarms.Controls.Add(this.btnRestoreAlarms);
			this.grAlarms.Controls.Add(this.btnRecognizeAlarms);
			this.grAlarms.Controls.Add(this.dgAlarms);
			this.grAlarms.Location = new System.Drawing.Point(12, 408);
			this.grAlarms.Name = "grAlarms";
			this.grAlarms.Size = new System.Drawing.Size(892, 187);
			this.grAlarms.TabIndex = 1;
			this.grAlarms.TabStop = false;
			this.grAlarms.Text = "Alarms";
			// 
			// btnRestoreAlarms
			// 
			this.btnRestoreAlarms.ImageIndex = 1;
			this.btnRestoreAlarms.ImageList = this.ilCTXManager;
			this.btnRestoreAlarms.Location = new System.Drawing.Point(4, 19);
			this.btnRestoreAlarms.Name = "btnRestoreAlarms";
			this.btnRestoreAlarms.Size = new System.Drawing.Size(42, 42);
			this.btnRestoreAlarms.TabIndex = 6;
			this.btnRestoreAlarms.UseVisualStyleBackColor = true;
			this.btnRestoreAlarms.Click += new System.EventHandler(this.btnRestoreAlarms_Click);
			// 
			// btnRecognizeAlarms
			// 
			this.btnRecognizeAlarms.ImageIndex = 0;
			this.btnRecognizeAlarms.ImageList = this.ilCTXManager;
			this.btnRecognizeAlarms.Location = new System.Drawing.Point(4, 62);
			this.btnRecognizeAlarms.Name = "btnRecognizeAlarms";
			this.btnRecognizeAlarms.Size = new System.Drawing.Size(42, 42);
			this.btnRecognizeAlarms.TabIndex = 5;
			this.btnRecognizeAlarms.UseVisualStyleBackColor = true;
			this.btnRecognizeAlarms.Click += new System.EventHandler(this.btnRecognizeAlarms_Click);
			// 
			// dgAlarms
			// 
			this.dgAlarms.AllowUserToAddRows = false;
			this.dgAlarms.AllowUserToDeleteRows = false;
			this.dgAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.dgAlarms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clnAlarm,
            this.clnStatus,
            this.clnDateTime});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.DodgerBlue;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgAlarms.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgAlarms.Location = new System.Drawing.Point(48, 19);
			this.dgAlarms.Name = "dgAlarms";
			this.dgAlarms.ReadOnly = true;
			this.dgAlarms.RowHeadersVisible = false;
			this.dgAlarms.Size = new System.Drawing.Size(838, 162);
			this.dgAlarms.TabIndex = 4;
			// 
			// clnAlarm
			// 
			this.clnAlarm.HeaderText = "Alarm";
			this.clnAlarm.Name = "clnAlarm";
			this.clnAlarm.ReadOnly = true;
			// 
			// clnStatus
			// 
			this.clnStatus.FillWeight = 50F;
			this.clnStatus.HeaderText = "Status";
			this.clnStatus.Name = "clnStatus";
			this.clnStatus.ReadOnly = true;
			// 
			// clnDateTime
			// 
			this.clnDateTime.FillWeight = 50F;
			this.clnDateTime.HeaderText = "Date/Time";
			this.clnDateTime.Name = "clnDateTime";
			this.clnDateTime.ReadOnly = true;
			// 
			// grStatus
			// 
			this.grStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.grStatus.BackColor = System.Drawing.Color.Transparent;
			this.grStatus.Controls.Add(this.checkDoorClosed);
			this.grStatus.Controls.Add(this.lblCanHeight);
			this.grStatus.Controls.Add(this.utCanHeight);
			this.grStatus.Controls.Add(this.lblInactivityTimer);
			this.grStatus.Controls.Add(this.utInactivityTimer);
			this.grStatus.Controls.Add(this.lblWashTimer);
			this.grStatus.Controls.Add(this.utWashTimer);
			this.grStatus.Controls.Add(this.lblVibrationTimer);
			this.grStatus.Controls.Add(this.utVibrationTimer);
			this.grStatus.Controls.Add(this.lblAgitationTimer);
			this.grStatus.Controls.Add(this.utAgitationTimer);
			this.grStatus.Controls.Add(this.lblShaftPosition);
			this.grStatus.Controls.Add(this.utShaftPosition);
			this.grStatus.Controls.Add(this.checkWashRequired);
			this.grStatus.Controls.Add(this.checkCanSensor);
			this.grStatus.Controls.Add(this.checkShaftWash);
			this.grStatus.Controls.Add(this.checkShaftAgitation);
			this.grStatus.Controls.Add(this.checkShaftDown);
			this.grStatus.Controls.Add(this.checkShaftUp);
			this.grStatus.Controls.Add(this.lblStatus);
			this.grStatus.Location = new System.Drawing.Point(12, 267);
			this.grStatus.Name = "grStatus";
			this.grStatus.Size = new System.Drawing.Size(892, 135);
			this.grStatus.TabIndex = 2;
			this.grStatus.TabStop = false;
			this.grStatus.Text = "Status";
			// 
			// checkDoorClosed
			// 
			this.checkDoorClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkDoorClosed.AutoSize = true;
			this.checkDoorClosed.Location = new System.Drawing.Point(738, 81);
			this.checkDoorClosed.Name = "checkDoorClosed";
			this.checkDoorClosed.Size = new System.Drawing.Size(95, 17);
			this.checkDoorClosed.TabIndex = 97;
			this.checkDoorClosed.Tag = "DoorClosed";
			this.checkDoorClosed.Text = "Door Closed";
			this.checkDoorClosed.UseVisualStyleBackColor = true;
			this.checkDoorClosed.Visible = false;
			// 
			// lblCanHeight
			// 
			this.lblCanHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCanHeight.Location = new System.Drawing.Point(740, 16);
			this.lblCanHeight.Name = "lblCanHeight";
			this.lblCanHeight.Size = new System.Drawing.Size(146, 15);
			this.lblCanHeight.TabIndex = 96;
			this.lblCanHeight.Tag = "CurrentCanHeight";
			this.lblCanHeight.Text = "Current can height";
			this.lblCanHeight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// utCanHeight
			// 
			this.utCanHeight.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
			this.utCanHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.utCanHeight.FixedHeight = false;
			this.utCanHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utCanHeight.ForeColor = System.Drawing.Color.DodgerBlue;
			this.utCanHeight.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
			this.utCanHeight.Location = new System.Drawing.Point(738, 33);
			this.utCanHeight.Margin = new System.Windows.Forms.Padding(2);
			this.utCanHeight.MaxLimit = 0;
			this.utCanHeight.MaxLimitEnable = false;
			this.utCanHeight.MaxLimitIncluded = true;
			this.utCanHeight.MinLimit = 0;
			this.utCanHeight.MinLimitEnable = true;
			this.utCanHeight.MinLimitIncluded = true;
			this.utCanHeight.Multiline = false;
			this.utCanHeight.Name = "utCanHeight";
			this.utCanHeight.Number = 0;
			this.utCanHeight.NumberG = 0;
			this.utCanHeight.NumberMl = 0;
			this.utCanHeight.NumbersFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utCanHeight.NumbersForeColor = System.Drawing.Color.DodgerBlue;
			this.utCanHeight.ReadOnly = true;
			this.utCanHeight.Size = new System.Drawing.Size(149, 21);
			this.utCanHeight.SW = 1F;
			this.utCanHeight.SymbolsFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.utCanHeight.SymbolsForeColor = System.Drawing.Color.DodgerBlue;
			this.utCanHeight.TabIndex = 95;
			this.utCanHeight.Text = "0,0";
			// 
			// lblInactivityTimer
			// 
			this.lblInactivityTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInactivityTimer.Location = new System.Drawing.Point(580, 60);
			this.lblInactivityTimer.Name = "lblInactivityTimer";
			this.lblInactivityTimer.Size = new System.Drawing.Size(146, 15);
			this.lblInactivityTimer.TabIndex = 94;
			this.lblInactivityTimer.Tag = "InactivityTimer";
			this.lblInactivityTimer.Text = "Inactivity timer";
			this.lblInactivityTimer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// utInactivityTimer
			// 
			this.utInactivityTimer.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
			this.utInactivityTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.utInactivityTimer.FixedHeight = false;
			this.utInactivityTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utInactivityTimer.ForeColor = System.Drawing.Color.DodgerBlue;
			this.utInactivityTimer.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
			this.utInactivityTimer.Location = new System.Drawing.Point(578, 77);
			this.utInactivityTimer.Margin = new System.Windows.Forms.Padding(2);
			this.utInactivityTimer.MaxLimit = 0;
			this.utInactivityTimer.MaxLimitEnable = false;
			this.utInactivityTimer.MaxLimitIncluded = true;
			this.utInactivityTimer.MinLimit = 0;
			this.utInactivityTimer.MinLimitEnable = true;
			this.utInactivityTimer.MinLimitIncluded = true;
			this.utInactivityTimer.Multiline = false;
			this.utInactivityTimer.Name = "utInactivityTimer";
			this.utInactivityTimer.Number = 0;
			this.utInactivityTimer.NumberG = 0;
			this.utInactivityTimer.NumberMl = 0;
			this.utInactivityTimer.NumbersFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utInactivityTimer.NumbersForeColor = System.Drawing.Color.DodgerBlue;
			this.utInactivityTimer.ReadOnly = true;
			this.utInactivityTimer.Size = new System.Drawing.Size(149, 21);
			this.utInactivityTimer.SW = 1F;
			this.utInactivityTimer.SymbolsFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.utInactivityTimer.SymbolsForeColor = System.Drawing.Color.DodgerBlue;
			this.utInactivityTimer.TabIndex = 93;
			this.utInactivityTimer.Text = "0,0";
			// 
			// lblWashTimer
			// 
			this.lblWashTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblWashTimer.Location = new System.Drawing.Point(579, 16);
			this.lblWashTimer.Name = "lblWashTimer";
			this.lblWashTimer.Size = new System.Drawing.Size(146, 15);
			this.lblWashTimer.TabIndex = 92;
			this.lblWashTimer.Tag = "WashTimer";
			this.lblWashTimer.Text = "Wash timer";
			this.lblWashTimer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// utWashTimer
			// 
			this.utWashTimer.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
			this.utWashTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.utWashTimer.FixedHeight = false;
			this.utWashTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utWashTimer.ForeColor = System.Drawing.Color.DodgerBlue;
			this.utWashTimer.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
			this.utWashTimer.Location = new System.Drawing.Point(577, 33);
			this.utWashTimer.Margin = new System.Windows.Forms.Padding(2);
			this.utWashTimer.MaxLimit = 0;
			this.utWashTimer.MaxLimitEnable = false;
			this.utWashTimer.MaxLimitIncluded = true;
			this.utWashTimer.MinLimit = 0;
			this.utWashTimer.MinLimitEnable = true;
			this.utWashTimer.MinLimitIncluded = true;
			this.utWashTimer.Multiline = false;
			this.utWashTimer.Name = "utWashTimer";
			this.utWashTimer.Number = 0;
			this.utWashTimer.NumberG = 0;
			this.utWashTimer.NumberMl = 0;
			this.utWashTimer.NumbersFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utWashTimer.NumbersForeColor = System.Drawing.Color.DodgerBlue;
			this.utWashTimer.ReadOnly = true;
			this.utWashTimer.Size = new System.Drawing.Size(149, 21);
			this.utWashTimer.SW = 1F;
			this.utWashTimer.SymbolsFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.utWashTimer.SymbolsForeColor = System.Drawing.Color.DodgerBlue;
			this.utWashTimer.TabIndex = 91;
			this.utWashTimer.Text = "0,0";
			// 
			// lblVibrationTimer
			// 
			this.lblVibrationTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVibrationTimer.Location = new System.Drawing.Point(412, 60);
			this.lblVibrationTimer.Name = "lblVibrationTimer";
			this.lblVibrationTimer.Size = new System.Drawing.Size(146, 15);
			this.lblVibrationTimer.TabIndex = 90;
			this.lblVibrationTimer.Tag = "VibrationTimer";
			this.lblVibrationTimer.Text = "Vibration timer";
			this.lblVibrationTimer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// utVibrationTimer
			// 
			this.utVibrationTimer.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
			this.utVibrationTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.utVibrationTimer.FixedHeight = false;
			this.utVibrationTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utVibrationTimer.ForeColor = System.Drawing.Color.DodgerBlue;
			this.utVibrationTimer.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
			this.utVibrationTimer.Location = new System.Drawing.Point(410, 77);
			this.utVibrationTimer.Margin = new System.Windows.Forms.Padding(2);
			this.utVibrationTimer.MaxLimit = 0;
			this.utVibrationTimer.MaxLimitEnable = false;
			this.utVibrationTimer.MaxLimitIncluded = true;
			this.utVibrationTimer.MinLimit = 0;
			this.utVibrationTimer.MinLimitEnable = true;
			this.utVibrationTimer.MinLimitIncluded = true;
			this.utVibrationTimer.Multiline = false;
			this.utVibrationTimer.Name = "utVibrationTimer";
			this.utVibrationTimer.Number = 0;
			this.utVibrationTimer.NumberG = 0;
			this.utVibrationTimer.NumberMl = 0;
			this.utVibrationTimer.NumbersFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utVibrationTimer.NumbersForeColor = System.Drawing.Color.DodgerBlue;
			this.utVibrationTimer.ReadOnly = true;
			this.utVibrationTimer.Size = new System.Drawing.Size(149, 21);
			this.utVibrationTimer.SW = 1F;
			this.utVibrationTimer.SymbolsFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.utVibrationTimer.SymbolsForeColor = System.Drawing.Color.DodgerBlue;
			this.utVibrationTimer.TabIndex = 89;
			this.utVibrationTimer.Text = "0,0";
			// 
			// lblAgitationTimer
			// 
			this.lblAgitationTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAgitationTimer.Location = new System.Drawing.Point(411, 16);
			this.lblAgitationTimer.Name = "lblAgitationTimer";
			this.lblAgitationTimer.Size = new System.Drawing.Size(146, 15);
			this.lblAgitationTimer.TabIndex = 88;
			this.lblAgitationTimer.Tag = "AgitationTimer";
			this.lblAgitationTimer.Text = "Agitation timer";
			this.lblAgitationTimer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// utAgitationTimer
			// 
			this.utAgitationTimer.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
			this.utAgitationTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.utAgitationTimer.FixedHeight = false;
			this.utAgitationTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utAgitationTimer.ForeColor = System.Drawing.Color.DodgerBlue;
			this.utAgitationTimer.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
			this.utAgitationTimer.Location = new System.Drawing.Point(409, 33);
			this.utAgitationTimer.Margin = new System.Windows.Forms.Padding(2);
			this.utAgitationTimer.MaxLimit = 0;
			this.utAgitationTimer.MaxLimitEnable = false;
			this.utAgitationTimer.MaxLimitIncluded = true;
			this.utAgitationTimer.MinLimit = 0;
			this.utAgitationTimer.MinLimitEnable = true;
			this.utAgitationTimer.MinLimitIncluded = true;
			this.utAgitationTimer.Multiline = false;
			this.utAgitationTimer.Name = "utAgitationTimer";
			this.utAgitationTimer.Number = 0;
			this.utAgitationTimer.NumberG = 0;
			this.utAgitationTimer.NumberMl = 0;
			this.utAgitationTimer.NumbersFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utAgitationTimer.NumbersForeColor = System.Drawing.Color.DodgerBlue;
			this.utAgitationTimer.ReadOnly = true;
			this.utAgitationTimer.Size = new System.Drawing.Size(149, 21);
			this.utAgitationTimer.SW = 1F;
			this.utAgitationTimer.SymbolsFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.utAgitationTimer.SymbolsForeColor = System.Drawing.Color.DodgerBlue;
			this.utAgitationTimer.TabIndex = 87;
			this.utAgitationTimer.Text = "0,0";
			// 
			// lblShaftPosition
			// 
			this.lblShaftPosition.Location = new System.Drawing.Point(6, 43);
			this.lblShaftPosition.Name = "lblShaftPosition";
			this.lblShaftPosition.Size = new System.Drawing.Size(146, 15);
			this.lblShaftPosition.TabIndex = 86;
			this.lblShaftPosition.Text = "Shaft Position";
			this.lblShaftPosition.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// utShaftPosition
			// 
			this.utShaftPosition.Aligment = System.Windows.Forms.HorizontalAlignment.Center;
			this.utShaftPosition.FixedHeight = false;
			this.utShaftPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utShaftPosition.ForeColor = System.Drawing.Color.DodgerBlue;
			this.utShaftPosition.LimitType = HERO_UnitText.E_UnitLimitType.inLimits;
			this.utShaftPosition.Location = new System.Drawing.Point(4, 60);
			this.utShaftPosition.Margin = new System.Windows.Forms.Padding(2);
			this.utShaftPosition.MaxLimit = 0;
			this.utShaftPosition.MaxLimitEnable = false;
			this.utShaftPosition.MaxLimitIncluded = true;
			this.utShaftPosition.MinLimit = 0;
			this.utShaftPosition.MinLimitEnable = true;
			this.utShaftPosition.MinLimitIncluded = true;
			this.utShaftPosition.Multiline = false;
			this.utShaftPosition.Name = "utShaftPosition";
			this.utShaftPosition.Number = 0;
			this.utShaftPosition.NumberG = 0;
			this.utShaftPosition.NumberMl = 0;
			this.utShaftPosition.NumbersFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.utShaftPosition.NumbersForeColor = System.Drawing.Color.DodgerBlue;
			this.utShaftPosition.ReadOnly = true;
			this.utShaftPosition.Size = new System.Drawing.Size(149, 21);
			this.utShaftPosition.SW = 1F;
			this.utShaftPosition.SymbolsFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.utShaftPosition.SymbolsForeColor = System.Drawing.Color.DodgerBlue;
			this.utShaftPosition.TabIndex = 85;
			this.utShaftPosition.Text = "0,0";
			// 
			// checkWashRequired
			// 
			this.checkWashRequired.AutoSize = true;
			this.checkWashRequired.Location = new System.Drawing.Point(187, 88);
			this.checkWashRequired.Name = "checkWashRequired";
			this.checkWashRequired.Size = new System.Drawing.Size(108, 17);
			this.checkWashRequired.TabIndex = 6;
			this.checkWashRequired.Tag = "WashRequired";
			this.checkWashRequired.Text = "Wash required";
			this.checkWashRequired.UseVisualStyleBackColor = true;
			// 
			// checkCanSensor
			// 
			this.checkCanSensor.AutoSize = true;
			this.checkCanSensor.Location = new System.Drawing.Point(187, 65);
			this.checkCanSensor.Name = "checkCanSensor";
			this.checkCanSensor.Size = new System.Drawing.Size(89, 17);
			this.checkCanSensor.TabIndex = 5;
			this.checkCanSensor.Tag = "CanSensor";
			this.checkCanSensor.Text = "Can sensor";
			this.checkCanSensor.UseVisualStyleBackColor = true;
			// 
			// checkShaftWash
			// 
			this.checkShaftWash.AutoSize = true;
			this.checkShaftWash.Location = new System.Drawing.Point(187, 41);
			this.checkShaftWash.Name = "checkShaftWash";
			this.checkShaftWash.Size = new System.Drawing.Size(151, 17);
			this.checkShaftWash.TabIndex = 4;
			this.checkShaftWash.Tag = "ShaftInWashPosition";
			this.checkShaftWash.Text = "Shaft in wash position";
			this.checkShaftWash.UseVisualStyleBackColor = true;
			// 
			// checkShaftAgitation
			// 
			this.checkShaftAgitation.AutoSize = true;
			this.checkShaftAgitation.Location = new System.Drawing.Point(187, 19);
			this.checkShaftAgitation.Name = "checkShaftAgitation";
			this.checkShaftAgitation.Size = new System.Drawing.Size(171, 17);
			this.checkShaftAgitation.TabIndex = 3;
			this.checkShaftAgitation.Tag = "ShaftInAgitationPosition";
			this.checkShaftAgitation.Text = "Shaft in agitation position";
			this.checkShaftAgitation.UseVisualStyleBackColor = true;
			// 
			// checkShaftDown
			// 
			this.checkShaftDown.AutoSize = true;
			this.checkShaftDown.Location = new System.Drawing.Point(9, 88);
			this.checkShaftDown.Name = "checkShaftDown";
			this.checkShaftDown.Size = new System.Drawing.Size(90, 17);
			this.checkShaftDown.TabIndex = 2;
			this.checkShaftDown.Tag = "ShaftDown";
			this.checkShaftDown.Text = "Shaft down";
			this.checkShaftDown.UseVisualStyleBackColor = true;
			// 
			// checkShaftUp
			// 
			this.checkShaftUp.AutoSize = true;
			this.checkShaftUp.Location = new System.Drawing.Point(9, 19);
			this.checkShaftUp.Name = "checkShaftUp";
			this.checkShaftUp.Size = new System.Drawing.Size(74, 17);
			this.checkShaftUp.TabIndex = 1;
			this.checkShaftUp.Tag = "ShaftUp";
			this.checkShaftUp.Text = "Shaft up";
			this.checkShaftUp.UseVisualStyleBackColor = true;
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.BackColor = System.Drawing.Color.LightGray;
			this.lblStatus.Location = new System.Drawing.Point(6, 108);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(880, 19);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Stand By";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ssInfo
			// 
			this.ssInfo.BackColor = System.Drawing.Color.Gainsboro;
			this.ssInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlblConnection,
            this.tlblCommunication});
			this.ssInfo.Location = new System.Drawing.Point(0, 598);
			this.ssInfo.Name = "ssInfo";
			this.ssInfo.Size = new System.Drawing.Size(916, 22);
			this.ssInfo.TabIndex = 3;
			this.ssInfo.Text = "statusStrip1";
			// 
			// tlblConnection
			// 
			this.tlblConnection.Name = "tlblConnection";
			this.tlblConnection.Size = new System.Drawing.Size(69, 17);
			this.tlblConnection.Text = "Connection";
			// 
			// tlblCommunication
			// 
			this.tlblCommunication.Name = "tlblCommunication";
			this.tlblCommunication.Size = new System.Drawing.Size(0, 17);
			// 
			// btnConnect
			// 
			this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnConnect.Enabled = false;
			this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConnect.ImageIndex = 1;
			this.btnConnect.ImageList = this.ilStatusBar;
			this.btnConnect.Location = new System.Drawing.Point(617, 599);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(139, 20);
			this.btnConnect.TabIndex = 4;
			this.btnConnect.Tag = "ConnectCTX";
			this.btnConnect.Text = "Connect CTX";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Visible = false;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// ilStatusBar
			// 
			this.ilStatusBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatusBar.ImageStream")));
			this.ilStatusBar.TransparentColor = System.Drawing.Color.Transparent;
			this.ilStatusBar.Images.SetKeyName(0, "doc_app.ico");
			this.ilStatusBar.Images.SetKeyName(1, "CTX.ico");
			// 
			// btnResetCans
			// 
			this.btnResetCans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnResetCans.Enabled = false;
			this.btnResetCans.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnResetCans.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnResetCans.ImageIndex = 0;
			this.btnResetCans.ImageList = this.ilStatusBar;
			this.btnResetCans.Location = new System.Drawing.Point(758, 599);
			this.btnResetCans.Name = "btnResetCans";
			this.btnResetCans.Size = new System.Drawing.Size(139, 20);
			this.btnResetCans.TabIndex = 5;
			this.btnResetCans.Tag = "ResetCTX";
			this.btnResetCans.Text = "Reset CTX";
			this.btnResetCans.UseVisualStyleBackColor = true;
			this.btnResetCans.Click += new System.EventHandler(this.btnResetCans_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.commanfsToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(916, 24);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuratorToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// configuratorToolStripMenuItem
			// 
			this.configuratorToolStripMenuItem.Name = "configuratorToolStripMenuItem";
			this.configuratorToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.configuratorToolStripMenuItem.Text = "Configurator";
			this.configuratorToolStripMenuItem.Click += new System.EventHandler(this.configuratorToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(139, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// commanfsToolStripMenuItem
			// 
			this.commanfsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startAgitationToolStripMenuItem,
            this.startWashToolStripMenuItem,
            this.toolStripMenuItem1,
            this.manualCommandsToolStripMenuItem});
			this.commanfsToolStripMenuItem.Name = "commanfsToolStripMenuItem";
			this.commanfsToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
			this.commanfsToolStripMenuItem.Text = "Commands";
			// 
			// startAgitationToolStripMenuItem
			// 
			this.startAgitationToolStripMenuItem.Name = "startAgitationToolStripMenuItem";
			this.startAgitationToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.startAgitationToolStripMenuItem.Text = "Start Agitation";
			this.startAgitationToolStripMenuItem.Click += new System.EventHandler(this.startAgitationToolStripMenuItem_Click);
			// 
			// startWashToolStripMenuItem
			// 
			this.startWashToolStripMenuItem.Name = "startWashToolStripMenuItem";
			this.startWashToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.startWashToolStripMenuItem.Text = "Start Wash";
			this.startWashToolStripMenuItem.Click += new System.EventHandler(this.startWashToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
			// 
			// manualCommandsToolStripMenuItem
			// 
			this.manualCommandsToolStripMenuItem.Name = "manualCommandsToolStripMenuItem";
			this.manualCommandsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.manualCommandsToolStripMenuItem.Text = "Manual Commands";
			this.manualCommandsToolStripMenuItem.Click += new System.EventHandler(this.manualCommandsToolStripMenuItem_Click);
			// 
			// frmCTXManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(916, 620);
			this.Controls.Add(this.btnResetCans);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.ssInfo);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.grStatus);
			this.Controls.Add(this.grAlarms);
			this.Controls.Add(this.grQueue);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.ForeColor = System.Drawing.Color.DodgerBlue;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(620, 524);
			this.Name = "frmCTXManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "CTXManager";
			this.Text = "CTX Manager";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Load += new System.EventHandler(this.frmCTXManager_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCTXManager_FormClosing);
			this.Resize += new System.EventHandler(this.frmCTXManager_Resize);
			this.grQueue.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgQueue)).EndInit();
			this.grAlarms.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgAlarms)).EndInit();
			this.grStatus.ResumeLayout(false);
			this.grStatus.PerformLayout();
			this.ssInfo.ResumeLayout(false);
			this.ssInfo.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        
        #endregion

        /// <summary>
        /// Defaults: hide the window when minimised, and use the default parent-process check
        /// (empty name).
        /// </summary>
        public frmCTXManager()
            : this(true, "")
        { }

        /// <summary>
        /// When true, minimising hides the window so only the tray icon remains; when false it
        /// stays minimised and visible.
        /// </summary>
        bool _HideWhenReducedToIcon = true;
        /// <summary>
        /// Empty selects CheckProcess's default check in IsParentProcessRunning.
        /// </summary>
        string _ParentProcessName = "";

        /// <summary>
        /// Both InitializeComponent and CreateSafeMethods run before Load, so the Invoke delegates
        /// are bound before any driver event can be attached.
        /// </summary>
        public frmCTXManager(bool pHideWhenReducedToIcon, string pParentProcessName)
            : base()
        {
            _HideWhenReducedToIcon = pHideWhenReducedToIcon;
            _ParentProcessName = pParentProcessName;

            InitializeComponent();

            CreateSafeMethods();
        }

        #region Event handlers

        /// <summary>
        /// Order matters here: the tray icon must exist before ConnectCTX, whose failure path shows
        /// a balloon tip; the driver is connected before its events are attached; the alarm list is
        /// seeded silently before the watcher starts. Any exception aborts the rest of the setup
        /// and is only shown as a message.
        /// </summary>
        void frmCTXManager_Load(object sender, EventArgs e)
        {
            try
            {
                // Translates captions before anything else writes text into the controls.
                CTXTranslations.TranslateForm(this);

                _Notify = new NotifyIcon();
                _Notify.Icon = this.Icon;
                _Notify.Visible = true;
                _Notify.DoubleClick += new EventHandler(_Notify_DoubleClick);
                _Notify.BalloonTipClicked += new EventHandler(_Notify_BalloonTipClicked);

                // Unit formats must be set before the first status values are written into the
                // unit boxes.
                PrepareUnits();

                // _Drv exists from here on; ConnectCTX reads _Drv.CTXDriver.Mode.
                _Drv = new CTXManager();

                // A failed connection is not fatal: ConnectCTX shows the Connect button and a
                // warning instead.
                ConnectCTX();

                _Drv.AlarmsChanged += new CTXAlarmsChangedEventHendler(_Drv_AlarmsChanged);
                _Drv.ModeChanged += new CTXModeChangedEventHendler(_Drv_ModeChanged);
                _Drv.NewOperation += new CTXNewOperationEventHandler(_Drv_NewOperation);
                _Drv.QueueElementAdded += new CTXQueueElementGenericChangedEventHendler(_Drv_QueueElementAdded);
                _Drv.QueueElementAdding += new CTXQueueElementAddingEventHendler(_Drv_QueueElementAdding);
                _Drv.QueueElementExcluded += new CTXQueueElementExcludedEventHendler(_Drv_QueueElementExcluded);
                _Drv.QueueElementModified += new CTXQueueElementGenericChangedEventHendler(_Drv_QueueElementModified);
                _Drv.QueueElementRemoved += new CTXQueueElementGenericChangedEventHendler(_Drv_QueueElementRemoved);
                _Drv.QueueElementSentToCTX += new CTXQueueElementGenericChangedEventHendler(_Drv_QueueElementSentToCTX);
                _Drv.StatusRefreshed += new CTXStatusRefreshedEventHendler(_Drv_StatusRefreshed);
                _Drv.CommunicationError += new EventHandler(_Drv_CommunicationError);
                _Drv.CommunicationRestored += new EventHandler(_Drv_CommunicationRestored);

                // Seeds _AlarmsGridList with whatever the driver already reports, with no balloon
                // tip.
                LoadAlarmsGrid(false);

                //  Crea FileSystemWatcher per la lettura dei file di comando
                _FSW = new FileSystemWatcher(HEROPath.CTXQueueDataPath, "*.tci");
                // Created, Changed and Renamed all lead to ManageINICmdFile; deletions are not
                // watched.
                _FSW.Changed += new FileSystemEventHandler(_FSW_Changed);
                _FSW.Renamed += new RenamedEventHandler(_FSW_Renamed);
                _FSW.Created += new FileSystemEventHandler(_FSW_Created);
                // Raising starts only now, after all three handlers are attached.
                _FSW.EnableRaisingEvents = true;

                // Start Wash follows the device settings read after connecting.
                ManageWashingToolStripEnabled();

                // With a parent process running the window starts hidden or minimised, depending
                // on _HideWhenReducedToIcon; run alone it opens maximised, which also fires Resize
                // and a full reload.
                if (IsParentProcessRunning())
                {
                    if (_HideWhenReducedToIcon)
                    {
                        this.Visible = false;
                    }
                    else
                    {
                        this.WindowState = FormWindowState.Minimized;
                    }

                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Three layers. Once a close has completed, later closes pass untouched. Unless an exit
        /// was requested, a running parent process vetoes the close and a non-empty queue asks the
        /// user. If the close still stands, the driver connection is closed, the watcher stopped
        /// and the tray icon removed.
        /// </summary>
        void frmCTXManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!_ApplicationExitCalled)
                {
                    if (!_ExitingApplication)
                    {
                        if (IsParentProcessRunning())
                        {
                            // The close is refused with no message; only ExitApplication or a QUIT
                            // command file can close the window while the parent runs.
                            e.Cancel = true;
                        }

                        // Example: no parent process and two elements queued: a Yes/No box
                        // appears, and No sets Cancel so the window stays open.
                        if (!e.Cancel && _Drv.Queue.Count > 0)
                        {
                            DialogResult res = MessageBox.Show(CTXTranslations.GetString("AgitationQueueNotTerminated", "Agitation queue not terminated, exit from CTX Manager"), CTXTranslations.GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            e.Cancel = (res != DialogResult.Yes);
                        }
                    }

                    if (!e.Cancel)
                    {
                        // _Drv becomes null here, so every later handler that reaches _Drv would
                        // fail; _ApplicationExitCalled below keeps FormClosing itself from
                        // touching it again.
                        _Drv.CloseConnection();
                        _Drv = null;
                        _FSW.EnableRaisingEvents = false;

                        // Waits 250 ms, then pumps the window messages queued so far, which
                        // includes calls other threads have marshalled through Invoke, before the
                        // tray icon goes away.
                        Thread.Sleep(250);
                        Application.DoEvents();

                        // Hiding before Dispose takes the icon out of the notification area at
                        // once.
                        _Notify.Visible = false;
                        _Notify.Dispose();
                        _Notify = null;

                        _ApplicationExitCalled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Fires on every size or state change, including those set in Load and by the tray
        /// handlers. Minimised hides the window or keeps it shown per _HideWhenReducedToIcon; any
        /// other state shows it. Because refreshes are skipped while reduced, coming back into view
        /// reloads every panel.
        /// </summary>
        void frmCTXManager_Resize(object sender, EventArgs e)
        {
            try
            {
                bool normalorMaximized = false;

                if (this.WindowState != FormWindowState.Minimized)
                {
                    normalorMaximized = true;
                    this.Visible = true;
                }
                else
                {
                    normalorMaximized = false;
                    if (_HideWhenReducedToIcon)
                    {
                        this.Visible = false;
                    }
                    else
                    {
                        this.Visible = true;
                    }
                }

                // _Drv is null before Load creates it and after FormClosing clears it.
                if (_Drv != null && _Drv.CTXDriver != null)
                {
                    // Timer values are polled by the driver only while the window is normal or
                    // maximised; LoadStatusControls reads them only under the same flag.
                    _Drv.CTXDriver.AutoRefreshTimersAlso = normalorMaximized;
                }
                // Still false for a minimised or hidden window, so a minimise does not trigger the
                // reload.
                if (IsNotReduced())
                {
                    LoadAll();
                }

            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        #endregion

        #region SafeMethods

        /// <summary>
        /// Each Safe... wrapper swallows every exception. They are the targets of Invoke, where an
        /// exception would otherwise be rethrown on the calling driver or watcher thread.
        /// </summary>
        void SafeWriteDgTextCell(DataGridViewCell pCell, string pValue)
        {
            try
            {
                pCell.Value = pValue;
            }
            catch { }
        }
        void SafeAddRowInQueueDataGrid(int pIndex)
        {
            try
            {
                this.AddRowInQueueDataGrid(pIndex);
            }
            catch { }
        }
        void SafedgRowsClear()
        {
            try
            {
                dgQueue.Rows.Clear();
            }
            catch { }
        }
        void SafedgSuspendLayout()
        {
            try
            {
                dgQueue.SuspendLayout();
            }
            catch { }
        }
        void SafedgResumeLayout(bool pPerform)
        {
            try
            {
                dgQueue.ResumeLayout(pPerform);
            }
            catch { }
        }
        void SafeUpdateAlarmsGrid(bool pShowBallonTip)
        {
            try
            {
                UpdateAlarmsGrid(pShowBallonTip);
            }
            catch { }
        }
        void SafeLoadStatusControls()
        {
            try
            {
                this.LoadStatusControls();
            }
            catch { }
        }
        /// <summary>
        /// Shows the modal program picker for a queue element that has no detected agitation
        /// program. It is called through Invoke by _Drv_QueueElementAdding and directly by
        /// dgQueue_CellDoubleClick.
        /// </summary>
        void SafeShowProgramSelection(CTXQueueElementAddingEventArgs pQE)
        {
            try
            {
                // The picker receives the event args and _Drv; callers read its choice back from
                // pQE afterwards, as dgQueue_CellDoubleClick does with Handled and
                // AgitationProgramIndex.
                frmProgramSelection frm = new frmProgramSelection(new frmProgramSelectionArgs(pQE, _Drv));
                frm.ShowDialog();
                frm.Dispose();
                frm = null;
            }
            catch { }
            finally
            {
                // Also after a failure: the adding handler on the driver thread waits for it.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SetAutoResetEvent), _ShowProgramSelectionTerminated);
            }
        }
        /// <summary>
        /// Shows the driver's manual-commands window owned by this form, then queues the set of
        /// _ShowManualCommandsTerminated on a pool thread; ManageINICmdFile waits on that event
        /// after its Invoke.
        /// </summary>
        void SafeShowManualCommands()
        {
            try
            {
                _Drv.CTXDriver.ShowManualCommands(this);
                // Queued only once ShowManualCommands has returned without throwing.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SetAutoResetEvent), _ShowManualCommandsTerminated);
            }
            catch { }
        }
        void SafeShowCommunicationStatus(bool pIsOk)
        {
            try
            {
                ShowCommunicationStatus(pIsOk);
            }
            catch { }
        }
        /// <summary>
        /// Target of ExitApplication when it runs off the window thread; Close still passes through
        /// FormClosing.
        /// </summary>
        void SafeFormClose()
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Binds every delegate field to its Safe... method; the constructor calls this, so the
        /// fields are set before Load attaches driver events.
        /// </summary>
        void CreateSafeMethods()
        {
            try
            {
                _WritedgTestCellMethod = SafeWriteDgTextCell;
                _AddRowInQueueDataGridMethod = SafeAddRowInQueueDataGrid;
                _dgRowsClearMethod = SafedgRowsClear;
                _dgSuspendLayoutMethod = SafedgSuspendLayout;
                _dgResumeLayoutMethod = SafedgResumeLayout;
                _UpdateAlarmsGridMethod = SafeUpdateAlarmsGrid;
                _LoadStatusControlsMethod = SafeLoadStatusControls;
                _ShowProgramSelectionMethod = SafeShowProgramSelection;
                _ShowCommunicationStatusMethod = SafeShowCommunicationStatus;
                _FormCloseMethod = SafeFormClose;
                _ShowManualCommandsMethod = new _ShowManualCommandsDelegate(SafeShowManualCommands);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// WaitCallback for ThreadPool.QueueUserWorkItem; stateInfo is the AutoResetEvent to set.
        /// </summary>
        void SetAutoResetEvent(object stateInfo)
        {
            try
            {
                ((AutoResetEvent)stateInfo).Set();
            }
            catch { }
        }

        #region Properties

        /// <summary>
        /// Exposes the driver facade. Assigning a new instance does not move the event
        /// subscriptions made on the old one in Load.
        /// </summary>
        public CTXManager Drv
        {
            get { return _Drv; }
            set { _Drv = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Checks the named process when _ParentProcessName is set, otherwise CheckProcess's
        /// default check. Any exception counts as not running, which lets the window close freely
        /// and makes Load open it maximised.
        /// </summary>
        bool IsParentProcessRunning()
        {
            bool ret = false;

            try
            {
                if (_ParentProcessName != "")
                {
                    ret = CheckProcess.IsProcessRunning(_ParentProcessName);
                }
                else
                {
                    ret = CheckProcess.IsTintWiseRunning();
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// True only when the window is not minimised and is visible. Example: Normal but hidden
        /// gives false, Maximized and visible gives true. The refresh methods use it to skip grid
        /// work, and ShowBaloonTip uses its negation to decide when unforced tips appear.
        /// </summary>
        bool IsNotReduced()
        {
            bool ret = false;

            try
            {
               ret = true;
               if (this.WindowState == FormWindowState.Minimized)
               {
                   ret = false;
               }
               else
               {
                   ret = this.Visible;
               }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Opens the connection only from the Disconnected mode, using the stored settings, then
        /// switches the device to Automatic; any other mode counts as already connected. Any
        /// exception counts as a failure. The result then drives the UI.
        /// </summary>
        bool ConnectCTX()
        {
            bool ret = false;

            try
            {
                if (_Drv.CTXDriver.Mode == E_CTXMode.Disconnected)
                {
                    ret = _Drv.OpenConnectionWithSettings();
                    if (ret)
                    {
                        // Automatic mode is requested only after a successful open.
                        _Drv.CTXDriver.ChangeMode(E_CTXMode.Automatic);
                    }
                }
                else
                {
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }

            // Separate try, so a failure while updating controls does not change the returned
            // connection result.
            try
            {
                // The Connect button is shown and enabled only after a failed attempt.
                btnConnect.Enabled = !ret;
                btnConnect.Visible = !ret;
                if (ret)
                {
                    // Success clears any earlier failure text in the status strip.
                    tlblConnection.Text = "";
                    tlblConnection.ForeColor = Color.DodgerBlue;
                }
                else
                {
                    tlblConnection.Text = CTXTranslations.GetString("ConnectionFailed", "Connection failed");
                    tlblConnection.ForeColor = Color.Red;
                    // Forced, so the warning shows even while the window is in view.
                    ShowBaloonTip(CTXTranslations.GetString("UnableConnectDevice", "Unable to connect with CTX"), ToolTipIcon.Warning, true);
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Gives each unit box its display unit. An exception is passed on to Load, which shows it
        /// and stops the rest of the setup.
        /// </summary>
        void PrepareUnits()
        {
            try
            {
                //  Shaft position
                HERO_UnitText.Unit un = new HERO_UnitText.Unit(0, "mm", "mm", 1, 0, 0, false, true);
                // The same mm unit serves can height as well as shaft position.
                utCanHeight.SetUnitFormat(un);
                utShaftPosition.SetUnitFormat(un);

                //  Inactivity timer
                HERO_UnitText.Unit un1sec = new HERO_UnitText.Unit(0, "sec", "sec", 1, 0, 0, false, true);
                utInactivityTimer.SetUnitFormat(un1sec);
                
                //  Wash Timer
                HERO_UnitText.Unit unDsec = new HERO_UnitText.Unit(0, "dsec", "sec", 10, 1, 1, false, true);
                // One dsec/sec unit instance is shared by all three timer boxes, not only the wash
                // timer.
                utVibrationTimer.SetUnitFormat(unDsec);
                utAgitationTimer.SetUnitFormat(unDsec);
                utWashTimer.SetUnitFormat(unDsec);
             }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Must run on the window thread; LoadStatus routes it there. Copies the driver's last
        /// status into the panel: translated status text, five status-word flags plus the door
        /// flag, wash-required from the manager, and three numbers. Timer boxes are refreshed only
        /// while AutoRefreshTimersAlso is on, so while the window is minimised they keep their last
        /// values.
        /// </summary>
        void LoadStatusControls()
        {

            try
            {
                if (_Drv != null && _Drv.CTXDriver != null)
                {
                    // The last status held by the driver.
                    CTXGetStatusResult status = _Drv.CTXDriver.Status;

                    //  Status
                    lblStatus.Text = CTXTranslations.GetString(_Drv.CTXDriver.Status.Status.ToString());

                    //  Flags
                    checkCanSensor.Checked = status.Flag[(int)E_CTXStatusWordFlags.CanSensor];
                    checkShaftAgitation.Checked = status.Flag[(int)E_CTXStatusWordFlags.ShaftAgitationPosition];
                    checkShaftDown.Checked = status.Flag[(int)E_CTXStatusWordFlags.ShaftDownPosition];
                    checkShaftUp.Checked = status.Flag[(int)E_CTXStatusWordFlags.ShaftUpPosition];
                    checkShaftWash.Checked = status.Flag[(int)E_CTXStatusWordFlags.ShaftWashPosition];
                    // Wash-required comes from the manager, not from the status word.
                    checkWashRequired.Checked = _Drv.WashRequired;
                    checkDoorClosed.Checked = status.Flag[(int)E_CTXStatusWordFlags.DoorClosed];

                    //  Shaft position
                    utShaftPosition.Number = status.ShaftVerticalPosition;
                    utInactivityTimer.Number = status.WashInactivityTimeSec;
                    utCanHeight.Number = status.CurrentCanHeight;


                    if (_Drv.CTXDriver.AutoRefreshTimersAlso)
                    {
                        //  Timers
                        CTXGetTimersResult timers = _Drv.CTXDriver.Timers;
                        utAgitationTimer.Number = timers.Agitation;
                        utVibrationTimer.Number = timers.Vibration;
                        utWashTimer.Number = timers.Wash;
                    }

                    // Ignore Wash is enabled only while the current queue element waits for a
                    // wash; Reset CTX is disabled while the status word shows agitation in
                    // progress.
                    btnIgnorePurgeRequirement.Enabled = _Drv.IsCurrentQueueWaitingForWash();
                    btnResetCans.Enabled = !status.GetStatusFlag(E_CTXStatusWordFlags.AgitationInProgress);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The overloads without arguments use pForce false, so they do nothing while the window is
        /// reduced.
        /// </summary>
        void LoadStatus()
        {
            try
            {
                this.LoadStatus(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        void LoadQueue()
        {
            try
            {
                this.LoadQueue(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        void LoadAll()
        {
            try
            {
                this.LoadAll(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Skips work while the window is reduced unless pForce is set. From a driver thread it
        /// uses lblStatus.Invoke, which blocks the caller until the window thread has run
        /// LoadStatusControls.
        /// </summary>
        void LoadStatus(bool pForce)
        {
            try
            {
                if (IsNotReduced() || pForce)
                {
                    if (lblStatus.InvokeRequired)
                    {
                        lblStatus.Invoke(_LoadStatusControlsMethod);
                    }
                    else
                    {
                        LoadStatusControls();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rebuilds dgQueue from _Drv.Queue. From another thread it calls itself again through
        /// Invoke with pForce true, because the reduced check has already passed once.
        /// </summary>
        void LoadQueue(bool pForce)
        {
            try
            {
                if (IsNotReduced() || pForce)
                {
                    if (dgQueue.InvokeRequired)
                    {
                        // The whole reload runs on the window's thread: holding _LockObj here while
                        // waiting for it would block a reload that the window's thread starts itself.
                        dgQueue.Invoke(new Action<bool>(LoadQueue), true);
                    }
                    else
                    {
                        lock (_LockObj)
                        {
                            dgQueue.SuspendLayout();
                            dgQueue.Rows.Clear();
                            // Rows are added in queue order, so grid row i always shows
                            // _Drv.Queue[i]; removal and the cell handlers rely on that.
                            for (int i = 0; i < _Drv.Queue.Count; i++)
                            {
                                AddRowInQueueDataGrid(i);
                            }
                            dgQueue.ResumeLayout(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Appends a row and fills it from _Drv.Queue[pIndex]. It addresses the new row as
        /// Rows[pIndex], so the grid must already hold exactly pIndex rows, which LoadQueue
        /// guarantees by clearing first.
        /// </summary>
        void AddRowInQueueDataGrid(int pIndex)
        {
            try
            {
                dgQueue.Rows.Add();
                dgQueue.Rows[pIndex].Cells[0].Value = _Drv.Queue[pIndex].Formula.ToString();
                dgQueue.Rows[pIndex].Cells[0].ToolTipText = _Drv.Queue[pIndex].Formula.ToString();

                string sCode = "";
                string sDescription = "";
                // With a detected program the cell shows its code and the tooltip its description;
                // an index outside ProgramList leaves both empty; with no program the cell shows
                // three dashes.
                if (_Drv.Queue[pIndex].AgitationProgramDetected)
                {
                    int idx = _Drv.Queue[pIndex].AgitationProgramIndex;
                    try
                    {
                        sCode = _Drv.ProgramList[idx].Code;
                        sDescription = _Drv.ProgramList[idx].Description;
                    }
                    catch { }
                }
                else
                {
                    sCode = "---";
                }

                dgQueue.Rows[pIndex].Cells[1].Value = sCode;
                dgQueue.Rows[pIndex].Cells[1].ToolTipText = sDescription;
                // Columns 2 to 5: total and dispensed cans from the formula, then mixed cans and
                // cans to mix from the queue element.
                dgQueue.Rows[pIndex].Cells[2].Value = _Drv.Queue[pIndex].Formula.TotalCans.ToString();
                dgQueue.Rows[pIndex].Cells[3].Value = _Drv.Queue[pIndex].Formula.DispensedCans.ToString();
                dgQueue.Rows[pIndex].Cells[4].Value = _Drv.Queue[pIndex].MixedCans.ToString();
                dgQueue.Rows[pIndex].Cells[5].Value = _Drv.Queue[pIndex].CansToMix.ToString();
                // Column 6 holds a plain bool, not a data binding; user changes are copied back in
                // dgQueue_CellMouseUp.
                dgQueue.Rows[pIndex].Cells[6].Value = _Drv.Queue[pIndex].IgnoreWash;

                // Rows already sent to the device are painted green-yellow, selected or not; the
                // check-box column keeps its default style.
                if (_Drv.Queue[pIndex].ProgramSentToCTX)
                {
                    dgQueue.Rows[pIndex].Cells[0].Style.BackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[1].Style.BackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[2].Style.BackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[3].Style.BackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[4].Style.BackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[5].Style.BackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[0].Style.SelectionBackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[1].Style.SelectionBackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[2].Style.SelectionBackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[3].Style.SelectionBackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[4].Style.SelectionBackColor = Color.GreenYellow;
                    dgQueue.Rows[pIndex].Cells[5].Style.SelectionBackColor = Color.GreenYellow;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Refreshes status, queue and alarms when the window is in view or pForce is set; Resize
        /// uses it when the window comes back.
        /// </summary>
        void LoadAll(bool pForce)
        {
            try
            {
                if (IsNotReduced() || pForce)
                {
                    LoadStatus(pForce);
                    LoadQueue(pForce);
                    // Alarms are reconciled without a balloon tip.
                    LoadAlarmsGrid(false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows a tray balloon titled CTX. Without pForce it appears only while the window is
        /// reduced; with pForce it always appears.
        /// </summary>
        public void ShowBaloonTip(string pText, ToolTipIcon pIcon, bool pForce)
        {
            try
            {
                if (!IsNotReduced() || pForce)
                {
                    _Notify.ShowBalloonTip(Utilities.BaloonTipTimeOut, "CTX", pText, pIcon);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unforced form: used for routine notices that only matter while the window is out of
        /// view.
        /// </summary>
        public void ShowBaloonTip(string pText, ToolTipIcon pIcon)
        {
            try
            {
                ShowBaloonTip(pText, pIcon, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reconciles _AlarmsGridList with _Drv.Alarms.AlarmStatus, whose index is the alarm flag
        /// number. Example: alarm 3 turns On, so the list is [3:On] and its text joins the balloon;
        /// then OnRecognized updates that entry; then ResettedNotRecognized appends
        /// [3:OnRecognized, 3:ResettedNotRecognized]; then Off removes both. A change to On from an
        /// existing entry appends a row without a balloon.
        /// </summary>
        void LoadAlarmsGrid(bool pShowBaloonTip)
        {
            try
            {
                string sOutMsg = "";
                for (int i = 0; i < _Drv.Alarms.AlarmStatus.Length; i++)
                {
                    int idx = -1;
                    // Searches from the end and stops at the first match, so idx is the newest
                    // entry for this alarm, or -1.
                    for (int j = _AlarmsGridList.Count - 1; j >= 0 && idx < 0;j--)
                    {
                        if (i == (int)_AlarmsGridList[j].Alarm)
                        {
                            idx = j;
                        }
                    }

                    if (idx < 0)
                    {
                        switch (_Drv.Alarms.AlarmStatus[i])
                        {
                            // An alarm that is Off and not listed adds nothing.
                            case E_CTXAlarmStatus.Off: continue;
                            case E_CTXAlarmStatus.On:
                                // Balloon text collects only alarms that appear as On with no
                                // entry yet, one per line.
                                if (sOutMsg!="")
                                {
                                    sOutMsg += "\r\n";
                                }
                                sOutMsg += GetAlarmString((E_CTXAlarmFlags)i);
                                _AlarmsGridList.Add(new AlarmGridItem((E_CTXAlarmFlags)i, E_CTXAlarmStatus.On));
                                break;
                            case E_CTXAlarmStatus.OnRecognized:
                                _AlarmsGridList.Add(new AlarmGridItem((E_CTXAlarmFlags)i, E_CTXAlarmStatus.OnRecognized));
                                break;
                            case E_CTXAlarmStatus.ResettedNotRecognized:
                                _AlarmsGridList.Add(new AlarmGridItem((E_CTXAlarmFlags)i, E_CTXAlarmStatus.ResettedNotRecognized));
                                break;
                        }
                    }
                    else
                    {
                        // Nothing happens when the newest entry already has the driver's status.
                        if (_Drv.Alarms.AlarmStatus[i]!=_AlarmsGridList[idx].Status)
                        {
                            switch (_Drv.Alarms.AlarmStatus[i])
                            {
                                case E_CTXAlarmStatus.Off:
                                    // Runs backwards so RemoveAt does not skip the next entry;
                                    // every entry of this alarm goes, not only the newest.
                                    for (int j = _AlarmsGridList.Count - 1; j >= 0 ; j--)
                                    {
                                        if (i == (int)_AlarmsGridList[j].Alarm)
                                        {
                                            _AlarmsGridList.RemoveAt(j);
                                        }
                                    }
                                    break;
                                case E_CTXAlarmStatus.On:
                                        _AlarmsGridList.Add(new AlarmGridItem((E_CTXAlarmFlags)i, E_CTXAlarmStatus.On));
                                    break;
                                case E_CTXAlarmStatus.OnRecognized:
                                    // Updated in place, so the row keeps the time it was first
                                    // listed.
                                    _AlarmsGridList[idx].Status = E_CTXAlarmStatus.OnRecognized;
                                    break;
                                case E_CTXAlarmStatus.ResettedNotRecognized:
                                    _AlarmsGridList.Add(new AlarmGridItem((E_CTXAlarmFlags)i, E_CTXAlarmStatus.ResettedNotRecognized));
                                    break;
                            }
                        }
                    }
                }

                // The balloon needs both newly listed On alarms and pShowBaloonTip; ShowBaloonTip
                // then shows it only while the window is reduced.
                if (sOutMsg != "")
                {
                    if (pShowBaloonTip)
                    {
                        sOutMsg = CTXTranslations.GetString("Alarms") + "\r\n" + sOutMsg;
                        ShowBaloonTip(sOutMsg, ToolTipIcon.Warning, false);
                    }
                }

                // The list is kept current even while reduced; only the redraw is skipped, and the
                // reload on Resize draws it later.
                if (IsNotReduced())
                {
                    if (this.dgAlarms.InvokeRequired)
                    {
                        this.dgAlarms.Invoke(_UpdateAlarmsGridMethod, pShowBaloonTip);
                    }
                    else
                    {
                        UpdateAlarmsGrid(pShowBaloonTip);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rebuilds dgAlarms from _AlarmsGridList with the newest entry on top, because the loop
        /// runs backwards; each row's text is coloured by its status, selected or not.
        /// </summary>
        void UpdateAlarmsGrid(bool pShowBaloonTip)
        {
            try
            {
                dgAlarms.SuspendLayout();
                dgAlarms.Rows.Clear();
                for (int i = _AlarmsGridList.Count - 1; i >=0;i-- )
                {
                    dgAlarms.Rows.Add();
                    // The row just appended is always the last one.
                    DataGridViewRow row = dgAlarms.Rows[dgAlarms.Rows.Count - 1];
                    row.Cells[0].Value = GetAlarmString(_AlarmsGridList[i].Alarm);
                    row.Cells[1].Value = GetAlarmStatusString(_AlarmsGridList[i].Status);
                    // The time is when the list entry was created, not a time reported by the
                    // device.
                    row.Cells[2].Value = _AlarmsGridList[i].Time.ToString();
                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        row.Cells[j].Style.ForeColor = GetAlarmStatusColor(_AlarmsGridList[i].Status);
                        row.Cells[j].Style.SelectionForeColor = row.Cells[j].Style.ForeColor;
                    }
                }
                dgAlarms.ResumeLayout();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// ResettedNotRecognized reads as Off and OnRecognized as On; only the colour from
        /// GetAlarmStatusColor tells them apart. These two words are not translated.
        /// </summary>
        string GetAlarmStatusString(E_CTXAlarmStatus pCTXAlarmStatus)
        {
            string ret = "";
            switch (pCTXAlarmStatus)
            {
                case E_CTXAlarmStatus.Off:
                case E_CTXAlarmStatus.ResettedNotRecognized:
                    ret = "Off";
                    break;
                case E_CTXAlarmStatus.OnRecognized:
                case E_CTXAlarmStatus.On:
                    ret = "On";
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Red for On, green for OnRecognized, blue for ResettedNotRecognized, black for Off or any
        /// other value.
        /// </summary>
        Color GetAlarmStatusColor(E_CTXAlarmStatus pCTXAlarmStatus)
        {
            Color ret = Color.Black;
            switch (pCTXAlarmStatus)
            {
                case E_CTXAlarmStatus.Off:
                    ret = Color.Black;
                    break;
                case E_CTXAlarmStatus.ResettedNotRecognized:
                    ret = Color.Blue;
                    break;
                case E_CTXAlarmStatus.On:
                    ret = Color.Red;
                    break;
                case E_CTXAlarmStatus.OnRecognized :
                    ret = Color.Green;
                    break;
            }

            return ret;
        }
        /// <summary>
        /// The translation key is the enum member's name.
        /// </summary>
        string GetAlarmString(E_CTXAlarmFlags pCTXAlarmFlag)
        {
            return CTXTranslations.GetString(pCTXAlarmFlag.ToString());
        }

        /// <summary>
        /// Window-thread only; the driver handlers reach it through ssInfo.Invoke. A restored link
        /// hides the red strip label, an error shows it. The balloon is unforced, so it appears
        /// only while the window is reduced.
        /// </summary>
        void ShowCommunicationStatus(bool pIsOk)
        {
            try
            {
                if (pIsOk)
                {
                    tlblCommunication.Visible = false;
                    ShowBaloonTip(CTXTranslations.GetString("CommunicationRestored", "Communication restored"), ToolTipIcon.Info);
                }
                else
                {
                    tlblCommunication.Text = CTXTranslations.GetString("CommunicationErrors", "Communication errors");
                    tlblCommunication.ForeColor = Color.Red;
                    tlblCommunication.Visible = true;
                    ShowBaloonTip(CTXTranslations.GetString("CommunicationErrors", "Communication errors"), ToolTipIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Requests an orderly exit. _ExitingApplication makes FormClosing skip its parent-process
        /// and queue checks. With elements still queued it only announces the delayed close;
        /// _Drv_QueueElementRemoved calls back here after each removal, so the window closes once
        /// the queue count reaches zero.
        /// </summary>
        public void ExitApplication()
        {
            try
            {
                _ExitingApplication = true;
                if (_Drv.Queue.Count != 0)
                {
                    ShowBaloonTip(CTXTranslations.GetString("CTXMangerWillClose", "CTX Manager will close once agitation queue is terminated"), ToolTipIcon.Info, true);
                }
                else
                {
                    // Called from a watcher or driver thread, the close is marshalled to the
                    // window thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(_FormCloseMethod);
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Start Wash is enabled only when the device settings turn washing management on;
        /// rechecked after the configurator closes.
        /// </summary>
        void ManageWashingToolStripEnabled()
        {
            try
            {
                startWashToolStripMenuItem.Enabled = _Drv.CTXDriver.Settings.WashingManagementEnabled;
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Enabled whenever the grid has any row, whichever row is selected.
        /// </summary>
        void ManageBtnRemoveQueueEnable()
        {
            try
            {
                btnRemoveQueue.Enabled = dgQueue.Rows.Count > 0; 
            }
            catch { }
        }

        #endregion

        #region Notify

        /// <summary>
        /// Restores only from Minimized: Visible is set first for the hidden case, then Normal
        /// fires Resize, which reloads every panel.
        /// </summary>
        void _Notify_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Visible = true;
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Same as a double-click on the tray icon.
        /// </summary>
        void _Notify_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Visible = true;
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        #endregion

        #region CTX

        /// <summary>
        /// Status panel refresh; skipped while the window is reduced.
        /// </summary>
        void _Drv_StatusRefreshed(object sender, CTXStatusRefreshedEventArgs e)
        {
            try
            {
                this.LoadStatus();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// The reload paints the sent row green-yellow; the unforced tip shows only while reduced.
        /// </summary>
        void _Drv_QueueElementSentToCTX(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                LoadQueue();
                ShowBaloonTip(e.QueueElement.Formula.ToString() + "\r\n" + CTXTranslations.GetString("IsReadyToStart", "is ready to start"), ToolTipIcon.Info);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
            
        }
        /// <summary>
        /// The tip is forced, so it shows even with the window in view. It asks for a shaft wash
        /// only when the element did not ignore washing and washing management is on.
        /// </summary>
        void _Drv_QueueElementRemoved(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                LoadQueue();                
                
                if (e.QueueElement.IgnoreWash)
                {
                    ShowBaloonTip(e.QueueElement.Formula.ToString() + "\r\n" + CTXTranslations.GetString("IsTerminatedQueueNoWash", "is terminated"), ToolTipIcon.Info, true);
                }
                else
                {
                    if (_Drv.CTXDriver.Settings.WashingManagementEnabled)
                    {
                        ShowBaloonTip(e.QueueElement.Formula.ToString() + "\r\n" + CTXTranslations.GetString("IsTerminatedQueue", "is terminated, please wash the shaft"), ToolTipIcon.Info, true);
                    }
                    else
                    {
                        ShowBaloonTip(e.QueueElement.Formula.ToString() + "\r\n" + CTXTranslations.GetString("IsTerminatedQueueNoWash", "is terminated"), ToolTipIcon.Info, true);
                    }
                }
                ManageBtnRemoveQueueEnable();
                // A pending exit is retried on each removal until the queue is empty.
                if (_ExitingApplication)
                {
                    ExitApplication();
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        void _Drv_QueueElementModified(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                LoadQueue();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Forced tip: the element leaves the device's work and the user sees this even with the
        /// window in view.
        /// </summary>
        void _Drv_QueueElementExcluded(object sender, CTXQueueElementExcludedEventArgs e)
        {
            try
            {
                ShowBaloonTip(e.QueueElement.Formula.ToString() + "\r\n" + CTXTranslations.GetString("WillNotMixedCTX", "will be not mixed by CTX"), ToolTipIcon.Info, true);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
            
        }
        /// <summary>
        /// Only elements with no detected agitation program need a choice. From a driver thread the
        /// picker runs on the window thread through Invoke, and the handler then waits for the
        /// signal from SafeShowProgramSelection's finally, so the driver goes on only after the
        /// picker has closed and its result sits in e.
        /// </summary>
        void _Drv_QueueElementAdding(object sender, CTXQueueElementAddingEventArgs e)
        {
            try
            {
                if (!e.QueueElement.AgitationProgramDetected)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(_ShowProgramSelectionMethod, e);
                        _ShowProgramSelectionTerminated.WaitOne();
                    }
                    else
                    {
                        SafeShowProgramSelection(e);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Reloads the grid; the unforced tip names the new element's formula.
        /// </summary>
        void _Drv_QueueElementAdded(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                LoadQueue();
                ShowBaloonTip(CTXTranslations.GetString("NewElementQueue", "A new element was added at the queue") + "\r\n" + e.QueueElement.Formula.ToString(), ToolTipIcon.Info);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Example: with MixedCans at 2, the start tip says can 3, the can now being mixed. On
        /// termination the queue is reloaded, and the tip, which reports MixedCans as it stands,
        /// appears only when e.CansToMix is not zero. Both tips need a current queue element.
        /// </summary>
        void _Drv_NewOperation(object sender, CTXNewOperationEventArgs e)
        {
            try
            {
                switch (e.Operation)
                {
                    case E_CTXOperation.AgitationStarted:
                        if (_Drv.CurrentQueueElement != null)
                        {
                            ShowBaloonTip(CTXTranslations.GetString("AgitationStarted", "Agitation started of") + "\r\n" + _Drv.CurrentQueueElement.Formula.ToString() +"\r\n" + CTXTranslations.GetString("can") + " " + (_Drv.CurrentQueueElement.MixedCans + 1).ToString (), ToolTipIcon.Info);
                        }
                        break;
                    case E_CTXOperation.AgitationTerminated:
                        LoadQueue();
                        if (e.CansToMix != 0)
                        {
                            if (_Drv.CurrentQueueElement != null)
                            {
                                ShowBaloonTip(CTXTranslations.GetString("AgitationTerminated", "Agitation terminated of") + "\r\n" + _Drv.CurrentQueueElement.Formula.ToString() + "\r\n" + CTXTranslations.GetString("can") + " " + _Drv.CurrentQueueElement.MixedCans.ToString(), ToolTipIcon.Info);
                            }
                        }
                        break;
                    case E_CTXOperation.WashStarted:
                        ShowBaloonTip(CTXTranslations.GetString("WashStarted", "Wash started"), ToolTipIcon.Info);
                        break;
                    case E_CTXOperation.WashTerminated:
                        ShowBaloonTip(CTXTranslations.GetString("WashTerminated", "Wash terminated"), ToolTipIcon.Info);
                        break;
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Mode changes lead to no window update.
        /// </summary>
        void _Drv_ModeChanged(object sender, CTXModeChangedEventArgs e) 
        {
        
        }
        /// <summary>
        /// Alarm changes are the only path that passes true, so only they can raise the alarm
        /// balloon.
        /// </summary>
        void _Drv_AlarmsChanged(object sender, CTXAlarmsChangedEventArgs e)
        {
            try
            {
                LoadAlarmsGrid(true);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Restored and error both route through ShowCommunicationStatus on the window thread.
        /// </summary>
        void _Drv_CommunicationRestored(object sender, EventArgs e)
        {
            try
            {
                if (this.ssInfo.InvokeRequired)
                {
                    this.ssInfo.Invoke(_ShowCommunicationStatusMethod, true);
                }
                else
                {
                    ShowCommunicationStatus(true);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        void _Drv_CommunicationError(object sender, EventArgs e)
        {
            try
            {
                if (this.ssInfo.InvokeRequired)
                {
                    this.ssInfo.Invoke(_ShowCommunicationStatusMethod, false);
                }
                else
                {
                    ShowCommunicationStatus(false);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        #endregion

        /// <summary>
        /// The driver's alarm states change first, then the list is reconciled with them.
        /// </summary>
        void btnRestoreAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                _Drv.Alarms.RestoreAlarms();
                LoadAlarmsGrid(false);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Recognised alarms turn green through the OnRecognized branch of LoadAlarmsGrid.
        /// </summary>
        void btnRecognizeAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                _Drv.Alarms.RecognizeAlarms();
                LoadAlarmsGrid(false);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Removes the queue element at the current grid row after the user confirms; row index
        /// equals queue index because LoadQueue adds rows in queue order. Removing row 0, the head
        /// of the queue, first resets the driver's current cans to mix.
        /// </summary>
        void btnRemoveQueue_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgQueue.CurrentCell != null && dgQueue.CurrentCell.RowIndex >= 0 && dgQueue.CurrentCell.RowIndex < _Drv.Queue.Count)
                {
                    if (MessageBox.Show(CTXTranslations.GetString("Remove") + " " + _Drv.Queue[dgQueue.CurrentCell.RowIndex].Formula.ToString(), CTXTranslations.GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (dgQueue.CurrentCell.RowIndex == 0)
                        {
                            _Drv.ResetCurrentCansToMix();
                        }
                        _Drv.Queue.RemoveAt(dgQueue.CurrentCell.RowIndex);

                        LoadQueue();
                    }
                    ManageBtnRemoveQueueEnable();
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// The dialog hands its result back through frmArgs; only a non-null element is enqueued,
        /// and no grid reload happens in this method.
        /// </summary>
        void btnAddQueue_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddQueueElementArgs frmArgs = new frmAddQueueElementArgs(_Drv);
                frmAddQueueElement frmAdd = new frmAddQueueElement(frmArgs);
                frmAdd.ShowDialog();
                frmAdd.Dispose();
                frmAdd = null;

                if (frmArgs.ResultQueueElement != null)
                {
                    _Drv.Queue.Enqueue(frmArgs.ResultQueueElement);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Enabled only while the current element waits for a wash, per LoadStatusControls.
        /// </summary>
        void btnIgnorePurgeRequirement_Click(object sender, EventArgs e)
        {
            try
            {
                _Drv.IgnoreWashRequired();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// On success ConnectCTX hides this button again.
        /// </summary>
        void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                ConnectCTX();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Enabled by LoadStatusControls only while the status word shows no agitation in progress.
        /// </summary>
        void btnResetCans_Click(object sender, EventArgs e)
        {
            try
            {
                //Se c'era un contenitore in trattamento riporta il volatile a 0
                _Drv.ResetCurrentCansToMix();
                //resetto la colonna ProgramSentToCTX in modo da poter reinviare il contenitore se c'era gia stato in trattamento
                if (_Drv.Queue.CurrentQueueElement != null && _Drv.Queue.CurrentQueueElement.ProgramSentToCTX)
                {
                    // Cleared only for a head element already marked as sent; an unsent head keeps
                    // its MixedCans. QueueWasModified(0) then reports row 0 as changed.
                    _Drv.Queue.CurrentQueueElement.MixedCans = 0;
                    _Drv.Queue.CurrentQueueElement.ProgramSentToCTX = false;
                    _Drv.Queue.QueueWasModified(0);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        #region dgQueue

        /// <summary>
        /// Copies the Ignore Wash check box into the queue element. EditedFormattedValue is read
        /// because on mouse-up the click's new state is not yet committed to Value. Column 6 is the
        /// check-box column and the row index is the queue index.
        /// </summary>
        void dgQueue_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 6)
                {
                    CTXQueueElement qe = _Drv.Queue[e.RowIndex];
                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dgQueue[e.ColumnIndex, e.RowIndex];
                    qe.IgnoreWash = (bool)cell.EditedFormattedValue;
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Edits of column 6 are taken in CellMouseUp instead.
        /// </summary>
        void dgQueue_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Column 1 reopens the program picker, but only for elements not yet sent to the device.
        /// Columns 4 and 5 open a number dialog given 0, the formula's dispensed cans and the
        /// current value; when it reports Changed, the result goes into the element and the row is
        /// reported modified. Other columns do nothing.
        /// </summary>
        void dgQueue_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex != -1)
                {
                    switch (e.ColumnIndex)
                    {
                        case 1:
                            if (!_Drv.Queue[e.RowIndex].ProgramSentToCTX)
                            {
                                CTXQueueElementAddingEventArgs args = new CTXQueueElementAddingEventArgs(_Drv.Queue[e.RowIndex]);
                                int oldIndex = args.QueueElement.AgitationProgramIndex;
                                SafeShowProgramSelection(args);
                                // Reported only when the picker left Handled unset and the program
                                // index actually changed.
                                if (!args.Handled && oldIndex != args.QueueElement.AgitationProgramIndex)
                                {
                                    _Drv.Queue.QueueWasModified(e.RowIndex);
                                }
                            }
                            break;
                        case 4:
                            CTXQueueElement qe = _Drv.Queue[e.RowIndex];
                            frmNumberArgs frmArgs = new frmNumberArgs(0, qe.Formula.DispensedCans, qe.MixedCans);
                            frmNumber frm = new frmNumber(frmArgs);
                            frm.ShowDialog();
                            frm.Dispose();
                            frm = null;
                            if (frmArgs.Changed)
                            {
                                qe.MixedCans = (int)frmArgs.ResultValue;
                                _Drv.Queue.QueueWasModified(e.RowIndex);

                            }

                            break;
                        case 5:
                            qe = _Drv.Queue[e.RowIndex];
                            frmArgs = new frmNumberArgs(0, qe.Formula.DispensedCans, qe.CansToMix);
                            frm = new frmNumber(frmArgs);
                            frm.ShowDialog();
                            frm.Dispose();
                            frm = null;
                            if (frmArgs.Changed)
                            {
                                qe.CansToMix = (int)frmArgs.ResultValue;
                                _Drv.Queue.QueueWasModified(e.RowIndex);

                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Selection changes only re-evaluate the Remove button.
        /// </summary>
        void dgQueue_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ManageBtnRemoveQueueEnable();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }

        #endregion

        #region Cmd file manager
        /// <summary>
        /// Watcher handlers run on pool threads, so window work in ManageINICmdFile goes through
        /// Invoke. Writing a file commonly raises several events, and _ReadingFile drops those that
        /// arrive while one is being processed.
        /// </summary>
        void _FSW_Created(object sender, FileSystemEventArgs e)
        {
            if (!_ReadingFile)
            {
                ManageINICmdFile(e.FullPath);
            }
        }
        void _FSW_Changed(object sender, FileSystemEventArgs e)
        {
            // Any change other than a deletion is processed.
            if (e.ChangeType != WatcherChangeTypes.Deleted)
            {
                if (!_ReadingFile)
                {
                    ManageINICmdFile(e.FullPath);
                }
            }
        }
        /// <summary>
        /// FullPath here is the new name, so a file renamed into a .tci name is processed.
        /// </summary>
        void _FSW_Renamed(object sender, RenamedEventArgs e)
        {
            if (!_ReadingFile)
            {
                ManageINICmdFile(e.FullPath);
            }
        }

        /// <summary>
        /// Reads the Command key of section CTX, trimmed and upper-cased, so "quit" and " Quit "
        /// both match QUIT. MANUALCOMMANDS shows the manual-commands window and waits until it is
        /// done; QUIT requests exit. Unknown or empty commands do nothing. The file is always
        /// deleted afterwards.
        /// </summary>
        bool ManageINICmdFile(string pFileCompletePath)
        {
            _ReadingFile = true;
            bool ret = false;

            try
            {
                // Gives the writing process 100 ms before the file is read.
                Thread.Sleep(100);

                if (File.Exists(pFileCompletePath))
                {
                    string sCommand = INIFile.ReadINIValue(pFileCompletePath, "CTX", "Command", "").Trim().ToUpper();
                    switch (sCommand)
                    {
                        case "MANUALCOMMANDS":
                            if (this.InvokeRequired)
                            {
                                Invoke(_ShowManualCommandsMethod);
                                // Invoke returns when SafeShowManualCommands has returned; the
                                // wait then holds this pool thread until the pool thread it queued
                                // sets the event.
                                _ShowManualCommandsTerminated.WaitOne();
                            }
                            else
                            {
                                // On the window thread no wait is needed; this overload is called
                                // without an owner.
                                _Drv.CTXDriver.ShowManualCommands();
                            }
                            break;
                        case "QUIT":
                            _ExitingApplication = true;
                            break;
                    }

                    TryToKill(pFileCompletePath);

                    // Checks the flag, not only the QUIT case, so any command file retries an exit
                    // requested earlier.
                    if (_ExitingApplication)
                    {
                        ExitApplication();
                    }
                }
            }
            catch
            {
                ret = false;
            }

            // Reset after the catch too, so later files are still processed after a failure.
            _ReadingFile = false;
            return ret;
        }
        /// <summary>
        /// Deletes the file, retrying after each failed attempt with pauses of 5, 10, 15, 20 and 25
        /// ms; after the fifth failure it gives up silently. The loop ends as soon as the file no
        /// longer exists.
        /// </summary>
        public void TryToKill(string pFilePath)
        {
            try
            {
                int nTryes = 0;
                while (File.Exists(pFilePath) && nTryes < 5)
                {
                    try
                    {
                        File.Delete(pFilePath);
                    }
                    catch
                    {
                        nTryes++;
                        Thread.Sleep(nTryes * 5);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Goes through FormClosing, so the parent-process and queue checks still apply.
        /// </summary>
        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts agitation on the device directly, outside the queue handling.
        /// </summary>
        void startAgitationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _Drv.CTXDriver.StartAutomaticAgitation();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// The menu item is enabled only when washing management is on.
        /// </summary>
        void startWashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _Drv.CTXDriver.StartAutomaticWash();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Shown with this window as owner, unlike the direct path in ManageINICmdFile.
        /// </summary>
        void manualCommandsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _Drv.CTXDriver.ShowManualCommands(this);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Modal configurator; afterwards Start Wash is re-enabled or disabled from the possibly
        /// changed settings.
        /// </summary>
        void configuratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmCTXConfigurator frm = new frmCTXConfigurator(_Drv);
                frm.ShowDialog();
                frm.Dispose();
                frm = null;
                ManageWashingToolStripEnabled();
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorMessage(ex);
            }
        }


        /// <summary>
        /// One entry of _AlarmsGridList. Time is stamped when the entry is created and kept when
        /// Status is updated in place.
        /// </summary>
        private class AlarmGridItem
        {
            public E_CTXAlarmFlags Alarm;
            public E_CTXAlarmStatus Status;
            public DateTime Time = DateTime.Now;
            public AlarmGridItem() { }
            public AlarmGridItem(E_CTXAlarmFlags pAlarm, E_CTXAlarmStatus pStatus)
            {
                Alarm = pAlarm;
                Status = pStatus;
            }
        }

    }

}
