// Stand-in for the tinting program's database: reads a plain data file (TintDB.txt) in the database folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Formula
{
    // TintDB.txt, UTF-8, tab-separated, one record a line ('#' starts a comment line):
    //   NSF<TAB>2 or 3                      levels: 2 = one selection level, 3 = two selection levels
    //   CAN<TAB>description
    //   BASE<TAB>description
    //   FORMULA<TAB>selection1[<TAB>selection2]<TAB>formula key   (nSF - 1 selections)
    // Selection levels are the distinct selections of the FORMULA lines, in file order.
    public class DbStructure
    {
        public const string DataFileName = "TintDB.txt";

        public DbStructure(string pFolder)
        {
            Folder = pFolder;
            config = new Config(this);
            cans = new CansCollection(this);
            bases = new BasesCollection(this);
            firstLevels = new LevelsCollection(this, new string[0]);
        }

        public string Folder { get; private set; }
        public Config config;
        public CansCollection cans;
        public BasesCollection bases;
        public LevelsCollection firstLevels;

        internal List<string[]> ReadRecords(string pType)
        {
            List<string[]> vRecords = new List<string[]>();
            foreach (string vLine in File.ReadAllLines(Path.Combine(Folder, DataFileName), Encoding.UTF8))
            {
                if (vLine.StartsWith("#")) continue;
                string[] vFields = vLine.Split('\t');
                if (vFields.Length > 1 && vFields[0].Trim().Equals(pType, StringComparison.OrdinalIgnoreCase))
                {
                    string[] vValues = new string[vFields.Length - 1];
                    for (int i = 0; i < vValues.Length; ++i) vValues[i] = vFields[i + 1].Trim();
                    vRecords.Add(vValues);
                }
            }
            return vRecords;
        }

        // The FORMULA records, each as its nSF - 1 selections followed by the key.
        internal List<string[]> ReadFormulas()
        {
            int vLength = config.nSF;
            List<string[]> vRecords = ReadRecords("FORMULA");
            vRecords.RemoveAll(r => r.Length != vLength);
            return vRecords;
        }
    }

    public class Config
    {
        private readonly DbStructure _Db;

        internal Config(DbStructure pDb) { _Db = pDb; nSF = 3; }

        public int nSF;

        public void load()
        {
            foreach (string[] vRecord in _Db.ReadRecords("NSF"))
                nSF = int.Parse(vRecord[0]);
        }
    }

    public class Can { public string description; }

    public class Base { public string description; }

    public class CansCollection : List<Can>
    {
        private readonly DbStructure _Db;

        internal CansCollection(DbStructure pDb) { _Db = pDb; }

        public void loadCans()
        {
            Clear();
            foreach (string[] vRecord in _Db.ReadRecords("CAN")) Add(new Can { description = vRecord[0] });
        }
    }

    public class BasesCollection : List<Base>
    {
        private readonly DbStructure _Db;

        internal BasesCollection(DbStructure pDb) { _Db = pDb; }

        public void loadBases()
        {
            Clear();
            foreach (string[] vRecord in _Db.ReadRecords("BASE")) Add(new Base { description = vRecord[0] });
        }
    }

    public abstract class Level
    {
        public string description;
    }

    // A selection level with levels below it.
    public class IntermediateLevel : Level
    {
        public LevelsCollection nextLevels;
    }

    // The last selection level: the formulas under it.
    public class LastLevel : Level
    {
        public FormulasCollection formulas;
    }

    // The selections under a path of selections (the first level under an empty path).
    public class LevelsCollection : List<Level>
    {
        private readonly DbStructure _Db;
        private readonly string[] _Path;

        internal LevelsCollection(DbStructure pDb, string[] pPath) { _Db = pDb; _Path = pPath; }

        public void load()
        {
            Clear();
            int vDepth = _Path.Length;
            bool vLast = vDepth + 2 >= _Db.config.nSF;
            List<string> vSeen = new List<string>();
            foreach (string[] vRecord in _Db.ReadFormulas())
            {
                if (!FormulasCollection.StartsWith(vRecord, _Path) || vSeen.Contains(vRecord[vDepth])) continue;
                vSeen.Add(vRecord[vDepth]);
                string[] vPath = new string[vDepth + 1];
                Array.Copy(vRecord, vPath, vDepth + 1);
                if (vLast)
                    Add(new LastLevel { description = vRecord[vDepth], formulas = new FormulasCollection(_Db, vPath) });
                else
                    Add(new IntermediateLevel { description = vRecord[vDepth], nextLevels = new LevelsCollection(_Db, vPath) });
            }
        }
    }

    public class FormulaKey { public string key1; }

    public class FormulasCollection : List<FormulaKey>
    {
        private readonly DbStructure _Db;
        private readonly string[] _Path;

        internal FormulasCollection(DbStructure pDb, string[] pPath) { _Db = pDb; _Path = pPath; }

        internal static bool StartsWith(string[] pRecord, string[] pPath)
        {
            for (int i = 0; i < pPath.Length; ++i)
                if (pRecord[i] != pPath[i]) return false;
            return true;
        }

        public void loadFormulasKey()
        {
            Clear();
            foreach (string[] vRecord in _Db.ReadFormulas())
                if (StartsWith(vRecord, _Path)) Add(new FormulaKey { key1 = vRecord[vRecord.Length - 1] });
        }
    }
}
