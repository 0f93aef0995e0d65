#pragma warning disable 1591

namespace Obsaro.F2K.Driver.Messages
{
    using System;
    using System.Diagnostics;
    using System.CodeDom;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Test Completion Code
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.TestCompletionCode", "1.0.0.0")]
    internal class TestCompletionCode : MessageData
    {
        
        private const short cCommandCode = 30002;
        
        internal const short ID = cCommandCode;
        
        private const string cDescription = "Test Completion Code";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TestCompletionCode() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TestCompletionCode(string message) : 
                base(cCommandCode, cDescription)
        {
            this.ParseData(message);
        }

        private void ParseData(string message)
        {
            if (message.Length < 16)
            {
                throw Driver.Exceptions.F2KDriverException.InvalidMessageLength;
            }
            StatusCode = Driver.Converters.CompletionStatusCodesConverter.FromString(message.Substring(14, 2));
        }
        
        internal Driver.Enumerations.ECompletionStatusCodes StatusCode { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return string.Empty
                       + Driver.Converters.CompletionStatusCodesConverter.ToSymbol(StatusCode);
        }
        
        internal override string Description
        {
            get
            {
                return base.Description + " [Status Code: " + StatusCode + "]";
            }
            set
            {
                base.Description = value;
            }
        }
    }
    
    /// <summary>
    /// Non-controller Configuration
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.NonControllerConfiguration", "1.0.0.0")]
    internal class NonControllerConfiguration : MessageData
    {
        
        private const short cCommandCode = 30003;
        
        private const string cDescription = "Non-controller Configuration";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NonControllerConfiguration() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NonControllerConfiguration(string message) : 
                base(cCommandCode, cDescription)
        {
        }
        
        internal string NamesOfSources { get; set; }
        
        internal short DeviceNumber { get; set; }
        
        internal short RevisionNumber { get; set; }
        
        internal short Options { get; set; }
        
        internal short Source1WaveformType { get; set; }
        
        internal short Source2WaveformType { get; set; }
        
        internal int Source1WaveformChecksum { get; set; }
        
        internal int Source2WaveformChecksum { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return ((((((((string.Empty 
                        + NamesOfSources) 
                        + DeviceNumber.ToString("X").PadLeft(4, '0')) 
                        + RevisionNumber.ToString("X").PadLeft(4, '0')) 
                        + Options.ToString("X").PadLeft(4, '0')) 
                        + Source1WaveformType.ToString("X").PadLeft(4, '0')) 
                        + Source2WaveformType.ToString("X").PadLeft(4, '0')) 
                        + Source1WaveformChecksum.ToString("X").PadLeft(8, '0')) 
                        + Source2WaveformChecksum.ToString("X").PadLeft(8, '0'));
        }
    }
    
    /// <summary>
    /// Slave Harmonic
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SlaveHarmonic", "1.0.0.0")]
    internal class SlaveHarmonic : MessageData
    {
        
        private const short cCommandCode = 30005;
        
        private const string cDescription = "Slave Harmonic";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SlaveHarmonic() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SlaveHarmonic(string message) : 
                base(cCommandCode, cDescription)
        {
        }
        
        internal short Source1Harmonic { get; set; }
        
        internal short Source2Harmonic { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return (string.Empty 
                        + Source1Harmonic.ToString("X").PadLeft(4, '0') 
                        + Source2Harmonic.ToString("X").PadLeft(4, '0'));
        }
    }
    
    /// <summary>
    /// Master's Harmonic Table
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.MasterHarmonicTable", "1.0.0.0")]
    internal class MasterHarmonicTable : MessageData
    {
        
        private const short cCommandCode = 30006;
        
        private const string cDescription = "Master\'s Harmonic Table";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MasterHarmonicTable() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal MasterHarmonicTable(string message) : 
                base(cCommandCode, cDescription)
        {
        }
        
        internal short Source1Harmonic { get; set; }
        
        internal short Source2Harmonic { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return (string.Empty 
                        + Source1Harmonic.ToString("X").PadLeft(4, '0') 
                        + Source2Harmonic.ToString("X").PadLeft(4, '0'));
        }
    }
    
    /// <summary>
    /// Not Enough Transient Waveform Memory
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.NotEnoughTransientWaveformMemory", "1.0.0.0")]
    internal class NotEnoughTransientWaveformMemory : MessageData
    {
        
        private const short cCommandCode = 30007;
        
        private const string cDescription = "Not Enough Transient Waveform Memory";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NotEnoughTransientWaveformMemory() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NotEnoughTransientWaveformMemory(string message) : 
                base(cCommandCode, cDescription)
        {
        }
        
        internal int MemoryRequest { get; set; }
        
        internal int MemoryAvailable { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return (string.Empty 
                        + MemoryRequest.ToString("X").PadLeft(8, '0') 
                        + MemoryAvailable.ToString("X").PadLeft(8, '0'));
        }
    }
    
    /// <summary>
    /// Transient Waveform Memory Error
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.TransientWaveformMemoryError", "1.0.0.0")]
    internal class TransientWaveformMemoryError : MessageData
    {
        
        private const short cCommandCode = 30008;
        
        private const string cDescription = "Transient Waveform Memory Error";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TransientWaveformMemoryError() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TransientWaveformMemoryError(string message) : 
                base(cCommandCode, cDescription)
        {
        }
        
        internal short ErrorCode { get; set; }
        
        internal string Source { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return (string.Empty 
                        + ErrorCode.ToString("X").PadLeft(4, '0') + Source);
        }
    }
    
    /// <summary>
    /// Flash Loader Status
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.FlashLoaderStatus", "1.0.0.0")]
    internal class FlashLoaderStatus : MessageData
    {
        
        private const short cCommandCode = 30009;
        
        private const string cDescription = "Flash Loader Status";
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public FlashLoaderStatus() : 
                base(cCommandCode, cDescription)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FlashLoaderStatus(string message) : 
                base(cCommandCode, cDescription)
        {
        }
        
        internal short Options { get; set; }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal override string OutputToString()
        {
            return (string.Empty 
                        + Options.ToString("X").PadLeft(4, '0'));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.MessageDataFactory", "1.0.0.0")]
    internal class MessageDataFactory
    {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal static MessageData GetMessageData(short commandCode, string message) {
            
            if (commandCode == 0) {
                return new SetSystemMode(message);
            }
            
            if (commandCode == 1) {
                return new SetAmplitude(message);
            }
            
            if (commandCode == 2) {
                return new SetPhase(message);
            }
            
            if (commandCode == 3) {
                return new SetFrequency(message);
            }
            
            if (commandCode == 4) {
                return new DeltaAmplitude(message);
            }
            
            if (commandCode == 5) {
                return new DeltaPhase(message);
            }
            
            if (commandCode == 6) {
                return new DeltaFrequency(message);
            }
            
            if (commandCode == 7) {
                return new SetHarmonic(message);
            }
            
            if (commandCode == 8) {
                return new SetRange(message);
            }
            
            if (commandCode == 9) {
                return new FindRange(message);
            }
            
            if (commandCode == 10) {
                return new ResetTimer(message);
            }
            
            if (commandCode == 11) {
                return new SetTimerStart(message);
            }
            
            if (commandCode == 12) {
                return new SetTimerStop(message);
            }
            
            if (commandCode == 13) {
                return new SetExternalEvent(message);
            }
            
            if (commandCode == 14) {
                return new SetTimerMode(message);
            }
            
            if (commandCode == 15) {
                return new SetSourceState(message);
            }
            
            if (commandCode == 16) {
                return new SetSystemOutput(message);
            }
            
            if (commandCode == 17) {
                return new SetClockDriver(message);
            }
            
            if (commandCode == 18) {
                return new SetZeroCrossing(message);
            }
            
            if (commandCode == 19) {
                return new SetSenseDelay(message);
            }
            
            if (commandCode == 20) {
                return new SetSenseDuration(message);
            }
            
            if (commandCode == 21) {
                return new Reinitialize(message);
            }
            
            if (commandCode == 22) {
                return new SelectMaster(message);
            }
            
            if (commandCode == 23) {
                return new SetNetworkAddress(message);
            }
            
            if (commandCode == 24) {
                return new SetFrequencyRampRate(message);
            }
            
            if (commandCode == 25) {
                return new SetSynonym(message);
            }
            
            if (commandCode == 26) {
                return new Abort(message);
            }
            
            if (commandCode == 27) {
                return new SetBaseFrequency(message);
            }
            
            if (commandCode == 28) {
                return new DisableOption(message);
            }
            
            if (commandCode == 29) {
                return new SetBatteryAmplitude(message);
            }
            
            if (commandCode == 30) {
                return new PostToSyncMailbox(message);
            }
            
            if (commandCode == 31) {
                return new AdjustSlaveIPs(message);
            }
            
            if (commandCode == 32) {
                return new FaultRotate(message);
            }
            
            if (commandCode == 33) {
                return new SendWyeFaultData(message);
            }
            
            if (commandCode == 34) {
                return new SetFaultData(message);
            }
            
            if (commandCode == 35) {
                return new SendFaultInitial(message);
            }
            
            if (commandCode == 36) {
                return new SetFaultInitial(message);
            }
            
            if (commandCode == 37) {
                return new ClockFaultData(message);
            }
            
            if (commandCode == 38) {
                return new CheckProtestRevisionNumber(message);
            }
            
            if (commandCode == 39) {
                return new SetTWGLowpassFilterBandwith(message);
            }
            
            if (commandCode == 40) {
                return new SetWaveformParameters(message);
            }
            
            if (commandCode == 41) {
                return new SetSampleRate(message);
            }
            
            if (commandCode == 42) {
                return new SetSourcingParameters(message);
            }
            
            if (commandCode == 43) {
                return new SetTimerStartSample(message);
            }
            
            if (commandCode == 44) {
                return new SelectTransientTestToPlay(message);
            }
            
            if (commandCode == 45) {
                return new SetSatelliteParameters(message);
            }
            
            if (commandCode == 46) {
                return new SetTWGStartRegister(message);
            }
            
            if (commandCode == 47) {
                return new SetTWGPhaseRegister(message);
            }
            
            if (commandCode == 48) {
                return new SetSatellitePosition(message);
            }
            
            if (commandCode == 49) {
                return new SetSatelliteGPSUTCMode(message);
            }
            
            if (commandCode == 50) {
                return new SetSatelliteTimeZone(message);
            }
            
            if (commandCode == 51) {
                return new SetAmplitude32(message);
            }
            
            if (commandCode == 52) {
                return new SetFrequency32(message);
            }
            
            if (commandCode == 53) {
                return new DeltaAmplitude32(message);
            }
            
            if (commandCode == 54) {
                return new DeltaFrequency32(message);
            }
            
            if (commandCode == 55) {
                return new FindAmplitude32Range(message);
            }
            
            if (commandCode == 56) {
                return new SetFaultData32(message);
            }
            
            if (commandCode == 57) {
                return new SetFaultInitial32(message);
            }
            
            if (commandCode == 58) {
                return new SetLogicOutputMode(message);
            }
            
            if (commandCode == 59) {
                return new ReplaceLogicOutput(message);
            }
            
            if (commandCode == 60) {
                return new ToggleLogicOutput(message);
            }
            
            if (commandCode == 4096) {
                return new CompleteRequest(message);
            }
            
            if (commandCode == 4097) {
                return new SenseRequest(message);
            }
            
            if (commandCode == 4098) {
                return new SystemConfigurationRequest(message);
            }
            
            if (commandCode == 4099) {
                return new SourceStatusRequest(message);
            }
            
            if (commandCode == 4100) {
                return new TimerValueRequest(message);
            }
            
            if (commandCode == 4101) {
                return new AmplitudeValueRequest(message);
            }
            
            if (commandCode == 4102) {
                return new PhaseValueRequest(message);
            }
            
            if (commandCode == 4103) {
                return new FrequencyValueRequest(message);
            }
            
            if (commandCode == 4104) {
                return new SourceStateRequest(message);
            }
            
            if (commandCode == 4105) {
                return new BatteryStatusRequest(message);
            }
            
            if (commandCode == 4106) {
                return new MaxAmplitudeValueRequest(message);
            }
            
            if (commandCode == 4107) {
                return new ListOfTestsLoadedRequest(message);
            }
            
            if (commandCode == 4108) {
                return new FreeTWFMemoryRequest(message);
            }
            
            if (commandCode == 4109) {
                return new TestConfigurationRequest(message);
            }
            
            if (commandCode == 4110) {
                return new SatelliteRequestTimeOfDay(message);
            }
            
            if (commandCode == 4111) {
                return new SatelliteRequestGPSPosition(message);
            }
            
            if (commandCode == 4112) {
                return new SatelliteRequestStatus(message);
            }
            
            if (commandCode == 4113) {
                return new SatelliteRequestGPSUTCMode(message);
            }
            
            if (commandCode == 4114) {
                return new SatelliteRequestGPSPositionMode(message);
            }
            
            if (commandCode == 4115) {
                return new SourceStatus32Request(message);
            }
            
            if (commandCode == 4116) {
                return new Timer64ValueRequest(message);
            }
            
            if (commandCode == 4117) {
                return new Amplitude32ValueRequest(message);
            }
            
            if (commandCode == 4118) {
                return new Frequency32ValueRequest(message);
            }
            
            if (commandCode == 4119) {
                return new MaxAmplitude32ValueRequest(message);
            }
            
            if (commandCode == 8192) {
                return new Delay(message);
            }
            
            if (commandCode == 8193) {
                return new Synchronize(message);
            }
            
            if (commandCode == 8194) {
                return new AwaitEvent(message);
            }
            
            if (commandCode == 12288) {
                return new GoNoGoRequest(message);
            }
            
            if (commandCode == 12289) {
                return new PulsedAmplitudeRampRequest(message);
            }
            
            if (commandCode == 12290) {
                return new PulsedPhaseRampRequest(message);
            }
            
            if (commandCode == 12291) {
                return new PulsedFrequencyRampRequest(message);
            }
            
            if (commandCode == 12292) {
                return new SearchRequest(message);
            }
            
            if (commandCode == 12293) {
                return new PulsedAmplitude32RampRequest(message);
            }
            
            if (commandCode == 12294) {
                return new PulsedFrequency32RampRequest(message);
            }
            
            if (commandCode == 12295) {
                return new Search32Request(message);
            }
            
            if (commandCode == 12296) {
                return new AutoSynchronizerTest(message);
            }
            
            if (commandCode == 12297) {
                return new AutoSynchronizerTest32(message);
            }
            
            if (commandCode == 20480) {
                return new DownloadTransientWaveformASCII(message);
            }
            
            if (commandCode == 20481) {
                return new DownloadTransientWaveformBinary(message);
            }
            
            if (commandCode == 20482) {
                return new DownloadComplete(message);
            }
            
            if (commandCode == 20483) {
                return new HighspeedDownloadTransientWaveformBinary(message);
            }
            
            if (commandCode == 30000) {
                return new SetUpError(message);
            }
            
            if (commandCode == 30001) {
                return new SourceError(message);
            }
            
            if (commandCode == 30002) {
                return new TestCompletionCode(message);
            }
            
            if (commandCode == 30003) {
                return new NonControllerConfiguration(message);
            }
            
            if (commandCode == 30004) {
                return new AbortStatus(message);
            }
            
            if (commandCode == 30005) {
                return new SlaveHarmonic(message);
            }
            
            if (commandCode == 30006) {
                return new MasterHarmonicTable(message);
            }
            
            if (commandCode == 30007) {
                return new NotEnoughTransientWaveformMemory(message);
            }
            
            if (commandCode == 30008) {
                return new TransientWaveformMemoryError(message);
            }
            
            if (commandCode == 30009) {
                return new FlashLoaderStatus(message);
            }
            return null;
        }
    }
    
    /// <summary>
    /// Read Output (no data send to instrument).
    /// </summary>
    internal class ReadOutput : MessageData, IControlMessage
    {
        
        public ReadOutput() : 
                base(EMessageType.ReadOutput, "Read Output (no data send to instrument).")
        {
        }
        
        protected override string ParametersToString()
        {
            return string.Empty;
        }
        
        internal override string OutputToString()
        {
            return string.Empty;
        }
    }
}
