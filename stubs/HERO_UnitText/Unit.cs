// Replacement for the maker's HERO_UnitText library: a unit of measure (factor, decimals, symbol).
namespace HERO_UnitText
{
    public enum E_UnitShowType { Standard, DaysMinutesSeconds }

    public enum E_UnitLimitType { inLimits }

    // Shown value = Number / Factor, with Decimals decimals, followed by Symbol.
    // DaysMinutesSeconds: Number / Factor is a count of Symbol units shown as "m MajorSymbol s Symbol",
    // with SubUnitsPerMajor Symbol units in one MajorSymbol unit.
    public class Unit
    {
        public Unit(int pId, string pName, string pSymbol, int pFactor, int pGroup, int pDecimals, bool pIsBaseUnit, bool pShowSymbol)
            : this(pId, pName, pSymbol, E_UnitShowType.Standard, 0, 0, pFactor, "", pGroup, pDecimals, pIsBaseUnit, pShowSymbol)
        {
        }

        public Unit(int pId, string pName, string pSymbol, E_UnitShowType pShowType, int pSubUnitsPerMajor, int pMajorPerGreater,
                    int pFactor, string pMajorSymbol, int pGroup, int pDecimals, bool pIsBaseUnit, bool pShowSymbol)
        {
            Id = pId;
            Name = pName;
            Symbol = pSymbol;
            ShowType = pShowType;
            SubUnitsPerMajor = pSubUnitsPerMajor;
            MajorPerGreater = pMajorPerGreater;
            Factor = pFactor == 0 ? 1 : pFactor;
            MajorSymbol = pMajorSymbol;
            Group = pGroup;
            Decimals = pDecimals;
            IsBaseUnit = pIsBaseUnit;
            ShowSymbol = pShowSymbol;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Symbol { get; private set; }
        public E_UnitShowType ShowType { get; private set; }
        public int SubUnitsPerMajor { get; private set; }
        public int MajorPerGreater { get; private set; }
        public int Factor { get; private set; }
        public string MajorSymbol { get; private set; }
        public int Group { get; private set; }
        public int Decimals { get; private set; }
        public bool IsBaseUnit { get; private set; }
        public bool ShowSymbol { get; private set; }
    }
}
