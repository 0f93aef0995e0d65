//--------------------------------------------------------------------------------------------------------------
//  WARNING: This file is auto-generated, DO NOT EDIT!
//--------------------------------------------------------------------------------------------------------------

namespace Protection.Web.Interface.Enums
{
    [System.CodeDom.Compiler.GeneratedCode("TextTemplatingFileGenerator", "10")]
    public enum DeviceType
    {
        CommonFields = -9,
        Contacts = 8,
        Investigation = 10,
        Workorders = 11,
        WorkorderTasks = 12,
        Substation = 100,
        Relay = 101,
        RelayGroup = 102,
        CircuitBreaker = 103,
        Transformer = 104,
        Ct = 105,
        Pt = 106,
    }
}
