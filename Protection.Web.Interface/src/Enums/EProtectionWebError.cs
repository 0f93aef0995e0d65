/*
 * Lists the error codes the web interface can report, each pinned to an explicit number. General
 * and data errors sit in the 10000 range; user, permission, version and file errors sit in the
 * 11000 range.
 */
using System.Runtime.Serialization;

namespace Protection.Web.Interface.Enums
{
    /// <summary>
    /// The data contract name is EProtectionWebErrors, so serialized messages use that plural name
    /// rather than the C# type name.
    /// </summary>
    [DataContract(Name="EProtectionWebErrors")]
    public enum EProtectionWebError
    {
        /// <summary>
        /// DataContractSerializer serializes only enum members marked with EnumMember, so each new
        /// member needs the attribute too.
        /// </summary>
        [EnumMember]
        TechnicalError = 10000,
        [EnumMember]
        DatabaseError = 10001,
        [EnumMember]
        UnableToOpenDatabase = 10002,
        [EnumMember]
        ValidationFailedForOneOrMoreEntities = 10003,
        [EnumMember]
        InvalidData = 10004,
        [EnumMember]
        DataHasBeenModifiedByAnotherUser = 10005,
        [EnumMember]
        RelayNoLongerInDatabase = 10006,
        [EnumMember]
        IncorrectUserOrPassword = 11002,
        [EnumMember]
        UserIsNotAuthorizedForThisAction = 11003,
        [EnumMember]
        DatabaseVersionNotCompatible = 11004,
        [EnumMember]
        ServerTooOld = 11006,
        [EnumMember]
        ClientNeedsToUpgradeToUseServices = 11007,
        [EnumMember]
        PermissionDoesNotExistForUserInDatabase = 11008,
        [EnumMember]
        DatabaseDoesNotExist = 11009,
        [EnumMember]
        ActiveDirectoryFailure = 11010,
        [EnumMember]
        FileNotFound = 11011,
        [EnumMember]
        InvalidParameter = 11012,
        [EnumMember]
        AttemptToChangeAssetType = 11013,
        [EnumMember]
        FailedToSetKey = 11014,
        [EnumMember]
        FileInUse = 11015,
        [EnumMember]
        WebException = 11016,
        [EnumMember]
        UserNameAlreadyExists = 11017,
    }
}
