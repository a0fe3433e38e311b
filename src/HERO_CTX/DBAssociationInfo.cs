/*
 * Gathers sorted, de-duplicated text lists (can, base, selection and formula key descriptions)
 * from the standard database under a fixed path, chosen by a bit mask. GetFromCurrentDB loads the
 * database config, then walks each collection whose bit is set, adding descriptions through
 * InsertOrdered so that each list stays ordered without duplicates. GetAll calls it once per
 * single-bit mask. GetConfig only loads and stores the config and does nothing if the database
 * folder is missing.
 */
using System;
using System.Collections.Generic;

using HERO_Utilities;
using Formula;
using HERO_Utilities.Statics;

namespace HERO_CTX
{
    public class DBAssociationInfo
    {
        /// <summary>
        /// Stays null until GetConfig finds the database folder.
        /// </summary>
        private Config _DBConfig;
        public DBAssociationInfo()
        {
        }
        /// <summary>
        /// Exceptions from loading the config reach the caller.
        /// </summary>
        public DBAssociationInfo(bool pGetConfig)
        {
            try
            {
                if (pGetConfig)
                    GetConfig();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Any positive mask triggers a load; the bool success value is discarded, so a failed load
        /// just leaves the lists empty.
        /// </summary>
        public DBAssociationInfo(int pGetFromCurrentDbFlags)
        {
            try
            {
                if (pGetFromCurrentDbFlags > 0)
                {
                    GetFromCurrentDB(pGetFromCurrentDbFlags);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        //---------------------------------------------------------------------------------------
        private List<string> _Cans = new List<string>();
        /// <summary>
        /// Filled only by appending, so repeated loads add to what is already here rather than
        /// replacing it.
        /// </summary>
        public List<string> Cans
        {
            get { return this._Cans; }
            set { this._Cans = value; }
        }
        //---------------------------------------------------------------------------------------
        private List<string> _Selection1 = new List<string>();
        /// <summary>
        /// Replaced by a new list on each load that requests it, not appended to like Cans or
        /// Bases.
        /// </summary>
        public List<string> Selection1
        {
            get { return this._Selection1; }
            set { this._Selection1 = value; }
        }
        //---------------------------------------------------------------------------------------
        private List<string> _Selection2 = new List<string>();
        public List<string> Selection2
        {
            get { return this._Selection2; }
            set { this._Selection2 = value; }
        }
        //---------------------------------------------------------------------------------------
        private List<string> _Bases = new List<string>();
        public List<string> Bases
        {
            get { return this._Bases; }
            set { this._Bases = value; }
        }
        //---------------------------------------------------------------------------------------
        private List<string> _FormulaKey = new List<string>();
        public List<string> FormulaKey
        {
            get { return this._FormulaKey; }
            set { this._FormulaKey = value; }
        }
        //---------------------------------------------------------------------------------------
        public Config DBConfig
        {
            // Also set as a side effect of GetFromCurrentDB and GetAll, because both call
            // GetConfig.
            get { return this._DBConfig; }
            set { this._DBConfig = value; }
        }
        //---------------------------------------------------------------------------------------
        public bool GetFromCurrentDB(int pFlags)
        {
            // Called outside the try below, so a config load failure throws instead of returning
            // false.
            GetConfig();

            bool _Result = true;
            try
            {
                List<string> sel1 = new List<string>();
                List<string> sel2 = new List<string>();
                // A missing folder returns true with nothing added, so true does not mean any data
                // was found.
                if (System.IO.Directory.Exists(HEROPath.TintWiseCurrentStandardDBPath))
                {
                    DbStructure _DbStructure = new DbStructure(HEROPath.TintWiseCurrentStandardDBPath);
                    if (pFlags > 0)
                    {
                        // The config must be loaded before the nSF checks below.
                        _DbStructure.config.load();
                        if ((pFlags & (int)E_AssociationInfo.Cans) != 0)
                        {
                            _DbStructure.cans.loadCans();
                            for (int i = 0; i < _DbStructure.cans.Count; ++i)
                            {
                                this.InsertOrdered(this.Cans, _DbStructure.cans[i].description);
                            }
                        }

                        if ((pFlags & (int)E_AssociationInfo.Bases) != 0)
                        {
                            _DbStructure.bases.loadBases();
                            for (int i = 0; i < _DbStructure.bases.Count; ++i)
                            {
                                this.InsertOrdered(this.Bases, _DbStructure.bases[i].description);
                            }
                        }

                        // First levels are loaded if any of these three bits is set, because both
                        // deeper walks start from them.
                        if (((pFlags & (int)E_AssociationInfo.Selection1) != 0) || ((pFlags & (int)E_AssociationInfo.Selection2) != 0) || ((pFlags & (int)E_AssociationInfo.FormulaKey) != 0))
                        {
                            _DbStructure.firstLevels.load();

                            for (int i = 0; i < _DbStructure.firstLevels.Count; ++i)
                            {
                                // sel1 is built even when only Selection2 or FormulaKey was asked
                                // for, but it is stored only when Selection1 is set.
                                this.InsertOrdered(sel1, _DbStructure.firstLevels[i].description);
                            }
                            if ((pFlags & (int)E_AssociationInfo.Selection1) != 0)
                            {
                                this.Selection1 = sel1;
                            }

                            // When nSF is 3 the first levels are cast to IntermediateLevel and
                            // their next levels hold the second selection; for any other nSF value
                            // Selection2 is left as it was.
                            if (_DbStructure.config.nSF == 3)
                            {
                                for (int i = 0; i < _DbStructure.firstLevels.Count; ++i)
                                {
                                    // The cast assumes every first level is an IntermediateLevel
                                    // when nSF is 3; if one is not, the cast throws and the method
                                    // returns false.
                                    IntermediateLevel inter = (IntermediateLevel)_DbStructure.firstLevels[i];
                                    inter.nextLevels.load();
                                    for (int j = 0; j < inter.nextLevels.Count; ++j)
                                    {
                                        this.InsertOrdered(sel2, inter.nextLevels[j].description);
                                    }
                                }
                                if ((pFlags & (int)E_AssociationInfo.Selection2) != 0)
                                {
                                    this.Selection2 = sel2;
                                }
                            }

                            if (_DbStructure.config.nSF == 3)
                            {
                                if ((pFlags & (int)E_AssociationInfo.FormulaKey) != 0)
                                {
                                    for (int i = 0; i < _DbStructure.firstLevels.Count; ++i)
                                    {
                                        IntermediateLevel inter = (IntermediateLevel)_DbStructure.firstLevels[i];
                                        // Next levels are loaded again here before each
                                        // LastLevel's formula keys are read.
                                        inter.nextLevels.load();
                                        for (int j = 0; j < inter.nextLevels.Count; ++j)
                                        {
                                            LastLevel last = (LastLevel)inter.nextLevels[j];
                                            last.formulas.loadFormulasKey();
                                            FormulasCollection formulas = last.formulas;
                                            for (int k = 0; k < formulas.Count; ++k)
                                            {
                                                this.InsertOrdered(this.FormulaKey, formulas[k].key1);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((pFlags & (int)E_AssociationInfo.FormulaKey) != 0)
                                {
                                    for (int i = 0; i < _DbStructure.firstLevels.Count; ++i)
                                    {
                                        // For any nSF other than 3 the first levels themselves are
                                        // cast to LastLevel, so formula keys sit one level higher.
                                        LastLevel last = (LastLevel)_DbStructure.firstLevels[i];
                                        last.formulas.loadFormulasKey();
                                        FormulasCollection formulas = last.formulas;
                                        for (int k = 0; k < formulas.Count; ++k)
                                        {
                                            this.InsertOrdered(this.FormulaKey, formulas[k].key1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch
            {
                // Any exception during the walk gives false, but lists already filled keep what
                // was added before the failure.
                return false;
            }
            return _Result;
        }
        //---------------------------------------------------------------------------------------
        public bool GetAll()
        {
            bool _Result = true;
            bool subResult = false;

            this.GetConfig();

            try
            {
                // The mask goes 0x01, 0x02, 0x04, 0x08, 0x10 and the loop stops at 0x20, so there
                // are five calls, each with one bit set.
                int i = 0x01;
                while (i < 0x11)
                {
                    subResult = this.GetFromCurrentDB(i);
                    i = i << 1;
                    // Keeps going after a failure, so one failing mask does not stop the others;
                    // the result is true only if all five succeed.
                    if (!subResult)
                        _Result = false;
                }
            }
            catch
            {
                _Result = false;
            }
            return _Result;
        }
        //---------------------------------------------------------------------------------------
        public void InsertOrdered(List<string> pList, string pValue)
        {
            try
            {
                bool inserted = false;
                // Stops at the first equal or larger item, so an existing sorted list stays
                // sorted.
                for (int i = 0; (i < pList.Count) && (!inserted); ++i)
                {
                    // A case-insensitive match counts as already present and nothing is added:
                    // with the list ["Red"], inserting "red" leaves it unchanged.
                    if (pList[i].Equals(pValue, StringComparison.OrdinalIgnoreCase))
                        inserted = true;
                    else if (pList[i].CompareTo(pValue) > 0)
                    {
                        inserted = true;
                        pList.Insert(i, pValue);
                    }
                }
                // A value that sorts after every item, or any value added to an empty list, is
                // appended at the end.
                if (!inserted)
                    pList.Add(pValue);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        //---------------------------------------------------------------------------------------
        public void GetConfig()
        {
            // A missing folder leaves DBConfig unchanged and raises no error.
            if (System.IO.Directory.Exists(HEROPath.TintWiseCurrentStandardDBPath))
            {
                DbStructure _DbStructure = new DbStructure(HEROPath.TintWiseCurrentStandardDBPath);
                _DbStructure.config.load();
                this.DBConfig = _DbStructure.config;
            }
        }
    }
}
