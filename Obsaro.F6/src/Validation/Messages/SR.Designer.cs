namespace Obsaro.F6.Validation.Messages {
    using System;
    
    
    /// <summary>
    ///   Strongly-typed resource class.
    /// </summary>
    public class SR {
        internal class Keys_SR {
            public static String GetString(String key) {
                return resourceManager.GetString(key, _culture);
            }
            
            public static String GetString(String key, params object[] args) {
                return String.Format(resourceManager.GetString(key, _culture), args);
            }  
        
            /// <summary>
			///   Gets or sets the culture of the resources to use in localized resouce lookups.
			/// </summary>
			/// <returns>A CultureInfo.</returns>
			public static System.Globalization.CultureInfo Culture{
				get {
					return _culture;
				}
				set {
					_culture = value;					
				}
			}

            public static System.Resources.ResourceManager resourceManager =
                new System.Resources.ResourceManager("Obsaro.F6.Validation.Messages.SR.srt", typeof(SR).Assembly);
            private static System.Globalization.CultureInfo _culture = null;
            
			internal const String EValidationMessages_AdvanceBinSearchPrefaultDurationZero = "EValidationMessages_AdvanceBinSearchPrefaultDurationZero";
            internal const String EValidationMessages_AmplitudeTooHigh = "EValidationMessages_AmplitudeTooHigh";
            internal const String EValidationMessages_AnalogIO3BoardRequiredIn6350 = "EValidationMessages_AnalogIO3BoardRequiredIn6350";
            internal const String EValidationMessages_AsynchTestInitialPhaseOffset = "EValidationMessages_AsynchTestInitialPhaseOffset";
            internal const String EValidationMessages_AtLeastOnActionNeedsToBeOnMasterInstrument = "EValidationMessages_AtLeastOnActionNeedsToBeOnMasterInstrument";
            internal const String EValidationMessages_CannotBeNegative = "EValidationMessages_CannotBeNegative";
            internal const String EValidationMessages_CannotBeNegativeDetailed = "EValidationMessages_CannotBeNegativeDetailed";
            internal const String EValidationMessages_CannotBeZero = "EValidationMessages_CannotBeZero";
			internal const String EValidationMessages_CannotRecordWithSV = "EValidationMessages_CannotRecordWithSV";
			internal const String EValidationMessages_CreepFActionMultiplierCannotContainDecimals = "EValidationMessages_CreepFActionMultiplierCannotContainDecimals";
			internal const String EValidationMessages_CreepFMaximumFrequency = "EValidationMessages_CreepFMaximumFrequency";
			internal const String EValidationMessages_CreepFMinimumFrequency = "EValidationMessages_CreepFMinimumFrequency";
			internal const String EValidationMessages_CreepfRequiresAllSourcesToBeActionSources = "EValidationMessages_CreepfRequiresAllSourcesToBeActionSources";
			internal const String EValidationMessages_CreepFRequiresFreqsForAllStatesToEqualRampOffset = "EValidationMessages_CreepFRequiresFreqsForAllStatesToEqualRampOffset";
			internal const String EValidationMessages_CreepFRequiresMinimumDeltaValue = "EValidationMessages_CreepFRequiresMinimumDeltaValue";
			internal const String EValidationMessages_DataEntryExclusiveMustHaveChoices = "EValidationMessages_DataEntryExclusiveMustHaveChoices";
			internal const String EValidationMessages_DCAmplitudeMismatch = "EValidationMessages_DCAmplitudeMismatch";
            internal const String EValidationMessages_DeltaSense1NotDefined = "EValidationMessages_DeltaSense1NotDefined";
			internal const String EValidationMessages_DeltaSense2NotDefined = "EValidationMessages_DeltaSense2NotDefined";
			internal const String EValidationMessages_DiffTestCanNotRunWithIbiasVsIdiffChar = "EValidationMessages_DiffTestCanNotRunWithIbiasVsIdiffChar";
            internal const String EValidationMessages_DiffTestCanNotRunWithIpVsIsiffChar = "EValidationMessages_DiffTestCanNotRunWithIpVsIsiffChar";
            internal const String EValidationMessages_DuplicateSourceDefined = "EValidationMessages_DuplicateSourceDefined";
			internal const String EValidationMessages_DurationCannotExceed32767Cycles = "EValidationMessages_DurationCannotExceed32767Cycles";
			internal const String EValidationMessages_EnhancedAmplifiersRequiredIn6350 = "EValidationMessages_EnhancedAmplifiersRequiredIn6350";
			internal const String EValidationMessages_ExtendedGooseRequired = "EValidationMessages_ExtendedGooseRequired";
            internal const String EValidationMessages_ExternErrorFileCannotWrite = "EValidationMessages_ExternErrorFileCannotWrite";
            internal const String EValidationMessages_ExternErrorFilePathEmpty_x002C_ = "EValidationMessages_ExternErrorFilePathEmpty,";
            internal const String EValidationMessages_ExternExePathDoesntExist = "EValidationMessages_ExternExePathDoesntExist";
            internal const String EValidationMessages_ExternInputFilePathEmpty_x002C_ = "EValidationMessages_ExternInputFilePathEmpty,";
            internal const String EValidationMessages_ExternInputFilePathNotFound = "EValidationMessages_ExternInputFilePathNotFound";
            internal const String EValidationMessages_ExternNoExePath = "EValidationMessages_ExternNoExePath";
            internal const String EValidationMessages_ExternOutputFileCannotWrite = "EValidationMessages_ExternOutputFileCannotWrite";
            internal const String EValidationMessages_ExternOutputFilePathEmpty_x002C_ = "EValidationMessages_ExternOutputFilePathEmpty,";
            internal const String EValidationMessages_ExternWorkingFolderDoesntExist = "EValidationMessages_ExternWorkingFolderDoesntExist";
            internal const String EValidationMessages_ExternWorkingFolderInvalid = "EValidationMessages_ExternWorkingFolderInvalid";
            internal const String EValidationMessages_F6844LNsNotPaired = "EValidationMessages_F6844LNsNotPaired";
			internal const String EValidationMessages_FirmwareDoesNotSupportSlaveConfiguration = "EValidationMessages_FirmwareDoesNotSupportSlaveConfiguration";
			internal const String EValidationMessages_FrdRmpActionMultiplierCannotContainDecimals = "EValidationMessages_FrdRmpActionMultiplierCannotContainDecimals";
			internal const String EValidationMessages_FrdRmpRequiresFreqsForAllStatesToEqualRampOffset = "EValidationMessages_FrdRmpRequiresFreqsForAllStatesToEqualRampOffset";
			internal const String EValidationMessages_FrdRmpRequiresMinimumDeltaValue = "EValidationMessages_FrdRmpRequiresMinimumDeltaValue";
			internal const String EValidationMessages_FrequencyCannotBeZero = "EValidationMessages_FrequencyCannotBeZero";
			internal const String EValidationMessages_FrequencyIsNotAllowedToVaryAcrossStates = "EValidationMessages_FrequencyIsNotAllowedToVaryAcrossStates";
			internal const String EValidationMessages_FrrmpfOffDurationCannotBeZero = "EValidationMessages_FrrmpfOffDurationCannotBeZero";
			internal const String EValidationMessages_HarmonicsValueIsOutOfRange = "EValidationMessages_HarmonicsValueIsOutOfRange";
            internal const String EValidationMessages_IncorrectNegativeLimit = "EValidationMessages_IncorrectNegativeLimit";
			internal const String EValidationMessages_IncorrectNegativeRamp = "EValidationMessages_IncorrectNegativeRamp";
            internal const String EValidationMessages_IncorrectNegativeTestPoint = "EValidationMessages_IncorrectNegativeTestPoint";
            internal const String EValidationMessages_IncorrectPositiveLimit = "EValidationMessages_IncorrectPositiveLimit";
			internal const String EValidationMessages_IncorrectPositiveRamp = "EValidationMessages_IncorrectPositiveRamp";
            internal const String EValidationMessages_IncorrectPositiveTestPoint = "EValidationMessages_IncorrectPositiveTestPoint";
            internal const String EValidationMessages_IncorrectSlaveInstrument = "EValidationMessages_IncorrectSlaveInstrument";
            internal const String EValidationMessages_IndPkupMaxTimeNonZero = "EValidationMessages_IndPkupMaxTimeNonZero";
			internal const String EValidationMessages_InstrumentContainsDuplicateSources = "EValidationMessages_InstrumentContainsDuplicateSources";
            internal const String EValidationMessages_InstrumentMismatch = "EValidationMessages_InstrumentMismatch";
			internal const String EValidationMessages_InvalidCombinationOfActionAndSystemSourceOnF2253FrequencyMacro = "EValidationMessages_InvalidCombinationOfActionAndSystemSourceOnF2253FrequencyMacro";
            internal const String EValidationMessages_InvalidExpectedVoltsPerHertz = "EValidationMessages_InvalidExpectedVoltsPerHertz";
            internal const String EValidationMessages_InvalidFlatRamp = "EValidationMessages_InvalidFlatRamp";
			internal const String EValidationMessages_InvalidMappingOfLogicalOutputLabelToF2253LogicalOutputPort = "EValidationMessages_InvalidMappingOfLogicalOutputLabelToF2253LogicalOutputPort";
			internal const String EValidationMessages_InvalidMappingOfTimerLabelToF2253Timer = "EValidationMessages_InvalidMappingOfTimerLabelToF2253Timer";
            internal const String EValidationMessages_LowLevelOnlyRequired = "EValidationMessages_LowLevelOnlyRequired";
			internal const String EValidationMessages_LRampFCannotMixActionWithFixedFrequency = "EValidationMessages_LRampFCannotMixActionWithFixedFrequency";
			internal const String EValidationMessages_LRMPFSDeltaTimeRoundingError = "EValidationMessages_LRMPFSDeltaTimeRoundingError";
            internal const String EvalidationMessages_MacroNotSupportedByF2K = "EvalidationMessages_MacroNotSupportedByF2K";
            internal const String EValidationMessages_MaxOnTimeCannotBeZero = "EValidationMessages_MaxOnTimeCannotBeZero";
			internal const String EValidationMessages_MissingSVConfig = "EValidationMessages_MissingSVConfig";
			internal const String EValidationMessages_MissingTimerStop = "EValidationMessages_MissingTimerStop";
            internal const String EValidationMessages_MultiplyDefinedTimers = "EValidationMessages_MultiplyDefinedTimers";
			internal const String EValidationMessages_MustBeGTZero = "EValidationMessages_MustBeGTZero";
            internal const String EValidationMessages_MustBePositive = "EValidationMessages_MustBePositive";
            internal const String EValidationMessages_MustHaveElements = "EValidationMessages_MustHaveElements";
            internal const String EValidationMessages_MustHaveFaults = "EValidationMessages_MustHaveFaults";
            internal const String EValidationMessages_MustHaveTestPoints = "EValidationMessages_MustHaveTestPoints";
            internal const String EValidationMessages_NoActionSourceDefined = "EValidationMessages_NoActionSourceDefined";
			internal const String EValidationMessages_NoHarmonicsSpecified = "EValidationMessages_NoHarmonicsSpecified";
            internal const String EValidationMessages_NoMeteringAvailableForControlPanel = "EValidationMessages_NoMeteringAvailableForControlPanel";
			internal const String EValidationMessages_NoPrefaultSupportedForInductivePickupOn2253 = "EValidationMessages_NoPrefaultSupportedForInductivePickupOn2253";
			internal const String EValidationMessages_NoPresetUntilOnF2253Trans = "EValidationMessages_NoPresetUntilOnF2253Trans";
            internal const String EValidationMessages_NoSenseDefined = "EValidationMessages_NoSenseDefined";
			internal const String EValidationMessages_NoStreamingOnSerial = "EValidationMessages_NoStreamingOnSerial";
            internal const String EValidationMessages_OffsetDurationCannotExceed32767Cycles = "EValidationMessages_OffsetDurationCannotExceed32767Cycles";
			internal const String EValidationMessages_PmuOoBOnPClass = "EValidationMessages_PmuOoBOnPClass";
			internal const String EValidationMessages_PrefaultExtendAndResetStatesNotSupportedOnF2253FrequencyMacros = "EValidationMessages_PrefaultExtendAndResetStatesNotSupportedOnF2253FrequencyMacros";
			internal const String EValidationMessages_RampStepCannotBeLessThanZero = "EValidationMessages_RampStepCannotBeLessThanZero";
            internal const String EValidationMessages_RampStepDurationCannotBeLessThanOneCycle = "EValidationMessages_RampStepDurationCannotBeLessThanOneCycle";
            internal const String EValidationMessages_RequiresRecordingCapability = "EValidationMessages_RequiresRecordingCapability";
            internal const String EValidationMessages_ROCLimit = "EValidationMessages_ROCLimit";
            internal const String EValidationMessages_SampledValuesRequired = "EValidationMessages_SampledValuesRequired";
			internal const String EValidationMessages_SearchDeltaTimeCannotBeZero = "EValidationMessages_SearchDeltaTimeCannotBeZero";
			internal const String EValidationMessages_SearchPulseDurationCannotBeZero = "EValidationMessages_SearchPulseDurationCannotBeZero";
            internal const String EValidationMessages_SenseSourceNotOnMaster = "EValidationMessages_SenseSourceNotOnMaster";
            internal const String EValidationMessages_SenseTimesExceedPulse = "EValidationMessages_SenseTimesExceedPulse";
            internal const String EValidationMessages_SlaveInstrumentNotFound = "EValidationMessages_SlaveInstrumentNotFound";
            internal const String EValidationMessages_SourceMustHavePhasePreset = "EValidationMessages_SourceMustHavePhasePreset";
			internal const String EValidationMessages_SourceNotAvailableOnInstrument = "EValidationMessages_SourceNotAvailableOnInstrument";
			internal const String EValidationMessages_StatesNeedToHaveAMinimumDurationOf10Ms = "EValidationMessages_StatesNeedToHaveAMinimumDurationOf10Ms";
			internal const String EValidationMessages_StateTransitionsNotSupportedOnF2253 = "EValidationMessages_StateTransitionsNotSupportedOnF2253";
			internal const String EValidationMessages_StreamingSupportRequired = "EValidationMessages_StreamingSupportRequired";
			internal const String EValidationMessages_TimersReferToTheSameInsturment = "EValidationMessages_TimersReferToTheSameInsturment";
			internal const String EValidationMessages_TranPlaybackMustHaveSignals = "EValidationMessages_TranPlaybackMustHaveSignals";
			internal const String EValidationMessages_TransducerCurrentExceedsLimit = "EValidationMessages_TransducerCurrentExceedsLimit";
            internal const String EValidationMessages_TransducerTestPointDurationNotLongEnough = "EValidationMessages_TransducerTestPointDurationNotLongEnough";
			internal const String EValidationMessages_TransducerVoltageExceedsLimit = "EValidationMessages_TransducerVoltageExceedsLimit";
			internal const String EValidationMessages_TransientTestLoopCountMustBeOne = "EValidationMessages_TransientTestLoopCountMustBeOne";
			internal const String EValidationMessages_TransientTestNoStatesDefined = "EValidationMessages_TransientTestNoStatesDefined";
			internal const String EValidationMessages_TransientTestStateCountMustBeOne = "EValidationMessages_TransientTestStateCountMustBeOne";
			internal const String EValidationMessages_TransientTestStateTransitionsNotSupported = "EValidationMessages_TransientTestStateTransitionsNotSupported";
			internal const String EValidationMessages_UnsupportedBatteryVoltage = "EValidationMessages_UnsupportedBatteryVoltage";
			internal const String EValidationMessages_UnsupportedSelectionForSenseEvent = "EValidationMessages_UnsupportedSelectionForSenseEvent";
        }

        /// <summary>
        ///   Gets or sets the culture of the resources to use in localized resouce lookups.
        /// </summary>
        public static System.Globalization.CultureInfo Culture {
            get {
                return Keys_SR.Culture;
            }
            set {
                Keys_SR.Culture = value;
            }
        }

        public static string EValidationMessages_AdvanceBinSearchPrefaultDurationZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_AdvanceBinSearchPrefaultDurationZero);
            }
        }
        
        public static string EValidationMessages_AmplitudeTooHigh {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_AmplitudeTooHigh);
            }
        }

        public static string EValidationMessages_AnalogIO3BoardRequiredIn6350 {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_AnalogIO3BoardRequiredIn6350);
            }
        }
        
        public static string EValidationMessages_AsynchTestInitialPhaseOffset {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_AsynchTestInitialPhaseOffset);
            }
        }
        
        public static string EValidationMessages_AtLeastOnActionNeedsToBeOnMasterInstrument {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_AtLeastOnActionNeedsToBeOnMasterInstrument);
            }
        }
        
        public static string EValidationMessages_CannotBeNegative {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CannotBeNegative);
            }
        }
        
        public static string EValidationMessages_CannotBeNegativeDetailed {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CannotBeNegativeDetailed);
            }
        }
        
        public static string EValidationMessages_CannotBeZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CannotBeZero);
            }
        }
        
        public static string EValidationMessages_CannotRecordWithSV {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CannotRecordWithSV);
            }
        }
        
        public static string EValidationMessages_CreepFActionMultiplierCannotContainDecimals {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CreepFActionMultiplierCannotContainDecimals);
            }
        }
        
        public static string EValidationMessages_CreepFMaximumFrequency {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CreepFMaximumFrequency);
            }
        }
        
        public static string EValidationMessages_CreepFMinimumFrequency {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CreepFMinimumFrequency);
            }
        }
        
        public static string EValidationMessages_CreepfRequiresAllSourcesToBeActionSources {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CreepfRequiresAllSourcesToBeActionSources);
            }
        }
        
        public static string EValidationMessages_CreepFRequiresFreqsForAllStatesToEqualRampOffset {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CreepFRequiresFreqsForAllStatesToEqualRampOffset);
            }
        }
        
        public static string EValidationMessages_CreepFRequiresMinimumDeltaValue {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_CreepFRequiresMinimumDeltaValue);
            }
        }
        
        public static string EValidationMessages_DataEntryExclusiveMustHaveChoices {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DataEntryExclusiveMustHaveChoices);
            }
        }
        
        public static string EValidationMessages_DCAmplitudeMismatch {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DCAmplitudeMismatch);
            }
        }
        
        public static string EValidationMessages_DeltaSense1NotDefined {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DeltaSense1NotDefined);
            }
        }
        
        public static string EValidationMessages_DeltaSense2NotDefined {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DeltaSense2NotDefined);
            }
        }
        
        public static string EValidationMessages_DiffTestCanNotRunWithIbiasVsIdiffChar {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DiffTestCanNotRunWithIbiasVsIdiffChar);
            }
        }
        
        public static string EValidationMessages_DiffTestCanNotRunWithIpVsIsiffChar {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DiffTestCanNotRunWithIpVsIsiffChar);
            }
        }
        
        public static string EValidationMessages_DuplicateSourceDefined {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DuplicateSourceDefined);
            }
        }
        
        public static string EValidationMessages_DurationCannotExceed32767Cycles {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_DurationCannotExceed32767Cycles);
            }
        }
        
        public static string EValidationMessages_EnhancedAmplifiersRequiredIn6350 {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_EnhancedAmplifiersRequiredIn6350);
            }
        }
        
        public static string EValidationMessages_ExtendedGooseRequired {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExtendedGooseRequired);
            }
        }
        
        public static string EValidationMessages_ExternErrorFileCannotWrite {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternErrorFileCannotWrite);
            }
        }
        
        public static string EValidationMessages_ExternErrorFilePathEmpty_x002C_ {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternErrorFilePathEmpty_x002C_);
            }
        }
        
        public static string EValidationMessages_ExternExePathDoesntExist {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternExePathDoesntExist);
            }
        }
        
        public static string EValidationMessages_ExternInputFilePathEmpty_x002C_ {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternInputFilePathEmpty_x002C_);
            }
        }
        
        public static string EValidationMessages_ExternInputFilePathNotFound {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternInputFilePathNotFound);
            }
        }
        
        public static string EValidationMessages_ExternNoExePath {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternNoExePath);
            }
        }
        
        public static string EValidationMessages_ExternOutputFileCannotWrite {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternOutputFileCannotWrite);
            }
        }
        
        public static string EValidationMessages_ExternOutputFilePathEmpty_x002C_ {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternOutputFilePathEmpty_x002C_);
            }
        }
        
        public static string EValidationMessages_ExternWorkingFolderDoesntExist {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternWorkingFolderDoesntExist);
            }
        }
        
        public static string EValidationMessages_ExternWorkingFolderInvalid {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ExternWorkingFolderInvalid);
            }
        }
 
        public static string EValidationMessages_F6844LNsNotPaired(String s, String s2) {
            return Keys_SR.GetString(Keys_SR.EValidationMessages_F6844LNsNotPaired, s, s2);
        }
        
        public static string EValidationMessages_FirmwareDoesNotSupportSlaveConfiguration {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FirmwareDoesNotSupportSlaveConfiguration);
            }
        }
        
        public static string EValidationMessages_FrdRmpActionMultiplierCannotContainDecimals {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FrdRmpActionMultiplierCannotContainDecimals);
            }
        }
        
        public static string EValidationMessages_FrdRmpRequiresFreqsForAllStatesToEqualRampOffset {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FrdRmpRequiresFreqsForAllStatesToEqualRampOffset);
            }
        }
        
        public static string EValidationMessages_FrdRmpRequiresMinimumDeltaValue {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FrdRmpRequiresMinimumDeltaValue);
            }
        }
        
        public static string EValidationMessages_FrequencyCannotBeZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FrequencyCannotBeZero);
            }
        }
        
        public static string EValidationMessages_FrequencyIsNotAllowedToVaryAcrossStates {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FrequencyIsNotAllowedToVaryAcrossStates);
            }
        }
        
        public static string EValidationMessages_FrrmpfOffDurationCannotBeZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_FrrmpfOffDurationCannotBeZero);
            }
        }
        
        public static string EValidationMessages_HarmonicsValueIsOutOfRange {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_HarmonicsValueIsOutOfRange);
            }
        }
        
        public static string EValidationMessages_IncorrectNegativeLimit {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectNegativeLimit);
            }
        }
        
        public static string EValidationMessages_IncorrectNegativeRamp {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectNegativeRamp);
            }
        }
        
        public static string EValidationMessages_IncorrectNegativeTestPoint {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectNegativeTestPoint);
            }
        }
        
        public static string EValidationMessages_IncorrectPositiveLimit {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectPositiveLimit);
            }
        }
        
        public static string EValidationMessages_IncorrectPositiveRamp {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectPositiveRamp);
            }
        }       
        
        public static string EValidationMessages_IncorrectPositiveTestPoint {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectPositiveTestPoint);
            }
        }
        
        public static string EValidationMessages_IncorrectSlaveInstrument {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IncorrectSlaveInstrument);
            }
        }
        
        public static string EValidationMessages_IndPkupMaxTimeNonZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_IndPkupMaxTimeNonZero);
            }
        }
        
        public static string EValidationMessages_InstrumentContainsDuplicateSources {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InstrumentContainsDuplicateSources);
            }
        }
        
        public static string EValidationMessages_InstrumentMismatch {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InstrumentMismatch);
            }
        }

        public static string EValidationMessages_InvalidCombinationOfActionAndSystemSourceOnF2253FrequencyMacro {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InvalidCombinationOfActionAndSystemSourceOnF2253FrequencyMacro);
            }
        }

        public static string EValidationMessages_InvalidExpectedVoltsPerHertz {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InvalidExpectedVoltsPerHertz);
            }
        }
        
        public static string EValidationMessages_InvalidFlatRamp {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InvalidFlatRamp);
            }
        }
        
        public static string EValidationMessages_InvalidMappingOfLogicalOutputLabelToF2253LogicalOutputPort {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InvalidMappingOfLogicalOutputLabelToF2253LogicalOutputPort);
            }
        }
        
        public static string EValidationMessages_InvalidMappingOfTimerLabelToF2253Timer {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_InvalidMappingOfTimerLabelToF2253Timer);
            }
        }

        public static string EValidationMessages_LowLevelOnlyRequired {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_LowLevelOnlyRequired);
            }
        }

        public static string EValidationMessages_LRampFCannotMixActionWithFixedFrequency {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_LRampFCannotMixActionWithFixedFrequency);
            }
        }
 
        public static string EValidationMessages_LRMPFSDeltaTimeRoundingError {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_LRMPFSDeltaTimeRoundingError);
            }
        }
        
        public static string EvalidationMessages_MacroNotSupportedByF2K {
            get {
                return Keys_SR.GetString(Keys_SR.EvalidationMessages_MacroNotSupportedByF2K);
            }
        }
        
        public static string EValidationMessages_MaxOnTimeCannotBeZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MaxOnTimeCannotBeZero);
            }
        }
        
        public static string EValidationMessages_MissingSVConfig {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MissingSVConfig);
            }
        }

        public static string EValidationMessages_MissingTimerStop(String timer) {
            return Keys_SR.GetString(Keys_SR.EValidationMessages_MissingTimerStop, timer);
        }
        
        public static string EValidationMessages_MultiplyDefinedTimers {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MultiplyDefinedTimers);
            }
        }
        
        public static string EValidationMessages_MustBeGTZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MustBeGTZero);
            }
        }

        public static string EValidationMessages_MustBePositive {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MustBePositive);
            }
        }
        
        public static string EValidationMessages_MustHaveElements {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MustHaveElements);
            }
        }
        
        public static string EValidationMessages_MustHaveFaults {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MustHaveFaults);
            }
        }        
        
        public static string EValidationMessages_MustHaveTestPoints {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_MustHaveTestPoints);
            }
        }
        
        public static string EValidationMessages_NoActionSourceDefined {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoActionSourceDefined);
            }
        }

        public static string EValidationMessages_NoHarmonicsSpecified {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoHarmonicsSpecified);
            }
        }
        
        public static string EValidationMessages_NoMeteringAvailableForControlPanel {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoMeteringAvailableForControlPanel);
            }
        }
        
        public static string EValidationMessages_NoPrefaultSupportedForInductivePickupOn2253 {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoPrefaultSupportedForInductivePickupOn2253);
            }
        }
        
        public static string EValidationMessages_NoPresetUntilOnF2253Trans {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoPresetUntilOnF2253Trans);
            }
        }

        public static string EValidationMessages_NoSenseDefined {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoSenseDefined);
            }
        }

        public static string EValidationMessages_NoStreamingOnSerial {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_NoStreamingOnSerial);
            }
        }
        
        public static string EValidationMessages_OffsetDurationCannotExceed32767Cycles {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_OffsetDurationCannotExceed32767Cycles);
            }
        }
        
        public static string EValidationMessages_PmuOoBOnPClass {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_PmuOoBOnPClass);
            }
        }

        public static string EValidationMessages_PrefaultExtendAndResetStatesNotSupportedOnF2253FrequencyMacros {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_PrefaultExtendAndResetStatesNotSupportedOnF2253FrequencyMacros);
            }
        }

        public static string EValidationMessages_RampStepCannotBeLessThanZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_RampStepCannotBeLessThanZero);
            }
        }
        
        public static string EValidationMessages_RampStepDurationCannotBeLessThanOneCycle {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_RampStepDurationCannotBeLessThanOneCycle);
            }
        }
        
        public static string EValidationMessages_RequiresRecordingCapability {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_RequiresRecordingCapability);
            }
        }

        public static string EValidationMessages_ROCLimit {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_ROCLimit);
            }
        }

        public static string EValidationMessages_SampledValuesRequired {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SampledValuesRequired);
            }
        }
        
        public static string EValidationMessages_SearchDeltaTimeCannotBeZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SearchDeltaTimeCannotBeZero);
            }
        }
        
        public static string EValidationMessages_SearchPulseDurationCannotBeZero {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SearchPulseDurationCannotBeZero);
            }
        }
        
        public static string EValidationMessages_SenseSourceNotOnMaster {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SenseSourceNotOnMaster);
            }
        }
        
        public static string EValidationMessages_SenseTimesExceedPulse {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SenseTimesExceedPulse);
            }
        }
 
        public static string EValidationMessages_SlaveInstrumentNotFound {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SlaveInstrumentNotFound);
            }
        }
           
        public static string EValidationMessages_SourceMustHavePhasePreset {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SourceMustHavePhasePreset);
            }
        }
        
        public static string EValidationMessages_SourceNotAvailableOnInstrument {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_SourceNotAvailableOnInstrument);
            }
        }

        public static string EValidationMessages_StatesNeedToHaveAMinimumDurationOf10Ms {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_StatesNeedToHaveAMinimumDurationOf10Ms);
            }
        }

        public static string EValidationMessages_StateTransitionsNotSupportedOnF2253 {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_StateTransitionsNotSupportedOnF2253);
            }
        }
        
        public static string EValidationMessages_StreamingSupportRequired {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_StreamingSupportRequired);
            }
        }

        public static string EValidationMessages_TimersReferToTheSameInsturment {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TimersReferToTheSameInsturment);
            }
        }
        
        public static string EValidationMessages_TranPlaybackMustHaveSignals {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TranPlaybackMustHaveSignals);
            }
        }
        
        public static string EValidationMessages_TransducerCurrentExceedsLimit {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransducerCurrentExceedsLimit);
            }
        }
        
        public static string EValidationMessages_TransducerTestPointDurationNotLongEnough {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransducerTestPointDurationNotLongEnough);
            }
        }
        
        public static string EValidationMessages_TransducerVoltageExceedsLimit {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransducerVoltageExceedsLimit);
            }
        }
        
        public static string EValidationMessages_TransientTestLoopCountMustBeOne {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransientTestLoopCountMustBeOne);
            }
        }
        
        public static string EValidationMessages_TransientTestNoStatesDefined {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransientTestNoStatesDefined);
            }
        }

        public static string EValidationMessages_TransientTestStateCountMustBeOne {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransientTestStateCountMustBeOne);
            }
        }

        public static string EValidationMessages_TransientTestStateTransitionsNotSupported {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_TransientTestStateTransitionsNotSupported);
            }
        }

        public static string EValidationMessages_UnsupportedBatteryVoltage {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_UnsupportedBatteryVoltage);
            }
        }
        
        public static string EValidationMessages_UnsupportedSelectionForSenseEvent {
            get {
                return Keys_SR.GetString(Keys_SR.EValidationMessages_UnsupportedSelectionForSenseEvent);
            }
        }
    }
}
