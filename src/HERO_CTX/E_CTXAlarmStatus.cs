/*
 * Four alarm states with explicit values from 0 to 3, where Off is zero.
 */
namespace HERO_CTX
{
    public enum E_CTXAlarmStatus
    {
        Off = 0,
        ResettedNotRecognized = 1,
        OnRecognized = 2,
        On = 3,
    }
}
