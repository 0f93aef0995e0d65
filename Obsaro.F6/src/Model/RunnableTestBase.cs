using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6Comm;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using System.Linq;
using System.Text;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base class for modules that need to do tests on an instrument, and that
	///	generate results.
	/// </summary>
	public abstract class RunnableTestBase : HistorizedTestBase
	{ 
		#region Public Members

		[XmlIgnore]
		public int CurrentState
		{
			get { return m_iCurrentState; }
			set { m_iCurrentState = value; }
		}

		[XmlIgnore]
		public bool HasSVSource
		{
			get
			{
				foreach ( Source oSource in this.Sources )
				{
					if ( oSource.IsSVSource )
						return true;
				}
				return false;
			}
		}

		public virtual int StatesCount
		{
			get { return 1; }
		}

		protected virtual int ProtocolStatesCount
		{
			get { return 1; }
		}

		public virtual int ProtocolPointsCount
		{
			get { return 1; }
		}

		protected virtual int ResultsCount
		{
			get { return this.ProtocolPointsCount; }
		}

		protected virtual bool HasAction
		{
			get { return true; }
		}

		public virtual bool IsManualEntry
		{
			get { return false; }
		}

		public abstract string GetStateLabel( int ixState );

		public abstract void SetStateWiredOutputValue( int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType );

		public abstract ELogicOut GetStateWiredOutputValue( int ixState, int ixOutput, EFaultType eFaultType );

		public abstract double GetMaximumAmplitudeForSource( int ixSource, int ixPoint );

		virtual protected bool PollInstrument()
		{
			return true;
		}

		virtual protected bool IsProtocolPointValid( int ixPoint )
		{
			return true;
		}

		virtual protected bool NoMorePointsNeeded( int ixPoint ) { return false; }

		virtual protected void AdditionalConfiguration( int ixPoint )
		{
		}

		protected abstract void SetDetailedConfiguration( ProtestDetailedConfiguration oConfig, int ixPoint );

		protected abstract void ConfigureState( ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources );

		virtual protected void CleanupAfterRun()
		{ }

		virtual public bool HandleSatelliteSync( TestRunner oRunner )
		{
			return true;
		}

		virtual public void TurnOffSources()
		{ }

		public override FInstrument6000 F6Instrument
		{
			get
			{
				return m_oInstrument as FInstrument6000;
			}
		}

		public override bool RequiresTransientSource( int ixSource, int ixPoint )
		{
			Source source = this.Sources[ ixSource ];
			if ( source.IsVoltageSource )
				return false;

			double maxRange = GetMaximumAmplitudeForSource( ixSource, ixPoint );
			// A current source needs the transient mode only when its required amplitude exceeds
			// the configured maximum range. Voltage sources never do.
			if ( maxRange > source.Config.MaxRange )
				return true;

			return false;
		}

		public WiredOutput AddNewWiredOutput()
		{
			return AddNewWiredOutput( EFaultType.AllFaults ); 
		}

		public WiredOutput AddNewWiredOutput( EFaultType eFaultType )
		{
			WiredOutput oOutput = BasicAddNewWiredOutput( eFaultType );
			ProcessNewWiredOutput( oOutput, eFaultType );
			return oOutput;
		}

		public override double ActualRange( int ixSource, int ixPoint )
		{
			Source source = Sources[ ixSource ];
			double maxAmplitude = GetMaximumAmplitudeForSource( ixSource, ixPoint );
			ESource sourceType = GetEffectiveSourceType( ixSource, ixPoint );
			return source.Config.ActualRange( sourceType == ESource.Transient, maxAmplitude );
		}

		public double NormalizeAngleAroundZero( double dAngle )
		{
			// Folds an angle into the band centred on zero by negating, shifting by 180 and
			// normalizing. The result depends on the range Polar.Deg.Normalize returns; with a
			// 0..360 range, 270 becomes -90 and 90 stays 90.
			return -Obsaro.Util.Complex.Polar.Deg.Normalize( -dAngle + 180 ) + 180;
		}

		public bool HasSourceType( bool bSampledValues )
		{
			foreach ( Source oSource in Sources )
			{
				if ( oSource.IsSVSource )
				{
					if ( bSampledValues )
						return true;
				}
				else
				{
					if ( !bSampledValues )
						return true;
				}
			}
			return false;
		}

		public uint InstrumentSampleRate
		{
			get
			{
				// Some tests must be sent to F2 at a specific sample rate
				var transientTest = this as TransientPlaybackTest;
				// An F2 playback of a transient test uses the COMTRADE playback rate. Otherwise SV
				// sources run at 8000 samples/s for a 50 Hz relay and 9600 for any other nominal
				// frequency, and conventional sources run at 10000.
				if ( transientTest != null && m_oRunner != null && m_oRunner.Dispatcher.IsF2InstrumentSelected )
				{
					return ( uint ) transientTest.Comtrade.ComtradeHeader.F2KPlaybackRate;
				}

				if ( IsSVSourcesUsed )
				{
					return RelayNominalFrequency != 50 ? ( uint ) 9600 : ( uint ) 8000;
				}
				else
				{
					return 10000;
				}
			}
		}

		/// <summary>
		/// This method runs the test
		/// </summary>
		/// <param name="oInstrument">The Instrument object.</param>
		/// <param name="oInstrumentAdminInfo">The instrument admin info</param>
		/// <param name="oRunner">The test runner (which we call back as the 
		/// test progresses).</param>
		/// <returns>True value when the test sucessfully completes and a set of
		/// results is available. Returns false if the test is aborted. When it returns false,
		/// the results are not valid.</returns>
		public override bool Run( FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner )
		{
			m_oRunner = oRunner;

			// Upgrade relay functions to a more complete set if appropriate
			ReconcileRelayFunctions();

			// Results are allocated before the battery or ratings change, and FinalizeResults
			// always runs, even if RunTest throws.
			AllocateResults( oInstrumentAdminInfo, oRunner.ResumePrevious );
			m_oRunner.Progress = ETestProgress.Starting;
			m_oInstrument = oInstrument;

			// Save the battery voltance because we will set it to different
			// values during the test then restore it.
			double dfSaveBatteryVoltage = m_oRunner.Dispatcher.IsInstrumentBatteryOn ? m_oRunner.Dispatcher.InstrumentBatteryVoltage : 0.0;

			// Set battery voltage for the duration of the test
			if ( this.BatteryEnabled )
				m_oRunner.SetBatteryVoltage( BatteryVoltage.CurrentValue );

			// Set appropriate instrument class so when we set the ranges, we set the enhanced ones if ABP is used
			SaveEnhancedRatings( true );

			bool bRet = false;
			try
			{
				// Run the test!
				bRet = RunTest();
			}
			finally
			{
				FinalizeResults( bRet );
				RestoreEnhancedRatings();
			}

			if ( !( TestBase.IsSimulationMode ) )
				TurnOffSources();

			// An abort with BatteryOffAtTestAbort always turns the battery off, even when the
			// battery was not enabled for the test. Otherwise the saved value is restored only if
			// the test enabled the battery.
			if ( m_oRunner.CancellationPending && this.BatteryOffAtTestAbort )
				m_oRunner.SetBatteryVoltage( 0 );
			else if ( this.BatteryEnabled ) // Restore the previous battery voltage value
				m_oRunner.SetBatteryVoltage( dfSaveBatteryVoltage );

			// Current state and point are reset to -1 before the final status is sent.
			m_iCurrentState = -1;
			m_iCurrentPoint = -1;

			bool bHasSourceError = !( TestBase.IsSimulationMode ) && m_oInstrument.SourceErrors.Count > 0;
			m_oRunner.NotifyStatusModal( this, m_oRunner.CancellationPending ? ETestProgress.Aborted : ETestProgress.TestStepDone, string.Empty, -1, -1, bHasSourceError );
			return bRet;
		}

		/// <summary>
		/// The core function that all derivatives must implement.
		/// </summary>
		/// <returns></returns>
		virtual protected bool RunTest()
		{
			bool bRet = false;
			if ( m_oInstrument is FInstrument2253 )
			{
				FInstrument2253 oInstrument = m_oInstrument as FInstrument2253;
				if ( !( HandleSatelliteSync( m_oRunner ) ) )
					return false;

				bRet = oInstrument.Driver.Run( this, m_oRunner );
			}
			else
			{
				if ( !ValidateF6Test() )
					return false;

				// ixActualEnd is the last valid protocol point. ConfigureStates treats only that
				// point as the last one.
				int iPointCount = ProtocolPointsCount;
				int ixActualEnd = -1;
				for ( int ixPoint = 0; ixPoint < iPointCount; ixPoint++ )
				{
					if ( IsProtocolPointValid( ixPoint ) )
						ixActualEnd = ixPoint;
				}

				int ixPoint0 = 0;
				int ixPointEnd = iPointCount;
				// A single-point run executes only StartPoint and counts it as last. Empty
				// placeholder results are added for the earlier points so that result index stays
				// equal to point index.
				if ( m_oRunner.TestRunOptions == ETestRunOptions.SinglePoint )
				{
					ixPoint0 = m_oRunner.StartPoint;
					ixPointEnd = 1 + ixPoint0;
					ixActualEnd = ixPoint0;

					// Indices of results array must match index of protocol point.
					for ( int ixPoint = 0; ixPoint < ixPoint0; ixPoint++ )
					{
						TestPointResult oPointResult = new TestPointResult();

						// Make sure the results are located at the proper index in the array
						CurrentTestRun.TestPointResults.Add( oPointResult );
					}
				}

				for ( int ixPoint = ixPoint0; ixPoint < ixPointEnd; ixPoint++ )
				{
					if ( m_oRunner.CancellationPending || NoMorePointsNeeded( ixPoint ) )
						break;

					// We may need to run the test multiple times for each
					// protocol point if we are trying to get a pink zone
					// or find a 50% value, etc.
					bool bNeedMorePoints = false;
					// A point repeats while GetResults asks for more runs, for example during a
					// search. The result list grows with each repetition.
					do
					{
						bool bIsProtocolPointValid = IsProtocolPointValid( ixPoint );
						if ( bIsProtocolPointValid )
							SendBasicConfiguration( ixPoint );

						if ( m_oRunner.CancellationPending )
							break;

						m_iCurrentPoint = ixPoint;
						m_oRunner.NotifyStatus( this, ETestProgress.Running, string.Empty, ixPoint, m_oRunner.CurrentState, false );

						// Have to make sure indexing of results match indexing of points 
						// so we skip ahead
						if ( ixPoint < this.ResultsCount )
						{
							// Allocate a new result for the current point
							TestPointResult oPointResult = new TestPointResult();

							// Note: for nonexistent points, should still record result for timers
							CurrentTestRun.TestPointResults.Add( oPointResult );

							if ( !bIsProtocolPointValid )
								oPointResult.NoPrimaryResult( true );
						}

						bNeedMorePoints = false;

						if ( bIsProtocolPointValid )
						{
							// Send a detailed configuration message.
							List<Source> liAlternateFreqSources = SendDetailedConfiguration( ixPoint );

							AIMSetup( ixPoint, false );

							if ( m_oRunner.CancellationPending )
								break;

							AdditionalConfiguration( ixPoint );

							// Configure state information.
							ConfigureStates( ixPoint, ixPoint == ixActualEnd, liAlternateFreqSources );

							if ( m_oRunner.CancellationPending )
								break;

							// Run the test and let it finish.
							short iFinalState = BasicRunTest();

							bool bHasSourceError = m_oInstrument.SourceErrors.Count > 0;
							if ( bHasSourceError )
								m_oRunner.NotifySourceError( this, ixPoint, m_oRunner.CurrentState );

							if ( m_oRunner.CancellationPending )
								break;

							// Get the results!
							bNeedMorePoints = GetResults( ixPoint, iFinalState, bHasSourceError );

							if ( m_oRunner.CancellationPending )
								break;
							// Success requires at least one point whose results were complete
							// without asking for more runs.
							if ( !bNeedMorePoints )
								bRet = true;

							// After a source error the instrument run is aborted, but the point
							// loop continues unless cancellation has been set.
							if ( bHasSourceError )
								AbortTest();
						}
					}
					while ( bNeedMorePoints && !m_oRunner.CancellationPending );

					// Reset the current state for a new run
					m_oRunner.CurrentState = -1;
					m_iCurrentState = -1;
				}
			}

			CleanupAfterRun();

			// If it is a single point then the section will be resold.  
			// If the test has a conclusion then reset its next test due date
			if ( bRet && m_oRunner.TestRunOptions != ETestRunOptions.SinglePoint )
				ParentPSPlan.ResetNextTestDueDate();

			return bRet;
		}

		protected List<Source> SendDetailedConfiguration( int ixPoint )
		{
			// We use sampled values not only if we have an SV source but also if we are monitoring by stream
			var oDetailedConfig = HasSourceType( true ) ? new SampledValueDetailedConfiguration() as ProtestDetailedConfiguration : new ProtestDetailedConfiguration();

			// The base frequency is sent in micro-hertz: 60 Hz becomes 60000000. The uint cast
			// limits this to about 4294 Hz.
			oDetailedConfig.BaseFrequency = ( uint ) ( RelayNominalFrequency * HardwareConstants.CONV_HZ_TO_UHZ );
			oDetailedConfig.AlternateFrequency = oDetailedConfig.BaseFrequency;
			for ( int ixSource = 0; ixSource < Sources.Count; ixSource++ )
			{
				double dFactor = GetAmplitudeFactor( ixSource );
				Source source = Sources[ ixSource ];

				PtDetailedSrcCfg oSrc = new PtDetailedSrcCfg();
				oSrc.FrontPanelLabel = GetEffectiveChannelID( ixSource, ixPoint );

				double maxAmplitude = GetMaximumAmplitudeForSource( ixSource, ixPoint );
				double maxRange = source.EffectiveMaxRange( ixPoint, maxAmplitude, this.Configuration );

				// The range is the scaled maximum rounded to an integer, so a small maximum can
				// round to zero.
				int iRange = ( int ) Math.Round( dFactor * maxRange );
				// SV has special handling of voltage range so we don't want to get 0 here.
				if ( iRange == 0 && source.IsSVSource )
					iRange = 1;

				oSrc.Range = iRange;
				oSrc.RangeAcDc = source.IsDCSource ? EPtRangeAcDc.DC : EPtRangeAcDc.AC;
				oSrc.UseBaseFrequency = true;

				oDetailedConfig.SourceConfigurations.Add( oSrc );
			}

			oDetailedConfig.BatteryAmplitude = EBatteryAmplitude.Inherit;
			oDetailedConfig.BatteryState = EBatteryState.On;

			// Defaults for timers

			oDetailedConfig.IsTimerMacro = false;			// If we set to true in the subclass, and include no timers, we set to false below in SetupTimers

			SetupTimers( oDetailedConfig );

			SetDetailedConfiguration( oDetailedConfig, ixPoint );

			oDetailedConfig.Execute( m_oInstrument.Channel );

			// Specific subclasses can override default frequency by including
			// their own source configurations in SetDetailedConfiguration.
			// Build the list of sources that use the alternate frequency.
			List<Source> cAltSources = new List<Source>();
			// This reads the configurations back after SetDetailedConfiguration, which may have
			// cleared UseBaseFrequency. Index i here must still correspond to Sources[i], so
			// subclasses must not reorder or remove entries.
			for ( int ixSource = 0; ixSource < Sources.Count; ixSource++ )
			{
				// The "alternate" source is the one that use a specific, possibly different frequency.
				if ( oDetailedConfig.SourceConfigurations[ ixSource ].UseBaseFrequency == false )
					cAltSources.Add( Sources[ ixSource ] );
			}
			return cAltSources;
		}

		/// <summary>
		/// Sets basic frequency values for enabling a specific independent source with
		///	some alternate frequency (i.e. fault frequency variation).
		/// </summary>
		/// <param name="oStateMsg">Current state.</param>
		/// <param name="iAltFreq">Alternate frequency value.</param>
		/// <param name="iBaseFreq">Base frequency value.</param>
		public void SetupFrequencies( ProtestInputReportState oStateMsg,
										int iAltFreq,
										int iBaseFreq )
		{
			// When we had iAltFreq set to zero here, it was interpreted as
			// the same as base frequency which defeats the purpose of setting the
			// alternate frequency.
			if ( iAltFreq == 0 )
				iAltFreq = 1;

			if ( iBaseFreq == 0 )
				iBaseFreq = 1;

			oStateMsg.BaseFrequency.Set( iBaseFreq );
			oStateMsg.AlternateFrequency.Set( iAltFreq );
		}

		protected void AbortTest()
		{
			ProtestAbort oAbort = new ProtestAbort();
			oAbort.Execute( m_oInstrument.Channel );
		}

		private void SetupTimers( ProtestDetailedConfiguration oConfig )
		{
			foreach ( PSTimerBase oTimerCast in Timers )
			{
				if ( oTimerCast.Trigger != null )
				{
					int ixState = oTimerCast.StartIndex;
					// A negative start index means the timer starts after the last state, that is
					// at StatesCount.
					if ( ixState < 0 )
						ixState = this.StatesCount;

					AddTimerToDetailedConfig
					(
						oConfig,
						oTimerCast.Trigger,
						oTimerCast.Event,
						ixState
					);
				}
			}
		}

		/// <summary>
		/// Adds a timer to the detailed config.
		/// </summary>
		/// <param name="oConfig">The o config.</param>
		/// <param name="oTrigger">The o trigger.</param>
		/// <param name="eEvent">The e event.</param>
		/// <param name="ixStartState">The effective start state (must be a non-negative number).</param>
		public void AddTimerToDetailedConfig( ProtestDetailedConfiguration oConfig, 
												WiredInput oTrigger, 
												ETriggerEvent eEvent, 
												int ixStartState )
		{
			PtTimerCfg oTimer = new PtTimerCfg();
			oTimer.SenseSource = oTrigger.F6LogicIOChannelID;
			oTimer.SenseContact = oTrigger.DetermineSenseContact( eEvent );
			oTimer.EnableState = ( short ) ixStartState;

			oConfig.Timers.Add( oTimer );

			// Any added timer marks the configuration as a timer macro, except for
			// GenericResponseTest, which does so only when its response test is a timer test.
			if ( !( this is GenericResponseTest ) || ( this as GenericResponseTest ).ResponseTest.IsTimerTest )
				oConfig.IsTimerMacro = true;
		}

		/// <summary>
		/// This clears the existing TimerResults from the TestPointResult and
		/// creates an empty result for each timer, which is calculated later
		/// in <see cref="ProcessResults">ProcessResults()</see>.
		/// </summary>
		/// <param name="oResult"></param>
		public void AllocateTimerResults( TestPointResult oResult )
		{
			// TimerResults is cleared only when it exists. If it is null, the Add below throws
			// whenever there is at least one timer.
			if ( oResult.TimerResults != null )
				oResult.TimerResults.Clear();

			// Results are built from the last timer to the first, so TimerResults ends up in
			// reverse order of Timers. IsMatched is reset on every timer.
			int ixOut = this.Timers.Count;
			while ( ixOut-- > 0 )
			{
				ResultInfoTimer resultInfo = new ResultInfoTimer();

				PSTimerBase oBaseCast = ( PSTimerBase ) this.Timers[ ixOut ];
				resultInfo.SetTimer
				(
					EResultOperation.NoOperation,
					0.0,
					oBaseCast
				);

				oResult.TimerResults.Add( resultInfo );
				oBaseCast.IsMatched = false;
			}
		}

		/// <summary>
		/// Configures the states for the outputs.
		/// </summary>
		/// <param name="ixPoint">The protocol point index.</param>
		/// <param name="bLastPoint">If true, then the last state is enabled.</param>
		/// <param name="cAltSources">The list of alternate sources.</param>
		protected void ConfigureStates( int ixPoint, bool bLastPoint, List<Source> cAltSources )
		{
			int iStateCount = this.ProtocolStatesCount;
			ProtestStartInputReport oStartMsg = new ProtestStartInputReport();
			oStartMsg.NumberOfStates = (ushort) iStateCount;
			oStartMsg.Execute(m_oInstrument.Channel);

			// One state message object is reused for every state. Default output settings are
			// added once, and ConfigureState then fills in each state on top of what the previous
			// state left behind.
			ProtestInputReportState oStateMsg = new ProtestInputReportState();
			// Handle default conditions (i.e. outputs not included in
			// state stuff in the subclasses are considered part of
			// the default condition).
			for ( int ixOutput = 0; ixOutput < DefaultWiredOutputs.Count; ixOutput++ )
			{
				WiredOutput oOutput = DefaultWiredOutputs[ ixOutput ];
				if ( oOutput.Enabled )
				{
					PtOutputSetting oOutputSetting = new PtOutputSetting();
					oOutputSetting.FrontPanelLabel = oOutput.F6LogicIOChannelID;
					oStateMsg.OutputSettings.Add( oOutputSetting );
				}
			}

			// Cancelling part-way still sends the end-of-report message, so the instrument is
			// never left inside an open input report.
			for ( int ixState = 0; ixState < iStateCount; ixState++ )
			{
				if (m_oRunner.CancellationPending)
					break;

				ConfigureState( oStateMsg, ixState, ixPoint, bLastPoint, cAltSources  );
				oStateMsg.Execute(m_oInstrument.Channel);
			}

			ProtestEndInputReport oEndInputReport = new ProtestEndInputReport();
			oEndInputReport.Execute(m_oInstrument.Channel);
		}

		protected virtual void StateChangeAction()
		{
			m_oRunner.CurrentState = m_iCurrentState;
			m_oRunner.StatusText = SR.StateN( m_iCurrentState );
			m_oRunner.ClearCountdownDisplay();
		}

		/// <summary>
		/// Finally run the test on the instrument.
		/// </summary>
		/// <returns>The last default state that was sent the device.</returns>
		protected short BasicRunTest()
		{
			// A satellite-sync failure returns -1, and no run message is sent.
			if ( !HandleSatelliteSync( m_oRunner ) )
				return -1; // Means to NOT GETRESULTS

			// Wait for relay to settle; otherwise, we could get a cable check
			// failure for the trip contact if we start the test too soon
			// after applying the fault.
			Thread.Sleep( 500 );

			ProtestRunInputReport oRunMsg = new ProtestRunInputReport();
			oRunMsg.RunControl = m_oRunner.WhenToRun;
			oRunMsg.TimeOfDay = m_oRunner.GoAtTime;

			oRunMsg.Execute( m_oInstrument.Channel );
			m_oRunner.CurrentState = -1;

			ProtestConnectionCheck oCheckMsg = new ProtestConnectionCheck();
			bool bDone = false;
			do
			{
				if ( m_oRunner.CancellationPending )
				{
					AbortTest();
					break;
				}

				// Wait for 500 ms before checking status report or abort.
				if ( m_oRunner.WaitHandle.WaitOne( 500 ) )
					break;

				oCheckMsg.Execute( m_oInstrument.Channel );

				// See if we got all the wired states from the instrument
				if ( ( oCheckMsg.RunStatus == EPtRunStatus.Running )
						&& ( oCheckMsg.CurrentState >= 0 )
						&& ( oCheckMsg.CurrentState != m_oRunner.CurrentState ) )
				{
					m_iCurrentState = oCheckMsg.CurrentState;
					StateChangeAction();
				}

				// Any source error ends polling at once, even if the run is not done.
				if ( oCheckMsg.SourceErrors.Length > 0 )
				{
					foreach ( PtSrcError oError in oCheckMsg.SourceErrors )
					{
						AddSourceErrorToInstrument( oError );
					}
					break;
				}

				// The loop ends when PollInstrument agrees and, unless this is manual entry, the
				// instrument reports the run done (Idle). A run still waiting to start keeps the
				// loop going.
				bDone = false;
				if ( oCheckMsg.RunStatus != EPtRunStatus.WaitingToRun )
					bDone = PollInstrument();
			}
			while ( !bDone || ( !this.IsManualEntry && oCheckMsg.RunStatus != EPtRunStatus.Idle ) );

			return oCheckMsg.CurrentState;
		}

		protected void AddSourceErrorToInstrument( PtSrcError oError )
		{
			StringBuilder oSb = new System.Text.StringBuilder();
			oSb.Append( oError.FrontPanelLabel );
			oSb.Append( " (" );

			bool bFirst = true;
			for ( int i = 0; i < 16; i++ )
			{
				// Only the low 16 bits of the mask are decoded, with each set bit appended as a
				// localized ESourceError name.
				if ( ( oError.SourceErrorMask & ( 1 << i ) ) != 0 )
				{
					if ( bFirst )
						bFirst = false;
					else
						oSb.Append( ", " );
					oSb.Append( F6Comm.Localizer.EnumString( typeof( ESourceError ), ( ESourceError ) i ) );
				}
			}
			oSb.Append( ")" );

			string strText = Obsaro.F6Comm.LocalizedStrings.SR.SourceError( oSb.ToString() );

			// Don't show a duplicate error in case it's a progressive test
			// that stops at error condition. It does not clear previous source
			// errors at the beginning of the run. Only on Clear Source Error.
			if ( !( m_oInstrument.SourceErrors.Contains( strText ) ) )
				m_oInstrument.SourceErrors.Add( strText );
		}

		/// <summary>
		/// This function gathers and processes the results from one state.
		/// We save the last state sent to tell the results handler
		/// that this is the last state.  For some faults, we don't get
		/// any output state changes at all, so we would not know to stop
		/// asking for results.
		/// </summary>
		/// <param name="ixPoint">The index of the protocol point.</param>
		/// <param name="iFinalState">State of the final.</param>
		/// <param name="bHasSourceError"></param>
		protected bool GetResults( int ixPoint, short iFinalState, bool bHasSourceError )
		{
			ProtestGetTimers oTimersMsg;

			// The Timers list should contain all the non-AIM timers we want to pull results for. Typically, 
			// we can just look at the timer count and generate the list of timer result messages 
			// accordingly.
			// For example, if the timer count is twenty, then we generate a list of twenty uint timer result 
			// messages, and iterate through them pulling the result for timer N and putting that value into 
			// the results record for timer N.
			if ( m_oInstrument.UseExtendedTimerMessages )
				oTimersMsg = new ProtestGetTimersExtended();
			else
				oTimersMsg = new ProtestGetTimers();
			oTimersMsg.Execute( m_oInstrument.Channel );

			ProtestGetMeasurements oMeasurementsMsg = new ProtestGetMeasurements();
			oMeasurementsMsg.Execute( m_oInstrument.Channel );

			// We may not have any measurements from the instrument
			if ( !this.HasAction )
				oMeasurementsMsg = null;

			bool bRet = ProcessResults( ixPoint, oTimersMsg, oMeasurementsMsg, iFinalState, bHasSourceError );

			AIMReadResults( ixPoint );

			// Some tests use the protocol to work with the instrument. It's like a mini run test where we
			// feed the protocol stuff and we get back a number and store it.
			if ( IsManualEntry )
				AbortTest();

			return bRet;
		}

		protected void SendBasicConfiguration( int ixPoint )
		{
			var chansUsed = GetSVChannelsUsed();
			short iMessageStreamNumber = 0;
			foreach ( SVSourceSet ss in chansUsed )
			{
				MUConfiguration oConfigMessage;
				if ( m_oInstrument.FPGALevel >= 2 )
				{
					var oConfigExtended = new MUConfigurationExtended();

					// See if we should set up automatic synchronization OR override instrument value
					oConfigExtended.GpsSmpOverrideEnable = ss.SyncOption != E61850Sync.Automatic;
					if ( oConfigExtended.GpsSmpOverrideEnable )
					{
						oConfigExtended.GpsSmpSyncValue = ( byte ) ss.SyncOption;
						if ( ss.SyncOption == E61850Sync.SpecifiedLocal )
							oConfigExtended.GpsSmpSyncValue = ( byte ) ss.SyncClockNumber;
					}

					oConfigExtended.SimulatedByTestSet = ss.SimulatedByTestSet;
					// The upper 16 bits are masked to 7 bits (0x7f), and only the low byte of the
					// value is kept.
					oConfigExtended.Reserved1 = ( ushort ) ( ss.SecurityValue >> 16 & 0x7f );	// Clear the MSB of the upper 2 bytes
					oConfigExtended.Reserved2 = ( ushort ) ( ss.SecurityValue & 0xff );
					oConfigExtended.AppId = ( short ) ss.AppId;

					oConfigMessage = oConfigExtended;
				}
				else
				{
					oConfigMessage = new MUConfiguration();
				}
				// Stream numbers start at 0 and follow the iteration order of the SV source sets.
				oConfigMessage.StreamNumber = iMessageStreamNumber++;

				// Get information common to all sources used in each MU
				oConfigMessage.LDNameID = ss.LDNameId;
				oConfigMessage.LDNameNum = ( short ) ss.LDNameNum;
				oConfigMessage.ParseMAC( ss.BroadcastMAC );
				oConfigMessage.VLANCFI = ss.VLANCFI;
				oConfigMessage.VLANID = ( short ) ss.VLANID;
				oConfigMessage.VLANPriority = ( byte ) ss.VLANPriority;

				// Explicit assumption here that sources will be in order 8, 7, ... 2, 1
				int ixLocal = 0;
				foreach ( var source in ss.SourceInfos )
				{
					// The quality slot for each source comes from its order in the set through
					// MUSourceIndex, not from its channel ID.
					int ixPosition = SVSourceSet.MUSourceIndex( ixLocal );
					oConfigMessage.Quality[ ixPosition ] = source.Quality.Bits;
					ixLocal++;
				}

				oConfigMessage.Execute( m_oInstrument.Channel );
			}

			// Set up the basic configuration
			ProtestExtendedBasicConfiguration oBasicConfig = CreateExtendedBasicConfiguration();

			int nChannelsCount = 0;
			if ( !this.IsSVSourcesUsed || this.IsConventionalSourcesUsed )
			{
				foreach ( SourceConfig source in this.Configuration.SourceConfigurations )
				{
					// Get source info for this source config
					Source src = FindSourceByChannelID( source.ChannelID );

					string strName = ( src == null ) ? source.ChannelID : GetEffectiveChannelID( src.Index, ixPoint );

					// A source spanning several terminals repeats its name in every slot it
					// occupies. The channel count becomes the highest terminal end position that
					// is used.
					for ( int iSpan = 0; iSpan < source.TerminalSpan; iSpan++ )
						oBasicConfig.SourceNames[ source.TerminalPosition + iSpan ] = strName;

					// Update number of channels customized (pilot wires can take
					// over multiple channels and we don't know how many pilot wires
					// were customized by the user).
					int ixEnd = source.TerminalPosition + source.TerminalSpan;
					if ( ixEnd > nChannelsCount )
						nChannelsCount = ixEnd;
				}
			}
			var sourcesCustomizedCount = nChannelsCount;

			foreach ( Source oSource in Sources )
			{
				if ( oSource.IsSVSource )
				{
					// SV source names are appended after the conventional terminals, continuing
					// the same index.
					oBasicConfig.SourceNames[ nChannelsCount ] = GetEffectiveChannelID( oSource.Index, ixPoint );
					nChannelsCount++;
				}
			}

			// Sort so that conventional sources downstream from MU or customized external sources, appear before SV sources
			Array.Sort( oBasicConfig.SourceNames, sourcesCustomizedCount, nChannelsCount - sourcesCustomizedCount );

			oBasicConfig.Execute( m_oInstrument.Channel );
		}

		protected ProtestExtendedBasicConfiguration CreateExtendedBasicConfiguration()
		{
			// We use sampled values not only if we have an SV source but also if we are monitoring by stream
			bool hasSamples = HasSourceType( true );

			// Set up the basic configuration
			ProtestExtendedBasicConfiguration oBasicConfig;
			if ( this.Configuration.LowLevelOnly )
			{
				// Duplicate source names if using 25-wire cable to connect 16 high level sources to 16 low
				var oAlternateSampledValue = new AlternateSampledValueExtendedBasicConfiguration();
				oAlternateSampledValue.LowLevelOutputMode = true;
				oBasicConfig = oAlternateSampledValue;
			}
			else if ( hasSamples )
			{
				oBasicConfig = new SampledValueExtendedBasicConfiguration();
			}
			else
			{
				oBasicConfig = new ProtestExtendedBasicConfiguration();
			}

			// Make sure we do not have nulls in else some destinations will not have proper names
			// Some 2280 protocol arrays require that unused names exist as zero-length strings
			for ( int i = 0; i < oBasicConfig.SourceNames.Length; i++ )
			{
				oBasicConfig.SourceNames[ i ] = string.Empty;
			}

			// Get the IP & subnet for some of the newer instrument models 
			// which don't use the .33 UDP master IP address.
			oBasicConfig.SlaveIP = System.Net.IPAddress.Parse( m_oInstrument.SlaveIP );
			oBasicConfig.SlaveSubnetMask = System.Net.IPAddress.Parse( "255.0.0.0" );

			oBasicConfig.SlaveSourceMask = Configuration.GetSourceMask();

			// If the instrument has enhanced amplifiers, then we want to be able to use the enhanced ranges
			if ( InstrumentHasEnhancedAmplifiers() )
				oBasicConfig.UseEnhancedRatingsIfAvailable = 1;

			return oBasicConfig;
		}

		/// <summary>
		/// Detect if instrument has enhanced amplifiers which is important if we need the extra range based on configuration
		/// </summary>
		/// <returns>True if the slave or master instruments in the system have enhanced amplifiers which allow higher voltage or current for some configurations</returns>
		public bool InstrumentHasEnhancedAmplifiers()
		{
			var f6Instr = m_oInstrument as FInstrument6000;
			return f6Instr != null && f6Instr.SupportsEnhancedAmplifiers( Configuration.IsSlave );
		}

		/// <summary>
		/// Adds a source.
		/// </summary>
		/// <param name="oStateMsg">The message to add the source to.</param>
		/// <param name="sLabel">The Obsaro-specified source label (e.g. VA, IA).</param>
		/// <param name="oValues">The values to input for the source.</param>
		/// <param name="iBaseFreq">The i base frequency.</param>
		/// <param name="dFreq">The frequency for this source.</param>
		/// <param name="dAmplitudeFactor">The amplitude factor for this source.</param>
		public void AddSource( ProtestInputReportState oStateMsg, String sLabel,
								SourceStateInfo oValues, int iBaseFreq,
								double dFreq,
								double dAmplitudeFactor )
		{
			AddSource
			(
				oStateMsg,
				sLabel,
				oValues.Amplitude.CurrentValue,
				oValues.Phase.CurrentValue,
				1e6 * dFreq / iBaseFreq,
				dAmplitudeFactor
			);
		}

		/// <summary>
		/// Adds a source.
		/// </summary>
		/// <param name="oStateMsg">The message to add the source to.</param>
		/// <param name="sLabel">The Obsaro-specified source label (e.g. VA, IA).</param>
		/// <param name="dAmplitude">The amplitude.</param>
		/// <param name="dPhase">The phase.</param>
		/// <param name="dHarmonic">The harmonic value (just Hz).</param>
		/// <param name="dAmplitudeFactor">The amplitude factor.</param>
		public void AddSource( ProtestInputReportState oStateMsg, String sLabel,
								double dAmplitude, double dPhase,
								double dHarmonic,
								double dAmplitudeFactor )
		{
			// In the new class we don't pass the harmonic in as unitless -- it is just Hz.

			PtSrcState oSrcState = new Obsaro.F6.Protocol.PtSrcState();
			oSrcState.FrontPanelLabel = sLabel;
			oSrcState.Amplitude.Set( ( int ) Math.Round( dAmplitudeFactor * dAmplitude ) );
			// Phase is sent in micro-degrees: 30 degrees becomes 30000000.
			oSrcState.Phase.Set( ( int ) Math.Round( 1e6 * dPhase ) );
			oSrcState.Harmonic.Set( ( int ) Math.Round( dHarmonic ) );

			oStateMsg.SourceStates.Add( oSrcState );
		}

		public void SetLR( ProtestInputReportState oStateMsg,
								double dLRTime )
		{
			// The L/R time arrives in seconds and is converted to whole microseconds. Any value
			// under 0.5 us rounds to zero and switches the decay off (scale and factor both 0), so
			// the division below never sees a zero time constant.
			long lLRTimeConstant_us = ( long ) Math.Round( 1e6 * dLRTime );

			if ( lLRTimeConstant_us == 0 )
			{
				oStateMsg.LRScale = 0;
				oStateMsg.LRFactor = 0;
			}
			else
			{
				int iTimeConst = 15;
				double dLRSamplingTime_ms = 0.1;
				// The factor is exp(-Ts/tau) scaled by 2^15, with a 0.1 ms sampling step. For a 40
				// ms time constant, exp(-0.1/40) * 32768 = 0.997503 * 32768, which rounds to
				// 32686.
				double dfKi = Math.Exp( -dLRSamplingTime_ms / ( lLRTimeConstant_us / 1000.0 ) ) * Math.Pow( 2, iTimeConst );

				oStateMsg.LRScale = iTimeConst;
				oStateMsg.LRFactor = ( int ) Math.Round( dfKi );
			}
		}

		#region Instrument Recording (AIM)

		/// <summary>
		/// This function sets up all the data necessary for the AIM record.
		/// It's a bit more complex because we usually want to tell it a lot
		/// more than just which signals to record -- we also need trigger 
		/// information, which varies widely among our tests and also needs
		/// to know the name of the trigger signal which can vary depending
		/// on protocol state, for example.
		/// </summary>
		/// <param name="ixPoint">The index of the protocol point in case
		///						  we need to pull source IDs out (e.g. for trigger)</param>
		/// <param name="bIsRecordOnly">If we are running a RecordOnlyStep ( which affects how we set up the source trigger)</param>
		public void AIMSetup( int ixPoint, bool bIsRecordOnly )
		{
			if ( !this.RecordingModel.RecordingEnabled )
				return;

			AIMSetChannels oAimSetChannels = new AIMSetChannels();

			oAimSetChannels.TransitionType = EInputSense.CloseOpen;

			ERecordingTrigger eTriggerType = this.RecordingModel.Trigger.RecordingTriggerType;
			switch ( eTriggerType )
			{
				case ERecordingTrigger.Immediate:
					// If we use immediate trigger, then the MAC 6000 will start
					// when the test starts which will be during the "risetime" of
					// the source before the actual trip point.
					// That will give us more samples before the trip but they
					// will not be more useful than post-trip samples.
					// We assume that if it is a transient test, the current ramping must also be taken into account 
					// For CB tests we need to have the same behavior since they behave the same way
					if ( this is PmuTestBase || this is PowerModelPlaybackTest || this is HarmonicsTest )
						oAimSetChannels.Trigger = EAIMTriggerSource.OnStateEntry;
					else
						oAimSetChannels.Trigger = EAIMTriggerSource.AlwaysOn;
					break;

				case ERecordingTrigger.ExternalTest:
					oAimSetChannels.Trigger = EAIMTriggerSource.OnStateEntry;
					oAimSetChannels.StateNumber = 0;
					// This will begin recording simultaneously with the beginning of state 0.
					break;

				case ERecordingTrigger.State:
					RecordingTriggerState oStateTrigger = this.RecordingModel.Trigger as RecordingTriggerState;
					oAimSetChannels.Trigger = EAIMTriggerSource.OnStateEntry;
					if ( oStateTrigger != null )
						oAimSetChannels.StateNumber = ( ushort ) oStateTrigger.State.RecordingTriggerIndex;
					break;

				case ERecordingTrigger.Digital:
					RecordingTriggerDigital oDigitalTrigger = this.RecordingModel.Trigger as RecordingTriggerDigital;
					oAimSetChannels.Trigger = EAIMTriggerSource.OnTransition;
					// These trigger casts assume the trigger object matches its reported type. A
					// mismatch throws NullReferenceException, whereas the State case checks for
					// null.
					oAimSetChannels.TransitionInput = ( ushort ) oDigitalTrigger.WiredInput.HardwareChannelIndex;
					oAimSetChannels.TransitionType = ( oDigitalTrigger.TriggerTransition == ETriggerEvent.OnClose_OffOpen ) ? EInputSense.OpenClose : EInputSense.CloseOpen;
					break;

				case ERecordingTrigger.Analog:
					RecordingTriggerAnalog oAnalogTrigger = this.RecordingModel.Trigger as RecordingTriggerAnalog;
					oAimSetChannels.Trigger = EAIMTriggerSource.OnAnalogLevel;
					oAimSetChannels.TrigChannel = ( ushort ) oAnalogTrigger.WiredInput.HardwareChannelIndex;
					oAimSetChannels.TrigThreshold = oAnalogTrigger.TriggerThresholdPercent;
					break;

				case ERecordingTrigger.Source:
					RecordingTriggerSource oSourceTrigger = this.RecordingModel.Trigger as RecordingTriggerSource;
					oAimSetChannels.Trigger = EAIMTriggerSource.OnSourceLevel;
					oAimSetChannels.SourceName = GetEffectiveChannelID( oSourceTrigger.Source.Index, ixPoint );
					oAimSetChannels.TrigThreshold = oSourceTrigger.TriggerThresholdPercent( ixPoint, bIsRecordOnly );
					break;

				case ERecordingTrigger.GRTState:
					RecordingTriggerGRTState oGRTStateTrigger = this.RecordingModel.Trigger as RecordingTriggerGRTState;
					oAimSetChannels.Trigger = EAIMTriggerSource.OnStateEntry;
					oAimSetChannels.StateNumber = ( ( GenericResponseTest ) this ).GetTriggerState( oGRTStateTrigger.State );
					break;
			}

			// Pretrigger is in microseconds. It is converted to a sample count at the recording
			// rate; for example, 100000 us at 10000 samples/s gives 1000 samples.
			oAimSetChannels.PreTrig = ( int ) ( this.RecordingModel.Pretrigger * this.RecordingModel.GetSampleRate( InstrumentSampleRate ) / 1000000.0 );

			// Set up digital channels
			int uiMask = 0, uiDryMask = 0;
			foreach ( WiredInput oInput in WiredInputs )
			{
				if ( WiredInput.CanRecordDigital( oInput.ChannelID ) )
				{
					// Bits are set by hardware channel index and then truncated to 16 bits, so
					// only indexes 0..15 can be represented. Contact inputs are marked both as
					// recorded and as dry, while Potential1dot5 inputs are recorded only.
					if ( oInput.InputType == EWiredInput.Contact )
						uiDryMask |= 1 << oInput.HardwareChannelIndex;
					if ( ( oInput.InputType == EWiredInput.Contact )
						|| ( oInput.InputType == EWiredInput.Potential1dot5 ) )
						uiMask |= 1 << oInput.HardwareChannelIndex;
				}
			}
			oAimSetChannels.LogicInMask = ( ushort ) uiMask;
			oAimSetChannels.LogicInDry = ( ushort ) uiDryMask;

			// Set up analog channels
			int uiAnalogMask = 0;
			foreach ( WiredInput oInput in WiredInputs )
			{
				if ( WiredInput.CanRecordAnalog( oInput.ChannelID ) )
				{
					if ( oInput.AnalogRecordingEnabled )
						uiAnalogMask |= 1 << oInput.HardwareChannelIndex;

					// Any unlisted range falls back to the 250 mV scale.
					EAIMRange eRange = EAIMRange.MV250;
					switch ( oInput.AnalogRecordingRange )
					{
						case EAnalogRange.MV250:
							eRange = EAIMRange.MV250;
							break;
						case EAnalogRange.V2dot5:
							eRange = EAIMRange.V2dot5;
							break;
						case EAnalogRange.V25:
							eRange = EAIMRange.V25;
							break;
						case EAnalogRange.V250:
							eRange = EAIMRange.V250;
							break;
					}
					oInput.RecordedRange = oInput.RecordingRange;
					oAimSetChannels.Ranges[ oInput.HardwareChannelIndex ] = eRange;
				}
			}
			oAimSetChannels.AnalogRecordingMask = ( ushort ) uiAnalogMask;

			// Set up source channels
			foreach ( Source oSource in Sources )
			{
				if ( oSource.RecordingEnabled )
				{
					string strSourceID = ( this is RecordOnlyStep ) ? oSource.ChannelID : GetEffectiveChannelID( oSource.Index, ixPoint );
					oAimSetChannels.SourceRecordingNames.Add( strSourceID );
				}
			}

			// Currently we are not using any output channels but it's ok to
			// set the mask to zero here because we are not respecting the
			// output mask until the instrument can really distinguish
			// the "filter functions" from the analog output channels.
			oAimSetChannels.LogicOutMask = 0;

			// Determine the decimation factor
			ushort iDecimationFactor = 1;
			switch ( this.RecordingModel.Sampling )
			{
				// The decimation factor is 2 for K5 and 5 for K2. Every other sampling choice
				// records at the full rate.
				default:
					iDecimationFactor = 1;
					break;
				case ESampling.K5:
					iDecimationFactor = 2;
					break;
				case ESampling.K2:
					iDecimationFactor = 5;
					break;
			}
			oAimSetChannels.DecimationFactor = iDecimationFactor;

			// Tell it how many channels are active in the record and the
			// duration, and the unit will auto-select the appropriate sampling
			// based on the number of channels (40-channel maximum at 10 ksamples/sec).
			oAimSetChannels.SampleSize = ( uint ) this.RecordingModel.GetSampleCount( InstrumentSampleRate );

			oAimSetChannels.Execute( m_oInstrument.Channel );
		}

		public void AIMReadResults( int ixPoint )
		{
			// Nothing is downloaded unless recording is enabled and the hardware reports the
			// AIMDownloadDry capability.
			if ( !this.RecordingModel.RecordingEnabled || !m_oInstrument.HardwareConfiguration.HasCapability( EHardwareOptions.AIMDownloadDry ) )
				return;

			RunnableTestBase oTest = this.TargetTestForRecordedResults;
			m_oRunner.Progress = ETestProgress.WaitingAimResults;
			m_oRunner.CurrentSample = 0;

			// Build list of sources with names and ranges corrected
			AIMGetSourceInfo oSourceInfo = new AIMGetSourceInfo();
			oSourceInfo.Execute( m_oInstrument.Channel );
			foreach ( AIMSourceInfo oSrcData in oSourceInfo.SourceInformation )
			{
				// Some of our tests do not use all channels defined in the F6 Setup
				// They "adapt" the number of sources in the setup to the number
				// of channels in the test
				if ( oSrcData.Name.Length <= 0 )
					continue;

				Source oFoundSource = oTest.FindSourceByPhase( oSrcData.Name );
				Source oFoundSourceInSetup = FindSourceByPhase( oSrcData.Name );

				// Both lookups must succeed. The range is adjusted by the setup copy of the source
				// but stored on the target test's copy.
				if ( oFoundSource == null ||  oFoundSourceInSetup == null )
					continue;

				oFoundSource.RecordedDCSource = oSrcData.AcDc == EPtRangeAcDc.DC;
				oFoundSource.RecordedRange = oFoundSourceInSetup.AdjustRecordedRange( oSrcData.Range, ixPoint, oFoundSource.RecordedDCSource );
			}

			oTest.AllocateRecordingResults();

			int nSamples = this.RecordingModel.GetSampleCount( InstrumentSampleRate );

			int nReceived = 0;
			// Samples arrive in chunks. The running count is both the expected sample number of
			// the next chunk and the write offset into each result array. The arrays must already
			// be sized by AllocateRecordingResults with the same sample count, or the writes below
			// overrun them.
			while ( nReceived < nSamples  && ! m_oRunner.CancellationPending )
			{
				AIMGetResults oResults = new AIMGetResults();
				oResults.Execute( m_oInstrument.Channel );

				int nHereMany = oResults.ChannelData.Length;

				// Rely on instrument to report errors in sample number
				// Presume contiguous
				if ( oResults.SampleNum != nReceived )
					throw new Exception( SR.UnexpectedSampleNumber );
				if ( oResults.Error != EAIMError.NoError )
					throw new Exception( F6Comm.Localizer.EnumString( typeof( EAIMError ), oResults.Error ) );

				// Haven't received all the results, so receive some more.
				if ( nHereMany > 0 )
				{
					if ( m_oRunner.Progress != ETestProgress.GettingRecordingFromInstrument )
						m_oRunner.Progress = ETestProgress.GettingRecordingFromInstrument;

					// Get digital channels -- need to do this when recording is installed
					foreach ( WiredInput oInput in oTest.WiredInputs )
					{
						if ( WiredInput.CanRecordDigital( oInput.ChannelID ) )
						{
							if ( oInput.DigitalRecordingEnabled )
							{
								for ( int ixThisSample = 0; ixThisSample < nHereMany; ixThisSample++ )
									oInput.DigitalResults[ nReceived + ixThisSample ] = oResults.ChannelData[ ixThisSample ].Digital[ oInput.HardwareChannelIndex ];
							}
						}
					}

					// Analog slots in each sample are packed. The enabled LN1..LN8 inputs come
					// first, in order, followed by the recording-enabled sources. Only enabled
					// channels use up a slot, so this order must match the channel masks and
					// source names sent in AIMSetup.
					int ixOut = 0;
					// Tell the test about the analog inputs that were recorded
					for ( int ixWiredInput = 1; ixWiredInput <= 8; ixWiredInput++ )
					{
						WiredInput oInput = oTest.FindWiredInput( "LN" + ixWiredInput );

						if ( oInput != null && oInput.AnalogRecordingEnabled )
						{
							for ( int ixThisSample = 0; ixThisSample < nHereMany; ++ixThisSample )
								oInput.AnalogResults[ nReceived + ixThisSample ] = ConvertAnalogResult( oResults.ChannelData[ ixThisSample ].Analog[ ixOut ] );

							// Increment only if wired input is valid.
							ixOut++;
						}
					}

					// Tell the test about the sources that got recorded
					foreach ( Source oSource in oTest.Sources )
					{
						if ( oSource.RecordingEnabled )
						{
							int[] anResults = oSource.Results;
							for ( int ixThisSample = 0; ixThisSample < nHereMany; ++ixThisSample )
								anResults[ nReceived + ixThisSample ] = ConvertAnalogResult( oResults.ChannelData[ ixThisSample ].Analog[ ixOut ] );

							ixOut++;
						}
					}

					nReceived += nHereMany;
					m_oRunner.CurrentSample = nReceived;
				}
				else // Wait a little for a response.
				{
					Thread.Sleep( 250 );
				}
			}
		}

		/// <summary>
		/// Sign-extends a 16-bit sample delivered as an unsigned value: 32767 stays 32767, 32768
		/// becomes -32768 and 65535 becomes -1. Inputs below 32768 are returned unchanged.
		/// </summary>
		private static int ConvertAnalogResult( int iResult )
		{
			if ( iResult >= 32768 )
				iResult -= 65536;
			return iResult;
		}

		public void AllocateRecordingResults()
		{
			bool bRecordedAnything = false;

			// Note sample rate we will get
			this.RecordingModel.RecordedSampleRate = this.RecordingModel.GetSampleRate( InstrumentSampleRate );

			int nSamplesPrepared = this.RecordingModel.GetSampleCount( InstrumentSampleRate );

			foreach ( WiredInput oInput in m_cWiredInputs )
			{
				if ( oInput.AnalogRecordingEnabled )
				{
					oInput.AnalogResults = new int[ nSamplesPrepared ];
					bRecordedAnything = true;
				}
				if ( WiredInput.CanRecordDigital( oInput.ChannelID ) && oInput.DigitalRecordingEnabled )
				{
					oInput.DigitalResults = new bool[ nSamplesPrepared ];
					bRecordedAnything = true;
				}
			}

			foreach ( Source oSource in this.Sources )
			{
				if ( oSource.RecordingEnabled )
				{
					oSource.Results = new int[ nSamplesPrepared ];
					bRecordedAnything = true;
				}
			}

			this.RecordingModel.HasResults = bRecordedAnything;
		}

		#endregion

		protected double AdjustMaxAmplitudeForLR( double dMaxAmplitude, Source oSource, int ixPoint )
		{
			// Voltage sources are using the low level amplifiers of the Maximus/CB, not 
			// the high level amplifiers, hence are not affected by LR/LRM enhancements

			if ( !( oSource.IsVoltageSource ) )
			{
				// Assume a source has enough amplitude headroom before it clips to enable LR.
				// assume the enhancement increases the max amplitude, and then see 
				// how much more is required and add that out.

				double dEnhancedNeeded = ( MaximumAllowableAmplitude( oSource, ixPoint ) - dMaxAmplitude );

				// SV outputs have an LRM (enhancement) of +250%, not +100% of conventional outputs
				double dEnhancementFactor = oSource.IsSVSource ? 3.5 : 2.0;

				if ( dEnhancedNeeded > 0 )
				{
					// The added headroom is capped at (factor - 1) times the current amplitude.
					// For a conventional source at 10 A with 50 A allowed, 10 A is added, giving
					// 20 A. An SV source under the same limit gains 25 A, giving 35 A.
					dMaxAmplitude += Math.Min( dEnhancedNeeded, ( dEnhancementFactor - 1.0 ) * dMaxAmplitude );
				}
			}
			return dMaxAmplitude;
		}

		internal double MaximumAllowableAmplitude( Source oSource, int ixPoint )
		{
			return oSource.EffectiveMaxRange( ixPoint, Double.PositiveInfinity, this.Configuration );
		}

		internal double MaxRecordingRange( Source oSource, int ixPoint )
		{
			return oSource.Config.ActualMaxRange( oSource.IsTransientCurrentSource, GetMaximumAmplitudeForSource( oSource.Index, ixPoint ) );
		}

		/// <summary>
		/// Returns the number of voltage or current sources.
		/// </summary>
		/// <param name="bVoltage">If true, then checks for voltage sources; false is current sources.</param>
		/// <returns>Number of sources.</returns>
		public int GetSourceCount( bool bVoltage )
		{
			int iCount = 0;
			foreach ( Source oSource in this.Sources )
			{
				if ( oSource.IsVoltageSource == bVoltage )
					iCount++;
			}
			return iCount;
		}

		private EInstrumentClass m_eSaveInstrumentClass;

		public void SaveEnhancedRatings( bool bIsConnected )
		{
			// The current class is always saved, even when disconnected, so that
			// RestoreEnhancedRatings is a no-op when nothing was changed.
			m_eSaveInstrumentClass = Configuration.InstrumentClass;

			if ( bIsConnected )
			{
				// We only really need this for ABP but it doesn't hurt -- will be used for testing if instrument being simulated is F2
				bool bF6HasEnhanced = InstrumentHasEnhancedAmplifiers();

				// Ranges are rebuilt only when the configuration's enhanced setting differs from
				// the hardware.
				if ( Configuration.AllowEnhancedRatings != bF6HasEnhanced )
				{
					Configuration.InstrumentClass = bF6HasEnhanced ? EInstrumentClass.Obsaro6000_W : EInstrumentClass.Obsaro6000;

					// Conditional logic makes sure we don't extra extra work -- excess iteration
					Configuration.SetupRangesAndRatings( this );
				}
			}
		}

		public void RestoreEnhancedRatings()
		{
			if ( m_eSaveInstrumentClass != Configuration.InstrumentClass )
			{
				Configuration.InstrumentClass = m_eSaveInstrumentClass;

				// Conditional logic makes sure we don't extra extra work -- excess iteration
				Configuration.SetupRangesAndRatings( this );
			}
		}

		protected void AdjustSourcePhase( FormulaHolderAction oTarget,
											FormulaHolderAction oSource,
											double dfOffset )
		{
			if ( oSource.HasFormula )
			{
				// Adjustments need to be normalized
				string strFormula = oSource.Formula;
				// Strips one outer Normalize( ... ) wrapper so that repeated adjustments do not
				// nest. The value 10 is the length of "Normalize(". For example, "Normalize(x +
				// -120)" with an offset of 120 becomes "Normalize(x + -120 + 120)".
				if ( strFormula.StartsWith( "Normalize(" ) && strFormula.EndsWith( ")" ) )
					strFormula = strFormula.Substring( 10, strFormula.Length - 11 );

				oTarget.Formula =
					String.Format(
						"Normalize({0} + {1})",
						strFormula,
						dfOffset );
			}
			else
			{
				oTarget.SetCurrentValueAndClearFormula(
					Obsaro.Util.Complex.Polar.Deg.Normalize(
						oSource.CurrentValue + dfOffset
					) );
			}
		}

		/// <summary>
		/// Automatically sets the per-state phase angles up so that the
		/// selected source is in phase, and the following two sources are
		/// spaced 120 degrees apart.
		/// </summary>
		/// <typeparam name="T">The object type of the source.</typeparam>
		/// <param name="cSourceInfos">List of source info objects.</param>
		/// <param name="ixSource">Source to reference that should have 0 offset.</param>
		/// <param name="bForward">If true, then assume this is the current source, 
		///							and should set up using +120 or +240.</param>
		/// <returns>True, if balance is applied.</returns>
		protected bool BasicBalancePhases<T>( IList<T> cSourceInfos, int ixSource, bool bForward )
									where T : SourceStateInfo
		{
			int ixFirst = 0;
			int ixLast = -1;
			bool isVoltageSource = this.Sources[ ixSource ].IsVoltageSource;

			// Scan backwards and find last source of same type.
			ixFirst = ixSource;
			while ( ixFirst > 0 )
			{
				if ( !( this.Sources[ ixFirst - 1 ].IsVoltageSource == isVoltageSource ) )
					break;
				ixFirst--;
			}

			// Scan forwards and find last source of same type.
			ixLast = ixSource;
			while ( ixLast < this.Sources.Count - 1 )
			{
				if ( !( this.Sources[ ixLast + 1 ].IsVoltageSource == isVoltageSource ) )
					break;
				ixLast++;
			}

			// For three-phase, use the first-of-the-three sources
			while ( ixFirst + 2 < ixSource )
				ixFirst += 3;

			// Balancing needs at least two sources of the same type, and it never touches more
			// than three.
			int iIterationCount = Math.Min( 3, ( ixLast - ixFirst ) + 1 );
			if ( iIterationCount > 1 )
			{
				int ixDest = ixSource + 1;
				for ( int i = 1; i < iIterationCount; i++ )
				{
					// Wraps back to the start of the group. With ixSource at the last member of a
					// three-source group, its partners become ixFirst and ixFirst + 1.
					if ( ixDest > ixLast )
						ixDest = ixFirst;

					// The first partner is set to -120 and the second to +120 relative to the
					// reference source, or the reverse when bForward is false.
					double dfOffset = ( ( i == 1 ) ? -120.0 : 120.0 ) * ( ( bForward ) ? 1 : -1 );
					AdjustSourcePhase( cSourceInfos[ ixDest ].Phase, cSourceInfos[ ixSource ].Phase, dfOffset );

					ixDest++;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Copies the amplitude to all sources.
		/// </summary>
		/// <typeparam name="T">The object type of the source.</typeparam>
		/// <param name="cSourceInfos">The source infos.</param>
		/// <param name="ixSource">The source.</param>
		protected bool BasicCopyAmplitudeToAllLikeSources<T>( IList<T> cSourceInfos,
											int ixSource )
											where T : SourceStateInfo
		{
			bool bHasFormula = cSourceInfos[ ixSource ].Amplitude.HasFormula;

			bool bChanges = false;
			for ( int i = 0; i < Sources.Count; i++ )
			{
				// Amplitude is copied only between sources of the same kind, voltage to voltage or
				// current to current. A formula is copied as a formula; a plain value is copied
				// and replaces any formula.
				if ( i != ixSource && ( Sources[ i ].IsVoltageSource == Sources[ ixSource ].IsVoltageSource ) )
				{
					if ( bHasFormula )
					{
						cSourceInfos[ i ].Amplitude.Formula = cSourceInfos[ ixSource ].Amplitude.Formula;
					}
					else
					{
						cSourceInfos[ i ].Amplitude.SetCurrentValueAndClearFormula(
							cSourceInfos[ ixSource ].Amplitude.CurrentValue );
					}
					bChanges = true;
				}
			}
			return bChanges;
		}

		/// <summary>
		/// Copies the frequency values to all sources.
		/// </summary>
		/// <typeparam name="T">The object type of the source.</typeparam>
		/// <param name="cSourceInfos">The source infos.</param>
		/// <param name="ixSource">The source.</param>
		/// <param name="bApplyToCommon">if set to <c>true</c> [b apply to common].</param>
		protected bool BasicCopyFrequencyToAllSources<T>( IList<T> cSourceInfos,
											int ixSource, bool bApplyToCommon )
											where T : SourceStateInfo
		{
			bool bHasFormula = cSourceInfos[ ixSource ].Frequency.HasFormula;

			bool bChanges = false;
			for ( int ixIter = 0; ixIter < Sources.Count; ixIter++ )
			{
				if ( ixIter != ixSource )
				{
					// With bApplyToCommon set, only CommonFrequency is copied, and every other
					// source receives it whatever its type.
					if ( bApplyToCommon )
					{
						Sources[ ixIter ].CommonFrequency = Sources[ ixSource ].CommonFrequency;
					}
					else if ( bHasFormula )
					{
						cSourceInfos[ ixIter ].Frequency.Formula = cSourceInfos[ ixSource ].Frequency.Formula;
					}
					else
					{
						cSourceInfos[ ixIter ].Frequency.SetCurrentValueAndClearFormula(
							cSourceInfos[ ixSource ].Frequency.CurrentValue );
					}
					bChanges = true;
				}
			}

			return bChanges;
		}

		#endregion

		/// <summary>
		/// Protected members
		/// </summary>
		#region Protected Members

		protected int m_iCurrentPoint = -1;
		protected int m_iCurrentState = -1;
		protected FInstrument m_oInstrument;

		#endregion
	}
}
