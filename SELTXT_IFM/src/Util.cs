/*
 * Shared helpers that validate a settings handle and resolve a set's files. GetFilesMatching lists
 * the set folder by the first naming pattern, and GetFilesofRelayModel keeps only the files whose
 * FID line names the relay's model, as decided by isFileMatchModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ComEngineLib;

namespace SELTXT_IFM
{
    class Util
    {
        public static RCE_ERRCODE IsValidSettingHandle(SettingsHandle setHandle)
        {
            if (setHandle == null)
                return RCE_ERRCODE.RCE_INVALID_FILE_HANDLE;

            if (setHandle.FileHandle.Format == null)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            if (setHandle.FileHandle.Format.NamingPatters.Length == 0)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            return RCE_ERRCODE.RCE_SUCCESS;
        }

        /// <summary>
        /// Returns RCE_INVALID_OPERATION when the folder is missing, and RCE_INVALID_SET when
        /// listing throws or no file carries the model. On those paths files is null or empty.
        /// </summary>
        public static RCE_ERRCODE GetFilesMatching(RelayModel Relay, SettingsHandle setHandle, string setName, out string[] files)
        {
            files = null;
            

            string FolderPath = "";
            FolderPath = setHandle.Path + "\\" + setName;

            if (!Directory.Exists(FolderPath))
                return RCE_ERRCODE.RCE_INVALID_OPERATION;

            try
            {
                files = System.IO.Directory.GetFiles(FolderPath, setHandle.FileHandle.Format.NamingPatters[0]);
            }
            catch { }

            files = GetFilesofRelayModel(Relay, files);
            if (files == null)
                return RCE_ERRCODE.RCE_INVALID_SET;

            if (files.Length == 0)
                return RCE_ERRCODE.RCE_INVALID_SET;

            return RCE_ERRCODE.RCE_SUCCESS;
        }
        /// <summary>
        /// Returns null when Relay or files is null, and otherwise a possibly empty array in the
        /// input order.
        /// </summary>
        public static string[] GetFilesofRelayModel(RelayModel Relay, string[] files)
        {
            if (Relay == null)
                return null;

            if (files == null)
                return null;

            List<string> retfilepath = new List<string>();
            

            foreach (string file in files)
            {
                if (isFileMatchModel(file, Relay.Model))
                {
                    retfilepath.Add(file);
                }
            }

            return retfilepath.ToArray();
        }
        /// <summary>
        /// Example: the line FID=ABC-12-R3-X1 gives the parts ABC, 12, R3 and X1. Joining stops at
        /// R3, so the model is ABC-12 and must equal Model exactly. Every FID line is tried until
        /// one matches, and a file that cannot be read, or an FID line without an equals sign,
        /// yields false.
        /// </summary>
        public static bool isFileMatchModel(string file, string Model)
        {
            System.IO.StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(file);
                string input;
                string[] FIDS;
                string fileModel;

                while (sr.Peek() != -1)
                {
                    input = sr.ReadLine();
                    if (input.StartsWith("FID"))
                    {
                        FIDS = input.Split('=')[1].Split('-');
                        fileModel = "";   
                        foreach (string currModel in FIDS)
                        {
                            if (currModel.StartsWith("R")||currModel.StartsWith("X"))
                               break;

                            if (fileModel != "")
                                fileModel = fileModel + "-" + currModel;
                            else
                                fileModel = currModel;
                        }

                        if (fileModel == Model)
                        {                            
                            return true;
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

          return false;
        }
    }
}
