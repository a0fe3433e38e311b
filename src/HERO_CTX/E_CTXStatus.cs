using System;

namespace HERO_CTX
{
    public enum E_CTXStatus
    {
        StandBy = 0,
        ShaftMovingToAgitation = 1,
        AgitationInProgress = 2,
        VibrationInProgress =3,
        ShaftMovingToWash = 10,
        WashInProgress = 11,
        Alarm=UInt16.MaxValue,
        Unknown = Int32.MaxValue, //Ancora non inizializzata c'è solo errore di maschera
    }
}
