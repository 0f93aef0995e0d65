namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string Min { get { return Keys_SR.GetString("Min"); } }
        public static string Max { get { return Keys_SR.GetString("Max"); } }
    }
}
