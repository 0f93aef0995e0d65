using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using CysaRo.LocalizedStrings;

namespace Obsaro.Util
{
    /// <summary>
    /// Static helpers for gathering file paths and reading values from text streams; instances
    /// cannot be made.
    /// </summary>
    public sealed class FileHelper
    {
        private FileHelper()
        {
        }

        /// <summary>
        /// The application's folder in the user's documents, e.g. "My Documents\Product".
        /// </summary>
        public static string DefaultPersonalFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Application.ProductName); }
        }

        /// <summary>
        /// The user's files (relays, plans, reports) are kept in the personal folder.
        /// </summary>
        public static string DefaultPersonalDataFolder
        {
            get { return DefaultPersonalFolder; }
        }

        public static string DefaultPersonalLogsFolder
        {
            get { return PersonalSubfolder("Logs"); }
        }

        public static string DefaultPersonalAutosaveFolder
        {
            get { return PersonalSubfolder("Autosave"); }
        }

        public static string DefaultCalibrationsFolder
        {
            get { return PersonalSubfolder("Calibrations"); }
        }

        public static string DefaultScriptFolder
        {
            get { return PersonalSubfolder("Scripts"); }
        }

        /// <summary>
        /// Where assemblies that user code references are kept.
        /// </summary>
        public static string DefaultReferencedAssembliesFolder
        {
            get { return PersonalSubfolder("Referenced Assemblies"); }
        }

        /// <summary>
        /// The application's folder in the user's application data, created on first use.
        /// </summary>
        public static string DefaultAppDataFolder
        {
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName)).FullName; }
        }

        /// <summary>
        /// A folder in the personal folder, created on first use.
        /// </summary>
        private static string PersonalSubfolder(string sName)
        {
            return Directory.CreateDirectory(Path.Combine(DefaultPersonalFolder, sName)).FullName;
        }

        /// <summary>
        /// Deletes the file if it is there.
        /// </summary>
        public static void DeleteFile(string sPath)
        {
            if (File.Exists(sPath))
            {
                File.Delete(sPath);
            }
        }

        /// <summary>
        /// A name beside the file that no file has yet: "Relay (copy).psx", then "Relay (copy 2).psx"...
        /// </summary>
        public static string CreateCopyFilename(string sPath)
        {
            string sFolder = Path.GetDirectoryName(sPath);
            string sName = Path.GetFileNameWithoutExtension(sPath);
            string sExtension = Path.GetExtension(sPath);
            string sCopy = Path.Combine(sFolder, sName + " (copy)" + sExtension);
            for (int i = 2; File.Exists(sCopy); i++)
            {
                sCopy = Path.Combine(sFolder, string.Format("{0} (copy {1}){2}", sName, i, sExtension));
            }
            return sCopy;
        }

        /// <summary>
        /// The text with every character that a file name cannot hold replaced by '_'.
        /// </summary>
        public static string MakeValidFileName(string sName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                sName = sName.Replace(c, '_');
            }
            return sName;
        }

        /// <summary>
        /// Appends '_' to each folder of the path named like a device (CON, PRN, AUX, NUL, COM1-9,
        /// LPT1-9), which Windows cannot create.
        /// </summary>
        public static string FixForbiddenFolderNames(string sPath)
        {
            string[] asParts = sPath.Split('\\', '/');
            for (int i = 0; i < asParts.Length; i++)
            {
                string sUpper = asParts[i].ToUpperInvariant();
                if (sUpper == "CON" || sUpper == "PRN" || sUpper == "AUX" || sUpper == "NUL"
                    || (sUpper.Length == 4 && (sUpper.StartsWith("COM") || sUpper.StartsWith("LPT")) && sUpper[3] >= '1' && sUpper[3] <= '9'))
                {
                    asParts[i] += "_";
                }
            }
            return string.Join(sPath.Contains("\\") ? "\\" : "/", asParts);
        }

        /// <summary>
        /// Empty when the file can be opened for reading; otherwise the reason it cannot.
        /// </summary>
        public static string CanOpenFile(string sPath)
        {
            try
            {
                using (new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                }
                return string.Empty;
            }
            catch (IOException oException)
            {
                return oException.Message;
            }
            catch (UnauthorizedAccessException oException)
            {
                return oException.Message;
            }
        }

        /// <summary>
        /// Appends full paths of entries in filePath that match searchPattern, then optionally
        /// those of all subdirectories; a null or empty path adds nothing.
        /// </summary>
        public static void AddFilesFromCurrentDirectory(ArrayList fileList,
                                                        string filePath, 
                                                        string searchPattern, 
                                                        bool searchSubdir)
        {
            if (filePath == null) return;
            if (filePath == string.Empty) return;
            if (filePath.Length == 0) return;

            DirectoryInfo dirInfo = new DirectoryInfo(filePath);
            // GetFileSystemInfos also returns matching directories, so folder paths can be added
            // alongside file paths.
            FileSystemInfo[] fsInfo = dirInfo.GetFileSystemInfos(searchPattern);
            foreach (FileSystemInfo FileInfo in fsInfo)
            {
                fileList.Add(FileInfo.FullName);
            }

            if (searchSubdir == true)
            {
                FileHelper.AddFilesFromSubdirectories(fileList, filePath, searchPattern);
            }
        }

        /// <summary>
        /// Adds the files of a folder that match searchPattern, then, when asked, those of its
        /// subfolders in order, depth first. A folder that cannot be read is passed over.
        /// </summary>
        public static void AddReadableFiles(List<string> cFiles, string sFolder, string sPattern, bool bSubfolders)
        {
            try
            {
                cFiles.AddRange(Directory.GetFiles(sFolder, sPattern));
                if (bSubfolders)
                {
                    foreach (string sSub in Directory.GetDirectories(sFolder))
                        AddReadableFiles(cFiles, sSub, sPattern, true);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Recurses depth first, adding each subdirectory's matches before descending into it;
        /// entries directly in filePath itself are not added here.
        /// </summary>
        public static void AddFilesFromSubdirectories(ArrayList fileList, 
                                                        string filePath,
                                                        string searchPattern)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(filePath);
            FileSystemInfo[] dirPaths = dirInfo.GetDirectories("*");
            if (dirPaths.Length != 0)
            {
                foreach (FileSystemInfo dirPath in dirPaths)
                {
                    DirectoryInfo currDirInfo = (DirectoryInfo)dirPath;
                    FileSystemInfo[] fsInfo = currDirInfo.GetFileSystemInfos(searchPattern);
                    foreach (FileSystemInfo FileInfo in fsInfo)
                    {
                        fileList.Add(FileInfo.FullName);
                    }
                    FileHelper.AddFilesFromSubdirectories(fileList, currDirInfo.FullName, searchPattern);
                }
            }
        }


        /// <summary>
        /// Reads the next line trimmed, throwing instead of returning null when the stream is
        /// already at its end.
        /// </summary>
        public static string FileGetString(StreamReader inStream)
        {
            if (FileHelper.EndOfFile(inStream))
            {
                throw new ApplicationException(SR.PrematureEOF);
            }
            string theString = inStream.ReadLine();
            return theString.Trim();
        }

        public static bool EndOfFile(StreamReader sr)
        {
            return sr.Peek() == -1;
        }

        /// <summary>
        /// Surrounding whitespace is ignored; empty or non-numeric text throws, unlike
        /// StringToDouble.
        /// </summary>
        public static int StringToInt(string sString)
        {
            return Convert.ToInt32(sString.Trim());
        }

        public static double StringToDouble(string sString)
        {
            // Null or empty text yields zero rather than an exception.
            if (string.IsNullOrEmpty(sString))
                return 0.0;
            return Convert.ToDouble(sString.Trim());  // .ToDouble() will throw exceptions
        }

    }
}
