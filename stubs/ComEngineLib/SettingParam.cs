// Stand-in for ComEngineLib.SettingParam: one setting, named within the section the plug-in knows it by.
namespace ComEngineLib
{
    public class SettingParam
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string IFMIdentifier { get; set; }
        public bool IFMOperationStatus { get; set; }
    }
}
