using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents data retrieved from Relay tables.
    /// </summary>
    public abstract class RelayData : CommonBaseData
    {        
        /// <summary>
        /// Gets or sets Relay Id.
        /// </summary>
        public int RelayId { get; set; }

        /// <summary>
        /// Gets or sets Location Id.
        /// </summary>
        public int LocationId { get; set; }

        /// <summary>
        /// Gets or sets order number.
        /// </summary>
        public double OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets label.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets manufacturer.
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets or sets timestap for Originator.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets Originator.
        /// </summary>
        public string Originator { get; set; }

        /// <summary>
        /// Gets or sets relay function.
        /// </summary>
        public string RelayFunction { get; set; }

        /// <summary>
        /// Gets or sets Asset Code.
        /// </summary>
        public string RelayAssetCode { get; set; }

        /// <summary>
        /// Gets or sets Firmware version.
        /// </summary>
        public string RelayFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets Timestamp of Firmware change date.
        /// </summary>
        public DateTime RelayFwChangeDate { get; set; }

        /// <summary>
        /// Gets or sets User name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets Station Name.
        /// </summary>
        public string SationName { get; set; }

        /// <summary>
        /// Gets or sets latest timestamp.
        /// </summary>
        public DateTime LatestTime { get; set; }

        /// <summary>
        /// Gets or sets Manufacturer Id.
        /// </summary>
        public int ManufacturerId { get; set; }

        /// <summary>
        /// Gets or sets Model Id.
        /// </summary>
        public int ModelId { get; set; }

        /// <summary>
        /// Gets or sets Station Id.
        /// </summary>
        public int StationId { get; set; }

        /// <summary>
        /// Gets or sets Apparatus Id.
        /// </summary>
        public int ApparatusId { get; set; }
        
        /// <summary>
        /// Gets or sets Test interval period.
        /// </summary>
        public int TestIntervalPeriod { get; set; }

        /// <summary>
        /// Gets or sets Maintenance status code.
        /// </summary>
        public int MaintenanceStatusCode { get; set; }

        /// <summary>
        /// Gets or sets Warning period.
        /// </summary>
        public int WarningPeriod { get; set; }

        /// <summary>
        /// Gets or sets Nominal frequency.
        /// </summary>
        public double NominalFrequency { get; set; }

        /// <summary>
        /// Gets or sets Nominal voltage.
        /// </summary>
        public double NominalVoltage { get; set; }

        /// <summary>
        /// Gets or sets Nominal Current.
        /// </summary>
        public double NominalCurrent { get; set; }

        /// <summary>
        /// Gets or sets Max test voltage.
        /// </summary>
        public double MaxTestVoltage { get; set; }

        /// <summary>
        /// Gets or sets Max test current.
        /// </summary>
        public double MaxTestCurrent { get; set; }

        /// <summary>
        /// Gets or sets Phase rotation name.
        /// </summary>
        public string PhaseRotateName { get; set; }

        /// <summary>
        /// Gets or sets Debounce time.
        /// </summary>
        public double DebounceTime { get; set; }

        /// <summary>
        /// Gets or sets Deglitch time.
        /// </summary>
        public double DeglitchTime { get; set; }

        /// <summary>
        /// Gets or sets VT primary.
        /// </summary>
        public double VTPrimary { get; set; }

        /// <summary>
        /// Gets or sets VT secondary.
        /// </summary>
        public double VTSecondary { get; set; }

        /// <summary>
        /// Gets or sets CT primary.
        /// </summary>
        public double CTPrimary { get; set; }

        /// <summary>
        /// Gets or sets CT Secondary.
        /// </summary>
        public double CTSecondary { get; set; }

        /// <summary>
        /// Gets or sets relay description.
        /// </summary>
        public string RelayDescription { get; set; }

        /// <summary>
        /// Gets or sets Protected object name.
        /// </summary>
        public string ProtectedObjectName { get; set; }

        /// <summary>
        /// Gets or sets parameters of protected objects.
        /// </summary>
        public string ProtectedObjectParameters { get; set; }

        /// <summary>
        /// Gets or sets Last tested timestamp.
        /// </summary>
        public DateTime LastTested { get; set; }

        /// <summary>
        /// Gets or sets flag for primary/secondary.
        /// </summary>
        public bool IsPrimary { get; set; }

        /// <summary>
        /// Gets or sets flag to allow auto update.
        /// </summary>
        public bool AllowAutoUpdate { get; set; }

        /// <summary>
        /// Gets or sets flag to hide disables functions
        /// </summary>
        public bool HideDisabledFunction { get; set; }

        /// <summary>
        /// Gets or sets flag to hide disabled test plans.
        /// </summary>
        public bool HideDisabledTestPlan { get; set; }

        /// <summary>
        /// Gets or sets VT ratio.
        /// </summary>
        public double VTR { get; set; }

        /// <summary>
        /// Gets or sets CT ratio.
        /// </summary>
        public double CTR { get; set; }

        /// <summary>
        /// Gets or sets X1 caption.
        /// </summary>
        public string UserdefinedCaption1 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X1 field.
        /// </summary>
        public string UserdefinedField1 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X2 caption.
        /// </summary>
        public string UserdefinedCaption2 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X2 field.
        /// </summary>
        public string UserdefinedField2 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X3 caption.
        /// </summary>
        public string UserdefinedCaption3 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X3 field.
        /// </summary>
        public string UserdefinedField3 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X4 caption.
        /// </summary>
        public string UserdefinedCaption4 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X4 field.
        /// </summary>
        public string UserdefinedField4 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X5 caption.
        /// </summary>
        public string UserdefinedCaption5 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets X5 field.
        /// </summary>
        public string UserdefinedField5 { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets validation option color.
        /// </summary>
        public string ValidationOptionColor { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Nominal frequency formula.
        /// </summary>
        public string NomFrequencyFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Voltage formula of Nominal PhPh.
        /// </summary>
        public string NomVoltageFormulaPhPh { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Voltage formula of Nominal PhN.
        /// </summary>
        public string NomVoltageFormulaPhN { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Current formula of Nominal.
        /// </summary>
        public string NomCurrentFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Max test voltage formula.
        /// </summary>
        public string MaxTestVoltageFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Max test current formula.
        /// </summary>
        public string MaxTestCurrentFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets VT primary formula.
        /// </summary>
        public string VTPrimaryFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets VT secondary formula.
        /// </summary>
        public string VTSecondaryFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets CT primary formula.
        /// </summary>
        public string CTPrimaryFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets CT secondary formula.
        /// </summary>
        public string CTSecondaryFormula { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets caption of setting template.
        /// </summary>
        public string SettingTemplateName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Relay Model Number.
        /// </summary>
        public string GenRelayModelNumber { get; set; } = string.Empty;

        /// <summary>
        /// Create a new instance of RelayData object.
        /// </summary>
        public RelayData() { }

        /// <summary>
        /// Create a new instance of RelayData object.
        /// </summary>
        /// <param name="row">Data row</param>
        public RelayData(DataRow row) { }

        /// <summary>
        /// Load data into class members from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        public virtual void LoadFromDataRow(DataRow row)
        {
            // The base class reads only columns 0 to 2. Each legacy layout maps its remaining
            // columns in its override.
            if (row != null)
            {
                RelayId = ReadRowInt(row, 0);
                LocationId = ReadRowInt(row, 1);
                OrderNumber = ReadRowDouble(row, 2);
            }
        }        
    }
}
