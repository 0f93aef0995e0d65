using System;
using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Transient Detailed Configuration packet.
    ///
    /// This packet is required before a transient can be run.
    ///</summary>
    public class TransientDetailedConfiguration : F6ProtocolBase
    {
        ///<summary>
        /// Each Tr test can have a name.  Only LETTERS, NUMBERS, - and _ are valid.
        /// Must not have a space in between words.
        ///</summary>
        public string TestName;

        ///<summary>
        /// Battery amplitude (normal or high)
        ///</summary>
        public EBatteryAmplitude BatteryAmplitude;

        ///<summary>
        /// Battery State (on, off or keep last settings)
        ///</summary>
        public EBatteryState BatteryState;

        ///<summary>
        /// Start Sample
        ///</summary>
        public uint StartSample;

        ///<summary>
        /// Number of samples to run (0xFFFFFFFF for infinite)
        ///</summary>
        public uint NumberOfSamplesToRun;

        ///<summary>
        /// Mode to run Tr in
        ///</summary>
        public ETrMode TrMode;

        ///<summary>
        /// Sample rate to send onto the Tr
        ///</summary>
        public uint SampleRate;

        ///<summary>
        /// Optional filtering frequency
        ///</summary>
        public uint FilterFrequency;

        ///<summary>
        /// Use the Fast vs Normal filter type
        ///</summary>
        public EFilterType FilterType;

        public List<TrTimerCfg> Timers = new List<TrTimerCfg>();
        
        public List<TrDetailedSrcCfg> SourceConfigurations = new List<TrDetailedSrcCfg>();

        public List<TrLogicOutState> LogicOutStates = new List<TrLogicOutState>();

        ///<summary>
        /// Returns an error code
        ///</summary>
        public ETrConfigError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientDetailedConfiguration; }
        }

        /// <summary>
        /// Each count is written as a short or ushort just before its list, so more than the count
        /// type holds will overflow on the cast.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // Hardware F6762 presently has a bug in its firmware that
            // requires the number of relay sets to be padded to a multiple
            // of three.  The padding must take place before this packet
            // is sent or else the firmware can crash.

            oSerializer.ByteSerializeAllNamed(
                 "TestName", oSerializer.PadString(TestName, 64),
                 "BatteryAmplitude", BatteryAmplitude,
                 "BatteryState", BatteryState,
                 "StartSample", StartSample,
                 "NumberOfSamplesToRun", NumberOfSamplesToRun,
                 "TrMode", TrMode,
                 "SampleRate", SampleRate,
                 "FilterFrequency", FilterFrequency,
                 "FilterType", FilterType,
                 "TimerCount", (short)Timers.Count, "Timers", Timers,
                 "SourceCount", (short)SourceConfigurations.Count, "Sources", SourceConfigurations,
                 "LogicOutStateCount", (ushort)LogicOutStates.Count, "LogicOutStates", LogicOutStates);
        }

        /// <summary>
        /// This response uses a config-specific error enum, unlike the other transient commands.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrConfigError>("Error");
        }
    }
}
