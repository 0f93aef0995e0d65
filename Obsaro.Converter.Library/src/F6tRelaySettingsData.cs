/*
 * Holds one relay setting row, plus a simple list wrapper for such rows. LoadFromDataRow copies
 * names, value, unit, description, range and identifiers by column position. It then decodes three
 * byte columns into the display location, the validation flag and a zero-based group number. A row
 * whose setting name is TABNAME is treated as a marker: only the name is kept and every other
 * property stays at its default.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
    public class F6tRelaySettingData : F6tDbData
    {
        public F6tRelaySettingData(DataRow row)
        {
            LoadFromDataRow(row);
        }
        public int GroupNumber { get; set; }
        public String RelaySettingName { get; set; }
        public String F6TestSettingName { get; set; }
        public String GeneratedF6TestSettingName { get; set; }
        public String Value { get; set; }
        public String Unit { get; set; }
        public String Description { get; set; }
        public String MinMaxRange { get; set; }
        public String FunctionalCategory { get; set; }
        public String ForeignID { get; set; }
        public String ParameterID { get; set; }
        public String RelayModelRSEnumID { get; set; }
        public String RelayModelRSEnumType { get; set; }
        public bool ValidateSettingValues { get; set; }
        public Obsaro.F6.Model.ESettingVisibility DisplaySettingsIn { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            if(row != null)
            {
                this.RelaySettingName = this.ReadRowString(row, 3);

                // The comparison ignores case, so tabname or TabName also stop loading here.
                if (this.RelaySettingName.Equals("TABNAME", StringComparison.OrdinalIgnoreCase))
                    return;

                // Column 4 passes through SettingsHelper.MakeRawSymbolPSCompatible before it is
                // stored, while the generated name in column 5 is stored as read.
                this.F6TestSettingName = F6.Util.SettingsHelper.MakeRawSymbolPSCompatible(this.ReadRowString(row, 4));
                this.GeneratedF6TestSettingName = this.ReadRowString(row, 5);
                this.Value = this.ReadRowString(row, 6);
                this.Unit = this.ReadRowString(row, 7);
                this.Description = this.ReadRowString(row, 8);
                this.MinMaxRange = this.ReadRowString(row, 9);
                this.FunctionalCategory = this.ReadRowString(row, 13);
                this.ForeignID = this.ReadRowString(row, 14);
                this.ParameterID = this.ReadRowString(row, 15);
                this.RelayModelRSEnumID = this.ReadRowString(row, 16);
                this.RelayModelRSEnumType = this.ReadRowString(row, 17);

                Byte rsVisiblity = this.ReadRowByte(row, 11);
                // Unknown codes fall back to SetGroups, the same result as code 0.
                switch (rsVisiblity)
                {
                    case 2:
                        this.DisplaySettingsIn = global::Obsaro.F6.Model.ESettingVisibility.SetGroupsAndEditorNo;
                        break;
                    case 1:
                        this.DisplaySettingsIn = global::Obsaro.F6.Model.ESettingVisibility.Editor;
                        break;
                    case 0:
                        this.DisplaySettingsIn = global::Obsaro.F6.Model.ESettingVisibility.SetGroups;
                        break;

                    default:
                        this.DisplaySettingsIn = global::Obsaro.F6.Model.ESettingVisibility.SetGroups;
                        break;
                }

                rsVisiblity = this.ReadRowByte(row, 12);
                // Only a byte of 1 turns validation on; 0 and any other value leave it off.
                switch (rsVisiblity)
                {
                    case 0:
                        this.ValidateSettingValues = false;
                        break;
                    case 1:
                        this.ValidateSettingValues = true;
                        break;

                    default:
                        this.ValidateSettingValues = false;
                        break;
                }

                // The group byte is read here and read again inside the case arm; both reads use
                // column 2.
                rsVisiblity = this.ReadRowByte(row, 2);
                
                // Stored groups 1 to 8 become zero-based, so 1 gives 0 and 8 gives 7. A stored 0
                // becomes -1, the same value the default case gives for 9 and above.
                switch(rsVisiblity)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        this.GroupNumber = this.ReadRowByte(row, 2) - 1;
                        break;

                    default:
                        this.GroupNumber = -1;       //to allow showing setting that don't have defined setting group
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Wraps a list that is created with the collection, so RelaySettings is never null. Callers
    /// add or remove settings through the returned list itself.
    /// </summary>
    public class F6tRelaySettingDataCollection
    {
        public List<F6tRelaySettingData> RelaySettings { get { return this.m_cRelaySettings; } }

        List<F6tRelaySettingData> m_cRelaySettings = new List<F6tRelaySettingData>();

        public F6tRelaySettingDataCollection()
        {
        }
    }
}
