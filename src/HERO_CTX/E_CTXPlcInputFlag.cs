/*
 * Implicit indexes 0 to 18 with no explicit values, so inserting or reordering a member shifts
 * every later index. x_ALM_PWASH sits at 16, after four spare slots from 12 to 15.
 */
namespace HERO_CTX
{
    public enum E_CTXPlcInputFlag
    {
        x_AG01_POS_UP,              //a0
        x_AG01_POS_DOWN,            //a1
        x_AG01_POS_AG,
        x_AG01_POS_WASH,
        x_AG01_24Vdc,
        x_AG01_Encoder_V,
        x_FC_CAN_FMT,              
        x_BTN_START_AG,
        x_BTN_START_WASH,
        x_ALM_INV01,
        x_ALM_INV02,
        x_ALM_INV03,
        x_Available12,
        x_Available13,
        x_Available14,
        x_Available15,
        x_ALM_PWASH,
        x_CTX_DOOR_01,
        x_CTX_DOOR_02,
    }
}
