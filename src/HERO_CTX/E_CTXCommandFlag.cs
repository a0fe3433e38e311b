/*
 * Names command indexes 0 to 15 with no gaps: 0 to 9 are manual commands with 9 unassigned, and 10
 * to 15 cover start, pause, abort, alarm restore and mode selection.
 */
namespace HERO_CTX
{
    public enum E_CTXCommandFlag
    {
        ManualCmdMotorRotation = 0,
        ManualCmdShaftUpPosition = 1,
        ManualCmdShaftDownPosition = 2,
        ManualCmdShaftAgitationPosition = 3,
        ManualCmdShaftWashPosition =4,
        ManualCmdWashPump = 5,
        ManualCmdLights =6,
        ManualCmdVibrator= 7,
        ManualCmdGoVerticalPosition =8,
        ManualCmdAvailable9 = 9,


        StartAutomaticAgitation = 10,
        StartAutomaticWash = 11,
        Pause = 12,
        Abort = 13,
        RestoreAlarms =14,
        SelectionManAut =15,
    }
}
