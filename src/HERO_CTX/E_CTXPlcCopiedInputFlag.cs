/*
 * Implicit indexes 0 to 14, ordered differently from E_CTXPlcInputFlag, so members with matching
 * names there hold different numbers.
 */
namespace HERO_CTX
{
    public enum E_CTXPlcCopiedInputFlag
    {
        cx_AG01_POS_UP,  //0
        cx_AG01_POS_DOWN,
        cx_AG01_POS_AG,
        cx_AG01_POS_WASH,
        cx_Available4,
        cx_AG01_Encoder_V,
        cx_FC_CAN_FMT,
        cx_BTN_START_AG,
        cx_BTN_START_WASH,
        cx_ALM_INV01,
        cx_ALM_INV02,
        cx_ALM_INV03,
        cx_ALM_PWASH,
        cx_CTX_DOOR_01, //13
        cx_CTX_DOOR_02,

    }
}
