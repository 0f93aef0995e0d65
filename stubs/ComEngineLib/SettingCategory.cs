// Stand-in for ComEngineLib.SettingCategory: a section of settings, with its parameters and sub-sections.
namespace ComEngineLib
{
    public class SettingCategory
    {
        public string IFM_Identifier { get; set; }
        public SettingParam[] SettingParams { get; set; }
        public SettingCategory[] SettingCategories { get; set; }
    }
}
