// Replacement for the maker's HERO_VirtualDrv library: PLC memory words and BCD/bit conversions.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace HERO_VirtualDrv
{
    public class MemoryWord
    {
        private ushort _Value;

        public MemoryWord() { }
        public MemoryWord(string pHexString) { HexStringValue = pHexString; }
        public MemoryWord(uint pValue) { _Value = (ushort)(pValue & 0xFFFF); }
        public MemoryWord(int pValue) { _Value = (ushort)(pValue & 0xFFFF); }

        public string HexStringValue
        {
            get { return _Value.ToString("X4"); }
            set { _Value = ushort.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture); }
        }

        public int NumericValue
        {
            get { return _Value; }
            set { _Value = (ushort)(value & 0xFFFF); }
        }

        public byte GetMSB() { return (byte)(_Value >> 8); }
        public byte GetLSB() { return (byte)(_Value & 0xFF); }
    }

    public class MemoryWordList : List<MemoryWord> { }

    public static class Conversion
    {
        // 123 in one word gives "0123": the decimal digits shown as hexadecimal digits, 4 per word.
        public static string UintToHexBCDString(uint pValue, int pWords)
        {
            string s = pValue.ToString(CultureInfo.InvariantCulture).PadLeft(4 * pWords, '0');
            if (s.Length > 4 * pWords) throw new ArgumentOutOfRangeException("pValue", pValue, "Too many digits for " + pWords + " BCD word(s)");
            return s;
        }

        // "0123" gives 123; a non-decimal digit is not BCD and throws.
        public static uint HexBCDStringToUint(string pHexBCD)
        {
            return uint.Parse(pHexBCD, NumberStyles.None, CultureInfo.InvariantCulture);
        }

        public static int BoolBitArrayToByte(bool[] pBits)
        {
            int v = 0;
            for (int i = 0; i < pBits.Length; i++) if (pBits[i]) v |= 1 << i;
            return v;
        }

        public static bool[] IntToBoolBitArray(int pValue, int pCount)
        {
            bool[] bits = new bool[pCount];
            for (int i = 0; i < pCount; i++) bits[i] = ((pValue >> i) & 1) != 0;
            return bits;
        }
    }
}
