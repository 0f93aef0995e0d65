/*
 * Plain report record for one relay setting, holding its name, value, label, comment and group,
 * linked to a relay through RelayId. DateSaved may be null.
 */
using System;

namespace Obsaro.F6.Reporting.Services.Data
{
    public class RelaySetting 
    {
        public int Id { get; set; }
        public int RelayId { get; set; }

        public int SettingId { get; set; }
        public String Label { get; set;}
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
        public string SettingComment { get; set; }

        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public string RelaySettingType { get; set; }

        public DateTime? DateSaved { get; set; }
    }
}
