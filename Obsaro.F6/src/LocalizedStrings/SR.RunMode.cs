namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string RunMode_When { get { return Keys_SR.GetString("RunMode_When"); } }
        public static string RunMode_Immediate { get { return Keys_SR.GetString("RunMode_Immediate"); } }
        public static string RunMode_PresetUntil { get { return Keys_SR.GetString("RunMode_PresetUntil"); } }
        public static string RunMode_GoAt { get { return Keys_SR.GetString("RunMode_GoAt"); } }
        public static string RunMode_HowToRun { get { return Keys_SR.GetString("RunMode_HowToRun"); } }
        public static string RunMode_RunOnce { get { return Keys_SR.GetString("RunMode_RunOnce"); } }
        public static string RunMode_RunContinuously { get { return Keys_SR.GetString("RunMode_RunContinuously"); } }
        public static string RunMode_StateTransitions { get { return Keys_SR.GetString("RunMode_StateTransitions"); } }
        public static string RunMode_RunEntireWaveform { get { return Keys_SR.GetString("RunMode_RunEntireWaveform"); } }
        public static string RunMode_RunStateTransitions { get { return Keys_SR.GetString("RunMode_RunStateTransitions"); } }
        public static string RunMode_RunStreaming { get { return Keys_SR.GetString("RunMode_RunStreaming"); } }
        public static string RunMode_ForceDownload { get { return Keys_SR.GetString("RunMode_ForceDownload"); } }
    }
}
