/*
 * Holds the machine status read as six working-area words from address 205: a flag word, an alarm
 * word, the shaft vertical position, the current can height, a status code and the wash inactivity
 * time in seconds. FromReadAreaResult first lets the base class check the read, then copies each
 * word into its field by position. Status flags live in the base class's flag word, typed by
 * E_CTXStatusWordFlags. The alarm word is handled here as a bool array whose length is the number
 * of E_CTXAlarmFlags names.
 */
using System;
using System.Collections.Generic;
using HERO_VirtualDrv;
using HERO_Utilities.Statics;

namespace HERO_CTX
{
    public class CTXGetStatusResult : OmronReadableFlagAndWordBase, ICloneable
    {
        private int _AlarmFlagsWord = 0;

        /// <summary>
        /// Length of the array AlarmFlag returns; it stays 0, giving an empty array, until
        /// OnInitialize sets it.
        /// </summary>
        private int _AlarmFlagWordCount = 0;

        private int _ShaftVerticalPosition = 0;

        private int _CurrentCanHeight = 0;

        /// <summary>
        /// Starts at Int32.MaxValue so that, before any read, Status reports Unknown unless
        /// E_CTXStatus defines that value.
        /// </summary>
        private int _Status = Int32.MaxValue;

        private int _WashInactivityTimeSec = 0;


        #region Overrides of OmronReadWriteFlagAndWordBase class ..................................

        protected override void OnInitialize()
        {
            try
            {
                base.FlagEnumerationType = typeof(E_CTXStatusWordFlags);

                // Counts enum names, not the highest value, so alarm enum values serve as array
                // indexes from 0 up to this count minus one.
                _AlarmFlagWordCount = Enum.GetNames(typeof(E_CTXAlarmFlags)).Length;
            }
            catch
            {
            }
        }
        #endregion ............................................................................


        #region Implementation of BaseReadableArea
        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool blnReturn = false;

            try
            {
                // The words are copied only when the base check succeeds and eResult is OK.
                // Otherwise the fields keep their previous values and the base's answer is
                // returned.
                blnReturn = base.FromSendMessageResult(pReadAreaResult); //Eseguo il metodo della classe base per verificare errori di read
                if (blnReturn && pReadAreaResult.eResult == E_MessageResult.OK)
                {
                    // A list shorter than six words throws partway through and the method returns
                    // false, with the words before the failing index already stored.
                    base.FlagsWord = pReadAreaResult.WordList[0].NumericValue;
                    _AlarmFlagsWord = pReadAreaResult.WordList[1].NumericValue;
                    _ShaftVerticalPosition = pReadAreaResult.WordList[2].NumericValue;
                    _CurrentCanHeight = pReadAreaResult.WordList[3].NumericValue;
                    _Status = pReadAreaResult.WordList[4].NumericValue;

                    _WashInactivityTimeSec = pReadAreaResult.WordList[5].NumericValue;
                }
            }
            catch
            {
                blnReturn = false;
            }
            return blnReturn;
        }

        public override int StartingAddress
        {
            get { return 205; }
        }

        public override int NOfWords
        {
            get { return 6; }
        }

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.WorkingArea; }
        }
        #endregion


        #region Metodi per impostazione flags ..................................................

        public bool GetStatusFlag(E_CTXStatusWordFlags pFlag)
        {
            try
            {
                return (base.GetFlag((int)pFlag));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void SetStatusFlag(E_CTXStatusWordFlags pFlag, bool pValue)
        {
            try
            {
                base.SetFlag((int)pFlag, pValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public bool GetAlarmFlag(E_CTXAlarmFlags pFlag)
        {
            try
            {
                // Indexes the array built by AlarmFlag, so a flag whose integer value is not below
                // the name count throws IndexOutOfRangeException, which is rethrown.
                return this.AlarmFlag[(int)pFlag];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void SetAlarmFlag(E_CTXAlarmFlags pFlag, bool pValue)
        {
            try
            {
                // The change reaches _AlarmFlagsWord only through the repacking below, not through
                // this local array.
                bool[] bolArray = this.AlarmFlag;

                //Setto il bit relativo all'allarme
                bolArray[(int)pFlag] = pValue;

                //Converto nella variabile int
                _AlarmFlagsWord = Conversion.BoolBitArrayToByte(bolArray);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion .............................................................................

        #region Proprietà specifiche ...........................................

        /// <summary>
        /// Stato corrente della macchina
        /// </summary>
        public E_CTXStatus Status
        {
            get
            {
                E_CTXStatus Response = E_CTXStatus.Unknown;
 
                try
                {
                    // The valid codes are collected from the enum on every read. A code outside
                    // them, or a failed cast when the enum's base type is not int, yields Unknown.
                    List<int> elenco = new List<int>((int[])Enum.GetValues(typeof(E_CTXStatus)));
                    if (elenco.IndexOf(_Status) >= 0)
                    {
                        Response = (E_CTXStatus)_Status;
                    }
                    else
                    {
                        Response = E_CTXStatus.Unknown;
                    }
                }
                catch
                {
                }
                return Response;            
            }
            set
            {
                _Status = (int)value;
            }
        }

        /// <summary>
        /// Indica se la macchina ha allarmi attivi
        /// </summary>
        public bool IsInAlarm
        {
            get
            {
                // Tests the raw word, so a set bit beyond the enum count also counts as an alarm.
                return (_AlarmFlagsWord != 0);
            }
        }

        /// <summary>
        /// Word di stato allarmi
        /// </summary>
        public int AlarmFlagsWord
        {
            get { return _AlarmFlagsWord; }
            set { _AlarmFlagsWord = value; }
        }

        /// <summary>
        /// Posizione verticale dell'asse di spostamento
        /// </summary>
        public int ShaftVerticalPosition
        {
            get { return _ShaftVerticalPosition; }
            set { _ShaftVerticalPosition = value; }
        }

        /// <summary>
        /// Altezza del contenitore di dispensazione corrente
        /// </summary>
        public int CurrentCanHeight
        {
            get { return _CurrentCanHeight; }
            set { _CurrentCanHeight = value; }
        }

        /// <summary>
        /// Campo di bit che definisce gli allarmi della macchina
        /// </summary>
        public bool[] AlarmFlag
        {
            get
            {
                try
                {                    
                    // Expands the raw alarm word into _AlarmFlagWordCount booleans. Writing to the
                    // returned array cannot change the int field, so use SetAlarmFlag to change an
                    // alarm.
                    return Conversion.IntToBoolBitArray(_AlarmFlagsWord, _AlarmFlagWordCount);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Tempo in secondi di inattività lavaggio
        /// </summary>
        public int WashInactivityTimeSec
        {
            get
            {
                return _WashInactivityTimeSec;
            }
            set
            {
                _WashInactivityTimeSec = value;
            }
        }
        #endregion .............................................................


        #region Implementation of ICloneable interface
        public object Clone()
        {
            try
            {
                // MemberwiseClone makes a shallow copy of every field of this object, base class
                // fields included.
                return this.MemberwiseClone();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
