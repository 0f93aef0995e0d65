/*
 * Plays back recorded waveform data together with formula-generated signals, with the run split
 * into states given as sample ranges. Comtrade holds the recorded channels and sample rate. The
 * signal generator builds extra signals at the resampled state boundaries and keeps per-state data
 * in step with state inserts and removals. PrepareWaveforms resamples the recording and then
 * generates the signals. After loading, the states are rebuilt for the recording's highest sample
 * rate, and older plans have channel references in baseline formulas wrapped in brackets.
 * Validation flags playback with nothing enabled, and states that are too short.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using LocalizedStrings = Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class TransientPlaybackTest : PlaybackTestBase, IPlaybackTest, ISatelliteSyncTest
    {
        #region Member variables
        //Fields under Playback
        private Comtrade.Comtrade m_oComtrade = new Comtrade.Comtrade();
        #endregion

        #region Properties

        [XmlElement("comtrade")]
        public Comtrade.Comtrade Comtrade
        {
            get { return  m_oComtrade; }
            // Replaces the reference outright, unlike SenseDelay and SenseDuration, which copy
            // into their existing holders.
            set { m_oComtrade = value; }
        }

        [XmlElement("signal-generator")]
        public SignalGeneratorModel SignalGenerator
        {
            get { return m_oSignalGenerator; }
            // Swaps in the new generator and attaches it to this test's formula context.
            set { FormulaContextSupport.UpdateProperty(ref m_oSignalGenerator, value, m_oFormulaContext); }
        }

        private SignalGeneratorModel m_oSignalGenerator = new SignalGeneratorModel();

        private Obsaro.Units.FormulaHolderTime m_oSenseDelay = new Obsaro.Units.FormulaHolderTime(LocalizedStrings.SR.SenseDelay, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
        private Obsaro.Units.FormulaHolderTime m_oSenseDuration = new Obsaro.Units.FormulaHolderTime(LocalizedStrings.SR.SenseDuration, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);

        /// <summary>
        /// Delay and duration of the sense input after the transition that starts it.
        /// </summary>
        [XmlElement("sense-delay")]
        public Obsaro.Units.FormulaHolderTime SenseDelay
        {
            get { return m_oSenseDelay; }
            set { m_oSenseDelay.CopyFrom(value); }
        }

        [XmlElement("sense-duration")]
        public Obsaro.Units.FormulaHolderTime SenseDuration
        {
            get { return m_oSenseDuration; }
            set { m_oSenseDuration.CopyFrom(value); }
        }

        private EPlaybackRunMode m_ePlaybackRunMode;
        [XmlAttribute("playback-run-mode")]
        public EPlaybackRunMode PlaybackRunMode
        {
            get { return m_ePlaybackRunMode; }
            set { m_ePlaybackRunMode = value; }
        }

        private EPlaybackStatesMode m_ePlaybackStatesMode;
        [XmlAttribute("states-mode")]
        public EPlaybackStatesMode PlaybackStatesMode
        {
            get { return m_ePlaybackStatesMode; }
            set { m_ePlaybackStatesMode = value; }
        }

        [XmlAttribute("include-states")]
        [DefaultValue(false)]
        public bool OBS_IncludeStates
        {
            // Only reads the attribute from older files: true maps to States and false to
            // Streaming. The getter returns false, which equals the DefaultValue, so XmlSerializer
            // never writes it back.
            get { return false; }
            set { m_ePlaybackStatesMode = value ? EPlaybackStatesMode.States : EPlaybackStatesMode.Streaming; }
        }


        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.TransientPlayback; }
        }

        protected override bool IgnoreStates
        {
            // IgnoreStates and UseStreaming test the mode against different values, so they are
            // checked separately.
            get { return m_ePlaybackStatesMode != EPlaybackStatesMode.States; }
        }

        protected override bool ContinuousRunMode
        {
            get { return m_ePlaybackRunMode == EPlaybackRunMode.Continuous; }
        }

        public override bool UseStreaming
        {
            get { return m_ePlaybackStatesMode == EPlaybackStatesMode.Streaming; }
        }

        public override int StatesCount
        {
            get { return States.Count; }
        }

        protected override int ProtocolStatesCount
        {
            get { return States.Count; }
        }

        public override int SampleCount
        {
            get { return Comtrade.GetSampleCount(InstrumentSampleRate); }
        }

        [XmlIgnore]
        public override object[] Children
        {
            // Adds the recording and the signal generator to the base children, so walks over the
            // child objects reach both.
            get { return AddChildren(base.Children, new object[] { m_oComtrade, m_oSignalGenerator }); }
        }

        #endregion

        #region Constructors

        //Constructor for comtrade in any instance of test
        public TransientPlaybackTest()
        {
            // The generator is created by the field initializer, so it only needs its context and
            // parent link attached here.
            m_oSignalGenerator.SetContext(m_oFormulaContext);
            m_oSignalGenerator.ParentTest = this;
        }

        #endregion
        
        #region Test Initialization

        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);
            // Runs after the base hookup, so the swing signals are initialized against the relay
            // that was just attached.
            m_oSignalGenerator.InitSwingSignals();
        }

        public override bool EqualTestConditions(HistorizedTestBase oOther)
        {
            if (!base.EqualTestConditions(oOther))
                return false;

            // Assumes the other test is a TransientPlaybackTest; any other type makes the cast
            // throw. Beyond the base conditions, only the states mode is compared.
            TransientPlaybackTest TPTOther = (TransientPlaybackTest)oOther;

            if (this.PlaybackStatesMode != TPTOther.PlaybackStatesMode)
                return false;

            return true;
        }

        #endregion

        #region Signal Generation Methods

        /// <summary>
        /// Generate all of the playback signals from their formulas.
        /// </summary>
        /// <param name="iSampleRate">The sample rate used to generate the playback data</param>
        /// <returns>Error string if the playback data could not be generated</returns>
        public string GenerateAllSignals(uint iSampleRate)
        {
            try
            {
                // State end samples are worked out at the requested rate first, because signal
                // generation needs those boundaries.
                ResampledEndStates = Comtrade.GetStateEndSamples(this, iSampleRate);
                SignalGenerator.GenerateAllSignals(iSampleRate, ResampledEndStates);
            }
            catch(Exception e)
            {
                // Errors come back as the exception message, and null means success.
                return e.Message;
            }
            return null;
        }

        public override int PrepareWaveforms()
        {
            uint iSampleRate = InstrumentSampleRate;
            // The returned count is the one from resampling the recording, not from signal
            // generation.
            int nSampleCount = Comtrade.Resample(iSampleRate);
            string sError = GenerateAllSignals(iSampleRate);
            if (sError != null)
                throw new Exception(sError);
            return nSampleCount;
        }

        #endregion

        #region Deserialization

        private static string BracketChannelID(string strFormula, string strChannelID)
        {
            // The lookbehinds reject a match that follows a word character or '[', or that sits
            // inside an unclosed '[' group. The lookahead rejects a following word character or
            // ']'. With ID IA, the formula IA*2 + [IA] + IAB becomes [IA]*2 + [IA] + IAB.
            string strPattern = @"(?<![\w\[])(?<!\[[^\[\]]*)" + Regex.Escape(strChannelID) + @"(?![\w\]])";
            return Regex.Replace(strFormula, strPattern, m => "[" + m.Value + "]");
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            HealNullPrimaryResults();
            // Rebuilds the state sample ranges for the highest sample rate in the recording
            // header.
            ChangeSampleRate((uint)Comtrade.ComtradeHeader.MaxSampleRate);

            ProtectionSuiteTestPlan oPST = oParent as ProtectionSuiteTestPlan;
	       if (oPST != null)
			{
	            // For older files, bare channel IDs in baseline formulas are wrapped in brackets.
	            // Only channels and signals that come earlier are wrapped, which avoids references
	            // to later or self signals. IDs inside longer names or already in brackets are
	            // left as they are.
	            if (VersionOlderThan(oPST.GeneratedBy, "4.0.0.0"))
	            {
	                // Counts every signal, including those with no formula, so the index always
	                // matches the signal's position in GeneratedSignals.
	                int ixCount = 0;
	                foreach (GeneratedSignal oSignal in SignalGenerator.GeneratedSignals)
	                {
	                    string strFormula = oSignal.BaselineFormula;
	                    if (strFormula != null)
	                    {
	                        foreach (AnalogChannel oChannel in Comtrade.AnalogChannels)
	                        {
	                            if (!string.IsNullOrEmpty(oChannel.ChannelID))
	                                strFormula = BracketChannelID(strFormula, oChannel.ChannelID);
	                        }
	
	                        // Swing channel IDs are bracketed only while swing is active and the
	                        // list exists.
	                        if (SignalGenerator.SwingActive && SignalGenerator.SwingChannels != null)
	                        {
	                            foreach (SwingChannel oChannel in SignalGenerator.SwingChannels)
	                            {
	                                if (!string.IsNullOrEmpty(oChannel.ChannelID))
	                                    strFormula = BracketChannelID(strFormula, oChannel.ChannelID);
	                            }
	                        }
	
	                        // Only signals at lower indices are bracketed, so a formula never
	                        // gains a reference to itself or to a later signal.
	                        for (int ixPrevSignalCount = 0; ixPrevSignalCount < ixCount; ixPrevSignalCount++)
	                        {
	                            GeneratedSignal oPreviousSignal = SignalGenerator.GeneratedSignals[ixPrevSignalCount];
	                            if (!string.IsNullOrEmpty(oPreviousSignal.ChannelID))
	                                strFormula = BracketChannelID(strFormula, oPreviousSignal.ChannelID);
	                        }
	
	                        oSignal.BaselineFormula = strFormula;
	                    }
	                    ixCount++;
	                }
	            }
	        }
        }
        #endregion
        
        #region Usages

        public override int UsageCount(State oState)
        {
            // Usage counts, text and removal each cover both the base test and the signal
            // generator, so a state is fully accounted for.
            return base.UsageCount(oState) + m_oSignalGenerator.UsageCount(oState);
        }

        public override string Usage(State oState, bool bMultiLine)
        {
            string sUsage = base.Usage(oState, bMultiLine);
            sUsage = m_oSignalGenerator.AddUsage(sUsage, oState, bMultiLine);
            return sUsage;
        }
        
        public override void RemoveWhereUsed(State oState)
        {
            base.RemoveWhereUsed(oState);
            m_oSignalGenerator.RemoveWhereUsed(oState);
        }
        
        #endregion

        #region Checking for valid states
        private bool IsValidStates()
        {
            foreach(PlaybackState ps in States)
            {
                // A state with StartSample 10 and EndSample 25 is 16 samples long and fails the
                // check. States of zero or negative length pass.
                int SampleLength = ps.EndSample - ps.StartSample + 1;
                if(SampleLength > 0 && SampleLength < 20)
                    return false;
            }
            return true;
        }
        #endregion

        #region Timer Related Methods
        public void AddTimerResult(bool isNewTestPoint, PSPlaybackTimer oTimer, double dTimerResult, EResultOperation eResult)
        {
            // A new point gets one timer slot per timer, in timer order, so oTimer.Index addresses
            // the matching slot.
            if (isNewTestPoint)
            {
                TestPointResult oNewResult = new TestPointResult();
                oNewResult.NoPrimaryResult(false);
                CurrentTestRun.TestPointResults.Add(oNewResult);
                foreach (TimerBase oTimerBase in Timers)
                {
                    oNewResult.TimerResults.Add(new ResultInfoTimer());
                }
            }
            // The timer result is always written through point index 0, using the timer's Index.
            GetCurrentTimerResultForPoint(0, oTimer.Index).SetTimer(eResult, dTimerResult, oTimer);
        }
        #endregion

        #region Playback Settings

        public void ChangeSampleRate(uint iSampleRate)
        {
            ResampledEndStates = Comtrade.GetStateEndSamples(this, iSampleRate);
            int ixStartSample = 0;
            // Makes the states contiguous: each starts one after the previous end, and the first
            // starts at 1. End samples [100, 250] give 1..100 and 101..250.
            for(int ixState = 0; ixState < States.Count; ixState++)
            {
                ((PlaybackState)States[ixState]).StartSample = ixStartSample + 1;
                ixStartSample = ResampledEndStates[ixState];
                ((PlaybackState)States[ixState]).EndSample = ixStartSample;
            }
            Comtrade.SetSampleRate(iSampleRate);

            // The sample count is read after SetSampleRate, and any end beyond it is clamped to
            // the last sample.
            int iSampleCount = Comtrade.ComtradeHeader.SampleCount;
            foreach(PlaybackState ps in States)
            {
                if(ps.EndSample > iSampleCount)
                    ps.EndSample = iSampleCount;
            }
        }
        #endregion

        #region States

        /// <summary>
        /// Moves the boundary after a state, collapsing neighbours into empty states (end = start -
        /// 1) where needed. With A 1..100, B 101..200 and C 201..300, moving B's end to 50 gives A
        /// 1..50, B 51..50 (empty) and C 51..300.
        /// </summary>
        public void MoveEndSampleOfStateTo(int ixState, int ixSample)
        {
            //Adjusting previous states
            for (int ics = ixState; ics >= 0; ics--)
            {
                StateAt(ics).EndSample = ixSample;
                // Walking backward stops at the first state that still starts at or before
                // ixSample + 1.
                if (ixSample < StateAt(ics).StartSample - 1)
                {
                    StateAt(ics).StartSample = ixSample + 1;
                }
                else
                    break;
            }
            //Adjusting following states
            for (int ics = ixState + 1; ics < States.Count; ics++)
            {
                StateAt(ics).StartSample = ixSample + 1;
                // Walking forward stops at the first state whose end already reaches ixSample.
                if (StateAt(ics).EndSample < ixSample)
                {
                    StateAt(ics).EndSample = ixSample;
                }
                else
                    break;
            }
        }

        public override void InsertStateAt(int ixState, State oState)  
        {
            base.InsertStateAt(ixState, oState);

            // Keeps the generator's per-state data at the same indices as the test's states.
            m_oSignalGenerator.InsertState(ixState);
        }

        public override void RemoveStateAt(int ixState)
        {
            base.RemoveStateAt(ixState);

            m_oSignalGenerator.RemoveState(ixState);
        }

        public override string GetStateLabel(int ixState)
        {
            return m_cStates[ixState].Label;
        }

        public bool IsNullState(int ixState)
        {
            // A state whose end is before its start is empty, and so is any index out of range.
            if (ixState >= 0 && ixState < States.Count)
            {
                PlaybackState oPS = (PlaybackState)States[ixState];
                return oPS.EndSample < oPS.StartSample;
            }

            return true;
        }

        public PlaybackState StateAt(int ixState)
        {
            if (ixState >= 0 && ixState < States.Count)
                return (PlaybackState)States[ixState];

            return null;
        }


        #endregion

        #region Channel and Colors

        public override void InitializeChannelColors()
        {
            base.InitializeChannelColors();

            int nCpt = 0;
            // One running counter across analog, generated and digital channels, wrapping around
            // the palette. With 8 colours, 3 analog, 2 generated and 4 digital channels, the last
            // digital channel wraps to colour 0.
            System.Drawing.Color[] oColors = s_aCUSTOM_COLORS;
            foreach (AnalogChannel oCh in Comtrade.AnalogChannels)
            {
                oCh.CustomColor = oColors[nCpt % oColors.Length];
                oCh.SetDefaultSourceColor(TestPlanBase.SessionF6Preferences);
                nCpt++;
            }

            foreach (GeneratedSignal oCh in SignalGenerator.GeneratedSignals)
            {
                oCh.CustomColor = oColors[nCpt % oColors.Length];
                nCpt++;
            }

            foreach (DigitalChannel oCh in Comtrade.DigitalChannels)
            {
                oCh.CustomColor = oColors[nCpt % oColors.Length];
                oCh.SetDefaultSourceColor(TestPlanBase.SessionF6Preferences);
                nCpt++;
            }
        }

        public void InitializeChannelColor(ChannelBase oChannel)
        {
            // The slot index is the combined size of all four channel and signal lists.
            int nCpt = Comtrade.AnalogChannels.Count + Comtrade.DigitalChannels.Count +
                       SignalGenerator.GeneratedSignals.Count + SignalGenerator.SwingChannels.Count;
            oChannel.CustomColor = TestBase.s_aCUSTOM_COLORS[nCpt%TestBase.s_aCUSTOM_COLORS.Length];
        }
        #endregion
        
        #region Analog Channel Methods

        /// <summary>
        /// Determines if the specified source requires transient capability.
        /// </summary>
        public override bool RequiresTransientSource(int ixSource, int ixPoint)
        {
            Source oSource = Sources[ixSource];
            if (oSource.IsVoltageSource || oSource.WaveformProvider == null)
                return false;

            // Compares the peak-derived RMS with the source range. A maximum of 100 gives about
            // 70.71, which exceeds a range of 50 and so needs a transient source. Voltage sources
            // and sources without a waveform never need one.
            double dRmsMax = Math.Sqrt(2.0) / 2.0 * oSource.WaveformProvider.TestMaximum;
            if (dRmsMax <= oSource.Config.MaxRange)
                return false;

            return true;
        }

        public AnalogChannel FindAnalogChannel(Guid oChannelID)
        {
            // Linear search that returns the first channel with the given Id, or null if none
            // matches.
            foreach (AnalogChannel oChannel in Comtrade.AnalogChannels)
            {
                if (oChannel.Id == oChannelID)
                    return oChannel;
            }
            return null;
        }

        #endregion
        
        #region Digital Channel Methods

        public DigitalChannel FindDigitalChannel(Guid oChannelID)
        {
            foreach (DigitalChannel oChannel in Comtrade.DigitalChannels)
            {
                if (oChannel.Id == oChannelID)
                    return oChannel;
            }

            return null;
        }

        #endregion

        #region Validation
        public override ETestValidity Validate(ref string sMsg)
        {
            ETestValidity eValidity = base.Validate(ref sMsg);

            // Playback with nothing enabled is an error, while short states only raise a warning.
            // Each message is appended to sMsg on its own line.
            if (IsEmptyPlayback())
            {
                sMsg += LocalizedStrings.SR.PlaybackValidation_NoChannelsIncluded + Environment.NewLine;
                eValidity |= ETestValidity.Error;
            }

            if (!IsValidStates())
            {
                sMsg += LocalizedStrings.SR.PlaybackValidation_StateTooShort + Environment.NewLine;
                eValidity |= ETestValidity.Warning;
            }

            return eValidity;
        }
        #endregion

        #region Logic Out
        public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
        {
            return ELogicOut.Undefined;
        }

        #endregion

        public bool IsEmptyPlayback()
        {
            // True only when there are no enabled sources and no enabled wired outputs.
            return EnabledSourcesCount + EnabledWiredOutputsCount == 0;
        }

        #region IBaseTest & TestBase methods

        protected override bool HasAction
        {
            get { return false; }
        }

        #endregion
    }
}
