/*
 * Implicit indexes 0 to 11, ordered differently from E_CTXPlcOutputFlag, so members with matching
 * names there hold different numbers.
 */
namespace HERO_CTX
{
    public enum E_CTXPlcCopiedOutputFlag
    {
        cy_CTX_PULSES,      //0
        cy_CTX_M01,
        cy_CTX_UP,
        cy_CTX_DOWN,
        cy_CTX_AG,
        cy_CTX_WASH,
        cy_CTX_P_WASH,
        cy_CTX_Vibrazione,
        cy_CTX_Bit00,
        cy_CTX_Bit01,
        cy_CTX_START_AG,
        cy_CTX_START_WASH, //11

    }
}
