/*
 * Holds station battery test records as report-ready strings. There is a per-unit row of gravity,
 * voltage, conductance and strap readings, a per-test summary, and battery site details.
 * ReportData's AddStationBatteryResults, AddStationBatteryResultInfo and AddStationBatteryInfo
 * file each record under its TestId in the shared TestData store and create that entry on first
 * use.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Station Battery Strap for test
    /// </summary>
    public class StationBatteryResult : TestDataBase
    {
        public int Id { get; set; }
        /// <summary>
        /// ReportData uses this key to place the row in its test's TestData; rows that share a
        /// TestId are appended in input order.
        /// </summary>
        public int TestId { get; set; }
        public string Unit { get; set; }
        public string SpecificGravity { get; set; }
        public string CorrectedSpecificGravity { get; set; }
        public string IsLowWater { get; set; }
        public string Voltage { get; set; }
        public string IsJumperedOut { get; set; }
        public string BaselineInternalConductance_Mhos { get; set; }
        public string InternalConductance_Mhos { get; set; }
        public string CorrectedInternalConductance_Mhos { get; set; }

        public string BaselineStrapResistance_microOhms { get; set; }

        public string StrapResistance1_microOhms { get; set; }

        public string StrapResistance2_microOhms { get; set; }

        public string IsCorroded { get; set; }
        public string IsSpecialStrap { get; set; }

        public string JarReplacement { get; set; }
    }

    public class StationBatteryResultInfo : TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string SerialNumber { get; set; }
        public string FloatVoltage { get; set; }
        public string AvgConductance { get; set; }
        public string Temperature { get; set; }
    }

    /// <summary>
    /// This class because when open older F6s, the Id value in database is 0
    /// </summary>
    public class StationBatteryInfoItem : TestDataBase
    {
        public int Id { get; set; }

        public int TestId { get; set; }

        public string Location { get; set; }
        public string InstallationDate { get; set; }
        public string BatteryModel { get; set; }
        public string ChargerModel { get; set; }
        public string StrapRequired { get; set; }
        /// <summary>
        /// This is the only flag here kept as a bool; the other yes/no fields are strings.
        /// </summary>
        public bool HasDoubleStraps { get; set; }
    }
}
