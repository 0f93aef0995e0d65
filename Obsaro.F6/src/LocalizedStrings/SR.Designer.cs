namespace Obsaro.F6.LocalizedStrings {
    public partial class SR {
        public static string ASYNC_TestPointType_HDR {
            get {
                return Keys_SR.GetString("ASYNC_TestPointType_HDR");
            }
        }
        
        public static string AbsMin {
            get {
                return Keys_SR.GetString("AbsMin");
            }
        }
        
        public static string Action {
            get {
                return Keys_SR.GetString("Action");
            }
        }
        
        public static string Action_Action {
            get {
                return Keys_SR.GetString("Action_Action");
            }
        }
        
        public static string Action_ActionOffset {
            get {
                return Keys_SR.GetString("Action_ActionOffset");
            }
        }
        
        public static string Action_ActionPlus_Symbol {
            get {
                return Keys_SR.GetString("Action_ActionPlus_Symbol");
            }
        }
        
        public static string Action_ActionTimes_Symbol {
            get {
                return Keys_SR.GetString("Action_ActionTimes_Symbol");
            }
        }
        
        public static string Action_CBClosingTime {
            get {
                return Keys_SR.GetString("Action_CBClosingTime");
            }
        }
        
        public static string Action_DurationOfLineAngle {
            get {
                return Keys_SR.GetString("Action_DurationOfLineAngle");
            }
        }
        
        public static string Action_InitialPhaseOffset {
            get {
                return Keys_SR.GetString("Action_InitialPhaseOffset");
            }
        }
        
        public static string Action_LineAngle {
            get {
                return Keys_SR.GetString("Action_LineAngle");
            }
        }
        
        public static string Action_MTAValue {
            get {
                return Keys_SR.GetString("Action_MTAValue");
            }
        }
        
        public static string Action_MaxOnTime {
            get {
                return Keys_SR.GetString("Action_MaxOnTime");
            }
        }
        
        public static string Action_MaxRampDuration {
            get {
                return Keys_SR.GetString("Action_MaxRampDuration");
            }
        }
        
        public static string Action_OffsetDuration {
            get {
                return Keys_SR.GetString("Action_OffsetDuration");
            }
        }
        
        public static string Action_OutputOperateTime {
            get {
                return Keys_SR.GetString("Action_OutputOperateTime");
            }
        }
        
        public static string Action_Preset {
            get {
                return Keys_SR.GetString("Action_Preset");
            }
        }
        
        public static string Action_PresetTimes_Symbol {
            get {
                return Keys_SR.GetString("Action_PresetTimes_Symbol");
            }
        }
        
        public static string Action_PulseDuration {
            get {
                return Keys_SR.GetString("Action_PulseDuration");
            }
        }
        
        public static string Action_RampRatePlusMinus {
            get {
                return Keys_SR.GetString("Action_RampRatePlusMinus");
            }
        }
        
        public static string Action_ResetTime {
            get {
                return Keys_SR.GetString("Action_ResetTime");
            }
        }
        
        public static string Action_SetPoint {
            get {
                return Keys_SR.GetString("Action_SetPoint");
            }
        }
        
        public static string Action_SlipFrequency {
            get {
                return Keys_SR.GetString("Action_SlipFrequency");
            }
        }
        
        public static string Action_SyncAttempts {
            get {
                return Keys_SR.GetString("Action_SyncAttempts");
            }
        }
        
        public static string Action_SystemFrequency {
            get {
                return Keys_SR.GetString("Action_SystemFrequency");
            }
        }
        
        public static string Action_SystemTimes_Symbol {
            get {
                return Keys_SR.GetString("Action_SystemTimes_Symbol");
            }
        }
        
        public static string Action_TapValue {
            get {
                return Keys_SR.GetString("Action_TapValue");
            }
        }
        
        public static string Action_TimeDial {
            get {
                return Keys_SR.GetString("Action_TimeDial");
            }
        }
        
        public static string Action_TimeDialNote {
            get {
                return Keys_SR.GetString("Action_TimeDialNote");
            }
        }
        
        public static string Action_Wait {
            get {
                return Keys_SR.GetString("Action_Wait");
            }
        }
        
        public static string AddPlanMenu_Advanced {
            get {
                return Keys_SR.GetString("AddPlanMenu_Advanced");
            }
        }
        
        public static string AddPlanMenu_AppendClipboard {
            get {
                return Keys_SR.GetString("AddPlanMenu_AppendClipboard");
            }
        }
        
        public static string AddPlanMenu_AppendClipboard_pl {
            get {
                return Keys_SR.GetString("AddPlanMenu_AppendClipboard_pl");
            }
        }
        
        public static string AddPlanMenu_AppendCopy {
            get {
                return Keys_SR.GetString("AddPlanMenu_AppendCopy");
            }
        }
        
        public static string AddPlanMenu_AppendCopy_pl {
            get {
                return Keys_SR.GetString("AddPlanMenu_AppendCopy_pl");
            }
        }
        
        public static string AddPlanMenu_AppendNew {
            get {
                return Keys_SR.GetString("AddPlanMenu_AppendNew");
            }
        }
        
        public static string AddPlanMenu_Basic {
            get {
                return Keys_SR.GetString("AddPlanMenu_Basic");
            }
        }
        
        public static string AddPlanMenu_InsertClipboard {
            get {
                return Keys_SR.GetString("AddPlanMenu_InsertClipboard");
            }
        }
        
        public static string AddPlanMenu_InsertClipboard_pl {
            get {
                return Keys_SR.GetString("AddPlanMenu_InsertClipboard_pl");
            }
        }
        
        public static string AddPlanMenu_InsertCopy {
            get {
                return Keys_SR.GetString("AddPlanMenu_InsertCopy");
            }
        }
        
        public static string AddPlanMenu_InsertCopy_pl {
            get {
                return Keys_SR.GetString("AddPlanMenu_InsertCopy_pl");
            }
        }
        
        public static string AddPlanMenu_InsertNew {
            get {
                return Keys_SR.GetString("AddPlanMenu_InsertNew");
            }
        }
        
        public static string AddPlanMenu_Wizards {
            get {
                return Keys_SR.GetString("AddPlanMenu_Wizards");
            }
        }
        
        public static string AddTestMenu_AppendClipboard {
            get {
                return Keys_SR.GetString("AddTestMenu_AppendClipboard");
            }
        }
        
        public static string AddTestMenu_AppendClipboard_pl {
            get {
                return Keys_SR.GetString("AddTestMenu_AppendClipboard_pl");
            }
        }
        
        public static string AddTestMenu_AppendCopy {
            get {
                return Keys_SR.GetString("AddTestMenu_AppendCopy");
            }
        }
        
        public static string AddTestMenu_AppendCopy_pl {
            get {
                return Keys_SR.GetString("AddTestMenu_AppendCopy_pl");
            }
        }
        
        public static string AddTestMenu_CPDefault {
            get {
                return Keys_SR.GetString("AddTestMenu_CPDefault");
            }
        }
        
        public static string AddTestMenu_CPEmpty {
            get {
                return Keys_SR.GetString("AddTestMenu_CPEmpty");
            }
        }
        
        public static string AddTestMenu_CPF6x {
            get {
                return Keys_SR.GetString("AddTestMenu_CPF6x");
            }
        }
        
        public static string AddTestMenu_CPImportProtSuiteCPFile {
            get {
                return Keys_SR.GetString("AddTestMenu_CPImportProtSuiteCPFile");
            }
        }
        
        public static string AddTestMenu_FunctionTests {
            get {
                return Keys_SR.GetString("AddTestMenu_FunctionTests");
            }
        }
        
        public static string AddTestMenu_InfoGroup {
            get {
                return Keys_SR.GetString("AddTestMenu_InfoGroup");
            }
        }
        
        public static string AddTestMenu_InsertClipboard {
            get {
                return Keys_SR.GetString("AddTestMenu_InsertClipboard");
            }
        }
        
        public static string AddTestMenu_InsertCopy {
            get {
                return Keys_SR.GetString("AddTestMenu_InsertCopy");
            }
        }
        
        public static string AddTestMenu_InstrumentGroup {
            get {
                return Keys_SR.GetString("AddTestMenu_InstrumentGroup");
            }
        }
        
        public static string AddTestMenu_PL4 {
            get {
                return Keys_SR.GetString("AddTestMenu_PL4");
            }
        }
        
        public static string AddTestMenu_PmuGroup {
            get {
                return Keys_SR.GetString("AddTestMenu_PmuGroup");
            }
        }
        
        public static string AddTestMenu_PmuIndividualTests {
            get {
                return Keys_SR.GetString("AddTestMenu_PmuIndividualTests");
            }
        }
        
        public static string AddTestMenu_PmuParentItem {
            get {
                return Keys_SR.GetString("AddTestMenu_PmuParentItem");
            }
        }
        
        public static string AddTestMenu_PowerModelTGF {
            get {
                return Keys_SR.GetString("AddTestMenu_PowerModelTGF");
            }
        }
        
        public static string AddTestMenu_PowerModelTransformer {
            get {
                return Keys_SR.GetString("AddTestMenu_PowerModelTransformer");
            }
        }
        
        public static string AddTestMenu_PowerModelTransmission {
            get {
                return Keys_SR.GetString("AddTestMenu_PowerModelTransmission");
            }
        }
        
        public static string AddTestMenu_ProTestMacro {
            get {
                return Keys_SR.GetString("AddTestMenu_ProTestMacro");
            }
        }
        
        public static string AddTestMenu_SS1SS2 {
            get {
                return Keys_SR.GetString("AddTestMenu_SS1SS2");
            }
        }
        
        public static string AddTestMenu_SSimEmpty {
            get {
                return Keys_SR.GetString("AddTestMenu_SSimEmpty");
            }
        }
        
        public static string AddTestMenu_SpecializedGroup {
            get {
                return Keys_SR.GetString("AddTestMenu_SpecializedGroup");
            }
        }
        
        public static string AddTestMenu_TransComtrade {
            get {
                return Keys_SR.GetString("AddTestMenu_TransComtrade");
            }
        }
        
        public static string AddTestMenu_TransEmpty {
            get {
                return Keys_SR.GetString("AddTestMenu_TransEmpty");
            }
        }
        
        public static string AddTestMenu_TransWinPB {
            get {
                return Keys_SR.GetString("AddTestMenu_TransWinPB");
            }
        }
        
        public static string AddTestMenu_TransWinSS {
            get {
                return Keys_SR.GetString("AddTestMenu_TransWinSS");
            }
        }
        
        public static string AddTestPointsMenu_ArcAngle {
            get {
                return Keys_SR.GetString("AddTestPointsMenu_ArcAngle");
            }
        }
        
        public static string AddTestPointsMenu_StepValueOrCount {
            get {
                return Keys_SR.GetString("AddTestPointsMenu_StepValueOrCount");
            }
        }
        
        public static string AdvEdit_Copy {
            get {
                return Keys_SR.GetString("AdvEdit_Copy");
            }
        }
        
        public static string AdvEdit_Count {
            get {
                return Keys_SR.GetString("AdvEdit_Count");
            }
        }
        
        public static string AdvEdit_Insert {
            get {
                return Keys_SR.GetString("AdvEdit_Insert");
            }
        }
        
        public static string AdvEdit_InsertAtEnd {
            get {
                return Keys_SR.GetString("AdvEdit_InsertAtEnd");
            }
        }
        
        public static string AdvEdit_Move {
            get {
                return Keys_SR.GetString("AdvEdit_Move");
            }
        }
        
        public static string AnalogRange_RMS {
            get {
                return Keys_SR.GetString("AnalogRange_RMS");
            }
        }
        
        public static string Angle {
            get {
                return Keys_SR.GetString("Angle");
            }
        }
        
        public static string AxisMenuItem_Aspect11 {
            get {
                return Keys_SR.GetString("AxisMenuItem_Aspect11");
            }
        }
        
        public static string AxisMenuItem_AutoScaleAll {
            get {
                return Keys_SR.GetString("AxisMenuItem_AutoScaleAll");
            }
        }
        
        public static string AxisMenuItem_AutoScaleX {
            get {
                return Keys_SR.GetString("AxisMenuItem_AutoScaleX");
            }
        }
        
        public static string AxisMenuItem_AutoScaleY {
            get {
                return Keys_SR.GetString("AxisMenuItem_AutoScaleY");
            }
        }
        
        public static string AxisMenuItem_LogLog {
            get {
                return Keys_SR.GetString("AxisMenuItem_LogLog");
            }
        }
        
        public static string AxisMenuItem_LogX {
            get {
                return Keys_SR.GetString("AxisMenuItem_LogX");
            }
        }
        
        public static string AxisMenuItem_LogY {
            get {
                return Keys_SR.GetString("AxisMenuItem_LogY");
            }
        }
        
        public static string AxisMenuItem_ManualX {
            get {
                return Keys_SR.GetString("AxisMenuItem_ManualX");
            }
        }
        
        public static string AxisMenuItem_ManualY {
            get {
                return Keys_SR.GetString("AxisMenuItem_ManualY");
            }
        }
        
        public static string BtnPhaseRotate {
            get {
                return Keys_SR.GetString("BtnPhaseRotate");
            }
        }
        
        public static string Btn_UserScript_Settings {
            get {
                return Keys_SR.GetString("Btn_UserScript_Settings");
            }
        }
        
        public static string Build {
            get {
                return Keys_SR.GetString("Build");
            }
        }
        
        public static string CPTest_Trigger {
            get {
                return Keys_SR.GetString("CPTest_Trigger");
            }
        }
        
        public static string CPUID {
            get {
                return Keys_SR.GetString("CPUID");
            }
        }
        
        public static string Cal_AIM {
            get {
                return Keys_SR.GetString("Cal_AIM");
            }
        }
        
        public static string Cal_AIMCalibration_Calibrating {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_Calibrating");
            }
        }
        
        public static string Cal_AIMCalibration_CheckLogicInput {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_CheckLogicInput");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorDACVoltage {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorDACVoltage");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorInitialOffset {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorInitialOffset");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorMeasurement {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorMeasurement");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorNoDAC {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorNoDAC");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorOffsetOutofBounds {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorOffsetOutofBounds");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorRawData {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorRawData");
            }
        }
        
        public static string Cal_AIMCalibration_ErrorWritingEEPROM {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_ErrorWritingEEPROM");
            }
        }
        
        public static string Cal_AIMCalibration_HighPrompt {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_HighPrompt");
            }
        }
        
        public static string Cal_AIMCalibration_InvalidRange {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_InvalidRange");
            }
        }
        
        public static string Cal_AIMCalibration_LogChannel {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_LogChannel");
            }
        }
        
        public static string Cal_AIMCalibration_LogResults {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_LogResults");
            }
        }
        
        public static string Cal_AIMCalibration_LowPrompt {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_LowPrompt");
            }
        }
        
        public static string Cal_AIMCalibration_RetestingChanRange {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_RetestingChanRange");
            }
        }
        
        public static string Cal_AIMCalibration_TestDescription {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_TestDescription");
            }
        }
        
        public static string Cal_AIMCalibration_TestingChanRange {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_TestingChanRange");
            }
        }
        
        public static string Cal_AIMCalibration_TestingComplete {
            get {
                return Keys_SR.GetString("Cal_AIMCalibration_TestingComplete");
            }
        }
        
        public static string Cal_AmpRange {
            get {
                return Keys_SR.GetString("Cal_AmpRange");
            }
        }
        
        public static string Cal_Amplifier {
            get {
                return Keys_SR.GetString("Cal_Amplifier");
            }
        }
        
        public static string Cal_AmplifierTestingComplete {
            get {
                return Keys_SR.GetString("Cal_AmplifierTestingComplete");
            }
        }
        
        public static string Cal_AsCalibrated {
            get {
                return Keys_SR.GetString("Cal_AsCalibrated");
            }
        }
        
        public static string Cal_AsFound {
            get {
                return Keys_SR.GetString("Cal_AsFound");
            }
        }
        
        public static string Cal_Battery {
            get {
                return Keys_SR.GetString("Cal_Battery");
            }
        }
        
        public static string Cal_CalibrationError {
            get {
                return Keys_SR.GetString("Cal_CalibrationError");
            }
        }
        
        public static string Cal_CalibrationErrorCheckCables {
            get {
                return Keys_SR.GetString("Cal_CalibrationErrorCheckCables");
            }
        }
        
        public static string Cal_CannotSetBackAmplitude {
            get {
                return Keys_SR.GetString("Cal_CannotSetBackAmplitude");
            }
        }
        
        public static string Cal_ConfiguringInstrument {
            get {
                return Keys_SR.GetString("Cal_ConfiguringInstrument");
            }
        }
        
        public static string Cal_DCMeter {
            get {
                return Keys_SR.GetString("Cal_DCMeter");
            }
        }
        
        public static string Cal_Dialog_SelectAll {
            get {
                return Keys_SR.GetString("Cal_Dialog_SelectAll");
            }
        }
        
        public static string Cal_Dialog_SelectNone {
            get {
                return Keys_SR.GetString("Cal_Dialog_SelectNone");
            }
        }
        
        public static string Cal_Error_InvalidAssembly {
            get {
                return Keys_SR.GetString("Cal_Error_InvalidAssembly");
            }
        }
        
        public static string Cal_Error_VAFailedOff {
            get {
                return Keys_SR.GetString("Cal_Error_VAFailedOff");
            }
        }
        
        public static string Cal_Error_VAFailedOn {
            get {
                return Keys_SR.GetString("Cal_Error_VAFailedOn");
            }
        }
        
        public static string Cal_F6kInfo_CalibrationDue {
            get {
                return Keys_SR.GetString("Cal_F6kInfo_CalibrationDue");
            }
        }
        
        public static string Cal_F6kInfo_ErrorSavingInstrument {
            get {
                return Keys_SR.GetString("Cal_F6kInfo_ErrorSavingInstrument");
            }
        }
        
        public static string Cal_Frequency {
            get {
                return Keys_SR.GetString("Cal_Frequency");
            }
        }
        
        public static string Cal_Frequency_CapturingResults {
            get {
                return Keys_SR.GetString("Cal_Frequency_CapturingResults");
            }
        }
        
        public static string Cal_Frequency_ErrorFrequencyRead {
            get {
                return Keys_SR.GetString("Cal_Frequency_ErrorFrequencyRead");
            }
        }
        
        public static string Cal_Frequency_FrequencyAsCalibrated {
            get {
                return Keys_SR.GetString("Cal_Frequency_FrequencyAsCalibrated");
            }
        }
        
        public static string Cal_Frequency_FrequencyAsFound {
            get {
                return Keys_SR.GetString("Cal_Frequency_FrequencyAsFound");
            }
        }
        
        public static string Cal_Frequency_InfoConfig {
            get {
                return Keys_SR.GetString("Cal_Frequency_InfoConfig");
            }
        }
        
        public static string Cal_Frequency_Log {
            get {
                return Keys_SR.GetString("Cal_Frequency_Log");
            }
        }
        
        public static string Cal_Frequency_ReadingFrequencyNofM {
            get {
                return Keys_SR.GetString("Cal_Frequency_ReadingFrequencyNofM");
            }
        }
        
        public static string Cal_Frequency_TestPrompt {
            get {
                return Keys_SR.GetString("Cal_Frequency_TestPrompt");
            }
        }
        
        public static string Cal_High {
            get {
                return Keys_SR.GetString("Cal_High");
            }
        }
        
        public static string Cal_Log_InfoTestResults {
            get {
                return Keys_SR.GetString("Cal_Log_InfoTestResults");
            }
        }
        
        public static string Cal_Log_TestResultsData {
            get {
                return Keys_SR.GetString("Cal_Log_TestResultsData");
            }
        }
        
        public static string Cal_LogicInput {
            get {
                return Keys_SR.GetString("Cal_LogicInput");
            }
        }
        
        public static string Cal_LogicOutput {
            get {
                return Keys_SR.GetString("Cal_LogicOutput");
            }
        }
        
        public static string Cal_LogicTiming {
            get {
                return Keys_SR.GetString("Cal_LogicTiming");
            }
        }
        
        public static string Cal_Low {
            get {
                return Keys_SR.GetString("Cal_Low");
            }
        }
        
        public static string Cal_ManualRebootPrompt {
            get {
                return Keys_SR.GetString("Cal_ManualRebootPrompt");
            }
        }
        
        public static string Cal_MeterCalibration_CalibNotWritten {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_CalibNotWritten");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorADOverrange {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorADOverrange");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorADReset {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorADReset");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorADResetOffsetNot0 {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorADResetOffsetNot0");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorBadDACCurrent {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorBadDACCurrent");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorBadDACVoltage {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorBadDACVoltage");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorDAC {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorDAC");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorDivideBy0 {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorDivideBy0");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorGainWrite {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorGainWrite");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorInvalidGain {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorInvalidGain");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorMeasuredVsAD {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorMeasuredVsAD");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorOffsetWrite {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorOffsetWrite");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorOutsideLimits {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorOutsideLimits");
            }
        }
        
        public static string Cal_MeterCalibration_ErrorResetCheck {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_ErrorResetCheck");
            }
        }
        
        public static string Cal_MeterCalibration_GainHighNotWritten {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_GainHighNotWritten");
            }
        }
        
        public static string Cal_MeterCalibration_GainLowNotWritten {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_GainLowNotWritten");
            }
        }
        
        public static string Cal_MeterCalibration_GetInfoAmmeter {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_GetInfoAmmeter");
            }
        }
        
        public static string Cal_MeterCalibration_GetInfoVoltmeter {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_GetInfoVoltmeter");
            }
        }
        
        public static string Cal_MeterCalibration_OffsetHighNotWritten {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_OffsetHighNotWritten");
            }
        }
        
        public static string Cal_MeterCalibration_OffsetLowNotWritten {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_OffsetLowNotWritten");
            }
        }
        
        public static string Cal_MeterCalibration_PromptAmmeter {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_PromptAmmeter");
            }
        }
        
        public static string Cal_MeterCalibration_PromptVoltmeter {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_PromptVoltmeter");
            }
        }
        
        public static string Cal_MeterCalibration_TestingAmmeter {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_TestingAmmeter");
            }
        }
        
        public static string Cal_MeterCalibration_TestingComplete {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_TestingComplete");
            }
        }
        
        public static string Cal_MeterCalibration_TestingVoltmeter {
            get {
                return Keys_SR.GetString("Cal_MeterCalibration_TestingVoltmeter");
            }
        }
        
        public static string Cal_Mid {
            get {
                return Keys_SR.GetString("Cal_Mid");
            }
        }
        
        public static string Cal_Minus {
            get {
                return Keys_SR.GetString("Cal_Minus");
            }
        }
        
        public static string Cal_Offset {
            get {
                return Keys_SR.GetString("Cal_Offset");
            }
        }
        
        public static string Cal_Performance_BatteryTestComplete {
            get {
                return Keys_SR.GetString("Cal_Performance_BatteryTestComplete");
            }
        }
        
        public static string Cal_Performance_BatteryVoltageDescription {
            get {
                return Keys_SR.GetString("Cal_Performance_BatteryVoltageDescription");
            }
        }
        
        public static string Cal_Performance_BatteryVoltagePrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_BatteryVoltagePrompt");
            }
        }
        
        public static string Cal_Performance_ErrorBatteryTurnOff {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorBatteryTurnOff");
            }
        }
        
        public static string Cal_Performance_ErrorBatteryTurnOn {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorBatteryTurnOn");
            }
        }
        
        public static string Cal_Performance_ErrorCurrentPrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorCurrentPrompt");
            }
        }
        
        public static string Cal_Performance_ErrorCurrentTitle {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorCurrentTitle");
            }
        }
        
        public static string Cal_Performance_ErrorLogicOutputPrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorLogicOutputPrompt");
            }
        }
        
        public static string Cal_Performance_ErrorLogicOutputTitle {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorLogicOutputTitle");
            }
        }
        
        public static string Cal_Performance_ErrorTimersMissingStop {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorTimersMissingStop");
            }
        }
        
        public static string Cal_Performance_ErrorVoltagePrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorVoltagePrompt");
            }
        }
        
        public static string Cal_Performance_ErrorVoltageTitle {
            get {
                return Keys_SR.GetString("Cal_Performance_ErrorVoltageTitle");
            }
        }
        
        public static string Cal_Performance_Error_MissingStartPulse {
            get {
                return Keys_SR.GetString("Cal_Performance_Error_MissingStartPulse");
            }
        }
        
        public static string Cal_Performance_FrequencyTestDone {
            get {
                return Keys_SR.GetString("Cal_Performance_FrequencyTestDone");
            }
        }
        
        public static string Cal_Performance_LogBattery125VResults {
            get {
                return Keys_SR.GetString("Cal_Performance_LogBattery125VResults");
            }
        }
        
        public static string Cal_Performance_LogBattery250VResults {
            get {
                return Keys_SR.GetString("Cal_Performance_LogBattery250VResults");
            }
        }
        
        public static string Cal_Performance_LogBattery300VResults {
            get {
                return Keys_SR.GetString("Cal_Performance_LogBattery300VResults");
            }
        }
        
        public static string Cal_Performance_LogBattery48VResults {
            get {
                return Keys_SR.GetString("Cal_Performance_LogBattery48VResults");
            }
        }
        
        public static string Cal_Performance_LogLogicInputCurrent {
            get {
                return Keys_SR.GetString("Cal_Performance_LogLogicInputCurrent");
            }
        }
        
        public static string Cal_Performance_LogLogicInputVoltage {
            get {
                return Keys_SR.GetString("Cal_Performance_LogLogicInputVoltage");
            }
        }
        
        public static string Cal_Performance_LogLogicOutput {
            get {
                return Keys_SR.GetString("Cal_Performance_LogLogicOutput");
            }
        }
        
        public static string Cal_Performance_LogTimer {
            get {
                return Keys_SR.GetString("Cal_Performance_LogTimer");
            }
        }
        
        public static string Cal_Performance_LogicInTestDescription {
            get {
                return Keys_SR.GetString("Cal_Performance_LogicInTestDescription");
            }
        }
        
        public static string Cal_Performance_LogicInTestPrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_LogicInTestPrompt");
            }
        }
        
        public static string Cal_Performance_LogicOutTestDescription {
            get {
                return Keys_SR.GetString("Cal_Performance_LogicOutTestDescription");
            }
        }
        
        public static string Cal_Performance_LogicOutTestPrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_LogicOutTestPrompt");
            }
        }
        
        public static string Cal_Performance_LogicTimingDescription {
            get {
                return Keys_SR.GetString("Cal_Performance_LogicTimingDescription");
            }
        }
        
        public static string Cal_Performance_LogicTimingPrompt {
            get {
                return Keys_SR.GetString("Cal_Performance_LogicTimingPrompt");
            }
        }
        
        public static string Cal_Performance_MeasuringLogicInCurrent {
            get {
                return Keys_SR.GetString("Cal_Performance_MeasuringLogicInCurrent");
            }
        }
        
        public static string Cal_Performance_MeasuringLogicInVolts {
            get {
                return Keys_SR.GetString("Cal_Performance_MeasuringLogicInVolts");
            }
        }
        
        public static string Cal_Performance_MeasuringLogicOutput {
            get {
                return Keys_SR.GetString("Cal_Performance_MeasuringLogicOutput");
            }
        }
        
        public static string Cal_Performance_MeasuringLogicTimer {
            get {
                return Keys_SR.GetString("Cal_Performance_MeasuringLogicTimer");
            }
        }
        
        public static string Cal_Performance_Running125VTest {
            get {
                return Keys_SR.GetString("Cal_Performance_Running125VTest");
            }
        }
        
        public static string Cal_Performance_Running250VTest {
            get {
                return Keys_SR.GetString("Cal_Performance_Running250VTest");
            }
        }
        
        public static string Cal_Performance_Running300VTest {
            get {
                return Keys_SR.GetString("Cal_Performance_Running300VTest");
            }
        }
        
        public static string Cal_Performance_Running48VTest {
            get {
                return Keys_SR.GetString("Cal_Performance_Running48VTest");
            }
        }
        
        public static string Cal_Plus {
            get {
                return Keys_SR.GetString("Cal_Plus");
            }
        }
        
        public static string Cal_PrintedOn {
            get {
                return Keys_SR.GetString("Cal_PrintedOn");
            }
        }
        
        public static string Cal_RebootingInstrument {
            get {
                return Keys_SR.GetString("Cal_RebootingInstrument");
            }
        }
        
        public static string Cal_TestCancel {
            get {
                return Keys_SR.GetString("Cal_TestCancel");
            }
        }
        
        public static string Cal_TestComplete {
            get {
                return Keys_SR.GetString("Cal_TestComplete");
            }
        }
        
        public static string Cal_TestFail {
            get {
                return Keys_SR.GetString("Cal_TestFail");
            }
        }
        
        public static string Cal_TestPass {
            get {
                return Keys_SR.GetString("Cal_TestPass");
            }
        }
        
        public static string Cal_Test_CancelTest {
            get {
                return Keys_SR.GetString("Cal_Test_CancelTest");
            }
        }
        
        public static string Cal_Test_CancellingTests {
            get {
                return Keys_SR.GetString("Cal_Test_CancellingTests");
            }
        }
        
        public static string Cal_Test_StoppingTests {
            get {
                return Keys_SR.GetString("Cal_Test_StoppingTests");
            }
        }
        
        public static string Cal_Testing {
            get {
                return Keys_SR.GetString("Cal_Testing");
            }
        }
        
        public static string Cal_TurningOnVoltageSources {
            get {
                return Keys_SR.GetString("Cal_TurningOnVoltageSources");
            }
        }
        
        public static string Cal_VoltageRange {
            get {
                return Keys_SR.GetString("Cal_VoltageRange");
            }
        }
        
        public static string Cal_Warning_Heading {
            get {
                return Keys_SR.GetString("Cal_Warning_Heading");
            }
        }
        
        public static string Cal_WizardDialog_Calibration {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Calibration");
            }
        }
        
        public static string Cal_WizardDialog_CancellingTest {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_CancellingTest");
            }
        }
        
        public static string Cal_WizardDialog_CheckBatteryPrompt {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_CheckBatteryPrompt");
            }
        }
        
        public static string Cal_WizardDialog_CheckBatteryTitle {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_CheckBatteryTitle");
            }
        }
        
        public static string Cal_WizardDialog_CreateFilePrompt {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_CreateFilePrompt");
            }
        }
        
        public static string Cal_WizardDialog_CreateFileTitle {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_CreateFileTitle");
            }
        }
        
        public static string Cal_WizardDialog_EnterCompanyName {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_EnterCompanyName");
            }
        }
        
        public static string Cal_WizardDialog_EnterFilename {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_EnterFilename");
            }
        }
        
        public static string Cal_WizardDialog_ErrorRedoPrompt {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ErrorRedoPrompt");
            }
        }
        
        public static string Cal_WizardDialog_ErrorRedoTitle {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ErrorRedoTitle");
            }
        }
        
        public static string Cal_WizardDialog_ErrorSystemMessage {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ErrorSystemMessage");
            }
        }
        
        public static string Cal_WizardDialog_ErrorsDetected {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ErrorsDetected");
            }
        }
        
        public static string Cal_WizardDialog_ExcelOpenFileSearch {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ExcelOpenFileSearch");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_AssetNumber {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_AssetNumber");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_BatteryStat {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_BatteryStat");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_CheckBatt {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_CheckBatt");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_LineFreq {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_LineFreq");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_SetDateTime {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_SetDateTime");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_Title {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_Title");
            }
        }
        
        public static string Cal_WizardDialog_F6080Details_UnitDateTime {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080Details_UnitDateTime");
            }
        }
        
        public static string Cal_WizardDialog_F6080_Details_SerialNumber {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6080_Details_SerialNumber");
            }
        }
        
        public static string Cal_WizardDialog_F6150Details_AssetNumber {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6150Details_AssetNumber");
            }
        }
        
        public static string Cal_WizardDialog_F6150Details_LastCalDate {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6150Details_LastCalDate");
            }
        }
        
        public static string Cal_WizardDialog_F6150Details_SNMatch {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6150Details_SNMatch");
            }
        }
        
        public static string Cal_WizardDialog_F6150Details_SerialNum {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6150Details_SerialNum");
            }
        }
        
        public static string Cal_WizardDialog_F6150Details_SetSN {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6150Details_SetSN");
            }
        }
        
        public static string Cal_WizardDialog_F6150Details_Title {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_F6150Details_Title");
            }
        }
        
        public static string Cal_WizardDialog_LogoFileSearch {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_LogoFileSearch");
            }
        }
        
        public static string Cal_WizardDialog_NoTestsSelected {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_NoTestsSelected");
            }
        }
        
        public static string Cal_WizardDialog_OverallCompleted {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_OverallCompleted");
            }
        }
        
        public static string Cal_WizardDialog_Passed {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Passed");
            }
        }
        
        public static string Cal_WizardDialog_SaveResultsPrompt {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_SaveResultsPrompt");
            }
        }
        
        public static string Cal_WizardDialog_SaveResultsTitle {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_SaveResultsTitle");
            }
        }
        
        public static string Cal_WizardDialog_Session_Addr1 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Addr1");
            }
        }
        
        public static string Cal_WizardDialog_Session_Addr2 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Addr2");
            }
        }
        
        public static string Cal_WizardDialog_Session_Addr3 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Addr3");
            }
        }
        
        public static string Cal_WizardDialog_Session_CalSession {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_CalSession");
            }
        }
        
        public static string Cal_WizardDialog_Session_CalibrationFile {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_CalibrationFile");
            }
        }
        
        public static string Cal_WizardDialog_Session_CompanyName {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_CompanyName");
            }
        }
        
        public static string Cal_WizardDialog_Session_Humidity {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Humidity");
            }
        }
        
        public static string Cal_WizardDialog_Session_Logo {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Logo");
            }
        }
        
        public static string Cal_WizardDialog_Session_Required {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Required");
            }
        }
        
        public static string Cal_WizardDialog_Session_Temperature {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_Temperature");
            }
        }
        
        public static string Cal_WizardDialog_Session_TestedBy {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Session_TestedBy");
            }
        }
        
        public static string Cal_WizardDialog_StoppingTest {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_StoppingTest");
            }
        }
        
        public static string Cal_WizardDialog_TestCancelled {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_TestCancelled");
            }
        }
        
        public static string Cal_WizardDialog_TestCompleteFile {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_TestCompleteFile");
            }
        }
        
        public static string Cal_WizardDialog_TestCompleteFolder {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_TestCompleteFolder");
            }
        }
        
        public static string Cal_WizardDialog_TestCompleted {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_TestCompleted");
            }
        }
        
        public static string Cal_WizardDialog_TestStopped {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_TestStopped");
            }
        }
        
        public static string Cal_WizardDialog_Tests_CalOutOfSpec {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_CalOutOfSpec");
            }
        }
        
        public static string Cal_WizardDialog_Tests_Configure {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_Configure");
            }
        }
        
        public static string Cal_WizardDialog_Tests_Continue {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_Continue");
            }
        }
        
        public static string Cal_WizardDialog_Tests_ErrorsDetected {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_ErrorsDetected");
            }
        }
        
        public static string Cal_WizardDialog_Tests_I1 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_I1");
            }
        }
        
        public static string Cal_WizardDialog_Tests_I2 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_I2");
            }
        }
        
        public static string Cal_WizardDialog_Tests_I3 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_I3");
            }
        }
        
        public static string Cal_WizardDialog_Tests_OverallCompleted {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_OverallCompleted");
            }
        }
        
        public static string Cal_WizardDialog_Tests_Passed {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_Passed");
            }
        }
        
        public static string Cal_WizardDialog_Tests_Stop {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_Stop");
            }
        }
        
        public static string Cal_WizardDialog_Tests_TestAIM {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_TestAIM");
            }
        }
        
        public static string Cal_WizardDialog_Tests_TestAmps {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_TestAmps");
            }
        }
        
        public static string Cal_WizardDialog_Tests_TestDCMeters {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_TestDCMeters");
            }
        }
        
        public static string Cal_WizardDialog_Tests_TestFrequency {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_TestFrequency");
            }
        }
        
        public static string Cal_WizardDialog_Tests_TestPerformance {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_TestPerformance");
            }
        }
        
        public static string Cal_WizardDialog_Tests_Title {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_Title");
            }
        }
        
        public static string Cal_WizardDialog_Tests_VI1 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_VI1");
            }
        }
        
        public static string Cal_WizardDialog_Tests_VI2 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_VI2");
            }
        }
        
        public static string Cal_WizardDialog_Tests_VI3 {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Tests_VI3");
            }
        }
        
        public static string Cal_WizardDialog_Title {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_Title");
            }
        }
        
        public static string Cal_WizardDialog_ToolTipAmpOutOfSpec {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ToolTipAmpOutOfSpec");
            }
        }
        
        public static string Cal_WizardDialog_ToolTipFreqOutOfSpec {
            get {
                return Keys_SR.GetString("Cal_WizardDialog_ToolTipFreqOutOfSpec");
            }
        }
        
        public static string Cal_Wizard_Cert_ApplyChanges {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_ApplyChanges");
            }
        }
        
        public static string Cal_Wizard_Cert_Invalid {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_Invalid");
            }
        }
        
        public static string Cal_Wizard_Cert_Open {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_Open");
            }
        }
        
        public static string Cal_Wizard_Cert_PdfFileSearch {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_PdfFileSearch");
            }
        }
        
        public static string Cal_Wizard_Cert_Print {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_Print");
            }
        }
        
        public static string Cal_Wizard_Cert_Remarks {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_Remarks");
            }
        }
        
        public static string Cal_Wizard_Cert_Save {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_Save");
            }
        }
        
        public static string Cal_Wizard_Cert_SaveFileMissing {
            get {
                return Keys_SR.GetString("Cal_Wizard_Cert_SaveFileMissing");
            }
        }
        
        public static string Cal_WritingCalibration {
            get {
                return Keys_SR.GetString("Cal_WritingCalibration");
            }
        }
        
        public static string Calib_BeginCalibration {
            get {
                return Keys_SR.GetString("Calib_BeginCalibration");
            }
        }
        
        public static string Calib_CalibrationDueDate {
            get {
                return Keys_SR.GetString("Calib_CalibrationDueDate");
            }
        }
        
        public static string Calib_ConnectUsing {
            get {
                return Keys_SR.GetString("Calib_ConnectUsing");
            }
        }
        
        public static string Calib_ErrorOpening {
            get {
                return Keys_SR.GetString("Calib_ErrorOpening");
            }
        }
        
        public static string Calib_F6080CalibInstrument {
            get {
                return Keys_SR.GetString("Calib_F6080CalibInstrument");
            }
        }
        
        public static string Calib_NoF6080 {
            get {
                return Keys_SR.GetString("Calib_NoF6080");
            }
        }
        
        public static string Calib_UnitDateTime {
            get {
                return Keys_SR.GetString("Calib_UnitDateTime");
            }
        }
        
        public static string Calib_VerifyConnection {
            get {
                return Keys_SR.GetString("Calib_VerifyConnection");
            }
        }
        
        public static string CharEdit_Plot_Xaxis_Label {
            get {
                return Keys_SR.GetString("CharEdit_Plot_Xaxis_Label");
            }
        }
        
        public static string CharacteristicReadError {
            get {
                return Keys_SR.GetString("CharacteristicReadError");
            }
        }
        
        public static string CharacteristicSaveError {
            get {
                return Keys_SR.GetString("CharacteristicSaveError");
            }
        }
        
        public static string CharacteristicsTitle {
            get {
                return Keys_SR.GetString("CharacteristicsTitle");
            }
        }
        
        public static string Clipboard_NewerVersionConfirmation {
            get {
                return Keys_SR.GetString("Clipboard_NewerVersionConfirmation");
            }
        }
        
        public static string CloseDevice {
            get {
                return Keys_SR.GetString("CloseDevice");
            }
        }
        
        public static string Comtrade_FormulaID {
            get {
                return Keys_SR.GetString("Comtrade_FormulaID");
            }
        }
        
        public static string Conv_emArcTableInvalid {
            get {
                return Keys_SR.GetString("Conv_emArcTableInvalid");
            }
        }
        
        public static string Conv_emCharDataReferenceFormula {
            get {
                return Keys_SR.GetString("Conv_emCharDataReferenceFormula");
            }
        }
        
        public static string Conv_emCharacteristicLookupNotPresent {
            get {
                return Keys_SR.GetString("Conv_emCharacteristicLookupNotPresent");
            }
        }
        
        public static string Conv_emPhaseCompFormula {
            get {
                return Keys_SR.GetString("Conv_emPhaseCompFormula");
            }
        }
        
        public static string Conv_emPhaseCompValue {
            get {
                return Keys_SR.GetString("Conv_emPhaseCompValue");
            }
        }
        
        public static string Conv_emReferenceFormula {
            get {
                return Keys_SR.GetString("Conv_emReferenceFormula");
            }
        }
        
        public static string Conv_emSourceReference {
            get {
                return Keys_SR.GetString("Conv_emSourceReference");
            }
        }
        
        public static string Conv_emTimerInvalidFormula {
            get {
                return Keys_SR.GetString("Conv_emTimerInvalidFormula");
            }
        }
        
        public static string Conv_emWsInvalidFormula {
            get {
                return Keys_SR.GetString("Conv_emWsInvalidFormula");
            }
        }
        
        public static string Conv_msgDatabase {
            get {
                return Keys_SR.GetString("Conv_msgDatabase");
            }
        }
        
        public static string Conv_msgLogicInput {
            get {
                return Keys_SR.GetString("Conv_msgLogicInput");
            }
        }
        
        public static string Conv_msgLogicOutput {
            get {
                return Keys_SR.GetString("Conv_msgLogicOutput");
            }
        }
        
        public static string Conv_msgOther {
            get {
                return Keys_SR.GetString("Conv_msgOther");
            }
        }
        
        public static string Conv_msgSrcCalcSetting {
            get {
                return Keys_SR.GetString("Conv_msgSrcCalcSetting");
            }
        }
        
        public static string Conv_msgSrcCharCurve {
            get {
                return Keys_SR.GetString("Conv_msgSrcCharCurve");
            }
        }
        
        public static string Conv_msgSrcCharData {
            get {
                return Keys_SR.GetString("Conv_msgSrcCharData");
            }
        }
        
        public static string Conv_msgSrcProtSetting {
            get {
                return Keys_SR.GetString("Conv_msgSrcProtSetting");
            }
        }
        
        public static string Conv_msgSrcTestAction {
            get {
                return Keys_SR.GetString("Conv_msgSrcTestAction");
            }
        }
        
        public static string Conv_msgSrcTestArcTable {
            get {
                return Keys_SR.GetString("Conv_msgSrcTestArcTable");
            }
        }
        
        public static string Conv_msgSrcTestResult {
            get {
                return Keys_SR.GetString("Conv_msgSrcTestResult");
            }
        }
        
        public static string Conv_msgSrcTestSource {
            get {
                return Keys_SR.GetString("Conv_msgSrcTestSource");
            }
        }
        
        public static string Conv_msgSrcWorktable {
            get {
                return Keys_SR.GetString("Conv_msgSrcWorktable");
            }
        }
        
        public static string Conv_msgSrcWsAction {
            get {
                return Keys_SR.GetString("Conv_msgSrcWsAction");
            }
        }
        
        public static string Conv_msgSrcWsResult {
            get {
                return Keys_SR.GetString("Conv_msgSrcWsResult");
            }
        }
        
        public static string Conv_msgSrcWsSource {
            get {
                return Keys_SR.GetString("Conv_msgSrcWsSource");
            }
        }
        
        public static string Conv_msgTestState {
            get {
                return Keys_SR.GetString("Conv_msgTestState");
            }
        }
        
        public static string Conv_msgTestTimer {
            get {
                return Keys_SR.GetString("Conv_msgTestTimer");
            }
        }
        
        public static string Conv_msgTransFile {
            get {
                return Keys_SR.GetString("Conv_msgTransFile");
            }
        }
        
        public static string Conv_msgTransFileMissing {
            get {
                return Keys_SR.GetString("Conv_msgTransFileMissing");
            }
        }
        
        public static string Conv_msgTypeError {
            get {
                return Keys_SR.GetString("Conv_msgTypeError");
            }
        }
        
        public static string Conv_msgTypeInfo {
            get {
                return Keys_SR.GetString("Conv_msgTypeInfo");
            }
        }
        
        public static string Conv_msgTypeUnknown {
            get {
                return Keys_SR.GetString("Conv_msgTypeUnknown");
            }
        }
        
        public static string Conv_msgTypeWarning {
            get {
                return Keys_SR.GetString("Conv_msgTypeWarning");
            }
        }
        
        public static string Conv_msgWorksheetState {
            get {
                return Keys_SR.GetString("Conv_msgWorksheetState");
            }
        }
        
        public static string Conv_msgWorksheetTimer {
            get {
                return Keys_SR.GetString("Conv_msgWorksheetTimer");
            }
        }
        
        public static string Conv_msgWsStateDelay {
            get {
                return Keys_SR.GetString("Conv_msgWsStateDelay");
            }
        }
        
        public static string Conv_msgWsStateDuration {
            get {
                return Keys_SR.GetString("Conv_msgWsStateDuration");
            }
        }
        
        public static string Conv_msgWsStateLRTime {
            get {
                return Keys_SR.GetString("Conv_msgWsStateLRTime");
            }
        }
        
        public static string Conv_polynomialEq10 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq10");
            }
        }
        
        public static string Conv_polynomialEq11 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq11");
            }
        }
        
        public static string Conv_polynomialEq12 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq12");
            }
        }
        
        public static string Conv_polynomialEq13 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq13");
            }
        }
        
        public static string Conv_polynomialEq3 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq3");
            }
        }
        
        public static string Conv_polynomialEq4 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq4");
            }
        }
        
        public static string Conv_polynomialEq5 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq5");
            }
        }
        
        public static string Conv_polynomialEq6 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq6");
            }
        }
        
        public static string Conv_polynomialEq8 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq8");
            }
        }
        
        public static string Conv_polynomialEq9 {
            get {
                return Keys_SR.GetString("Conv_polynomialEq9");
            }
        }
        
        public static string Conv_standardEq {
            get {
                return Keys_SR.GetString("Conv_standardEq");
            }
        }
        
        public static string Conv_unitAmpl {
            get {
                return Keys_SR.GetString("Conv_unitAmpl");
            }
        }
        
        public static string Conv_unitCycles {
            get {
                return Keys_SR.GetString("Conv_unitCycles");
            }
        }
        
        public static string Conv_unitMSecs {
            get {
                return Keys_SR.GetString("Conv_unitMSecs");
            }
        }
        
        public static string Conv_unitSec {
            get {
                return Keys_SR.GetString("Conv_unitSec");
            }
        }
        
        public static string Conv_unitXTap {
            get {
                return Keys_SR.GetString("Conv_unitXTap");
            }
        }
        
        public static string Conv_usePrefault {
            get {
                return Keys_SR.GetString("Conv_usePrefault");
            }
        }
        
        public static string ConvertingToSybase12 {
            get {
                return Keys_SR.GetString("ConvertingToSybase12");
            }
        }
        
        public static string CopyRangeXlsCells_ColNumGtThenZero {
            get {
                return Keys_SR.GetString("CopyRangeXlsCells_ColNumGtThenZero");
            }
        }
        
        public static string CopyRangeXlsCells_RowNumGtThanZero {
            get {
                return Keys_SR.GetString("CopyRangeXlsCells_RowNumGtThanZero");
            }
        }
        
        public static string CopyRangeXlsCells_WorksheetColumns {
            get {
                return Keys_SR.GetString("CopyRangeXlsCells_WorksheetColumns");
            }
        }
        
        public static string CreepAddin_Noop {
            get {
                return Keys_SR.GetString("CreepAddin_Noop");
            }
        }
        
        public static string CreepAddin_Sense {
            get {
                return Keys_SR.GetString("CreepAddin_Sense");
            }
        }
        
        public static string CsvOptionsDlg_CannotCompare {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_CannotCompare");
            }
        }
        
        public static string CsvOptionsDlg_ClearExisting {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ClearExisting");
            }
        }
        
        public static string CsvOptionsDlg_Compare {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_Compare");
            }
        }
        
        public static string CsvOptionsDlg_ConvertSpaces {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ConvertSpaces");
            }
        }
        
        public static string CsvOptionsDlg_DefineCols_Delimiter {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_DefineCols_Delimiter");
            }
        }
        
        public static string CsvOptionsDlg_DefineCols_Fixed {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_DefineCols_Fixed");
            }
        }
        
        public static string CsvOptionsDlg_Delimited {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_Delimited");
            }
        }
        
        public static string CsvOptionsDlg_ExportFormTitle {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ExportFormTitle");
            }
        }
        
        public static string CsvOptionsDlg_ExportTo {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ExportTo");
            }
        }
        
        public static string CsvOptionsDlg_FieldPositions {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_FieldPositions");
            }
        }
        
        public static string CsvOptionsDlg_FileSelectButton {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_FileSelectButton");
            }
        }
        
        public static string CsvOptionsDlg_FileSelectLabel {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_FileSelectLabel");
            }
        }
        
        public static string CsvOptionsDlg_Fixed {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_Fixed");
            }
        }
        
        public static string CsvOptionsDlg_FromListTitle {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_FromListTitle");
            }
        }
        
        public static string CsvOptionsDlg_IgnoreComments {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_IgnoreComments");
            }
        }
        
        public static string CsvOptionsDlg_Import {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_Import");
            }
        }
        
        public static string CsvOptionsDlg_ImportAs {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ImportAs");
            }
        }
        
        public static string CsvOptionsDlg_ImportFormTitle {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ImportFormTitle");
            }
        }
        
        public static string CsvOptionsDlg_NewSettings {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_NewSettings");
            }
        }
        
        public static string CsvOptionsDlg_PerLine {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_PerLine");
            }
        }
        
        public static string CsvOptionsDlg_PreviousSettings {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_PreviousSettings");
            }
        }
        
        public static string CsvOptionsDlg_ProtestRules {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ProtestRules");
            }
        }
        
        public static string CsvOptionsDlg_Required {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_Required");
            }
        }
        
        public static string CsvOptionsDlg_SelCol {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_SelCol");
            }
        }
        
        public static string CsvOptionsDlg_SelectFile {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_SelectFile");
            }
        }
        
        public static string CsvOptionsDlg_SettingColumns {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_SettingColumns");
            }
        }
        
        public static string CsvOptionsDlg_SettingsFile {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_SettingsFile");
            }
        }
        
        public static string CsvOptionsDlg_StartCol {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_StartCol");
            }
        }
        
        public static string CsvOptionsDlg_StartLine {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_StartLine");
            }
        }
        
        public static string CsvOptionsDlg_TextQuoted {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_TextQuoted");
            }
        }
        
        public static string CsvOptionsDlg_ToListTitle {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_ToListTitle");
            }
        }
        
        public static string CsvOptionsDlg_TruncateAtCharacter {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_TruncateAtCharacter");
            }
        }
        
        public static string CsvOptionsDlg_Width {
            get {
                return Keys_SR.GetString("CsvOptionsDlg_Width");
            }
        }
        
        public static string Custom {
            get {
                return Keys_SR.GetString("Custom");
            }
        }
        
        public static string DC_SYMB {
            get {
                return Keys_SR.GetString("DC_SYMB");
            }
        }
        
        public static string DataEntryItem_DefaultText {
            get {
                return Keys_SR.GetString("DataEntryItem_DefaultText");
            }
        }
        
        public static string DataEntryPaste_After {
            get {
                return Keys_SR.GetString("DataEntryPaste_After");
            }
        }
        
        public static string DataEntryPaste_Before {
            get {
                return Keys_SR.GetString("DataEntryPaste_Before");
            }
        }
        
        public static string DataEntryStep_DefaultTitle {
            get {
                return Keys_SR.GetString("DataEntryStep_DefaultTitle");
            }
        }
        
        public static string DataEntryStep_ResultsLabel {
            get {
                return Keys_SR.GetString("DataEntryStep_ResultsLabel");
            }
        }
        
        public static string DefaultTestName {
            get {
                return Keys_SR.GetString("DefaultTestName");
            }
        }
        
        public static string DefaultTestPlanName {
            get {
                return Keys_SR.GetString("DefaultTestPlanName");
            }
        }
        
        public static string DevCapability_Label {
            get {
                return Keys_SR.GetString("DevCapability_Label");
            }
        }
        
        public static string DevCapability_PMU {
            get {
                return Keys_SR.GetString("DevCapability_PMU");
            }
        }
        
        public static string DevCapability_Relay {
            get {
                return Keys_SR.GetString("DevCapability_Relay");
            }
        }
        
        public static string DevCapability_ShortLabel {
            get {
                return Keys_SR.GetString("DevCapability_ShortLabel");
            }
        }
        
        public static string DevCapability_Trans {
            get {
                return Keys_SR.GetString("DevCapability_Trans");
            }
        }
        
        public static string DifEqnII_BDD_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_BDD_IOP1");
            }
        }
        
        public static string DifEqnII_BDD_IOP2_In {
            get {
                return Keys_SR.GetString("DifEqnII_BDD_IOP2_In");
            }
        }
        
        public static string DifEqnII_BDD_IOP2_Out {
            get {
                return Keys_SR.GetString("DifEqnII_BDD_IOP2_Out");
            }
        }
        
        public static string DifEqnII_BDD_Slope1 {
            get {
                return Keys_SR.GetString("DifEqnII_BDD_Slope1");
            }
        }
        
        public static string DifEqnII_BDD_Slope2_In {
            get {
                return Keys_SR.GetString("DifEqnII_BDD_Slope2_In");
            }
        }
        
        public static string DifEqnII_BDD_Slope2_Out {
            get {
                return Keys_SR.GetString("DifEqnII_BDD_Slope2_Out");
            }
        }
        
        public static string DifEqnII_BE187T_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_BE187T_IOP1");
            }
        }
        
        public static string DifEqnII_BE187T_IOP2 {
            get {
                return Keys_SR.GetString("DifEqnII_BE187T_IOP2");
            }
        }
        
        public static string DifEqnII_DT92_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_DT92_IOP1");
            }
        }
        
        public static string DifEqnII_DT92_IOP2 {
            get {
                return Keys_SR.GetString("DifEqnII_DT92_IOP2");
            }
        }
        
        public static string DifEqnII_HU1_IO2_In {
            get {
                return Keys_SR.GetString("DifEqnII_HU1_IO2_In");
            }
        }
        
        public static string DifEqnII_HU1_IO2_Out {
            get {
                return Keys_SR.GetString("DifEqnII_HU1_IO2_Out");
            }
        }
        
        public static string DifEqnII_HU1_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_HU1_IOP1");
            }
        }
        
        public static string DifEqnII_HU4_APlusP {
            get {
                return Keys_SR.GetString("DifEqnII_HU4_APlusP");
            }
        }
        
        public static string DifEqnII_HU4_Action {
            get {
                return Keys_SR.GetString("DifEqnII_HU4_Action");
            }
        }
        
        public static string DifEqnII_HarmonicRestraint {
            get {
                return Keys_SR.GetString("DifEqnII_HarmonicRestraint");
            }
        }
        
        public static string DifEqnII_MBCH_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_MBCH_IOP1");
            }
        }
        
        public static string DifEqnII_MBCH_IOP2_In {
            get {
                return Keys_SR.GetString("DifEqnII_MBCH_IOP2_In");
            }
        }
        
        public static string DifEqnII_MBCH_IOP2_Out {
            get {
                return Keys_SR.GetString("DifEqnII_MBCH_IOP2_Out");
            }
        }
        
        public static string DifEqnII_PresetA {
            get {
                return Keys_SR.GetString("DifEqnII_PresetA");
            }
        }
        
        public static string DifEqnII_PresetAMinusP {
            get {
                return Keys_SR.GetString("DifEqnII_PresetAMinusP");
            }
        }
        
        public static string DifEqnII_PresetAPlusP {
            get {
                return Keys_SR.GetString("DifEqnII_PresetAPlusP");
            }
        }
        
        public static string DifEqnII_RADSB_E_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_RADSB_E_IOP1");
            }
        }
        
        public static string DifEqnII_RADSB_E_IOP2_In {
            get {
                return Keys_SR.GetString("DifEqnII_RADSB_E_IOP2_In");
            }
        }
        
        public static string DifEqnII_RADSB_E_IOP2_Out {
            get {
                return Keys_SR.GetString("DifEqnII_RADSB_E_IOP2_Out");
            }
        }
        
        public static string DifEqnII_RADSB_E_Slope1 {
            get {
                return Keys_SR.GetString("DifEqnII_RADSB_E_Slope1");
            }
        }
        
        public static string DifEqnII_RADSB_E_Slope2_In {
            get {
                return Keys_SR.GetString("DifEqnII_RADSB_E_Slope2_In");
            }
        }
        
        public static string DifEqnII_RADSB_E_Slope2_Out {
            get {
                return Keys_SR.GetString("DifEqnII_RADSB_E_Slope2_Out");
            }
        }
        
        public static string DifEqnII_SEL587 {
            get {
                return Keys_SR.GetString("DifEqnII_SEL587");
            }
        }
        
        public static string DifEqnII_Siemens_7UT6X {
            get {
                return Keys_SR.GetString("DifEqnII_Siemens_7UT6X");
            }
        }
        
        public static string DifEqnII_TPU2000_IOP1 {
            get {
                return Keys_SR.GetString("DifEqnII_TPU2000_IOP1");
            }
        }
        
        public static string DifEqnVV_A {
            get {
                return Keys_SR.GetString("DifEqnVV_A");
            }
        }
        
        public static string DifEqnVV_AMinusP {
            get {
                return Keys_SR.GetString("DifEqnVV_AMinusP");
            }
        }
        
        public static string DifEqnVV_APlusP {
            get {
                return Keys_SR.GetString("DifEqnVV_APlusP");
            }
        }
        
        public static string DiffPlot_XAxisLabel {
            get {
                return Keys_SR.GetString("DiffPlot_XAxisLabel");
            }
        }
        
        public static string DiffPlot_YAxisLabel {
            get {
                return Keys_SR.GetString("DiffPlot_YAxisLabel");
            }
        }
        
        public static string Disabled {
            get {
                return Keys_SR.GetString("Disabled");
            }
        }
        
        public static string Disp_CharacteristicsFileStem {
            get {
                return Keys_SR.GetString("Disp_CharacteristicsFileStem");
            }
        }
        
        public static string Disp_CharacteristicsFolder {
            get {
                return Keys_SR.GetString("Disp_CharacteristicsFolder");
            }
        }
        
        public static string Dispatcher_CharXmlFilter {
            get {
                return Keys_SR.GetString("Dispatcher_CharXmlFilter");
            }
        }
        
        public static string Dispatcher_CsvFilter {
            get {
                return Keys_SR.GetString("Dispatcher_CsvFilter");
            }
        }
        
        public static string Dispatcher_SettingsMsg {
            get {
                return Keys_SR.GetString("Dispatcher_SettingsMsg");
            }
        }
        
        public static string DocumentStep_ResultsLabel {
            get {
                return Keys_SR.GetString("DocumentStep_ResultsLabel");
            }
        }
        
        public static string DualList_EditLists {
            get {
                return Keys_SR.GetString("DualList_EditLists");
            }
        }
        
        public static string EActionType_Current {
            get {
                return Keys_SR.GetString("EActionType_Current");
            }
        }
        
        public static string EActionType_Current_Units_SYMBOL {
            get {
                return Keys_SR.GetString("EActionType_Current_Units_SYMBOL");
            }
        }
        
        public static string EActionType_Freq_Units {
            get {
                return Keys_SR.GetString("EActionType_Freq_Units");
            }
        }
        
        public static string EActionType_Freq_Units_SYMBOL {
            get {
                return Keys_SR.GetString("EActionType_Freq_Units_SYMBOL");
            }
        }
        
        public static string EActionType_Phase_Units_SYMBOL {
            get {
                return Keys_SR.GetString("EActionType_Phase_Units_SYMBOL");
            }
        }
        
        public static string EActionType_Voltage {
            get {
                return Keys_SR.GetString("EActionType_Voltage");
            }
        }
        
        public static string EActionType_VoltageFreq_Units {
            get {
                return Keys_SR.GetString("EActionType_VoltageFreq_Units");
            }
        }
        
        public static string EActionType_Voltage_Units {
            get {
                return Keys_SR.GetString("EActionType_Voltage_Units");
            }
        }
        
        public static string EAmplitudeAction_Preset {
            get {
                return Keys_SR.GetString("EAmplitudeAction_Preset");
            }
        }
        
        public static string EChangeType_Add {
            get {
                return Keys_SR.GetString("EChangeType_Add");
            }
        }
        
        public static string EChangeType_Change {
            get {
                return Keys_SR.GetString("EChangeType_Change");
            }
        }
        
        public static string EChangeType_Delete {
            get {
                return Keys_SR.GetString("EChangeType_Delete");
            }
        }
        
        public static string ECharacteristicType_IbiasVsIdiff {
            get {
                return Keys_SR.GetString("ECharacteristicType_IbiasVsIdiff");
            }
        }
        
        public static string ECharacteristicType_Ip1VsIs1 {
            get {
                return Keys_SR.GetString("ECharacteristicType_Ip1VsIs1");
            }
        }
        
        public static string ECharacteristicType_IpVsIs {
            get {
                return Keys_SR.GetString("ECharacteristicType_IpVsIs");
            }
        }
        
        public static string ECtVtPuUnits_A {
            get {
                return Keys_SR.GetString("ECtVtPuUnits_A");
            }
        }
        
        public static string ECtVtPuUnits_V {
            get {
                return Keys_SR.GetString("ECtVtPuUnits_V");
            }
        }
        
        public static string EDataEntryCutPaste_InsertBefore {
            get {
                return Keys_SR.GetString("EDataEntryCutPaste_InsertBefore");
            }
        }
        
        public static string EDataEntryRatingPrompt_None {
            get {
                return Keys_SR.GetString("EDataEntryRatingPrompt_None");
            }
        }
        
        public static string EDataEntryRatingPrompt_Auto_STEP {
            get {
                return Keys_SR.GetString("EDataEntryRatingPrompt_Auto_STEP");
            }
        }
        
        public static string EDataEntryRatingPrompt_ManualPrompt_STEP {
            get {
                return Keys_SR.GetString("EDataEntryRatingPrompt_ManualPrompt_STEP");
            }
        }
        
        public static string EDataEntryRatingPrompt_None_STEP {
            get {
                return Keys_SR.GetString("EDataEntryRatingPrompt_None_STEP");
            }
        }
        
        public static string EDirOperatingQuantity_I0 {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_I0");
            }
        }
        
        public static string EDirOperatingQuantity_I0_SHORT {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_I0_SHORT");
            }
        }
        
        public static string EDirOperatingQuantity_I2 {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_I2");
            }
        }
        
        public static string EDirOperatingQuantity_I2_SHORT {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_I2_SHORT");
            }
        }
        
        public static string EDirOperatingQuantity_IN {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_IN");
            }
        }
        
        public static string EDirOperatingQuantity_IN_SHORT {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_IN_SHORT");
            }
        }
        
        public static string EDirOperatingQuantity_ThreeI0 {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_ThreeI0");
            }
        }
        
        public static string EDirOperatingQuantity_ThreeI0_SHORT {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_ThreeI0_SHORT");
            }
        }
        
        public static string EDirOperatingQuantity_ThreeI2 {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_ThreeI2");
            }
        }
        
        public static string EDirOperatingQuantity_ThreeI2_SHORT {
            get {
                return Keys_SR.GetString("EDirOperatingQuantity_ThreeI2_SHORT");
            }
        }
        
        public static string EDirPolarizingQuantity_IP {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_IP");
            }
        }
        
        public static string EDirPolarizingQuantity_IP_SHORT {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_IP_SHORT");
            }
        }
        
        public static string EDirPolarizingQuantity_ThreeV0 {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_ThreeV0");
            }
        }
        
        public static string EDirPolarizingQuantity_ThreeV0_SHORT {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_ThreeV0_SHORT");
            }
        }
        
        public static string EDirPolarizingQuantity_ThreeV2 {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_ThreeV2");
            }
        }
        
        public static string EDirPolarizingQuantity_ThreeV2_SHORT {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_ThreeV2_SHORT");
            }
        }
        
        public static string EDirPolarizingQuantity_V0 {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_V0");
            }
        }
        
        public static string EDirPolarizingQuantity_V0_SHORT {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_V0_SHORT");
            }
        }
        
        public static string EDirPolarizingQuantity_V2 {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_V2");
            }
        }
        
        public static string EDirPolarizingQuantity_V2_SHORT {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_V2_SHORT");
            }
        }
        
        public static string EDirPolarizingQuantity_VP {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_VP");
            }
        }
        
        public static string EDirPolarizingQuantity_VP_SHORT {
            get {
                return Keys_SR.GetString("EDirPolarizingQuantity_VP_SHORT");
            }
        }
        
        public static string EInstrument_F6150 {
            get {
                return Keys_SR.GetString("EInstrument_F6150");
            }
        }
        
        public static string EInstrument_F6150A {
            get {
                return Keys_SR.GetString("EInstrument_F6150A");
            }
        }
        
        public static string EInstrument_F6300 {
            get {
                return Keys_SR.GetString("EInstrument_F6300");
            }
        }
        
        public static string EItemMove_Down_Plan {
            get {
                return Keys_SR.GetString("EItemMove_Down_Plan");
            }
        }
        
        public static string EItemMove_Down_Test {
            get {
                return Keys_SR.GetString("EItemMove_Down_Test");
            }
        }
        
        public static string EItemMove_To_Plan {
            get {
                return Keys_SR.GetString("EItemMove_To_Plan");
            }
        }
        
        public static string EItemMove_To_Test {
            get {
                return Keys_SR.GetString("EItemMove_To_Test");
            }
        }
        
        public static string EItemMove_Up_Plan {
            get {
                return Keys_SR.GetString("EItemMove_Up_Plan");
            }
        }
        
        public static string EItemMove_Up_Test {
            get {
                return Keys_SR.GetString("EItemMove_Up_Test");
            }
        }
        
        public static string EModelType_Relay {
            get {
                return Keys_SR.GetString("EModelType_Relay");
            }
        }
        
        public static string EPSTestStepType_ControlPanel {
            get {
                return Keys_SR.GetString("EPSTestStepType_ControlPanel");
            }
        }
        
        public static string EPSTestStepType_Harmonic {
            get {
                return Keys_SR.GetString("EPSTestStepType_Harmonic");
            }
        }
        
        public static string EPSTestStepType_PTCTTest {
            get {
                return Keys_SR.GetString("EPSTestStepType_PTCTTest");
            }
        }
        
        public static string EPSTestStepType_PowerModel {
            get {
                return Keys_SR.GetString("EPSTestStepType_PowerModel");
            }
        }
        
        public static string EPSTestStepType_StateSimulation {
            get {
                return Keys_SR.GetString("EPSTestStepType_StateSimulation");
            }
        }
        
        public static string EPSTestStepType_TransientPlayback {
            get {
                return Keys_SR.GetString("EPSTestStepType_TransientPlayback");
            }
        }
        
        public static string EProtestGRT_ASYNCH_TXT {
            get {
                return Keys_SR.GetString("EProtestGRT_ASYNCH_TXT");
            }
        }
        
        public static string ERecordingTrigger_Analog {
            get {
                return Keys_SR.GetString("ERecordingTrigger_Analog");
            }
        }
        
        public static string ERecordingTrigger_Digital {
            get {
                return Keys_SR.GetString("ERecordingTrigger_Digital");
            }
        }
        
        public static string ERecordingTrigger_ExternalTest {
            get {
                return Keys_SR.GetString("ERecordingTrigger_ExternalTest");
            }
        }
        
        public static string ERecordingTrigger_Immediate {
            get {
                return Keys_SR.GetString("ERecordingTrigger_Immediate");
            }
        }
        
        public static string ERecordingTrigger_Source {
            get {
                return Keys_SR.GetString("ERecordingTrigger_Source");
            }
        }
        
        public static string ERecordingTrigger_State {
            get {
                return Keys_SR.GetString("ERecordingTrigger_State");
            }
        }
        
        public static string EResponseTestState_Action_Verbose {
            get {
                return Keys_SR.GetString("EResponseTestState_Action_Verbose");
            }
        }
        
        public static string EResponseTestState_Extend {
            get {
                return Keys_SR.GetString("EResponseTestState_Extend");
            }
        }
        
        public static string EResponseTestState_Extend_Verbose {
            get {
                return Keys_SR.GetString("EResponseTestState_Extend_Verbose");
            }
        }
        
        public static string EResponseTestState_Offset_Verbose {
            get {
                return Keys_SR.GetString("EResponseTestState_Offset_Verbose");
            }
        }
        
        public static string EResponseTestState_Prefault {
            get {
                return Keys_SR.GetString("EResponseTestState_Prefault");
            }
        }
        
        public static string EResponseTestState_Prefault_Verbose {
            get {
                return Keys_SR.GetString("EResponseTestState_Prefault_Verbose");
            }
        }
        
        public static string EResponseTestState_Reset_Verbose {
            get {
                return Keys_SR.GetString("EResponseTestState_Reset_Verbose");
            }
        }
        
        public static string EResultExpected_NoOperation {
            get {
                return Keys_SR.GetString("EResultExpected_NoOperation");
            }
        }
        
        public static string EResultExpected_NoStart {
            get {
                return Keys_SR.GetString("EResultExpected_NoStart");
            }
        }
        
        public static string EResultExpected_None {
            get {
                return Keys_SR.GetString("EResultExpected_None");
            }
        }
        
        public static string EResultExpected_Operation {
            get {
                return Keys_SR.GetString("EResultExpected_Operation");
            }
        }
        
        public static string EResultExpected_Value {
            get {
                return Keys_SR.GetString("EResultExpected_Value");
            }
        }
        
        public static string EResultOperation_DidNotStart_TIMER {
            get {
                return Keys_SR.GetString("EResultOperation_DidNotStart_TIMER");
            }
        }
        
        public static string EResultOperation_NoOperation {
            get {
                return Keys_SR.GetString("EResultOperation_NoOperation");
            }
        }
        
        public static string EResultOperation_Operation {
            get {
                return Keys_SR.GetString("EResultOperation_Operation");
            }
        }
        
        public static string EResultOperation_SenseCheck {
            get {
                return Keys_SR.GetString("EResultOperation_SenseCheck");
            }
        }
        
        public static string EResultOperation_SourceError {
            get {
                return Keys_SR.GetString("EResultOperation_SourceError");
            }
        }
        
        public static string EResultOperation_Undefined {
            get {
                return Keys_SR.GetString("EResultOperation_Undefined");
            }
        }
        
        public static string ESource_Current_MENU {
            get {
                return Keys_SR.GetString("ESource_Current_MENU");
            }
        }
        
        public static string ESource_Transient_MENU {
            get {
                return Keys_SR.GetString("ESource_Transient_MENU");
            }
        }
        
        public static string ESource_Voltage_MENU {
            get {
                return Keys_SR.GetString("ESource_Voltage_MENU");
            }
        }
        
        public static string ESpaceConvertTo_Dollar {
            get {
                return Keys_SR.GetString("ESpaceConvertTo_Dollar");
            }
        }
        
        public static string ESpaceConvertTo_Nothing {
            get {
                return Keys_SR.GetString("ESpaceConvertTo_Nothing");
            }
        }
        
        public static string ESpaceConvertTo_Underscore {
            get {
                return Keys_SR.GetString("ESpaceConvertTo_Underscore");
            }
        }
        
        public static string ETestMode_Ramp {
            get {
                return Keys_SR.GetString("ETestMode_Ramp");
            }
        }
        
        public static string ETestProgress_Running {
            get {
                return Keys_SR.GetString("ETestProgress_Running");
            }
        }
        
        public static string ETestRunOptions_AutoRunFromSelection_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_AutoRunFromSelection_Menu");
            }
        }
        
        public static string ETestRunOptions_AutoRunTop_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_AutoRunTop_Menu");
            }
        }
        
        public static string ETestRunOptions_AutorunSatelliteSync_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_AutorunSatelliteSync_Menu");
            }
        }
        
        public static string ETestRunOptions_AutorunSelected_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_AutorunSelected_Menu");
            }
        }
        
        public static string ETestRunOptions_SelectRunOptions_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_SelectRunOptions_Menu");
            }
        }
        
        public static string ETestRunOptions_SelectedTest_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_SelectedTest_Menu");
            }
        }
        
        public static string ETestRunOptions_SinglePoint_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_SinglePoint_Menu");
            }
        }
        
        public static string ETestRunOptions_SingleTestResume_Menu {
            get {
                return Keys_SR.GetString("ETestRunOptions_SingleTestResume_Menu");
            }
        }
        
        public static string ETgfFaultElement_FeederA {
            get {
                return Keys_SR.GetString("ETgfFaultElement_FeederA");
            }
        }
        
        public static string ETgfFaultElement_FeederB {
            get {
                return Keys_SR.GetString("ETgfFaultElement_FeederB");
            }
        }
        
        public static string ETransducerFunction_PowerFactor {
            get {
                return Keys_SR.GetString("ETransducerFunction_PowerFactor");
            }
        }
        
        public static string EWiredInput_Contact {
            get {
                return Keys_SR.GetString("EWiredInput_Contact");
            }
        }
        
        public static string EWizProtectionFunction_Overcurrent {
            get {
                return Keys_SR.GetString("EWizProtectionFunction_Overcurrent");
            }
        }
        
        public static string EWizProtectionFunction_Overfrequency {
            get {
                return Keys_SR.GetString("EWizProtectionFunction_Overfrequency");
            }
        }
        
        public static string EWizProtectionFunction_Overvoltage {
            get {
                return Keys_SR.GetString("EWizProtectionFunction_Overvoltage");
            }
        }
        
        public static string EWizProtectionFunction_Underfrequency {
            get {
                return Keys_SR.GetString("EWizProtectionFunction_Underfrequency");
            }
        }
        
        public static string EWizProtectionFunction_Undervoltage {
            get {
                return Keys_SR.GetString("EWizProtectionFunction_Undervoltage");
            }
        }
        
        public static string EditHarmonics_Ampl {
            get {
                return Keys_SR.GetString("EditHarmonics_Ampl");
            }
        }
        
        public static string EditHarmonics_Enable {
            get {
                return Keys_SR.GetString("EditHarmonics_Enable");
            }
        }
        
        public static string EditHarmonics_HarmNum {
            get {
                return Keys_SR.GetString("EditHarmonics_HarmNum");
            }
        }
        
        public static string EditHarmonics_NextSig_TT {
            get {
                return Keys_SR.GetString("EditHarmonics_NextSig_TT");
            }
        }
        
        public static string EditHarmonics_NextState_TT {
            get {
                return Keys_SR.GetString("EditHarmonics_NextState_TT");
            }
        }
        
        public static string EditHarmonics_Phase {
            get {
                return Keys_SR.GetString("EditHarmonics_Phase");
            }
        }
        
        public static string EditHarmonics_PrevSig_TT {
            get {
                return Keys_SR.GetString("EditHarmonics_PrevSig_TT");
            }
        }
        
        public static string EditHarmonics_PrevState_TT {
            get {
                return Keys_SR.GetString("EditHarmonics_PrevState_TT");
            }
        }
        
        public static string EditHarmonics_Signal {
            get {
                return Keys_SR.GetString("EditHarmonics_Signal");
            }
        }
        
        public static string EditHarmonics_State {
            get {
                return Keys_SR.GetString("EditHarmonics_State");
            }
        }
        
        public static string EditHarmonics_THD_Abrev {
            get {
                return Keys_SR.GetString("EditHarmonics_THD_Abrev");
            }
        }
        
        public static string EditHarmonics_Title {
            get {
                return Keys_SR.GetString("EditHarmonics_Title");
            }
        }
        
        public static string Enabled {
            get {
                return Keys_SR.GetString("Enabled");
            }
        }
        
        public static string ExportPlot_Filter {
            get {
                return Keys_SR.GetString("ExportPlot_Filter");
            }
        }
        
        public static string Extend {
            get {
                return Keys_SR.GetString("Extend");
            }
        }
        
        public static string ExternalTest {
            get {
                return Keys_SR.GetString("ExternalTest");
            }
        }
        
        public static string F6InstrPanel_BaseModel {
            get {
                return Keys_SR.GetString("F6InstrPanel_BaseModel");
            }
        }
        
        public static string F6InstrPanel_ConnUsing {
            get {
                return Keys_SR.GetString("F6InstrPanel_ConnUsing");
            }
        }
        
        public static string F6InstrPanel_Connection {
            get {
                return Keys_SR.GetString("F6InstrPanel_Connection");
            }
        }
        
        public static string F6InstrPanel_CurrActive {
            get {
                return Keys_SR.GetString("F6InstrPanel_CurrActive");
            }
        }
        
        public static string F6InstrPanel_Details {
            get {
                return Keys_SR.GetString("F6InstrPanel_Details");
            }
        }
        
        public static string F6InstrPanel_FirmwareBld {
            get {
                return Keys_SR.GetString("F6InstrPanel_FirmwareBld");
            }
        }
        
        public static string F6InstrPanel_InstrumentType {
            get {
                return Keys_SR.GetString("F6InstrPanel_InstrumentType");
            }
        }
        
        public static string F6InstrPanel_LanConn {
            get {
                return Keys_SR.GetString("F6InstrPanel_LanConn");
            }
        }
        
        public static string F6InstrPanel_Opt {
            get {
                return Keys_SR.GetString("F6InstrPanel_Opt");
            }
        }
        
        public static string F6InstrPanel_Option {
            get {
                return Keys_SR.GetString("F6InstrPanel_Option");
            }
        }
        
        public static string F6InstrPanel_RecentActive {
            get {
                return Keys_SR.GetString("F6InstrPanel_RecentActive");
            }
        }
        
        public static string F6InstrPanel_SerialPort {
            get {
                return Keys_SR.GetString("F6InstrPanel_SerialPort");
            }
        }
        
        public static string F6InstrPanel_Slave {
            get {
                return Keys_SR.GetString("F6InstrPanel_Slave");
            }
        }
        
        public static string F6InstrPanel_SlaveDtls {
            get {
                return Keys_SR.GetString("F6InstrPanel_SlaveDtls");
            }
        }
        
        public static string F6InstrPanel_SlaveLanAddr {
            get {
                return Keys_SR.GetString("F6InstrPanel_SlaveLanAddr");
            }
        }
        
        public static string F6InstrPanel_Status {
            get {
                return Keys_SR.GetString("F6InstrPanel_Status");
            }
        }
        
        public static string F6InstrPanel_TableBanner {
            get {
                return Keys_SR.GetString("F6InstrPanel_TableBanner");
            }
        }
        
        public static string F6InstrPanel_VfyConnF2k {
            get {
                return Keys_SR.GetString("F6InstrPanel_VfyConnF2k");
            }
        }
        
        public static string F6InstrPanel_VfyConnF63X0 {
            get {
                return Keys_SR.GetString("F6InstrPanel_VfyConnF63X0");
            }
        }
        
        public static string F6InstrPanel_VfyConnF6x {
            get {
                return Keys_SR.GetString("F6InstrPanel_VfyConnF6x");
            }
        }
        
        public static string F6InstrToolPanel_InstTypeF2K {
            get {
                return Keys_SR.GetString("F6InstrToolPanel_InstTypeF2K");
            }
        }
        
        public static string F6InstrToolPanel_InstTypeF63X0 {
            get {
                return Keys_SR.GetString("F6InstrToolPanel_InstTypeF63X0");
            }
        }
        
        public static string F6InstrToolPanel_InstTypeF6x {
            get {
                return Keys_SR.GetString("F6InstrToolPanel_InstTypeF6x");
            }
        }
        
        public static string F6LeafPanel_ChIDChg {
            get {
                return Keys_SR.GetString("F6LeafPanel_ChIDChg");
            }
        }
        
        public static string F6LeafPanel_ColorChg {
            get {
                return Keys_SR.GetString("F6LeafPanel_ColorChg");
            }
        }
        
        public static string F6LeafPanel_LabelChg {
            get {
                return Keys_SR.GetString("F6LeafPanel_LabelChg");
            }
        }
        
        public static string F6LeafPanel_NxtStateChg {
            get {
                return Keys_SR.GetString("F6LeafPanel_NxtStateChg");
            }
        }
        
        public static string F6LeafPanel_TriggerChg {
            get {
                return Keys_SR.GetString("F6LeafPanel_TriggerChg");
            }
        }
        
        public static string F6TSwingBase_Swing {
            get {
                return Keys_SR.GetString("F6TSwingBase_Swing");
            }
        }
        
        public static string F6TSwing_Initialload {
            get {
                return Keys_SR.GetString("F6TSwing_Initialload");
            }
        }
        
        public static string F6TSwing_NoPoints {
            get {
                return Keys_SR.GetString("F6TSwing_NoPoints");
            }
        }
        
        public static string F6ToolsPanel_ChannelName {
            get {
                return Keys_SR.GetString("F6ToolsPanel_ChannelName");
            }
        }
        
        public static string F6ToolsPanel_EmbeddedContentUpload {
            get {
                return Keys_SR.GetString("F6ToolsPanel_EmbeddedContentUpload");
            }
        }
        
        public static string F6ToolsPanel_EmbeddedUploadComplete {
            get {
                return Keys_SR.GetString("F6ToolsPanel_EmbeddedUploadComplete");
            }
        }
        
        public static string F6ToolsPanel_EmbeddedUploadFW {
            get {
                return Keys_SR.GetString("F6ToolsPanel_EmbeddedUploadFW");
            }
        }
        
        public static string F6ToolsPanel_EmbeddedUploadFailed {
            get {
                return Keys_SR.GetString("F6ToolsPanel_EmbeddedUploadFailed");
            }
        }
        
        public static string F6ToolsPanel_EmbeddedUploadMessage {
            get {
                return Keys_SR.GetString("F6ToolsPanel_EmbeddedUploadMessage");
            }
        }
        
        public static string F6ToolsPanel_EmbeddedUploadRebooting {
            get {
                return Keys_SR.GetString("F6ToolsPanel_EmbeddedUploadRebooting");
            }
        }
        
        public static string F6ToolsPanel_FPGAReprogrammingTool {
            get {
                return Keys_SR.GetString("F6ToolsPanel_FPGAReprogrammingTool");
            }
        }
        
        public static string F6ToolsPanel_FWUpgrade {
            get {
                return Keys_SR.GetString("F6ToolsPanel_FWUpgrade");
            }
        }
        
        public static string F6ToolsPanel_GatewayAddress {
            get {
                return Keys_SR.GetString("F6ToolsPanel_GatewayAddress");
            }
        }
        
        public static string F6ToolsPanel_Get {
            get {
                return Keys_SR.GetString("F6ToolsPanel_Get");
            }
        }
        
        public static string F6ToolsPanel_GpsUtcOffset {
            get {
                return Keys_SR.GetString("F6ToolsPanel_GpsUtcOffset");
            }
        }
        
        public static string F6ToolsPanel_IPAddr_Mask {
            get {
                return Keys_SR.GetString("F6ToolsPanel_IPAddr_Mask");
            }
        }
        
        public static string F6ToolsPanel_IPAddress {
            get {
                return Keys_SR.GetString("F6ToolsPanel_IPAddress");
            }
        }
        
        public static string F6ToolsPanel_IPMask {
            get {
                return Keys_SR.GetString("F6ToolsPanel_IPMask");
            }
        }
        
        public static string F6ToolsPanel_InstLog {
            get {
                return Keys_SR.GetString("F6ToolsPanel_InstLog");
            }
        }
        
        public static string F6ToolsPanel_InstrumentType {
            get {
                return Keys_SR.GetString("F6ToolsPanel_InstrumentType");
            }
        }
        
        public static string F6ToolsPanel_KeySet {
            get {
                return Keys_SR.GetString("F6ToolsPanel_KeySet");
            }
        }
        
        public static string FirmwareUpdateDialog_Title {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_Title");
            }
        }
        
        public static string FirmwareUpdateDialog_File {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_File");
            }
        }
        
        public static string FirmwareUpdateDialog_Browse {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_Browse");
            }
        }
        
        public static string FirmwareUpdateDialog_Verify {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_Verify");
            }
        }
        
        public static string FirmwareUpdateDialog_Update {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_Update");
            }
        }
        
        public static string FirmwareUpdateDialog_FileFilter {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_FileFilter");
            }
        }
        
        public static string F6ToolsPanel_McpFilter {
            get {
                return Keys_SR.GetString("F6ToolsPanel_McpFilter");
            }
        }
        
        public static string F6ToolsPanel_NoChannelSpecified {
            get {
                return Keys_SR.GetString("F6ToolsPanel_NoChannelSpecified");
            }
        }
        
        public static string F6ToolsPanel_NoInstrument {
            get {
                return Keys_SR.GetString("F6ToolsPanel_NoInstrument");
            }
        }
        
        public static string F6ToolsPanel_Reboot {
            get {
                return Keys_SR.GetString("F6ToolsPanel_Reboot");
            }
        }
        
        public static string F6ToolsPanel_Set {
            get {
                return Keys_SR.GetString("F6ToolsPanel_Set");
            }
        }
        
        public static string F6ToolsPanel_Tools {
            get {
                return Keys_SR.GetString("F6ToolsPanel_Tools");
            }
        }
        
        public static string F6ToolsPanel_btnSatelliteStatus {
            get {
                return Keys_SR.GetString("F6ToolsPanel_btnSatelliteStatus");
            }
        }
        
        public static string F6tBase_Extend {
            get {
                return Keys_SR.GetString("F6tBase_Extend");
            }
        }
        
        public static string F6tBase_Fault {
            get {
                return Keys_SR.GetString("F6tBase_Fault");
            }
        }
        
        public static string F6tBase_Prefault {
            get {
                return Keys_SR.GetString("F6tBase_Prefault");
            }
        }
        
        public static string F6tBase_Reset {
            get {
                return Keys_SR.GetString("F6tBase_Reset");
            }
        }
        
        public static string FOpSSimulNoPowerSystemStates {
            get {
                return Keys_SR.GetString("FOpSSimulNoPowerSystemStates");
            }
        }
        
        public static string FPGAProg_ChecksumMismatch {
            get {
                return Keys_SR.GetString("FPGAProg_ChecksumMismatch");
            }
        }
        
        public static string FPGAProg_ColonSuccess {
            get {
                return Keys_SR.GetString("FPGAProg_ColonSuccess");
            }
        }
        
        public static string FPGAProg_CommProt {
            get {
                return Keys_SR.GetString("FPGAProg_CommProt");
            }
        }
        
        public static string FPGAProg_CommTimeout {
            get {
                return Keys_SR.GetString("FPGAProg_CommTimeout");
            }
        }
        
        public static string FPGAProg_CommToInst {
            get {
                return Keys_SR.GetString("FPGAProg_CommToInst");
            }
        }
        
        public static string FPGAProg_ConnectInstFail {
            get {
                return Keys_SR.GetString("FPGAProg_ConnectInstFail");
            }
        }
        
        public static string FPGAProg_Connection {
            get {
                return Keys_SR.GetString("FPGAProg_Connection");
            }
        }
        
        public static string FPGAProg_Disconnect {
            get {
                return Keys_SR.GetString("FPGAProg_Disconnect");
            }
        }
        
        public static string FPGAProg_Erasing {
            get {
                return Keys_SR.GetString("FPGAProg_Erasing");
            }
        }
        
        public static string FPGAProg_Error {
            get {
                return Keys_SR.GetString("FPGAProg_Error");
            }
        }
        
        public static string FPGAProg_ErrorFlagSet {
            get {
                return Keys_SR.GetString("FPGAProg_ErrorFlagSet");
            }
        }
        
        public static string FPGAProg_ErrorWhileProgramming {
            get {
                return Keys_SR.GetString("FPGAProg_ErrorWhileProgramming");
            }
        }
        
        public static string FPGAProg_FileFilter {
            get {
                return Keys_SR.GetString("FPGAProg_FileFilter");
            }
        }
        
        public static string FPGAProg_IPAddress {
            get {
                return Keys_SR.GetString("FPGAProg_IPAddress");
            }
        }
        
        public static string FPGAProg_InstPowerCycled {
            get {
                return Keys_SR.GetString("FPGAProg_InstPowerCycled");
            }
        }
        
        public static string FPGAProg_InvalidActionSequence {
            get {
                return Keys_SR.GetString("FPGAProg_InvalidActionSequence");
            }
        }
        
        public static string FPGAProg_InvalidOpcode {
            get {
                return Keys_SR.GetString("FPGAProg_InvalidOpcode");
            }
        }
        
        public static string FPGAProg_NA {
            get {
                return Keys_SR.GetString("FPGAProg_NA");
            }
        }
        
        public static string FPGAProg_NoConfigurationFile {
            get {
                return Keys_SR.GetString("FPGAProg_NoConfigurationFile");
            }
        }
        
        public static string FPGAProg_NoFileSelected {
            get {
                return Keys_SR.GetString("FPGAProg_NoFileSelected");
            }
        }
        
        public static string FPGAProg_NoUpdates {
            get {
                return Keys_SR.GetString("FPGAProg_NoUpdates");
            }
        }
        
        public static string FPGAProg_OperationInterrupted {
            get {
                return Keys_SR.GetString("FPGAProg_OperationInterrupted");
            }
        }
        
        public static string FPGAProg_OperationSuccessful {
            get {
                return Keys_SR.GetString("FPGAProg_OperationSuccessful");
            }
        }
        
        public static string FPGAProg_Program {
            get {
                return Keys_SR.GetString("FPGAProg_Program");
            }
        }
        
        public static string FPGAProg_Programming {
            get {
                return Keys_SR.GetString("FPGAProg_Programming");
            }
        }
        
        public static string FPGAProg_Reboot {
            get {
                return Keys_SR.GetString("FPGAProg_Reboot");
            }
        }
        
        public static string FPGAProg_Resetting {
            get {
                return Keys_SR.GetString("FPGAProg_Resetting");
            }
        }
        
        public static string FPGAProg_Scanning {
            get {
                return Keys_SR.GetString("FPGAProg_Scanning");
            }
        }
        
        public static string FPGAProg_SelectEllipse {
            get {
                return Keys_SR.GetString("FPGAProg_SelectEllipse");
            }
        }
        
        public static string FPGAProg_SerialPortWarning {
            get {
                return Keys_SR.GetString("FPGAProg_SerialPortWarning");
            }
        }
        
        public static string FPGAProg_Success {
            get {
                return Keys_SR.GetString("FPGAProg_Success");
            }
        }
        
        public static string FPGAProg_SystemUpdated {
            get {
                return Keys_SR.GetString("FPGAProg_SystemUpdated");
            }
        }
        
        public static string FPGAProg_TakesALongTime {
            get {
                return Keys_SR.GetString("FPGAProg_TakesALongTime");
            }
        }
        
        public static string FPGAProg_Title {
            get {
                return Keys_SR.GetString("FPGAProg_Title");
            }
        }
        
        public static string FPGAProg_Waiting {
            get {
                return Keys_SR.GetString("FPGAProg_Waiting");
            }
        }
        
        public static string FPGAProg_Warning {
            get {
                return Keys_SR.GetString("FPGAProg_Warning");
            }
        }
        
        public static string FPGAProg_btnConnect {
            get {
                return Keys_SR.GetString("FPGAProg_btnConnect");
            }
        }
        
        public static string FPGAProg_btnLoadPackage {
            get {
                return Keys_SR.GetString("FPGAProg_btnLoadPackage");
            }
        }
        
        public static string FPGAProg_btnProgram {
            get {
                return Keys_SR.GetString("FPGAProg_btnProgram");
            }
        }
        
        public static string FPGAProg_chkAdvancedOptions {
            get {
                return Keys_SR.GetString("FPGAProg_chkAdvancedOptions");
            }
        }
        
        public static string FPGAProg_colFPGARev {
            get {
                return Keys_SR.GetString("FPGAProg_colFPGARev");
            }
        }
        
        public static string FPGAProg_colName {
            get {
                return Keys_SR.GetString("FPGAProg_colName");
            }
        }
        
        public static string FPGAProg_colProgFilename {
            get {
                return Keys_SR.GetString("FPGAProg_colProgFilename");
            }
        }
        
        public static string FPGAProg_grpBoards {
            get {
                return Keys_SR.GetString("FPGAProg_grpBoards");
            }
        }
        
        public static string FPGAProg_grpCommMethod {
            get {
                return Keys_SR.GetString("FPGAProg_grpCommMethod");
            }
        }
        
        public static string FPGAProg_grpProgOptions {
            get {
                return Keys_SR.GetString("FPGAProg_grpProgOptions");
            }
        }
        
        public static string FPGAProg_rbEthernet {
            get {
                return Keys_SR.GetString("FPGAProg_rbEthernet");
            }
        }
        
        public static string FPGAProg_rbSerial {
            get {
                return Keys_SR.GetString("FPGAProg_rbSerial");
            }
        }
        
        public static string FWCtrl_FwPolicy {
            get {
                return Keys_SR.GetString("FWCtrl_FwPolicy");
            }
        }
        
        public static string FWCtrl_FwVersion {
            get {
                return Keys_SR.GetString("FWCtrl_FwVersion");
            }
        }
        
        public static string Failed {
            get {
                return Keys_SR.GetString("Failed");
            }
        }
        
        public static string Fault {
            get {
                return Keys_SR.GetString("Fault");
            }
        }
        
        public static string FileBrowserApparatus_Battery {
            get {
                return Keys_SR.GetString("FileBrowserApparatus_Battery");
            }
        }
        
        public static string FileBrowserApparatus_Relay {
            get {
                return Keys_SR.GetString("FileBrowserApparatus_Relay");
            }
        }
        
        public static string FileBrowserColumn_Apparatus {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Apparatus");
            }
        }
        
        public static string FileBrowserColumn_Asset {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Asset");
            }
        }
        
        public static string FileBrowserColumn_Circuit {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Circuit");
            }
        }
        
        public static string FileBrowserColumn_Company {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Company");
            }
        }
        
        public static string FileBrowserColumn_Created {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Created");
            }
        }
        
        public static string FileBrowserColumn_CreatedBy {
            get {
                return Keys_SR.GetString("FileBrowserColumn_CreatedBy");
            }
        }
        
        public static string FileBrowserColumn_Description {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Description");
            }
        }
        
        public static string FileBrowserColumn_Device {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Device");
            }
        }
        
        public static string FileBrowserColumn_Division {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Division");
            }
        }
        
        public static string FileBrowserColumn_Due {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Due");
            }
        }
        
        public static string FileBrowserColumn_File {
            get {
                return Keys_SR.GetString("FileBrowserColumn_File");
            }
        }
        
        public static string FileBrowserColumn_FormulaErrs {
            get {
                return Keys_SR.GetString("FileBrowserColumn_FormulaErrs");
            }
        }
        
        public static string FileBrowserColumn_Function {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Function");
            }
        }
        
        public static string FileBrowserColumn_FwDate {
            get {
                return Keys_SR.GetString("FileBrowserColumn_FwDate");
            }
        }
        
        public static string FileBrowserColumn_FwVer {
            get {
                return Keys_SR.GetString("FileBrowserColumn_FwVer");
            }
        }
        
        public static string FileBrowserColumn_InSrvc {
            get {
                return Keys_SR.GetString("FileBrowserColumn_InSrvc");
            }
        }
        
        public static string FileBrowserColumn_LastAnyRun {
            get {
                return Keys_SR.GetString("FileBrowserColumn_LastAnyRun");
            }
        }
        
        public static string FileBrowserColumn_LastCompliantRun {
            get {
                return Keys_SR.GetString("FileBrowserColumn_LastCompliantRun");
            }
        }
        
        public static string FileBrowserColumn_Location {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Location");
            }
        }
        
        public static string FileBrowserColumn_Manufacturer {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Manufacturer");
            }
        }
        
        public static string FileBrowserColumn_Mod {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Mod");
            }
        }
        
        public static string FileBrowserColumn_Model {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Model");
            }
        }
        
        public static string FileBrowserColumn_Path {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Path");
            }
        }
        
        public static string FileBrowserColumn_PlanCount {
            get {
                return Keys_SR.GetString("FileBrowserColumn_PlanCount");
            }
        }
        
        public static string FileBrowserColumn_RegCat {
            get {
                return Keys_SR.GetString("FileBrowserColumn_RegCat");
            }
        }
        
        public static string FileBrowserColumn_SerialNumber {
            get {
                return Keys_SR.GetString("FileBrowserColumn_SerialNumber");
            }
        }
        
        public static string FileBrowserColumn_SpecID {
            get {
                return Keys_SR.GetString("FileBrowserColumn_SpecID");
            }
        }
        
        public static string FileBrowserColumn_Station {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Station");
            }
        }
        
        public static string FileBrowserColumn_Uploaded {
            get {
                return Keys_SR.GetString("FileBrowserColumn_Uploaded");
            }
        }
        
        public static string FileFilterComtrade {
            get {
                return Keys_SR.GetString("FileFilterComtrade");
            }
        }
        
        public static string FillRegionDlg_Amplitude {
            get {
                return Keys_SR.GetString("FillRegionDlg_Amplitude");
            }
        }
        
        public static string FillRegionDlg_DC {
            get {
                return Keys_SR.GetString("FillRegionDlg_DC");
            }
        }
        
        public static string FillRegionDlg_Frequency {
            get {
                return Keys_SR.GetString("FillRegionDlg_Frequency");
            }
        }
        
        public static string FillRegionDlg_GridTitle {
            get {
                return Keys_SR.GetString("FillRegionDlg_GridTitle");
            }
        }
        
        public static string FillRegionDlg_Phase {
            get {
                return Keys_SR.GetString("FillRegionDlg_Phase");
            }
        }
        
        public static string FillRegionDlg_Title {
            get {
                return Keys_SR.GetString("FillRegionDlg_Title");
            }
        }
        
        public static string FirmwareUpdateDialog_ChecksumMismatch {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ChecksumMismatch");
            }
        }
        
        public static string FirmwareUpdateDialog_Complete {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_Complete");
            }
        }
        
        public static string FirmwareUpdateDialog_CreatingFlash {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_CreatingFlash");
            }
        }
        
        public static string FirmwareUpdateDialog_PkgChecksumFailed {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_PkgChecksumFailed");
            }
        }
        
        public static string FirmwareUpdateDialog_ProgramBootStruct {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ProgramBootStruct");
            }
        }
        
        public static string FirmwareUpdateDialog_ProgramBootStructEmpty {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ProgramBootStructEmpty");
            }
        }
        
        public static string FirmwareUpdateDialog_ProgramData {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ProgramData");
            }
        }
        
        public static string FirmwareUpdateDialog_ProgrammingFlash {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ProgrammingFlash");
            }
        }
        
        public static string FirmwareUpdateDialog_ReadFailure {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ReadFailure");
            }
        }
        
        public static string FirmwareUpdateDialog_ReadingHeader {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_ReadingHeader");
            }
        }
        
        public static string FirmwareUpdateDialog_VerifyingChecksums {
            get {
                return Keys_SR.GetString("FirmwareUpdateDialog_VerifyingChecksums");
            }
        }
        
        public static string FixedBatteryVoltages {
            get {
                return Keys_SR.GetString("FixedBatteryVoltages");
            }
        }
        
        public static string FormulaContextName_Characteristic {
            get {
                return Keys_SR.GetString("FormulaContextName_Characteristic");
            }
        }
        
        public static string FormulaContextName_DeviceFunction {
            get {
                return Keys_SR.GetString("FormulaContextName_DeviceFunction");
            }
        }
        
        public static string FormulaContextName_FaultSpec {
            get {
                return Keys_SR.GetString("FormulaContextName_FaultSpec");
            }
        }
        
        public static string FormulaContextName_Relay {
            get {
                return Keys_SR.GetString("FormulaContextName_Relay");
            }
        }
        
        public static string FormulaContextName_RelaySettings {
            get {
                return Keys_SR.GetString("FormulaContextName_RelaySettings");
            }
        }
        
        public static string FormulaContextName_Test {
            get {
                return Keys_SR.GetString("FormulaContextName_Test");
            }
        }
        
        public static string FormulaContextName_TestPlan {
            get {
                return Keys_SR.GetString("FormulaContextName_TestPlan");
            }
        }
        
        public static string FormulaContextName_TestPoint {
            get {
                return Keys_SR.GetString("FormulaContextName_TestPoint");
            }
        }
        
        public static string GooseChannel_QueryRange {
            get {
                return Keys_SR.GetString("GooseChannel_QueryRange");
            }
        }
        
        public static string GooseChannel_QueryTitle {
            get {
                return Keys_SR.GetString("GooseChannel_QueryTitle");
            }
        }
        
        public static string GooseInputMenu {
            get {
                return Keys_SR.GetString("GooseInputMenu");
            }
        }
        
        public static string GooseOutputMenu {
            get {
                return Keys_SR.GetString("GooseOutputMenu");
            }
        }
        
        public static string HarmParm_PosttestDuration {
            get {
                return Keys_SR.GetString("HarmParm_PosttestDuration");
            }
        }
        
        public static string HarmParm_PretestDuration {
            get {
                return Keys_SR.GetString("HarmParm_PretestDuration");
            }
        }
        
        public static string Harm_PosttestPoint {
            get {
                return Keys_SR.GetString("Harm_PosttestPoint");
            }
        }
        
        public static string Harm_PretestPoint {
            get {
                return Keys_SR.GetString("Harm_PretestPoint");
            }
        }
        
        public static string HarmonicPlot_Xaxes {
            get {
                return Keys_SR.GetString("HarmonicPlot_Xaxes");
            }
        }
        
        public static string HarmonicPlot_Yaxes {
            get {
                return Keys_SR.GetString("HarmonicPlot_Yaxes");
            }
        }
        
        public static string HarmonicRamp {
            get {
                return Keys_SR.GetString("HarmonicRamp");
            }
        }
        
        public static string HarmonicResult_PlotTitle {
            get {
                return Keys_SR.GetString("HarmonicResult_PlotTitle");
            }
        }
        
        public static string HarmonicsSpectrumPnl_Title {
            get {
                return Keys_SR.GetString("HarmonicsSpectrumPnl_Title");
            }
        }
        
        public static string HintInstruments {
            get {
                return Keys_SR.GetString("HintInstruments");
            }
        }
        
        public static string HistorySum_Apply_TT {
            get {
                return Keys_SR.GetString("HistorySum_Apply_TT");
            }
        }
        
        public static string HistorySum_ClearInterim_TT {
            get {
                return Keys_SR.GetString("HistorySum_ClearInterim_TT");
            }
        }
        
        public static string HistorySum_Comm {
            get {
                return Keys_SR.GetString("HistorySum_Comm");
            }
        }
        
        public static string HistorySum_InterimSubtitle {
            get {
                return Keys_SR.GetString("HistorySum_InterimSubtitle");
            }
        }
        
        public static string HistorySum_NoConditions {
            get {
                return Keys_SR.GetString("HistorySum_NoConditions");
            }
        }
        
        public static string HistorySum_None {
            get {
                return Keys_SR.GetString("HistorySum_None");
            }
        }
        
        public static string HistorySum_Op {
            get {
                return Keys_SR.GetString("HistorySum_Op");
            }
        }
        
        public static string HistorySum_OverlayAll_TT {
            get {
                return Keys_SR.GetString("HistorySum_OverlayAll_TT");
            }
        }
        
        public static string HistorySum_Overlay_TT {
            get {
                return Keys_SR.GetString("HistorySum_Overlay_TT");
            }
        }
        
        public static string HistorySum_Run {
            get {
                return Keys_SR.GetString("HistorySum_Run");
            }
        }
        
        public static string HistorySum_SimpleTitle {
            get {
                return Keys_SR.GetString("HistorySum_SimpleTitle");
            }
        }
        
        public static string HistorySum_Status {
            get {
                return Keys_SR.GetString("HistorySum_Status");
            }
        }
        
        public static string InvalidBindingFormula {
            get {
                return Keys_SR.GetString("InvalidBindingFormula");
            }
        }
        
        public static string IPGetMsg {
            get {
                return Keys_SR.GetString("IPGetMsg");
            }
        }
        
        public static string IPSetMsg {
            get {
                return Keys_SR.GetString("IPSetMsg");
            }
        }
        
        public static string IPWorking {
            get {
                return Keys_SR.GetString("IPWorking");
            }
        }
        
        public static string Immediate {
            get {
                return Keys_SR.GetString("Immediate");
            }
        }
        
        public static string ImpedancePlot_XAxisLabel {
            get {
                return Keys_SR.GetString("ImpedancePlot_XAxisLabel");
            }
        }
        
        public static string ImpedancePlot_YAxisLabel {
            get {
                return Keys_SR.GetString("ImpedancePlot_YAxisLabel");
            }
        }
        
        public static string Imported {
            get {
                return Keys_SR.GetString("Imported");
            }
        }
        
        public static string Instr_Calibration {
            get {
                return Keys_SR.GetString("Instr_Calibration");
            }
        }
        
        public static string Instr_F6Tab {
            get {
                return Keys_SR.GetString("Instr_F6Tab");
            }
        }
        
        public static string Instr_ToolTab {
            get {
                return Keys_SR.GetString("Instr_ToolTab");
            }
        }
        
        public static string InstrumentCapability_Caption {
            get {
                return Keys_SR.GetString("InstrumentCapability_Caption");
            }
        }
        
        public static string InstrumentCapability_MultipleTimers {
            get {
                return Keys_SR.GetString("InstrumentCapability_MultipleTimers");
            }
        }
        
        public static string InstrumentCapability_NoAim {
            get {
                return Keys_SR.GetString("InstrumentCapability_NoAim");
            }
        }
        
        public static string InstrumentError {
            get {
                return Keys_SR.GetString("InstrumentError");
            }
        }
        
        public static string InstrumentOptions {
            get {
                return Keys_SR.GetString("InstrumentOptions");
            }
        }
        
        public static string InstrumentWarning_Caption {
            get {
                return Keys_SR.GetString("InstrumentWarning_Caption");
            }
        }
        
        public static string InstrumentWarning_Confirm {
            get {
                return Keys_SR.GetString("InstrumentWarning_Confirm");
            }
        }
        
        public static string InstrumentWarning_Unexpected6300 {
            get {
                return Keys_SR.GetString("InstrumentWarning_Unexpected6300");
            }
        }
        
        public static string KeySetPnl_BadKey {
            get {
                return Keys_SR.GetString("KeySetPnl_BadKey");
            }
        }
        
        public static string KeySetPnl_BtnInstall {
            get {
                return Keys_SR.GetString("KeySetPnl_BtnInstall");
            }
        }
        
        public static string KeySetPnl_BtnRemember {
            get {
                return Keys_SR.GetString("KeySetPnl_BtnRemember");
            }
        }
        
        public static string KeySetPnl_Failed {
            get {
                return Keys_SR.GetString("KeySetPnl_Failed");
            }
        }
        
        public static string KeySetPnl_Installed {
            get {
                return Keys_SR.GetString("KeySetPnl_Installed");
            }
        }
        
        public static string KeySetPnl_Memos {
            get {
                return Keys_SR.GetString("KeySetPnl_Memos");
            }
        }
        
        public static string KeySetPnl_NewKey {
            get {
                return Keys_SR.GetString("KeySetPnl_NewKey");
            }
        }
        
        public static string KeySetPnl_Title {
            get {
                return Keys_SR.GetString("KeySetPnl_Title");
            }
        }
        
        public static string MaximumFaultDuration {
            get {
                return Keys_SR.GetString("MaximumFaultDuration");
            }
        }
        
        public static string MRUBrowserColumn_Count {
            get {
                return Keys_SR.GetString("MRUBrowserColumn_Count");
            }
        }
        
        public static string MRUBrowserColumn_File {
            get {
                return Keys_SR.GetString("MRUBrowserColumn_File");
            }
        }
        
        public static string MRUBrowserColumn_LastRun {
            get {
                return Keys_SR.GetString("MRUBrowserColumn_LastRun");
            }
        }
        
        public static string MRUBrowserColumn_Mod {
            get {
                return Keys_SR.GetString("MRUBrowserColumn_Mod");
            }
        }
        
        public static string MRUBrowserColumn_Name {
            get {
                return Keys_SR.GetString("MRUBrowserColumn_Name");
            }
        }
        
        public static string MRUBrowserColumn_RelayLocation {
            get {
                return Keys_SR.GetString("MRUBrowserColumn_RelayLocation");
            }
        }
        
        public static string MenuAnalogCurrentChannelName {
            get {
                return Keys_SR.GetString("MenuAnalogCurrentChannelName");
            }
        }
        
        public static string MenuAnalogVoltageChannelName {
            get {
                return Keys_SR.GetString("MenuAnalogVoltageChannelName");
            }
        }
        
        public static string MenuClearResultsByUser {
            get {
                return Keys_SR.GetString("MenuClearResultsByUser");
            }
        }
        
        public static string MenuDigitalChannelName {
            get {
                return Keys_SR.GetString("MenuDigitalChannelName");
            }
        }
        
        public static string MenuGeneratedSignalName {
            get {
                return Keys_SR.GetString("MenuGeneratedSignalName");
            }
        }
        
        public static string MenuItemAddCurrentSourceHere {
            get {
                return Keys_SR.GetString("MenuItemAddCurrentSourceHere");
            }
        }
        
        public static string MenuItemAddNewWiredInput {
            get {
                return Keys_SR.GetString("MenuItemAddNewWiredInput");
            }
        }
        
        public static string MenuItemAddVoltageSourceHere {
            get {
                return Keys_SR.GetString("MenuItemAddVoltageSourceHere");
            }
        }
        
        public static string MenuItemAllSV {
            get {
                return Keys_SR.GetString("MenuItemAllSV");
            }
        }
        
        public static string MenuItemAllSVCurrent {
            get {
                return Keys_SR.GetString("MenuItemAllSVCurrent");
            }
        }
        
        public static string MenuItemAllSVVoltage {
            get {
                return Keys_SR.GetString("MenuItemAllSVVoltage");
            }
        }
        
        public static string MenuItemAppendSource {
            get {
                return Keys_SR.GetString("MenuItemAppendSource");
            }
        }
        
        public static string MenuItemConfigSV {
            get {
                return Keys_SR.GetString("MenuItemConfigSV");
            }
        }
        
        public static string MenuItemInsertRemoveSource {
            get {
                return Keys_SR.GetString("MenuItemInsertRemoveSource");
            }
        }
        
        public static string MenuItemMoveDn {
            get {
                return Keys_SR.GetString("MenuItemMoveDn");
            }
        }
        
        public static string MenuItemMoveUp {
            get {
                return Keys_SR.GetString("MenuItemMoveUp");
            }
        }
        
        public static string StatesNavigator_Summary {
            get {
                return Keys_SR.GetString("StatesNavigator_Summary");
            }
        }
        
        public static string MenuItemNextState {
            get {
                return Keys_SR.GetString("MenuItemNextState");
            }
        }
        
        public static string MenuItemNone {
            get {
                return Keys_SR.GetString("MenuItemNone");
            }
        }
        
        public static string MenuItemOpAppend {
            get {
                return Keys_SR.GetString("MenuItemOpAppend");
            }
        }
        
        public static string MenuItemOpInsert {
            get {
                return Keys_SR.GetString("MenuItemOpInsert");
            }
        }
        
        public static string MenuItemRemoveConv {
            get {
                return Keys_SR.GetString("MenuItemRemoveConv");
            }
        }
        
        public static string MenuItemRemoveSV {
            get {
                return Keys_SR.GetString("MenuItemRemoveSV");
            }
        }
        
        public static string MenuItemRemoveSource {
            get {
                return Keys_SR.GetString("MenuItemRemoveSource");
            }
        }
        
        public static string MenuItemToggleTI {
            get {
                return Keys_SR.GetString("MenuItemToggleTI");
            }
        }
        
        public static string MenuNewDevice {
            get {
                return Keys_SR.GetString("MenuNewDevice");
            }
        }
        
        public static string MenuNewFromTeplate {
            get {
                return Keys_SR.GetString("MenuNewFromTeplate");
            }
        }
        
        public static string MenuNewPlan {
            get {
                return Keys_SR.GetString("MenuNewPlan");
            }
        }
        
        public static string MenuNewPlanClone {
            get {
                return Keys_SR.GetString("MenuNewPlanClone");
            }
        }
        
        public static string MenuNewStaBattery {
            get {
                return Keys_SR.GetString("MenuNewStaBattery");
            }
        }
        
        public static string MenuNewTestClone {
            get {
                return Keys_SR.GetString("MenuNewTestClone");
            }
        }
        
        public static string MenuPlanCopy {
            get {
                return Keys_SR.GetString("MenuPlanCopy");
            }
        }
        
        public static string MenuPlanCopy_pl {
            get {
                return Keys_SR.GetString("MenuPlanCopy_pl");
            }
        }
        
        public static string MenuSwingSignalName {
            get {
                return Keys_SR.GetString("MenuSwingSignalName");
            }
        }
        
        public static string MenuTestCopy {
            get {
                return Keys_SR.GetString("MenuTestCopy");
            }
        }
        
        public static string MenuTestCopy_pl {
            get {
                return Keys_SR.GetString("MenuTestCopy_pl");
            }
        }
        
        public static string Menu_AllPlans {
            get {
                return Keys_SR.GetString("Menu_AllPlans");
            }
        }
        
        public static string Menu_AllTests {
            get {
                return Keys_SR.GetString("Menu_AllTests");
            }
        }
        
        public static string Menu_ApplyAllInterimResults {
            get {
                return Keys_SR.GetString("Menu_ApplyAllInterimResults");
            }
        }
        
        public static string Menu_ApplyInterimResults {
            get {
                return Keys_SR.GetString("Menu_ApplyInterimResults");
            }
        }
        
        public static string Menu_ClearAll {
            get {
                return Keys_SR.GetString("Menu_ClearAll");
            }
        }
        
        public static string Menu_ClearAllInterimResults {
            get {
                return Keys_SR.GetString("Menu_ClearAllInterimResults");
            }
        }
        
        public static string Menu_ClearInterimResults {
            get {
                return Keys_SR.GetString("Menu_ClearInterimResults");
            }
        }
        
        public static string Menu_ClearKeepLatest {
            get {
                return Keys_SR.GetString("Menu_ClearKeepLatest");
            }
        }
        
        public static string Menu_ClearKeepLatestPass {
            get {
                return Keys_SR.GetString("Menu_ClearKeepLatestPass");
            }
        }
        
        public static string Menu_ClearResults {
            get {
                return Keys_SR.GetString("Menu_ClearResults");
            }
        }
        
        public static string Menu_ExcludeResults {
            get {
                return Keys_SR.GetString("Menu_ExcludeResults");
            }
        }
        
        public static string Menu_IncludeResults {
            get {
                return Keys_SR.GetString("Menu_IncludeResults");
            }
        }
        
        public static string Menu_ReplaceComtrade {
            get {
                return Keys_SR.GetString("Menu_ReplaceComtrade");
            }
        }
        
        public static string Menu_SelectedPlans {
            get {
                return Keys_SR.GetString("Menu_SelectedPlans");
            }
        }
        
        public static string Menu_SelectedTests {
            get {
                return Keys_SR.GetString("Menu_SelectedTests");
            }
        }
        
        public static string Menu_ThisTest {
            get {
                return Keys_SR.GetString("Menu_ThisTest");
            }
        }
        
        public static string Minus {
            get {
                return Keys_SR.GetString("Minus");
            }
        }
        
        public static string MinusPercent {
            get {
                return Keys_SR.GetString("MinusPercent");
            }
        }
        
        public static string MultiAddDlg_Angle {
            get {
                return Keys_SR.GetString("MultiAddDlg_Angle");
            }
        }
        
        public static string MultiAddDlg_Count {
            get {
                return Keys_SR.GetString("MultiAddDlg_Count");
            }
        }
        
        public static string MultiAddDlg_Current {
            get {
                return Keys_SR.GetString("MultiAddDlg_Current");
            }
        }
        
        public static string MultiAddDlg_DeltaMust {
            get {
                return Keys_SR.GetString("MultiAddDlg_DeltaMust");
            }
        }
        
        public static string MultiAddDlg_DiffScale_Amp {
            get {
                return Keys_SR.GetString("MultiAddDlg_DiffScale_Amp");
            }
        }
        
        public static string MultiAddDlg_DiffScale_MultipleOfIref {
            get {
                return Keys_SR.GetString("MultiAddDlg_DiffScale_MultipleOfIref");
            }
        }
        
        public static string MultiAddDlg_Frequency {
            get {
                return Keys_SR.GetString("MultiAddDlg_Frequency");
            }
        }
        
        public static string MultiAddDlg_Imped {
            get {
                return Keys_SR.GetString("MultiAddDlg_Imped");
            }
        }
        
        public static string MultiAddDlg_Increment {
            get {
                return Keys_SR.GetString("MultiAddDlg_Increment");
            }
        }
        
        public static string MultiAddDlg_Multiples {
            get {
                return Keys_SR.GetString("MultiAddDlg_Multiples");
            }
        }
        
        public static string MultiAddDlg_Ohms {
            get {
                return Keys_SR.GetString("MultiAddDlg_Ohms");
            }
        }
        
        public static string MultiAddDlg_Replace {
            get {
                return Keys_SR.GetString("MultiAddDlg_Replace");
            }
        }
        
        public static string MultiAddDlg_Start {
            get {
                return Keys_SR.GetString("MultiAddDlg_Start");
            }
        }
        
        public static string MultiAddDlg_Step {
            get {
                return Keys_SR.GetString("MultiAddDlg_Step");
            }
        }
        
        public static string MultiAddDlg_Stop {
            get {
                return Keys_SR.GetString("MultiAddDlg_Stop");
            }
        }
        
        public static string MultiAddDlg_Tap {
            get {
                return Keys_SR.GetString("MultiAddDlg_Tap");
            }
        }
        
        public static string MultiAddDlg_Var {
            get {
                return Keys_SR.GetString("MultiAddDlg_Var");
            }
        }
        
        public static string MultiAddDlg_VoltAmp {
            get {
                return Keys_SR.GetString("MultiAddDlg_VoltAmp");
            }
        }
        
        public static string MultiAddDlg_Voltage {
            get {
                return Keys_SR.GetString("MultiAddDlg_Voltage");
            }
        }
        
        public static string MultiAddDlg_VpHz {
            get {
                return Keys_SR.GetString("MultiAddDlg_VpHz");
            }
        }
        
        public static string MultiAddDlg_Watt {
            get {
                return Keys_SR.GetString("MultiAddDlg_Watt");
            }
        }
        
        public static string MultiAddDlg_Xset {
            get {
                return Keys_SR.GetString("MultiAddDlg_Xset");
            }
        }
        
        public static string MultiAddDlg_Zangle {
            get {
                return Keys_SR.GetString("MultiAddDlg_Zangle");
            }
        }
        
        public static string NewFault {
            get {
                return Keys_SR.GetString("NewFault");
            }
        }
        
        public static string NoInstrumentFound {
            get {
                return Keys_SR.GetString("NoInstrumentFound");
            }
        }
        
        public static string OK {
            get {
                return Keys_SR.GetString("OK");
            }
        }
        
        public static string Offset {
            get {
                return Keys_SR.GetString("Offset");
            }
        }
        
        public static string OneStateRequired {
            get {
                return Keys_SR.GetString("OneStateRequired");
            }
        }
        
        public static string PMU_CalibrationRequired {
            get {
                return Keys_SR.GetString("PMU_CalibrationRequired");
            }
        }
        
        public static string PMU_CalibrationTest {
            get {
                return Keys_SR.GetString("PMU_CalibrationTest");
            }
        }
        
        public static string PMU_Comm_Error {
            get {
                return Keys_SR.GetString("PMU_Comm_Error");
            }
        }
        
        public static string PMU_Timeout {
            get {
                return Keys_SR.GetString("PMU_Timeout");
            }
        }
        
        public static string PPSMDlg_AddSources {
            get {
                return Keys_SR.GetString("PPSMDlg_AddSources");
            }
        }
        
        public static string PPSMDlg_AtBeginning {
            get {
                return Keys_SR.GetString("PPSMDlg_AtBeginning");
            }
        }
        
        public static string PPSMDlg_AtEnd {
            get {
                return Keys_SR.GetString("PPSMDlg_AtEnd");
            }
        }
        
        public static string PPSMDlg_BeforeState {
            get {
                return Keys_SR.GetString("PPSMDlg_BeforeState");
            }
        }
        
        public static string PPSMDlg_InsertStates {
            get {
                return Keys_SR.GetString("PPSMDlg_InsertStates");
            }
        }
        
        public static string PPSMDlg_RemovePrev {
            get {
                return Keys_SR.GetString("PPSMDlg_RemovePrev");
            }
        }
        
        public static string PPSMDlg_ReplaceAll {
            get {
                return Keys_SR.GetString("PPSMDlg_ReplaceAll");
            }
        }
        
        public static string PPSMDlg_SelectRelay {
            get {
                return Keys_SR.GetString("PPSMDlg_SelectRelay");
            }
        }
        
        public static string PPSMDlg_Title {
            get {
                return Keys_SR.GetString("PPSMDlg_Title");
            }
        }
        
        public static string PSM_CTPrimary {
            get {
                return Keys_SR.GetString("PSM_CTPrimary");
            }
        }
        
        public static string PSM_CTSecondary {
            get {
                return Keys_SR.GetString("PSM_CTSecondary");
            }
        }
        
        public static string PSM_Control {
            get {
                return Keys_SR.GetString("PSM_Control");
            }
        }
        
        public static string PSM_CoverGrid_ShowPrePost {
            get {
                return Keys_SR.GetString("PSM_CoverGrid_ShowPrePost");
            }
        }
        
        public static string PSM_CoverGrid_ShowSym {
            get {
                return Keys_SR.GetString("PSM_CoverGrid_ShowSym");
            }
        }
        
        public static string PSM_CoverGrid_Title {
            get {
                return Keys_SR.GetString("PSM_CoverGrid_Title");
            }
        }
        
        public static string PSM_DisplayGrid_CTR {
            get {
                return Keys_SR.GetString("PSM_DisplayGrid_CTR");
            }
        }
        
        public static string PSM_DisplayGrid_Coord {
            get {
                return Keys_SR.GetString("PSM_DisplayGrid_Coord");
            }
        }
        
        public static string PSM_DisplayGrid_PriSec {
            get {
                return Keys_SR.GetString("PSM_DisplayGrid_PriSec");
            }
        }
        
        public static string PSM_DisplayGrid_Title {
            get {
                return Keys_SR.GetString("PSM_DisplayGrid_Title");
            }
        }
        
        public static string PSM_DisplayGrid_VTR {
            get {
                return Keys_SR.GetString("PSM_DisplayGrid_VTR");
            }
        }
        
        public static string PSM_Element {
            get {
                return Keys_SR.GetString("PSM_Element");
            }
        }
        
        public static string PSM_EnablePSM {
            get {
                return Keys_SR.GetString("PSM_EnablePSM");
            }
        }
        
        public static string PSM_FaultGrid_Rf {
            get {
                return Keys_SR.GetString("PSM_FaultGrid_Rf");
            }
        }
        
        public static string PSM_FaultGrid_Rfg {
            get {
                return Keys_SR.GetString("PSM_FaultGrid_Rfg");
            }
        }
        
        public static string PSM_FaultGrid_Title {
            get {
                return Keys_SR.GetString("PSM_FaultGrid_Title");
            }
        }
        
        public static string PSM_FaultGrid_Type {
            get {
                return Keys_SR.GetString("PSM_FaultGrid_Type");
            }
        }
        
        public static string PSM_FaultStateName {
            get {
                return Keys_SR.GetString("PSM_FaultStateName");
            }
        }
        
        public static string PSM_ImpedGrid_L1 {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_L1");
            }
        }
        
        public static string PSM_ImpedGrid_L1L2 {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_L1L2");
            }
        }
        
        public static string PSM_ImpedGrid_L2 {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_L2");
            }
        }
        
        public static string PSM_ImpedGrid_Mutual {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_Mutual");
            }
        }
        
        public static string PSM_ImpedGrid_PSeq {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_PSeq");
            }
        }
        
        public static string PSM_ImpedGrid_Tap {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_Tap");
            }
        }
        
        public static string PSM_ImpedGrid_Title {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_Title");
            }
        }
        
        public static string PSM_ImpedGrid_Type {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_Type");
            }
        }
        
        public static string PSM_ImpedGrid_ZSeq {
            get {
                return Keys_SR.GetString("PSM_ImpedGrid_ZSeq");
            }
        }
        
        public static string PSM_LocationsGrid_FaultLocation {
            get {
                return Keys_SR.GetString("PSM_LocationsGrid_FaultLocation");
            }
        }
        
        public static string PSM_LocationsGrid_TapLocation {
            get {
                return Keys_SR.GetString("PSM_LocationsGrid_TapLocation");
            }
        }
        
        public static string PSM_ModelConfig {
            get {
                return Keys_SR.GetString("PSM_ModelConfig");
            }
        }
        
        public static string PSM_PlaceStates {
            get {
                return Keys_SR.GetString("PSM_PlaceStates");
            }
        }
        
        public static string PSM_PostfaultName {
            get {
                return Keys_SR.GetString("PSM_PostfaultName");
            }
        }
        
        public static string PSM_PrefaultStateName {
            get {
                return Keys_SR.GetString("PSM_PrefaultStateName");
            }
        }
        
        public static string PSM_Relay {
            get {
                return Keys_SR.GetString("PSM_Relay");
            }
        }
        
        public static string PSM_ResultsGrid_FaultConditions {
            get {
                return Keys_SR.GetString("PSM_ResultsGrid_FaultConditions");
            }
        }
        
        public static string PSM_ResultsGrid_PrePost {
            get {
                return Keys_SR.GetString("PSM_ResultsGrid_PrePost");
            }
        }
        
        public static string PSM_ResultsGrid_Source {
            get {
                return Keys_SR.GetString("PSM_ResultsGrid_Source");
            }
        }
        
        public static string PSM_ResultsGrid_SourceIDs {
            get {
                return Keys_SR.GetString("PSM_ResultsGrid_SourceIDs");
            }
        }
        
        public static string PSM_ResultsGrid_Symm {
            get {
                return Keys_SR.GetString("PSM_ResultsGrid_Symm");
            }
        }
        
        public static string PSM_SelectConfig {
            get {
                return Keys_SR.GetString("PSM_SelectConfig");
            }
        }
        
        public static string PSM_Sync {
            get {
                return Keys_SR.GetString("PSM_Sync");
            }
        }
        
        public static string PSM_TabName {
            get {
                return Keys_SR.GetString("PSM_TabName");
            }
        }
        
        public static string PSM_VTPrimary {
            get {
                return Keys_SR.GetString("PSM_VTPrimary");
            }
        }
        
        public static string PSM_VTSecondary {
            get {
                return Keys_SR.GetString("PSM_VTSecondary");
            }
        }
        
        public static string PSM_VoltagesGrid_Source {
            get {
                return Keys_SR.GetString("PSM_VoltagesGrid_Source");
            }
        }
        
        public static string PSM_VoltagesGrid_Title {
            get {
                return Keys_SR.GetString("PSM_VoltagesGrid_Title");
            }
        }
        
        public static string PasteClipboardStateDlg_AddSources {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_AddSources");
            }
        }
        
        public static string PasteClipboardStateDlg_AtBeginning {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_AtBeginning");
            }
        }
        
        public static string PasteClipboardStateDlg_AtEnd {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_AtEnd");
            }
        }
        
        public static string PasteClipboardStateDlg_BeforeState {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_BeforeState");
            }
        }
        
        public static string PasteClipboardStateDlg_InsertStates {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_InsertStates");
            }
        }
        
        public static string PasteClipboardStateDlg_ReplaceAll {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_ReplaceAll");
            }
        }
        
        public static string PasteClipboardStateDlg_Title {
            get {
                return Keys_SR.GetString("PasteClipboardStateDlg_Title");
            }
        }
        
        public static string Phasor_Current {
            get {
                return Keys_SR.GetString("Phasor_Current");
            }
        }
        
        public static string Phasor_Delta {
            get {
                return Keys_SR.GetString("Phasor_Delta");
            }
        }
        
        public static string Phasor_Derived {
            get {
                return Keys_SR.GetString("Phasor_Derived");
            }
        }
        
        public static string Phasor_DiffCurr {
            get {
                return Keys_SR.GetString("Phasor_DiffCurr");
            }
        }
        
        public static string Phasor_PriWind {
            get {
                return Keys_SR.GetString("Phasor_PriWind");
            }
        }
        
        public static string Phasor_RelayCurr {
            get {
                return Keys_SR.GetString("Phasor_RelayCurr");
            }
        }
        
        public static string Phasor_SecWind {
            get {
                return Keys_SR.GetString("Phasor_SecWind");
            }
        }
        
        public static string Phasor_ShowPref {
            get {
                return Keys_SR.GetString("Phasor_ShowPref");
            }
        }
        
        public static string Phasor_ShowSymm {
            get {
                return Keys_SR.GetString("Phasor_ShowSymm");
            }
        }
        
        public static string Phasor_ShowTable {
            get {
                return Keys_SR.GetString("Phasor_ShowTable");
            }
        }
        
        public static string Phasor_Source {
            get {
                return Keys_SR.GetString("Phasor_Source");
            }
        }
        
        public static string Phasor_Symm {
            get {
                return Keys_SR.GetString("Phasor_Symm");
            }
        }
        
        public static string Phasor_Title {
            get {
                return Keys_SR.GetString("Phasor_Title");
            }
        }
        
        public static string Phasor_Wye {
            get {
                return Keys_SR.GetString("Phasor_Wye");
            }
        }
        
        public static string Phasor_fault {
            get {
                return Keys_SR.GetString("Phasor_fault");
            }
        }
        
        public static string Phasor_freq {
            get {
                return Keys_SR.GetString("Phasor_freq");
            }
        }
        
        public static string Phasor_prefault {
            get {
                return Keys_SR.GetString("Phasor_prefault");
            }
        }
        
        public static string PlaybackValidation_NoChannelsIncluded {
            get {
                return Keys_SR.GetString("PlaybackValidation_NoChannelsIncluded");
            }
        }
        
        public static string PlaybackValidation_StateTooShort {
            get {
                return Keys_SR.GetString("PlaybackValidation_StateTooShort");
            }
        }
        
        public static string PlotContextMenu_Clipboard {
            get {
                return Keys_SR.GetString("PlotContextMenu_Clipboard");
            }
        }
        
        public static string PlotContextMenu_CpyClip {
            get {
                return Keys_SR.GetString("PlotContextMenu_CpyClip");
            }
        }
        
        public static string PlotContextMenu_Delta {
            get {
                return Keys_SR.GetString("PlotContextMenu_Delta");
            }
        }
        
        public static string PlotContextMenu_Expand {
            get {
                return Keys_SR.GetString("PlotContextMenu_Expand");
            }
        }
        
        public static string PlotContextMenu_Export {
            get {
                return Keys_SR.GetString("PlotContextMenu_Export");
            }
        }
        
        public static string PlotContextMenu_Properties {
            get {
                return Keys_SR.GetString("PlotContextMenu_Properties");
            }
        }
        
        public static string PlotContextMenu_Protected {
            get {
                return Keys_SR.GetString("PlotContextMenu_Protected");
            }
        }
        
        public static string PlotContextMenu_Range {
            get {
                return Keys_SR.GetString("PlotContextMenu_Range");
            }
        }
        
        public static string PlotContextMenu_ShowChar {
            get {
                return Keys_SR.GetString("PlotContextMenu_ShowChar");
            }
        }
        
        public static string PlotContextMenu_ShowSpline {
            get {
                return Keys_SR.GetString("PlotContextMenu_ShowSpline");
            }
        }
        
        public static string PlotContextMenu_ShowTol {
            get {
                return Keys_SR.GetString("PlotContextMenu_ShowTol");
            }
        }
        
        public static string PlotContextMenu_StraightLine {
            get {
                return Keys_SR.GetString("PlotContextMenu_StraightLine");
            }
        }
        
        public static string PlotPropGen_ActLine {
            get {
                return Keys_SR.GetString("PlotPropGen_ActLine");
            }
        }
        
        public static string PlotPropGen_AxDet {
            get {
                return Keys_SR.GetString("PlotPropGen_AxDet");
            }
        }
        
        public static string PlotPropGen_AxTitl {
            get {
                return Keys_SR.GetString("PlotPropGen_AxTitl");
            }
        }
        
        public static string PlotPropGen_BG {
            get {
                return Keys_SR.GetString("PlotPropGen_BG");
            }
        }
        
        public static string PlotPropGen_Cart {
            get {
                return Keys_SR.GetString("PlotPropGen_Cart");
            }
        }
        
        public static string PlotPropGen_Color {
            get {
                return Keys_SR.GetString("PlotPropGen_Color");
            }
        }
        
        public static string PlotPropGen_Count {
            get {
                return Keys_SR.GetString("PlotPropGen_Count");
            }
        }
        
        public static string PlotPropGen_Cross {
            get {
                return Keys_SR.GetString("PlotPropGen_Cross");
            }
        }
        
        public static string PlotPropGen_ExpLine {
            get {
                return Keys_SR.GetString("PlotPropGen_ExpLine");
            }
        }
        
        public static string PlotPropGen_ExpValM {
            get {
                return Keys_SR.GetString("PlotPropGen_ExpValM");
            }
        }
        
        public static string PlotPropGen_ExtLin {
            get {
                return Keys_SR.GetString("PlotPropGen_ExtLin");
            }
        }
        
        public static string PlotPropGen_FG {
            get {
                return Keys_SR.GetString("PlotPropGen_FG");
            }
        }
        
        public static string PlotPropGen_FSize {
            get {
                return Keys_SR.GetString("PlotPropGen_FSize");
            }
        }
        
        public static string PlotPropGen_FailM {
            get {
                return Keys_SR.GetString("PlotPropGen_FailM");
            }
        }
        
        public static string PlotPropGen_Fname {
            get {
                return Keys_SR.GetString("PlotPropGen_Fname");
            }
        }
        
        public static string PlotPropGen_Gen {
            get {
                return Keys_SR.GetString("PlotPropGen_Gen");
            }
        }
        
        public static string PlotPropGen_High {
            get {
                return Keys_SR.GetString("PlotPropGen_High");
            }
        }
        
        public static string PlotPropGen_MajT {
            get {
                return Keys_SR.GetString("PlotPropGen_MajT");
            }
        }
        
        public static string PlotPropGen_MinT {
            get {
                return Keys_SR.GetString("PlotPropGen_MinT");
            }
        }
        
        public static string PlotPropGen_NoExpM {
            get {
                return Keys_SR.GetString("PlotPropGen_NoExpM");
            }
        }
        
        public static string PlotPropGen_NoFailM {
            get {
                return Keys_SR.GetString("PlotPropGen_NoFailM");
            }
        }
        
        public static string PlotPropGen_NoPassM {
            get {
                return Keys_SR.GetString("PlotPropGen_NoPassM");
            }
        }
        
        public static string PlotPropGen_NoTestM {
            get {
                return Keys_SR.GetString("PlotPropGen_NoTestM");
            }
        }
        
        public static string PlotPropGen_PassM {
            get {
                return Keys_SR.GetString("PlotPropGen_PassM");
            }
        }
        
        public static string PlotPropGen_Polar {
            get {
                return Keys_SR.GetString("PlotPropGen_Polar");
            }
        }
        
        public static string PlotPropGen_Style {
            get {
                return Keys_SR.GetString("PlotPropGen_Style");
            }
        }
        
        public static string PlotPropGen_Sz {
            get {
                return Keys_SR.GetString("PlotPropGen_Sz");
            }
        }
        
        public static string PlotPropGen_Title3 {
            get {
                return Keys_SR.GetString("PlotPropGen_Title3");
            }
        }
        
        public static string PlotPropGen_TolBar {
            get {
                return Keys_SR.GetString("PlotPropGen_TolBar");
            }
        }
        
        public static string PlotPropGen_TolLin {
            get {
                return Keys_SR.GetString("PlotPropGen_TolLin");
            }
        }
        
        public static string PlotPropGen_Vis {
            get {
                return Keys_SR.GetString("PlotPropGen_Vis");
            }
        }
        
        public static string PlotPropGen_Xax {
            get {
                return Keys_SR.GetString("PlotPropGen_Xax");
            }
        }
        
        public static string PlotPropGen_Xorig {
            get {
                return Keys_SR.GetString("PlotPropGen_Xorig");
            }
        }
        
        public static string PlotPropGen_Yax {
            get {
                return Keys_SR.GetString("PlotPropGen_Yax");
            }
        }
        
        public static string PlotPropGen_Yorig {
            get {
                return Keys_SR.GetString("PlotPropGen_Yorig");
            }
        }
        
        public static string PlotPropMisc_AnimColor {
            get {
                return Keys_SR.GetString("PlotPropMisc_AnimColor");
            }
        }
        
        public static string PlotPropMisc_Arc {
            get {
                return Keys_SR.GetString("PlotPropMisc_Arc");
            }
        }
        
        public static string PlotPropMisc_DiffPl {
            get {
                return Keys_SR.GetString("PlotPropMisc_DiffPl");
            }
        }
        
        public static string PlotPropMisc_DirTitle {
            get {
                return Keys_SR.GetString("PlotPropMisc_DirTitle");
            }
        }
        
        public static string PlotPropMisc_FaultC {
            get {
                return Keys_SR.GetString("PlotPropMisc_FaultC");
            }
        }
        
        public static string PlotPropMisc_FaultV {
            get {
                return Keys_SR.GetString("PlotPropMisc_FaultV");
            }
        }
        
        public static string PlotPropMisc_ImpTitle {
            get {
                return Keys_SR.GetString("PlotPropMisc_ImpTitle");
            }
        }
        
        public static string PlotPropMisc_InfL {
            get {
                return Keys_SR.GetString("PlotPropMisc_InfL");
            }
        }
        
        public static string PlotPropMisc_Locus {
            get {
                return Keys_SR.GetString("PlotPropMisc_Locus");
            }
        }
        
        public static string PlotPropMisc_MTALag {
            get {
                return Keys_SR.GetString("PlotPropMisc_MTALag");
            }
        }
        
        public static string PlotPropMisc_MTALead {
            get {
                return Keys_SR.GetString("PlotPropMisc_MTALead");
            }
        }
        
        public static string PlotPropMisc_MTALin {
            get {
                return Keys_SR.GetString("PlotPropMisc_MTALin");
            }
        }
        
        public static string PlotPropMisc_MarkerTitle {
            get {
                return Keys_SR.GetString("PlotPropMisc_MarkerTitle");
            }
        }
        
        public static string PlotPropMisc_MiscTitle {
            get {
                return Keys_SR.GetString("PlotPropMisc_MiscTitle");
            }
        }
        
        public static string PlotPropMisc_PolQ {
            get {
                return Keys_SR.GetString("PlotPropMisc_PolQ");
            }
        }
        
        public static string PlotPropMisc_PrefC {
            get {
                return Keys_SR.GetString("PlotPropMisc_PrefC");
            }
        }
        
        public static string PlotPropMisc_PrefV {
            get {
                return Keys_SR.GetString("PlotPropMisc_PrefV");
            }
        }
        
        public static string PlotPropMisc_ProtL {
            get {
                return Keys_SR.GetString("PlotPropMisc_ProtL");
            }
        }
        
        public static string PlotPropMisc_RadLine {
            get {
                return Keys_SR.GetString("PlotPropMisc_RadLine");
            }
        }
        
        public static string PlotPropMisc_SingPl {
            get {
                return Keys_SR.GetString("PlotPropMisc_SingPl");
            }
        }
        
        public static string PlotPropMisc_UsrLine {
            get {
                return Keys_SR.GetString("PlotPropMisc_UsrLine");
            }
        }
        
        public static string PlotPropMisc_ZMTATitle {
            get {
                return Keys_SR.GetString("PlotPropMisc_ZMTATitle");
            }
        }
        
        public static string PlotPropMisc_noop {
            get {
                return Keys_SR.GetString("PlotPropMisc_noop");
            }
        }
        
        public static string PlotShowOnlyAssigned {
            get {
                return Keys_SR.GetString("PlotShowOnlyAssigned");
            }
        }
        
        public static string PlotSig_Amps {
            get {
                return Keys_SR.GetString("PlotSig_Amps");
            }
        }
        
        public static string PlotSig_CurrentSources {
            get {
                return Keys_SR.GetString("PlotSig_CurrentSources");
            }
        }
        
        public static string PlotSig_PlaybackStateMarkers {
            get {
                return Keys_SR.GetString("PlotSig_PlaybackStateMarkers");
            }
        }
        
        public static string PlotSig_PriSecCombo_TT {
            get {
                return Keys_SR.GetString("PlotSig_PriSecCombo_TT");
            }
        }
        
        public static string PlotSig_State {
            get {
                return Keys_SR.GetString("PlotSig_State");
            }
        }
        
        public static string PlotSig_VoltageSources {
            get {
                return Keys_SR.GetString("PlotSig_VoltageSources");
            }
        }
        
        public static string PlotSig_Volts {
            get {
                return Keys_SR.GetString("PlotSig_Volts");
            }
        }
        
        public static string PlotSig_WiredInputsAnalog {
            get {
                return Keys_SR.GetString("PlotSig_WiredInputsAnalog");
            }
        }
        
        public static string PlotSig_WiredInputsDigital {
            get {
                return Keys_SR.GetString("PlotSig_WiredInputsDigital");
            }
        }
        
        public static string PlotSig_WiredOutputs {
            get {
                return Keys_SR.GetString("PlotSig_WiredOutputs");
            }
        }
        
        public static string Plus {
            get {
                return Keys_SR.GetString("Plus");
            }
        }
        
        public static string PlusPercent {
            get {
                return Keys_SR.GetString("PlusPercent");
            }
        }
        
        public static string PmuParm_AmpModFactor {
            get {
                return Keys_SR.GetString("PmuParm_AmpModFactor");
            }
        }
        
        public static string PmuParm_DeltaFreq {
            get {
                return Keys_SR.GetString("PmuParm_DeltaFreq");
            }
        }
        
        public static string PmuParm_FHi {
            get {
                return Keys_SR.GetString("PmuParm_FHi");
            }
        }
        
        public static string PmuParm_FLo {
            get {
                return Keys_SR.GetString("PmuParm_FLo");
            }
        }
        
        public static string PmuParm_FreqRampRate {
            get {
                return Keys_SR.GetString("PmuParm_FreqRampRate");
            }
        }
        
        public static string PmuParm_HarmHi {
            get {
                return Keys_SR.GetString("PmuParm_HarmHi");
            }
        }
        
        public static string PmuParm_HarmLo {
            get {
                return Keys_SR.GetString("PmuParm_HarmLo");
            }
        }
        
        public static string PmuParm_IHi {
            get {
                return Keys_SR.GetString("PmuParm_IHi");
            }
        }
        
        public static string PmuParm_ILo {
            get {
                return Keys_SR.GetString("PmuParm_ILo");
            }
        }
        
        public static string PmuParm_Interference {
            get {
                return Keys_SR.GetString("PmuParm_Interference");
            }
        }
        
        public static string PmuParm_Pass {
            get {
                return Keys_SR.GetString("PmuParm_Pass");
            }
        }
        
        public static string PmuParm_PhHi {
            get {
                return Keys_SR.GetString("PmuParm_PhHi");
            }
        }
        
        public static string PmuParm_PhLo {
            get {
                return Keys_SR.GetString("PmuParm_PhLo");
            }
        }
        
        public static string PmuParm_PhaseModFactor {
            get {
                return Keys_SR.GetString("PmuParm_PhaseModFactor");
            }
        }
        
        public static string PmuParm_PretestTime {
            get {
                return Keys_SR.GetString("PmuParm_PretestTime");
            }
        }
        
        public static string PmuParm_ResponseTime {
            get {
                return Keys_SR.GetString("PmuParm_ResponseTime");
            }
        }
        
        public static string PmuParm_StepCount {
            get {
                return Keys_SR.GetString("PmuParm_StepCount");
            }
        }
        
        public static string PmuParm_TestTime {
            get {
                return Keys_SR.GetString("PmuParm_TestTime");
            }
        }
        
        public static string PmuParm_VHi {
            get {
                return Keys_SR.GetString("PmuParm_VHi");
            }
        }
        
        public static string PmuParm_VLo {
            get {
                return Keys_SR.GetString("PmuParm_VLo");
            }
        }
        
        public static string PmuTestPoints_FreqError {
            get {
                return Keys_SR.GetString("PmuTestPoints_FreqError");
            }
        }
        
        public static string PmuTestPoints_ROCOF {
            get {
                return Keys_SR.GetString("PmuTestPoints_ROCOF");
            }
        }
        
        public static string PmuTestPoints_TVE {
            get {
                return Keys_SR.GetString("PmuTestPoints_TVE");
            }
        }
        
        public static string PmuTestPoints_TestResults {
            get {
                return Keys_SR.GetString("PmuTestPoints_TestResults");
            }
        }
        
        public static string PmuTestPoints_TestValue {
            get {
                return Keys_SR.GetString("PmuTestPoints_TestValue");
            }
        }
        
        public static string PmuTestPoints_Title {
            get {
                return Keys_SR.GetString("PmuTestPoints_Title");
            }
        }
        
        public static string PmuTestPoints_Tolerances {
            get {
                return Keys_SR.GetString("PmuTestPoints_Tolerances");
            }
        }
        
        public static string Pmu_PretestPoint {
            get {
                return Keys_SR.GetString("Pmu_PretestPoint");
            }
        }
        
        public static string PointRange_Fin {
            get {
                return Keys_SR.GetString("PointRange_Fin");
            }
        }
        
        public static string PointRange_Start {
            get {
                return Keys_SR.GetString("PointRange_Start");
            }
        }
        
        public static string PointsGridBase_LblF {
            get {
                return Keys_SR.GetString("PointsGridBase_LblF");
            }
        }
        
        public static string PointsGridBase_LblV {
            get {
                return Keys_SR.GetString("PointsGridBase_LblV");
            }
        }
        
        public static string PointsGridBase_LblVpH {
            get {
                return Keys_SR.GetString("PointsGridBase_LblVpH");
            }
        }
        
        public static string PostFault {
            get {
                return Keys_SR.GetString("PostFault");
            }
        }
        
        public static string PredefinedConfig_1V2C {
            get {
                return Keys_SR.GetString("PredefinedConfig_1V2C");
            }
        }
        
        public static string PredefinedConfig_1V2C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_1V2C_ENH");
            }
        }
        
        public static string PredefinedConfig_2V1C {
            get {
                return Keys_SR.GetString("PredefinedConfig_2V1C");
            }
        }
        
        public static string PredefinedConfig_2V1C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_2V1C_ENH");
            }
        }
        
        public static string PredefinedConfig_2V2C {
            get {
                return Keys_SR.GetString("PredefinedConfig_2V2C");
            }
        }
        
        public static string PredefinedConfig_2V2C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_2V2C_ENH");
            }
        }
        
        public static string PredefinedConfig_3V {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V");
            }
        }
        
        public static string PredefinedConfig_3V1C {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V1C");
            }
        }
        
        public static string PredefinedConfig_3V1C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V1C_ENH");
            }
        }
        
        public static string PredefinedConfig_3V3C {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V3C");
            }
        }
        
        public static string PredefinedConfig_3V3C_6300 {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V3C_6300");
            }
        }
        
        public static string PredefinedConfig_3V3C_6300_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V3C_6300_ENH");
            }
        }
        
        public static string PredefinedConfig_3V3C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V3C_ENH");
            }
        }
        
        public static string PredefinedConfig_3V6C {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V6C");
            }
        }
        
        public static string PredefinedConfig_3V9C_6300 {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V9C_6300");
            }
        }
        
        public static string PredefinedConfig_3V9C_6300_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_3V9C_6300_ENH");
            }
        }
        
        public static string PredefinedConfig_4V1C_6150A {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V1C_6150A");
            }
        }
        
        public static string PredefinedConfig_4V1C_6150A_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V1C_6150A_ENH");
            }
        }
        
        public static string PredefinedConfig_4V2C_6150A {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V2C_6150A");
            }
        }
        
        public static string PredefinedConfig_4V2C_6150A_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V2C_6150A_ENH");
            }
        }
        
        public static string PredefinedConfig_4V4C {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V4C");
            }
        }
        
        public static string PredefinedConfig_4V4C_6150A {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V4C_6150A");
            }
        }
        
        public static string PredefinedConfig_4V4C_6150A_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V4C_6150A_ENH");
            }
        }
        
        public static string PredefinedConfig_4V4C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_4V4C_ENH");
            }
        }
        
        public static string PredefinedConfig_6C {
            get {
                return Keys_SR.GetString("PredefinedConfig_6C");
            }
        }
        
        public static string PredefinedConfig_6C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6C_ENH");
            }
        }
        
        public static string PredefinedConfig_6C_LR {
            get {
                return Keys_SR.GetString("PredefinedConfig_6C_LR");
            }
        }
        
        public static string PredefinedConfig_6C_LR_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6C_LR_ENH");
            }
        }
        
        public static string PredefinedConfig_6V {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V");
            }
        }
        
        public static string PredefinedConfig_6V1C {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V1C");
            }
        }
        
        public static string PredefinedConfig_6V1C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V1C_ENH");
            }
        }
        
        public static string PredefinedConfig_6V6C {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V6C");
            }
        }
        
        public static string PredefinedConfig_6V6C_6300 {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V6C_6300");
            }
        }
        
        public static string PredefinedConfig_6V6C_6300_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V6C_6300_ENH");
            }
        }
        
        public static string PredefinedConfig_6V6C_6350 {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V6C_6350");
            }
        }
        
        public static string PredefinedConfig_6V6C_6350_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V6C_6350_ENH");
            }
        }
        
        public static string PredefinedConfig_6V6C_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V6C_ENH");
            }
        }
        
        public static string PredefinedConfig_6V_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_6V_ENH");
            }
        }
        
        public static string PredefinedConfig_Auto {
            get {
                return Keys_SR.GetString("PredefinedConfig_Auto");
            }
        }
        
        public static string PredefinedConfig_Auto_ENH {
            get {
                return Keys_SR.GetString("PredefinedConfig_Auto_ENH");
            }
        }
        
        public static string Prefault {
            get {
                return Keys_SR.GetString("Prefault");
            }
        }
        
        public static string ProgressCollectRecordedData {
            get {
                return Keys_SR.GetString("ProgressCollectRecordedData");
            }
        }
        
        public static string ProgressWaitingAimResults {
            get {
                return Keys_SR.GetString("ProgressWaitingAimResults");
            }
        }
        
        public static string RTOEdit_TT {
            get {
                return Keys_SR.GetString("RTOEdit_TT");
            }
        }
        
        public static string RTOPanel_Xtap {
            get {
                return Keys_SR.GetString("RTOPanel_Xtap");
            }
        }
        
        public static string RTOTestPoints_Actual {
            get {
                return Keys_SR.GetString("RTOTestPoints_Actual");
            }
        }
        
        public static string RTOTestPoints_Expected {
            get {
                return Keys_SR.GetString("RTOTestPoints_Expected");
            }
        }
        
        public static string RTOTestPoints_Title {
            get {
                return Keys_SR.GetString("RTOTestPoints_Title");
            }
        }
        
        public static string RTO_Composite {
            get {
                return Keys_SR.GetString("RTO_Composite");
            }
        }
        
        public static string RTO_Composite_Over {
            get {
                return Keys_SR.GetString("RTO_Composite_Over");
            }
        }
        
        public static string RTO_Composite_Under {
            get {
                return Keys_SR.GetString("RTO_Composite_Under");
            }
        }
        
        public static string RTPanel_ShowCurrent {
            get {
                return Keys_SR.GetString("RTPanel_ShowCurrent");
            }
        }
        
        public static string RTPanel_ShowVoltage {
            get {
                return Keys_SR.GetString("RTPanel_ShowVoltage");
            }
        }
        
        public static string Ramp {
            get {
                return Keys_SR.GetString("Ramp");
            }
        }
        
        public static string RampAngle_Lag {
            get {
                return Keys_SR.GetString("RampAngle_Lag");
            }
        }
        
        public static string RampAngle_Lead {
            get {
                return Keys_SR.GetString("RampAngle_Lead");
            }
        }
        
        public static string RampAngle_MTA {
            get {
                return Keys_SR.GetString("RampAngle_MTA");
            }
        }
        
        public static string RampInd_Average {
            get {
                return Keys_SR.GetString("RampInd_Average");
            }
        }
        
        public static string RampInd_Dropout {
            get {
                return Keys_SR.GetString("RampInd_Dropout");
            }
        }
        
        public static string RampInd_Pickup {
            get {
                return Keys_SR.GetString("RampInd_Pickup");
            }
        }
        
        public static string RecordingPnl_AbsThreshold {
            get {
                return Keys_SR.GetString("RecordingPnl_AbsThreshold");
            }
        }
        
        public static string RecordingPnl_FootnoteAnalog {
            get {
                return Keys_SR.GetString("RecordingPnl_FootnoteAnalog");
            }
        }
        
        public static string RecordingPnl_FootnoteSource {
            get {
                return Keys_SR.GetString("RecordingPnl_FootnoteSource");
            }
        }
        
        public static string RecordingPnl_InputRange {
            get {
                return Keys_SR.GetString("RecordingPnl_InputRange");
            }
        }
        
        public static string RecordingPnl_SourceRange {
            get {
                return Keys_SR.GetString("RecordingPnl_SourceRange");
            }
        }
        
        public static string RecordingPnl_Threshold {
            get {
                return Keys_SR.GetString("RecordingPnl_Threshold");
            }
        }
        
        public static string RecordingPnl_Transition {
            get {
                return Keys_SR.GetString("RecordingPnl_Transition");
            }
        }
        
        public static string RecordingTriggerError {
            get {
                return Keys_SR.GetString("RecordingTriggerError");
            }
        }
        
        public static string RecordingValidation_TriggerNotRecorded {
            get {
                return Keys_SR.GetString("RecordingValidation_TriggerNotRecorded");
            }
        }
        
        public static string Recording_Completion {
            get {
                return Keys_SR.GetString("Recording_Completion");
            }
        }
        
        public static string Recording_PreTrigger {
            get {
                return Keys_SR.GetString("Recording_PreTrigger");
            }
        }
        
        public static string Recording_RecdTime {
            get {
                return Keys_SR.GetString("Recording_RecdTime");
            }
        }
        
        public static string Recording_Record_Enabled {
            get {
                return Keys_SR.GetString("Recording_Record_Enabled");
            }
        }
        
        public static string Recording_Sample_Rate {
            get {
                return Keys_SR.GetString("Recording_Sample_Rate");
            }
        }
        
        public static string Recording_Sampling {
            get {
                return Keys_SR.GetString("Recording_Sampling");
            }
        }
        
        public static string Recording_Setup {
            get {
                return Keys_SR.GetString("Recording_Setup");
            }
        }
        
        public static string Recording_TestRating {
            get {
                return Keys_SR.GetString("Recording_TestRating");
            }
        }
        
        public static string Recording_Trigger_Source {
            get {
                return Keys_SR.GetString("Recording_Trigger_Source");
            }
        }
        
        public static string Recording_Triggering {
            get {
                return Keys_SR.GetString("Recording_Triggering");
            }
        }
        
        public static string ReferenceHarmonicDelta {
            get {
                return Keys_SR.GetString("ReferenceHarmonicDelta");
            }
        }
        
        public static string RelaySettingsColumn_Category {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Category");
            }
        }
        
        public static string RelaySettingsColumn_Comments {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Comments");
            }
        }
        
        public static string RelaySettingsColumn_Name {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Name");
            }
        }
        
        public static string RelaySettingsColumn_Rng {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Rng");
            }
        }
        
        public static string RelaySettingsColumn_Symbol {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Symbol");
            }
        }
        
        public static string RelaySettingsColumn_UniqueID {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_UniqueID");
            }
        }
        
        public static string RelaySettingsColumn_Units {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Units");
            }
        }
        
        public static string RelaySettingsColumn_Value {
            get {
                return Keys_SR.GetString("RelaySettingsColumn_Value");
            }
        }
        
        public static string RemovingSourcesTitle {
            get {
                return Keys_SR.GetString("RemovingSourcesTitle");
            }
        }
        
        public static string Report_TabNameSelector {
            get {
                return Keys_SR.GetString("Report_TabNameSelector");
            }
        }
        
        public static string Report_AllDetails {
            get {
                return Keys_SR.GetString("Report_AllDetails");
            }
        }
        
        public static string Reset {
            get {
                return Keys_SR.GetString("Reset");
            }
        }
        
        public static string ResizeStateDlg_Action {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Action");
            }
        }
        
        public static string ResizeStateDlg_Add {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Add");
            }
        }
        
        public static string ResizeStateDlg_Beginning {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Beginning");
            }
        }
        
        public static string ResizeStateDlg_Confirm {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Confirm");
            }
        }
        
        public static string ResizeStateDlg_Details {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Details");
            }
        }
        
        public static string ResizeStateDlg_End {
            get {
                return Keys_SR.GetString("ResizeStateDlg_End");
            }
        }
        
        public static string ResizeStateDlg_Remove {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Remove");
            }
        }
        
        public static string ResizeStateDlg_RemoveLimit {
            get {
                return Keys_SR.GetString("ResizeStateDlg_RemoveLimit");
            }
        }
        
        public static string ResizeStateDlg_Samples {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Samples");
            }
        }
        
        public static string ResizeStateDlg_State {
            get {
                return Keys_SR.GetString("ResizeStateDlg_State");
            }
        }
        
        public static string ResizeStateDlg_Time {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Time");
            }
        }
        
        public static string ResizeStateDlg_Title {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Title");
            }
        }
        
        public static string ResizeStateDlg_Truncate {
            get {
                return Keys_SR.GetString("ResizeStateDlg_Truncate");
            }
        }
        
        public static string ResponseTest_UseTapMultiple {
            get {
                return Keys_SR.GetString("ResponseTest_UseTapMultiple");
            }
        }
        
        public static string RunImmediate_NoInstrument {
            get {
                return Keys_SR.GetString("RunImmediate_NoInstrument");
            }
        }
        
        public static string RunImmediate_NotSupportedOnF2KInstrument {
            get {
                return Keys_SR.GetString("RunImmediate_NotSupportedOnF2KInstrument");
            }
        }
        
        public static string SenseDelay {
            get {
                return Keys_SR.GetString("SenseDelay");
            }
        }
        
        public static string SenseDuration {
            get {
                return Keys_SR.GetString("SenseDuration");
            }
        }
        
        public static string SSGrid_Amplitude {
            get {
                return Keys_SR.GetString("SSGrid_Amplitude");
            }
        }
        
        public static string SSGrid_Color {
            get {
                return Keys_SR.GetString("SSGrid_Color");
            }
        }
        
        public static string SSGrid_Frequency {
            get {
                return Keys_SR.GetString("SSGrid_Frequency");
            }
        }
        
        public static string SSGrid_Label {
            get {
                return Keys_SR.GetString("SSGrid_Label");
            }
        }
        
        public static string SSGrid_MaxDuration {
            get {
                return Keys_SR.GetString("SSGrid_MaxDuration");
            }
        }
        
        public static string SSGrid_Name {
            get {
                return Keys_SR.GetString("SSGrid_Name");
            }
        }
        
        public static string SSGrid_Phase {
            get {
                return Keys_SR.GetString("SSGrid_Phase");
            }
        }
        
        public static string SSGrid_Sources {
            get {
                return Keys_SR.GetString("SSGrid_Sources");
            }
        }
        
        public static string SSGrid_Title {
            get {
                return Keys_SR.GetString("SSGrid_Title");
            }
        }
        
        public static string SaveAsComtrade {
            get {
                return Keys_SR.GetString("SaveAsComtrade");
            }
        }
        
        public static string SaveAsStripFormulas {
            get {
                return Keys_SR.GetString("SaveAsStripFormulas");
            }
        }
        
        public static string SavePmuRawData {
            get {
                return Keys_SR.GetString("SavePmuRawData");
            }
        }
        
        public static string SaveRecordingAsComtrade {
            get {
                return Keys_SR.GetString("SaveRecordingAsComtrade");
            }
        }
        
        public static string SettingCompareDlg_Current {
            get {
                return Keys_SR.GetString("SettingCompareDlg_Current");
            }
        }
        
        public static string SettingCompareDlg_DlgHeading {
            get {
                return Keys_SR.GetString("SettingCompareDlg_DlgHeading");
            }
        }
        
        public static string SettingCompareDlg_GlobalSettings {
            get {
                return Keys_SR.GetString("SettingCompareDlg_GlobalSettings");
            }
        }
        
        public static string SettingCompareDlg_NewValue {
            get {
                return Keys_SR.GetString("SettingCompareDlg_NewValue");
            }
        }
        
        public static string SettingCompareDlg_NoDifferences {
            get {
                return Keys_SR.GetString("SettingCompareDlg_NoDifferences");
            }
        }
        
        public static string SettingCompareDlg_Operation {
            get {
                return Keys_SR.GetString("SettingCompareDlg_Operation");
            }
        }
        
        public static string SettingCompareDlg_PrevValue {
            get {
                return Keys_SR.GetString("SettingCompareDlg_PrevValue");
            }
        }
        
        public static string SettingCompareDlg_Row {
            get {
                return Keys_SR.GetString("SettingCompareDlg_Row");
            }
        }
        
        public static string SigGen_AperiodicAmpl {
            get {
                return Keys_SR.GetString("SigGen_AperiodicAmpl");
            }
        }
        
        public static string SigGen_AperiodicClip {
            get {
                return Keys_SR.GetString("SigGen_AperiodicClip");
            }
        }
        
        public static string SigGen_AperiodicDelay {
            get {
                return Keys_SR.GetString("SigGen_AperiodicDelay");
            }
        }
        
        public static string SigGen_AperiodicDur {
            get {
                return Keys_SR.GetString("SigGen_AperiodicDur");
            }
        }
        
        public static string SigGen_AperiodicFootnote {
            get {
                return Keys_SR.GetString("SigGen_AperiodicFootnote");
            }
        }
        
        public static string SigGen_AperiodicInit {
            get {
                return Keys_SR.GetString("SigGen_AperiodicInit");
            }
        }
        
        public static string SigGen_AperiodicMaxTime {
            get {
                return Keys_SR.GetString("SigGen_AperiodicMaxTime");
            }
        }
        
        public static string SigGen_AperiodicPeak {
            get {
                return Keys_SR.GetString("SigGen_AperiodicPeak");
            }
        }
        
        public static string SigGen_AperiodicState {
            get {
                return Keys_SR.GetString("SigGen_AperiodicState");
            }
        }
        
        public static string SigGen_AperiodicTime {
            get {
                return Keys_SR.GetString("SigGen_AperiodicTime");
            }
        }
        
        public static string SigGen_AperiodicToState {
            get {
                return Keys_SR.GetString("SigGen_AperiodicToState");
            }
        }
        
        public static string SigGen_AperiodicTrailing {
            get {
                return Keys_SR.GetString("SigGen_AperiodicTrailing");
            }
        }
        
        public static string SigGen_AperiodicType {
            get {
                return Keys_SR.GetString("SigGen_AperiodicType");
            }
        }
        
        public static string SigGen_Aperiodic_Title {
            get {
                return Keys_SR.GetString("SigGen_Aperiodic_Title");
            }
        }
        
        public static string SigGen_F6Source {
            get {
                return Keys_SR.GetString("SigGen_F6Source");
            }
        }
        
        public static string SigGen_FormulaError {
            get {
                return Keys_SR.GetString("SigGen_FormulaError");
            }
        }
        
        public static string SigGen_HarmonicAmp {
            get {
                return Keys_SR.GetString("SigGen_HarmonicAmp");
            }
        }
        
        public static string SigGen_HarmonicDesc {
            get {
                return Keys_SR.GetString("SigGen_HarmonicDesc");
            }
        }
        
        public static string SigGen_HarmonicFreq {
            get {
                return Keys_SR.GetString("SigGen_HarmonicFreq");
            }
        }
        
        public static string SigGen_HarmonicGen {
            get {
                return Keys_SR.GetString("SigGen_HarmonicGen");
            }
        }
        
        public static string SigGen_HarmonicPhase {
            get {
                return Keys_SR.GetString("SigGen_HarmonicPhase");
            }
        }
        
        public static string SigGen_HarmonicRef {
            get {
                return Keys_SR.GetString("SigGen_HarmonicRef");
            }
        }
        
        public static string SigGen_HarmonicTHD {
            get {
                return Keys_SR.GetString("SigGen_HarmonicTHD");
            }
        }
        
        public static string SigGen_HarmonicTHDAbbrev {
            get {
                return Keys_SR.GetString("SigGen_HarmonicTHDAbbrev");
            }
        }
        
        public static string SigGen_HarmonicsTitle {
            get {
                return Keys_SR.GetString("SigGen_HarmonicsTitle");
            }
        }
        
        public static string SigGen_HarmonicsTotalLoopDuration {
            get {
                return Keys_SR.GetString("SigGen_HarmonicsTotalLoopDuration");
            }
        }
        
        public static string SigGen_MenuAddSignal {
            get {
                return Keys_SR.GetString("SigGen_MenuAddSignal");
            }
        }
        
        public static string SigGen_MenuMultSource {
            get {
                return Keys_SR.GetString("SigGen_MenuMultSource");
            }
        }
        
        public static string SigGen_SignalsFormula {
            get {
                return Keys_SR.GetString("SigGen_SignalsFormula");
            }
        }
        
        public static string SigGen_SignalsLabel {
            get {
                return Keys_SR.GetString("SigGen_SignalsLabel");
            }
        }
        
        public static string SigGen_SignalsTitle {
            get {
                return Keys_SR.GetString("SigGen_SignalsTitle");
            }
        }
        
        public static string SignalsPlot_BtnEdit {
            get {
                return Keys_SR.GetString("SignalsPlot_BtnEdit");
            }
        }
        
        public static string SignalsPlot_BtnEdit_TT {
            get {
                return Keys_SR.GetString("SignalsPlot_BtnEdit_TT");
            }
        }
        
        public static string SignalsPlot_BtnHarmonics {
            get {
                return Keys_SR.GetString("SignalsPlot_BtnHarmonics");
            }
        }
        
        public static string SignalsPlot_BtnHarmonics_TT {
            get {
                return Keys_SR.GetString("SignalsPlot_BtnHarmonics_TT");
            }
        }
        
        public static string SignalsPlot_ComtradeAnalog {
            get {
                return Keys_SR.GetString("SignalsPlot_ComtradeAnalog");
            }
        }
        
        public static string SignalsPlot_ComtradeDigital {
            get {
                return Keys_SR.GetString("SignalsPlot_ComtradeDigital");
            }
        }
        
        public static string SignalsPlot_EditingSignals {
            get {
                return Keys_SR.GetString("SignalsPlot_EditingSignals");
            }
        }
        
        public static string SignalsPlot_EditingStateBoundaries {
            get {
                return Keys_SR.GetString("SignalsPlot_EditingStateBoundaries");
            }
        }
        
        public static string SignalsPlot_GenSigGroupTitle {
            get {
                return Keys_SR.GetString("SignalsPlot_GenSigGroupTitle");
            }
        }
        
        public static string SignalsPlot_Insert {
            get {
                return Keys_SR.GetString("SignalsPlot_Insert");
            }
        }
        
        public static string SignalsPlot_LnkEditSignals {
            get {
                return Keys_SR.GetString("SignalsPlot_LnkEditSignals");
            }
        }
        
        public static string SignalsPlot_LnkEditStates {
            get {
                return Keys_SR.GetString("SignalsPlot_LnkEditStates");
            }
        }
        
        public static string SignalsPlot_LnkStopEditing {
            get {
                return Keys_SR.GetString("SignalsPlot_LnkStopEditing");
            }
        }
        
        public static string SignalsPlot_MenuAdvanced {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuAdvanced");
            }
        }
        
        public static string SignalsPlot_MenuAllSignals {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuAllSignals");
            }
        }
        
        public static string SignalsPlot_MenuCopyPostfault {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuCopyPostfault");
            }
        }
        
        public static string SignalsPlot_MenuCopyPrefault {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuCopyPrefault");
            }
        }
        
        public static string SignalsPlot_MenuCopyRegion {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuCopyRegion");
            }
        }
        
        public static string SignalsPlot_MenuDeleteRegion {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuDeleteRegion");
            }
        }
        
        public static string SignalsPlot_MenuEditSignalRegion {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuEditSignalRegion");
            }
        }
        
        public static string SignalsPlot_MenuEditSignalSet0 {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuEditSignalSet0");
            }
        }
        
        public static string SignalsPlot_MenuEditSignalSet1 {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuEditSignalSet1");
            }
        }
        
        public static string SignalsPlot_MenuEditSignalSetValue {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuEditSignalSetValue");
            }
        }
        
        public static string SignalsPlot_MenuEditSignalToggle {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuEditSignalToggle");
            }
        }
        
        public static string SignalsPlot_MenuExtendState {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuExtendState");
            }
        }
        
        public static string SignalsPlot_MenuMoveRegion {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuMoveRegion");
            }
        }
        
        public static string SignalsPlot_MenuOneSignal {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuOneSignal");
            }
        }
        
        public static string SignalsPlot_MenuStateBoundaries {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuStateBoundaries");
            }
        }
        
        public static string SignalsPlot_MenuStopEditing {
            get {
                return Keys_SR.GetString("SignalsPlot_MenuStopEditing");
            }
        }
        
        public static string SignalsPlot_PlaybackStateMarkers {
            get {
                return Keys_SR.GetString("SignalsPlot_PlaybackStateMarkers");
            }
        }
        
        public static string SignalsPlot_SrcLeft {
            get {
                return Keys_SR.GetString("SignalsPlot_SrcLeft");
            }
        }
        
        public static string SignalsPlot_SrcRight {
            get {
                return Keys_SR.GetString("SignalsPlot_SrcRight");
            }
        }
        
        public static string SignalsPlot_State {
            get {
                return Keys_SR.GetString("SignalsPlot_State");
            }
        }
        
        public static string SourceEdPnl_NameChg {
            get {
                return Keys_SR.GetString("SourceEdPnl_NameChg");
            }
        }
        
        public static string Source_Plural {
            get {
                return Keys_SR.GetString("Source_Plural");
            }
        }
        
        public static string Source_Singular {
            get {
                return Keys_SR.GetString("Source_Singular");
            }
        }
        
        public static string Sources_Auto {
            get {
                return Keys_SR.GetString("Sources_Auto");
            }
        }
        
        public static string Sources_Ranges {
            get {
                return Keys_SR.GetString("Sources_Ranges");
            }
        }
        
        public static string Sources_Standard {
            get {
                return Keys_SR.GetString("Sources_Standard");
            }
        }
        
        public static string Sources_Transient {
            get {
                return Keys_SR.GetString("Sources_Transient");
            }
        }
        
        public static string SpecifyAnIPAddress {
            get {
                return Keys_SR.GetString("SpecifyAnIPAddress");
            }
        }
        
        public static string StreamingUnderRun {
            get {
                return Keys_SR.GetString("StreamingUnderRun");
            }
        }
        
        public static string SwingPnl_Ampl {
            get {
                return Keys_SR.GetString("SwingPnl_Ampl");
            }
        }
        
        public static string SwingPnl_AssignTitle {
            get {
                return Keys_SR.GetString("SwingPnl_AssignTitle");
            }
        }
        
        public static string SwingPnl_Dur {
            get {
                return Keys_SR.GetString("SwingPnl_Dur");
            }
        }
        
        public static string SwingPnl_Element {
            get {
                return Keys_SR.GetString("SwingPnl_Element");
            }
        }
        
        public static string SwingPnl_EnblSwing {
            get {
                return Keys_SR.GetString("SwingPnl_EnblSwing");
            }
        }
        
        public static string SwingPnl_F6Src {
            get {
                return Keys_SR.GetString("SwingPnl_F6Src");
            }
        }
        
        public static string SwingPnl_Freq {
            get {
                return Keys_SR.GetString("SwingPnl_Freq");
            }
        }
        
        public static string SwingPnl_GenTitle {
            get {
                return Keys_SR.GetString("SwingPnl_GenTitle");
            }
        }
        
        public static string SwingPnl_ISrc {
            get {
                return Keys_SR.GetString("SwingPnl_ISrc");
            }
        }
        
        public static string SwingPnl_Imp {
            get {
                return Keys_SR.GetString("SwingPnl_Imp");
            }
        }
        
        public static string SwingPnl_Label {
            get {
                return Keys_SR.GetString("SwingPnl_Label");
            }
        }
        
        public static string SwingPnl_Line {
            get {
                return Keys_SR.GetString("SwingPnl_Line");
            }
        }
        
        public static string SwingPnl_PHA {
            get {
                return Keys_SR.GetString("SwingPnl_PHA");
            }
        }
        
        public static string SwingPnl_PHB {
            get {
                return Keys_SR.GetString("SwingPnl_PHB");
            }
        }
        
        public static string SwingPnl_PHC {
            get {
                return Keys_SR.GetString("SwingPnl_PHC");
            }
        }
        
        public static string SwingPnl_PSMTitle {
            get {
                return Keys_SR.GetString("SwingPnl_PSMTitle");
            }
        }
        
        public static string SwingPnl_Phase {
            get {
                return Keys_SR.GetString("SwingPnl_Phase");
            }
        }
        
        public static string SwingPnl_Rate {
            get {
                return Keys_SR.GetString("SwingPnl_Rate");
            }
        }
        
        public static string SwingPnl_S1 {
            get {
                return Keys_SR.GetString("SwingPnl_S1");
            }
        }
        
        public static string SwingPnl_S2 {
            get {
                return Keys_SR.GetString("SwingPnl_S2");
            }
        }
        
        public static string SwingPnl_S2End {
            get {
                return Keys_SR.GetString("SwingPnl_S2End");
            }
        }
        
        public static string SwingPnl_S2Start {
            get {
                return Keys_SR.GetString("SwingPnl_S2Start");
            }
        }
        
        public static string SwingPnl_SrcChar {
            get {
                return Keys_SR.GetString("SwingPnl_SrcChar");
            }
        }
        
        public static string SwingPnl_StDur {
            get {
                return Keys_SR.GetString("SwingPnl_StDur");
            }
        }
        
        public static string SwingPnl_StEnble {
            get {
                return Keys_SR.GetString("SwingPnl_StEnble");
            }
        }
        
        public static string SwingPnl_VSrc {
            get {
                return Keys_SR.GetString("SwingPnl_VSrc");
            }
        }
        
        public static string SwingPnl_Varying {
            get {
                return Keys_SR.GetString("SwingPnl_Varying");
            }
        }
        
        public static string SystemError {
            get {
                return Keys_SR.GetString("SystemError");
            }
        }
        
        public static string TPP_AnimationColors {
            get {
                return Keys_SR.GetString("TPP_AnimationColors");
            }
        }
        
        public static string TPP_Axes {
            get {
                return Keys_SR.GetString("TPP_Axes");
            }
        }
        
        public static string TPP_AxisTitle {
            get {
                return Keys_SR.GetString("TPP_AxisTitle");
            }
        }
        
        public static string TPP_Background {
            get {
                return Keys_SR.GetString("TPP_Background");
            }
        }
        
        public static string TPP_CartGrid {
            get {
                return Keys_SR.GetString("TPP_CartGrid");
            }
        }
        
        public static string TPP_Color {
            get {
                return Keys_SR.GetString("TPP_Color");
            }
        }
        
        public static string TPP_Count {
            get {
                return Keys_SR.GetString("TPP_Count");
            }
        }
        
        public static string TPP_Crosshair {
            get {
                return Keys_SR.GetString("TPP_Crosshair");
            }
        }
        
        public static string TPP_CurrentPointMarker {
            get {
                return Keys_SR.GetString("TPP_CurrentPointMarker");
            }
        }
        
        public static string TPP_FontName {
            get {
                return Keys_SR.GetString("TPP_FontName");
            }
        }
        
        public static string TPP_FontSize {
            get {
                return Keys_SR.GetString("TPP_FontSize");
            }
        }
        
        public static string TPP_General {
            get {
                return Keys_SR.GetString("TPP_General");
            }
        }
        
        public static string TPP_LineCharacteristic {
            get {
                return Keys_SR.GetString("TPP_LineCharacteristic");
            }
        }
        
        public static string TPP_Line_Actual {
            get {
                return Keys_SR.GetString("TPP_Line_Actual");
            }
        }
        
        public static string TPP_Line_Expected {
            get {
                return Keys_SR.GetString("TPP_Line_Expected");
            }
        }
        
        public static string TPP_MajorTicks {
            get {
                return Keys_SR.GetString("TPP_MajorTicks");
            }
        }
        
        public static string TPP_MarkerExpected {
            get {
                return Keys_SR.GetString("TPP_MarkerExpected");
            }
        }
        
        public static string TPP_MarkerFail {
            get {
                return Keys_SR.GetString("TPP_MarkerFail");
            }
        }
        
        public static string TPP_MarkerNoopExpected {
            get {
                return Keys_SR.GetString("TPP_MarkerNoopExpected");
            }
        }
        
        public static string TPP_MarkerNoopFail {
            get {
                return Keys_SR.GetString("TPP_MarkerNoopFail");
            }
        }
        
        public static string TPP_MarkerNoopPass {
            get {
                return Keys_SR.GetString("TPP_MarkerNoopPass");
            }
        }
        
        public static string TPP_MarkerPass {
            get {
                return Keys_SR.GetString("TPP_MarkerPass");
            }
        }
        
        public static string TPP_MinorTicks {
            get {
                return Keys_SR.GetString("TPP_MinorTicks");
            }
        }
        
        public static string TPP_PointMarkers {
            get {
                return Keys_SR.GetString("TPP_PointMarkers");
            }
        }
        
        public static string TPP_PolarGrid {
            get {
                return Keys_SR.GetString("TPP_PolarGrid");
            }
        }
        
        public static string TPP_Size {
            get {
                return Keys_SR.GetString("TPP_Size");
            }
        }
        
        public static string TPP_StateExtend {
            get {
                return Keys_SR.GetString("TPP_StateExtend");
            }
        }
        
        public static string TPP_StateFault {
            get {
                return Keys_SR.GetString("TPP_StateFault");
            }
        }
        
        public static string TPP_StateOffset {
            get {
                return Keys_SR.GetString("TPP_StateOffset");
            }
        }
        
        public static string TPP_StatePrefault {
            get {
                return Keys_SR.GetString("TPP_StatePrefault");
            }
        }
        
        public static string TPP_StateReset {
            get {
                return Keys_SR.GetString("TPP_StateReset");
            }
        }
        
        public static string TPP_Style {
            get {
                return Keys_SR.GetString("TPP_Style");
            }
        }
        
        public static string TPP_Titile {
            get {
                return Keys_SR.GetString("TPP_Titile");
            }
        }
        
        public static string TPP_ToleranceBars {
            get {
                return Keys_SR.GetString("TPP_ToleranceBars");
            }
        }
        
        public static string TPP_Visible {
            get {
                return Keys_SR.GetString("TPP_Visible");
            }
        }
        
        public static string TPP_Xaxis {
            get {
                return Keys_SR.GetString("TPP_Xaxis");
            }
        }
        
        public static string TPP_Xorigin {
            get {
                return Keys_SR.GetString("TPP_Xorigin");
            }
        }
        
        public static string TPP_Yaxis {
            get {
                return Keys_SR.GetString("TPP_Yaxis");
            }
        }
        
        public static string TPP_Yorigin {
            get {
                return Keys_SR.GetString("TPP_Yorigin");
            }
        }
        
        public static string TPPointsGrid_Diff {
            get {
                return Keys_SR.GetString("TPPointsGrid_Diff");
            }
        }
        
        public static string TPPointsGrid_Expected {
            get {
                return Keys_SR.GetString("TPPointsGrid_Expected");
            }
        }
        
        public static string TPPointsGrid_Measured {
            get {
                return Keys_SR.GetString("TPPointsGrid_Measured");
            }
        }
        
        public static string TPPointsGrid_Minus {
            get {
                return Keys_SR.GetString("TPPointsGrid_Minus");
            }
        }
        
        public static string TPPointsGrid_Op {
            get {
                return Keys_SR.GetString("TPPointsGrid_Op");
            }
        }
        
        public static string TPPointsGrid_Plus {
            get {
                return Keys_SR.GetString("TPPointsGrid_Plus");
            }
        }
        
        public static string TPPointsGrid_Title {
            get {
                return Keys_SR.GetString("TPPointsGrid_Title");
            }
        }
        
        public static string TPPointsGrid_Tolerance {
            get {
                return Keys_SR.GetString("TPPointsGrid_Tolerance");
            }
        }
        
        public static string TPPointsGrid_Type {
            get {
                return Keys_SR.GetString("TPPointsGrid_Type");
            }
        }
        
        public static string TestPointGrid_TestPoint {
            get {
                return Keys_SR.GetString("TestPointGrid_TestPoint");
            }
        }
        
        public static string TestPointProgress_Starting {
            get {
                return Keys_SR.GetString("TestPointProgress_Starting");
            }
        }
        
        public static string TestPointProgress_WaitingForSynch {
            get {
                return Keys_SR.GetString("TestPointProgress_WaitingForSynch");
            }
        }
        
        public static string TestPointsGrid_AddMulti {
            get {
                return Keys_SR.GetString("TestPointsGrid_AddMulti");
            }
        }
        
        public static string TestPointsGrid_Aux {
            get {
                return Keys_SR.GetString("TestPointsGrid_Aux");
            }
        }
        
        public static string TestPointsGrid_DeleteAll {
            get {
                return Keys_SR.GetString("TestPointsGrid_DeleteAll");
            }
        }
        
        public static string TestPointsGrid_Diff {
            get {
                return Keys_SR.GetString("TestPointsGrid_Diff");
            }
        }
        
        public static string TestPointsGrid_EditAllTol {
            get {
                return Keys_SR.GetString("TestPointsGrid_EditAllTol");
            }
        }
        
        public static string TestPointsGrid_Edit_TT {
            get {
                return Keys_SR.GetString("TestPointsGrid_Edit_TT");
            }
        }
        
        public static string TestPointsGrid_Expected {
            get {
                return Keys_SR.GetString("TestPointsGrid_Expected");
            }
        }
        
        public static string TestPointsGrid_FootnoteHistory {
            get {
                return Keys_SR.GetString("TestPointsGrid_FootnoteHistory");
            }
        }
        
        public static string TestPointsGrid_FootnoteTest {
            get {
                return Keys_SR.GetString("TestPointsGrid_FootnoteTest");
            }
        }
        
        public static string TestPointsGrid_HarmonicValue {
            get {
                return Keys_SR.GetString("TestPointsGrid_HarmonicValue");
            }
        }
        
        public static string TestPointsGrid_Max {
            get {
                return Keys_SR.GetString("TestPointsGrid_Max");
            }
        }
        
        public static string TestPointsGrid_Measured {
            get {
                return Keys_SR.GetString("TestPointsGrid_Measured");
            }
        }
        
        public static string TestPointsGrid_Min {
            get {
                return Keys_SR.GetString("TestPointsGrid_Min");
            }
        }
        
        public static string TestPointsGrid_Minus {
            get {
                return Keys_SR.GetString("TestPointsGrid_Minus");
            }
        }
        
        public static string TestPointsGrid_Op {
            get {
                return Keys_SR.GetString("TestPointsGrid_Op");
            }
        }
        
        public static string TestPointsGrid_Plus {
            get {
                return Keys_SR.GetString("TestPointsGrid_Plus");
            }
        }
        
        public static string TestPointsGrid_RevertHistory_TT {
            get {
                return Keys_SR.GetString("TestPointsGrid_RevertHistory_TT");
            }
        }
        
        public static string TestPointsGrid_RevertTest_TT {
            get {
                return Keys_SR.GetString("TestPointsGrid_RevertTest_TT");
            }
        }
        
        public static string TestPointsGrid_Severity {
            get {
                return Keys_SR.GetString("TestPointsGrid_Severity");
            }
        }
        
        public static string TestPointsGrid_TestChanged_TT {
            get {
                return Keys_SR.GetString("TestPointsGrid_TestChanged_TT");
            }
        }
        
        public static string TestPointsGrid_TestPoints {
            get {
                return Keys_SR.GetString("TestPointsGrid_TestPoints");
            }
        }
        
        public static string TestPointsGrid_Tolerance {
            get {
                return Keys_SR.GetString("TestPointsGrid_Tolerance");
            }
        }
        
        public static string TestPointsGrid_Type {
            get {
                return Keys_SR.GetString("TestPointsGrid_Type");
            }
        }
        
        public static string Time {
            get {
                return Keys_SR.GetString("Time");
            }
        }
        
        public static string TimeCharacteristic_None {
            get {
                return Keys_SR.GetString("TimeCharacteristic_None");
            }
        }
        
        public static string TimePlot_A {
            get {
                return Keys_SR.GetString("TimePlot_A");
            }
        }
        
        public static string TimePlot_F {
            get {
                return Keys_SR.GetString("TimePlot_F");
            }
        }
        
        public static string TimePlot_Fset {
            get {
                return Keys_SR.GetString("TimePlot_Fset");
            }
        }
        
        public static string TimePlot_Iset {
            get {
                return Keys_SR.GetString("TimePlot_Iset");
            }
        }
        
        public static string TimePlot_V {
            get {
                return Keys_SR.GetString("TimePlot_V");
            }
        }
        
        public static string TimePlot_VF {
            get {
                return Keys_SR.GetString("TimePlot_VF");
            }
        }
        
        public static string TimePlot_Vfset {
            get {
                return Keys_SR.GetString("TimePlot_Vfset");
            }
        }
        
        public static string TimePlot_Vset {
            get {
                return Keys_SR.GetString("TimePlot_Vset");
            }
        }
        
        public static string TimePlot_XAxisLabel {
            get {
                return Keys_SR.GetString("TimePlot_XAxisLabel");
            }
        }
        
        public static string TimePlot_YAxisLabel {
            get {
                return Keys_SR.GetString("TimePlot_YAxisLabel");
            }
        }
        
        public static string Timers_AbsOrPercent {
            get {
                return Keys_SR.GetString("Timers_AbsOrPercent");
            }
        }
        
        public static string Timers_Condition {
            get {
                return Keys_SR.GetString("Timers_Condition");
            }
        }
        
        public static string Timers_ExpectedResult {
            get {
                return Keys_SR.GetString("Timers_ExpectedResult");
            }
        }
        
        public static string Timers_Input {
            get {
                return Keys_SR.GetString("Timers_Input");
            }
        }
        
        public static string Timers_Label {
            get {
                return Keys_SR.GetString("Timers_Label");
            }
        }
        
        public static string Timers_Max {
            get {
                return Keys_SR.GetString("Timers_Max");
            }
        }
        
        public static string Timers_Min {
            get {
                return Keys_SR.GetString("Timers_Min");
            }
        }
        
        public static string Timers_Minus {
            get {
                return Keys_SR.GetString("Timers_Minus");
            }
        }
        
        public static string Timers_Mode {
            get {
                return Keys_SR.GetString("Timers_Mode");
            }
        }
        
        public static string Timers_Plus {
            get {
                return Keys_SR.GetString("Timers_Plus");
            }
        }
        
        public static string Timers_SetupTitle {
            get {
                return Keys_SR.GetString("Timers_SetupTitle");
            }
        }
        
        public static string Timers_Severity {
            get {
                return Keys_SR.GetString("Timers_Severity");
            }
        }
        
        public static string Timers_StartSample {
            get {
                return Keys_SR.GetString("Timers_StartSample");
            }
        }
        
        public static string Timers_StartState {
            get {
                return Keys_SR.GetString("Timers_StartState");
            }
        }
        
        public static string Timers_StopEvent {
            get {
                return Keys_SR.GetString("Timers_StopEvent");
            }
        }
        
        public static string Timers_Time {
            get {
                return Keys_SR.GetString("Timers_Time");
            }
        }
        
        public static string Timers_Timer {
            get {
                return Keys_SR.GetString("Timers_Timer");
            }
        }
        
        public static string Timers_Tolerance {
            get {
                return Keys_SR.GetString("Timers_Tolerance");
            }
        }
        
        public static string TransdPt_ActionAmpl {
            get {
                return Keys_SR.GetString("TransdPt_ActionAmpl");
            }
        }
        
        public static string TransdPt_ActualOut {
            get {
                return Keys_SR.GetString("TransdPt_ActualOut");
            }
        }
        
        public static string TransdPt_Angle {
            get {
                return Keys_SR.GetString("TransdPt_Angle");
            }
        }
        
        public static string TransdPt_DefOrCust {
            get {
                return Keys_SR.GetString("TransdPt_DefOrCust");
            }
        }
        
        public static string TransdPt_Difference {
            get {
                return Keys_SR.GetString("TransdPt_Difference");
            }
        }
        
        public static string TransdPt_Duration {
            get {
                return Keys_SR.GetString("TransdPt_Duration");
            }
        }
        
        public static string TransdPt_Input {
            get {
                return Keys_SR.GetString("TransdPt_Input");
            }
        }
        
        public static string TransdPt_Meas {
            get {
                return Keys_SR.GetString("TransdPt_Meas");
            }
        }
        
        public static string TransdPt_MultiAdd_TT {
            get {
                return Keys_SR.GetString("TransdPt_MultiAdd_TT");
            }
        }
        
        public static string TransdPt_Output {
            get {
                return Keys_SR.GetString("TransdPt_Output");
            }
        }
        
        public static string TransdPt_Override_TT {
            get {
                return Keys_SR.GetString("TransdPt_Override_TT");
            }
        }
        
        public static string TransdPt_PassFail {
            get {
                return Keys_SR.GetString("TransdPt_PassFail");
            }
        }
        
        public static string TransdPt_RTitle {
            get {
                return Keys_SR.GetString("TransdPt_RTitle");
            }
        }
        
        public static string TransdPt_Rating {
            get {
                return Keys_SR.GetString("TransdPt_Rating");
            }
        }
        
        public static string TransdPt_ScaledOut {
            get {
                return Keys_SR.GetString("TransdPt_ScaledOut");
            }
        }
        
        public static string TransdPt_Severity {
            get {
                return Keys_SR.GetString("TransdPt_Severity");
            }
        }
        
        public static string TransdPt_Sort_TT {
            get {
                return Keys_SR.GetString("TransdPt_Sort_TT");
            }
        }
        
        public static string TransdPt_Target {
            get {
                return Keys_SR.GetString("TransdPt_Target");
            }
        }
        
        public static string TransdPt_TestValue {
            get {
                return Keys_SR.GetString("TransdPt_TestValue");
            }
        }
        
        public static string TransdPt_Title {
            get {
                return Keys_SR.GetString("TransdPt_Title");
            }
        }
        
        public static string TransdPt_Tolerance {
            get {
                return Keys_SR.GetString("TransdPt_Tolerance");
            }
        }
        
        public static string TransdPt_ToleranceType {
            get {
                return Keys_SR.GetString("TransdPt_ToleranceType");
            }
        }
        
        public static string TransdPt_Total {
            get {
                return Keys_SR.GetString("TransdPt_Total");
            }
        }
        
        public static string TransducerAddIn_Done {
            get {
                return Keys_SR.GetString("TransducerAddIn_Done");
            }
        }
        
        public static string TransducerAddIn_Input {
            get {
                return Keys_SR.GetString("TransducerAddIn_Input");
            }
        }
        
        public static string TransducerAddIn_Next {
            get {
                return Keys_SR.GetString("TransducerAddIn_Next");
            }
        }
        
        public static string TransducerAddIn_Primary {
            get {
                return Keys_SR.GetString("TransducerAddIn_Primary");
            }
        }
        
        public static string TransducerAddIn_Result {
            get {
                return Keys_SR.GetString("TransducerAddIn_Result");
            }
        }
        
        public static string TransducerMenu_Analog {
            get {
                return Keys_SR.GetString("TransducerMenu_Analog");
            }
        }
        
        public static string TransducerMenu_Digital {
            get {
                return Keys_SR.GetString("TransducerMenu_Digital");
            }
        }
        
        public static string TransducerMenu_Transducer {
            get {
                return Keys_SR.GetString("TransducerMenu_Transducer");
            }
        }
        
        public static string TransducerOutput_CPH {
            get {
                return Keys_SR.GetString("TransducerOutput_CPH");
            }
        }
        
        public static string TransducerPlot_Elapsed {
            get {
                return Keys_SR.GetString("TransducerPlot_Elapsed");
            }
        }
        
        public static string TransducerPlot_ErrorTitle {
            get {
                return Keys_SR.GetString("TransducerPlot_ErrorTitle");
            }
        }
        
        public static string UnexpectedSampleNumber {
            get {
                return Keys_SR.GetString("UnexpectedSampleNumber");
            }
        }
        
        public static string Units_PercentPreset_SYMBOL {
            get {
                return Keys_SR.GetString("Units_PercentPreset_SYMBOL");
            }
        }
        
        public static string VariableBatteryVoltages {
            get {
                return Keys_SR.GetString("VariableBatteryVoltages");
            }
        }
        
        public static string Vector_Angle {
            get {
                return Keys_SR.GetString("Vector_Angle");
            }
        }
        
        public static string Vector_Mag {
            get {
                return Keys_SR.GetString("Vector_Mag");
            }
        }
        
        public static string Verifying {
            get {
                return Keys_SR.GetString("Verifying");
            }
        }
        
        public static string VersionError_MajMin {
            get {
                return Keys_SR.GetString("VersionError_MajMin");
            }
        }
        
        public static string VersionError_NoBlank {
            get {
                return Keys_SR.GetString("VersionError_NoBlank");
            }
        }
        
        public static string VoltageAndCurrentTypes {
            get {
                return Keys_SR.GetString("VoltageAndCurrentTypes");
            }
        }
        
        public static string WiredInput_AddGooseInput {
            get {
                return Keys_SR.GetString("WiredInput_AddGooseInput");
            }
        }
        
        public static string WiredInput_AddGooseOutput {
            get {
                return Keys_SR.GetString("WiredInput_AddGooseOutput");
            }
        }
        
        public static string WiredInput_AddWiredInput {
            get {
                return Keys_SR.GetString("WiredInput_AddWiredInput");
            }
        }
        
        public static string WiredInput_AddWiredOutput {
            get {
                return Keys_SR.GetString("WiredInput_AddWiredOutput");
            }
        }
        
        public static string WiredInput_ChIDChg {
            get {
                return Keys_SR.GetString("WiredInput_ChIDChg");
            }
        }
        
        public static string WiredInput_Potential {
            get {
                return Keys_SR.GetString("WiredInput_Potential");
            }
        }
        
        public static string WiredInput_UnitsChg {
            get {
                return Keys_SR.GetString("WiredInput_UnitsChg");
            }
        }
        
        public static string WiredInputs_Analog {
            get {
                return Keys_SR.GetString("WiredInputs_Analog");
            }
        }
        
        public static string WiredInputs_CTVTRatio {
            get {
                return Keys_SR.GetString("WiredInputs_CTVTRatio");
            }
        }
        
        public static string WiredInputs_ChanDetails {
            get {
                return Keys_SR.GetString("WiredInputs_ChanDetails");
            }
        }
        
        public static string WiredInputs_Channel {
            get {
                return Keys_SR.GetString("WiredInputs_Channel");
            }
        }
        
        public static string WiredInputs_ChannelInfo {
            get {
                return Keys_SR.GetString("WiredInputs_ChannelInfo");
            }
        }
        
        public static string WiredInputs_ChannelRatio {
            get {
                return Keys_SR.GetString("WiredInputs_ChannelRatio");
            }
        }
        
        public static string WiredInputs_Comtrade {
            get {
                return Keys_SR.GetString("WiredInputs_Comtrade");
            }
        }
        
        public static string WiredInputs_Connections {
            get {
                return Keys_SR.GetString("WiredInputs_Connections");
            }
        }
        
        public static string WiredInputs_Digital {
            get {
                return Keys_SR.GetString("WiredInputs_Digital");
            }
        }
        
        public static string WiredInputs_HiRef {
            get {
                return Keys_SR.GetString("WiredInputs_HiRef");
            }
        }
        
        public static string WiredInputs_Input {
            get {
                return Keys_SR.GetString("WiredInputs_Input");
            }
        }
        
        public static string WiredInputs_InputRange {
            get {
                return Keys_SR.GetString("WiredInputs_InputRange");
            }
        }
        
        public static string WiredInputs_InputType {
            get {
                return Keys_SR.GetString("WiredInputs_InputType");
            }
        }
        
        public static string WiredInputs_Label {
            get {
                return Keys_SR.GetString("WiredInputs_Label");
            }
        }
        
        public static string WiredInputs_LoRef {
            get {
                return Keys_SR.GetString("WiredInputs_LoRef");
            }
        }
        
        public static string WiredInputs_NormalState {
            get {
                return Keys_SR.GetString("WiredInputs_NormalState");
            }
        }
        
        public static string WiredInputs_Output {
            get {
                return Keys_SR.GetString("WiredInputs_Output");
            }
        }
        
        public static string WiredInputs_PS {
            get {
                return Keys_SR.GetString("WiredInputs_PS");
            }
        }
        
        public static string WiredInputs_Pri {
            get {
                return Keys_SR.GetString("WiredInputs_Pri");
            }
        }
        
        public static string WiredInputs_Rec {
            get {
                return Keys_SR.GetString("WiredInputs_Rec");
            }
        }
        
        public static string WiredInputs_RecdScale {
            get {
                return Keys_SR.GetString("WiredInputs_RecdScale");
            }
        }
        
        public static string WiredInputs_Scaling {
            get {
                return Keys_SR.GetString("WiredInputs_Scaling");
            }
        }
        
        public static string WiredInputs_ScalingProbe {
            get {
                return Keys_SR.GetString("WiredInputs_ScalingProbe");
            }
        }
        
        public static string WiredInputs_Sec {
            get {
                return Keys_SR.GetString("WiredInputs_Sec");
            }
        }
        
        public static string WiredInputs_Setup {
            get {
                return Keys_SR.GetString("WiredInputs_Setup");
            }
        }
        
        public static string WiredInputs_Units {
            get {
                return Keys_SR.GetString("WiredInputs_Units");
            }
        }
        
        public static string WiredInputs_Usage {
            get {
                return Keys_SR.GetString("WiredInputs_Usage");
            }
        }
        
        public static string WizHertz {
            get {
                return Keys_SR.GetString("WizHertz");
            }
        }
        
        public static string WizSettingUnits_F {
            get {
                return Keys_SR.GetString("WizSettingUnits_F");
            }
        }
        
        public static string WizSettingUnits_I {
            get {
                return Keys_SR.GetString("WizSettingUnits_I");
            }
        }
        
        public static string WizSettingUnits_PU {
            get {
                return Keys_SR.GetString("WizSettingUnits_PU");
            }
        }
        
        public static string WizSettingUnits_Percent {
            get {
                return Keys_SR.GetString("WizSettingUnits_Percent");
            }
        }
        
        public static string WizSettingUnits_VLL {
            get {
                return Keys_SR.GetString("WizSettingUnits_VLL");
            }
        }
        
        public static string WizSettingUnits_VLN {
            get {
                return Keys_SR.GetString("WizSettingUnits_VLN");
            }
        }
        
        public static string WizVoltsPhN {
            get {
                return Keys_SR.GetString("WizVoltsPhN");
            }
        }
        
        public static string Wiz_3Ph {
            get {
                return Keys_SR.GetString("Wiz_3Ph");
            }
        }
        
        public static string Wiz_ChangeSetting {
            get {
                return Keys_SR.GetString("Wiz_ChangeSetting");
            }
        }
        
        public static string Wiz_Combined {
            get {
                return Keys_SR.GetString("Wiz_Combined");
            }
        }
        
        public static string Wiz_CombinedCurveTiming {
            get {
                return Keys_SR.GetString("Wiz_CombinedCurveTiming");
            }
        }
        
        public static string Wiz_CombinedTiming {
            get {
                return Keys_SR.GetString("Wiz_CombinedTiming");
            }
        }
        
        public static string Wiz_Directional {
            get {
                return Keys_SR.GetString("Wiz_Directional");
            }
        }
        
        public static string Wiz_DropOff {
            get {
                return Keys_SR.GetString("Wiz_DropOff");
            }
        }
        
        public static string Wiz_Forward {
            get {
                return Keys_SR.GetString("Wiz_Forward");
            }
        }
        
        public static string Wiz_Functional {
            get {
                return Keys_SR.GetString("Wiz_Functional");
            }
        }
        
        public static string Wiz_Group {
            get {
                return Keys_SR.GetString("Wiz_Group");
            }
        }
        
        public static string Wiz_HertzPerSec {
            get {
                return Keys_SR.GetString("Wiz_HertzPerSec");
            }
        }
        
        public static string Wiz_LagBoundary {
            get {
                return Keys_SR.GetString("Wiz_LagBoundary");
            }
        }
        
        public static string Wiz_LeadBoundary {
            get {
                return Keys_SR.GetString("Wiz_LeadBoundary");
            }
        }
        
        public static string Wiz_Neutral {
            get {
                return Keys_SR.GetString("Wiz_Neutral");
            }
        }
        
        public static string Wiz_Neutral_Ground {
            get {
                return Keys_SR.GetString("Wiz_Neutral_Ground");
            }
        }
        
        public static string Wiz_Parameters {
            get {
                return Keys_SR.GetString("Wiz_Parameters");
            }
        }
        
        public static string Wiz_Ph {
            get {
                return Keys_SR.GetString("Wiz_Ph");
            }
        }
        
        public static string Wiz_Ph_N {
            get {
                return Keys_SR.GetString("Wiz_Ph_N");
            }
        }
        
        public static string Wiz_Ph_Ph {
            get {
                return Keys_SR.GetString("Wiz_Ph_Ph");
            }
        }
        
        public static string Wiz_Phase {
            get {
                return Keys_SR.GetString("Wiz_Phase");
            }
        }
        
        public static string Wiz_Phase_Neutral {
            get {
                return Keys_SR.GetString("Wiz_Phase_Neutral");
            }
        }
        
        public static string Wiz_Pickup {
            get {
                return Keys_SR.GetString("Wiz_Pickup");
            }
        }
        
        public static string Wiz_RelayNominalValues {
            get {
                return Keys_SR.GetString("Wiz_RelayNominalValues");
            }
        }
        
        public static string Wiz_Reverse {
            get {
                return Keys_SR.GetString("Wiz_Reverse");
            }
        }
        
        public static string Wiz_Reverse_3Ph {
            get {
                return Keys_SR.GetString("Wiz_Reverse_3Ph");
            }
        }
        
        public static string Wiz_Timing {
            get {
                return Keys_SR.GetString("Wiz_Timing");
            }
        }
        
        public static string WizardUnit_Amps {
            get {
                return Keys_SR.GetString("WizardUnit_Amps");
            }
        }
        
        public static string WizardUnit_Cycles {
            get {
                return Keys_SR.GetString("WizardUnit_Cycles");
            }
        }
        
        public static string WizardUnit_Degrees {
            get {
                return Keys_SR.GetString("WizardUnit_Degrees");
            }
        }
        
        public static string WizardUnit_Hertz {
            get {
                return Keys_SR.GetString("WizardUnit_Hertz");
            }
        }
        
        public static string WizardUnit_Milliseconds {
            get {
                return Keys_SR.GetString("WizardUnit_Milliseconds");
            }
        }
        
        public static string WizardUnit_Percent {
            get {
                return Keys_SR.GetString("WizardUnit_Percent");
            }
        }
        
        public static string WizardUnit_Seconds {
            get {
                return Keys_SR.GetString("WizardUnit_Seconds");
            }
        }
        
        public static string WizardUnit_Volts {
            get {
                return Keys_SR.GetString("WizardUnit_Volts");
            }
        }
        
        public static string WrongFirmware {
            get {
                return Keys_SR.GetString("WrongFirmware");
            }
        }
        
        public static string ZoneParam_Angle {
            get {
                return Keys_SR.GetString("ZoneParam_Angle");
            }
        }
        
        public static string ZoneParam_AspectRatio {
            get {
                return Keys_SR.GetString("ZoneParam_AspectRatio");
            }
        }
        
        public static string ZoneParam_Direct {
            get {
                return Keys_SR.GetString("ZoneParam_Direct");
            }
        }
        
        public static string ZoneParam_EndAngle {
            get {
                return Keys_SR.GetString("ZoneParam_EndAngle");
            }
        }
        
        public static string ZoneParam_LeftAngle {
            get {
                return Keys_SR.GetString("ZoneParam_LeftAngle");
            }
        }
        
        public static string ZoneParam_LineA {
            get {
                return Keys_SR.GetString("ZoneParam_LineA");
            }
        }
        
        public static string ZoneParam_Offset {
            get {
                return Keys_SR.GetString("ZoneParam_Offset");
            }
        }
        
        public static string ZoneParam_OffsetAngle {
            get {
                return Keys_SR.GetString("ZoneParam_OffsetAngle");
            }
        }
        
        public static string ZoneParam_OriginAngle {
            get {
                return Keys_SR.GetString("ZoneParam_OriginAngle");
            }
        }
        
        public static string ZoneParam_Radius {
            get {
                return Keys_SR.GetString("ZoneParam_Radius");
            }
        }
        
        public static string ZoneParam_Reach {
            get {
                return Keys_SR.GetString("ZoneParam_Reach");
            }
        }
        
        public static string ZoneParam_SideAngle {
            get {
                return Keys_SR.GetString("ZoneParam_SideAngle");
            }
        }
        
        public static string ZoneParam_StartAngle {
            get {
                return Keys_SR.GetString("ZoneParam_StartAngle");
            }
        }
        
        public static string ZoneParam_TiltA {
            get {
                return Keys_SR.GetString("ZoneParam_TiltA");
            }
        }
        
        public static string ZoneParam_TopAngle {
            get {
                return Keys_SR.GetString("ZoneParam_TopAngle");
            }
        }
        
        public static string ZoneParam_Width {
            get {
                return Keys_SR.GetString("ZoneParam_Width");
            }
        }
        
        public static string Comtrade_AnalogChnls {
            get {
                return Keys_SR.GetString("Comtrade_AnalogChnls");
            }
        }
        
        public static string Comtrade_AnalogDetails {
            get {
                return Keys_SR.GetString("Comtrade_AnalogDetails");
            }
        }
        
        public static string Comtrade_ChanNo {
            get {
                return Keys_SR.GetString("Comtrade_ChanNo");
            }
        }
        
        public static string Comtrade_ChannelInfoCaption {
            get {
                return Keys_SR.GetString("Comtrade_ChannelInfoCaption");
            }
        }
        
        public static string Comtrade_ChannelNone {
            get {
                return Keys_SR.GetString("Comtrade_ChannelNone");
            }
        }
        
        public static string Comtrade_ChannelSampling {
            get {
                return Keys_SR.GetString("Comtrade_ChannelSampling");
            }
        }
        
        public static string Comtrade_ComtradeChnl {
            get {
                return Keys_SR.GetString("Comtrade_ComtradeChnl");
            }
        }
        
        public static string Comtrade_Dig_ChanNo {
            get {
                return Keys_SR.GetString("Comtrade_Dig_ChanNo");
            }
        }
        
        public static string Comtrade_Dig_ComtradeChnl {
            get {
                return Keys_SR.GetString("Comtrade_Dig_ComtradeChnl");
            }
        }
        
        public static string Comtrade_Dig_Use_In_Playback {
            get {
                return Keys_SR.GetString("Comtrade_Dig_Use_In_Playback");
            }
        }
        
        public static string Comtrade_DigitalChnls {
            get {
                return Keys_SR.GetString("Comtrade_DigitalChnls");
            }
        }
        
        public static string Comtrade_DigitalDetails {
            get {
                return Keys_SR.GetString("Comtrade_DigitalDetails");
            }
        }
        
        public static string Comtrade_FilesInfo {
            get {
                return Keys_SR.GetString("Comtrade_FilesInfo");
            }
        }
        
        public static string Comtrade_LnkSelectAll {
            get {
                return Keys_SR.GetString("Comtrade_LnkSelectAll");
            }
        }
        
        public static string Comtrade_LnkSelectAllAnalog {
            get {
                return Keys_SR.GetString("Comtrade_LnkSelectAllAnalog");
            }
        }
        
        public static string Comtrade_LnkSelectAllDigital {
            get {
                return Keys_SR.GetString("Comtrade_LnkSelectAllDigital");
            }
        }
        
        public static string Comtrade_LnkSelectNone {
            get {
                return Keys_SR.GetString("Comtrade_LnkSelectNone");
            }
        }
        
        public static string Comtrade_LnkSelectNoneAnalog {
            get {
                return Keys_SR.GetString("Comtrade_LnkSelectNoneAnalog");
            }
        }
        
        public static string Comtrade_LnkSelectNoneDigital {
            get {
                return Keys_SR.GetString("Comtrade_LnkSelectNoneDigital");
            }
        }
        
        public static string Comtrade_LnkShowHideUnused {
            get {
                return Keys_SR.GetString("Comtrade_LnkShowHideUnused");
            }
        }
        
        public static string Comtrade_Maximum {
            get {
                return Keys_SR.GetString("Comtrade_Maximum");
            }
        }
        
        public static string Comtrade_Normal_State {
            get {
                return Keys_SR.GetString("Comtrade_Normal_State");
            }
        }
        
        public static string Comtrade_POverS {
            get {
                return Keys_SR.GetString("Comtrade_POverS");
            }
        }
        
        public static string Comtrade_Phase {
            get {
                return Keys_SR.GetString("Comtrade_Phase");
            }
        }
        
        public static string Comtrade_PrimMaxVal {
            get {
                return Keys_SR.GetString("Comtrade_PrimMaxVal");
            }
        }
        
        public static string Comtrade_Primary {
            get {
                return Keys_SR.GetString("Comtrade_Primary");
            }
        }
        
        public static string Comtrade_Scaling {
            get {
                return Keys_SR.GetString("Comtrade_Scaling");
            }
        }
        
        public static string Comtrade_Secondary {
            get {
                return Keys_SR.GetString("Comtrade_Secondary");
            }
        }
        
        public static string Comtrade_SecondaryMaxVal {
            get {
                return Keys_SR.GetString("Comtrade_SecondaryMaxVal");
            }
        }
        
        public static string Comtrade_Source {
            get {
                return Keys_SR.GetString("Comtrade_Source");
            }
        }
        
        public static string Comtrade_Test {
            get {
                return Keys_SR.GetString("Comtrade_Test");
            }
        }
        
        public static string Comtrade_Use_In_Playback {
            get {
                return Keys_SR.GetString("Comtrade_Use_In_Playback");
            }
        }
        
        public static string Comtrade_Wired_Output {
            get {
                return Keys_SR.GetString("Comtrade_Wired_Output");
            }
        }
        
        public static string Comtrade_XformerRatio {
            get {
                return Keys_SR.GetString("Comtrade_XformerRatio");
            }
        }
        
        public static string ShowHideUnused_Hide {
            get {
                return Keys_SR.GetString("ShowHideUnused_Hide");
            }
        }
        
        public static string ShowHideUnused_Show {
            get {
                return Keys_SR.GetString("ShowHideUnused_Show");
            }
        }
        
        public static string EChannelPS_Primary {
            get {
                return Keys_SR.GetString("EChannelPS_Primary");
            }
        }
        
        public static string EChannelPS_Secondary {
            get {
                return Keys_SR.GetString("EChannelPS_Secondary");
            }
        }
        
        public static string ComtradeFileDetails_Caption {
            get {
                return Keys_SR.GetString("ComtradeFileDetails_Caption");
            }
        }
    }
}
