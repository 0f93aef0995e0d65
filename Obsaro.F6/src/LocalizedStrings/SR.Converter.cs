namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string Conv_emBELRAVELPhaseRotationDifferent { get { return Keys_SR.GetString("Conv_emBELRAVELPhaseRotationDifferent"); } }
        public static string Conv_emCTRatioDifferent { get { return Keys_SR.GetString("Conv_emCTRatioDifferent"); } }
        public static string Conv_emNominalVoltageDifferent { get { return Keys_SR.GetString("Conv_emNominalVoltageDifferent"); } }
        public static string Conv_emPTRatioDifferent { get { return Keys_SR.GetString("Conv_emPTRatioDifferent"); } }
        public static string Conv_emPhaseRotationDifferent { get { return Keys_SR.GetString("Conv_emPhaseRotationDifferent"); } }
        public static string Conv_emResultFormulaInvalid { get { return Keys_SR.GetString("Conv_emResultFormulaInvalid"); } }
        public static string Conv_emSourceNameInvalid { get { return Keys_SR.GetString("Conv_emSourceNameInvalid"); } }
        public static string Conv_emToleranceFormulaInvalid { get { return Keys_SR.GetString("Conv_emToleranceFormulaInvalid"); } }
        public static string Conv_emVTConnectDifferent { get { return Keys_SR.GetString("Conv_emVTConnectDifferent"); } }
        public static string Conv_emVoltOrientationDifferent { get { return Keys_SR.GetString("Conv_emVoltOrientationDifferent"); } }
    }
}
