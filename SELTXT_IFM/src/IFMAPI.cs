/*
 * Exposes a folder of settings sets to the host engine through the plugin interface, where each
 * set is a subfolder holding files that match the storage format's first naming pattern and whose
 * FID line names the relay's model. OpenFile scans the subfolders, stores the relay in the Relay
 * field and returns the set names. OpenSet, CreateSet and the read and write methods need that
 * field set, and each rebuilds the set's file list from the handle's path and the set name. Reads
 * and writes go to SELTXTParser and SELTXTWriter, which find each category's section by its
 * bracketed header line and update SettingParam values in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComEngineLib;
using System.IO;

namespace SELTXT_IFM
{
    public class IFMAPI : IComEnginePlugin
    {
        /// <summary>
        /// Relay model stored by OpenFile once its argument and folder checks pass. OpenSet,
        /// CreateSet, ReadSettings and WriteSettings return RCE_INVALID_ENGINE_STATE while it is
        /// null, and each set's files are filtered against its Model.
        /// </summary>
        RelayModel Relay;
        /// <summary>
        /// Lists set names under Folder. A subfolder counts as a set when at least one of its files
        /// matches NamingPatters[0] and carries an FID model equal to relay.Model; files lying
        /// directly in Folder are not looked at. When no subfolder qualifies it returns
        /// RCE_NO_MATCHING_FILE_FOUND with an empty fileSets array. Argument errors return earlier,
        /// with fileSets null and Relay unchanged.
        /// </summary>
        public RCE_ERRCODE OpenFile(RelayModel relay, StorageDescriptor storageDesc, string Folder, out string[] fileSets)
        {
            fileSets = null;
            if (relay == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            if (storageDesc == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            if (Folder == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            if(storageDesc.NamingPatters == null)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            if (storageDesc.NamingPatters.Length == 0)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            if (!Directory.Exists(Folder))
                return RCE_ERRCODE.RCE_INVALID_OPERATION;


            // Starts with every immediate subfolder, and the loop below removes those without a
            // match. A folder whose listing throws stays in the list but adds no name.
            List<string> setfoldersWithMatchingFttableFiles = new List<string>();
            string[] curfolders = Directory.GetDirectories(Folder);
            if (curfolders != null)
            {
                foreach (string dir in curfolders)
                {
                    setfoldersWithMatchingFttableFiles.Add(dir);
                }
            }


            string[] matchingFiles = null;
            List<string> retsetnames = new List<string>();

            for(int i = 0; i < setfoldersWithMatchingFttableFiles.Count;i++ )
            {
                try
                {
                    // Only the first naming pattern is used, here and in the other methods.
                    matchingFiles = System.IO.Directory.GetFiles(setfoldersWithMatchingFttableFiles[i], storageDesc.NamingPatters[0]);

                    if (matchingFiles != null && matchingFiles.Length > 0)
                    {
                        matchingFiles = Util.GetFilesofRelayModel(relay, matchingFiles);
                        if (matchingFiles != null && matchingFiles.Length > 0)
                        {
                            // Takes the folder's own name, so a folder like
                            // "C:\\sets\\Group1" yields "Group1".
                            retsetnames.Add(Path.GetFileName(setfoldersWithMatchingFttableFiles[i]));
                        }
                        else
                        {
                            // Removing an entry shifts the next folder into index i, so i is
                            // stepped back to keep it from being skipped. For example, removing
                            // index 2 of five makes the old index 3 the new index 2, which the
                            // next pass reads.
                            setfoldersWithMatchingFttableFiles.RemoveAt(i);
                            i--;
                        }
                    }
                    else
                    {
                        setfoldersWithMatchingFttableFiles.RemoveAt(i);
                        i--;
                    }
                }
                catch
                {

                }
            }
            

            // Set even when no set was found, so later calls pass the engine-state check after any
            // OpenFile that got past the argument checks.
            this.Relay = relay;
            fileSets = retsetnames.ToArray();

            if (fileSets.Length == 0)
            {   
                return RCE_ERRCODE.RCE_NO_MATCHING_FILE_FOUND;
            }

            return RCE_ERRCODE.RCE_SUCCESS;

        }
        /// <summary>
        /// Checks that the folder formed by fileHandle.Path, a backslash and nameOfSet exists and
        /// holds at least one file matching the first pattern and the stored relay model. Nothing
        /// is opened or kept; only the code is returned.
        /// </summary>
        public RCE_ERRCODE OpenSet(FileHandle fileHandle, string nameOfSet)
        {

            if (this.Relay == null)
                return RCE_ERRCODE.RCE_INVALID_ENGINE_STATE;

            if (fileHandle == null)
                return RCE_ERRCODE.RCE_INVALID_FILE_HANDLE;

            if (fileHandle.Format == null)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            if (fileHandle.Format.NamingPatters.Length == 0)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;


            string[] matchingFiles = null;
            string FolderPath = "";
            FolderPath = fileHandle.Path + "\\" + nameOfSet;

            if (!Directory.Exists(FolderPath))
                return RCE_ERRCODE.RCE_INVALID_OPERATION;

            try
            {
                matchingFiles = System.IO.Directory.GetFiles(FolderPath, fileHandle.Format.NamingPatters[0]);
            }
            catch { }

            // When GetFiles throws, matchingFiles stays null, the filter returns null and the
            // result is RCE_INVALID_SET.
            matchingFiles = Util.GetFilesofRelayModel(this.Relay, matchingFiles);
            if (matchingFiles == null)
                return RCE_ERRCODE.RCE_INVALID_SET;

            if (matchingFiles.Length == 0)
                return RCE_ERRCODE.RCE_INVALID_SET;

            return RCE_ERRCODE.RCE_SUCCESS;
        }
        /// <summary>
        /// Readers and writers are closed inside each method, so closing a file or set has nothing
        /// to release and always succeeds.
        /// </summary>
        public RCE_ERRCODE CloseFile(FileHandle fileHandle)
        {
            return RCE_ERRCODE.RCE_SUCCESS;
        }
        public RCE_ERRCODE CloseSet(SettingsHandle settingsHandle)
        {
          return RCE_ERRCODE.RCE_SUCCESS;
        }
        /// <summary>
        /// Copies the source set's model-matching files into a TargetSetName folder under
        /// DestinationFolder. The folder is created when missing, and files of the same name are
        /// overwritten.
        /// </summary>
        public RCE_ERRCODE CreateSet(FileHandle fileHandle, string SourcesetName, string TargetSetName, string DestinationFolder)
        {
            if (this.Relay == null)
                return RCE_ERRCODE.RCE_INVALID_ENGINE_STATE;

            if (fileHandle == null)
                return RCE_ERRCODE.RCE_INVALID_FILE_HANDLE;

            if (fileHandle.Format == null)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            if (fileHandle.Format.NamingPatters.Length == 0)
                return RCE_ERRCODE.RCE_INCORRECT_FILE_FORMAT;

            string[] matchingFiles = null;

            string FolderPath = "";
            FolderPath = fileHandle.Path + "\\" + SourcesetName;

            if (!Directory.Exists(FolderPath))
                return RCE_ERRCODE.RCE_INVALID_OPERATION;

            matchingFiles = System.IO.Directory.GetFiles(FolderPath, fileHandle.Format.NamingPatters[0]);
            matchingFiles = Util.GetFilesofRelayModel(this.Relay, matchingFiles);
            if (matchingFiles == null)
                return RCE_ERRCODE.RCE_INVALID_SET;

            if (matchingFiles.Length == 0)
                return RCE_ERRCODE.RCE_INVALID_SET;

            try
            {
                if (!Directory.Exists(DestinationFolder + "\\" + TargetSetName))
                    Directory.CreateDirectory(DestinationFolder + "\\" + TargetSetName);
            }
            catch
            {
                return RCE_ERRCODE.RCE_CREATE_SET_FOLDER_PERMISSION_ERROR;
            }

            string filename;
            // Copying stops at the first failure with RCE_SET_FILE_COPY_FAILED, and files copied
            // before it remain in the target folder.
            foreach (string file in matchingFiles)
            {
                try
                {
                    filename = Path.GetFileName(file);
                    File.Copy(file, DestinationFolder + "\\" + TargetSetName + "\\" + filename, true);
                }
                catch
                {
                    return RCE_ERRCODE.RCE_SET_FILE_COPY_FAILED;
                }

            }
           

            return RCE_ERRCODE.RCE_SUCCESS;
        }
        /// <summary>
        /// Validates the handle, rebuilds the set's model-matching files and hands the whole
        /// category tree to SELTXTParser, which fills the SettingParam values in place.
        /// </summary>
        public RCE_ERRCODE ReadSettings(SettingsHandle setHandle, string setName, SettingCategory[] settingCat)
        {

            if (this.Relay == null)
                return RCE_ERRCODE.RCE_INVALID_ENGINE_STATE;

            RCE_ERRCODE ret;

            ret = Util.IsValidSettingHandle(setHandle);
            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;

            string[] matchingFiles;

            ret = Util.GetFilesMatching(this.Relay, setHandle, setName, out matchingFiles);

            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;

            ret = SELTXTParser.ReadFromSELTxtFile(matchingFiles, settingCat);

            return ret;


        }
        /// <summary>
        /// Reads a flat list of parameters, where each SettingParam names its section through
        /// IFMIdentifier. Parameters are grouped so that each section's file is searched and parsed
        /// once per group.
        /// </summary>
        public RCE_ERRCODE ReadSettings(SettingsHandle setHandle, string setName, SettingParam[] settingParams)
        {
            if (this.Relay == null)
                return RCE_ERRCODE.RCE_INVALID_ENGINE_STATE;

            RCE_ERRCODE ret;
            ret = Util.IsValidSettingHandle(setHandle);
            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;

            string[] matchingFiles;
            ret = Util.GetFilesMatching(this.Relay, setHandle, setName, out matchingFiles);

            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;


            // Groups parameters by section name. For identifiers A, B, A the map holds A with the
            // first and third parameters and B with the second.
            Dictionary<string, List<SettingParam>> dicParam = new Dictionary<string, List<SettingParam>>();

            foreach (SettingParam setparm in settingParams)
            {
                if (!dicParam.ContainsKey(setparm.IFMIdentifier))
                    dicParam.Add(setparm.IFMIdentifier, new List<SettingParam>());

                dicParam[setparm.IFMIdentifier].Add(setparm);
            }

            string matchingfile;
            foreach (KeyValuePair<string, List<SettingParam>> pair in dicParam)
            {
                // Returns the first file in matchingFiles that has the exact header line, or an
                // empty string when none does, which ends the call with
                // RCE_PARAMETER_NOT_AVAILABLE. Groups handled before that keep their updated
                // values.
                matchingfile = SELTXTParser.getFileMatchesCatgoryName(matchingFiles, pair.Key);
                if (matchingfile != "")
                   ret =  SELTXTParser.ParseAndFillSettingFile(matchingfile, pair.Value.ToArray(),pair.Key);
                else
                    return RCE_ERRCODE.RCE_PARAMETER_NOT_AVAILABLE;
                // The first section that fails to read ends the call with its error code.
                if (ret != RCE_ERRCODE.RCE_SUCCESS)
                    return ret;
                
            }
            
            // With an empty settingParams array the loop never runs, and ret still holds the
            // success code from GetFilesMatching.
            return ret;
        }
        /// <summary>
        /// Uses the same lookup as the category ReadSettings, but SELTXTWriter writes the category
        /// tree's values into the set's files.
        /// </summary>
        public RCE_ERRCODE WriteSettings(SettingsHandle setHandle, string setName, SettingCategory[] settingCat)
        {
            if (this.Relay == null)
                return RCE_ERRCODE.RCE_INVALID_ENGINE_STATE;

            RCE_ERRCODE ret;

            ret = Util.IsValidSettingHandle(setHandle);
            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;

            string[] matchingFiles;

            ret = Util.GetFilesMatching(this.Relay, setHandle, setName, out matchingFiles);

            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;

            // The writer's return code is passed back to the caller.
            ret = SELTXTWriter.WriteToSELTxtFile(matchingFiles, settingCat);

            return ret;
        }
        /// <summary>
        /// Write counterpart of the parameter ReadSettings: parameters are grouped by IFMIdentifier
        /// in the same way, and each group's values are written into the file holding its section.
        /// </summary>
        public RCE_ERRCODE WriteSettings(SettingsHandle setHandle, string setName, SettingParam[] settingParams)
        {
            if (this.Relay == null)
                return RCE_ERRCODE.RCE_INVALID_ENGINE_STATE;

            RCE_ERRCODE ret;

            ret = Util.IsValidSettingHandle(setHandle);
            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;

            string[] matchingFiles;

            ret = Util.GetFilesMatching(this.Relay, setHandle, setName, out matchingFiles);

            if (ret != RCE_ERRCODE.RCE_SUCCESS)
                return ret;


            Dictionary<string, List<SettingParam>> dicParam = new Dictionary<string, List<SettingParam>>();

            foreach (SettingParam setparm in settingParams)
            {
                if (!dicParam.ContainsKey(setparm.IFMIdentifier))
                    dicParam.Add(setparm.IFMIdentifier, new List<SettingParam>());

                dicParam[setparm.IFMIdentifier].Add(setparm);
            }

            string matchingfile;
            foreach (KeyValuePair<string, List<SettingParam>> pair in dicParam)
            {
                matchingfile = SELTXTParser.getFileMatchesCatgoryName(matchingFiles, pair.Key);
                // Each WriteSettingFile call rewrites its whole file, so a failure later in the
                // loop leaves the files of earlier groups already changed.
                if (matchingfile != "")
                    ret = SELTXTWriter.WriteSettingFile(matchingfile, pair.Value.ToArray(), pair.Key);
                else
                    return RCE_ERRCODE.RCE_PARAMETER_NOT_AVAILABLE;
                if (ret != RCE_ERRCODE.RCE_SUCCESS)
                    return ret;

            }
            
            return ret;
        }
    }
}
