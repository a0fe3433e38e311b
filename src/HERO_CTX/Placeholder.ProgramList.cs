// TEMPORARY PLACEHOLDER so the library builds while CTXAgitationProgramList is written.
// Whoever writes CTXAgitationProgramList and CTXAgitationProgram deletes this file (git rm).
using System.Collections.Generic;
namespace HERO_CTX
{
    public class CTXAgitationProgram
    {
        public string Code, Description;
        public CTXWriteCurrentFormulaArgs PLCFormula = new CTXWriteCurrentFormulaArgs();
        public CTXProduct PLCProduct { get { return PLCFormula.Product; } set { PLCFormula.Product = value; } }
        public CTXCan PLCCan { get { return PLCFormula.Can; } set { PLCFormula.Can = value; } }
        public CTXProgramAssociationList AssociationList = new CTXProgramAssociationList();
    }
    public class CTXAgitationProgramList : List<CTXAgitationProgram>
    {
        public CTXAgitationProgramList(bool pLoad) { }
        public CTXProgramOptionalParametersDescriptions OptionalDescriptions = new CTXProgramOptionalParametersDescriptions();
        public CTXProgramAssociationList ExcludedAssociationList = new CTXProgramAssociationList();
        public int IndexOfFirstMatched(CTXDispensedFormulaInformation pFormula) { return -1; }
        public bool Save() { return false; }
        public bool Load() { return false; }
    }
}
