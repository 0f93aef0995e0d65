// Stand-in for ComEngineLib.SettingsHandle: a settings set opened by the engine within a FileHandle.
namespace ComEngineLib
{
    public class SettingsHandle
    {
        public string Path { get; set; }
        public FileHandle FileHandle { get; set; }
    }
}
