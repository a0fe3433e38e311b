/*
 * Wraps a single master driver so callers get one method per data area to read or write, plus
 * connection handling. Every read and write builds a result object, asks the driver to read or
 * write that area and returns the result; exceptions are caught and stored in the result rather
 * than thrown. The shared DemoMode flag decides whether the driver is touched at all: in demo mode
 * every call reports success without opening a port. The constructor configures the serial link
 * and forwards the driver's connection events, so a connection should be opened before reads or
 * writes are made outside demo mode.
 */
using System;
using HERO_VirtualDrv;
using HERO_CTX;
using Formula;

using HERO_Utilities;
using HERO_Utilities.Statics;
using HERO_UnitText;


namespace HERO_CTX
{
    /// <summary>
    /// Holds one driver instance and one demo flag, both shared by every call, so calls on one
    /// instance all use the same port and the same mode.
    /// </summary>
    public class CTXCmdDrv
    {
        /// <summary>
        /// Created with the object and set up by InitializeClass in the constructor; every read,
        /// write and connection call goes through this instance.
        /// </summary>
        private OmronMasterDrv _SPDrv = new OmronMasterDrv();

        /// <summary>
        /// InitializeClass is virtual, so a subclass override runs here before the subclass's own
        /// constructor body.
        /// </summary>
        public CTXCmdDrv()
        {
            InitializeClass();

        }
        //-------------------------------------------------------------------
        #region Public properties
        //-------------------------------------------------------------------
        public virtual OmronMasterDrv SPDrv
        {
            // A driver assigned here is used as given: InitializeClass does not run again, so it
            // gets none of the serial settings and no connection-event forwarding from this class.
            set { this._SPDrv = value; }
            get { return this._SPDrv; }
        }
        //-------------------------------------------------------------------
        private bool _DemoMode;
        /// <summary>
        /// Read on every call rather than fixed at open time; the OpenConnection overloads that
        /// take a demo flag also overwrite it.
        /// </summary>
        public virtual bool DemoMode
        {
            get { return this._DemoMode; }
            set { this._DemoMode = value; }
        }
        //-------------------------------------------------------------------
        #endregion Public properties
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        #region Public DLL methods
        //-------------------------------------------------------------------
        //Reading
        //***********************************************************************************
        public CTXGetCurrentFormulaResult GetCurrentFormula()
        {
            // The result type tells the driver which area to read; the same object carries the
            // data, the outcome code and any exception back to the caller.
            CTXGetCurrentFormulaResult Result = new CTXGetCurrentFormulaResult();

            try
            {
                if (!_DemoMode)
                {
                    // ReadArea fills the fields of the result object passed in, so nothing is
                    // returned here.
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    // In demo mode no data is read: only the demo marker and an OK code are set,
                    // and every data field keeps its constructor default.
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                // Failures surface only as the Exception code plus the stored exception; callers
                // must check eResult, because nothing is thrown from here.
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetStatusResult GetStatus()
        {
            // Same read pattern as GetCurrentFormula, with one extra demo value.
            CTXGetStatusResult Result = new CTXGetStatusResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    // The only read that fakes a data value in demo mode, so code that polls
                    // status sees StandBy instead of a default value.
                    Result.Status = E_CTXStatus.StandBy;
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetManualCommandsSettingsResult GetManualCommandsSettings()
        {
            // Same read-into-result pattern; in demo mode only InDemoMode and an OK code are set.
            CTXGetManualCommandsSettingsResult Result = new CTXGetManualCommandsSettingsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetVersionResult GetVersion()
        {
            // Same read-into-result pattern as the other getters, with CTXGetVersionResult as the
            // area object.
            CTXGetVersionResult Result = new CTXGetVersionResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetCommandsWordResult GetCommands()
        {
            // Reads into a CTXGetCommandsWordResult with the shared pattern; WriteCommandsWord is
            // the matching write.
            CTXGetCommandsWordResult Result = new CTXGetCommandsWordResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetSettingsResult GetSettings()
        {
            // Same read-into-result pattern, with CTXGetSettingsResult as the area object;
            // WriteSettings is the matching write.
            CTXGetSettingsResult Result = new CTXGetSettingsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetEquipmentSettingsResult GetEquipmentSettings()
        {
            // Same pattern, with CTXGetEquipmentSettingsResult; WriteEquipmentSettings is the
            // matching write.
            CTXGetEquipmentSettingsResult Result = new CTXGetEquipmentSettingsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;

                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;

        }
        //***********************************************************************************
        public CTXGetTimersResult GetTimers()
        {
            // Same pattern, with CTXGetTimersResult; no matching write method exists in this
            // class.
            CTXGetTimersResult Result = new CTXGetTimersResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;
        }
        //***********************************************************************************
        public CTXGetCurrentCansToMixResult GetCurrentCansToMix()
        {
            // Same pattern, with CTXGetCurrentCansToMixResult; WriteCurrentCansToMix is the
            // matching write.
            CTXGetCurrentCansToMixResult Result = new CTXGetCurrentCansToMixResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;
        }
        //***********************************************************************************
        public CTXGetPLCInputsResult GetPLCInputs()
        {
            // Same pattern, with CTXGetPLCInputsResult; no matching write method exists in this
            // class.
            CTXGetPLCInputsResult Result = new CTXGetPLCInputsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;
        }
        //***********************************************************************************
        public CTXGetPLCOutputsResult GetPLCOutputs()
        {
            // Same pattern, with CTXGetPLCOutputsResult; WritePLCOutputs is the matching write.
            CTXGetPLCOutputsResult Result = new CTXGetPLCOutputsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;
        }
        //***********************************************************************************
        public CTXGetPLCCopiedInputsResult GetPLCCopiedInputs()
        {
            // Same pattern, with CTXGetPLCCopiedInputsResult; WritePLCCopiedInputs is the matching
            // write.
            CTXGetPLCCopiedInputsResult Result = new CTXGetPLCCopiedInputsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;
        }
        //***********************************************************************************
        public CTXGetPLCCopiedOutputsResult GetPLCCopiedOutputs()
        {
            // Same pattern, with CTXGetPLCCopiedOutputsResult; WritePLCCopiedOutputs is the
            // matching write.
            CTXGetPLCCopiedOutputsResult Result = new CTXGetPLCCopiedOutputsResult();

            try
            {
                if (!_DemoMode)
                {
                    _SPDrv.ReadArea(Result);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }

            return Result;
        }
        //Writing
        //***********************************************************************************
        public OmronCmdResult WriteCurrentFormula(CTXWriteCurrentFormulaArgs pArgs)
        {
            // Writes go through the DemoMode property rather than the field, so a subclass that
            // overrides DemoMode changes how they behave.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    // The args object names the area and carries the values; the driver's own
                    // outcome is then copied into the command result.
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    // In demo mode nothing is sent and the write reports OK.
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                // As with the reads, an exception ends up in the result and is not thrown to the
                // caller.
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WriteCommandsWord(CTXWriteCommandsWordArgs pArgs)
        {
            // Follows the write pattern, then clears the auto-reset flags in the args.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
                // Runs after a real write and after a demo write, so the caller's args come back
                // with these flags cleared; if WriteArea throws, this line is skipped and the
                // flags stay set.
                pArgs.ResetAutoresetFlags();
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WriteManualCommandsSettings(CTXWriteManualCommandsSettingsArgs pArgs)
        {
            // Same write pattern as WriteCurrentFormula, with CTXWriteManualCommandsSettingsArgs.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WriteSettings(CTXWriteSettingsArgs pArgs)
        {
            // Same write pattern, with CTXWriteSettingsArgs; the args object is passed on
            // unchanged.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WriteEquipmentSettings(CTXWriteEquipmentSettingsArgs pArgs)
        {
            // Same write pattern, with CTXWriteEquipmentSettingsArgs.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WriteCurrentCansToMix(CTXWriteCurrentCansToMixArgs pArgs)
        {
            // Same write pattern, with CTXWriteCurrentCansToMixArgs.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WritePLCCopiedInputs(CTXWritePLCCopiedInputsArgs pArgs)
        {
            // Same write pattern, with CTXWritePLCCopiedInputsArgs.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WritePLCCopiedOutputs(CTXWritePLCCopiedOutputsArgs pArgs)
        {
            // Same write pattern, with CTXWritePLCCopiedOutputsArgs.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        public OmronCmdResult WritePLCOutputs(CTXWritePLCOutputsArgs pArgs)
        {
            // Same write pattern, with CTXWritePLCOutputsArgs.
            OmronCmdResult Result = new OmronCmdResult();

            try
            {
                if (!this.DemoMode)
                {
                    SendMessageResult operationResult = _SPDrv.WriteArea(pArgs);
                    Result.FromSendMessageResult(operationResult);
                }
                else
                {
                    Result.InDemoMode = true;
                    Result.eResult = E_MessageResult.OK;
                }
            }
            catch (Exception e)
            {
                Result.eResult = E_MessageResult.Exception;
                Result.RunTimeException = e;
            }


            return Result;

        }
        //***********************************************************************************
        #endregion Public DLL methods
        //-------------------------------------------------------------------


        //-------------------------------------------------------------------
        #region Connection methods

        //-------------------------------------------------------------------
        //Open connection
        //-------------------------------------------------------------------
        public virtual bool OpenConnection(string pSerialPortName)
        {
            // Keeps whatever demo mode is already set.
            return this.OpenConnection(pSerialPortName, this._DemoMode);
        }
        //-------------------------------------------------------------------
        public virtual bool OpenConnection(string pPortName, bool pDemoMode)
        {
            try
            {
                // Stored on the instance, so all later reads and writes follow this mode, not only
                // the open.
                this._DemoMode = pDemoMode;

                // The port name is assigned even in demo mode, so it is already in place if the
                // instance is later opened for real.
                this._SPDrv.PortName = pPortName;

                if (!this._DemoMode)
                {
                    // Hands the real open to the bool overload, which also closes the driver if
                    // the open fails.
                    return OpenConnection(this._DemoMode);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are not turned into a false return here; callers of OpenConnection
                // must be ready to catch them.
                throw e;
            }
        }
        //-------------------------------------------------------------------
        public virtual bool OpenConnection(int pSerialPortNNumber)
        {
            // Keeps the current demo mode, like the string overload.
            return this.OpenConnection(pSerialPortNNumber, this._DemoMode);
        }
        //-------------------------------------------------------------------
        public virtual bool OpenConnection(int pPortNumber, bool pDemoMode)
        {
            try
            {
                this._DemoMode = pDemoMode;

                // Same as the string overload, but the port is chosen by number.
                this._SPDrv.PortNumber = pPortNumber;

                if (!this._DemoMode)
                {
                    return OpenConnection(this._DemoMode);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        //-------------------------------------------------------------------
        public virtual bool OpenConnection()
        {
            // Opens using whatever port name or number the driver already holds.
            return this.OpenConnection(this._DemoMode);
        }
        //-------------------------------------------------------------------
        public virtual bool OpenConnection(bool pDemoMode)
        {
            try
            {
                bool _Result = false;

                // Every open path ends here or sets the flag first, so the last open call decides
                // the mode.
                this._DemoMode = pDemoMode;
                if (!this._DemoMode)
                {
                    // A false return from the driver, not only an exception, counts as a failed
                    // open.
                    if (this._SPDrv.OpenConnection())
                    {
                        _Result = true;
                    }
                }
                else
                {
                    _Result = true;
                }
                // A failed open is followed by a close so the driver is not left half open;
                // exceptions from that close also reach the caller.
                if (!_Result)
                {
                    CloseConnection();
                }
                return _Result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        //-------------------------------------------------------------------
        public virtual bool OpenConnectionWithAutodetect(bool pDemoMode)
        {
            // Unlike the other open methods this one never throws: any failure gives false.
            bool _Result = false;

            try
            {
                this._DemoMode = pDemoMode;

                if (!this._DemoMode)
                {
                    // Tries the saved port first, so a port found earlier is reused without
                    // scanning.
                    this._SPDrv.PortNumber = 
                        HERO_CTX.Properties.Settings.Default.DefaultComPort;

                    try
                    {
                        // An exception from the first try is ignored so the scan below still runs.
                        _Result = this.OpenConnection(this._DemoMode);
                    }
                    catch { }

                    if (!_Result)
                    {
                        // Scans every port name reported by the serial driver, in the order given.
                        string[] ports = SerialMasterDrv.GetPortNames();

                        // The loop condition stops at the first port that opens, so later ports
                        // are not tried.
                        for (int i = 0; (i < ports.Length) && (!_Result); ++i)
                        {
                            try
                            {
                                // Opens by name; pDemoMode is false in this branch, so each try is
                                // a real open.
                                _Result = this.OpenConnection(ports[i], pDemoMode);
                            }
                            catch { }
                        }

                        // The setting is saved only when the scan found a port; if the saved port
                        // opened first time, nothing is written.
                        if (_Result)
                        {
                            // The driver's PortNumber is saved even though the scan opened the
                            // port by name.
                            HERO_CTX.Properties.Settings.Default.DefaultComPort = this._SPDrv.PortNumber;
                            HERO_CTX.Properties.Settings.Default.Save();
                        }
                    }
                }
                else
                {
                    _Result = true;
                }

            }
            catch { _Result = false; }
            return _Result;
        }
        //-------------------------------------------------------------------
        public virtual void CloseConnection()
        {
            try
            {
                // Called by OpenConnection(bool) after a failed open, so it must work on a driver
                // that never opened.
                this._SPDrv.CloseConnection();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion Connection methods
        //-------------------------------------------------------------------





        //-------------------------------------------------------------------
        #region Protected methods
        //-------------------------------------------------------------------
        protected virtual void InitializeClass()
        {
            // Runs once from the constructor on the initial driver: 9600 baud and RTS set on the
            // serial port.
            this._SPDrv.SP.BaudRate = 9600;
            this._SPDrv.SP.RtsEnable = true;
            // Timing values are passed to the driver as given.
            this._SPDrv.AutoSetTimeInter(10, 1.5);

            // Subscribes to the driver's connection events; OnSlaveConnectionChanged passes them
            // on to this class's subscribers.
            this._SPDrv.SlaveConnectionChanged += SPDrv_SlaveConnectionChanged;
        }
        //-------------------------------------------------------------------
        public virtual event SlaveConnectionChangedEventHandler SlaveConnectionChanged;
        //-------------------------------------------------------------------
        protected virtual void OnSlaveConnectionChanged(SlaveConnectionChangedEventArgs e)
        {
            // No subscribers means the event is dropped; the sender seen by subscribers is this
            // object, not the driver.
            if (SlaveConnectionChanged != null)
                SlaveConnectionChanged(this, e);
        }
        //-------------------------------------------------------------------
        #endregion Protected methods
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        #region Message handling
        protected void SPDrv_SlaveConnectionChanged(object sender, SlaveConnectionChangedEventArgs e)
        {
            // Passes the driver's event args through unchanged, so subscribers get the same event
            // data the driver raised.
            this.OnSlaveConnectionChanged(e);
        }
        //-------------------------------------------------------------------
        #endregion Message handling
        //-------------------------------------------------------------------
    }
}
