/*
 * Holds one setting's cell text and an IsValue flag, which SettingsHelper sets only for the value
 * column.
 */
namespace Obsaro.F6.Util
{
    public class SettingColData
    {
        public string SettingValue { get; set; }
        public bool IsValue { get; set; }

        public SettingColData()
        {
        }

        public SettingColData(string sVal)
        {
            SettingValue = sVal;
        }

        public SettingColData(string sVal, bool bVal)
        {
            SettingValue = sVal;
            IsValue = bVal;
        }
    }
}
