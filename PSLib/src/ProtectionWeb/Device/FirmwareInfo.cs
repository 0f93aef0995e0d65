// Service reference companion written from the client's calls: a firmware package kept in the
// server's firmware folder, named there by its type and version.
using System;
using System.IO;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    public class FirmwareInfo
    {
        private const string PKG_EXTENSION = ".PKG";

        public EFirmwareType Type { get; set; }

        public Version Version { get; set; }

        public string SuggestedFilename { get; set; }

        /// <summary>
        /// Is in format "type_version.PKG", the name the package is kept under on the server.
        /// </summary>
        public string MakeServerFilename()
        {
            return String.Format("{0}_{1}{2}", Type, Version, PKG_EXTENSION);
        }

        /// <summary>
        /// The local file to write a downloaded package to: the given path, or the suggested name
        /// inside the given folder, or the suggested name alone when no path is given.
        /// </summary>
        public string MakeDestFilename(string sDestPath)
        {
            string sName = String.IsNullOrEmpty(SuggestedFilename) ? MakeServerFilename() : SuggestedFilename;
            if (String.IsNullOrEmpty(sDestPath))
            {
                return sName;
            }

            return Directory.Exists(sDestPath) ? Path.Combine(sDestPath, sName) : sDestPath;
        }

        /// <summary>
        /// Takes a server-based file name and interprets it; the version follows the last underscore.
        /// </summary>
        public static FirmwareInfo FromServerFilename(string sServerFilename)
        {
            string sName = Path.GetFileNameWithoutExtension(sServerFilename);
            int iSplit = sName.LastIndexOf('_');
            EFirmwareType eType;
            Version oVersion;
            Enum.TryParse(iSplit < 0 ? sName : sName.Substring(0, iSplit), true, out eType);
            Version.TryParse(iSplit < 0 ? String.Empty : sName.Substring(iSplit + 1), out oVersion);

            return new FirmwareInfo
            {
                Type = eType,
                Version = oVersion,
                SuggestedFilename = Path.GetFileName(sServerFilename)
            };
        }
    }
}
