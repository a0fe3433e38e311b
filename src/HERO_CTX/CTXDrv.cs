/*
 * Drives a mixing machine's controller through a CTXCmdDrv command driver and keeps local copies
 * of the command word, status, timers and version read from the board. Opening a connection by
 * saved settings, a fixed serial port, a serial autodetect or UDP always ends in
 * ValidateConnection, which loads the command word first and derives the mode from it. Every later
 * command sets flags on that shared _Commands word and writes the whole word back. A polling timer
 * refreshes the status, compares it with a snapshot taken before the read, and raises alarm,
 * operation and communication events on changes. Closing the link appends the link counters to a
 * daily log file and resets them.
 */
using System;
using HERO_VirtualDrv;
using HERO_Utilities;
using Statics = HERO_Utilities.Statics;
using System.Windows.Forms;
using System.Net.Sockets;

namespace HERO_CTX
{
    public class CTXDrv : IHasConnectionSettings
    {
        #region Private Members

        /// <summary>
        /// Command driver that performs every board read and write. Its SPDrv link object carries
        /// the port type, port number, socket settings and the message counters that are logged on
        /// close.
        /// </summary>
        private CTXCmdDrv _Drv = new CTXCmdDrv();

        /// <summary>
        /// Local image of the board's command word. Mode and operation methods set flags here, and
        /// WriteCommandsOnPLC sends the whole word. It must first be loaded from the board, which
        /// ValidateConnection does; otherwise the first write would send this freshly constructed
        /// word instead of the board's flags.
        /// </summary>
        private CTXWriteCommandsWordArgs _Commands = new CTXWriteCommandsWordArgs();

        /// <summary>
        /// Last status read. Every RefreshStatus call that returns replaces it, including a failed
        /// read, whose eResult is then not OK.
        /// </summary>
        private CTXGetStatusResult _Status = new CTXGetStatusResult();

        private CTXGetTimersResult _Timers = new CTXGetTimersResult();

        private CTXGetVersionResult _Version = new CTXGetVersionResult();

        private CTXManualCommands _ManualCommands;

        private CTXSettings _Settings;

        /// <summary>
        /// Disconnected until ValidateConnection succeeds. Most operations refuse to act in this
        /// state, and RaiseCommunicationEvents stays silent in it.
        /// </summary>
        private E_CTXMode _Mode = E_CTXMode.Disconnected;

        /// <summary>
        /// Polling timer that drives OnAutoRefreshTimer. While it is enabled, CurrentCansToMix
        /// returns the cached count instead of querying the board.
        /// </summary>
        private TimerDrv _AutoRefreshTimer = new TimerDrv(300);

        /// <summary>
        /// When true, each poll also reads the timers, but only after a successful status read.
        /// </summary>
        private bool _AutoRefreshTimersAlso;

        /// <summary>
        /// This flag and the next gate the operation and alarm events of each poll. The status
        /// itself is refreshed either way.
        /// </summary>
        private bool _AutoRefreshRaiseNewOperation = true;

        private bool _AutoRefreshRaiseAlarmsChanged = true;

        /// <summary>
        /// Reported in the diagnostic log and reset to zero each time a diagnostic entry is
        /// written. Nothing in this class increments it.
        /// </summary>
        int _BoardInitializationCounter;

        string _DataPath = "";//DATA\\CTX

        /// <summary>
        /// Running number stamped on each log entry. It counts the entries written by this instance
        /// across all daily files.
        /// </summary>
        int _LogCont;

        /// <summary>
        /// Cache behind CurrentCansToMix. Only GetCansToMix updates it, and it holds -1 after a
        /// failed read.
        /// </summary>
        int _CurrentCansToMix;

        /// <summary>
        /// Starts true, so the first failed exchange after connecting raises CommunicationError,
        /// and the next success raises CommunicationRestored.
        /// </summary>
        bool _CommunicationOk = true;

        #endregion

        #region Constructors & Initialization

        public CTXDrv()
            : base()
        {
            // The virtual initializer runs from the constructor, so an override runs before a
            // derived class's own constructor body.
            this.OnInitialize();
        }

        protected virtual void OnInitialize()
        {
            // Assigned to the field directly, so neither the trailing-separator trim nor the
            // _Settings.Load() call of the DataPath setter runs here.
            _DataPath = Statics.HEROPath.HERODataPath + "\\CTX";

            _ManualCommands = new CTXManualCommands(this);

            // _Settings must exist before DataPath is assigned, because the DataPath setter calls
            // _Settings.Load().
            _Settings = new CTXSettings(this);

            //LINK DRIVER EVENTS
            _Drv.SlaveConnectionChanged += new SlaveConnectionChangedEventHandler(_Drv_SlaveConnectionChanged);

            //LINK TIMER EVENTS
            _AutoRefreshTimer.Timer += new TimerEventHandler(_AutoRefreshTimer_Timer);
        }

        #endregion

        #region Properties

        internal CTXWriteCommandsWordArgs Commands
        {
            get { return _Commands; }
            set { _Commands = value; }
        }

        /// <summary>
        /// With polling on, this returns the value cached by the last GetCansToMix call, which is
        /// made on agitation or wash transitions and may lag the board. With polling off, every
        /// read queries the board and updates the cache. A value of -1 means the read failed.
        /// </summary>
        public virtual int CurrentCansToMix
        {
            get
            {
                int wRes = 0;

                if (_AutoRefreshTimer.Enabled) wRes = _CurrentCansToMix;
                else wRes = this.GetCansToMix();

                return wRes;
            }
        }

        public virtual CTXSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }

        public virtual String DataPath
        {
            get { return _DataPath; }
            // Strips one trailing separator, so "C:\Data\CTX\" becomes "C:\Data\CTX"; a doubled
            // separator keeps one. It then reloads the settings from the new path. Assigning the
            // same value does nothing, and null or empty is stored as is.
            set
            {
                if (value != _DataPath)
                {
                    String vPath = value;
                    if ((vPath != null) && (vPath.Length > 0))
                    {
                        if ((vPath[vPath.Length - 1] == '\\') || (vPath[vPath.Length - 1] == '/')) vPath = vPath.Substring(0, vPath.Length - 1);
                    }
                    _DataPath = vPath;
                    _Settings.Load();
                }
            }
        }

        public virtual String DiagnosticLogPath
        {
            // Always _DataPath plus "\Log", so the result is never null or empty, even when the
            // data path is.
            get { return _DataPath + "\\Log"; }
        }

        public SPDiagnostic CommunicationDiagnostic
        { get { return this._Drv.SPDrv.MSGDiagnostic; } }

        public CTXCmdDrv BoardCmdDrv
        {
            get { return _Drv; }
            set { _Drv = value; }
        }

        public bool DemoMode
        {
            // Reads true when either DemoMode or RetryingInDemoMode is set. The setter writes only
            // DemoMode, so setting false while RetryingInDemoMode is on still reads back true.
            get { return _ConnectionSettings.DemoMode | _ConnectionSettings.RetryingInDemoMode; }
            set { _ConnectionSettings.DemoMode = value; }
        }

        public E_CTXMode Mode
        {
            get { return _Mode; }
            set
            {
                // ChangeMode is called only for a different value, and its bool result is ignored.
                // A refused change therefore leaves Mode as it was, with no error.
                if (value != _Mode)
                {
                    this.ChangeMode(value);
                }
            }
        }

        public virtual CTXGetStatusResult Status
        {
            get { return this._Status; }
        }

        public virtual CTXManualCommands ManualCommands
        {
            get { return _ManualCommands; }
        }

        public virtual CTXGetVersionResult Version
        {
            get { return this._Version; }
        }

        public virtual CTXGetTimersResult Timers
        {
            get { return this._Timers; }
        }

        /// <summary>
        /// CurrentCansToMix and IsReadyForNewCurrentFormula use this value to choose between cached
        /// and live board reads.
        /// </summary>
        public virtual Boolean AutoRefreshEnabled
        {
            set
            {
                _AutoRefreshTimer.Enabled = value;
            }

            get { return _AutoRefreshTimer.Enabled; }
        }

        public virtual int AutoRefreshInterval
        {
            set
            {
                _AutoRefreshTimer.Interval = value;
            }

            get { return _AutoRefreshTimer.Interval; }
        }

        public virtual bool AutoRefreshTimersAlso
        {
            get { return _AutoRefreshTimersAlso; }
            set { _AutoRefreshTimersAlso = value; }
        }

        public virtual bool AutoRefreshRaiseAlarmsChanged
        {
            get { return _AutoRefreshRaiseAlarmsChanged; }
            set { _AutoRefreshRaiseAlarmsChanged = value; }
        }

        public virtual bool AutoRefreshRaiseNewOperation
        {
            get { return _AutoRefreshRaiseNewOperation; }
            set { _AutoRefreshRaiseNewOperation = value; }
        }

        public int BoardInitializationCounter
        {
            get { return _BoardInitializationCounter; }
            set { _BoardInitializationCounter = value; }
        }

        #endregion

        #region ConnectionSettings

        public virtual DialogResult ShowConnectionSettings(frmConnectionSettingsArgs pArgs)
        {
            try
            {
                // A null argument becomes a SettingsCall request, and an argument without a driver
                // gets this instance. The result is read from pArgs.Result after the modal form
                // closes, not from ShowDialog's return value.
                if (pArgs == null)
                    pArgs = new frmConnectionSettingsArgs(this, frmConnectionSettingsArgs.E_ConnectionSettingsFormReason.SettingsCall);
                else if (pArgs.Drv == null)
                    pArgs.Drv = this;

                frmConnectionSettings wfrm = new frmConnectionSettings(pArgs);
                wfrm.ShowDialog();
                wfrm.Dispose();
                wfrm = null;
                return pArgs.Result;
            }
            catch (Exception ex) { throw ex; }
        }

        public virtual DialogResult ShowConnectionSettings()
        {
            try
            {
                return this.ShowConnectionSettings(null);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Loads the saved settings from the Connection file under DataPath and tries to open the
        /// link. It loops while a ConnectionFailed handler or the settings dialog asks for a retry.
        /// Any exception ends the attempt with false.
        /// </summary>
        public virtual Boolean OpenConnectionWithSettings()
        {
            Boolean vRes = false;
            try
            {
                _ConnectionSettings.XmlPath = System.IO.Path.Combine(this.DataPath, "Connection");
                _ConnectionSettings.Load();
                Boolean vRetry = true;
                // vRes false and vRetry true make the loop run at least once. Each failure sets
                // vRetry from the ConnectionFailed arguments: OK or Retry in the dialog loops
                // back, and Cancel ends with false.
                while (vRetry && !vRes)
                {
                    vRetry = false;
                    // A saved socket mode on a driver that does not allow sockets is rewritten to
                    // serial and saved, so the next start goes straight to serial.
                    if ((_ConnectionSettings.CommunicationMode == E_CommunicationMode.Socket)
                     && (!_AllowSocketConnection))
                    {
                        _ConnectionSettings.CommunicationMode = E_CommunicationMode.Serial;
                        _ConnectionSettings.Save();
                    }

                    switch (_ConnectionSettings.CommunicationMode)
                    {
                        case E_CommunicationMode.Serial:
                            // Autodetect receives only DemoMode, while a fixed port also honours
                            // RetryingInDemoMode.
                            if (_ConnectionSettings.AutodetectSerialPort || _AlwaysAutodetectSerialPort)
                            {
                                int vPreviousPort = _ConnectionSettings.ComPortNumber;
                                vRes = OpenConnectionWithAutodetect(_ConnectionSettings.DemoMode);
                                if (vRes)
                                {
                                    // When the scan settles on a port other than the saved one,
                                    // that port is written back; for example, saved 3 and found 5
                                    // stores 5.
                                    if (vPreviousPort != _Drv.SPDrv.PortNumber)
                                    {
                                        _ConnectionSettings.ComPortNumber = _Drv.SPDrv.PortNumber;
                                        _ConnectionSettings.Save();
                                    }
                                }
                            }
                            else
                                vRes = this.OpenConnection(_ConnectionSettings.ComPortNumber,
                                                           _ConnectionSettings.DemoMode || _ConnectionSettings.RetryingInDemoMode);
                            break;
                        case E_CommunicationMode.Socket:
                            vRes = this.OpenConnection(_ConnectionSettings.SocketSettings);
                            break;
                    }
                    if (!vRes)
                    {
                        ConnectionFailedEventArgs e = new ConnectionFailedEventArgs();
                        this.OnConnectionFailed(e);
                        vRetry = e.Retry;
                    }
                }
            }
            catch { vRes = false; }
            return vRes;
        }

        /// <summary>
        /// Open connection with pPort and pDemoMode
        /// </summary>
        private Boolean OpenConnection(int pPort, Boolean pDemoMode)
        {
            // The link is switched to serial and the port number set before opening. An exception while opening or validating is
            // swallowed, and the method returns false.
            Boolean vRes = false;
            try
            {
                _Drv.SPDrv.PortType = E_OmronCommunicationPortType.Serial;
                _Drv.SPDrv.PortNumber = pPort;
                try
                {
                    vRes = _Drv.OpenConnection(pDemoMode);
                    if (vRes)
                        vRes = this.ValidateConnection();
                }
                catch { }
            }
            catch { vRes = false; }
            return vRes;
        }

        /// <summary>
        /// Open a socket connection and validate that it is present
        /// </summary>
        public virtual Boolean OpenConnection(VSocketSettings vSocketSettings)
        {
            Boolean vRes = false;
            try
            {
                // Forces UDP on the given socket settings and hands the combined demo flag to the
                // driver before opening.
                _Drv.SPDrv.PortType = E_OmronCommunicationPortType.Socket;
                vSocketSettings.protocolType = ProtocolType.Udp;
                _Drv.SPDrv.SocketSettings = vSocketSettings;
                _Drv.DemoMode = this.DemoMode;
                if (_Drv.OpenConnection())
                {
                    vRes = this.ValidateConnection();
                }
            }
            catch
            {
                vRes = false;
            }
            return vRes;
        }

        /// <summary>
        /// Scans all ComPorts and opens the connection with the specified demomode.
        /// </summary>
        public virtual Boolean OpenConnectionWithAutodetect(Boolean pDemoMode)
        {
            Boolean vRes = false;
            try
            {
                // Switches the link to serial and applies the baud rate from _Settings before the
                // driver scans the ports.
                _Drv.SPDrv.PortType = E_OmronCommunicationPortType.Serial;
                _Drv.SPDrv.SP.BaudRate = _Settings.BaudRate;
                _Drv.SPDrv.AutoSetTimeInter(10, 1.5);
                vRes = _Drv.OpenConnectionWithAutodetect(pDemoMode);
                if (vRes)
                {
                    vRes = this.ValidateConnection();
                }
            }
            catch
            {
                vRes = false;
            }
            return vRes;
        }

        /// <summary>
        /// The link counts as good only when four reads succeed in this order: command word,
        /// timers, version, status. The command word goes first so that _Commands mirrors the board
        /// before any write, and the mode is derived from it. SelectionManAut gives Manual even if
        /// Pause is also set; otherwise Pause gives Pause, and anything else gives Automatic. _Mode
        /// is still Disconnected during these reads, so RefreshStatus raises no communication
        /// events here. Any failure closes the connection, which leaves the mode Disconnected.
        /// </summary>
        private Boolean ValidateConnection()
        {
            Boolean vRes = false;
            try
            {
                CTXGetCommandsWordResult vRead = _Drv.GetCommands();
                vRes = vRead.eResult == E_MessageResult.OK;
                if (vRes)
                {
                    _Commands = new CTXWriteCommandsWordArgs(vRead);
                    vRes = this.RefreshTimers();
                    if (vRes)
                    {
                        vRes = this.RefreshVersion();
                        if (vRes)
                        {
                            vRes = this.RefreshStatus();
                            if (_Commands.GetFlag(E_CTXCommandFlag.SelectionManAut)) _Mode = E_CTXMode.Manual;
                            else if (_Commands.GetFlag(E_CTXCommandFlag.Pause)) _Mode = E_CTXMode.Pause;
                            else _Mode = E_CTXMode.Automatic;
                        }
                    }
                }
                if (!vRes) CloseConnection();
            }
            catch
            {
                vRes = false;
            }
            return vRes;
        }

        /// <summary>
        /// Sets the data path, then scans all ComPorts and opens the connection with the specified demomode.
        /// </summary>
        public virtual Boolean OpenConnectionWithAutodetect(Boolean pDemoMode, String pDataPath)
        {
            try
            {
                // Goes through the DataPath setter, so the settings are reloaded from the new path
                // before the scan uses _Settings.BaudRate.
                this.DataPath = pDataPath;
                return this.OpenConnectionWithAutodetect(pDemoMode);
            }
            catch { return false; }
        }

        /// <summary>
        /// Stops polling before closing, so no tick runs against a closed link. It sets
        /// Disconnected without raising ModeChanged and writes the link counters to the log, which
        /// also resets them. Errors are swallowed.
        /// </summary>
        public virtual void CloseConnection()
        {
            try
            {
                _AutoRefreshTimer.StopTimer();
                _Drv.CloseConnection();
                _Mode = E_CTXMode.Disconnected;
                this.LogObjectOnFile(CommunicationDiagnostic);
            }
            catch { }
        }

        #endregion

        #region Board Access

        /// <summary>
        /// Raises an event only when the ok state changes, and never while Disconnected. For
        /// example, three failed polls in a row raise one CommunicationError, and the first success
        /// after them raises one CommunicationRestored.
        /// </summary>
        private void RaiseCommunicationEvents(Boolean pIsOk)
        {
            if ((_Mode != E_CTXMode.Disconnected)
             && (pIsOk != _CommunicationOk))
            {
                _CommunicationOk = pIsOk;
                if (_CommunicationOk) OnCommunicationRestored();
                else OnCommunicationError();
            }
        }

        /// <summary>
        /// A string is logged as given. An SPDiagnostic becomes a counter report only if it has
        /// sent at least one message; otherwise the string stays empty and LogOnFile writes
        /// nothing. Any other object type also yields an empty string and is dropped.
        /// </summary>
        protected virtual void LogObjectOnFile(Object pLogObj)
        {
            try
            {
                String vString = "";
                if ((DiagnosticLogPath != null) && (DiagnosticLogPath != ""))
                {
                    if (!System.IO.Directory.Exists(this.DiagnosticLogPath))
                    {
                        System.IO.Directory.CreateDirectory(DiagnosticLogPath);
                    }

                    if (pLogObj is String)
                    {
                        vString = (String)pLogObj;
                    }
                    else if (pLogObj is SPDiagnostic)
                    {
                        SPDiagnostic wDiagnoctic = (SPDiagnostic)pLogObj;
                        if (wDiagnoctic.SentMSG > 0)
                        {
                            vString = "Diagnostic \r\n";
                            vString += "SentMSG : " + wDiagnoctic.SentMSG.ToString() + "\r\n";
                            vString += "ExecutedMSG : " + wDiagnoctic.ExecutedMSG.ToString() + "\r\n";
                            // The failed count is derived from two counters; for example, 120 sent
                            // and 117 executed logs 3.
                            vString += "FailedMSG : " + (wDiagnoctic.SentMSG - wDiagnoctic.ExecutedMSG).ToString() + "\r\n";
                            vString += "NotExecutedMSG : " + wDiagnoctic.NotExecutedMSG.ToString() + "\r\n";
                            vString += "NackErrors : " + wDiagnoctic.NackErrors.ToString() + "\r\n";
                            vString += "NoAnswerErrors : " + wDiagnoctic.NoAnswerErrors.ToString() + "\r\n";
                            vString += "OtherErrors : " + wDiagnoctic.OtherErrors.ToString() + "\r\n";
                            vString += "BoardInitializationCounter : " + this.BoardInitializationCounter.ToString();
                            // Both counters restart after each report, so every log entry covers
                            // the period since the previous one.
                            this.BoardInitializationCounter = 0;
                            wDiagnoctic.Reset();
                        }
                    }
                    this.LogOnFile(vString);
                }
            }
            catch { }
        }

        protected virtual void LogOnFile(String pLogString)
        {
            try
            {
                String vFilename;
                // The daily file name joins year, month and day with dots and no zero padding, so
                // single-digit months and days give shorter names.
                vFilename = System.DateTime.Now.Year.ToString() + "." + System.DateTime.Now.Month.ToString() + "." + System.DateTime.Now.Day.ToString();
                if (pLogString != "")
                {
                    vFilename = DiagnosticLogPath + "\\" + vFilename + ".log";
                    // The counter advances only when an entry is actually written.
                    _LogCont++;
                    using (System.IO.StreamWriter wSW = System.IO.File.AppendText(vFilename))
                    {
                        // Each entry holds a dashed separator, the running number and the local
                        // time with milliseconds, followed by the text. The text is written
                        // without a trailing newline.
                        wSW.WriteLine("------");
                        wSW.WriteLine(_LogCont.ToString());
                        wSW.WriteLine(System.DateTime.Now.ToString() + ":" + System.DateTime.Now.Millisecond.ToString());
                        wSW.Write(pLogString);
                        wSW.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes commands stored in _Commands on PLC.
        /// </summary>
        public Boolean WriteCommandsOnPLC()
        {
            Boolean vRes = false;
            try
            {
                // Sends the whole _Commands word. Success is read from the eResult that the driver
                // leaves on _Commands itself.
                _Drv.WriteCommandsWord(_Commands);
                vRes = _Commands.eResult == E_MessageResult.OK;
                // Auto-reset flags are cleared whether or not the write succeeded. A one-shot
                // request that failed is therefore not carried into the next write and must be set
                // again.
                _Commands.ResetAutoresetFlags();
                this.RaiseCommunicationEvents(vRes);
            }
            catch { vRes = false; }
            return vRes;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Scrive la modalità manuale e manualesemplice all'interno di Commands
        /// </summary>
        public virtual bool ChangeMode(E_CTXMode pMode)
        {
            // Returns false while Disconnected, and when Pause is requested from any mode other
            // than Automatic. Asking for the current mode returns true with no write and no event.
            // Automatic and Manual both clear Pause and every manual command before setting
            // SelectionManAut, so switching between them drops any pending manual command.
            bool vRes = false;
            E_CTXMode vPreviousMode = _Mode;
            try
            {
                if (_Mode != E_CTXMode.Disconnected)
                {
                    if (pMode != _Mode)
                    {
                        switch (pMode)
                        {
                            case E_CTXMode.Automatic:
                                this.Commands.SetFlag(E_CTXCommandFlag.Pause, false);
                                this.Commands.ResetAllManualCommands();
                                this.Commands.SetFlag(E_CTXCommandFlag.SelectionManAut, false);
                                vRes = this.WriteCommandsOnPLC();
                                break;
                            case E_CTXMode.Manual:
                                this.Commands.SetFlag(E_CTXCommandFlag.Pause, false);
                                this.Commands.ResetAllManualCommands();
                                this.Commands.SetFlag(E_CTXCommandFlag.SelectionManAut, true);
                                vRes = this.WriteCommandsOnPLC();
                                break;
                            case E_CTXMode.Pause:
                                if (_Mode == E_CTXMode.Automatic)
                                {
                                    this.Commands.SetFlag(E_CTXCommandFlag.Pause, true);
                                    vRes = this.WriteCommandsOnPLC();
                                }
                                else vRes = false;
                                break;
                            case E_CTXMode.Disconnected:
                                // CloseConnection already sets _Mode to Disconnected, so the
                                // arguments below take the mode being left from vPreviousMode.
                                this.CloseConnection();
                                vRes = true;
                                break;
                        }

                    }
                    else vRes = true;
                }

                if (vRes)
                {
                    // PreviousMode holds the mode being left. For example, going from Automatic
                    // to Pause gives Mode Pause and PreviousMode Automatic.
                    CTXModeChangedEventArgs e = new CTXModeChangedEventArgs(pMode, vPreviousMode);
                    _Mode = pMode;
                    if (e.Mode != e.PreviousMode) this.OnModeChanged(e);
                }
            }
            catch { vRes = false; }
            return vRes;
        }
        #endregion

        #region Board Commands
        /// <summary>
        /// Esegue la lettura di tutti i dati di CTXGetStatusResult (parola di stato e codici)
        /// Setta il QE e il Result della lettura in Status
        /// </summary>
        public virtual bool RefreshStatus()
        {
            // Unlike RefreshVersion and RefreshTimers, this read also drives the communication
            // error and restored events.
            Boolean vRes = false;
            try
            {
                _Status = _Drv.GetStatus();
                vRes = _Status.eResult == E_MessageResult.OK;
                this.RaiseCommunicationEvents(vRes);
            }
            catch { vRes = false; }
            return vRes;
        }

        /// <summary>
        /// Esegue la lettura di tutti i dati di CTXGetStatusResult (parola di stato e codici)
        /// Setta il QE e il Result della lettura in Status
        /// </summary>
        public virtual bool RefreshStatus(bool pTimersAlso)
        {
            Boolean vRes = false;
            try
            {
                // Timers are read only after a successful status read. A timer failure makes the
                // whole call false, even though _Status was already updated.
                vRes = RefreshStatus();
                if (vRes)
                {
                    if (pTimersAlso) vRes = RefreshTimers();
                }
            }
            catch { vRes = false; }
            return vRes;
        }

        public virtual bool RefreshVersion()
        {
            Boolean vRes = false;
            try
            {
                _Version = _Drv.GetVersion();
                vRes = _Version.eResult == E_MessageResult.OK;
            }
            catch { vRes = false; }
            return vRes;
        }

        public virtual bool RefreshTimers()
        {
            Boolean vRes = false;
            try
            {
                _Timers = _Drv.GetTimers();
                vRes = _Timers.eResult == E_MessageResult.OK;
            }
            catch { vRes = false; }
            return vRes;
        }
        #endregion

        #region Timers

        public virtual void StartAutoRefresh()
        {
            try
            {
                _AutoRefreshTimer.StartTimer();
            }
            catch (Exception ex) { throw ex; }
        }

        public virtual void StopAutoRefresh()
        {
            try
            {
                _AutoRefreshTimer.StopTimer();
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Queries the board and stores the result in the cache that CurrentCansToMix returns while
        /// polling. Any failure, reported or thrown, yields -1 and overwrites the cached value.
        /// </summary>
        public virtual int GetCansToMix()
        {
            int res = -1;
            try
            {
                CTXGetCurrentCansToMixResult wRes = _Drv.GetCurrentCansToMix();
                if (wRes.eResult == E_MessageResult.OK) res = wRes.CansToMix;
            }
            catch { res = -1; }
            _CurrentCansToMix = res;
            return res;
        }

        #endregion

        #region Alarm Management

        public virtual bool IsInAlarm(bool pRefreshStatus)
        {
            // Returns true while Disconnected. Otherwise, with pRefreshStatus, it reads the status
            // first and returns true when that read fails; then it returns IsInAlarm of _Status.
            try
            {
                Boolean vRes = false;
                if (_Mode != E_CTXMode.Disconnected)
                {
                    Boolean wCanProceed = false;
                    if (pRefreshStatus) wCanProceed = this.RefreshStatus(false);
                    else wCanProceed = true;
                    if (wCanProceed) return _Status.IsInAlarm;
                    else vRes = true;

                }
                else vRes = true;
                return vRes;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Simula la pressione del pulsante 'Ripristina Allarmi' della macchina.
        /// </summary>
        public virtual bool RestoreAlarms()
        {
            // Sets the restore flag, writes the word, then reads the status back. It returns true
            // only when the write and the read both succeed and the board no longer reports an
            // alarm. A false result can thus mean either a failed exchange or an alarm that is
            // still active.
            try
            {
                Boolean vRes = false;
                if (_Mode != E_CTXMode.Disconnected)
                {
                    _Commands.SetFlag(E_CTXCommandFlag.RestoreAlarms, true);
                    vRes = this.WriteCommandsOnPLC();
                    if (vRes)
                    {
                        vRes = false;
                        if (this.RefreshStatus())
                        {
                            vRes = !this._Status.IsInAlarm;
                        }
                    }
                }
                return vRes;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region Operations

        public virtual bool StartAutomaticAgitation()
        {
            // Both start requests follow one pattern: set the request flag and write the whole
            // word. While Disconnected, they return false without sending anything.
            try
            {
                Boolean vRes = false;
                if (_Mode != E_CTXMode.Disconnected)
                {
                    _Commands.SetFlag(E_CTXCommandFlag.StartAutomaticAgitation, true);
                    vRes = this.WriteCommandsOnPLC();
                }
                return vRes;
            }
            catch (Exception ex) { throw ex; }
        }

        public virtual bool StartAutomaticWash()
        {
            try
            {
                Boolean vRes = false;
                if (_Mode != E_CTXMode.Disconnected)
                {
                    _Commands.SetFlag(E_CTXCommandFlag.StartAutomaticWash, true);
                    vRes = this.WriteCommandsOnPLC();
                }
                return vRes;
            }
            catch (Exception ex) { throw ex; }
        }

        public virtual OmronCmdResult WriteCurrentFormula(CTXWriteCurrentFormulaArgs pFormula)
        {
            // Unlike the flag commands, this makes no mode check. The driver's result is passed
            // through after updating the communication state.
            try
            {
                OmronCmdResult vRes = _Drv.WriteCurrentFormula(pFormula);
                this.RaiseCommunicationEvents(vRes.eResult == E_MessageResult.OK);
                return vRes;
            }
            catch (Exception ex) { throw ex; }
        }

        public virtual bool IsReadyForNewCurrentFormula()
        {
            // Without polling, this reads the status first, ignoring whether that read worked, and
            // CurrentCansToMix then queries the board. With polling, both values come from the
            // last tick. Readiness requires StandBy status, zero cans to mix and a clear ShaftDirty
            // flag, so a failed can count of -1 also reports not ready.
            try
            {
                Boolean vRes = false;
                if (!_AutoRefreshTimer.Enabled)
                {
                    this.RefreshStatus(false);
                }
                if ((this._Status.Status == E_CTXStatus.StandBy)
                 && (this.CurrentCansToMix == 0))
                {
                    vRes = !this._Status.GetStatusFlag(E_CTXStatusWordFlags.ShaftDirty);
                }
                return vRes;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region ManualCommands

        public bool ShowManualCommands(Form pForm)
        {
            // Opens the manual commands form modally, owned by pForm when one is given. Returns
            // false without showing anything while Disconnected, or if the form throws.
            Boolean vRes = false;
            try
            {
                if (this.Mode != E_CTXMode.Disconnected)
                {
                    frmManualCommands vForm = new frmManualCommands(this);
                    if (pForm == null) vForm.ShowDialog();
                    else vForm.ShowDialog(pForm);
                    vForm.Dispose(); vForm = null;
                    vRes = true;
                }
            }
            catch { vRes = false; }
            return vRes;
        }

        public bool ShowManualCommands()
        {
            return this.ShowManualCommands(null);
        }

        #endregion

        #region Events

        public event SlaveConnectionChangedEventHandler SlaveConnectionChanged;
        public event CTXAlarmsChangedEventHendler AlarmsChanged;
        public event CTXModeChangedEventHendler ModeChanged;
        public event CTXNewOperationEventHandler NewOperation;
        public event CTXStatusRefreshedEventHendler StatusRefreshed;
        public event EventHandler CommunicationError;
        public event EventHandler CommunicationRestored;
        public virtual event ConnectionFailedEventHandler ConnectionFailed;

        protected virtual void OnSlaveConnectionChanged(SlaveConnectionChangedEventArgs e)
        {
            if (SlaveConnectionChanged != null) SlaveConnectionChanged(this, e);
        }

        protected virtual void OnAlarmsChanged(CTXAlarmsChangedEventArgs e)
        {
            if (AlarmsChanged != null) AlarmsChanged(this, e);
        }

        protected virtual void OnModeChanged(CTXModeChangedEventArgs e)
        {
            if (ModeChanged != null) ModeChanged(this, e);
        }

        protected virtual void OnNewOperation(CTXNewOperationEventArgs e)
        {
            if (NewOperation != null) NewOperation(this, e);
        }

        protected virtual void OnStatusRefreshed(CTXStatusRefreshedEventArgs e)
        {
            if (StatusRefreshed != null) StatusRefreshed(this, e);
        }

        protected virtual void OnCommunicationError()
        {
            if (CommunicationError != null) CommunicationError(this, new EventArgs());
        }

        protected virtual void OnCommunicationRestored()
        {
            if (CommunicationRestored != null) CommunicationRestored(this, new EventArgs());
        }

        protected virtual void OnConnectionFailed(ConnectionFailedEventArgs e)
        {
            // Handlers run first and may set Retry themselves. Only when none asked for a retry
            // and ShowConnectionSettongsWindows is set does the settings dialog appear. Its OK,
            // Retry or Yes result turns into a retry, and any other result into none. Exceptions
            // are swallowed, leaving Retry as last set.
            try
            {
                if (this.ConnectionFailed != null) this.ConnectionFailed(this, e);
                if (!e.Retry && e.ShowConnectionSettongsWindows)
                {
                    DialogResult DR = this.ShowConnectionSettings(new frmConnectionSettingsArgs(this, frmConnectionSettingsArgs.E_ConnectionSettingsFormReason.ErrorInCommunication));
                    switch (DR)
                    {
                        case DialogResult.Abort: e.Retry = false; break;
                        case DialogResult.Cancel: e.Retry = false; break;
                        case DialogResult.Ignore: e.Retry = false; break;
                        case DialogResult.No: e.Retry = false; break;
                        case DialogResult.None: e.Retry = false; break;
                        case DialogResult.OK: e.Retry = true; break;
                        case DialogResult.Retry: e.Retry = true; break;
                        case DialogResult.Yes: e.Retry = true; break;
                        default: e.Retry = false; break;
                    }
                }
            }
            catch { }
        }

        #endregion

        #region Private Events Handlers

        void _Drv_SlaveConnectionChanged(object sender, SlaveConnectionChangedEventArgs e)
        {
            this.OnSlaveConnectionChanged(e);
        }

        void _AutoRefreshTimer_Timer(object sender, TimerEventArgs e)
        {
            try
            {
                OnAutoRefreshTimer(e);
            }
            catch (Exception ex) { throw ex; }
        }

        protected virtual void OnAutoRefreshTimer(TimerEventArgs e)
        {
            // Each tick clones the previous status before reading, so changes are judged against
            // the state before this tick. StatusRefreshed follows every successful read. A failed
            // read raises nothing here beyond the communication events of RefreshStatus.
            try
            {
                if (this._Mode != E_CTXMode.Disconnected)
                {
                    // On the first tick, the comparison is against a freshly constructed status
                    // rather than this clone.
                    CTXGetStatusResult vLastStatus = (CTXGetStatusResult)this._Status.Clone();
                    if (e.IsFirstTimer) vLastStatus = new CTXGetStatusResult();//resetto così le operazioni mi aggiorna la lista
                    if (RefreshStatus(_AutoRefreshTimersAlso))
                    {
                        OnStatusRefreshed(new CTXStatusRefreshedEventArgs(this._Status));
                        if(this._AutoRefreshRaiseAlarmsChanged)
                        {
                            // Any difference in the whole alarm word raises one AlarmsChanged,
                            // carrying the new and the previous status.
                            if (this._Status.AlarmFlagsWord != vLastStatus.AlarmFlagsWord)
                                this.OnAlarmsChanged(new CTXAlarmsChangedEventArgs(this._Status, vLastStatus));
                        }
                        if (this._AutoRefreshRaiseNewOperation)
                        {
                            // A change of AgitationInProgress in either direction counts as an
                            // operation edge. The can count read here also refreshes the
                            // CurrentCansToMix cache.
                            if (vLastStatus.GetStatusFlag(E_CTXStatusWordFlags.AgitationInProgress)
                              != this._Status.GetStatusFlag(E_CTXStatusWordFlags.AgitationInProgress))
                            {
                                Int32 vCansToMix = this.GetCansToMix();
                                if (this._Status.GetStatusFlag(E_CTXStatusWordFlags.AgitationInProgress))
                                    OnNewOperation(new CTXNewOperationEventArgs(E_CTXOperation.AgitationStarted, vCansToMix));
                                else OnNewOperation(new CTXNewOperationEventArgs(E_CTXOperation.AgitationTerminated, vCansToMix));
                            }
                            // Wash edges are handled the same way and independently, so one tick
                            // can raise both an agitation event and a wash event.
                            if (vLastStatus.GetStatusFlag(E_CTXStatusWordFlags.WashInProgress)
                              != this._Status.GetStatusFlag(E_CTXStatusWordFlags.WashInProgress))
                            {
                                Int32 vCansToMix = this.GetCansToMix();
                                if (this._Status.GetStatusFlag(E_CTXStatusWordFlags.WashInProgress))
                                    OnNewOperation(new CTXNewOperationEventArgs(E_CTXOperation.WashStarted, vCansToMix));
                                else OnNewOperation(new CTXNewOperationEventArgs(E_CTXOperation.WashTerminated, vCansToMix));
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion


        #region IHasConnectionSettings Members

        #region Protected Members

        /// <summary>
        /// Nothing in this class changes it. When false, OpenConnectionWithSettings rewrites a
        /// saved socket mode to serial.
        /// </summary>
        protected Boolean _AllowSocketConnection = true;

        /// <summary>
        /// When true, serial connections always scan the ports, even if the saved settings ask for
        /// a fixed port.
        /// </summary>
        protected Boolean _AlwaysAutodetectSerialPort;

        protected VConnectionSettings _ConnectionSettings = new VConnectionSettings();

        #endregion

        #region Members

        /// <summary>
        /// Indicates if the instance of the imbuilding object supports socket connections
        /// </summary>
        public bool AllowSocketConnection
        {
            get { return _AllowSocketConnection; }
        }

        public bool AlwaysAutodetectSerialPort
        {
            get { return _AlwaysAutodetectSerialPort; }
        }

        /// <summary>
        /// Used to establish socket connection settings
        /// </summary>
        public VConnectionSettings ConnectionSettings
        {
            get
            {
                return _ConnectionSettings;
            }
            set
            {
                _ConnectionSettings = value;
            }
        }

        public HERO_Translater.TranslaterDrv Translater
        {
            // Reads and writes a static translator, so setting it on one instance affects every
            // instance.
            get { return HERO_CTXTranslations.CTXTranslations.Translater; }
            set
            {
                HERO_CTXTranslations.CTXTranslations.Translater = value;
            }
        }

        #endregion

        #endregion
    }
}
