/*
 * Holds a device configuration in two argument objects that are read from and written to a board
 * through the parent driver, plus host-side values such as baud rate, label texts and an automatic
 * washing switch. Public properties check each value and route it into the settings object or into
 * one flag of the equipment-flags object. GetSettingsFromPLC replaces both objects from the board,
 * and WriteSettingsOnPLC sends them back in that order. Load and Save keep the public read-write
 * properties in an XML file under the parent's data path, with Load reading into a temporary
 * instance and copying its state across through CloneInfoFrom. The remaining classes carry status,
 * alarm, mode and operation data for events.
 */
using System;
using System.Xml.Serialization;
using System.IO;


using HERO_VirtualDrv;


namespace HERO_CTX
{
    /// <summary>
    /// Properties only change the local fields, so an edited value reaches the board only through
    /// WriteSettingsOnPLC and reaches disk only through Save.
    /// </summary>
    public class CTXSettings
    {
        #region Variables
        /// <summary>
        /// Owner driver that supplies the connection mode, demo flag, board command channel and
        /// data path. When it is null, both board methods and Save return false, and the XML path
        /// properties give empty strings, so Load finds no file and keeps the defaults.
        /// </summary>
        private CTXDrv _Parent = null;

        /// <summary>
        /// Belongs to neither argument object, so it is never sent to the board and is kept only
        /// through the XML file.
        /// </summary>
        private bool _AutomaticWashingEnable = false;

        /// <summary>
        /// Holds speeds, positions, wash timing and the BCD/UINT values; a successful board read
        /// swaps in a new instance built from the reply.
        /// </summary>
        private CTXWriteSettingsArgs _WriteSettingsArgs = new CTXWriteSettingsArgs();
        /// <summary>
        /// Equipment switches, read and written one at a time through GetFlag and SetFlag, and also
        /// replaced as a whole on a successful board read.
        /// </summary>
        private CTXWriteEquipmentSettingsArgs _WriteEquipmentSettingsArgs = new CTXWriteEquipmentSettingsArgs();

        /// <summary>
        /// An empty string means no label has been set; the matching getter then substitutes a
        /// default label.
        /// </summary>
        private String _FlagOptional1Description = "";
        private String _FlagOptional2Description = "";
        private String _FlagOptional3Description = "";

        private String _BCDOptional1Description = "";
        private String _BCDOptional2Description = "";

        private String _UINTOptional1Description = "";
        private String _UINTOptional2Description = "";

        /// <summary>
        /// Like _AutomaticWashingEnable, this value is outside both argument objects, so it is
        /// never written to the board here.
        /// </summary>
        private int _BaudRate = 9600;
        #endregion


        #region Constructors
        /// <summary>
        /// Leaves _Parent null and does not call Load, so an instance built this way keeps the
        /// field defaults and has empty file paths.
        /// </summary>
        private CTXSettings() { }
        /// <summary>
        /// Calls Load at once and ignores its result, so a new instance holds the saved values or,
        /// when the file is missing or unreadable, the field defaults.
        /// </summary>
        public CTXSettings(CTXDrv pParent)
        {
            _Parent = pParent;
            Load();
        }
        #endregion


        #region Properties
        public int BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }

        /// <summary>
        /// Left out of the XML; SpeedMinPerc carries the value instead, so a save and load cycle
        /// passes it through the percentage and its rounding.
        /// </summary>
        [XmlIgnore]
        public int SpeedMin
        {
            get
            {
                return _WriteSettingsArgs.SpeedMin;
            }
            // Out-of-range input is clamped into 0..CTXConstants.MaxSpeed rather than rejected, so
            // values from SpeedMinPerc and from deserialization also end up in range.
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > CTXConstants.MaxSpeed)
                {
                    value = CTXConstants.MaxSpeed;
                }
                _WriteSettingsArgs.SpeedMin = value;
            }
        }

        /// <summary>
        /// SpeedMin as a percentage of CTXConstants.MaxSpeed: a SpeedMin equal to MaxSpeed reads as
        /// 100, and zero reads as 0.
        /// </summary>
        public double SpeedMinPerc
        {
            get
            {
                return (double)SpeedMin * 100d / CTXConstants.MaxSpeed;
            }
            set
            {
                // Converts back to raw units and rounds to a whole number, where Math.Round's
                // default sends exact halves to the even neighbour (2.5 becomes 2, 3.5 becomes 4);
                // percentages below 0 or above 100 are then clamped by the SpeedMin setter.
                SpeedMin = (int)Math.Round(value * CTXConstants.MaxSpeed / 100d, 0);
            }
        }

        /// <summary>
        /// Clamped on its own in the same way as SpeedMin; nothing in this class keeps SpeedMin at
        /// or below SpeedMax.
        /// </summary>
        [XmlIgnore]
        public int SpeedMax
        {
            get
            {
                return _WriteSettingsArgs.SpeedMax;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > CTXConstants.MaxSpeed)
                {
                    value = CTXConstants.MaxSpeed;
                }
                _WriteSettingsArgs.SpeedMax = value;
            }
        }

        /// <summary>
        /// Persisted form of SpeedMax, with the same conversion and rounding as SpeedMinPerc.
        /// </summary>
        public double SpeedMaxPerc
        {
            get
            {
                return (double)SpeedMax * 100d / CTXConstants.MaxSpeed;
            }
            set
            {
                SpeedMax = (int)Math.Round(value * CTXConstants.MaxSpeed / 100d, 0);
            }
        }

        /// <summary>
        /// This setter and the other position and timing setters below only lift negative values to
        /// 0; there is no upper limit here, so a value such as 2000000 is stored unchanged.
        /// </summary>
        public int PositionDown
        {
            get
            {
                return _WriteSettingsArgs.PositionDown;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.PositionDown = value;
            }
        }

        public int PositionUp
        {
            get
            {
                return _WriteSettingsArgs.PositionUp;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.PositionUp = value;
            }
        }

        public int PositionWash
        {
            get
            {
                return _WriteSettingsArgs.PositionWash;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.PositionWash = value;
            }
        }

        public int PositionAgitation
        {
            get
            {
                return _WriteSettingsArgs.PositionAgitation;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.PositionAgitation = value;
            }
        }

        public int OscillationMinOffsetFromTop
        {
            get
            {
                return _WriteSettingsArgs.OscillationMinOffsetFromTop;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.OscillationMinOffsetFromTop = value;
            }
        }

        public int WashNozzleUpPosition
        {
            get
            {
                return _WriteSettingsArgs.WashNozzleUpPosition;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.WashNozzleUpPosition = value;
            }
        }

        public int WashNozzleDownPosition
        {
            get
            {
                return _WriteSettingsArgs.WashNozzleDownPosition;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.WashNozzleDownPosition = value;
            }
        }

        public int WashInactivityTimeSec
        {
            get
            {
                return _WriteSettingsArgs.WashInactivityTimeSec;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _WriteSettingsArgs.WashInactivityTimeSec = value;
            }
        }

        /// <summary>
        /// Unlike the position setters, this one does no clamping, so a negative offset is stored
        /// as given.
        /// </summary>
        public int CheckForRightCanOffset
        {
            get { return _WriteSettingsArgs.CheckForRightCanOffset; }
            set { _WriteSettingsArgs.CheckForRightCanOffset = value; }
        }

        /// <summary>
        /// The time in WashInactivityTimeSec is kept even while this flag is off;
        /// GetSettingsFromPLC relies on that.
        /// </summary>
        public bool WashInactivityEnabled
        {
            get
            {
                return _WriteSettingsArgs.WashInactivityEnabled;
            }
            set
            {
                _WriteSettingsArgs.WashInactivityEnabled = value;
            }
        }

        /// <summary>
        /// A single PanelPCSelecion flag encodes the host: set means PC and clear means Panel.
        /// </summary>
        public E_CTXHostType HostType
        {
            get
            {
                E_CTXHostType type;

                bool panelSel = _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.PanelPCSelecion);

                if (panelSel)
                {
                    type = E_CTXHostType.PC;
                }
                else
                {
                    type = E_CTXHostType.Panel;
                }
                return type;
            }
            set
            {
                // Starts as true, so any enum value other than Panel is stored as PC.
                bool panelSel = true;
                switch (value)
                {
                    case E_CTXHostType.Panel:
                        panelSel = false;
                        break;
                    case E_CTXHostType.PC:
                        panelSel = true;
                        break;
                }
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.PanelPCSelecion, panelSel);
            }
        }

        /// <summary>
        /// Each flag property maps onto one flag of the equipment-flags object and only changes the
        /// local object.
        /// </summary>
        public bool CanSensorEnabled
        {
            get
            {
                return _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.CanSensorEnabled);
            }
            set
            {
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.CanSensorEnabled, value);
            }
        }

        public bool VibratorEnabled
        {
            get
            {
                return _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.VibratorEnabled);
            }
            set
            {
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.VibratorEnabled, value);
            }
        }

        public bool FlagOptional1
        {
            get
            {
                return _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.Optional1);
            }
            set
            {
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.Optional1, value);
            }
        }

        public bool FlagOptional2
        {
            get
            {
                return _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.Optional2);
            }
            set
            {
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.Optional2, value);
            }
        }

        public bool FlagOptional3
        {
            get
            {
                return _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.Optional3);
            }
            set
            {
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.Optional3, value);
            }
        }

        /// <summary>
        /// BCD and UINT values are passed through with no range, sign or digit check here.
        /// </summary>
        public int BCDOptional1
        {
            get
            {
                return _WriteSettingsArgs.BCDOpt1;
            }
            set
            {
                _WriteSettingsArgs.BCDOpt1 = value;
            }
        }

        public int BCDOptional2
        {
            get
            {
                return _WriteSettingsArgs.BCDOpt2;
            }
            set
            {
                _WriteSettingsArgs.BCDOpt2 = value;
            }
        }

        public int UINTOptional1
        {
            get
            {
                return _WriteSettingsArgs.UINTOpt1;
            }
            set
            {
                _WriteSettingsArgs.UINTOpt1 = value;
            }
        }

        public int UINTOptional2
        {
            get { return _WriteSettingsArgs.UINTOpt2; }
            set { _WriteSettingsArgs.UINTOpt2 = value; }
        }

        /// <summary>
        /// An empty stored text is replaced by a default label, which is written back into the
        /// field, so Save stores "Flag 1" rather than an empty string. A null value is not equal to
        /// "" and is returned as it is.
        /// </summary>
        public String FlagOptional1Description
        {
            get
            {
                if (_FlagOptional1Description == "")
                {
                    _FlagOptional1Description = "Flag 1";
                }
                return _FlagOptional1Description;
            }
            set
            {
                _FlagOptional1Description = value;
            }
        }

        public String FlagOptional2Description
        {
            get
            {
                if (_FlagOptional2Description == "")
                {
                    _FlagOptional2Description = "Flag 2";
                }
                return _FlagOptional2Description;
            }
            set
            {
                _FlagOptional2Description = value;
            }
        }

        public String FlagOptional3Description
        {
            get
            {
                if (_FlagOptional3Description == "")
                {
                    _FlagOptional3Description = "Flag 3";
                }
                return _FlagOptional3Description;

            }
            set { _FlagOptional3Description = value; }
        }

        public String BCDOptional1Description
        {
            get
            {
                if (_BCDOptional1Description == "")
                {
                    _BCDOptional1Description = "BCD 1";
                }
                return _BCDOptional1Description;
            }
            set { _BCDOptional1Description = value; }
        }

        public String BCDOptional2Description
        {
            get
            {
                if (_BCDOptional2Description == "")
                {
                    _BCDOptional2Description = "BCD 2";
                }
                return _BCDOptional2Description;
            }
            set { _BCDOptional2Description = value; }
        }

        public String UINTOptional1Description
        {
            get
            {
                if (_UINTOptional1Description == "")
                {
                    _UINTOptional1Description = "UINT 1";
                }
                return _UINTOptional1Description;
            }
            set { _UINTOptional1Description = value; }
        }

        public String UINTOptional2Description
        {
            get
            {
                if (_UINTOptional2Description == "")
                {
                    _UINTOptional2Description = "UINT 2";
                }
                return _UINTOptional2Description;
            }
            set { _UINTOptional2Description = value; }
        }

        public bool AutomaticWashingEnable
        {
            get { return _AutomaticWashingEnable; }
            set { _AutomaticWashingEnable = value; }
        }

        /// <summary>
        /// This switch is stored as an equipment flag and so goes to the board, unlike
        /// AutomaticWashingEnable.
        /// </summary>
        public bool WashingManagementEnabled
        {
            get
            {
                return _WriteEquipmentSettingsArgs.GetFlag(E_CTXEquipmentSettingsFlag.WashingManagementEnabled);
            }
            set
            {
                _WriteEquipmentSettingsArgs.SetFlag(E_CTXEquipmentSettingsFlag.WashingManagementEnabled, value);
            }
        }

        #endregion


        #region Methods
        /// <summary>
        /// Refreshes both argument objects from the board. It returns false and changes nothing
        /// when there is no parent, the parent is Disconnected, the settings reply is not OK, or an
        /// exception occurs before the replacement. In demo mode it returns true without contacting
        /// the board and keeps the current values.
        /// </summary>
        public bool GetSettingsFromPLC()
        {
            bool bBack = false;

            try
            {
                if (_Parent != null)
                {
                    if (_Parent.Mode != E_CTXMode.Disconnected)
                    {
                        if (!_Parent.DemoMode)
                        {
                            CTXGetSettingsResult res = _Parent.BoardCmdDrv.GetSettings();
                            if (res.eResult == E_MessageResult.OK)
                            {
                                //Non voglio perdere l'intervallo di inattività se non è abilitato
                                int oldInact = WashInactivityTimeSec;

                                // The reply replaces the whole settings object, so local edits not
                                // yet written to the board are lost here.
                                _WriteSettingsArgs = new CTXWriteSettingsArgs(res);

                                // If the board reports inactivity as disabled, the time saved
                                // before the replacement is put back through the property, which
                                // also clamps it to 0 or more. For example, a local 300 s stays
                                // 300 s whatever time the board sent.
                                if (!_WriteSettingsArgs.WashInactivityEnabled)
                                {
                                    WashInactivityTimeSec = oldInact;
                                }

                                // Read only after the settings read has succeeded. If this read
                                // fails, the new settings object stays in place, the equipment
                                // flags keep their old values, and the method returns false.
                                CTXGetEquipmentSettingsResult resEquipment = _Parent.BoardCmdDrv.GetEquipmentSettings();

                                if (resEquipment.eResult == E_MessageResult.OK)
                                {
                                    _WriteEquipmentSettingsArgs = new CTXWriteEquipmentSettingsArgs(resEquipment);
                                    bBack = true;
                                }
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                bBack = false;
            }
            return bBack;
        }

        /// <summary>
        /// Sends the settings first, then the equipment flags only if the first write returned OK.
        /// If the second write fails, the board already holds the new settings and the result is
        /// false. There is no demo-mode check, so a write is tried whenever a parent exists and is
        /// not Disconnected. Any exception gives false.
        /// </summary>
        public bool WriteSettingsOnPLC()
        {
            bool bBack = false;
            try
            {
                if (_Parent != null)
                {
                    if (_Parent.Mode != E_CTXMode.Disconnected)
                    {
                        OmronCmdResult res = _Parent.BoardCmdDrv.WriteSettings(_WriteSettingsArgs);
                        if (res.eResult == E_MessageResult.OK)
                        {
                            res = _Parent.BoardCmdDrv.WriteEquipmentSettings(_WriteEquipmentSettingsArgs);
                            bBack = (res.eResult == E_MessageResult.OK);
                        }
                    }
                }
            }
            catch
            {
                bBack = false;
            }

            return bBack;
        }
        #endregion


        #region XMLStatic
        /// <summary>
        /// Folder made from the parent's DataPath plus a "Settings" subfolder, joined with a
        /// backslash; empty without a parent.
        /// </summary>
        [XmlIgnore]
        private String _XMLPath
        {
            get
            {
                if (_Parent != null)
                {
                    return _Parent.DataPath + "\\Settings";
                }
                return "";
            }
        }

        [XmlIgnore]
        private String _XMLFileName
        {
            get
            {
                if (_Parent != null)
                {
                    return HERO_Utilities.Statics.HEROPath.CTXXmlSettingsFileName;
                }
                return "";
            }
        }

        /// <summary>
        /// Full file path: for a DataPath D it gives D\Settings\ followed by the configured file
        /// name.
        /// </summary>
        [XmlIgnore]
        private String _XMLFullFileName
        {
            get
            {
                if (_Parent != null)
                {
                    return _XMLPath + "\\" + _XMLFileName;
                }
                return "";
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Reads the XML into a temporary instance and copies its state in through CloneInfoFrom.
        /// The temporary has no parent and runs no Load of its own, since the only parameterless
        /// constructor skips it. A missing file counts as success and keeps the current values. A
        /// malformed file or an I/O error gives false and also leaves the current values untouched.
        /// </summary>
        public bool Load()
        {
            bool bBack = false;

            try
            {
                if (File.Exists(_XMLFullFileName))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(CTXSettings));

                    CTXSettings tmpCTXSettings;
                    using (TextReader tr = new StreamReader(_XMLFullFileName))
                    {
                        // Property setters run during deserialization, so speeds arrive through
                        // SpeedMinPerc and SpeedMaxPerc with their clamping and rounding, and all
                        // values land in the temporary's own argument objects.
                        tmpCTXSettings = (CTXSettings)reader.Deserialize(tr);
                    }

                    // Load reports whatever CloneInfoFrom returns.
                    bBack = CloneInfoFrom(tmpCTXSettings);
                    tmpCTXSettings = null;
                }
                else
                {
                    // Il file non c'è allora metto i defaults ...
                    bBack = true;
                }
            }
            catch
            {
                bBack = false;
            }

            return bBack;
        }

        /// <summary>
        /// Writes every public read-write property not marked XmlIgnore, creating the Settings
        /// folder when it is missing and overwriting any existing file. It returns false without a
        /// parent or on any I/O or serialization error.
        /// </summary>
        public bool Save()
        {
            bool bBack = false;

            try
            {
                if (_Parent != null && _XMLFullFileName != "")
                {
                    if (!Directory.Exists(_XMLPath))
                    {
                        Directory.CreateDirectory(_XMLPath);
                    }
                    XmlSerializer writer = new XmlSerializer(typeof(CTXSettings));
                    // StreamWriter opened on a path replaces the file's contents rather than
                    // appending to them.
                    using (TextWriter tw = new StreamWriter(_XMLFullFileName))
                    {
                        writer.Serialize(tw, this);
                    }

                    bBack = true;
                }
            }
            catch
            {
                bBack = false;
            }

            return bBack;
        }

        /// <summary>
        /// Copies every persisted field from pClone, assigning its argument objects to this
        /// instance instead of copying their values one by one. _Parent is left alone, so this
        /// instance keeps its own driver and file path. A null pClone throws on the first access;
        /// the exception is caught, nothing is changed, and false is returned.
        /// </summary>
        public bool CloneInfoFrom(CTXSettings pClone)
        {
            bool bBack = false;

            try
            {
                _BaudRate = pClone._BaudRate;

                _WriteSettingsArgs = pClone._WriteSettingsArgs;
                _WriteEquipmentSettingsArgs = pClone._WriteEquipmentSettingsArgs;

                _BCDOptional1Description = pClone._BCDOptional1Description;
                _BCDOptional2Description = pClone._BCDOptional2Description;
                _UINTOptional1Description = pClone._UINTOptional1Description;
                _UINTOptional2Description = pClone._UINTOptional2Description;
                _FlagOptional1Description = pClone._FlagOptional1Description;
                _FlagOptional2Description = pClone._FlagOptional2Description;
                _FlagOptional3Description = pClone._FlagOptional3Description;
                _AutomaticWashingEnable = pClone._AutomaticWashingEnable;

                bBack = true;
            }
            catch
            {
                bBack = false;
            }
            return bBack;
        }
        #endregion
    }


    #region External Events
    /// <summary>
    /// Carries the status just read; the parameterless constructor starts from an empty result
    /// object rather than null.
    /// </summary>
    public class CTXStatusRefreshedEventArgs : EventArgs
    {
        private CTXGetStatusResult _Status = new CTXGetStatusResult();

        public CTXStatusRefreshedEventArgs() { }
        public CTXStatusRefreshedEventArgs(CTXGetStatusResult pStatus)
        {
            _Status = pStatus;
        }

        public CTXGetStatusResult Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }

    /// <summary>
    /// Pairs the new status with the previous one so that handlers can compare alarm states; both
    /// start as new result objects.
    /// </summary>
    public class CTXAlarmsChangedEventArgs : EventArgs
    {
        private CTXGetStatusResult _PreviousStatus = new CTXGetStatusResult();
        private CTXGetStatusResult _Status = new CTXGetStatusResult();

        public CTXAlarmsChangedEventArgs() { }
        public CTXAlarmsChangedEventArgs(CTXGetStatusResult pStatus, CTXGetStatusResult pPreviousStatus)
        {
            _Status = pStatus;
            _PreviousStatus = pPreviousStatus;
        }

        public CTXGetStatusResult Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public CTXGetStatusResult PreviousStatus
        {
            get { return _PreviousStatus; }
            set { _PreviousStatus = value; }
        }
    }

    /// <summary>
    /// Both modes default to Disconnected when the object is built without arguments.
    /// </summary>
    public class CTXModeChangedEventArgs : EventArgs
    {
        private E_CTXMode _Mode = E_CTXMode.Disconnected;
        private E_CTXMode _PreviousMode = E_CTXMode.Disconnected;

        public CTXModeChangedEventArgs() { }
        public CTXModeChangedEventArgs(E_CTXMode pMode, E_CTXMode pPreviousMode)
        {
            _Mode = pMode;
            _PreviousMode = pPreviousMode;
        }

        public E_CTXMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public E_CTXMode PreviousMode
        {
            get { return _PreviousMode; }
            set { _PreviousMode = value; }
        }
    }

    public class CTXNewOperationEventArgs : EventArgs
    {
        private E_CTXOperation _Operation = E_CTXOperation.Unknown;
        /// <summary>
        /// Stays -1 unless the two-argument constructor or the setter supplies a count.
        /// </summary>
        private int _CansToMix = -1;

        public CTXNewOperationEventArgs() { }
        public CTXNewOperationEventArgs(E_CTXOperation pOperation)
        {
            _Operation = pOperation;
        }
        public CTXNewOperationEventArgs(E_CTXOperation pOperation, int pCansToMix)
        {
            _Operation = pOperation;
            _CansToMix = pCansToMix;
        }

        public E_CTXOperation Operation
        {
            get { return _Operation; }
            set { _Operation = value; }
        }

        public int CansToMix
        {
            get { return _CansToMix; }
            set { _CansToMix = value; }
        }
    }
    #endregion
}
