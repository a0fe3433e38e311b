/*
 * Maps fixed areas of an Omron PLC memory to typed objects. Each Get class names an area type, a
 * starting address and a word count. It then either decodes the read words into fields in
 * FromReadAreaResult, or exposes a word as flags named by an enum through typed GetFlag and
 * SetFlag wrappers. The Write classes derive from the matching Get classes; the word-based ones
 * copy values in through a constructor and rebuild the words in the read order in
 * GetWriteAreaArgs, so values read can be written back to the same place. Some words pass through
 * Conversion's hex BCD string helpers in both directions, others use the plain numeric value.
 * CTXProduct holds per-product times, speeds and oscillation positions, with each speed kept raw
 * and also exposed as a percentage of a maximum for XML.
 */
using System;
using System.Collections.Generic;
using HERO_VirtualDrv;
using HERO_Utilities;

namespace HERO_CTX
{
    /// <summary>
    /// Settings block of 15 words in data memory, from address 50 to 64. The field initializers
    /// give the values used until FromReadAreaResult overwrites them. The word index each field
    /// reads is the same position CTXWriteSettingsArgs.GetWriteAreaArgs writes it to, so adding a
    /// setting means changing NOfWords, the read index and the write order together.
    /// </summary>
    public class CTXGetSettingsResult:OmronBaseReadableArea
    {
        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.DataMemory; }
        }
        public override int StartingAddress
        {
            get { return 50; }
        }

        /// <summary>
        /// Matches the 15 words read at indices 0 to 14 in FromReadAreaResult and the 15 words
        /// added by CTXWriteSettingsArgs.GetWriteAreaArgs.
        /// </summary>
        public override int NOfWords
        {
            get {return 15;}
        }
        
        #region Dichiarazioni variabili
        int _SpeedMin = 6;

        public int SpeedMin
        {
            get { return _SpeedMin; }
            set { _SpeedMin = value; }
        }

        int _SpeedMax = 140;

        public int SpeedMax
        {
            get { return _SpeedMax; }
            set { _SpeedMax = value; }
        }
        int _PositionDown = 0;

        public int PositionDown
        {
            get { return _PositionDown; }
            set { _PositionDown = value; }
        }

        int _PositionUp = 500;

        public int PositionUp
        {
            get { return _PositionUp; }
            set { _PositionUp = value; }
        }

        int _PositionWash = 0;

        public int PositionWash
        {
            get { return _PositionWash; }
            set { _PositionWash = value; }
        }
        int _PositionAgitation = 1;

        public int PositionAgitation
        {
            get { return _PositionAgitation; }
            set { _PositionAgitation = value; }
        }

        int _OscillationMinOffsetFromTop = 20;

        public int OscillationMinOffsetFromTop
        {
            get { return _OscillationMinOffsetFromTop; }
            set { _OscillationMinOffsetFromTop = value; }
        }
        int _WashNozzleUpPosition = 350;

        public int WashNozzleUpPosition
        {
            get { return _WashNozzleUpPosition; }
            set { _WashNozzleUpPosition = value; }
        }

        int _WashNozzleDownPosition = 175;

        public int WashNozzleDownPosition
        {
            get { return _WashNozzleDownPosition; }
            set { _WashNozzleDownPosition = value; }
        }

        int _WashInactivityTimeSec = 300;

        public int WashInactivityTimeSec
        {
            get { return _WashInactivityTimeSec; }
            set { _WashInactivityTimeSec = value; }
        }

        int _CheckForRightCanOffset = 250;

        public int CheckForRightCanOffset
        {
            get { return _CheckForRightCanOffset; }
            set { _CheckForRightCanOffset = value; }
        }

        /// <summary>
        /// Not stored in a PLC word of its own: it is derived from word 9 on read and folded into
        /// word 9 on write.
        /// </summary>
        bool _WashInactivityEnabled = false;

        public bool WashInactivityEnabled
        {
            get { return _WashInactivityEnabled; }
            set { _WashInactivityEnabled = value; }
        }

        #endregion

        /// <summary>
        /// The four optional values occupy words 11 to 14. The two BCD ones use the hex string
        /// conversion in both directions, the two UINT ones the plain numeric value.
        /// </summary>
        private int _BCDOpt1 = 0;

        public int BCDOpt1
        {
            get { return _BCDOpt1; }
            set { _BCDOpt1 = value; }
        }
        private int _BCDOpt2 = 0;

        public int BCDOpt2
        {
            get { return _BCDOpt2; }
            set { _BCDOpt2 = value; }
        }
        private int _UINTOpt1 = 0;

        public int UINTOpt1
        {
            get { return _UINTOpt1; }
            set { _UINTOpt1 = value; }
        }
        private int _UINTOpt2 = 0;

        public int UINTOpt2
        {
            get { return _UINTOpt2; }
            set { _UINTOpt2 = value; }
        }

        /// <summary>
        /// Fills the fields in index order and returns true. Any exception, such as a missing word
        /// or a failed conversion, makes it return false instead. Fields assigned before the
        /// failing word keep their new values, so a false result can leave the object partly
        /// updated.
        /// </summary>
        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool rVal = false;
            try
            {
                // Words 0 and 1, like 11 and 12 below, are taken from their hex string text
                // through Conversion.HexBCDStringToUint, the counterpart of UintToHexBCDString on
                // the write side. The other words use NumericValue directly.
                _SpeedMin = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[0].HexStringValue);
                _SpeedMax = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[1].HexStringValue);
                // Position, nozzle and offset words are copied as they are, with no range checks,
                // so the object holds whatever the PLC holds.
                _PositionDown = pReadAreaResult.WordList[2].NumericValue;
                _PositionUp = pReadAreaResult.WordList[3].NumericValue;
                _PositionWash = pReadAreaResult.WordList[4].NumericValue;
                _PositionAgitation = pReadAreaResult.WordList[5].NumericValue;
                _OscillationMinOffsetFromTop = pReadAreaResult.WordList[6].NumericValue;
                _WashNozzleUpPosition = pReadAreaResult.WordList[7].NumericValue;
                _WashNozzleDownPosition = pReadAreaResult.WordList[8].NumericValue;
                _WashInactivityTimeSec = pReadAreaResult.WordList[9].NumericValue;
                // Derived, not read: a time of 300 gives true, a time of 0 gives false, and any
                // value above zero counts as enabled.
                _WashInactivityEnabled = _WashInactivityTimeSec > 0;
                _CheckForRightCanOffset = pReadAreaResult.WordList[10].NumericValue;
                _BCDOpt1 = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[11].HexStringValue);
                _BCDOpt2 = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[12].HexStringValue);
                _UINTOpt1 = pReadAreaResult.WordList[13].NumericValue;
                _UINTOpt2 = pReadAreaResult.WordList[14].NumericValue;
                rVal = true;
            }
            catch
            {
                rVal = false;
            }
            return rVal;
            
        }
        
    }


    /// <summary>
    /// Equipment settings kept as one flags word at IR 220, with flags named by
    /// E_CTXEquipmentSettingsFlag.
    /// </summary>
    public class CTXGetEquipmentSettingsResult:OmronReadWriteFlagAndWordBase
    {
        
        /// <summary>
        /// Sets the flag enum type first, then the starting word, then one flag. SetFlag must
        /// follow the FlagsWord assignment, since that assignment replaces the whole word and would
        /// erase a flag set before it. Any exception here is swallowed, leaving whatever state was
        /// reached.
        /// </summary>
        protected override void OnInitialize()
        {
            try 
            {
                FlagEnumerationType = typeof(E_CTXEquipmentSettingsFlag);
                this.FlagsWord = 3;
                this.SetFlag(E_CTXEquipmentSettingsFlag.WashingManagementEnabled, true);
            }
            catch { }
        }

        /// <summary>
        /// Typed wrapper: casts the enum to its integer value and forwards to the base integer
        /// overload; exceptions from the base are rethrown.
        /// </summary>
        public bool GetFlag(E_CTXEquipmentSettingsFlag pFlag)
        {
            try
            {
                return base.GetFlag((int)pFlag);
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Same forwarding as GetFlag, for writing one flag of the word.
        /// </summary>
        public void SetFlag(E_CTXEquipmentSettingsFlag pFlag, bool pValue)
        {
            try
            {
                base.SetFlag((int)pFlag,pValue);
            }
            catch (Exception e) { throw e; }
        }

        
        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.IR; }
        }

        public override int StartingAddress
        {
            get { return 220; }
        }

        public override int NOfWords
        {
            get { return 1; }
        }
    }


    /// <summary>
    /// Timer values read from HR starting at 0. The area spans 13 words, but only words 0, 1, 5,
    /// 10, 11 and 12 are decoded, all through the hex string conversion; words 2 to 4 and 6 to 9
    /// are read and left unused here.
    /// </summary>
    public class CTXGetTimersResult : OmronBaseReadableArea
    {
        private int _Agitation = 0;

        public int Agitation
        {
            get { return _Agitation; }
            set { _Agitation = value; }
        }

        private int _Vibration = 0;

        public int Vibration
        {
            get { return _Vibration; }
            set { _Vibration = value; }
        }
        private int _Wash = 0;

        public int Wash
        {
            get { return _Wash; }
            set { _Wash = value; }
        }
        private int _VerticalMovement = 0;

        public int VerticalMovement
        {
            get { return _VerticalMovement; }
            set { _VerticalMovement = value; }
        }
        private int _HorizontalMovement = 0;
        public int HorizontalMovement
        {
            get { return _HorizontalMovement; }
            set { _HorizontalMovement = value; }
        }
        private int _RotationMovement =0;

        public int RotationMovement
        {
            get { return _RotationMovement; }
            set { _RotationMovement = value; }
        }
        
        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.HR; }
        }

        public override int StartingAddress
        {
            get { return 0; }
        }

        public override int NOfWords
        {
            get { return 13; }
        }

        
        /// <summary>
        /// The inner catch absorbs any failure, so this method returns true even when a word is
        /// missing or a conversion throws. Fields after the failing word keep their previous
        /// values.
        /// </summary>
        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool rVal = false;
            try
            {
                try
                {
                    _Agitation = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[0].HexStringValue);
                    _Vibration = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[1].HexStringValue);
                    _Wash = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[5].HexStringValue);
                    _VerticalMovement = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[10].HexStringValue);
                    _HorizontalMovement = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[11].HexStringValue);
                    _RotationMovement = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[12].HexStringValue);
                }
                catch { }
                rVal = true;
            }
            catch
            {
                rVal = false;
            }
            return rVal;
        }

        
    }

    /// <summary>
    /// Single word at data memory 14 holding the can count as a plain numeric value.
    /// </summary>
    public class CTXGetCurrentCansToMixResult : OmronBaseReadableArea
    {
        #region Dichiarazioni variabili

        private int _CansToMix = 0;

        public int CansToMix
        {
            get { return _CansToMix; }
            set { _CansToMix = value; }
        }
        
        #endregion

        
        /// <summary>
        /// Returns false only when word 0 cannot be read. The value is copied as it is, with no
        /// range check.
        /// </summary>
        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool rVal = false;
            try
            {
                _CansToMix = pReadAreaResult.WordList[0].NumericValue;
                rVal = true;
            }
            catch
            {
                rVal = false;
            }
            return rVal;
        }

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.DataMemory; }
        }

        public override int StartingAddress
        {
            get { return 14; }
        }

        public override int NOfWords
        {
            get { return 1; }
        }
    }


    /// <summary>
    /// Two input words from IR 0, exposed as flags of E_CTXPlcInputFlag. This is the only flag area
    /// in this file spanning more than one word. It derives from the readable flag base, while the
    /// copied inputs and both output areas derive from the read-write base.
    /// </summary>
    public class CTXGetPLCInputsResult:OmronReadableFlagAndWordBase
    {
        
        /// <summary>
        /// Only the flag enum type is set, so the word keeps the base default. Failures are
        /// swallowed, as in the other OnInitialize overrides here.
        /// </summary>
        protected override void OnInitialize()
        {
            try
            {
                FlagEnumerationType = typeof(E_CTXPlcInputFlag);
            }
            catch { }
        }

        public bool GetFlag(E_CTXPlcInputFlag pFlag)
        {
            try
            {
                return base.GetFlag((int)pFlag);
            }
            catch (Exception e) { throw e; }
        }
        public void SetFlag(E_CTXPlcInputFlag pFlag, bool pValue)
        {
            try
            {
                base.SetFlag((int)pFlag,pValue);
            }
            catch (Exception e) { throw e; }
        }

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.IR; }
        }

        public override int StartingAddress
        {
            get { return 0; }
        }

        public override int NOfWords
        {
            get
            {
                return 2;
            }
        }
    }



    /// <summary>
    /// One word at IR 5, flags named by E_CTXPlcCopiedInputFlag, read and written through the same
    /// area.
    /// </summary>
    public class CTXGetPLCCopiedInputsResult:OmronReadWriteFlagAndWordBase
    {
        protected override void OnInitialize()
        {
            try
            {
                FlagEnumerationType = typeof(E_CTXPlcCopiedInputFlag);
            }
            catch { }
        }

        public bool GetFlag(E_CTXPlcCopiedInputFlag pFlag)
        {
            try
            {
                return base.GetFlag((int)pFlag);
            }
            catch (Exception e) { throw e; }
        }
        public void SetFlag(E_CTXPlcCopiedInputFlag pFlag, bool pValue)
        {
            try
            {
                base.SetFlag((int)pFlag, pValue);
            }
            catch (Exception e) { throw e; }
        }
        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.IR; }
        }

        public override int StartingAddress
        {
            get
            { return 5; }
        }

        public override int NOfWords
        {
            get { return 1; }
        }
    }

    /// <summary>
    /// One word at IR 10, flags named by E_CTXPlcOutputFlag.
    /// </summary>
    public class CTXGetPLCOutputsResult : OmronReadWriteFlagAndWordBase
    {
        
        protected override void OnInitialize()
        {
            try
            {
                FlagEnumerationType = typeof(E_CTXPlcOutputFlag);
            }
            catch { }
        }

        public bool GetFlag(E_CTXPlcOutputFlag pFlag)
        {
            try
            {
                return base.GetFlag((int)pFlag);
            }
            catch (Exception e) { throw e; }
        }
        public void SetFlag(E_CTXPlcOutputFlag pFlag, bool pValue)
        {
            try
            {
                base.SetFlag((int)pFlag, pValue);
            }
            catch (Exception e) { throw e; }
        }

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.IR; }
        }

        public override int StartingAddress
        {
            get
            { return 10; }
        }

        public override int NOfWords
        {
            get { return 1; }
        }
    }


    /// <summary>
    /// One word at IR 6, flags named by E_CTXPlcCopiedOutputFlag; it sits between the copied inputs
    /// at 5 and the outputs at 10.
    /// </summary>
    public class CTXGetPLCCopiedOutputsResult : OmronReadWriteFlagAndWordBase
    {
        protected override void OnInitialize()
        {
            try
            {
                FlagEnumerationType = typeof(E_CTXPlcCopiedOutputFlag);
            }
            catch { }
        }

        public bool GetFlag(E_CTXPlcCopiedOutputFlag pFlag)
        {
            try
            {
                return base.GetFlag((int)pFlag);
            }
            catch (Exception e) { throw e; }
        }
        public void SetFlag(E_CTXPlcCopiedOutputFlag pFlag, bool pValue)
        {
            try
            {
                base.SetFlag((int)pFlag, pValue);
            }
            catch (Exception e) { throw e; }
        }

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.IR; }
        }

        public override int StartingAddress
        {
            get
            { return 6; }
        }

        public override int NOfWords
        {
            get { return 1; }
        }
    }

    /// <summary>
    /// Write form of the current formula area. It reuses the area type and starting address of
    /// CTXGetCurrentFormulaResult and takes its words from CTXUtilities.GetFormulaMemoryWordList.
    /// </summary>
    public class CTXWriteCurrentFormulaArgs : CTXGetCurrentFormulaResult, IOmronWriteableArea
    {
        #region IOmronWriteableArea Members

        /// <summary>
        /// Builds a new list on each call from Product, Can and OptionalParameters, and pairs it
        /// with this area's type and starting address. Any exception is rethrown.
        /// </summary>
        public OmronWriteAreaArgs GetWriteAreaArgs()
        {
            try
            {
                MemoryWordList wlist = new MemoryWordList();
                wlist.AddRange(CTXUtilities.GetFormulaMemoryWordList(Product, Can,OptionalParameters));
                OmronWriteAreaArgs rVal = new OmronWriteAreaArgs(PLCAreaType, StartingAddress, wlist);
                return rVal;
            }
            catch (Exception e)
            { throw e; }
        }
        #endregion

        /// <summary>
        /// Product and Can are cloned through their own Clone methods; for CTXProduct that is a
        /// member copy of ints and a string. OptionalParameters is assigned directly, not cloned. A
        /// null Product or Can throws NullReferenceException, which is rethrown.
        /// </summary>
        public override object Clone()
        {
            try
            {
                CTXWriteCurrentFormulaArgs rVal = new CTXWriteCurrentFormulaArgs();
                rVal.Product = (CTXProduct)Product.Clone();
                rVal.Can = (CTXCan)Can.Clone();
                rVal.OptionalParameters = this.OptionalParameters;
                return rVal;
            }
            catch (Exception e) { throw e; }
        }
    }

    /// <summary>
    /// Commands word write args built on the read result. By default, a fixed set of bits is
    /// cleared each time GetWriteAreaArgs runs.
    /// </summary>
    public class CTXWriteCommandsWordArgs : CTXGetCommandsWordResult
    {
        /// <summary>
        /// When true, GetWriteAreaArgs clears the auto-reset bits after building its result; set it
        /// false to leave FlagsWord untouched between writes.
        /// </summary>
        private bool _ManageAutoResetBits = true;

        

        /// <summary>
        /// Leaves FlagsWord at the base default, with ManageAutoResetBits true.
        /// </summary>
        public CTXWriteCommandsWordArgs()
        { }

        /// <summary>
        /// Copies only FlagsWord from the read result, and ManageAutoResetBits keeps its default of
        /// true. A null pGet throws NullReferenceException, which is rethrown.
        /// </summary>
        public CTXWriteCommandsWordArgs(CTXGetCommandsWordResult pGet)
        {
            try
            {
                this.FlagsWord = pGet.FlagsWord;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public bool ManageAutoResetBits
        {
            get { return _ManageAutoResetBits; }
            set { _ManageAutoResetBits = value; }
        }
        /// <summary>
        /// The mask 0x93FF keeps bits 0 to 9, 12 and 15, and clears bits 10, 11, 13 and 14. For
        /// example, 0x0C01 becomes 0x0001 and 0xFFFF becomes 0x93FF. It can be called on its own to
        /// clear the bits without building write args.
        /// </summary>
        public void AutoResetBitsNow()
        {
            try
            {
                this.FlagsWord &= 0x93FF;
            }
            catch (Exception e)
            { throw e; }
        }

        /// <summary>
        /// Metodo che si occupa automaticamente di resettare le flag di auto-reset.
        /// </summary>
        /// <returns></returns>
        public override OmronWriteAreaArgs GetWriteAreaArgs()
        {
            // The base builds the arguments before the reset runs, so the reset only changes
            // FlagsWord after they exist. With ManageAutoResetBits false, FlagsWord stays as it
            // was.
            try
            {
                OmronWriteAreaArgs rVal = base.GetWriteAreaArgs();
                if (_ManageAutoResetBits)
                {
                    AutoResetBitsNow();
                }
                return rVal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same as the copy constructor, offered as a named conversion from a read result.
        /// </summary>
        public static CTXWriteCommandsWordArgs FromGetCommandsResult(CTXGetCommandsWordResult pR)
        {
            try
            {
                return new CTXWriteCommandsWordArgs(pR);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// Three words for manual commands, written in the order rotation speed, shaft speed, vertical
    /// set point.
    /// </summary>
    public class CTXWriteManualCommandsSettingsArgs : CTXGetManualCommandsSettingsResult, IOmronWriteableArea
    {
        public CTXWriteManualCommandsSettingsArgs()
            : base()
        { }

        /// <summary>
        /// The parameterless base constructor runs first, then the three values are copied over its
        /// defaults.
        /// </summary>
        public CTXWriteManualCommandsSettingsArgs(CTXGetManualCommandsSettingsResult pGet)
        {
            try
            {
                this.RotationSpeed = pGet.RotationSpeed;
                this.ShaftSpeed = pGet.ShaftSpeed;
                this.VerticalPositionSetPoint = pGet.VerticalPositionSetPoint;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region IOmronWriteableArea Members

        public OmronWriteAreaArgs GetWriteAreaArgs()
        {
            try
            {
                MemoryWordList wlist = new MemoryWordList();
                // Only RotationSpeed goes through the hex BCD string conversion, after a cast to
                // uint. ShaftSpeed and the set point are written as plain numeric words.
                wlist.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)this.RotationSpeed,1)));
                wlist.Add(new MemoryWord(this.ShaftSpeed));
                wlist.Add(new MemoryWord(this.VerticalPositionSetPoint));
                OmronWriteAreaArgs rVal = new OmronWriteAreaArgs(PLCAreaType, StartingAddress, wlist);
                return rVal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }

    /// <summary>
    /// Settings write args. The constructor copies every public setting from a read result, and
    /// GetWriteAreaArgs lays them out in the 15-word order that FromReadAreaResult reads.
    /// </summary>
    public class CTXWriteSettingsArgs:CTXGetSettingsResult,IOmronWriteableArea
    {
        #region Costruttori
        public CTXWriteSettingsArgs()
            : base()
        { }
        
        /// <summary>
        /// Copies all sixteen properties, WashInactivityEnabled included, so a disabled flag with a
        /// nonzero time is kept on the object until it is written.
        /// </summary>
        public CTXWriteSettingsArgs(CTXGetSettingsResult pGet)
        {

            try
            {
                this.WashNozzleUpPosition = pGet.WashNozzleUpPosition;
                this.WashNozzleDownPosition = pGet.WashNozzleDownPosition;
                this.OscillationMinOffsetFromTop = pGet.OscillationMinOffsetFromTop;
                this.PositionAgitation = pGet.PositionAgitation;
                this.PositionDown = pGet.PositionDown;
                this.PositionUp = pGet.PositionUp;
                this.PositionWash = pGet.PositionWash;
                this.SpeedMax = pGet.SpeedMax;
                this.SpeedMin = pGet.SpeedMin;
                this.UINTOpt1 = pGet.UINTOpt1;
                this.UINTOpt2 = pGet.UINTOpt2;
                this.BCDOpt1 = pGet.BCDOpt1;
                this.BCDOpt2 = pGet.BCDOpt2;
                this.WashInactivityTimeSec = pGet.WashInactivityTimeSec;
                this.WashInactivityEnabled = pGet.WashInactivityEnabled;
                this.CheckForRightCanOffset = pGet.CheckForRightCanOffset;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion


        #region IOmronWriteableArea Members

        public OmronWriteAreaArgs GetWriteAreaArgs()
        {
            try
            {
                MemoryWordList wlist = new MemoryWordList();
                // The order of these Add calls must match the read indices 0 to 14. Words 0 and 1
                // pass through UintToHexBCDString, the counterpart of the HexBCDStringToUint calls
                // used when reading.
                wlist.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)this.SpeedMin,1)));
                wlist.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)this.SpeedMax,1)));
                wlist.Add(new MemoryWord(this.PositionDown));
                wlist.Add(new MemoryWord(this.PositionUp));
                wlist.Add(new MemoryWord(this.PositionWash));
                wlist.Add(new MemoryWord(this.PositionAgitation));
                wlist.Add(new MemoryWord( this.OscillationMinOffsetFromTop));
                wlist.Add(new MemoryWord(this.WashNozzleUpPosition));
                wlist.Add(new MemoryWord(this.WashNozzleDownPosition));
                // Word 9 carries both settings: disabled writes 0, enabled writes the time. For
                // example, enabled with 300 writes 300, while disabled with 300 writes 0, and
                // reading that back yields time 0 and enabled false. Enabled with a time of 0 also
                // writes 0 and reads back as disabled.
                if (this.WashInactivityEnabled == false)
                {
                    wlist.Add(new MemoryWord(0));
                }
                else
                {
                    wlist.Add(new MemoryWord(this.WashInactivityTimeSec));
                }
                wlist.Add(new MemoryWord(this.CheckForRightCanOffset));
                wlist.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)this.BCDOpt1,1)));
                wlist.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)this.BCDOpt2,1)));
                wlist.Add(new MemoryWord(this.UINTOpt1));
                wlist.Add(new MemoryWord(this.UINTOpt2));
                // Same area type and starting address as the read, so the words land at data
                // memory 50 to 64.
                OmronWriteAreaArgs rVal = new OmronWriteAreaArgs(this.PLCAreaType, this.StartingAddress, wlist);
                return rVal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }

    /// <summary>
    /// Equipment settings write args. It only adds constructors; writing relies on the inherited
    /// read-write flag base.
    /// </summary>
    public class CTXWriteEquipmentSettingsArgs:CTXGetEquipmentSettingsResult
    {
        public CTXWriteEquipmentSettingsArgs()
            : base()
        { }

        /// <summary>
        /// The parameterless base constructor runs first, then FlagsWord from pGet replaces
        /// whatever word the object held.
        /// </summary>
        public CTXWriteEquipmentSettingsArgs(CTXGetEquipmentSettingsResult pGet)
        {
            try
            {
                this.FlagsWord = pGet.FlagsWord;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// One word, the can count, written back to the same data memory address it is read from.
    /// </summary>
    public class CTXWriteCurrentCansToMixArgs : CTXGetCurrentCansToMixResult, IOmronWriteableArea
    {
        public CTXWriteCurrentCansToMixArgs()
            : base()
        { }

        public CTXWriteCurrentCansToMixArgs(CTXGetCurrentCansToMixResult pGet)
        {
            try
            {
                this.CansToMix = pGet.CansToMix;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region IOmronWriteableArea Members

        public OmronWriteAreaArgs GetWriteAreaArgs()
        {
            try
            {
                MemoryWordList wlist = new MemoryWordList();
                // Written as a plain numeric word, matching the NumericValue read.
                wlist.Add(new MemoryWord(this.CansToMix));
                OmronWriteAreaArgs rVal = new OmronWriteAreaArgs(this.PLCAreaType, this.StartingAddress, wlist);
                return rVal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }


    /// <summary>
    /// These three classes add only a public parameterless constructor. Area, address and flag
    /// handling are inherited from the matching read classes.
    /// </summary>
    public class CTXWritePLCCopiedInputsArgs : CTXGetPLCCopiedInputsResult
    {
        public CTXWritePLCCopiedInputsArgs()
            : base() { }
    }
    public class CTXWritePLCOutputsArgs : CTXGetPLCOutputsResult
    {
        public CTXWritePLCOutputsArgs()
            : base() { }
    }

    public class CTXWritePLCCopiedOutputsArgs : CTXGetPLCCopiedOutputsResult
    {
        public CTXWritePLCCopiedOutputsArgs()
            : base() { }
    }


    /// <summary>
    /// Per-product process values. Times and positions are plain ints, and each speed has a raw
    /// value plus a percentage form.
    /// </summary>
    public class CTXProduct : ICloneable
    {
        private int _AgitationTimeDS = 600;

        public int AgitationTimeDS
        {
            get { return _AgitationTimeDS; }
            set { _AgitationTimeDS = value; }
        }

        private int _WashTimeDS = 200;

        public int WashTimeDS
        {
            get { return _WashTimeDS; }
            set { _WashTimeDS = value; }
        }

        private int _VibrationTimeDS = 100;

        public int VibrationTimeDS
        {
            get { return _VibrationTimeDS; }
            set { _VibrationTimeDS = value; }
        }

        /// <summary>
        /// The raw speed is excluded from XML serialization by XmlIgnore. RotationLowSpeedPerc, a
        /// public read-write property without XmlIgnore, is what XmlSerializer writes and reads,
        /// and its setter rebuilds this value.
        /// </summary>
        private int _RotationLowSpeed = 100;

        [System.Xml.Serialization.XmlIgnore]
        public int RotationLowSpeed
        {
            get { return _RotationLowSpeed; }
            set { _RotationLowSpeed = value; }
        }
        private int _RotationHighSpeed = 120;

        [System.Xml.Serialization.XmlIgnore]
        public int RotationHighSpeed
        {
            get { return _RotationHighSpeed; }
            set { _RotationHighSpeed = value; }
        }

        /// <summary>
        /// Percentage of CTXConstants.MaxSpeed; a raw speed equal to the maximum reads as 100.0.
        /// The setter multiplies by the maximum, divides by 100 and rounds with Math.Round, which
        /// by default rounds halves to the even neighbour, so 62.5 becomes 62 and 63.5 becomes 64.
        /// </summary>
        public double RotationLowSpeedPerc
        {
           get
           {
               return this.RotationLowSpeed * 100.0 / CTXConstants.MaxSpeed;
           }
           set
           {
               this.RotationLowSpeed =(int)Math.Round(value*CTXConstants.MaxSpeed/100.0,0);
           }
        }
        /// <summary>
        /// Same conversion as RotationLowSpeedPerc, applied to the high speed.
        /// </summary>
        public double RotationHighSpeedPerc
        {
           get
           {
               return this.RotationHighSpeed * 100.0 / CTXConstants.MaxSpeed;
           }
           set
           {
               this.RotationHighSpeed = (int)Math.Round(value * CTXConstants.MaxSpeed / 100.0,0);
           }
        }


        private int _OscillationLowPosition = 0;

        public int OscillationLowPosition
        {
            get { return _OscillationLowPosition; }
            set { _OscillationLowPosition = value; }
        }

        private int _OscillationHighPosition = 80;

        public int OscillationHighPosition
        {
            get { return _OscillationHighPosition; }
            set { _OscillationHighPosition = value; }
        }

        private string _Description = "";

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private int _OscillationUpWaitingTimeDS = 0;

        public int OscillationUpWaitingTimeDS
        {
            get { return _OscillationUpWaitingTimeDS; }
            set { _OscillationUpWaitingTimeDS = value; }
        }

        private int _OscillationDownWaitingTimeDS = 0;

        public int OscillationDownWaitingTimeDS
        {
            get { return _OscillationDownWaitingTimeDS; }
            set { _OscillationDownWaitingTimeDS = value; }
        }

        private int _OscillationSpeed = 4;

        /// <summary>
        /// Also ignored for XML; the value travels as OscillationSpeedPerc.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int OscillationSpeed
        {
            get { return _OscillationSpeed; }
            set { _OscillationSpeed = value; }
        }

        /// <summary>
        /// Percentage of CTXConstants.MaxShaftSpeed rather than MaxSpeed. The setter rounds the
        /// same way as the rotation percentages.
        /// </summary>
        public double OscillationSpeedPerc
        {
            get
            {
                return this.OscillationSpeed * 100 / CTXConstants.MaxShaftSpeed;
            }
            set
            {
                this.OscillationSpeed = (int)Math.Round(value * CTXConstants.MaxShaftSpeed / 100.0,0);
            }
        }

        private int _VibrationTimeLastCanDS = 150;

        public int VibrationTimeLastCanDS
        {
            get { return _VibrationTimeLastCanDS; }
            set { _VibrationTimeLastCanDS = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies every field. All of them are ints plus one string, which is
        /// immutable, so the copy shares no mutable state with the original.
        /// </summary>
        public object Clone()
        {
            try
            {
                return this.MemberwiseClone();
            }
            catch (Exception e)
            { throw e; }
        }

        #endregion
    }
}
