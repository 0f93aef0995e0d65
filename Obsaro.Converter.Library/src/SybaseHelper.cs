/*
 * Prepares an older database for conversion and checks whether the converters can reach their
 * database. The upgrade step first clears a fixed temp file and folder. It then runs the SQL
 * Anywhere 12 dbunload tool from the registry-located Bin32 folder to rebuild the source into the
 * temp file. The .clp blob files kept in a folder named after the source file are copied next to
 * it. The connection test has the given converter build its connection string for the chosen
 * database type, opens it over ODBC, and turns the outcome into a status value.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using Obsaro.F6.LocalizedStrings;
using Obsaro.ProTesT.Common;
using Microsoft.Win32;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
    public class SybaseHelper
    {
        /// <summary>
        /// Returns the temp database path, or null when SQL Anywhere 12 is not registered; the temp
        /// folder has already been recreated in that case.
        /// </summary>
        public static string UpgradeDbToSybase12(BackgroundWorker worker, string sSourceDb)
        {
            if (worker != null)
            {
                worker.ReportProgress((int)EConvertProgress.Message, new ConversionProgress(0, 0, String.Empty,
                    SR.ConvertingToSybase12));
            }
            string sTempPath = Path.GetTempPath();
            string sTargetDb = sTempPath + "TempUpgrade.db";
            // Both temp targets are cleared first so files left from an earlier run are not mixed
            // into this one.
            DeleteTempFile(sTargetDb);
            string sBlobsDir = Path.Combine(sTempPath, "TempUpgrade");
            DeleteTempFolder(sBlobsDir);
            if (!Directory.Exists(sBlobsDir))
                Directory.CreateDirectory(sBlobsDir);

            // Both paths are wrapped in quotes so folders with spaces stay one argument on the
            // command line.
            string sDb1 = "\"" + sSourceDb + "\"";
            string sDb2 = "\"" + sTempPath + "TempUpgrade.db\"";
            String sSybase12BinFolder = GetSybase12BinFolder();
            if (sSybase12BinFolder == null)
            {
                return null;
            }

            string sArgs = "-v -c UID=dba;PWD=sql;DBF=" + sDb1
                + " -an " + sDb2 + " -ap 4096 -ea None -ii -q -y";
            ExecuteSilently(Path.Combine(sSybase12BinFolder, "dbunload.exe"), sArgs);

            // copy blobs to new folder
            String sBlobsName = Path.Combine(
                Path.GetDirectoryName(sSourceDb),
                Path.GetFileNameWithoutExtension(sSourceDb));
            if (Directory.Exists(sBlobsName))
            {
                String[] blobFiles = Directory.GetFiles(sBlobsName, "*.clp");
                foreach (String blobFile in blobFiles)
                {
                    CopyFileToTempFolder(sBlobsDir, blobFile);
                }
            }
            return sTargetDb;
        }

        public static String GetSybase12BinFolder()
        {
            RegistryKey keyword = null;
            String location = null;
            // The Wow6432Node key is where a 32-bit install registers on 64-bit Windows; the plain
            // key is tried only when it is missing.
            keyword = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Sybase\SQL Anywhere\12.0", false);
            if (keyword != null)
            {
                // this section is for computers that ARE 64bit
                location = keyword.GetValue("Location") as String;
            }
            else
            {
                // this section is for computers that ARENT 64bit
                keyword = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sybase\SQL Anywhere\12.0", false);
                if (keyword != null)
                {
                    location = keyword.GetValue("Location") as String;
                }
            }
            if (location == null)
            {
                return null;
            }
            return location + @"\Bin32";
        }

        /// <summary>
        /// Any start failure, such as a missing executable, is swallowed, so callers learn nothing
        /// of the outcome. ReadToEnd blocks until the tool closes its output, which in practice
        /// keeps the caller waiting for it to finish.
        /// </summary>
        private static void ExecuteSilently(string sExe, string sArgs)
        {
            try
            {
                ProcessStartInfo pinfo = new ProcessStartInfo(sExe, sArgs);
                pinfo.RedirectStandardOutput = true;
                pinfo.UseShellExecute = false;
                pinfo.CreateNoWindow = true;
                Process proc = new Process();
                proc.StartInfo = pinfo;
                proc.Start();
                Console.WriteLine(proc.StandardOutput.ReadToEnd());
            }
            catch (Exception)
            {
            }
        }

        private static void DeleteTempFile(string sFile)
        {
            FileHelper.DeleteFile(sFile);
        }

        private static void DeleteTempFolder(string sFolder)
        {
            if (Directory.Exists(sFolder))
                Directory.Delete(sFolder, true);
        }

        private static void CopyFileToTempFolder(string sTargetFolder, string sSrcFile)
        {
            string sTargetFile = Path.Combine(sTargetFolder, Path.GetFileName(sSrcFile));
            File.Copy(sSrcFile, sTargetFile, true);
        }

        public static EDbConnTestStat TestDbConnection(EDbType eType, object oConverter)
        {
            bool b12 = (eType == EDbType.Sybase12);
            String connectionString = String.Empty;
            // InitializeData runs before DbConnectionString is read so the string matches the
            // Sybase 12 choice; any other object type leaves the string empty.
            if (oConverter is PtCharacteristicConverter)
            {
                PtCharacteristicConverter c = (PtCharacteristicConverter)oConverter;
                c.InitializeData(b12);
                connectionString = c.DbConnectionString;
            }
            else if (oConverter is PtDataConverter)
            {
                PtDataConverter d = (PtDataConverter)oConverter;
                d.InitializeData(b12);
                connectionString = d.DbConnectionString;
            }

            OdbcDb odbcDb = new OdbcDb(connectionString);
            EDbConnTestStat eStatus = EDbConnTestStat.Success; ;

            try
            {
                if (odbcDb.DbConnection != null)
                {
                    odbcDb.DbConnection.Dispose();
                }
                odbcDb.DbConnection = new OdbcConnection(connectionString);
                // OdbcConnection.ConnectionTimeout is in seconds, so a slow server is given up to
                // 100 seconds before the open fails.
                odbcDb.DbConnection.ConnectionTimeout = 100;
                odbcDb.DbConnection.Open();
            }
            catch (OdbcException e)
            {
                // Any ODBC error that does not look like a missing driver is reported as TimedOut;
                // non-ODBC errors become Failed.
                eStatus = IsDriverMissing(e) ? EDbConnTestStat.DriverNotFound: EDbConnTestStat.TimedOut;
            }
            catch (Exception)
            {
                eStatus = EDbConnTestStat.Failed;
            }
            finally
            {
                if (odbcDb.DbConnection != null)
                {
                    odbcDb.DbConnection.Dispose();
                }
            }

            return eStatus;
        }

        private static Boolean IsDriverMissing(Exception e)
        {
            // IM002 and IM003 are the ODBC driver-manager states for a data source or driver that
            // cannot be found or loaded; "Can't open lib" is the unixODBC wording for a driver
            // library that fails to load.
            return e.Message.Contains("[IM002]", StringComparison.OrdinalIgnoreCase) ||
                e.Message.Contains("[IM003]", StringComparison.OrdinalIgnoreCase) ||
                e.Message.Contains("Can't open lib", StringComparison.OrdinalIgnoreCase);
        }
    }

}
