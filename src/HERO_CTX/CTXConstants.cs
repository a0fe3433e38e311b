namespace HERO_CTX
{
    public static class CTXConstants
    {
        #region Programma
        public const int ProductCount = 5;
        public const int CanCount = 5;
        public const int MaxSpeed = 200;     //mm/s
        public const int MaxShaftSpeed = 4;     //Numero di velocità selezionabli per l'albero
        #endregion
    }
}
