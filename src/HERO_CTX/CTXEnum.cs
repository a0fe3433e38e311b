using System;

namespace HERO_CTX
{
    public enum E_CTXHostType
    {
        Panel,        
        PC,
    }

    public enum E_CTXMode
    {
        Automatic,
        Pause,
        Manual,
        Disconnected=UInt16.MaxValue //Alla fine su specifica ho preferito MaxValue piuttosto che -1 in fondo la visualizzazione è gestita dal barcode
    }

    public enum E_CTXOperation
    {
        AgitationStarted=0,
        AgitationTerminated,
        WashStarted,
        WashTerminated,
        Unknown = UInt16.MaxValue,
    }

    public enum E_AssociationInfo
    {
        Cans = 0x0001,
        Selection1 = 0x0002,
        Selection2 = 0x0004,
        Bases = 0x0008,
        FormulaKey = 0x0010,
    }
}
