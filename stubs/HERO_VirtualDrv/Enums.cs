// Replacement for the maker's HERO_VirtualDrv library: enumerations of results, PLC areas and link kinds.
namespace HERO_VirtualDrv
{
    public enum E_MessageResult
    {
        NotExecuted = 0,
        OK = 1, Ok = OK, Done = OK, NoErrors = OK, MessageResultOK = OK,
        NotConnected,
        NoAnswer,
        Nack,
        WrongAnswer,
        Exception,
    }

    public enum E_PLCAreaType { DataMemory, DM = DataMemory, WorkingArea, IR, HR }

    public enum E_CommunicationMode { Serial, Socket }

    public enum E_OmronCommunicationPortType { Serial, Socket }
}
