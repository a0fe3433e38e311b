/*
 * Reads three data memory words from address 80: rotation speed, shaft speed and vertical position
 * set point. The two Perc properties convert the raw speeds to and from a percentage of the
 * CTXConstants maxima, so callers can work in either unit.
 */
using System;
using HERO_VirtualDrv;
using HERO_Utilities;
using HERO_Utilities.Statics;

namespace HERO_CTX
{
    public class CTXGetManualCommandsSettingsResult : OmronBaseReadableArea
    {
        private int _RotationSpeed = 0;

        private int _ShaftSpeed = 0;

        private int _VerticalPositionSetPoint = 0;



        public int RotationSpeed
        {
            get { return _RotationSpeed; }
            set { _RotationSpeed = value; }
        }
        public double RotationSpeedPerc
        {
            get
            {
                // With a maximum of 1000, a raw value of 250 reads as 25.0.
                return RotationSpeed * 100.0 / CTXConstants.MaxSpeed;
            }
            set
            {
                // Scales back and rounds with Math.Round's default, which sends halves to the even
                // integer: with a maximum of 1000, 1.25 gives 12.5 and is stored as 12.
                RotationSpeed = (int)Math.Round(value * CTXConstants.MaxSpeed / 100, 0);
            }
        }

        public int ShaftSpeed
        {
            get { return _ShaftSpeed; }
            set { _ShaftSpeed = value; }
        }

        public double ShaftSpeedPerc
        {
            get
            {
                return ShaftSpeed * 100 / CTXConstants.MaxShaftSpeed;
            }
            set
            {
                ShaftSpeed = (int)Math.Round(value * CTXConstants.MaxShaftSpeed / 100, 0);
            }
        }

        public int VerticalPositionSetPoint
        {
            get { return _VerticalPositionSetPoint; }
            set { _VerticalPositionSetPoint = value; }
        }

        #region Overrides of OmronBaseReadableArea class ...........................................

        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.DataMemory; }
        }

        public override int StartingAddress
        {
            get { return 80; }
        }

        public override int NOfWords
        {
            get { return 3; }
        }

        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool blnReturn = false;

            try
            {
                // Only word 0 goes through Conversion.HexBCDStringToUint on its hex string; words
                // 1 and 2 are taken as plain numeric values. A list shorter than three words
                // throws, the method returns false, and fields assigned before the failure keep
                // their new values.
                _RotationSpeed = (int)Conversion.HexBCDStringToUint(pReadAreaResult.WordList[0].HexStringValue);
                _ShaftSpeed = pReadAreaResult.WordList[1].NumericValue;
                _VerticalPositionSetPoint = pReadAreaResult.WordList[2].NumericValue;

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
