using System.Collections.Generic;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Device;
using EObjectType = Protection.Web.Interface.Enums.EObjectType;

namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// Helper class exposes helper-functions working with <see cref="ConflictInfo"/>s. 
    /// </summary>
    public class WebConflictHelper
    {
        #region Local Helper Functions

        /// <summary>
        /// Returns the ObjectName that matches the specified ObjectType.
        /// </summary>
        public static string GetObjectName(EObjectType eObjectType)
        {
            // Object types without a case here give an empty name.
            string sResult = string.Empty;
            switch (eObjectType)
            {
                case EObjectType.Device:
                    sResult = SR.EObjectType_Relay;
                    break;
                case EObjectType.TestPlan:
                    sResult = SR.EObjectType_TestPlan;
                    break;
                case EObjectType.Test:
                    sResult = SR.EObjectType_Test;
                    break;
                case EObjectType.Result:
                    sResult = SR.EObjectType_Result;
                    break;
                default:
                    break;
            }

            return sResult;
        }

        #endregion

        /// <summary>
        /// Returns the conflict infos as a list of strings.  
        /// </summary>
        /// <param name="conflicts">The conflict infos to convert.</param>
        public static List<string> GetConflicts(ConflictInfo[] conflicts)
        {
            // One message per conflict, in array order. A null array throws, and an empty one
            // gives an empty list.
            List<string> cMessages = new List<string>();

            for (int i = 0, length = conflicts.Length; i < length; i++)
            {
                ConflictInfo oConflict = conflicts[i];

                string sLocalChangedTime = string.Empty;
                // The time is parsed with the current culture. A string with an offset or Z
                // becomes local time, while one without is treated as UTC by ToLocalTime. An
                // unparsable string throws FormatException. An empty time leaves that part blank.
                if(!string.IsNullOrEmpty(oConflict.ChangedTime))
                { 
                    System.DateTime dtChangedTime = System.Convert.ToDateTime(oConflict.ChangedTime);
                    sLocalChangedTime = dtChangedTime.ToLocalTime().ToString();
                }

                cMessages.Add(SR.WebConflictInfo(WebConflictHelper.GetObjectName(oConflict.ObjectType), oConflict.Name, oConflict.UserName, sLocalChangedTime));
            }

            return cMessages;
        }

        /// <summary>
        /// Concatenates the passed list of strings of conflicts with a tab delimiters.
        /// </summary>
        public static string GetConcatenatedConflictString(List<string> cMessages)
        {
            // Every message is followed by a tab, so messages a and b give "a\tb\t". A null or
            // empty list gives an empty string.
            string aMessage = string.Empty;
            if( cMessages != null && cMessages.Count > 0 )
            {
                foreach( string cMessage in cMessages )
                {
                    aMessage += cMessage;
                    aMessage += "\t";
                }
            }

            return aMessage;
        }

        /// <summary>
        /// Returns the DatabaseId from the conflict infos.
        /// <remarks>
        /// This will work as long as the conflict info list matches in the same ID,
        /// at the moment the list is only one item.
        /// </remarks>
        /// </summary>
        public static System.Guid GetDatabaseId(List<ConflictInfo> conflicts)
        {
            // Only the first conflict's id is used. A null or empty list gives Guid.Empty.
            if (conflicts == null)
            {
                return System.Guid.Empty;
            }

            if (conflicts.Count > 0)
            {
                return conflicts[0].DatabaseId;
            }

            return System.Guid.Empty;
        }

        /// <summary>
        /// Returns true if there are any conflicts in the passed UploadInfo.
        /// </summary>
        public static bool HasConflicts(UploadInfo uploadInfo)
        {
            return (uploadInfo != null && uploadInfo.ConflictInfo != null && uploadInfo.ConflictInfo.Length > 0);
        }
    }
}
