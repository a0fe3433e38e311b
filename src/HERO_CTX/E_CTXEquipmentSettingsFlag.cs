namespace HERO_CTX
{
    public enum E_CTXEquipmentSettingsFlag
    {
        PanelPCSelecion = 0,        //b0
        CanSensorEnabled = 1,       //b1
        VibratorEnabled = 2,        //b2
        WashingManagementEnabled = 3,//b3
        Optional1 = 13,             //b13
        Optional2 = 14,             //b14
        Optional3 = 15,             //b15
    }
}
