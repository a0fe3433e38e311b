/*
 * Holds the formula currently loaded in the machine, read as 20 data memory words from address 0.
 * CTXUtilities splits those words into the product, the can and the optional program parameters.
 * FromReadAreaResult fills all three members from the same word list. Clone builds a copy whose
 * members are cloned one by one, so the copy can be changed without touching this instance.
 */
using System;
using HERO_VirtualDrv;

namespace HERO_CTX
{
    public class CTXGetCurrentFormulaResult : OmronBaseReadableArea, ICloneable
    {
        /// <summary>
        /// Each member starts as a fresh empty object, so the getters return non-null values until
        /// a setter or a parse replaces them.
        /// </summary>
        private CTXProduct _Product = new CTXProduct();

        private CTXCan _Can = new CTXCan();

        private CTXProgramOptionalParameters _OptionalParameters = new CTXProgramOptionalParameters();


        public CTXGetCurrentFormulaResult()
        {
        }




        public CTXProduct Product
        {
            get
            {
                return _Product;
            }
            set
            {
                _Product = value;
            }
        }

        public CTXCan Can
        {
            get
            {
                return _Can;
            }
            set
            {
                _Can = value;
            }
        }

        public CTXProgramOptionalParameters OptionalParameters
        {
            get
            {
                return _OptionalParameters;
            }
            set
            {
                _OptionalParameters = value;
            }
        }



        #region Implementation of BaseReadableArea .........................................................
        public override E_PLCAreaType PLCAreaType
        {
            get { return E_PLCAreaType.DataMemory; }
        }

        public override int StartingAddress
        {
            get { return 0; }
        }

        public override int NOfWords
        {
            get { return 20; }
        }

        public override bool FromReadAreaResult(OmronReadAreaResult pReadAreaResult)
        {
            bool blnReturn = false;

            try
            {
                // The three parsers run in order on the whole list. If a later one throws, the
                // members already assigned keep their new values while the method returns false.
                _Product = CTXUtilities.GetProductFromList(pReadAreaResult.WordList);
                _Can = CTXUtilities.GetCanFromList(pReadAreaResult.WordList);
                _OptionalParameters = CTXUtilities.GetOptionalParametersFromList(pReadAreaResult.WordList);
                
                blnReturn = true;
            }
            catch
            {
                blnReturn = false;
            }

            return blnReturn;
        }
        #endregion .........................................................................................


        #region Implementation of ICloneable interface
        public virtual object Clone()
        {
            try
            {
                // The setters accept null, so a null member makes its Clone call throw, and that
                // exception is rethrown.
                CTXGetCurrentFormulaResult Response = new CTXGetCurrentFormulaResult();
                Response.Product = (CTXProduct)_Product.Clone(); 
                Response.Can = (CTXCan)_Can.Clone();
                Response.OptionalParameters = (CTXProgramOptionalParameters)_OptionalParameters.Clone();

                return Response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
