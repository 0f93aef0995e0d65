// Stand-in for ComEngineLib.StorageDescriptor: how a model's settings are stored (file name patterns).
namespace ComEngineLib
{
    public class StorageDescriptor
    {
        public string[] NamingPatters { get; set; }
    }
}
