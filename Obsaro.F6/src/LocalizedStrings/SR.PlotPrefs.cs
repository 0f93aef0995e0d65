namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string PlotPrefs_BackgroundColor { get { return Keys_SR.GetString("PlotPrefs_BackgroundColor"); } }
        public static string PlotPrefs_Color { get { return Keys_SR.GetString("PlotPrefs_Color"); } }
        public static string PlotPrefs_DefaultCursors { get { return Keys_SR.GetString("PlotPrefs_DefaultCursors"); } }
        public static string PlotPrefs_IncludeY0 { get { return Keys_SR.GetString("PlotPrefs_IncludeY0"); } }
        public static string PlotPrefs_LineThickness { get { return Keys_SR.GetString("PlotPrefs_LineThickness"); } }
        public static string PlotPrefs_PhasorBG { get { return Keys_SR.GetString("PlotPrefs_PhasorBG"); } }
        public static string PlotPrefs_RestoreDefaults { get { return Keys_SR.GetString("PlotPrefs_RestoreDefaults"); } }
        public static string PlotPrefs_ShowPhasorGrid { get { return Keys_SR.GetString("PlotPrefs_ShowPhasorGrid"); } }
        public static string PlotPrefs_TraceColor { get { return Keys_SR.GetString("PlotPrefs_TraceColor"); } }
        public static string PlotPrefs_YAxisOrigins { get { return Keys_SR.GetString("PlotPrefs_YAxisOrigins"); } }
    }
}
