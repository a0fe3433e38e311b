/*
 * Holds one agitation program: a code, a description, the formula sent to the PLC and the
 * associations that select it. PLCProduct and PLCCan only read through the current formula, so
 * they are kept out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace HERO_CTX
{
    /// <summary>
    /// An agitation program: the formula written to the PLC and the associations that select it.
    /// </summary>
    public class CTXAgitationProgram
    {
        /// <summary>
        /// Code and Description start as empty strings rather than null.
        /// </summary>
        private string _Code = "";

        private string _Description = "";

        private CTXWriteCurrentFormulaArgs _PLCFormula = new CTXWriteCurrentFormulaArgs();

        private CTXProgramAssociationList _AssociationList = new CTXProgramAssociationList();


        public CTXAgitationProgram()
        {
        }

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public CTXWriteCurrentFormulaArgs PLCFormula
        {
            get { return _PLCFormula; }
            set { _PLCFormula = value; }
        }

        /// <summary>
        /// These are read-only views into _PLCFormula, so the serializer skips them and the product
        /// and can are stored once, inside PLCFormula.
        /// </summary>
        [XmlIgnore]
        public CTXProduct PLCProduct
        {
            // This reads whichever formula is currently assigned, so replacing PLCFormula changes
            // what both views return.
            get { return _PLCFormula.Product; }
        }

        [XmlIgnore]
        public CTXCan PLCCan
        {
            get { return _PLCFormula.Can; }
        }

        public CTXProgramAssociationList AssociationList
        {
            get { return _AssociationList; }
            set { _AssociationList = value; }
        }
    }
}
