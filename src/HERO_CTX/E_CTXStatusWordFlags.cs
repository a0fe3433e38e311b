namespace HERO_CTX
{
    public enum E_CTXStatusWordFlags
    {
        ShaftUpPosition = 0,        //b0
        ShaftDownPosition = 1,      //b1
        ShaftAgitationPosition = 2, //b2
        ShaftWashPosition = 3,      //b3
        CanSensor = 4,              //b4
        ShaftDirty = 5,             //b5
        DoorClosed =6,              //b6


        Available7 = 7,             //b7  compatibilità con dbCTX
        Available8 = 8,             //b8  compatibilità con dbCTX
        Available9 = 9,             //b9
        Available10 = 10,           //b10
        Available11 = 11,           //b11
        Available12 = 12,           //b12
        Available13 = 13,           //b13

        AgitationInProgress = 14,   //b14
        WashInProgress = 15,        //b15
    }
}
