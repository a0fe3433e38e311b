/*
 * Holds per-can settings that CTXUtilities writes to memory-word slots 12 to 14 and reads back
 * from them.
 */
using System;

namespace HERO_CTX
{
    public class CTXCan: ICloneable
    {
        /// <summary>
        /// A new can starts at 250, while the other counts start at zero and Description starts
        /// empty rather than null.
        /// </summary>
        private int _VibrationPosition = 250;
        public int VibrationPosition
        {
            get { return _VibrationPosition; }
            set { _VibrationPosition = value; }
        }
        private int _MaxHighPosition;
        public int MaxHighPosition
        {
            get { return _MaxHighPosition; }
            set { _MaxHighPosition = value; }
        }
        private string _Description = "";
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private int _CansToMix;
        public int CansToMix
        {
            get { return _CansToMix; }
            set { _CansToMix = value; }
        }
        /// <summary>
        /// A memberwise copy is complete, because every field is an int or an immutable string, so
        /// changing the copy never changes the original.
        /// </summary>
        public object Clone()
        {
            try
            {
                return MemberwiseClone();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
