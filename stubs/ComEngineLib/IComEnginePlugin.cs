// Stand-in for ComEngineLib.IComEnginePlugin: what the COM settings engine calls on a file-format plug-in.
namespace ComEngineLib
{
    public interface IComEnginePlugin
    {
        RCE_ERRCODE OpenFile(RelayModel relay, StorageDescriptor storageDesc, string Folder, out string[] fileSets);
        RCE_ERRCODE OpenSet(FileHandle fileHandle, string nameOfSet);
        RCE_ERRCODE CloseFile(FileHandle fileHandle);
        RCE_ERRCODE CloseSet(SettingsHandle settingsHandle);
        RCE_ERRCODE CreateSet(FileHandle fileHandle, string SourcesetName, string TargetSetName, string DestinationFolder);
        RCE_ERRCODE ReadSettings(SettingsHandle setHandle, string setName, SettingCategory[] settingCat);
        RCE_ERRCODE ReadSettings(SettingsHandle setHandle, string setName, SettingParam[] settingParams);
        RCE_ERRCODE WriteSettings(SettingsHandle setHandle, string setName, SettingCategory[] settingCat);
        RCE_ERRCODE WriteSettings(SettingsHandle setHandle, string setName, SettingParam[] settingParams);
    }
}
