namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string Arc_Angles { get { return Keys_SR.GetString("Arc_Angles"); } }
        public static string Arc_FromAngle { get { return Keys_SR.GetString("Arc_FromAngle"); } }
        public static string Arc_ToAngle { get { return Keys_SR.GetString("Arc_ToAngle"); } }
        public static string Arc_Delta { get { return Keys_SR.GetString("Arc_Delta"); } }
        public static string Arc_ZoneSel { get { return Keys_SR.GetString("Arc_ZoneSel"); } }
        public static string Arc_Zones { get { return Keys_SR.GetString("Arc_Zones"); } }
        public static string Arc_Sel { get { return Keys_SR.GetString("Arc_Sel"); } }
        public static string Arc_Replace { get { return Keys_SR.GetString("Arc_Replace"); } }
    }
}
