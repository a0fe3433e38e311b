/*
 * Converts a product, a can and an optional-parameter set into one flat list of 20 memory words,
 * and back again. GetFormulaMemoryWordList fixes the order of the slots, and each of the three
 * readers picks its own fixed indexes out of that same list. Moving a slot in the writer therefore
 * means updating the reader that uses it. Times and rotation speeds travel as BCD strings through
 * Conversion, while positions, oscillation speed, can values and the UINT options travel as plain
 * numeric words.
 */
using System;
using HERO_VirtualDrv;

namespace HERO_CTX
{
    /// <summary>
    /// Array per Ausiliare la comunicazione e la gestione delle ricette e dei Can
    /// </summary>
    public static class CTXUtilities
    {
        #region ListaMemoryWord
        /// <summary>
        /// Slot layout: 0 to 10 hold the product, 11 holds UINTOpt1, 12 to 14 hold the can, 15 is
        /// empty, and 16 to 19 hold the remaining options. All three arguments must be non-null,
        /// because every member is read unconditionally.
        /// </summary>
        public static MemoryWordList GetFormulaMemoryWordList(CTXProduct pProduct, CTXCan pCan, CTXProgramOptionalParameters pOpt)
        {
            try
            {
                MemoryWordList mwl = new MemoryWordList();
                // Every BCD slot has to be decoded by its reader with HexBCDStringToUint on
                // HexStringValue, not read through NumericValue.
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.AgitationTimeDS, 1)));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.WashTimeDS, 1)));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.VibrationTimeDS, 1)));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.RotationLowSpeed, 1)));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.RotationHighSpeed, 1)));
                // Positions are stored as raw numbers, so the reader takes NumericValue for slots
                // 5, 6 and 9.
                mwl.Add(new MemoryWord((uint)pProduct.OscillationLowPosition));
                mwl.Add(new MemoryWord((uint)pProduct.OscillationHighPosition));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.OscillationUpWaitingTimeDS, 1)));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.OscillationDownWaitingTimeDS, 1)));
                mwl.Add(new MemoryWord((uint)pProduct.OscillationSpeed));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pProduct.VibrationTimeLastCanDS, 1)));
                mwl.Add(new MemoryWord((uint)pOpt.UINTOpt1));
                mwl.Add(new MemoryWord(pCan.VibrationPosition));
                mwl.Add(new MemoryWord(pCan.MaxHighPosition));
                mwl.Add(new MemoryWord(pCan.CansToMix));
                // Slot 15 is an empty word that no reader here reads, but it keeps the options at
                // 16 to 19; removing it would shift them.
                mwl.Add(new MemoryWord());
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pOpt.BCDOpt1, 1)));
                mwl.Add(new MemoryWord(Conversion.UintToHexBCDString((uint)pOpt.BCDOpt2, 1)));
                mwl.Add(new MemoryWord((uint)pOpt.UINTOpt2));
                mwl.Add(new MemoryWord((uint)pOpt.UINTOpt3));
                return mwl;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Rebuilds only the product from slots 0 to 10, so the list needs at least 11 words. The
        /// variable i stays 0, which makes every index absolute.
        /// </summary>
        public static CTXProduct GetProductFromList(MemoryWordList pMemoryWordList)
        {
            try
            {
                CTXProduct p = new CTXProduct();
                int i = 0;
                p.AgitationTimeDS = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i].HexStringValue);
                p.WashTimeDS = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 1].HexStringValue);
                p.VibrationTimeDS = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 2].HexStringValue);
                p.RotationLowSpeed = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 3].HexStringValue);
                p.RotationHighSpeed = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 4].HexStringValue);
                p.OscillationLowPosition = pMemoryWordList[i + 5].NumericValue;
                p.OscillationHighPosition = pMemoryWordList[i + 6].NumericValue;
                p.OscillationUpWaitingTimeDS = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 7].HexStringValue);
                p.OscillationDownWaitingTimeDS = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 8].HexStringValue);
                p.OscillationSpeed = pMemoryWordList[i + 9].NumericValue;
                p.VibrationTimeLastCanDS = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 10].HexStringValue);
                return p;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Reads only slots 12 to 14, so the list needs at least 15 words. VibrationPosition is
        /// overwritten, so its 250 default does not survive, while Description keeps its empty
        /// default.
        /// </summary>
        public static CTXCan GetCanFromList(MemoryWordList pMemoryWordList)
        {
            try
            {
                CTXCan c = new CTXCan();
                int i = 0;
                c.VibrationPosition = pMemoryWordList[i + 12].NumericValue;
                c.MaxHighPosition = pMemoryWordList[i + 13].NumericValue;
                c.CansToMix = pMemoryWordList[i + 14].NumericValue;
                return c;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }
        /// <summary>
        /// Gathers the options from slot 11 and slots 16 to 19, skipping the can block and slot 15,
        /// so the list needs all 20 words.
        /// </summary>
        public static CTXProgramOptionalParameters GetOptionalParametersFromList(MemoryWordList pMemoryWordList)
        {
            try
            {
                CTXProgramOptionalParameters o = new CTXProgramOptionalParameters();
                int i = 0;
                o.UINTOpt1 = pMemoryWordList[i + 11].NumericValue;
                o.BCDOpt1 = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 16].HexStringValue);
                o.BCDOpt2 = (int)Conversion.HexBCDStringToUint(pMemoryWordList[i + 17].HexStringValue);
                o.UINTOpt2 = pMemoryWordList[i + 18].NumericValue;
                o.UINTOpt3 = pMemoryWordList[i + 19].NumericValue;
                return o;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }
        #endregion
    }
}
