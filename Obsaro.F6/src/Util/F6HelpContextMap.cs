/*
 * Maps test types, dialogs and panels to help context IDs, which are held as decimal strings
 * rather than integers. The private constants are used only by the Protest macro lookup, while the
 * public ones can be reached from outside the class. GetProtestMacroHelpID switches on an
 * EProtestGRT value and returns the matching private constant. For CUSTOM it passes the
 * EPSTestStepType to GetCustomTestHelpID, which picks among a few public constants. Both lookups
 * keep no state and return string.Empty when nothing matches, so callers must treat an empty
 * result as "no help topic".
 */
using System.Xml.Serialization;
using System.IO;

using Obsaro.F6.Model;

namespace Obsaro.F6.Util
{
    /// <summary>
    /// Has no fields and builds nothing at run time: every member is a constant or a pure lookup,
    /// so calls need no instance and no set-up order.
    /// </summary>
    public static class F6HelpContextMap
    {
        #region Protest Macro Help Context IDs
        /// <summary>
        /// These private IDs serve GetProtestMacroHelpID alone. Its switch returns each of these 52
        /// constants from exactly one case, so renaming or removing one means editing that case
        /// too.
        /// </summary>
        private const string TestAutosynch = "254";
        private const string TestCloseAngleVoltageCurrent = "263";
        private const string TestBinarySearchCurrent = "257";
        private const string TestBinarySearchVoltage = "258";
        /// <summary>
        /// The manual ramp IDs are reached from the CREEPI, CREEPF and CREEPV cases, not from the
        /// LRAMP cases.
        /// </summary>
        private const string TestManualCurrentRamp = "348";
        private const string TestManualFrequencyRamp = "349";
        private const string TestManualVoltageRamp = "350";
        private const string TestDoubleRampCurrent = "288";
        private const string TestDoubleRampVoltage = "289";
        private const string TestFrequencyDoubleRamp = "304";
        private const string TestFrequencyRampTimeStart = "305";
        private const string TestGoNoGoCurrent = "307";
        private const string TestGoNoGoFrequency = "308";
        private const string TestGoNoGoVoltage = "309";
        private const string TestInductivePickupCurrent = "313";
        private const string TestInductivePickupVoltage = "314";
        private const string TestLinearRampCurrent = "338";
        private const string TestLinearRampFrequency = "339";
        private const string TestLinearRampFrequencyStepped = "340";
        private const string TestLinearRampVoltage = "341";
        private const string TestMaximumTorqueAngleCurrent = "351";
        private const string TestMaximumTorqueAngleVoltage = "352";
        private const string TestPhaseRotateCurrent = "372";
        private const string TestPhaseRotateVoltage = "373";
        private const string TestPhaseShiftCurrent = "374";
        private const string TestPhaseShiftVoltage = "375";
        /// <summary>
        /// The two differential plot IDs are far apart, 312 and 474, so neither can be derived from
        /// the other.
        /// </summary>
        private const string TestIVsIDiffCurrentPlot = "312";
        private const string TestVvsVDifferentialVoltagePlot = "474";
        private const string TestPulsedLinearRampCurrent = "387";
        private const string TestPulsedLinearRampVoltage = "388";
        private const string TestReachBinarySearchCurrent = "389";
        private const string TestReachBinarySearchVoltage = "390";
        private const string TestReachLinearRampCurrent = "391";
        private const string TestReachLinearRampVoltage = "392";
        private const string TestReachPulsedLinearRampCurrent = "393";
        private const string TestReachPulsedLinearRampVoltage = "394";
        private const string TestOperatingTimeCurrent = "359";
        private const string TestOperatingTimeFrequency = "360";
        private const string TestOperatingTimePhase = "361";
        private const string TestOperatingTimeVoltage = "362";
        private const string TestTimeOverCurrentCharPlot = "452";
        private const string TestTimeVsFrequencyShiftCharPlot = "453";
        private const string TestTimeVsPhaseShiftCharPlot = "454";
        private const string TestTimeVsVoltageCharPlot = "455";
        private const string TestZCPlotBinarySearchCurrent = "485";
        private const string TestZCPlotBinarySearchVoltage = "486";
        private const string TestZCPlotLinearRampCurrent = "487";
        private const string TestZCPlotLinearRampVoltage = "488";
        private const string TestZCPlotPulsedLinearRampCurrent = "489";
        private const string TestZCPlotPulsedLinearRampVoltage = "490";
        /// <summary>
        /// These last two are returned for ZPXBOI and ZPXBOV. They carry 491 and 492, the highest
        /// values in the private block.
        /// </summary>
        private const string TestZCWithExpectedValueBinarySearchCurrent = "491";
        private const string TestZVWithExpectedValueBinarySearchVoltage = "492";
        #endregion
        #region Protest Custom Tests Help Context IDs

        //Here are the generic F6 Tests
        public const string SteadyStateResponseBuilder = "415";
        /// <summary>
        /// From here on every ID is public. GetProtestMacroHelpID returns none of them except
        /// through the CUSTOM path, which uses only four.
        /// </summary>
        public const string TestStateSimulation = "424";
        public const string TestTransientPlayback = "466";

        //Here are the Protest Tests that are only available in F6
        public const string TestPdfForm = "371";
        /// <summary>
        /// Values are plain digit strings and are passed on as text; this class never parses them.
        /// </summary>
        public const string TestDataEntry = "281";
        public const string TestSpreadsheet = "423";
        public const string TestExternal = "523";
        public const string TestDocument = "287";

        public const string NotesSubtab = "354";

        //It is a single tab!
        #region ElementTests
        public const string TestCurrentCharacteristics = "500";
        /// <summary>
        /// TestCurrentCharacteristics through TestVoltsPerHzCharacteristics run consecutively from
        /// 500 to 511. TestLinearDoubleRampVPH shares the region but holds 525.
        /// </summary>
        public const string TestDifferentialCharacteristics = "501";
        public const string TestDifferentialTime = "502";
        public const string TestDirectional = "503";
        public const string TestFrequencyCharacteristics = "504";
        public const string TestImpedanceCharacteristics = "505";
        public const string TestImpedanceMaxTorque = "506";
        public const string TestImpedanceTime = "507";
        public const string TestPowerSwing2Machine = "508";
        public const string TestPowerSwingUserDefined = "509";
        public const string TestVoltageCharacteristics = "510";
        public const string TestVoltsPerHzCharacteristics = "511";
        public const string TestLinearDoubleRampVPH = "525";
        #endregion

        /// <summary>
        /// This is distinct from TestRecording further down, which holds 395; the two names give
        /// neighbouring but different IDs.
        /// </summary>
        public const string TestRecordingStep = "396";

        //Same tab as ElementTests
        public const string TestPTCT = "517";
        /// <summary>
        /// TestPMU (516) is declared after TestPTCT (517), so declaration order here does not
        /// follow value order.
        /// </summary>
        public const string TestPMU = "516";

        //4.2 Dynamic Tests
        public const string TestRateOfChangeOfCurrent = "518";
        /// <summary>
        /// Through GetCustomTestHelpID, the ROCOC, ROCOV and ROCOF step types resolve to 518, 519
        /// and 409. The frequency ID lies outside the 518–519 pair.
        /// </summary>
        public const string TestRateOfChangeOfVoltage = "519";
        public const string TestRateOfChangeOfFrequency = "409";

        public const string TestHarmonicRamp = "515";

        public const string TestTransducerMetering = "464";
        public const string TestRecording = "395";

        //Battery Sim is Only available in F6, it is a single dialog
        public const string TestBatterySim = "256";
        #endregion

        #region Instrument Context
        public const string DeviceParameters = "286";
        public const string InstrumentTab = "319";
        public const string InstrumentTools = "463";
        public const string InstCalibration = "261";
        /// <summary>
        /// This is the only two-digit value. If IDs are ever compared or sorted as strings, "53"
        /// orders after "529", because '3' beats '2' at the second character.
        /// </summary>
        public const string InstSampledValueSources = "53";
        #endregion

        #region Tools Context
        /// <summary>
        /// Tools IDs are scattered between 274 and 514 rather than consecutive, so a new entry
        /// cannot be inferred from its neighbours.
        /// </summary>
        public const string ToolsTimeChararacteristicsEditor = "451";
        public const string ToolsPSXFileTools = "385";
        public const string ToolsProtestConverter = "274";
        public const string ToolsF6TestConverter = "512";
        public const string ToolsScripting = "280";
        public const string ToolsVectorCalculator = "514";
        #endregion

        #region Reports Context
        /// <summary>
        /// The three report IDs run 402, 403 and 404 in declaration order.
        /// </summary>
        public const string ReportsReportSelectors = "402";
        public const string ReportsReportStyling = "403";
        public const string ReportsDataOverview = "404";
        #endregion

        #region INputs and Outputs Control Panel Context

        public const string ControlPanelOverview = "524";
        public const string CPInputsAndOutputs = "316";
        public const string F6ControlTimers = "323";

        public const string F6ControlSymmetricalComponents = "430";
        #endregion
        
        #region TestPlan Subtab Contexts

        public const string TestStepSourcesSubtab = "418";
        public const string InputsSubtab = "345";
        public const string OutputsSubtab = "346";
        public const string TestTimersSubtab = "460";

        /// <summary>
        /// ResultsHistoryTimers (443) is declared before ResultsHistoryRecordedSignals (442), again
        /// not in value order.
        /// </summary>
        public const string TestResultHistory = "406";
        public const string ResultsHistoryTimers = "443";
        public const string ResultsHistoryRecordedSignals = "442";

        public const string FormulaWizard = "302";

        #endregion
        #region File Tab Context
        public const string RelayFiles = "398";
        #endregion

        #region PowerDB Control Contexts
        /// <summary>
        /// This group runs from 526 to 536, one apart per entry. It follows directly after 523, 524
        /// and 525, which TestExternal, ControlPanelOverview and TestLinearDoubleRampVPH use above.
        /// </summary>
        public const string WorkAssignments = "526";
        public const string Notifications = "527";
        public const string ComplianceRetest = "528";
        public const string PBLSettings = "529";
        public const string Picklists = "530";
        public const string ComplianceCategories = "531";
        public const string UsersPrivileges = "532";
        public const string PBLHistory = "533";
        public const string TestInstruments = "534";
        public const string Firmware = "535";
        public const string BrowsePBLiteFiles = "536";
        #endregion

        /// <summary>
        /// ePSTestStepType is read only when eProTesTGRT is CUSTOM and is ignored for every other
        /// value. Any EProtestGRT value without a case, including one added to the enum later,
        /// falls through the switch and yields string.Empty. Examples: (LRAMPV, any step type)
        /// returns "341", and (CUSTOM, ROCOF) returns "409".
        /// </summary>
        public static string GetProtestMacroHelpID(EProtestGRT eProTesTGRT, EPSTestStepType ePSTestStepType)
        {
            // sID starts empty, so an unmatched value returns an empty string rather than null,
            // and callers can test its Length directly.
            string sID = string.Empty;

            // Each case assigns one constant and breaks, and no case falls into another, so the
            // order of the cases has no effect on the result.
            switch (eProTesTGRT)
            {
                case EProtestGRT.ASYNCH:
                    sID = TestAutosynch;
                    break;

                case EProtestGRT.BSRHOI:
                    sID = TestBinarySearchCurrent;
                    break;

                case EProtestGRT.BSRHOV:
                    sID = TestBinarySearchVoltage;
                    break;

                case EProtestGRT.CLOSEA:
                    sID = TestCloseAngleVoltageCurrent;
                    break;

                case EProtestGRT.CREEPF:
                    sID = TestManualFrequencyRamp;
                    break;

                case EProtestGRT.CREEPI:
                    sID = TestManualCurrentRamp;
                    break;

                case EProtestGRT.CREEPV:
                    sID = TestManualVoltageRamp;
                    break;

                case EProtestGRT.DRAMPI:
                    sID = TestDoubleRampCurrent;
                    break;

                case EProtestGRT.DRAMPV:
                    sID = TestDoubleRampVoltage;
                    break;

                case EProtestGRT.FRDRMP:
                    sID = TestFrequencyDoubleRamp;
                    break;

                case EProtestGRT.FRRMPT:
                    sID = TestFrequencyRampTimeStart;
                    break;

                case EProtestGRT.GONGOF:
                    sID = TestGoNoGoFrequency;
                    break;

                case EProtestGRT.GONGOI:
                    sID = TestGoNoGoCurrent;
                    break;

                case EProtestGRT.GONGOV:
                    sID = TestGoNoGoVoltage;
                    break;

                case EProtestGRT.INDPUI:
                    sID = TestInductivePickupCurrent;
                    break;

                case EProtestGRT.INDPUV:
                    sID = TestInductivePickupVoltage;
                    break;

                case EProtestGRT.LRAMPF:
                    sID = TestLinearRampFrequency;
                    break;

                case EProtestGRT.LRAMPI:
                    sID = TestLinearRampCurrent;
                    break;

                case EProtestGRT.LRAMPV:
                    sID = TestLinearRampVoltage;
                    break;

                // LRMPFS selects the stepped frequency ramp, 340, while LRAMPF above selects the
                // neighbouring 339.
                case EProtestGRT.LRMPFS:
                    sID = TestLinearRampFrequencyStepped;
                    break;

                case EProtestGRT.MAXTAI:
                    sID = TestMaximumTorqueAngleCurrent;
                    break;

                case EProtestGRT.MAXTAV:
                    sID = TestMaximumTorqueAngleVoltage;
                    break;

                case EProtestGRT.PHROTI:
                    sID = TestPhaseRotateCurrent;
                    break;

                case EProtestGRT.PHROTV:
                    sID = TestPhaseRotateVoltage;
                    break;

                case EProtestGRT.PHSFTI:
                    sID = TestPhaseShiftCurrent;
                    break;

                case EProtestGRT.PHSFTV:
                    sID = TestPhaseShiftVoltage;
                    break;

                case EProtestGRT.PLOTII:
                    sID = TestIVsIDiffCurrentPlot;
                    break;

                case EProtestGRT.PLOTVV:
                    sID = TestVvsVDifferentialVoltagePlot;
                    break;

                case EProtestGRT.PRAMPI:
                    sID = TestPulsedLinearRampCurrent;
                    break;

                case EProtestGRT.PRAMPV:
                    sID = TestPulsedLinearRampVoltage;
                    break;

                case EProtestGRT.RCHBOI:
                    sID = TestReachBinarySearchCurrent;
                    break;

                case EProtestGRT.RCHBOV:
                    sID = TestReachBinarySearchVoltage;
                    break;

                case EProtestGRT.RCHLRI:
                    sID = TestReachLinearRampCurrent;
                    break;

                case EProtestGRT.RCHLRV:
                    sID = TestReachLinearRampVoltage;
                    break;

                case EProtestGRT.RCHPRI:
                    sID = TestReachPulsedLinearRampCurrent;
                    break;

                case EProtestGRT.RCHPRV:
                    sID = TestReachPulsedLinearRampVoltage;
                    break;

                case EProtestGRT.TIMEF:
                    sID = TestOperatingTimeFrequency;
                    break;

                case EProtestGRT.TIMEI:
                    sID = TestOperatingTimeCurrent;
                    break;

                // TIMEPH maps to TestOperatingTimePhase (361), the only phase entry among the
                // operating time cases.
                case EProtestGRT.TIMEPH:
                    sID = TestOperatingTimePhase;
                    break;

                case EProtestGRT.TIMEV:
                    sID = TestOperatingTimeVoltage;
                    break;

                // These four plot cases are listed TOCPLT, TOVPLT, TPHPLT, TFRPLT and return 452,
                // 455, 454, 453, which is not the declaration order of the constants.
                case EProtestGRT.TOCPLT:
                    sID = TestTimeOverCurrentCharPlot;
                    break;

                case EProtestGRT.TOVPLT:
                    sID = TestTimeVsVoltageCharPlot;
                    break;

                case EProtestGRT.TPHPLT:
                    sID = TestTimeVsPhaseShiftCharPlot;
                    break;

                case EProtestGRT.TFRPLT:
                    sID = TestTimeVsFrequencyShiftCharPlot;
                    break;

                case EProtestGRT.ZPLBOI:
                    sID = TestZCPlotBinarySearchCurrent;
                    break;

                case EProtestGRT.ZPLBOV:
                    sID = TestZCPlotBinarySearchVoltage;
                    break;

                case EProtestGRT.ZPLLRI:
                    sID = TestZCPlotLinearRampCurrent;
                    break;

                case EProtestGRT.ZPLLRV:
                    sID = TestZCPlotLinearRampVoltage;
                    break;

                case EProtestGRT.ZPLPRI:
                    sID = TestZCPlotPulsedLinearRampCurrent;
                    break;

                case EProtestGRT.ZPLPRV:
                    sID = TestZCPlotPulsedLinearRampVoltage;
                    break;

                case EProtestGRT.ZPXBOI:
                    sID = TestZCWithExpectedValueBinarySearchCurrent;
                    break;

                case EProtestGRT.ZPXBOV:
                    sID = TestZVWithExpectedValueBinarySearchVoltage;
                    break;
                // This is the only case that reads the second parameter. A CUSTOM step whose type
                // GetCustomTestHelpID does not handle still ends up with string.Empty.
                case EProtestGRT.CUSTOM:
                    sID = GetCustomTestHelpID(ePSTestStepType);

                    break;
            }


            // Single exit point: whichever case ran, or none, sID holds the result, which may be
            // empty.
            return sID;
        }

        /// <summary>
        /// Only ROCOC, ROCOV, ROCOF and VperHzRamp resolve to an ID, and every other
        /// EPSTestStepType returns string.Empty. Being private, it is reached only through the
        /// CUSTOM case above. For example, VperHzRamp gives "525".
        /// </summary>
        private static string GetCustomTestHelpID(EPSTestStepType ePSTestStepType)
        {
            string sID = string.Empty;
            switch (ePSTestStepType)
            {
                case EPSTestStepType.ROCOC:
                    sID = TestRateOfChangeOfCurrent;
                    break;
                case EPSTestStepType.ROCOV:
                    sID = TestRateOfChangeOfVoltage;
                    break;
                case EPSTestStepType.ROCOF:
                    sID = TestRateOfChangeOfFrequency;
                    break;

                // VperHzRamp returns TestLinearDoubleRampVPH, a constant declared in the
                // ElementTests region rather than among the dynamic tests.
                case EPSTestStepType.VperHzRamp:
                    sID = TestLinearDoubleRampVPH;
                    break;

            }//End Switch ePSTestStepType

            // Unmatched step types reach here with sID still empty.
            return sID;
        }//End Method GetCustomTestHelpID

    }
}
