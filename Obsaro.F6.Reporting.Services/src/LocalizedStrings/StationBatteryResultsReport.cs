/*
 * Holds the column captions for the station battery results report as one string property per
 * column, each filled with fixed English text when constructed. LabelFactory hands out a new
 * instance for the StationBatteryResult report.
 */
namespace Obsaro.F6.Reporting.Services.LocalizedStrings
{
    class StationBatteryResultsReport
    {
        public string Location { get; set; }
        public string DateInstalled { get; set; }
        public string BatteryModel { get; set; }
        public string ChargerModel { get; set; }
        public string StrapRequired { get; set; }
        public string SerialNumber { get; set; }
        public string FloatV { get; set; }
        public string AvgConductance { get; set; }
        public string Temp { get; set; }
        public string SpecificGravity { get; set; }
        public string CellConductivity { get; set; }
        public string StrapResistance { get; set; }
        public string Unit { get; set; }
        public string SpecificGravityx1000 { get; set; }
        public string TCorrected { get; set; }
        public string AddedWater { get; set; }
        public string Voltage { get; set; }
        public string Jumpered { get; set; }
        public string Baseline { get; set; }
        public string Actual { get; set; }
        public string Actual2 { get; set; }
        public string Corroded { get; set; }
        public string LongStrap { get; set; }
        public string SwapJar { get; set; }

        public StationBatteryResultsReport()
        {
            // All 24 captions are assigned here, so none is null after construction. A property
            // added later stays null unless it also gets a line here.
            Location = "Location";
            DateInstalled = "Date Installed";
            BatteryModel = "Battery Model";
            ChargerModel = "Charger Model";
            StrapRequired = "Strap Req'd";
            SerialNumber = "Serial Number";
            FloatV = "Float Voltage";
            AvgConductance = "Avg Conductance";
            Temp = "Electrolyte Temp";
            SpecificGravity = "Specific Gravity";
            CellConductivity = "Cell Conductivity Mhos";
            // This caption contains the micro and ohm characters, so whatever renders it has to
            // handle text outside ASCII.
            StrapResistance = "Strap Resistance μΩ";
            Unit = "#";
            SpecificGravityx1000 = "Read x1000";
            TCorrected = "T Comp";
            AddedWater = "Add'd H20";
            Voltage = "Volts";
            Jumpered = "Jump";
            Corroded = "Corr";
            LongStrap = "Long Strap";
            SwapJar = "Swap Jar";
            Baseline = "Base";
            Actual = "Actual";
            Actual2 = "Actual 2";

        }
    }
}
