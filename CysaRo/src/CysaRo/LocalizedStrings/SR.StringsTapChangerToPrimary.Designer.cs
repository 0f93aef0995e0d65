namespace CysaRo.LocalizedStrings {
    ///<summary>Localized Strings </summary>
    public partial class SR{
        public static string EApparatus_TapChanger {
            get {
                return SR.Keys_SR.GetString("EApparatus_TapChanger");
            }
        }
        
        public static string EApparatus_TapChanger_ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_TapChanger_ApparatusType");
            }
        }
        
        public static string EApparatus_TapChanger_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_TapChanger_AppCode");
            }
        }
        
        public static string EApparatus_ThreeWindingTransformer {
            get {
                return SR.Keys_SR.GetString("EApparatus_ThreeWindingTransformer");
            }
        }
        
        public static string EApparatus_ThreeWindingTransformer_x002C__ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_ThreeWindingTransformer,_ApparatusType");
            }
        }
        
        public static string EApparatus_ThreeWindingTransformer_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_ThreeWindingTransformer_AppCode");
            }
        }
        
        public static string EApparatus_TieLine {
            get {
                return SR.Keys_SR.GetString("EApparatus_TieLine");
            }
        }
        
        public static string Eapparatus_TieLine_ApparatusType {
            get {
                return SR.Keys_SR.GetString("Eapparatus_TieLine_ApparatusType");
            }
        }
        
        public static string EApparatus_TieLine_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_TieLine_AppCode");
            }
        }
        
        public static string EApparatus_Transducer {
            get {
                return SR.Keys_SR.GetString("EApparatus_Transducer");
            }
        }
        
        public static string EApparatus_Transducer_ApparatuType {
            get {
                return SR.Keys_SR.GetString("EApparatus_Transducer_ApparatuType");
            }
        }
        
        public static string EApparatus_Transducer_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_Transducer_AppCode");
            }
        }
        
        public static string EApparatus_TransmissionLine {
            get {
                return SR.Keys_SR.GetString("EApparatus_TransmissionLine");
            }
        }
        
        public static string Eapparatus_TransmissionLine_ApparatusType {
            get {
                return SR.Keys_SR.GetString("Eapparatus_TransmissionLine_ApparatusType");
            }
        }
        
        public static string EApparatus_TransmissionLine_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_TransmissionLine_AppCode");
            }
        }
        
        public static string EApparatus_TwoWindingTransformer {
            get {
                return SR.Keys_SR.GetString("EApparatus_TwoWindingTransformer");
            }
        }
        
        public static string EApparatus_TwoWindingTransformer_ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_TwoWindingTransformer_ApparatusType");
            }
        }
        
        public static string EApparatus_TwoWindingTransformer_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_TwoWindingTransformer_AppCode");
            }
        }
        
        public static string EApparatus_Unknown {
            get {
                return SR.Keys_SR.GetString("EApparatus_Unknown");
            }
        }
        
        public static string EApparatus_UnknownBreaker {
            get {
                return SR.Keys_SR.GetString("EApparatus_UnknownBreaker");
            }
        }
        
        public static string EApparatus_UnknownBreaker_ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_UnknownBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_UnknownBreaker_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_UnknownBreaker_AppCode");
            }
        }
        
        public static string EApparatus_UnknownTransformer {
            get {
                return SR.Keys_SR.GetString("EApparatus_UnknownTransformer");
            }
        }
        
        public static string EApparatus_UnknownTransformer_ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_UnknownTransformer_ApparatusType");
            }
        }
        
        public static string EApparatus_UnknownTransformer_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_UnknownTransformer_AppCode");
            }
        }
        
        public static string EApparatus_VacuumBreaker {
            get {
                return SR.Keys_SR.GetString("EApparatus_VacuumBreaker");
            }
        }
        
        public static string EApparatus_VacuumBreaker_ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_VacuumBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_VacuumBreaker_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_VacuumBreaker_AppCode");
            }
        }
        
        public static string EApparatus_VoltageRegulator {
            get {
                return SR.Keys_SR.GetString("EApparatus_VoltageRegulator");
            }
        }
        
        public static string EApparatus_VoltageRegulator_ApparatusType {
            get {
                return SR.Keys_SR.GetString("EApparatus_VoltageRegulator_ApparatusType");
            }
        }
        
        public static string EApparatus_VoltageRegulator_AppCode {
            get {
                return SR.Keys_SR.GetString("EApparatus_VoltageRegulator_AppCode");
            }
        }
        
        public static string EDelimiter_Comma {
            get {
                return SR.Keys_SR.GetString("EDelimiter_Comma");
            }
        }
        
        public static string EDelimiter_EqualSign {
            get {
                return SR.Keys_SR.GetString("EDelimiter_EqualSign");
            }
        }
        
        public static string EDelimiter_Semicolon {
            get {
                return SR.Keys_SR.GetString("EDelimiter_Semicolon");
            }
        }
        
        public static string EDelimiter_Space {
            get {
                return SR.Keys_SR.GetString("EDelimiter_Space");
            }
        }
        
        public static string EDelimiter_Tab {
            get {
                return SR.Keys_SR.GetString("EDelimiter_Tab");
            }
        }
        
        public static string EDisplayUnitsAngularVelocity_DegreesPerSecond {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsAngularVelocity_DegreesPerSecond");
            }
        }
        
        public static string EDisplayUnitsAngularVelocity_DegreesPerSecond_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsAngularVelocity_DegreesPerSecond_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsAngularVelocity_RadiansPerSecond {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsAngularVelocity_RadiansPerSecond");
            }
        }
        
        public static string EDisplayUnitsAngularVelocity_RadiansPerSecond_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsAngularVelocity_RadiansPerSecond_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsCapacitance_PicoFarads {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsCapacitance_PicoFarads");
            }
        }
        
        public static string EDisplayUnitsCapacitance_PicoFarads_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsCapacitance_PicoFarads_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsCurrent_Amps {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsCurrent_Amps");
            }
        }
        
        public static string EDisplayUnitsCurrent_Amps_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsCurrent_Amps_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLength_Feet {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLength_Feet");
            }
        }
        
        public static string EDisplayUnitsLength_Feet_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLength_Feet_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLength_Inches {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLength_Inches");
            }
        }
        
        public static string EDisplayUnitsLength_Inches_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLength_Inches_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLength_Millimeters {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLength_Millimeters");
            }
        }
        
        public static string EDisplayUnitsLength_Millimeters_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLength_Millimeters_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_FeetPerSecond {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_FeetPerSecond");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_FeetPerSecond_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_FeetPerSecond_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_InchesPerSecond {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_InchesPerSecond");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_InchesPerSecond_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_InchesPerSecond_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_MetersPerSecond {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_MetersPerSecond");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_MetersPerSecond_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_MetersPerSecond_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_MillimetersPerSecond {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_MillimetersPerSecond");
            }
        }
        
        public static string EDisplayUnitsLinearVelocity_MillimetersPerSecond_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsLinearVelocity_MillimetersPerSecond_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsPriSec_Primary {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsPriSec_Primary");
            }
        }
        
        public static string EDisplayUnitsPriSec_Secondary {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsPriSec_Secondary");
            }
        }
        
        public static string EDisplayUnitsResistance_Ohms {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsResistance_Ohms");
            }
        }
        
        public static string EDisplayUnitsResistance_Ohms_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsResistance_Ohms_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsRotation_Degrees {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsRotation_Degrees");
            }
        }
        
        public static string EDisplayUnitsRotation_Degrees_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsRotation_Degrees_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsRotation_Radians {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsRotation_Radians");
            }
        }
        
        public static string EDisplayUnitsRotation_Radians_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsRotation_Radians_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsTemperature_Celsius {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTemperature_Celsius");
            }
        }
        
        public static string EDisplayUnitsTemperature_Celsius_SYMB {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTemperature_Celsius_SYMB");
            }
        }
        
        public static string EDisplayUnitsTemperature_Fahrenheit {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTemperature_Fahrenheit");
            }
        }
        
        public static string EDisplayUnitsTemperature_Fahrenheit_SYMB {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTemperature_Fahrenheit_SYMB");
            }
        }
        
        public static string EDisplayUnitsTemperature_Kelvin {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTemperature_Kelvin");
            }
        }
        
        public static string EDisplayUnitsTemperature_Kelvin_SYMB {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTemperature_Kelvin_SYMB");
            }
        }
        
        public static string EDisplayUnitsTime_Cycles {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Cycles");
            }
        }
        
        public static string EDisplayUnitsTime_Cycles_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Cycles_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsTime_Milliseconds {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Milliseconds");
            }
        }
        
        public static string EDisplayUnitsTime_Milliseconds_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Milliseconds_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsTime_Samples {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Samples");
            }
        }
        
        public static string EDisplayUnitsTime_Samples_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Samples_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsTime_Seconds {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Seconds");
            }
        }
        
        public static string EDisplayUnitsTime_Seconds_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsTime_Seconds_SYMBOL");
            }
        }
        
        public static string EDisplayUnitsVoltage_Volts {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsVoltage_Volts");
            }
        }
        
        public static string EDisplayUnitsVoltage_Volts_SYMBOL {
            get {
                return SR.Keys_SR.GetString("EDisplayUnitsVoltage_Volts_SYMBOL");
            }
        }
        
        public static string EFault_Any {
            get {
                return SR.Keys_SR.GetString("EFault_Any");
            }
        }
        
        public static string EFault_Multiphase {
            get {
                return SR.Keys_SR.GetString("EFault_Multiphase");
            }
        }
        
        public static string EFault_Other {
            get {
                return SR.Keys_SR.GetString("EFault_Other");
            }
        }
        
        public static string EFault_PhaseGround {
            get {
                return SR.Keys_SR.GetString("EFault_PhaseGround");
            }
        }
        
        public static string EFault_SinglePhase {
            get {
                return SR.Keys_SR.GetString("EFault_SinglePhase");
            }
        }
        
        public static string EFault_ThreeI0 {
            get {
                return SR.Keys_SR.GetString("EFault_ThreeI0");
            }
        }
        
        public static string EFault_ThreeI2 {
            get {
                return SR.Keys_SR.GetString("EFault_ThreeI2");
            }
        }
        
        public static string EFault_ThreeV0 {
            get {
                return SR.Keys_SR.GetString("EFault_ThreeV0");
            }
        }
        
        public static string EFault_ThreeV2 {
            get {
                return SR.Keys_SR.GetString("EFault_ThreeV2");
            }
        }
        
        public static string EFaultPhases_AB {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_AB");
            }
        }
        
        public static string EFaultPhases_ABC {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_ABC");
            }
        }
        
        public static string EFaultPhases_ABCN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_ABCN");
            }
        }
        
        public static string EFaultPhases_ABN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_ABN");
            }
        }
        
        public static string EFaultPhases_AN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_AN");
            }
        }
        
        public static string EFaultPhases_BC {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_BC");
            }
        }
        
        public static string EFaultPhases_BCN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_BCN");
            }
        }
        
        public static string EFaultPhases_BN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_BN");
            }
        }
        
        public static string EFaultPhases_CA {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_CA");
            }
        }
        
        public static string EFaultPhases_CAN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_CAN");
            }
        }
        
        public static string EFaultPhases_CN {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_CN");
            }
        }
        
        public static string EFaultPhases_None {
            get {
                return SR.Keys_SR.GetString("EFaultPhases_None");
            }
        }
        
        public static string EFormulaStatus_ErrorInSyncFusionEngineDuringCalculation {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_ErrorInSyncFusionEngineDuringCalculation");
            }
        }
        
        public static string EFormulaStatus_FormulaContainsACircularReference {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_FormulaContainsACircularReference");
            }
        }
        
        public static string EFormulaStatus_FormulaContainsAmbiguousSymbol {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_FormulaContainsAmbiguousSymbol");
            }
        }
        
        public static string EFormulaStatus_FormulaContainsSymbolsThatAreInvalid {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_FormulaContainsSymbolsThatAreInvalid");
            }
        }
        
        public static string EFormulaStatus_FormulaContainsUnknownFunctions {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_FormulaContainsUnknownFunctions");
            }
        }
        
        public static string EFormulaStatus_FormulaContainsUnknownSymbols {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_FormulaContainsUnknownSymbols");
            }
        }
        
        public static string EFormulaStatus_FormulaContainsUnknownSymbolsAndUnknownFunctions {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_FormulaContainsUnknownSymbolsAndUnknownFunctions");
            }
        }
        
        public static string EFormulaStatus_OK {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_OK");
            }
        }
        
        public static string EFormulaStatus_SymbolIsAmbiguous {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_SymbolIsAmbiguous");
            }
        }
        
        public static string EFormulaStatus_SymbolIsHidingAnotherFormulaWithSameSymbol {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_SymbolIsHidingAnotherFormulaWithSameSymbol");
            }
        }
        
        public static string EFormulaStatus_SymbolIsInvalid {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_SymbolIsInvalid");
            }
        }
        
        public static string EFormulaStatus_SymbolIsUnknown {
            get {
                return SR.Keys_SR.GetString("EFormulaStatus_SymbolIsUnknown");
            }
        }
        
        public static string EItemMove_Down {
            get {
                return SR.Keys_SR.GetString("EItemMove_Down");
            }
        }
        
        public static string EItemMove_To {
            get {
                return SR.Keys_SR.GetString("EItemMove_To");
            }
        }
        
        public static string EItemMove_Up {
            get {
                return SR.Keys_SR.GetString("EItemMove_Up");
            }
        }
        
        public static string ELineFrequency_Custom {
            get {
                return SR.Keys_SR.GetString("ELineFrequency_Custom");
            }
        }
        
        public static string ELineFrequency_Hertz25 {
            get {
                return SR.Keys_SR.GetString("ELineFrequency_Hertz25");
            }
        }
        
        public static string ELineFrequency_Hertz50 {
            get {
                return SR.Keys_SR.GetString("ELineFrequency_Hertz50");
            }
        }
        
        public static string ELineFrequency_Hertz60 {
            get {
                return SR.Keys_SR.GetString("ELineFrequency_Hertz60");
            }
        }
        
        public static string EPassFail_Fail {
            get {
                return SR.Keys_SR.GetString("EPassFail_Fail");
            }
        }
        
        public static string EPassFail_Fail_ABBR {
            get {
                return SR.Keys_SR.GetString("EPassFail_Fail_ABBR");
            }
        }
        
        public static string EPassFail_Fail_MANUAL {
            get {
                return SR.Keys_SR.GetString("EPassFail_Fail_MANUAL");
            }
        }
        
        public static string EPassFail_NotRun {
            get {
                return SR.Keys_SR.GetString("EPassFail_NotRun");
            }
        }
        
        public static string EPassFail_NotRun_ABBR {
            get {
                return SR.Keys_SR.GetString("EPassFail_NotRun_ABBR");
            }
        }
        
        public static string EPassFail_NotRun_MANUAL {
            get {
                return SR.Keys_SR.GetString("EPassFail_NotRun_MANUAL");
            }
        }
        
        public static string EPassFail_Pass {
            get {
                return SR.Keys_SR.GetString("EPassFail_Pass");
            }
        }
        
        public static string EPassFail_Pass_ABBR {
            get {
                return SR.Keys_SR.GetString("EPassFail_Pass_ABBR");
            }
        }
        
        public static string EPassFail_Pass_MANUAL {
            get {
                return SR.Keys_SR.GetString("EPassFail_Pass_MANUAL");
            }
        }
        
        public static string EPassFail_Undefined {
            get {
                return SR.Keys_SR.GetString("EPassFail_Undefined");
            }
        }
        
        public static string EPassFail_Undefined_ABBR {
            get {
                return SR.Keys_SR.GetString("EPassFail_Undefined_ABBR");
            }
        }
        
        public static string EPassFail_Undefined_MANUAL {
            get {
                return SR.Keys_SR.GetString("EPassFail_Undefined_MANUAL");
            }
        }
        
        public static string EPassFail_Unrated {
            get {
                return SR.Keys_SR.GetString("EPassFail_Unrated");
            }
        }
        
        public static string EPassFail_Unrated_ABBR {
            get {
                return SR.Keys_SR.GetString("EPassFail_Unrated_ABBR");
            }
        }
        
        public static string EPassFail_Unrated_MANUAL {
            get {
                return SR.Keys_SR.GetString("EPassFail_Unrated_MANUAL");
            }
        }
        
        public static string EPassFail_Warning {
            get {
                return SR.Keys_SR.GetString("EPassFail_Warning");
            }
        }
        
        public static string EPassFail_Warning_ABBR {
            get {
                return SR.Keys_SR.GetString("EPassFail_Warning_ABBR");
            }
        }
        
        public static string EPassFail_Warning_MANUAL {
            get {
                return SR.Keys_SR.GetString("EPassFail_Warning_MANUAL");
            }
        }
        
        public static string EPhase_A {
            get {
                return SR.Keys_SR.GetString("EPhase_A");
            }
        }
        
        public static string EPhase_A_048 {
            get {
                return SR.Keys_SR.GetString("EPhase_A_048");
            }
        }
        
        public static string EPhase_A_048_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_A_048_Abbrev");
            }
        }
        
        public static string EPhase_A_123 {
            get {
                return SR.Keys_SR.GetString("EPhase_A_123");
            }
        }
        
        public static string EPhase_A_123_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_A_123_Abbrev");
            }
        }
        
        public static string EPhase_A_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_A_Abbrev");
            }
        }
        
        public static string EPhase_A_RST {
            get {
                return SR.Keys_SR.GetString("EPhase_A_RST");
            }
        }
        
        public static string EPhase_A_RST_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_A_RST_Abbrev");
            }
        }
        
        public static string EPhase_A_RYB {
            get {
                return SR.Keys_SR.GetString("EPhase_A_RYB");
            }
        }
        
        public static string EPhase_A_RYB_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_A_RYB_Abbrev");
            }
        }
        
        public static string EPhase_B {
            get {
                return SR.Keys_SR.GetString("EPhase_B");
            }
        }
        
        public static string EPhase_B_048 {
            get {
                return SR.Keys_SR.GetString("EPhase_B_048");
            }
        }
        
        public static string EPhase_B_048_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_B_048_Abbrev");
            }
        }
        
        public static string EPhase_B_123 {
            get {
                return SR.Keys_SR.GetString("EPhase_B_123");
            }
        }
        
        public static string EPhase_B_123_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_B_123_Abbrev");
            }
        }
        
        public static string EPhase_B_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_B_Abbrev");
            }
        }
        
        public static string EPhase_B_RST {
            get {
                return SR.Keys_SR.GetString("EPhase_B_RST");
            }
        }
        
        public static string EPhase_B_RST_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_B_RST_Abbrev");
            }
        }
        
        public static string EPhase_B_RYB {
            get {
                return SR.Keys_SR.GetString("EPhase_B_RYB");
            }
        }
        
        public static string EPhase_B_RYB_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_B_RYB_Abbrev");
            }
        }
        
        public static string EPhase_C {
            get {
                return SR.Keys_SR.GetString("EPhase_C");
            }
        }
        
        public static string EPhase_C_048 {
            get {
                return SR.Keys_SR.GetString("EPhase_C_048");
            }
        }
        
        public static string EPhase_C_048_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_C_048_Abbrev");
            }
        }
        
        public static string EPhase_C_123 {
            get {
                return SR.Keys_SR.GetString("EPhase_C_123");
            }
        }
        
        public static string EPhase_C_123_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_C_123_Abbrev");
            }
        }
        
        public static string EPhase_C_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_C_Abbrev");
            }
        }
        
        public static string EPhase_C_RST {
            get {
                return SR.Keys_SR.GetString("EPhase_C_RST");
            }
        }
        
        public static string EPhase_C_RST_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_C_RST_Abbrev");
            }
        }
        
        public static string EPhase_C_RYB {
            get {
                return SR.Keys_SR.GetString("EPhase_C_RYB");
            }
        }
        
        public static string EPhase_C_RYB_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_C_RYB_Abbrev");
            }
        }
        
        public static string EPhase_N {
            get {
                return SR.Keys_SR.GetString("EPhase_N");
            }
        }
        
        public static string EPhase_N_048 {
            get {
                return SR.Keys_SR.GetString("EPhase_N_048");
            }
        }
        
        public static string EPhase_N_048_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_N_048_Abbrev");
            }
        }
        
        public static string EPhase_N_123 {
            get {
                return SR.Keys_SR.GetString("EPhase_N_123");
            }
        }
        
        public static string EPhase_N_123_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_N_123_Abbrev");
            }
        }
        
        public static string EPhase_N_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_N_Abbrev");
            }
        }
        
        public static string EPhase_N_RST {
            get {
                return SR.Keys_SR.GetString("EPhase_N_RST");
            }
        }
        
        public static string EPhase_N_RST_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_N_RST_Abbrev");
            }
        }
        
        public static string EPhase_N_RYB {
            get {
                return SR.Keys_SR.GetString("EPhase_N_RYB");
            }
        }
        
        public static string EPhase_N_RYB_Abbrev {
            get {
                return SR.Keys_SR.GetString("EPhase_N_RYB_Abbrev");
            }
        }
        
        public static string EPhase_Undefined {
            get {
                return SR.Keys_SR.GetString("EPhase_Undefined");
            }
        }
        
        public static string EPhaseNaming_ABC {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_ABC");
            }
        }
        
        public static string EPhaseNaming_ABC_SYMB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_ABC_SYMB");
            }
        }
        
        public static string EPhaseNaming_P048 {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_P048");
            }
        }
        
        public static string EPhaseNaming_P048_SYMB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_P048_SYMB");
            }
        }
        
        public static string EPhaseNaming_P123 {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_P123");
            }
        }
        
        public static string EPhaseNaming_P123_SYMB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_P123_SYMB");
            }
        }
        
        public static string EPhaseNaming_RST {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_RST");
            }
        }
        
        public static string EPhaseNaming_RST_SYMB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_RST_SYMB");
            }
        }
        
        public static string EPhaseNaming_RWB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_RWB");
            }
        }
        
        public static string EPhaseNaming_RWB_SYMB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_RWB_SYMB");
            }
        }
        
        public static string EPhaseNaming_RYB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_RYB");
            }
        }
        
        public static string EPhaseNaming_RYB_SYMB {
            get {
                return SR.Keys_SR.GetString("EPhaseNaming_RYB_SYMB");
            }
        }
        
        public static string EPicklistDelimiter_Comma {
            get {
                return SR.Keys_SR.GetString("EPicklistDelimiter_Comma");
            }
        }
        
        public static string EPicklistDelimiter_Tab {
            get {
                return SR.Keys_SR.GetString("EPicklistDelimiter_Tab");
            }
        }
        
        public static string EPicklistListType_DateAndTime {
            get {
                return SR.Keys_SR.GetString("EPicklistListType_DateAndTime");
            }
        }
        
        public static string EPicklistListType_DateTimeField {
            get {
                return SR.Keys_SR.GetString("EPicklistListType_DateTimeField");
            }
        }
        
        public static string EPicklistListType_ExclusiveList {
            get {
                return SR.Keys_SR.GetString("EPicklistListType_ExclusiveList");
            }
        }
        
        public static string EPicklistListType_List {
            get {
                return SR.Keys_SR.GetString("EPicklistListType_List");
            }
        }
        
        public static string EPicklistListType_LongTextField {
            get {
                return SR.Keys_SR.GetString("EPicklistListType_LongTextField");
            }
        }
        
        public static string EPicklistListType_StringField {
            get {
                return SR.Keys_SR.GetString("EPicklistListType_StringField");
            }
        }
        
        public static string EPriSec_Primary {
            get {
                return SR.Keys_SR.GetString("EPriSec_Primary");
            }
        }
    }
}
