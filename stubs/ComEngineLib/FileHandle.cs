// Stand-in for ComEngineLib.FileHandle: a settings folder opened by the engine, with its storage format.
namespace ComEngineLib
{
    public class FileHandle
    {
        public string Path { get; set; }
        public StorageDescriptor Format { get; set; }
    }
}
