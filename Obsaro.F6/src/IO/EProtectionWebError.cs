/*
 * Defines the result codes returned by the protection web service. It is a data contract named
 * EProtectionWebErrors, so values are exchanged by member name rather than by number. General
 * errors sit in 10000–10006; security, media-type file and relay-parameter errors sit in
 * 11002–11014. Every number is set explicitly, so reordering members does not change their values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// Service result codes
    /// </summary>
    [DataContract( Name = "EProtectionWebErrors")]
    
    
    public enum EProtectionWebError
    {
        //	General Errors.
        [EnumMember]
        TechnicalError                          =   10000,
        [EnumMember]
        DatabaseError                           =   10001,
        [EnumMember]
        UnableToOpenDatabase                    =   10002,
        [EnumMember]
        ValidationFailedForOneOrMoreEntities    =   10003,
        [EnumMember]
        InvalidData                             =   10004,
        [EnumMember]
        DataHasBeenModifiedByAnotherUser        =   10005,
        [EnumMember]
        RelayNoLongerInDatabase                 =   10006,

		//	Security Errors.
        [EnumMember]
        IncorrectUserOrPassword                 =   11002,
        [EnumMember]
        UserIsNotAuthorizedForThisAction        =   11003,
        [EnumMember]
        DatabaseVersionNotCompatible            =   11004,
        [EnumMember]
			ServerTooOld                            =   11006,
        [EnumMember]
			ClientNeedsToUpgradeToUseServices = 11007,
        [EnumMember]
        PermissionDoesNotExistForUserInDatabase =   11008,
        [EnumMember]
        DatabaseDoesNotExist                    =   11009,

        [EnumMember]
        ActiveDirectoryFailure                  = 11010,

        //	Update media type file parameters.
        [EnumMember]
        FileNotFound                            =   11011,
        [EnumMember]
        InvalidParameter                        =   11012,
        
        //	Update relay parameters.
        [EnumMember]
        AttemptToChangeAssetType                =   11013,
        /// <summary>
        /// Every member carries EnumMember. Under DataContract serialization, a value with no
        /// matching EnumMember fails to serialize, so a new code needs the attribute as well as an
        /// unused number.
        /// </summary>
        [EnumMember]
        FailedToSetKey                          =   11014
	};
}
