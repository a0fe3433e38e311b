namespace HERO_CTX
{
    public enum E_CTXAlarmFlags
    {
        Voltage24VdcNotPresent = 0,     //b0
        TimeOutVerticalMovement,        //b1
        TimeOutHorizontalMovement,      //b2
        InverterVerticalFailure,        //b3
        InverterHorizonatalFailure,     //b4
        InverterRotationFailure,        //b5
        CanHeghtRecognitionFailed,      //b6
        WashPumpFailure,                //b7
        WashingTankOpened,              //b8
        InverterRollerAlarm,            //b9

        Available10,                    //b10
        Available11,                    //b11
        Available12,                    //b12
        Available13,                    //b13
        Available14,                    //b14
    }
}
