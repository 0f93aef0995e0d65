/*
 * Fills the shared relay fields from one F6 relay table row and marks the object as coming from
 * the F6 legacy database. The constructor stores the version-4 flag before loading, because the
 * loader uses it to decide which columns exist. For older layouts the station gets -1 and empty
 * text, and every column from 30 on is skipped. The base columns 0 to 2 are read first, then the
 * fixed columns, then the optional block, and last the voltage and current ratios and the nominal
 * values that depend on them.
 */
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents data retrieved from F6t Relay tables.
    /// </summary>
    public class F6tRelayData : RelayData
    {
        
        /// <summary>
        /// Defaults to true, so an instance built with the parameterless constructor and loaded
        /// later reads the version-4 columns.
        /// </summary>
        private bool m_bIsF6TestVer4 = true;

        /// <summary>
        /// Create a new instance of F6tRelayData object.
        /// </summary>
        public F6tRelayData()
        {
            SetLegacyDBType(ELegacyDb.F6);
        }

        /// <summary>
        /// Create a new instance of F6tRelayData object.
        /// </summary>
        /// <param name="row">Data row</param>
        /// <param name="bIsF6TesTVer4">Flag for F6Test 4.0 DB</param>
        public F6tRelayData(DataRow row,bool bIsF6TesTVer4)
        {
            SetLegacyDBType(ELegacyDb.F6);
            // Must be set before the load below, which reads this flag.
            m_bIsF6TestVer4 = bIsF6TesTVer4;
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Load data into class members from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        public override void LoadFromDataRow(DataRow row)
        {
            // A null row leaves every field at its prior value.
            if (row != null)
            {
                // Fills RelayId, LocationId and OrderNumber from columns 0 to 2.
                base.LoadFromDataRow(row);

                //to overcome problem for columns removed from 32bit
                var removalColumnFix = row.ItemArray.Length == 61 ? 1 : 0;

                SerialNumber = ReadRowString(row, 3);
                TimeStamp = ReadRowDateTime(row, 4);
                Originator = ReadRowString(row, 5);
                Label = ReadRowString(row, 6);
                ModelId = ReadRowInt(row, 7);
                NominalFrequency = ReadRowDouble(row, 8);
                MaxTestVoltage = ReadRowDouble(row, 11);
                MaxTestCurrent = ReadRowDouble(row, 12);
                PhaseRotateName = ReadRowString(row, 13);
                DebounceTime = ReadRowDouble(row, 14);
                DeglitchTime = ReadRowDouble(row, 15);
                // Without version 4, StationId gets -1 and the station name an empty string
                // instead of being read.
                StationId = m_bIsF6TestVer4 ? ReadRowInt(row, 16) : -1;
                SationName = m_bIsF6TestVer4 ? ReadRowString(row, 16) : string.Empty;
                ProtectedObjectName = ReadRowString(row, 17);
                ProtectedObjectParameters = ReadRowString(row, 18);
                ManufacturerId = ReadRowInt(row, 19);
                VTPrimary = ReadRowDouble(row, 20);
                VTSecondary = ReadRowDouble(row, 21);
                CTPrimary = ReadRowDouble(row, 22);
                CTSecondary = ReadRowDouble(row, 23);
                RelayAssetCode = ReadRowString(row, 24);
                UserName = ReadRowString(row, 25);
                // These two timestamps are stored as text and converted through F6tHelper rather
                // than read as dates.
                LatestTime = F6tHelper.ConvertStringDateTimeToDateTime(ReadRowString(row, 26));
                LastTested = F6tHelper.ConvertStringDateTimeToDateTime(ReadRowString(row, 27));
                TestIntervalPeriod = ReadRowInt(row, 28);
                MaintenanceStatusCode = ReadRowInt(row, 29);

                // IsPrimary is set only in this block; for other versions it keeps its prior
                // value, false on a fresh instance, so the nominal values below are taken as
                // stored.
                if (m_bIsF6TestVer4)
                {
                    RelayDescription = ReadRowString(row, 30);
                    // From here the shift applies: with a 61-column row, ApparatusId comes from
                    // column 32 and GenRelayModelNumber from 58; otherwise they come from 31 and
                    // 57. Column 30 is never shifted.
                    ApparatusId = ReadRowInt(row, 31 + removalColumnFix);
                    WarningPeriod = ReadRowInt(row, 32 + removalColumnFix);
                    UserdefinedCaption1 = ReadRowString(row, 33 + removalColumnFix);
                    UserdefinedField1 = ReadRowString(row, 34 + removalColumnFix);
                    UserdefinedCaption2 = ReadRowString(row, 35 + removalColumnFix);
                    UserdefinedField2 = ReadRowString(row, 36 + removalColumnFix);
                    UserdefinedCaption3 = ReadRowString(row, 37 + removalColumnFix);
                    UserdefinedField3 = ReadRowString(row, 38 + removalColumnFix);
                    UserdefinedCaption4 = ReadRowString(row, 39 + removalColumnFix);
                    UserdefinedField4 = ReadRowString(row, 40 + removalColumnFix);
                    UserdefinedCaption5 = ReadRowString(row, 41 + removalColumnFix);
                    UserdefinedField5 = ReadRowString(row, 42 + removalColumnFix);
                    ValidationOptionColor = ReadRowString(row, 43 + removalColumnFix);
                    // Flags are stored as integers, and only the value 1 counts as true.
                    IsPrimary = ReadRowInt(row, 44 + removalColumnFix) == 1;
                    AllowAutoUpdate = ReadRowInt(row, 45 + removalColumnFix) == 1;
                    HideDisabledFunction = ReadRowInt(row, 46 + removalColumnFix) == 1;
                    HideDisabledTestPlan = ReadRowInt(row, 47 + removalColumnFix) == 1;
                    NomFrequencyFormula = ReadRowString(row, 48 + removalColumnFix);
                    NomVoltageFormulaPhPh = ReadRowString(row, 49 + removalColumnFix);
                    NomVoltageFormulaPhN = ReadRowString(row, 50 + removalColumnFix);
                    NomCurrentFormula = ReadRowString(row, 51 + removalColumnFix);
                    VTPrimaryFormula = ReadRowString(row, 52 + removalColumnFix);
                    VTSecondaryFormula = ReadRowString(row, 53 + removalColumnFix);
                    CTPrimaryFormula = ReadRowString(row, 54 + removalColumnFix);
                    CTSecondaryFormula = ReadRowString(row, 55 + removalColumnFix);
                    SettingTemplateName = ReadRowString(row, 56 + removalColumnFix);
                    GenRelayModelNumber = ReadRowString(row, 57 + removalColumnFix);
                }

                // The ratios come after the block because the nominal conversion needs both them
                // and IsPrimary. Example: VTPrimary 110000 and VTSecondary 110 give a VTR of 1000.
                VTR = VTPrimary / VTSecondary;
                CTR = CTPrimary / CTSecondary;

                // Convert primary database nominal values to secondary values.
                NominalVoltage = IsPrimary ? ReadRowDouble(row, 9) / VTR : ReadRowDouble(row, 9);
                // With IsPrimary set and a CTR of 200, a stored current of 1000 gives a
                // NominalCurrent of 5; NominalVoltage above follows the same rule with VTR.
                NominalCurrent = IsPrimary ? ReadRowDouble(row, 10)/CTR : ReadRowDouble(row, 10);
            }
        }
    }
}
