namespace Obsaro.Plotting.LocalizedStrings
{
    using System.Resources;

    /// <summary>
    /// The plotting library's texts, read from the SR.srt resources by key.
    /// </summary>
    public partial class SR
    {
        public static string AxisScale_Invalid => Keys_SR.GetString("AxisScale_Invalid");

        public static string AxisScale_Maximum => Keys_SR.GetString("AxisScale_Maximum");

        public static string AxisScale_Minimum => Keys_SR.GetString("AxisScale_Minimum");

        public static string AxisScale_TitleX => Keys_SR.GetString("AxisScale_TitleX");

        public static string AxisScale_TitleY => Keys_SR.GetString("AxisScale_TitleY");

        public static string Button_Cancel => Keys_SR.GetString("Button_Cancel");

        public static string Button_OK => Keys_SR.GetString("Button_OK");

        public static string ColorTab_Full => Keys_SR.GetString("ColorTab_Full");

        public static string ColorTab_More => Keys_SR.GetString("ColorTab_More");

        public static string ColorTab_Standard => Keys_SR.GetString("ColorTab_Standard");

        public static string ColorTab_UserColors => Keys_SR.GetString("ColorTab_UserColors");

        public static string EDrawYOrigin_Always => Keys_SR.GetString("EDrawYOrigin_Always");

        public static string EDrawYOrigin_Never => Keys_SR.GetString("EDrawYOrigin_Never");

        public static string EPlotScaling_Primary => Keys_SR.GetString("EPlotScaling_Primary");

        public static string EPlotScaling_Secondary => Keys_SR.GetString("EPlotScaling_Secondary");

        public static string EPlotScaling_TestScale => Keys_SR.GetString("EPlotScaling_TestScale");

        public static string PrefPlot_CommonScalingCurrent => Keys_SR.GetString("PrefPlot_CommonScalingCurrent");

        public static string PrefPlot_CommonScalingVoltage => Keys_SR.GetString("PrefPlot_CommonScalingVoltage");

        public static string PrefPlot_ShowGrid => Keys_SR.GetString("PrefPlot_ShowGrid");

        public static string Readouts_Signal => Keys_SR.GetString("Readouts_Signal");

        public static string Readouts_SnapToStates => Keys_SR.GetString("Readouts_SnapToStates");

        public static string Readouts_State => Keys_SR.GetString("Readouts_State");

        public static string Readouts_Time(object sUnits) => Keys_SR.GetString("Readouts_Time", new object[] { sUnits });

        public static string Readouts_Title => Keys_SR.GetString("Readouts_Title");

        public static string SignalControl_Cursors => Keys_SR.GetString("SignalControl_Cursors");

        public static string SignalControl_Legend => Keys_SR.GetString("SignalControl_Legend");

        public static string SignalControl_Samples(object icSamples) => Keys_SR.GetString("SignalControl_Samples", new object[] { icSamples });

        public static string SignalControl_TimeAxis(object sUnits) => Keys_SR.GetString("SignalControl_TimeAxis", new object[] { sUnits });

        public static string SignalControl_Timebase => Keys_SR.GetString("SignalControl_Timebase");

        public static string SignalControl_ZoomFit => Keys_SR.GetString("SignalControl_ZoomFit");

        internal partial class Keys_SR
        {
            public static System.Globalization.CultureInfo Culture
            {
                get { return _culture; }
                set { _culture = value; }
            }

            public static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            public static string GetString(string key, object[] args)
            {
                return string.Format(resourceManager.GetString(key, _culture), args);
            }

            public static ResourceManager resourceManager = new ResourceManager("Obsaro.Plotting.LocalizedStrings.SR.srt", typeof(SR).Assembly);
            private static System.Globalization.CultureInfo _culture = null;
        }
    }
}
