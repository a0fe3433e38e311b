/*
 * Holds the display labels for the optional BCD and UINT program parameters. Each label falls back
 * to a fixed default text whenever it is empty.
 */
namespace HERO_CTX
{
    public class CTXProgramOptionalParametersDescriptions 
    {
        #region Members
        /// <summary>
        /// An empty value means "use the default label". Each getter fills the default in the first
        /// time it is read.
        /// </summary>
        private string _BCDOptional1Description = "";
        private string _BCDOptional2Description = "";
        private string _UINTOptional1Description = "";
        private string _UINTOptional2Description = "";
        private string _UINTOptional3Description = "";
        #endregion

        #region Public methids
        public string BCDOptional1Description
        {
            get
            {   
                // The default is stored back into the field, so assigning an empty string restores
                // the default on the next read. A null value is not equal to the empty string, so
                // null is returned as null.
                if (_BCDOptional1Description == "")
                    _BCDOptional1Description = "BCD 1";                
                return _BCDOptional1Description;
            }
            set
            {
                _BCDOptional1Description = value;
            }
        }
        public string BCDOptional2Description
        {
            get
            {
                // Follows the same fallback rule as BCDOptional1Description, with its own default
                // text.
                if (_BCDOptional2Description == "")
                    _BCDOptional2Description = "BCD 2";
                return _BCDOptional2Description;
            }
            set
            {
                _BCDOptional2Description = value;
            }
        }
        public string UINTOptional1Description
        {
            get
            {
                if (_UINTOptional1Description == "")
                    _UINTOptional1Description = "UINT 1";
                return _UINTOptional1Description;
            }
            set
            {
                _UINTOptional1Description = value;
            }
        }
        public string UINTOptional2Description
        {
            get
            {
                if (_UINTOptional2Description == "")
                    _UINTOptional2Description = "UINT 2";
                return _UINTOptional2Description;
            }
            set
            {
                _UINTOptional2Description = value;
            }
        }
        public string UINTOptional3Description
        {
            get
            {
                if (_UINTOptional3Description == "")
                    _UINTOptional3Description = "UINT 3" ;
                return _UINTOptional3Description;
            }
            set
            {
                _UINTOptional3Description = value;
            }
        }

        #endregion
    }
}
