/*
 * Packages an uploaded package file's path with the conflicts reported for it, copied into a list,
 * and a concurrency strategy that starts at Abort.
 */
using System.Collections.Generic;
using Obsaro.PSLib.ProtectionWeb.Device;
using EConcurrencyStrategy = Protection.Web.Interface.Enums.EConcurrencyStrategy;

namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// Holds information about the Upload that has conflicts.
    /// </summary>
    public class ConflictUploadInfo
    {
        public string Filename { get; set; }
        public EConcurrencyStrategy ConcurrencyStrategy { get; set; }
            
        public List<ConflictInfo> WebConflictInfoList { get; set; }

        public ConflictUploadInfo(string sPkgFilenameWithPath, ConflictInfo[] oConflictInfo)
        {
            Filename = sPkgFilenameWithPath;
            // Stays Abort until a caller picks another strategy.
            ConcurrencyStrategy = EConcurrencyStrategy.Abort;

            WebConflictInfoList = new List<ConflictInfo>();
            // Copies each element in order; a null array fails here on Length.
            for (int i = 0, length = oConflictInfo.Length; i < length; i++)
            {
                ConflictInfo oWebConflictInfo = oConflictInfo[i];
                WebConflictInfoList.Add(oWebConflictInfo);
            }
        }
    }
}
