/*
 * Picks which program applies to a dispensed formula. Each CTXProgramAssociation is a rule of
 * optional criteria: two selection strings, a base code, lists of can codes and formula keys, and
 * two numeric ranges; an empty criterion matches anything. PriorityLevel scores which kinds of
 * criteria a rule sets. CTXProgramAssociationList sorts rules from the highest score down, then
 * returns the first rule whose IsMatched accepts the formula, so the most specific rule wins.
 * CTXRange supplies half-open ranges that count as unset while both bounds stay at the double
 * extremes, and CTXDispensedFormulaInformation carries the formula data being matched.
 */
using System;
using HERO_Utilities.Statics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace HERO_CTX
{
    /// <summary>
    /// The XmlIgnore on PriorityLevel keeps the computed score out of XML serialization, while the
    /// other public read/write properties are serialized.
    /// </summary>
    public class CTXProgramAssociation : IComparable<CTXProgramAssociation> 
    {
        private string _Code = "";

        private string _Description = "";

        private string _Selection1 = "";

        private string _Selection2 = "";

        private string _BaseCode = "";

        private List<string> _CanCodeList = new List<string>();

        private List<string> _FormulaKeyList = new List<string>();

        /// <summary>
        /// A fresh CTXRange is unset, so the capacity criterion stays off until one of its bounds
        /// is changed.
        /// </summary>
        private CTXRange _CanCapacityRange = new CTXRange();

        private CTXRange _ColorantPercentRange = new CTXRange();


        public CTXProgramAssociation()
        {
        }

        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        public string Selection1
        {
            get
            {
                return _Selection1;
            }
            set
            {
                _Selection1 = value;
            }
        }

        public string Selection2
        {
            get
            {
                return _Selection2;
            }
            set
            {
                _Selection2 = value;
            }
        }

        public string BaseCode
        {
            get
            {
                return _BaseCode;
            }
            set
            {
                _BaseCode = value;
            }
        }

        public List<string> CanCodeList
        {
            get
            {
                return _CanCodeList;
            }

            set
            {
                _CanCodeList = value;
            }
        }

        public List<string> FormulaKeyList
        {
            get
            {
                return _FormulaKeyList;
            }
            set
            {
                _FormulaKeyList = value;
            }
        }

        public CTXRange ColorantPercentRange
        {
            get
            {
                return _ColorantPercentRange;
            }
            set
            {
                _ColorantPercentRange = value;
            }
        }

        public CTXRange CanCapacityRange
        {
            get
            {
                return _CanCapacityRange;
            }
            set
            {
                _CanCapacityRange = value;
            }
        }

        [XmlIgnore]
        public int PriorityLevel
        {
            // Each kind of criterion has its own power-of-two weight: Selection1 1, Selection2 2,
            // BaseCode 4, can codes 8, colorant percent 16, formula keys 32 and can capacity 64.
            // Every combination gets a unique sum, and a rule with a heavier criterion outranks
            // all rules without it: can capacity alone scores 64, against 63 for all six others
            // together, while Selection1 plus BaseCode scores 5.
            get
            {
                try
                {
                    int iReturn = 0;

                    int iWeight = 1;

                    if (_Selection1 != "")
                    {
                        iReturn += iWeight;
                    }
                    iWeight *= 2;
                    if (_Selection2 != "")
                    {
                        iReturn += iWeight;
                    }
                    iWeight *= 2;
                    if (_BaseCode != "")
                    {
                        iReturn += iWeight;
                    }
                    iWeight *= 2;
                    if (_CanCodeList != null && _CanCodeList.Count > 0)
                    {
                        iReturn += iWeight;
                    }
                    iWeight *= 2;
                    if (_ColorantPercentRange != null && _ColorantPercentRange.IsDefined)
                    {
                        iReturn += iWeight;
                    }
                    iWeight *= 2;
                    if (_FormulaKeyList != null && _FormulaKeyList.Count > 0)
                    {
                        iReturn += iWeight;
                    }
                    iWeight *= 2;
                    if (_CanCapacityRange != null && _CanCapacityRange.IsDefined)
                    {
                        iReturn += iWeight;
                    }
                    
                    return iReturn;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Tests the criteria in order and stops at the first that fails. An unset criterion is
        /// skipped and so passes, which means a rule with nothing set matches every formula.
        /// </summary>
        public bool IsMatched(CTXDispensedFormulaInformation pFormula)
        {
            try
            {
                bool iReturn = true;

                // Both sides are trimmed and case is ignored, so " abc" matches "ABC".
                if (iReturn && _Selection1 != "")
                {
                    iReturn = _Selection1.Trim().Equals(pFormula.Selection1.Trim(), StringComparison.OrdinalIgnoreCase);
                }
                if (iReturn)
                {
                    if (_Selection2 != "")
                    {
                        iReturn = _Selection2.Trim().Equals(pFormula.Selection2.Trim(), StringComparison.OrdinalIgnoreCase);
                    }
                    if (iReturn)
                    {
                        if (_BaseCode != "")
                        {
                            iReturn = _BaseCode.Trim().Equals(pFormula.BaseCode.Trim(), StringComparison.OrdinalIgnoreCase);
                        }
                        if (iReturn)
                        {
                            // A formula with an empty can code skips this test even when the rule
                            // lists codes. A non-empty code must appear in the list with the same
                            // case and spacing.
                            if (_CanCodeList.Count > 0 && pFormula.CanCode != "")
                            {
                                iReturn = _CanCodeList.IndexOf(pFormula.CanCode) >= 0;
                            }
                            if (iReturn)
                            {
                                // Formula keys follow the same rule: an empty key passes,
                                // otherwise an exact, case-sensitive entry is needed.
                                if (_FormulaKeyList.Count > 0 && pFormula.FormulaKey != "")
                                {
                                    iReturn = _FormulaKeyList.IndexOf(pFormula.FormulaKey) >= 0;
                                }
                                if (iReturn)
                                {
                                    if (_ColorantPercentRange.IsDefined)
                                    {
                                        // The percentage is colorant over total volume: 30 ml of
                                        // colorant and 270 ml of base give 30 * 100 / 300 = 10,
                                        // which passes a range of 5 to 15. When both volumes are 0
                                        // or less, the test is skipped and the rule still matches.
                                        if (pFormula.ColorantsMl > 0 || pFormula.BaseMl > 0)
                                        {
                                            iReturn = _ColorantPercentRange.IsInRange(pFormula.ColorantsMl * 100 / (pFormula.ColorantsMl + pFormula.BaseMl));
                                        }
                                    }
                                    if (iReturn)
                                    {
                                        // A capacity of 0 or less skips the range test and leaves
                                        // the rule matched.
                                        if (_CanCapacityRange.IsDefined && pFormula.CanCapacity > 0)
                                        {
                                            iReturn = _CanCapacityRange.IsInRange(pFormula.CanCapacity);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return iReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region IComparable implementation

        /// <summary>
        /// Delegates to the static Compare, so List.Sort with the default comparer and
        /// SortAssociation give the same order.
        /// </summary>
        public int CompareTo(CTXProgramAssociation pValue)
        {
            try
            {
                return CTXProgramAssociation.Compare(this, pValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Orders rules from most to least specific. A higher PriorityLevel comes first. Ties fall
        /// back to ascending Selection1, Selection2 and BaseCode text, then the colorant range,
        /// then fewer formula keys first and fewer can codes first. A null sorts before any rule,
        /// and two nulls are equal.
        /// </summary>
        public static int Compare(CTXProgramAssociation x, CTXProgramAssociation y)
        {
            try
            {
                int iReturn = 0;

                if (y == null && x == null)
                {
                    iReturn = 0;
                }
                else if (y == null)
                {
                    iReturn = 1;
                }
                else if (x == null)
                {
                    iReturn = -1;
                }
                else
                {
                    // y is compared with x to reverse the order: with x scoring 5 and y scoring 64
                    // this gives 1, placing y before x.
                    iReturn = y.PriorityLevel.CompareTo(x.PriorityLevel);
                    if (iReturn == 0)
                    {
                        // String.CompareTo compares by the current culture, so text ties may order
                        // differently under different cultures.
                        iReturn = x.Selection1.CompareTo(y.Selection1);
                        if (iReturn == 0)
                        {
                            iReturn = x.Selection2.CompareTo(y.Selection2);
                            if (iReturn == 0)
                            {
                                iReturn = x.BaseCode.CompareTo(y.BaseCode);
                                if (iReturn == 0)
                                {
                                    // Two unset ranges compare equal here, so ordering moves on to
                                    // the list counts.
                                    iReturn = x.ColorantPercentRange.CompareTo(y.ColorantPercentRange);
                                }
                                if (iReturn == 0)
                                {
                                    iReturn = x.FormulaKeyList.Count.CompareTo(y.FormulaKeyList.Count);
                                    if (iReturn == 0)
                                    {
                                        iReturn = x.CanCodeList.Count.CompareTo(y.CanCodeList.Count);
                                    }
                                }
                            }
                        }
                    }
                }

                return iReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }

    public class CTXProgramAssociationList : List<CTXProgramAssociation>
    {
        /// <summary>
        /// Must run before IndexOfFirstMatched if the first match is to be the most specific rule.
        /// List.Sort is not stable, so rules that compare equal may swap places.
        /// </summary>
        public void SortAssociation()
        {
            try
            {
                this.Sort(new Comparison<CTXProgramAssociation>(CTXProgramAssociation.Compare));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int IndexOfFirstMatched(CTXDispensedFormulaInformation pFormula)
        {
            try
            {
                int iReturn = -1;

                // The loop condition ends the scan at the first match; an empty list or no match
                // leaves -1.
                for (int i = 0; i < this.Count && iReturn < 0; i++)
                {
                    if (this[i].IsMatched(pFormula))
                    {
                        iReturn = i;
                    }
                }

                return iReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool IsMatched(CTXDispensedFormulaInformation pFormula)
        {
            try
            {
                // True when any rule matches, whatever the sort order.
                return this.IndexOfFirstMatched(pFormula) >= 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    public class CTXRange : IComparable<CTXRange>
    {
        /// <summary>
        /// The double extremes mark a bound as unset; giving either bound any other value makes the
        /// range defined.
        /// </summary>
        private double _MinValue = Double.MinValue;

        private double _MaxValue = Double.MaxValue;


        public CTXRange()
        {
        }

        public CTXRange(double pMinValue, double pMaxValue)
        {
            _MinValue = pMinValue;
            _MaxValue = pMaxValue;
        }

        public double MinValue
        {
            get
            {
                return _MinValue;
            }
            set
            {
                _MinValue = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set
            {
                _MaxValue = value;
            }
        }

    
        [XmlIgnore]
        public bool IsDefined
        {
            get
            {
                // A range with only MinValue set, say 10, keeps Double.MaxValue as its upper
                // bound, so it accepts 10 and above, up to but not including Double.MaxValue.
                return _MinValue != Double.MinValue || _MaxValue  != Double.MaxValue;
            }
        }

        public bool IsInRange(double pValue)
        {
            // The lower bound is inclusive and the upper exclusive: with 0 and 100, 0 is in range
            // and 100 is not.
            return (pValue >= _MinValue && pValue < _MaxValue);
        }

        #region IComparable implementation

        /// <summary>
        /// Orders by MinValue, then by MaxValue; a null argument makes this range the larger one.
        /// </summary>
        public int CompareTo(CTXRange pValue)
        {
            try
            {
                int iReturn = 0;

                if (pValue == null)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = _MinValue.CompareTo(pValue.MinValue);
                    if (iReturn == 0)
                    {
                        iReturn = _MaxValue.CompareTo(pValue.MaxValue);
                    }
                }

                return iReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }


    /// <summary>
    /// Carries the formula facts that CTXProgramAssociation.IsMatched checks, plus can counts and a
    /// creation time kept as an OLE Automation date number.
    /// </summary>
    public class CTXDispensedFormulaInformation 
    {
        private double _BaseMl = 0;

        private double _ColorantsMl = 0;

        private double _CanCapacity = 0;

        private int _TotalCans = 0;

        private int _DispensedCans = 0;

        /// <summary>
        /// An OLE Automation date held as a double, which Equals compares directly;
        /// CreationDateTime converts it to and from DateTime.
        /// </summary>
        private double _CreationOADateTime = 0;

        private string _Selection1 = "";

        private string _Selection2 = "";

        private string _BaseCode = "";

        private string _CanCode = "";

        private string _FormulaKey = "";


        public CTXDispensedFormulaInformation()
        {
        }

        public string Selection1
        {
            get
            {
                return _Selection1;
            }
            set
            {
                _Selection1 = value;
            }
        }

        public string Selection2
        {
            get
            {
                return _Selection2;
            }
            set
            {
                _Selection2 = value;
            }
        }

        public string BaseCode
        {
            get
            {
                return _BaseCode;
            }
            set
            {
                _BaseCode = value;
            }
        }

        public string CanCode
        {
            get
            {
                return _CanCode;
            }
            set
            {
                _CanCode = value;
            }
        }

        public string FormulaKey
        {
            get
            {
                return _FormulaKey;
            }
            set
            {
                _FormulaKey = value;
            }
        }

        private System.DateTime CreationDateTime
        {
            get
            {
                return DateTime.FromOADate(_CreationOADateTime);
            }
            set
            {          
                _CreationOADateTime = value.ToOADate();
            }
        }

        public double BaseMl
        {
            get
            {
                return _BaseMl;
            }
            set
            {
                _BaseMl = value;
            }
        }

        public double ColorantsMl
        {
            get
            {
                return _ColorantsMl;
            }
            set
            {
                _ColorantsMl = value;
            }
        }

        public double CanCapacity
        {
            get
            {
                return _CanCapacity;
            }
            set
            {
                _CanCapacity = value;
            }
        }

        public int TotalCans
        {
            get
            {
                return _TotalCans;
            }
            set
            {
                _TotalCans = value;
            }
        }

        public int DispensedCans
        {
            get
            {
                return _DispensedCans;
            }
            set
            {
                _DispensedCans = value;
            }
        }

        public double CreationOADateTime
        {
            get
            {
                return _CreationOADateTime;
            }
            set
            {
                _CreationOADateTime = value;
            }
        }

        #region Overrides of Object class ...................................................................
        /// <summary>
        /// Compares the selections, the base code, both volumes, the can capacity, the formula key
        /// and the creation time. CanCode, TotalCans and DispensedCans are not compared, so
        /// formulas that differ only in those are equal. String comparisons are ordinal and
        /// case-sensitive, and a null string field on this object ends in a caught exception and
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            try
            {
                if (obj is CTXDispensedFormulaInformation)
                {
                    CTXDispensedFormulaInformation formula = (CTXDispensedFormulaInformation)obj;
                    result = this._Selection1.Equals(formula._Selection1)
                        && this._Selection2.Equals(formula._Selection2)
                        && this._BaseCode.Equals(formula._BaseCode)
                        && this._BaseMl.Equals(formula._BaseMl)
                        && this._ColorantsMl.Equals(formula._ColorantsMl)
                        && this._CanCapacity.Equals(formula._CanCapacity)
                        && this._FormulaKey.Equals(formula._FormulaKey)
                        && this._CreationOADateTime.Equals(formula._CreationOADateTime);
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public override string ToString()
        {
            try
			{				
                //Visualizza la stringa di descrizione della formula
                //Selection1 + "/" + Selection2 + "/" + BaseCode + "/" + CanCode + "/" + FormulaKey
				string iReturn = _Selection1;

				// Each part is appended only when non-empty, with a slash only when something
				// precedes it. Selection1 "A", an empty Selection2 and BaseCode "B" give "A/B",
				// and all parts empty give an empty string.
				if (_Selection2 != "")
				{
					if(iReturn != "")
					{
						iReturn += "/";
					}
					iReturn += _Selection2;
				}

				if (_BaseCode != "")
				{
					if(iReturn != "")
					{
						iReturn += "/";
					}
					iReturn += _BaseCode;
				}

				if (_CanCode != "")
				{
					if(iReturn != "")
					{
						iReturn += "/";
					}
					iReturn += _CanCode;
				}

				if (_FormulaKey != "")
				{
					if(iReturn != "")
					{
						iReturn += "/";
					}
					iReturn += _FormulaKey;
				}

				return iReturn;
			}
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion .........................................................................................

    }
}
