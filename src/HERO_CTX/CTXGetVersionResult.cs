/*
 * Reads two data memory words from address 300 and splits each into a high byte and a low byte.
 * Word 0 gives the machine version and word 1 the firmware version. Each byte pair can be shown as
 * text joining the two bytes with a dot, or as a number with the low byte in thousandths, so bytes
 * 2 and 15 read as "2.15" and as 2.015.
 */
using System;
using HERO_VirtualDrv;
using HERO_Utilities.Statics;

namespace HERO_CTX
{
    public class CTXGetVersionResult : OmronBaseReadableArea
    {
        /// <summary>
        /// Raw high byte of the machine version word; it stays 0 until FromReadAreaResult or the
        /// setter assigns it.
        /// </summary>
        private byte _MachineMSB;

        private byte _MachineLSB;

        private byte _FirmwareMSB;

        private byte _FirmwareLSB;

        public byte MachineMSB 
        {
            get { return _MachineMSB; }
            set { _MachineMSB = value; }
        }

        public byte MachineLSB 
        {
            get { return _MachineLSB; }
            set { _MachineLSB = value; }
        }

        public byte FirmwareMSB 
        {
            get { return _FirmwareMSB; }
            set { _FirmwareMSB = value; }
        }

        public byte FirmwareLSB 
        {
            get { return _FirmwareLSB; }
            set { _FirmwareLSB = value; }
        }

        /// <summary>
        /// The numeric form orders versions correctly, unlike MachineVersionString, whose text
        /// would sort "2.9" after "2.15".
        /// </summary>
        public double MachineVersion
        {
            get
            {
                try
                {
                    return GetVersionDouble(_MachineMSB, _MachineLSB);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public string MachineVersionString
        {
            get
            {
                try
                {
                    return GetVersionString(_MachineMSB, _MachineLSB);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public double FirmwareVersion
        {
            get
            {
                try
                {
                    return GetVersionDouble(_FirmwareMSB, _FirmwareLSB);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public string FirmwareVersionString
        {
            get
            {
                try
                {
                    return GetVersionString(_FirmwareMSB, _FirmwareLSB);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private string GetVersionString(byte pMSB, byte pLSB)
        {
            try
            {
                // Bytes print without padding, so 1 and 5 give "1.5" while 1 and 50 give "1.50",
                // two different versions.
                return pMSB.ToString() + "." + pLSB.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private double GetVersionDouble(string pVersionString)
        {
            try
            {
                return Double.Parse(pVersionString.Replace(",", "."), StringConversions.NFI);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A byte is at most 255, so the fraction stays below 0.256 and never carries into the
        /// major number; 1 and 255 give 1.255.
        /// </summary>
        private double GetVersionDouble(byte pMSB, byte pLSB)
        {
            try
            {
                // The minor byte in thousandths, so that 1.10 comes after 1.9.
                return pMSB + pLSB / 1000.0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region Overrides of OmronBaseReadableArea class ...........................................

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.DataMemory; }
        }

        public override int StartingAddress
        {
            get { return 300; }
        }

        public override int NOfWords
        {
            get { return 2; }
        }

        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool blnReturn = false;

            try
            {
                // GetMSB and GetLSB split a single word, so each 16-bit word carries a whole
                // version. A list with fewer than two words throws and the method returns false.
                _MachineMSB = pReadAreaResult.WordList[0].GetMSB();
                _MachineLSB = pReadAreaResult.WordList[0].GetLSB();
                
                _FirmwareMSB = pReadAreaResult.WordList[1].GetMSB();
                _FirmwareLSB = pReadAreaResult.WordList[1].GetLSB();
                
                blnReturn = true;
            }
            catch
            {
                blnReturn = false;
            }

            return blnReturn;
        }
        #endregion .......................................................................
    }
}
