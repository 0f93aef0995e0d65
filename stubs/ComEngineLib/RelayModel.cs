// Stand-in for ComEngineLib.RelayModel: the relay model whose settings files a plug-in handles.
namespace ComEngineLib
{
    public class RelayModel
    {
        public string Model { get; set; }
    }
}
