// Replacement for the maker's HERO_VirtualDrv library: command results and readable/writeable PLC areas.
using System;

namespace HERO_VirtualDrv
{
    public class VCmdResult
    {
        public E_MessageResult eResult { get; set; }
        public bool InDemoMode { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public Exception RunTimeException { get; set; }
    }

    public class SendMessageResult
    {
        public E_MessageResult eResult { get; set; }
    }

    public class OmronReadAreaResult : SendMessageResult
    {
        public MemoryWordList WordList { get; set; } = new MemoryWordList();
    }

    public class OmronCmdResult : VCmdResult
    {
        public bool FromSendMessageResult(SendMessageResult pResult)
        {
            eResult = pResult.eResult;
            return eResult == E_MessageResult.OK;
        }
    }

    public class OmronWriteAreaArgs
    {
        public OmronWriteAreaArgs(E_PLCAreaType pAreaType, int pStartingAddress, MemoryWordList pWords)
        {
            AreaType = pAreaType; StartingAddress = pStartingAddress; Words = pWords;
        }
        internal E_PLCAreaType AreaType { get; private set; }
        internal int StartingAddress { get; private set; }
        internal MemoryWordList Words { get; private set; }
    }

    public interface IOmronWriteableArea
    {
        OmronWriteAreaArgs GetWriteAreaArgs();
    }

    public abstract class OmronBaseReadableArea : OmronCmdResult
    {
        public abstract E_PLCAreaType PLCAreaType { get; }
        public abstract int StartingAddress { get; }
        public abstract int NOfWords { get; }
        public abstract bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult);
    }

    // One word of flags (two when the area is two words long), named by FlagEnumerationType.
    public abstract class OmronReadableFlagAndWordBase : OmronBaseReadableArea
    {
        protected OmronReadableFlagAndWordBase() { OnInitialize(); }

        protected virtual void OnInitialize() { }

        public Type FlagEnumerationType { get; set; }

        public int FlagsWord { get; set; }

        public bool GetFlag(int pBit) { return ((FlagsWord >> pBit) & 1) != 0; }

        public void SetFlag(int pBit, bool pValue)
        {
            if (pValue) FlagsWord |= 1 << pBit; else FlagsWord &= ~(1 << pBit);
        }

        public bool[] Flag
        {
            get
            {
                int n = 16;
                if (FlagEnumerationType != null)
                    foreach (object v in Enum.GetValues(FlagEnumerationType)) n = Math.Max(n, Convert.ToInt32(v) + 1);
                return Conversion.IntToBoolBitArray(FlagsWord, n);
            }
        }

        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            int w = 0;
            for (int i = 0; i < pReadAreaResult.WordList.Count && i < 2; i++) w |= pReadAreaResult.WordList[i].NumericValue << (16 * i);
            FlagsWord = w;
            return pReadAreaResult.WordList.Count > 0;
        }
    }

    public abstract class OmronReadWriteFlagAndWordBase : OmronReadableFlagAndWordBase, IOmronWriteableArea
    {
        public virtual OmronWriteAreaArgs GetWriteAreaArgs()
        {
            MemoryWordList l = new MemoryWordList();
            l.Add(new MemoryWord(FlagsWord & 0xFFFF));
            return new OmronWriteAreaArgs(PLCAreaType, StartingAddress, l);
        }
    }
}
