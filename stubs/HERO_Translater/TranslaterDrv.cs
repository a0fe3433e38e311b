// Stand-in for the maker's HERO_Translater library (placeholder, to be filled).
namespace HERO_Translater
{
    public class TranslaterDrv
    {
    }
}
