namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string EFaultElement_LineTap { get { return Keys_SR.GetString("EFaultElement_LineTap"); } }
        public static string EFaultDiagram_Tap { get { return Keys_SR.GetString("EFaultDiagram_Tap"); } }
    }
}
