/*
 * Wraps one word of the PLC working area, at address 201, whose bits are read and written as
 * E_CTXCommandFlag values through the base class. OnInitialize binds that enum as the flag type.
 * The typed GetFlag and SetFlag pass the enum's integer value on to the base. The two reset
 * methods clear fixed groups of bits in FlagsWord with masks.
 */
using System;
using HERO_VirtualDrv;
using HERO_Utilities.Statics;

namespace HERO_CTX
{
    public class CTXGetCommandsWordResult : OmronReadWriteFlagAndWordBase
    {
        #region Overrides of OmronReadWriteFlagAndWordBase class .........................................

        protected override void OnInitialize()
        {
            try
            {
                // An exception here is caught and dropped, leaving the flag type as it was.
                base.FlagEnumerationType = typeof(E_CTXCommandFlag);
            }
            catch
            {
            }
        }
        #endregion ..............................................................

        #region Metodi per impostazione flags ..................................................

        public bool GetFlag(E_CTXCommandFlag pFlag)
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
        public void SetFlag(E_CTXCommandFlag pFlag, bool pValue)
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
        #endregion .................................................................

        #region Metodi specifici ...........................................

        public void ResetAllManualCommands()
        {
            // The mask keeps bits 10 to 15 and clears bits 0 to 9, so 0x03FF becomes 0x0000 and
            // 0x0401 becomes 0x0400.
            try
            {
                //Mi assicuro che nessun comando manuale sia attivo
                base.FlagsWord &= 0xFC00;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void ResetAutoresetFlags()
        {
            // The mask 0x92FF clears bits 8, 10, 11, 13 and 14 and keeps the low byte and bits 9,
            // 12 and 15, so 0xFFFF becomes 0x92FF.
            try
            {
                //Azzero i flag dei comandi ad autoreset
                base.FlagsWord &= 0x92FF;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion .............................................................


        #region Implementation of BaseReadableArea .....................................
        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.WorkingArea; }
        }

        public override int StartingAddress
        {
            get { return 201; }
        }

        public override int NOfWords
        {
            get { return 1; }
        }
        #endregion .................................................................

    }
}
