/*
 * Implicit indexes 0 to 19, where the spare slots 9 to 15 push y_CTX_UP to 16, matching its b16
 * note, and y_CTX_WASH to 19. Removing a spare would shift those four.
 */
namespace HERO_CTX
{
    public enum E_CTXPlcOutputFlag
    {
        y_Available0,
        y_CTX_PULSES,
        y_CTX_M01,
        y_CTX_Bit00,
        y_CTX_Bit01,
        y_CTX_START_AG,
        y_CTX_START_WASH,
        y_CTX_P_WASH,
        y_CTX_Vibrazione,
        y_Available9,          //b9
        y_Available10,         //b10
        y_Available11,         //b11
        y_Available12,         //b12
        y_Available13,         //b13
        y_Available14,         //b14
        y_Available15,         //b15

        y_CTX_UP,              //b16
        y_CTX_DOWN,
        y_CTX_AG,
        y_CTX_WASH,            //b19
    }
}
