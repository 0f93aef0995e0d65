/*
 * Exposes localized message text for the F6Comm library as static members of SR. Each member looks
 * up one fixed key in an embedded resource set through a single ResourceManager. The nested
 * Keys_SR class owns that manager, the optional culture override and one string constant per
 * resource key, and SR's members only pass those keys to Keys_SR.GetString. Plain properties
 * return the looked-up text unchanged, while InvalidSerialPort, PortMayBeInUse and SourceError
 * insert one caller-supplied value into the text with string.Format. A culture set through
 * SR.Culture is stored in Keys_SR and used by every later lookup, and null means the calling
 * thread's current UI culture.
 */
namespace Obsaro.F6Comm.LocalizedStrings {
    using System.Globalization;

    using System.Resources;

    
    /// <summary>
    /// Public entry point for the strings. It holds no state of its own: the culture, the resource
    /// manager and the key names all live in Keys_SR. No member caches its result, so each access
    /// performs a fresh lookup. A change to Culture therefore shows up on the very next read of any
    /// property.
    /// </summary>
    public class SR {
        
        /// <summary>
        /// Holds the lookup machinery and the key table shared by every SR member. Because it is
        /// internal, code outside this assembly reaches the strings only through SR's members and
        /// never sees the raw key names.
        /// </summary>
        internal class Keys_SR {

            /// <summary>
            /// The override is a single static field with no locking. One assignment therefore
            /// changes the language for every thread and every caller in the process, not just the
            /// thread that set it. Leaving it null keeps lookups following each thread's own
            /// CultureInfo.CurrentUICulture at the moment of the call.
            /// </summary>
            public static System.Globalization.CultureInfo Culture
            {get{return _culture;} set{_culture = value;}}
            /// <summary>
            /// Returns the raw resource text for key in the override culture, or in the current UI
            /// culture when the override is null. ResourceManager walks the fallback chain from
            /// specific to neutral, so with Culture set to de-DE it tries de-DE, then de, then the
            /// neutral resources. A key found nowhere yields null rather than an exception. If no
            /// resource set can be loaded at all, ResourceManager throws
            /// MissingManifestResourceException instead.
            /// </summary>
            public static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            
            /// <summary>
            /// Fetches the text the same way as the one-argument overload, then treats it as a
            /// composite format string filled from args. If the key is missing, the null format
            /// makes string.Format throw ArgumentNullException, where the plain overload would
            /// quietly return null. A placeholder index beyond args.Length, such as {1} with a
            /// one-element array, throws FormatException. A null element inside args is formatted
            /// as an empty string.
            /// </summary>
            public static string GetString(string key, object[] args)
            {
                return string.Format(resourceManager.GetString(key,_culture),args);
            }

            /// <summary>
            /// The base name must match the manifest name of the embedded neutral resources
            /// exactly, or every lookup fails. Satellite assemblies for other cultures are located
            /// relative to the assembly that contains SR. The manager is created once, during
            /// static initialization of Keys_SR, and is then shared by all lookups. ResourceManager
            /// caches the resource sets it loads, so only the first lookup per culture pays the
            /// loading cost.
            /// </summary>
            public static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Obsaro.F6Comm.LocalizedStrings.SR.srt", typeof(SR).Assembly);
            /// <summary>
            /// Null here is the only default, and nothing in this class sets it except the Culture
            /// setter. A fresh process therefore always starts out following the current UI
            /// culture.
            /// </summary>
            private static System.Globalization.CultureInfo _culture = null;

            /// <summary>
            /// Each constant's value is spelled exactly like its name, and each SR property of the
            /// same name passes it to GetString. The resource entry must carry that exact spelling,
            /// because ResourceManager matches names case-sensitively unless IgnoreCase is set, and
            /// it is not set here. As const fields, these values are copied into each referencing
            /// call site at compile time.
            /// </summary>
            public const string CommunicationTimeout = "CommunicationTimeout";
            /// <summary>
            /// First of the five EAIMError keys. Each has a plain property of the same name on SR,
            /// and none of them takes format arguments.
            /// </summary>
            public const string EAIMError_NoError = "EAIMError_NoError";
            public const string EAIMError_RecordingAborted = "EAIMError_RecordingAborted";
            public const string EAIMError_RecordingMemoryNotAvailable = "EAIMError_RecordingMemoryNotAvailable";
            public const string EAIMError_SourceNameNotConfigured = "EAIMError_SourceNameNotConfigured";
            public const string EAIMError_SpecifiedTriggerChannelNotRecorded = "EAIMError_SpecifiedTriggerChannelNotRecorded";
            /// <summary>
            /// Start of the hardware-option keys. There are thirty-two identifiers here, the last
            /// being Unknown, and each has both a _LONG and a _SHORT key, which makes sixty-four
            /// constants. The two texts of a pair are separate resource entries and are looked up
            /// independently of each other.
            /// </summary>
            public const string EHardwareOptions_F6001_LONG = "EHardwareOptions_F6001_LONG";
            public const string EHardwareOptions_F6001_SHORT = "EHardwareOptions_F6001_SHORT";
            public const string EHardwareOptions_F6002_LONG = "EHardwareOptions_F6002_LONG";
            public const string EHardwareOptions_F6002_SHORT = "EHardwareOptions_F6002_SHORT";
            public const string EHardwareOptions_F6003_LONG = "EHardwareOptions_F6003_LONG";
            public const string EHardwareOptions_F6003_SHORT = "EHardwareOptions_F6003_SHORT";
            public const string EHardwareOptions_F6005_LONG = "EHardwareOptions_F6005_LONG";
            public const string EHardwareOptions_F6005_SHORT = "EHardwareOptions_F6005_SHORT";
            public const string EHardwareOptions_F6010_LONG = "EHardwareOptions_F6010_LONG";
            public const string EHardwareOptions_F6010_SHORT = "EHardwareOptions_F6010_SHORT";
            public const string EHardwareOptions_F6011_LONG = "EHardwareOptions_F6011_LONG";
            public const string EHardwareOptions_F6011_SHORT = "EHardwareOptions_F6011_SHORT";
            public const string EHardwareOptions_F6020_LONG = "EHardwareOptions_F6020_LONG";
            public const string EHardwareOptions_F6020_SHORT = "EHardwareOptions_F6020_SHORT";
            public const string EHardwareOptions_F6351_LONG = "EHardwareOptions_F6351_LONG";
            public const string EHardwareOptions_F6351_SHORT = "EHardwareOptions_F6351_SHORT";
            public const string EHardwareOptions_F6800_LONG = "EHardwareOptions_F6800_LONG";
            public const string EHardwareOptions_F6800_SHORT = "EHardwareOptions_F6800_SHORT";
            public const string EHardwareOptions_F6803_LONG = "EHardwareOptions_F6803_LONG";
            public const string EHardwareOptions_F6803_SHORT = "EHardwareOptions_F6803_SHORT";
            public const string EHardwareOptions_F6810_LONG = "EHardwareOptions_F6810_LONG";
            public const string EHardwareOptions_F6810_SHORT = "EHardwareOptions_F6810_SHORT";
            public const string EHardwareOptions_F6812_LONG = "EHardwareOptions_F6812_LONG";
            public const string EHardwareOptions_F6812_SHORT = "EHardwareOptions_F6812_SHORT";
            public const string EHardwareOptions_F6816_LONG = "EHardwareOptions_F6816_LONG";
            public const string EHardwareOptions_F6816_SHORT = "EHardwareOptions_F6816_SHORT";
            public const string EHardwareOptions_F6820_LONG = "EHardwareOptions_F6820_LONG";
            public const string EHardwareOptions_F6820_SHORT = "EHardwareOptions_F6820_SHORT";
            public const string EHardwareOptions_F6825_LONG = "EHardwareOptions_F6825_LONG";
            public const string EHardwareOptions_F6825_SHORT = "EHardwareOptions_F6825_SHORT";
            public const string EHardwareOptions_F6835_LONG = "EHardwareOptions_F6835_LONG";
            public const string EHardwareOptions_F6835_SHORT = "EHardwareOptions_F6835_SHORT";
            public const string EHardwareOptions_F6841_LONG = "EHardwareOptions_F6841_LONG";
            public const string EHardwareOptions_F6841_SHORT = "EHardwareOptions_F6841_SHORT";
            public const string EHardwareOptions_F6842_LONG = "EHardwareOptions_F6842_LONG";
            public const string EHardwareOptions_F6842_SHORT = "EHardwareOptions_F6842_SHORT";
            public const string EHardwareOptions_F6843_LONG = "EHardwareOptions_F6843_LONG";
            public const string EHardwareOptions_F6843_SHORT = "EHardwareOptions_F6843_SHORT";
            public const string EHardwareOptions_F6844_LONG = "EHardwareOptions_F6844_LONG";
            public const string EHardwareOptions_F6844_SHORT = "EHardwareOptions_F6844_SHORT";
            public const string EHardwareOptions_F6845_LONG = "EHardwareOptions_F6845_LONG";
            public const string EHardwareOptions_F6845_SHORT = "EHardwareOptions_F6845_SHORT";
            public const string EHardwareOptions_F6860_LONG = "EHardwareOptions_F6860_LONG";
            public const string EHardwareOptions_F6860_SHORT = "EHardwareOptions_F6860_SHORT";
            public const string EHardwareOptions_F6865_LONG = "EHardwareOptions_F6865_LONG";
            public const string EHardwareOptions_F6865_SHORT = "EHardwareOptions_F6865_SHORT";
            public const string EHardwareOptions_F6870_LONG = "EHardwareOptions_F6870_LONG";
            public const string EHardwareOptions_F6870_SHORT = "EHardwareOptions_F6870_SHORT";
            public const string EHardwareOptions_F6871_LONG = "EHardwareOptions_F6871_LONG";
            public const string EHardwareOptions_F6871_SHORT = "EHardwareOptions_F6871_SHORT";
            public const string EHardwareOptions_F6875_LONG = "EHardwareOptions_F6875_LONG";
            public const string EHardwareOptions_F6875_SHORT = "EHardwareOptions_F6875_SHORT";
            public const string EHardwareOptions_F6885_LONG = "EHardwareOptions_F6885_LONG";
            public const string EHardwareOptions_F6885_SHORT = "EHardwareOptions_F6885_SHORT";
            public const string EHardwareOptions_F6895_LONG = "EHardwareOptions_F6895_LONG";
            public const string EHardwareOptions_F6895_SHORT = "EHardwareOptions_F6895_SHORT";
            public const string EHardwareOptions_F6909_LONG = "EHardwareOptions_F6909_LONG";
            public const string EHardwareOptions_F6909_SHORT = "EHardwareOptions_F6909_SHORT";
            public const string EHardwareOptions_F6910_LONG = "EHardwareOptions_F6910_LONG";
            public const string EHardwareOptions_F6910_SHORT = "EHardwareOptions_F6910_SHORT";
            public const string EHardwareOptions_F6920_LONG = "EHardwareOptions_F6920_LONG";
            public const string EHardwareOptions_F6920_SHORT = "EHardwareOptions_F6920_SHORT";
            /// <summary>
            /// The Unknown pair is stored and fetched exactly like the numbered pairs. Nothing in
            /// this class maps an unlisted identifier onto it, so that choice is left to the
            /// callers.
            /// </summary>
            public const string EHardwareOptions_Unknown_LONG = "EHardwareOptions_Unknown_LONG";
            public const string EHardwareOptions_Unknown_SHORT = "EHardwareOptions_Unknown_SHORT";
            /// <summary>
            /// Three timer-status keys. Each maps to a plain SR property of the same name.
            /// </summary>
            public const string EPtTimerStatus_Reset = "EPtTimerStatus_Reset";
            public const string EPtTimerStatus_Running = "EPtTimerStatus_Running";
            public const string EPtTimerStatus_Stopped = "EPtTimerStatus_Stopped";
            /// <summary>
            /// Four satellite-mode keys. Each maps to a plain SR property of the same name.
            /// </summary>
            public const string ESatelliteMode_GpsNotReady = "ESatelliteMode_GpsNotReady";
            public const string ESatelliteMode_GpsReady = "ESatelliteMode_GpsReady";
            public const string ESatelliteMode_NoGpsInput = "ESatelliteMode_NoGpsInput";
            public const string ESatelliteMode_NoGpsOption = "ESatelliteMode_NoGpsOption";
            /// <summary>
            /// First of the thirteen ESourceError keys, which run in alphabetical order like the
            /// rest of this table.
            /// </summary>
            public const string ESourceError_BatteryCurrentLimit = "ESourceError_BatteryCurrentLimit";
            public const string ESourceError_BatteryPowerLimit = "ESourceError_BatteryPowerLimit";
            public const string ESourceError_ClipFast = "ESourceError_ClipFast";
            public const string ESourceError_ClipSlow = "ESourceError_ClipSlow";
            public const string ESourceError_ClipSustain = "ESourceError_ClipSustain";
            public const string ESourceError_DistortionDetection = "ESourceError_DistortionDetection";
            public const string ESourceError_MissingHardware = "ESourceError_MissingHardware";
            public const string ESourceError_PeakCurrent = "ESourceError_PeakCurrent";
            /// <summary>
            /// This key and ESystemError_SourceDisabled further down are distinct resource entries.
            /// Editing the text of one leaves the other unchanged.
            /// </summary>
            public const string ESourceError_SourceDisabled = "ESourceError_SourceDisabled";
            public const string ESourceError_SvSubscriptionLostPackets = "ESourceError_SvSubscriptionLostPackets";
            public const string ESourceError_SvSubscriptionNoSamples = "ESourceError_SvSubscriptionNoSamples";
            public const string ESourceError_SvSubscriptionOverflow = "ESourceError_SvSubscriptionOverflow";
            public const string ESourceError_TransientOver1500ms = "ESourceError_TransientOver1500ms";
            /// <summary>
            /// First of the forty-three ESystemError keys.
            /// </summary>
            public const string ESystemError_AIMAbsent = "ESystemError_AIMAbsent";
            public const string ESystemError_BatteryPower = "ESystemError_BatteryPower";
            public const string ESystemError_ControlPanelModeDisabled = "ESystemError_ControlPanelModeDisabled";
            public const string ESystemError_CurrentMonitor = "ESystemError_CurrentMonitor";
            public const string ESystemError_DetailedConfig = "ESystemError_DetailedConfig";
            public const string ESystemError_F6818Gone = "ESystemError_F6818Gone";
            public const string ESystemError_FanFlowMonitor = "ESystemError_FanFlowMonitor";
            public const string ESystemError_FrontPanelConfig = "ESystemError_FrontPanelConfig";
            public const string ESystemError_HighVoltageHeartbeat = "ESystemError_HighVoltageHeartbeat";
            public const string ESystemError_LogicOutOverload = "ESystemError_LogicOutOverload";
            public const string ESystemError_LogicOutput = "ESystemError_LogicOutput";
            public const string ESystemError_LostPulsePerSecond = "ESystemError_LostPulsePerSecond";
            public const string ESystemError_LowLevelConfig = "ESystemError_LowLevelConfig";
            public const string ESystemError_LRClip = "ESystemError_LRClip";
            public const string ESystemError_MacroModeDisabled = "ESystemError_MacroModeDisabled";
            public const string ESystemError_MeteringRequired = "ESystemError_MeteringRequired";
            public const string ESystemError_MissingAnalogIOBoard = "ESystemError_MissingAnalogIOBoard";
            public const string ESystemError_MissingDigitalIOBoard = "ESystemError_MissingDigitalIOBoard";
            public const string ESystemError_ModeError = "ESystemError_ModeError";
            public const string ESystemError_ModelUnknown = "ESystemError_ModelUnknown";
            public const string ESystemError_NoConvertibleSources = "ESystemError_NoConvertibleSources";
            public const string ESystemError_NoGoose = "ESystemError_NoGoose";
            public const string ESystemError_OpenGroundDetector = "ESystemError_OpenGroundDetector";
            public const string ESystemError_OutOfBuffers = "ESystemError_OutOfBuffers";
            /// <summary>
            /// Six numbered over-temperature keys, each with its own property. Nothing here selects
            /// one by number, so a caller holding an index has to pick the matching property
            /// itself.
            /// </summary>
            public const string ESystemError_OverTemperature1 = "ESystemError_OverTemperature1";
            public const string ESystemError_OverTemperature2 = "ESystemError_OverTemperature2";
            public const string ESystemError_OverTemperature3 = "ESystemError_OverTemperature3";
            public const string ESystemError_OverTemperature4 = "ESystemError_OverTemperature4";
            public const string ESystemError_OverTemperature5 = "ESystemError_OverTemperature5";
            public const string ESystemError_OverTemperature6 = "ESystemError_OverTemperature6";
            public const string ESystemError_Rev0ProtocolRequired = "ESystemError_Rev0ProtocolRequired";
            public const string ESystemError_SlaveCableMissing = "ESystemError_SlaveCableMissing";
            public const string ESystemError_SlaveConfig = "ESystemError_SlaveConfig";
            public const string ESystemError_SlaveNotFound = "ESystemError_SlaveNotFound";
            public const string ESystemError_SourceDisabled = "ESystemError_SourceDisabled";
            public const string ESystemError_TimerMissing = "ESystemError_TimerMissing";
            public const string ESystemError_TwelveSourcesRequired = "ESystemError_TwelveSourcesRequired";
            public const string ESystemError_TwelveVoltFailMonitor = "ESystemError_TwelveVoltFailMonitor";
            public const string ESystemError_VMEBusTimeout = "ESystemError_VMEBusTimeout";
            public const string ESystemError_VoltageMonitor = "ESystemError_VoltageMonitor";
            public const string ESystemError_WaveformTransmitOutOfSynch = "ESystemError_WaveformTransmitOutOfSynch";
            /// <summary>
            /// This key and ESystemError_WaveFormUnderRun differ in spelling and letter case.
            /// Because lookups are case-sensitive, they resolve to two separate resource entries.
            /// </summary>
            public const string ESystemError_WaveformTransmitUnderrun = "ESystemError_WaveformTransmitUnderrun";
            public const string ESystemError_WaveFormUnderRun = "ESystemError_WaveFormUnderRun";
            /// <summary>
            /// InvalidSerialPort, PortMayBeInUse and SourceError are the only keys read through the
            /// formatting overload. Their resource texts may refer only to placeholder {0}, since
            /// each caller passes exactly one argument.
            /// </summary>
            public const string InvalidSerialPort = "InvalidSerialPort";
            public const string PortMayBeInUse = "PortMayBeInUse";
            public const string PortNotCreated = "PortNotCreated";
            public const string PortNotEnabled = "PortNotEnabled";
            /// <summary>
            /// Last key in the table. Keys added here also need a matching member on SR, because
            /// code outside this assembly cannot read Keys_SR directly.
            /// </summary>
            public const string SourceError = "SourceError";
        }

        /// <summary>
        /// Forwards straight to Keys_SR.Culture, so setting it here changes the culture used by
        /// every property and method below. Assigning CultureInfo.InvariantCulture pins lookups to
        /// the neutral resources regardless of the thread's UI culture.
        /// </summary>
        public static System.Globalization.CultureInfo Culture
        {get{return Keys_SR.Culture;} set{Keys_SR.Culture = value;}}

        /// <summary>
        /// Plain lookup with no arguments. If the resources lack this key, the property returns
        /// null rather than throwing, so a caller that formats or concatenates the result should
        /// allow for that.
        /// </summary>
        public static string CommunicationTimeout
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.CommunicationTimeout);
            }
        }

        /// <summary>
        /// Like every property below, this re-runs the lookup on each access, so holding the
        /// returned string keeps the text of the culture that was active when it was read.
        /// </summary>
        public static string EAIMError_NoError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EAIMError_NoError);
            }
        }

        /// <summary>
        /// Uses the plain GetString overload, so any braces in the resource text are returned
        /// literally rather than treated as placeholders.
        /// </summary>
        public static string EAIMError_RecordingAborted
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EAIMError_RecordingAborted);
            }
        }

        public static string EAIMError_RecordingMemoryNotAvailable
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EAIMError_RecordingMemoryNotAvailable);
            }
        }

        public static string EAIMError_SourceNameNotConfigured
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EAIMError_SourceNameNotConfigured);
            }
        }

        public static string EAIMError_SpecifiedTriggerChannelNotRecorded
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EAIMError_SpecifiedTriggerChannelNotRecorded);
            }
        }

        /// <summary>
        /// First member of the first _LONG/_SHORT pair. The two members of a pair may resolve
        /// through different cultures: if only the _LONG text is translated for a culture, the
        /// _SHORT text falls back to the neutral resources.
        /// </summary>
        public static string EHardwareOptions_F6001_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6001_LONG);
            }
        }

        /// <summary>
        /// Independent of the _LONG lookup above. Changing one text of the pair does not affect the
        /// other.
        /// </summary>
        public static string EHardwareOptions_F6001_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6001_SHORT);
            }
        }

        public static string EHardwareOptions_F6002_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6002_LONG);
            }
        }

        public static string EHardwareOptions_F6002_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6002_SHORT);
            }
        }

        public static string EHardwareOptions_F6003_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6003_LONG);
            }
        }

        public static string EHardwareOptions_F6003_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6003_SHORT);
            }
        }

        public static string EHardwareOptions_F6005_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6005_LONG);
            }
        }

        public static string EHardwareOptions_F6005_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6005_SHORT);
            }
        }

        public static string EHardwareOptions_F6010_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6010_LONG);
            }
        }

        public static string EHardwareOptions_F6010_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6010_SHORT);
            }
        }

        public static string EHardwareOptions_F6011_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6011_LONG);
            }
        }

        public static string EHardwareOptions_F6011_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6011_SHORT);
            }
        }

        public static string EHardwareOptions_F6020_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6020_LONG);
            }
        }

        public static string EHardwareOptions_F6020_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6020_SHORT);
            }
        }

        public static string EHardwareOptions_F6351_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6351_LONG);
            }
        }

        public static string EHardwareOptions_F6351_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6351_SHORT);
            }
        }

        public static string EHardwareOptions_F6800_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6800_LONG);
            }
        }

        public static string EHardwareOptions_F6800_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6800_SHORT);
            }
        }

        public static string EHardwareOptions_F6803_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6803_LONG);
            }
        }

        public static string EHardwareOptions_F6803_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6803_SHORT);
            }
        }

        public static string EHardwareOptions_F6810_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6810_LONG);
            }
        }

        public static string EHardwareOptions_F6810_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6810_SHORT);
            }
        }

        public static string EHardwareOptions_F6812_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6812_LONG);
            }
        }

        public static string EHardwareOptions_F6812_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6812_SHORT);
            }
        }

        public static string EHardwareOptions_F6816_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6816_LONG);
            }
        }

        public static string EHardwareOptions_F6816_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6816_SHORT);
            }
        }

        public static string EHardwareOptions_F6820_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6820_LONG);
            }
        }

        public static string EHardwareOptions_F6820_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6820_SHORT);
            }
        }

        public static string EHardwareOptions_F6825_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6825_LONG);
            }
        }

        public static string EHardwareOptions_F6825_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6825_SHORT);
            }
        }

        public static string EHardwareOptions_F6835_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6835_LONG);
            }
        }

        public static string EHardwareOptions_F6835_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6835_SHORT);
            }
        }

        public static string EHardwareOptions_F6841_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6841_LONG);
            }
        }

        public static string EHardwareOptions_F6841_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6841_SHORT);
            }
        }

        public static string EHardwareOptions_F6842_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6842_LONG);
            }
        }

        public static string EHardwareOptions_F6842_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6842_SHORT);
            }
        }

        public static string EHardwareOptions_F6843_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6843_LONG);
            }
        }

        public static string EHardwareOptions_F6843_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6843_SHORT);
            }
        }

        public static string EHardwareOptions_F6844_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6844_LONG);
            }
        }

        public static string EHardwareOptions_F6844_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6844_SHORT);
            }
        }

        public static string EHardwareOptions_F6845_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6845_LONG);
            }
        }

        public static string EHardwareOptions_F6845_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6845_SHORT);
            }
        }

        public static string EHardwareOptions_F6860_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6860_LONG);
            }
        }

        public static string EHardwareOptions_F6860_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6860_SHORT);
            }
        }

        public static string EHardwareOptions_F6865_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6865_LONG);
            }
        }

        public static string EHardwareOptions_F6865_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6865_SHORT);
            }
        }

        public static string EHardwareOptions_F6870_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6870_LONG);
            }
        }

        public static string EHardwareOptions_F6870_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6870_SHORT);
            }
        }

        public static string EHardwareOptions_F6871_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6871_LONG);
            }
        }

        public static string EHardwareOptions_F6871_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6871_SHORT);
            }
        }

        public static string EHardwareOptions_F6875_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6875_LONG);
            }
        }

        public static string EHardwareOptions_F6875_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6875_SHORT);
            }
        }

        public static string EHardwareOptions_F6885_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6885_LONG);
            }
        }

        public static string EHardwareOptions_F6885_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6885_SHORT);
            }
        }

        public static string EHardwareOptions_F6895_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6895_LONG);
            }
        }

        public static string EHardwareOptions_F6895_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6895_SHORT);
            }
        }

        public static string EHardwareOptions_F6909_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6909_LONG);
            }
        }

        public static string EHardwareOptions_F6909_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6909_SHORT);
            }
        }

        public static string EHardwareOptions_F6910_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6910_LONG);
            }
        }

        public static string EHardwareOptions_F6910_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6910_SHORT);
            }
        }

        public static string EHardwareOptions_F6920_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6920_LONG);
            }
        }

        public static string EHardwareOptions_F6920_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_F6920_SHORT);
            }
        }

        /// <summary>
        /// Fetched the same way as the numbered pairs. Which identifier leads a caller to this text
        /// is decided outside this class.
        /// </summary>
        public static string EHardwareOptions_Unknown_LONG
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_Unknown_LONG);
            }
        }

        public static string EHardwareOptions_Unknown_SHORT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EHardwareOptions_Unknown_SHORT);
            }
        }

        /// <summary>
        /// First of the three timer-status properties, each a direct lookup of its matching key.
        /// </summary>
        public static string EPtTimerStatus_Reset
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EPtTimerStatus_Reset);
            }
        }

        public static string EPtTimerStatus_Running
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EPtTimerStatus_Running);
            }
        }

        public static string EPtTimerStatus_Stopped
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EPtTimerStatus_Stopped);
            }
        }

        /// <summary>
        /// First of the four satellite-mode properties, each a direct lookup of its matching key.
        /// </summary>
        public static string ESatelliteMode_GpsNotReady
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESatelliteMode_GpsNotReady);
            }
        }

        public static string ESatelliteMode_GpsReady
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESatelliteMode_GpsReady);
            }
        }

        public static string ESatelliteMode_NoGpsInput
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESatelliteMode_NoGpsInput);
            }
        }

        public static string ESatelliteMode_NoGpsOption
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESatelliteMode_NoGpsOption);
            }
        }

        /// <summary>
        /// First of the thirteen source-error properties. These return fixed text; the
        /// source-specific message that takes a label is the SourceError method at the end of the
        /// class.
        /// </summary>
        public static string ESourceError_BatteryCurrentLimit
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_BatteryCurrentLimit);
            }
        }

        public static string ESourceError_BatteryPowerLimit
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_BatteryPowerLimit);
            }
        }

        public static string ESourceError_ClipFast
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_ClipFast);
            }
        }

        public static string ESourceError_ClipSlow
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_ClipSlow);
            }
        }

        public static string ESourceError_ClipSustain
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_ClipSustain);
            }
        }

        public static string ESourceError_DistortionDetection
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_DistortionDetection);
            }
        }

        public static string ESourceError_MissingHardware
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_MissingHardware);
            }
        }

        public static string ESourceError_PeakCurrent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_PeakCurrent);
            }
        }

        /// <summary>
        /// Resolves the ESourceError_SourceDisabled entry, not the ESystemError entry of the same
        /// suffix returned by ESystemError_SourceDisabled.
        /// </summary>
        public static string ESourceError_SourceDisabled
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_SourceDisabled);
            }
        }

        public static string ESourceError_SvSubscriptionLostPackets
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_SvSubscriptionLostPackets);
            }
        }

        public static string ESourceError_SvSubscriptionNoSamples
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_SvSubscriptionNoSamples);
            }
        }

        public static string ESourceError_SvSubscriptionOverflow
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_SvSubscriptionOverflow);
            }
        }

        /// <summary>
        /// The number is part of the key itself. Changing the wording in the resources does not
        /// rename the key, and renaming the key means changing the constant, this property and
        /// every resource file together.
        /// </summary>
        public static string ESourceError_TransientOver1500ms
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESourceError_TransientOver1500ms);
            }
        }

        /// <summary>
        /// First of the forty-three system-error properties, each a plain lookup of its matching
        /// constant.
        /// </summary>
        public static string ESystemError_AIMAbsent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_AIMAbsent);
            }
        }

        public static string ESystemError_BatteryPower
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_BatteryPower);
            }
        }

        public static string ESystemError_ControlPanelModeDisabled
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_ControlPanelModeDisabled);
            }
        }

        public static string ESystemError_CurrentMonitor
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_CurrentMonitor);
            }
        }

        public static string ESystemError_DetailedConfig
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_DetailedConfig);
            }
        }

        /// <summary>
        /// Unlike most names in this group, this key includes a model number. No EHardwareOptions
        /// key with that number appears in Keys_SR.
        /// </summary>
        public static string ESystemError_F6818Gone
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_F6818Gone);
            }
        }

        public static string ESystemError_FanFlowMonitor
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_FanFlowMonitor);
            }
        }

        public static string ESystemError_FrontPanelConfig
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_FrontPanelConfig);
            }
        }

        public static string ESystemError_HighVoltageHeartbeat
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_HighVoltageHeartbeat);
            }
        }

        public static string ESystemError_LogicOutOverload
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_LogicOutOverload);
            }
        }

        public static string ESystemError_LogicOutput
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_LogicOutput);
            }
        }

        public static string ESystemError_LostPulsePerSecond
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_LostPulsePerSecond);
            }
        }

        public static string ESystemError_LowLevelConfig
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_LowLevelConfig);
            }
        }

        public static string ESystemError_LRClip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_LRClip);
            }
        }

        public static string ESystemError_MacroModeDisabled
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_MacroModeDisabled);
            }
        }

        public static string ESystemError_MeteringRequired
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_MeteringRequired);
            }
        }

        public static string ESystemError_MissingAnalogIOBoard
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_MissingAnalogIOBoard);
            }
        }

        public static string ESystemError_MissingDigitalIOBoard
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_MissingDigitalIOBoard);
            }
        }

        public static string ESystemError_ModeError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_ModeError);
            }
        }

        public static string ESystemError_ModelUnknown
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_ModelUnknown);
            }
        }

        public static string ESystemError_NoConvertibleSources
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_NoConvertibleSources);
            }
        }

        public static string ESystemError_NoGoose
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_NoGoose);
            }
        }

        public static string ESystemError_OpenGroundDetector
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OpenGroundDetector);
            }
        }

        public static string ESystemError_OutOfBuffers
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OutOfBuffers);
            }
        }

        /// <summary>
        /// First of six numbered over-temperature properties. Each reads its own resource entry, so
        /// the six texts can be translated and worded independently.
        /// </summary>
        public static string ESystemError_OverTemperature1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OverTemperature1);
            }
        }

        public static string ESystemError_OverTemperature2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OverTemperature2);
            }
        }

        public static string ESystemError_OverTemperature3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OverTemperature3);
            }
        }

        public static string ESystemError_OverTemperature4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OverTemperature4);
            }
        }

        public static string ESystemError_OverTemperature5
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OverTemperature5);
            }
        }

        public static string ESystemError_OverTemperature6
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_OverTemperature6);
            }
        }

        public static string ESystemError_Rev0ProtocolRequired
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_Rev0ProtocolRequired);
            }
        }

        public static string ESystemError_SlaveCableMissing
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_SlaveCableMissing);
            }
        }

        public static string ESystemError_SlaveConfig
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_SlaveConfig);
            }
        }

        public static string ESystemError_SlaveNotFound
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_SlaveNotFound);
            }
        }

        /// <summary>
        /// Reads the ESystemError entry, which is separate from the one behind
        /// ESourceError_SourceDisabled.
        /// </summary>
        public static string ESystemError_SourceDisabled
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_SourceDisabled);
            }
        }

        public static string ESystemError_TimerMissing
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_TimerMissing);
            }
        }

        public static string ESystemError_TwelveSourcesRequired
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_TwelveSourcesRequired);
            }
        }

        public static string ESystemError_TwelveVoltFailMonitor
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_TwelveVoltFailMonitor);
            }
        }

        public static string ESystemError_VMEBusTimeout
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_VMEBusTimeout);
            }
        }

        public static string ESystemError_VoltageMonitor
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_VoltageMonitor);
            }
        }

        public static string ESystemError_WaveformTransmitOutOfSynch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_WaveformTransmitOutOfSynch);
            }
        }

        /// <summary>
        /// Resolves the WaveformTransmitUnderrun entry. The similarly named
        /// ESystemError_WaveFormUnderRun below reads a different entry.
        /// </summary>
        public static string ESystemError_WaveformTransmitUnderrun
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_WaveformTransmitUnderrun);
            }
        }

        /// <summary>
        /// Reads its own key, which differs in letter case from
        /// ESystemError_WaveformTransmitUnderrun and is therefore a separate resource entry.
        /// </summary>
        public static string ESystemError_WaveFormUnderRun
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ESystemError_WaveFormUnderRun);
            }
        }

        /// <summary>
        /// Plain property like CommunicationTimeout. It returns null for a missing key, unlike the
        /// three formatting methods that follow, which throw in that case.
        /// </summary>
        public static string PortNotCreated
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PortNotCreated);
            }
        }

        /// <summary>
        /// Fixed text with no arguments; any placeholder braces in the resource are returned as
        /// written.
        /// </summary>
        public static string PortNotEnabled
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PortNotEnabled);
            }
        }

                /// <summary>
                /// Wraps port in a one-element array and formats it into the resource text. For a
                /// text containing {0}, InvalidSerialPort("COM3") puts COM3 in its place. A null
                /// port becomes an empty string, and a missing resource entry makes string.Format
                /// throw ArgumentNullException.
                /// </summary>
                public static string InvalidSerialPort(string port)
        {
            return Keys_SR.GetString(Keys_SR.InvalidSerialPort,new object[]{port});
        }

                /// <summary>
                /// Same single-argument formatting as InvalidSerialPort. The text may use {0} for
                /// s, but a {1} would throw FormatException because only one argument is ever
                /// supplied.
                /// </summary>
                public static string PortMayBeInUse(string s)
        {
            return Keys_SR.GetString(Keys_SR.PortMayBeInUse,new object[]{s});
        }

                /// <summary>
                /// Inserts sourceLabel at {0} of the SourceError text, using the culture active at
                /// the time of the call. It is the only source-related member that takes a value;
                /// the ESourceError properties above return fixed text.
                /// </summary>
                public static string SourceError(string sourceLabel)
        {
            return Keys_SR.GetString(Keys_SR.SourceError,new object[]{sourceLabel});
        }
    }
}
