/*
 * Holds five optional integer program parameters that travel with a formula. CTXUtilities writes
 * BCDOpt1 and BCDOpt2 through BCD conversion into words 16 and 17, and writes the UINT ones as
 * plain words 11, 18 and 19. Clone produces a copy that shares nothing mutable.
 */
using System;

namespace HERO_CTX
{
    public class CTXProgramOptionalParameters : ICloneable
    {
        /// <summary>
        /// All five fields default to zero, and zero is what gets written to the memory words when
        /// a caller never sets them.
        /// </summary>
        private int _BCDOpt1;
        /// <summary>
        /// BCD Optional Parameter 1
        /// </summary>
        public int BCDOpt1
        {
            get { return _BCDOpt1; }
            set { _BCDOpt1 = value; }
        }

        private int _BCDOpt2;
        /// <summary>
        /// BCD Optional Parameter 2
        /// </summary>
        public int BCDOpt2
        {
            get { return _BCDOpt2; }
            set { _BCDOpt2 = value; }
        }

        private int _UINTOpt1;
        /// <summary>
        /// UINT Optional Parameter 1
        /// </summary>
        public int UINTOpt1
        {
            get { return _UINTOpt1; }
            set { _UINTOpt1 = value; }
        }

        private int _UINTOpt2;
        /// <summary>
        /// UINT Optional Parametero 2
        /// </summary>
        public int UINTOpt2
        {
            get { return _UINTOpt2; }
            set { _UINTOpt2 = value; }
        }

        private int _UINTOpt3;
        /// <summary>
        /// UINT Optional Parameter 3
        /// </summary>
        public int UINTOpt3
        {
            get { return _UINTOpt3; }
            set { _UINTOpt3 = value; }
        }
        #region Oggetto Copiabile
        /// <summary>
        /// MemberwiseClone gives a full independent copy here, because every field is a value-typed
        /// int.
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
        #endregion
    }
}
