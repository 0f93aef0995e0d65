namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string AddTestMenu_InsertCopy_pl { get { return Keys_SR.GetString("AddTestMenu_InsertCopy_pl"); } }
        public static string AddTestMenu_InsertClipboard_pl { get { return Keys_SR.GetString("AddTestMenu_InsertClipboard_pl"); } }
        public static string EPSTestStepType_StationBatteryTest { get { return Keys_SR.GetString("EPSTestStepType_StationBatteryTest"); } }
    }
}
