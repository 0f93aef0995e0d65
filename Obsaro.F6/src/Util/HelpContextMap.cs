/*
 * Turns members of the EProtestGRT enumeration into fixed numeric strings, and also exposes a set
 * of standalone string constants for direct use elsewhere. The private constants are reachable
 * only through GetProtestMacroHelpID, which picks one with a switch and returns it unchanged. The
 * public constants are not used by that method; callers read them by name. No state is kept, so
 * the method can be called at any time and in any order.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Util
{
    /// <summary>
    /// Keeps every value as a string rather than an int, so callers receive text they can pass on
    /// without converting it; a value with a leading zero or a non-digit would also be kept as
    /// written.
    /// </summary>
    public static class HelpContextMap
    {
        /// <summary>
        /// Private keys used only by the switch in GetProtestMacroHelpID. Each one is returned by
        /// exactly one case there, so adding a new enum mapping means adding both a constant here
        /// and a case below. The declaration order does not follow the numeric order; for example,
        /// the frequency key "349" is declared after the current key "348" and the voltage key
        /// "350".
        /// </summary>
        private const string HK_AutoSync = "254";
        private const string HK_CloseAngle = "263";
        private const string HK_BinarySearchCurrent = "257";
        private const string HK_BinarySearchVoltage = "258";
        private const string HK_ManualRampCurrent = "348";
        private const string HK_ManualRampVoltage = "350";
        private const string HK_ManualRampFrequency = "349";
        private const string HK_DoubleRampCurrent = "288";
        private const string HK_DoubleRampVoltage = "289";
        private const string HK_FrequencyDoubleRamp = "304";
        private const string HK_FrequencyRampTimeStart = "305";
        private const string HK_GoNoGoCurrent = "307";
        private const string HK_GoNoGoFrequency = "308";
        private const string HK_GoNoGoVoltage = "309";
        private const string HK_InductivePickupCurrent = "313";
        private const string HK_InductivePickupVoltage = "314";
        private const string HK_LinearRampCurrent = "338";
        private const string HK_LinearRampFrequency = "339";
        private const string HK_LinearRampVoltage = "341";
        private const string HK_LinearRampFrequencyStepped = "340";
        private const string HK_MaximumTorqueAngleCurrent = "351";
        private const string HK_MaximumTorqueAngleVoltage = "352";
        private const string HK_PhaseRotateCurrent = "372";
        private const string HK_PhaseRotateVoltage = "373";
        private const string HK_PhaseShiftCurrent = "374";
        private const string HK_PhaseShiftVoltage = "375";
        private const string HK_DifferentialCurrentPlot = "312";
        private const string HK_DifferentialVoltagePlot = "474";
        private const string HK_PulsedLinearRampCurrent = "387";
        private const string HK_PulsedLinearRampVoltage = "388";
        private const string HK_ReachBinarySearchCurrent = "389";
        private const string HK_ReachBinarySearchVoltage = "390";
        private const string HK_ReachLinearRampCurrent = "391";
        private const string HK_ReachLinearRampVoltage = "392";
        private const string HK_ReachPulsedLinearRampCurrent = "393";
        private const string HK_ReachPulsedLinearRampVoltage = "394";
        private const string HK_OperatingTimeFrequency = "360";
        private const string HK_OperatingTimeCurrent = "359";
        private const string HK_OperatingTimeVoltage = "362";
        private const string HK_OperatingTimePhase = "361";
        private const string HK_TimeOverCurrentCharPlot = "452";
        private const string HK_TimeVsFrequencyShiftCharPlot = "453";
        private const string HK_TimeVsPhaseShiftCharPlot = "454";
        private const string HK_TimeVsVoltageCharPlot = "455";
        /// <summary>
        /// These eight keys take the enum member's own name instead of a descriptive one, so the
        /// constant name matches the case label that returns it exactly.
        /// </summary>
        private const string HK_ZPLBOI = "485";
        private const string HK_ZPLBOV = "486";
        private const string HK_ZPLLRI = "487";
        private const string HK_ZPLLRV = "488";
        private const string HK_ZPLPRI = "489";
        private const string HK_ZPLPRV = "490";
        private const string HK_ZPXBOI = "491";
        private const string HK_ZPXBOV = "492";

        /// <summary>
        /// Public keys that are separate from the enum mapping. They are grouped by blank lines,
        /// and the method never returns any of them. Among all the private and public strings in
        /// this class, each value appears only once, so a returned key maps back to a single
        /// constant name.
        /// </summary>
        public const string HK_StateSimulation = "424";
        public const string HK_TransducerTest = "464";
        public const string HK_Playback = "466";
        public const string HK_SimpleResponseTest = "415";

        public const string HK_PdfStep = "371";
        public const string HK_DataEntryStep = "281";
        public const string HK_SpreadSheetStep = "423";
        public const string HK_DocumentStep = "287";
        public const string HK_Notes = "354";
        public const string HK_RecordingStep = "396";
        public const string HK_RecordingOnly = "395";

        public const string HK_BatterySimulatorControl = "256";
        public const string HK_DeviceParameters = "286";
        public const string HK_Instrument = "319";
        public const string HK_Calibration = "261";
        public const string HK_61850_SV = "53";

        public const string HK_TimeCharEditor = "451";
        public const string HK_PsxFileTools = "385";
        public const string HK_ProtestConverter = "274";

        public const string HK_Scripting = "280";
        public const string HK_UploadingFiles = "469";

        public const string HK_ReportSelectors = "402";
        public const string HK_ReportStyling = "403";
        public const string HK_ReportOverview = "404"; 

        public const string HK_ComplianceRetestPlanning = "268";
        public const string HK_ComplianceCategories = "266";
        public const string HK_Picklist = "377";

        public const string HK_UsersPrivileges = "473";
        public const string HK_Firmware = "298";

        public const string HK_CPOverview = "323";
        public const string HK_CPInputsAndOutputs = "316";
        public const string HK_CPTimers = "460";
        public const string HK_CPSymmetricalComponents = "430";
        public const string HK_Source = "418";

        /// <summary>
        /// Gets its result from one switch over eProTesTGRT and returns on the first matching case,
        /// so nothing after that case runs. For example, EProtestGRT.TIMEPH hits the
        /// HK_OperatingTimePhase case and gives "361", and EProtestGRT.CREEPF gives "349" through
        /// HK_ManualRampFrequency. A value with no case, including any member added to the enum
        /// later or any integer cast to the enum, falls through to the default case.
        /// </summary>
        public static string GetProtestMacroHelpID(EProtestGRT eProTesTGRT)
        { 
          switch (eProTesTGRT)
            {
                // The enum members mostly come in families that share a stem and end in I, V or F.
                // Each suffix is mapped on its own, so the current, voltage and frequency variants
                // of a family usually get different keys.
                case EProtestGRT.ASYNCH: return HK_AutoSync;
                case EProtestGRT.BSRHOI: return HK_BinarySearchCurrent;
                case EProtestGRT.BSRHOV: return HK_BinarySearchVoltage;
                case EProtestGRT.CLOSEA: return HK_CloseAngle;
                case EProtestGRT.CREEPF: return HK_ManualRampFrequency;
                case EProtestGRT.CREEPI: return HK_ManualRampCurrent;
                case EProtestGRT.CREEPV: return HK_ManualRampVoltage;
                case EProtestGRT.DRAMPI: return HK_DoubleRampCurrent;
                case EProtestGRT.DRAMPV: return HK_DoubleRampVoltage;
                case EProtestGRT.FRDRMP: return HK_FrequencyDoubleRamp;
                case EProtestGRT.FRRMPT: return HK_FrequencyRampTimeStart;
                case EProtestGRT.GONGOF: return HK_GoNoGoFrequency;
                case EProtestGRT.GONGOI: return HK_GoNoGoCurrent;
                case EProtestGRT.GONGOV: return HK_GoNoGoVoltage;
                case EProtestGRT.INDPUI: return HK_InductivePickupCurrent;
                case EProtestGRT.INDPUV: return HK_InductivePickupVoltage;
                case EProtestGRT.LRAMPF: return HK_LinearRampFrequency;
                case EProtestGRT.LRAMPI: return HK_LinearRampCurrent;
                case EProtestGRT.LRAMPV: return HK_LinearRampVoltage;
                case EProtestGRT.LRMPFS: return HK_LinearRampFrequencyStepped;
                case EProtestGRT.MAXTAI: return HK_MaximumTorqueAngleCurrent;
                case EProtestGRT.MAXTAV: return HK_MaximumTorqueAngleVoltage;
                case EProtestGRT.PHROTI: return HK_PhaseRotateCurrent;
                case EProtestGRT.PHROTV: return HK_PhaseRotateVoltage;
                case EProtestGRT.PHSFTI: return HK_PhaseShiftCurrent;
                case EProtestGRT.PHSFTV: return HK_PhaseShiftVoltage;
                // The two PLOT members map to keys that are not next to each other in the number
                // range, "312" and "474". A caller should not work out one key from the other by
                // adding or subtracting.
                case EProtestGRT.PLOTII: return HK_DifferentialCurrentPlot;
                case EProtestGRT.PLOTVV: return HK_DifferentialVoltagePlot;
                case EProtestGRT.PRAMPI: return HK_PulsedLinearRampCurrent;
                case EProtestGRT.PRAMPV: return HK_PulsedLinearRampVoltage;
                case EProtestGRT.RCHBOI: return HK_ReachBinarySearchCurrent;
                case EProtestGRT.RCHBOV: return HK_ReachBinarySearchVoltage;
                case EProtestGRT.RCHLRI: return HK_ReachLinearRampCurrent;
                case EProtestGRT.RCHLRV: return HK_ReachLinearRampVoltage;
                case EProtestGRT.RCHPRI: return HK_ReachPulsedLinearRampCurrent;
                case EProtestGRT.RCHPRV: return HK_ReachPulsedLinearRampVoltage;
                case EProtestGRT.TIMEF: return HK_OperatingTimeFrequency;
                case EProtestGRT.TIMEI: return HK_OperatingTimeCurrent;
                case EProtestGRT.TIMEPH: return HK_OperatingTimePhase;
                case EProtestGRT.TIMEV: return HK_OperatingTimeVoltage;
                // These four plot cases are not in the same order as their constants: TOVPLT comes
                // before TPHPLT and TFRPLT here, but its key "455" is the highest of the four.
                // Going by the case label, not by the position in the list, gives the right key.
                case EProtestGRT.TOCPLT: return HK_TimeOverCurrentCharPlot;
                case EProtestGRT.TOVPLT: return HK_TimeVsVoltageCharPlot;
                case EProtestGRT.TPHPLT: return HK_TimeVsPhaseShiftCharPlot;
                case EProtestGRT.TFRPLT: return HK_TimeVsFrequencyShiftCharPlot;
                case EProtestGRT.ZPLBOI: return HK_ZPLBOI;
                case EProtestGRT.ZPLBOV: return HK_ZPLBOV;
                case EProtestGRT.ZPLLRI: return HK_ZPLLRI;
                case EProtestGRT.ZPLLRV: return HK_ZPLLRV;
                case EProtestGRT.ZPLPRI: return HK_ZPLPRI;
                case EProtestGRT.ZPLPRV: return HK_ZPLPRV;
                case EProtestGRT.ZPXBOI: return HK_ZPXBOI;
                case EProtestGRT.ZPXBOV: return HK_ZPXBOV;
                // An unmapped value gives string.Empty rather than null or an exception. Callers
                // can test the result with string.IsNullOrEmpty to see whether a key was found,
                // and an unmapped value never stops the calling code.
                default: return string.Empty;
            }
        }
    }
}
