using System;
using System.Collections;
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
        public static string DefaultPersonalDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Application.ProductName); }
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
                ApplicationException e = new ApplicationException(SR.PrematureEOF);
                throw e;
            }
            string theString = inStream.ReadLine();
            return theString.Trim();
        }

        public static bool EndOfFile(StreamReader sr)
        {
            int i = sr.Peek();
            bool bFoo = (i == -1);
            return bFoo;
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
