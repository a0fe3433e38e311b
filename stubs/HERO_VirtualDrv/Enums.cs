// Replacement for the maker's HERO_VirtualDrv library: enumerations of results, PLC areas and link kinds.
namespace HERO_VirtualDrv
{
    public enum E_MessageResult
    {
        // OK is the default: CTXDrv reads a command's outcome from the written object, which demo mode leaves untouched.
        OK = 0,
        NotConnected,
        NoAnswer,
        Nack,
        WrongAnswer,
        Exception,
    }

    public enum E_PLCAreaType { DataMemory, WorkingArea, IR, HR }

    public enum E_CommunicationMode { Serial, Socket }

    public enum E_OmronCommunicationPortType { Serial, Socket }
}
