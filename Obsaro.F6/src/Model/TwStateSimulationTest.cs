/*
 * Models a state simulation test as a list of states, where each state holds one value set per
 * source and one logic-out value per wired output. Each source and wired-output override edits the
 * base lists and then the matching per-state lists, so that position k in every state's
 * SourceStateValues always refers to source k. The per-state values feed the getters, the range
 * checks and the transient-source checks. When a power system model input is connected,
 * ConnectPsmStates inserts prefault, fault and postfault states. Load-flow results, rebuilt by
 * RecalculatePSMResults, then overwrite the amplitude, phase and frequency of those states'
 * sources through UpdatePSMLiveData.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;
using Configuration = System.Configuration;

using Obsaro.F6.LocalizedStrings;
using System.Windows.Forms.Design;
using System.Collections;

namespace Obsaro.F6.Model
{
	public class TwStateSimulationTest : TestBase, IPsmStateSimulation, IStateSimulationTest, ISatelliteSyncTest
	{
		#region -- Properties --

		/// <summary>
		/// If this flag is set, then only the first state's per
		/// source frequency will be used for all states.  For states
		/// that control the frequency over time, set this flag to false.
		/// This flag is only valid for the current instrument since
		/// it requires the sources to be phase locked.  The loading path
		/// will need to verify that the testset supports this before
		/// using the flag.
		/// </summary>
		private bool m_bUseCommonFrequencyInAllStates = true;
		[XmlAttribute( "same-source-frequency-used-in-all-states" )]
		public bool UseCommonFrequencyInAllStates
		{
			get { return m_bUseCommonFrequencyInAllStates; }
			set	{ m_bUseCommonFrequencyInAllStates = value;	}
		}

		private List<State> m_cDummyStates = new List<State>();

		/// <summary>
		/// When UpdatePSMLiveData is not forced, it copies PSM results into the states only while
		/// both this flag and m_bConnectedPSM are true.
		/// </summary>
		bool m_bLiveSyncPSM = false;

		/// <summary>
		/// Flag to indicate whether the PSM Input has a backing power system model.
		/// </summary>
		[XmlAttribute( "live-sync-psm-states" )]
		public bool IsLiveSyncPSM
		{
			get { return m_bLiveSyncPSM; }
			set { m_bLiveSyncPSM = value; }
		}

		/// <summary>
		/// ConnectPsmStates sets this to true after it inserts the PSM states.
		/// </summary>
		bool m_bConnectedPSM = false;
		[XmlAttribute("connect-to-psm")]
		public bool IsConnectedPSM
		{
			get
			{
				return m_bConnectedPSM;
			}
			set
			{
				m_bConnectedPSM = value;
			}
		}

		private EPsmRelayBinding m_eBoundRelay;

		/// <summary>
		/// Get/set the PSM binding for this test
		/// </summary>
		[XmlAttribute( "power-system-model-relay-binding" )]
		public EPsmRelayBinding BoundRelay
		{
			get { return m_eBoundRelay; }
			set { m_eBoundRelay = value; }
		}

		Obsaro.F6.Model.PSM.LoadFlowInput m_oPSMInput;
		[XmlElement("power-system-model-inputs")]
		public Obsaro.F6.Model.PSM.LoadFlowInput PSMInput
		{
			get { return m_oPSMInput; }
			set 
			{ 
				FormulaContextSupport.UpdateProperty(ref m_oPSMInput, value, m_oFormulaContext);
			}
		}

		/// <summary>
		/// The start chosen for a run, as the two start flags hold it.
		/// </summary>
		[XmlIgnore]
		public ERunMode RunMode
		{
			// If both flags are set, PresetUntil wins. Setting Immediate clears both flags, and
			// setting either other mode sets only its own flag.
			get { return IsPresetUntil ? ERunMode.PresetUntil : IsGoAt ? ERunMode.GoAt : ERunMode.Immediate; }
			set
			{
				IsGoAt = value == ERunMode.GoAt;
				IsPresetUntil = value == ERunMode.PresetUntil;
			}
		}

		[XmlAttribute("start-at-satellite-time")]
		public bool IsGoAt
		{
			get;
			set;
		}

		[XmlAttribute("run-preset-until")]
		public bool IsPresetUntil
		{
			get;
			set;
		}

		/// <summary>
		/// The results are not serialized. PostProcessDeserialization and RecalculatePSMResults
		/// rebuild them from PSMInput.
		/// </summary>
		Obsaro.F6.Model.PSM.LoadFlowResults m_oPsmResults;
		[XmlIgnore]
		public Obsaro.F6.Model.PSM.LoadFlowResults PSMResults
		{
			get { return m_oPsmResults; }
			set { m_oPsmResults = value; }
		}

		[XmlIgnore]
		public bool HasPsmStates
		{
			get
			{
				// Returns true as soon as any state carries a PSM role; with no states it returns
				// false.
				foreach( State state in m_cStates )
				{
					if( state.IsPsmState )
						return true;
				}
				return false;
			}
		}

		#endregion

		#region Public Methods
		public double GetMaximumAmplitudeForSource(int ixSource)
		{
			// Finds the largest amplitude of this source over all states and returns 0 when there
			// are no states. For a current source, the result is doubled if any state, not only
			// this source's, has a nonzero LRTime. For example, amplitudes 5 and 8 with one
			// nonzero LRTime give 16, while a voltage source would get 8.
			double dMax = 0;
			bool bHasRL = false;
			foreach( TwStateSimulationState state in this.States )
			{
				double dAmp = state.SourceStateValues[ixSource].Amplitude;
				if(dAmp > dMax)
					dMax = dAmp;
				if( state.LRTime != 0 )
					bHasRL = true;
			}
			if( !Sources[ixSource].IsVoltageSource 
				& bHasRL  )
			{
				dMax = dMax*2;
			}
			return dMax;
		}

		public override double ActualRange( int ixSource, int ixPoint )
		{
			Source source = Sources[ ixSource ];
			// The peak amplitude, including any doubling for LRTime, goes to the range lookup as
			// it is.
			double amplitude = GetMaximumAmplitudeForSource( ixSource );
			bool transient = GetEffectiveSourceType( ixSource, ixPoint ) == ESource.Transient;
			return source.Config.ActualRange( transient, amplitude );
		}

		public double GetMaximumLRTime()
		{
			double max = 0;
			// If a null reference turns up while iterating, the exception is swallowed and the
			// largest value seen up to that point is returned.
			try
			{
				foreach( TwStateSimulationState state in this.States )
				{
					if( state.LRTime > max )
						max = state.LRTime;
				}
			}
			catch (NullReferenceException) { }
			return max;
		}

		public int SampleCount( double dSamplePeriod )
		{
			// Totals the per-state sample counts, so the result is the length of the whole run at
			// this sample period.
			int iSamples = 0;
			foreach( TwStateSimulationState state in States )
			{
				iSamples += state.SampleCount( dSamplePeriod );
			}
			return iSamples;
		}
		#endregion Public Methods

		#region -- Source Overrides --
		protected override void InsertNewSourceAt( Source oSource, int ixSource, string sChannelID)
		{
			// The base insert runs first. Then each state gets a fresh value set at the same
			// index, keeping the per-state lists aligned with the sources; new values start at the
			// relay nominal frequency.
			base.InsertNewSourceAt( oSource, ixSource , sChannelID );
			
			foreach( TwStateSimulationState state in States )
			{
				TwSourceStateValues oNewValues = new TwSourceStateValues();
				state.SourceStateValues.Insert( ixSource, oNewValues );
				oNewValues.Frequency = RelayNominalFrequency;
			}
		}
		
		public override void RemoveSource( int ixSource )
		{
			// The per-state entries at ixSource are removed before the base removal, so both lists
			// shrink at the same position.
			foreach( TwStateSimulationState state in States )
			{
				state.SourceStateValues.RemoveAt( ixSource );
			}
			base.RemoveSource( ixSource );
		}

		public override void ClearSources()
		{
			foreach( TwStateSimulationState state in States )
			{
				state.SourceStateValues.Clear();
			}
			base.ClearSources();
		}

		public override void MoveSourceUpDn( bool bMoveUp, int ixSource )
		{
			base.MoveSourceUpDn( bMoveUp, ixSource );
			// The destination is one slot up or down. For example, source 2 moved up gives a
			// destination of 1, and the value set is taken out and reinserted there in every
			// state.
			int ixDest = ixSource + ( bMoveUp ? -1 : 1 );
			for( int k = 0; k < m_cStates.Count; k++ )
			{
				TwStateSimulationState state = (TwStateSimulationState)m_cStates[k];
				List<TwSourceStateValues> oFrom = state.SourceStateValues;
				TwSourceStateValues value = oFrom[ixSource];
				oFrom.Remove( value );
				oFrom.Insert( ixDest, value );
			}
		}

		protected override void RotatePhases( RotationGroup oRotationGroup )
		{
			// Looks up the list positions of the group's three sources, then rotates their value
			// sets in each state. With values A, B and C at positions 0, 1 and 2 of the group, the
			// states end up with C, A and B.
			int[] aIndex = new int[3];
			for( int ix = 0; ix < 3; ix++ )
				aIndex[ix] = m_cSources.IndexOf( oRotationGroup[ix] );
			
			//update state
			foreach( TwStateSimulationState oState in m_cStates )
			{
				TwSourceStateValues oSrcStateValues = oState.SourceStateValues[ aIndex[2] ];
				oState.SourceStateValues[ aIndex[2] ] = oState.SourceStateValues[ aIndex[1] ];
				oState.SourceStateValues[ aIndex[1] ] = oState.SourceStateValues[ aIndex[0] ];
				oState.SourceStateValues[ aIndex[0] ] = oSrcStateValues;
			}
		}
		#endregion -- Source Overrides --

		#region -- Source where Used --
		public override int UsageCount(Source oSource)
		{
			// Adds one use when the PSM input assigns this source to one of its slots.
			int iUsageCt = base.UsageCount( oSource );
			if( this.m_oPSMInput != null &&
				this.m_oPSMInput.GetPSMSourceIndex( oSource ) >= 0 )
				iUsageCt++;
			return iUsageCt;
		}

		public override string Usage(Source oSource, bool bMultiLine)
		{
			string oUsage = base.Usage( oSource, bMultiLine );
			if( this.m_oPSMInput != null )
			{
				int iPSM = this.m_oPSMInput.GetPSMSourceIndex( oSource );
				// The usage text names the PSM tab, the source grid and the slot index found for
				// this source.
				if( iPSM >= 0 )
					oUsage = AddUsage(oUsage, string.Format("{0} {1} {2}",
											SR.PSM_TabName,
											SR.PSM_VoltagesGrid_Source, iPSM),
											bMultiLine );
			}
			return oUsage;
		}

		public override void RemoveWhereUsed(Source oSource)
		{
			base.RemoveWhereUsed (oSource);
			if( this.m_oPSMInput != null )
			{
				// The slot is set to null rather than removed, so the other PSM slot indices keep
				// their positions.
				int iPSM = this.m_oPSMInput.GetPSMSourceIndex( oSource );
				if( iPSM >= 0 )
					this.m_oPSMInput.SourceAssignments[ iPSM ] = null;
			}
		}

		#endregion -- Source where Used --

		#region -- Timer Results --

		public TWStateSimulationTimer FindTimer( PtTimerResult oResults, bool bChannelOnly )
		{
			foreach( TWStateSimulationTimer oTimer in Timers )
			{
				// Timers with no trigger or no start state are skipped, and the first match is
				// returned. Unless bChannelOnly is true, the start state index must also equal the
				// result's enable state, and oResults must then be a PtTimerResultExtended or the
				// cast throws.
				if( oTimer.Trigger != null &&
					oTimer.StartState != null &&
					oTimer.Trigger.F6LogicIOChannelID == oResults.SenseSource )
				{
					if( bChannelOnly ||
						oTimer.StartState.Index == ((PtTimerResultExtended)oResults).EnableState )
						return oTimer;
				}
			}
			return null;
		}
		#endregion

		#region -- Value Getters --
		public double GetFrequency(IStateSimulationState oState, Source oSource)
		{
			// The value set is found by oSource.Index. DC sources and zero-amplitude values report
			// 0 Hz before the common-frequency flag is checked. Otherwise, with the flag set, the
			// source's common frequency replaces the per-state value.
			TwSourceStateValues oSourceState = ((TwStateSimulationState)oState).SourceStateValues[ oSource.Index ];
			double dFreq = oSourceState.Frequency;
			if( oSource.IsDCSource || oSourceState.Amplitude == 0 )
				return 0;
			if ( UseCommonFrequencyInAllStates )
				dFreq = oSource.CommonFrequency.CurrentValue;
			return dFreq;
		}

		public double GetPhase(IStateSimulationState oState, Source oSource)
		{
			return ((TwStateSimulationState) oState).SourceStateValues[ oSource.Index ].Phase;
		}

		public double GetAmplitude(IStateSimulationState oState, Source oSource)
		{
			return ((TwStateSimulationState) oState).SourceStateValues[ oSource.Index ].Amplitude;
		}
		#endregion -- Value Getters --

		#region CalculateBaseFrequencyForState
		public int CalculateBaseFrequencyForState( TwStateSimulationState oState )
		{
			// Collects the frequency every source has in this state, with 0 for DC or silent
			// sources, and passes them to CalculateBaseFrequency.
			IEnumerable<double> oFrequencies = this.Sources.Select( s => GetFrequency(oState, s) );
			return CalculateBaseFrequency( oFrequencies );
		}
		#endregion

		#region Validation
		/// <summary>
		/// Validate that the test and report are OK.
		/// </summary>
		/// <param name="sMsg">Error/Warning Message</param>
		/// <returns>Validity</returns>
		public override ETestValidity Validate( ref string sMsg )
		{
			ETestValidity eValid = base.Validate ( ref sMsg );
			// Two kinds of problems only raise warnings: timers with no start state and states
			// whose MaxDurationTime is zero. Each one found adds its own message line.
			foreach( TWStateSimulationTimer oTimer in Timers )
			{
				if (oTimer.StartState == null)
				{
					sMsg = sMsg + SR.Validation_MissingTimerStart( oTimer.Label ) + System.Environment.NewLine;
					eValid |= ETestValidity.Warning;
				}
			}
			foreach ( TwStateSimulationState state in this.States )
			{
				if (state.MaxDurationTime == 0)
				{
					sMsg = sMsg + SR.Validation_ZeroDurationState(state.Label) + System.Environment.NewLine;
					eValid |= ETestValidity.Warning;
				}
			}
			return eValid;
		}
		#endregion Validation

		#region -- RequiresTransientSource --
		/// <summary>
		/// Determine if the maximum RMS value of the channel amplitudes specified by ixSource exceed
		/// the continuous range of the source and will therefore require a transient source.
		/// </summary>
		/// <param name="ixSource">Test source index</param>
		/// <param name="ixPoint">Ignored</param>
		/// <returns>true if transient range required</returns>
		public override bool RequiresTransientSource( int ixSource, int ixPoint )
		{
			Source source = Sources[ ixSource ];
			// Voltage sources never need the transient range. A current source needs it only when
			// its peak amplitude, including any LRTime doubling, is above the source's MaxRange.
			if( source.IsVoltageSource )
			{
				return false;
			}

			if (GetMaximumAmplitudeForSource(ixSource) <= source.Config.MaxRange)
			{
				return false;
			}
			return true;
		}
		#endregion

		#region AddNewWiredOutput
		public WiredOutput AddNewWiredOutput()
		{
			// Only when an output was created does each state get an Open entry, which keeps
			// LogicOutValues aligned with the wired outputs.
			WiredOutput oNewWiredOutput = BasicAddNewWiredOutput( EFaultType.AllFaults );
			if( oNewWiredOutput != null )
			{
				foreach( State oState in States )
				{
					( (TwStateSimulationState) oState ).LogicOutValues.Add( ELogicOut.Open );
				}
			}
			return oNewWiredOutput;
		}
		#endregion

		#region RemoveWiredOutput

		public override void RemoveWiredOutputAt( EFaultType eFaultType, int ixChan )
		{
			// Entry ixChan is removed from every state whatever the fault type, matching the base
			// removal at the same index.
			base.RemoveWiredOutputAt( eFaultType, ixChan );
			foreach( State oState in States )
			{
				( (TwStateSimulationState) oState ).LogicOutValues.RemoveAt( ixChan );
			}
		}
		#endregion RemoveWiredOutput

		#region MoveWiredOutputAt

		public override void MoveWiredOutputAtTo( EFaultType eFaultType , int ixSrc, int ixDest )
		{
			// Removes the entry first and then inserts it, so ixDest counts positions in the list
			// after the removal.
			base.MoveWiredOutputAtTo( eFaultType, ixSrc, ixDest );
			foreach( StateSimulationState oState in this.States )
			{
				ELogicOut eLogicOut = (ELogicOut)oState.LogicOutValues[ ixSrc ];
				oState.LogicOutValues.RemoveAt( ixSrc );
				oState.LogicOutValues.Insert( ixDest, eLogicOut );
			}
		}
		#endregion MoveWiredOutput
		#region SerializationBase Overrides

		[XmlIgnore]
		public override object[] Children
		{
			// Adds the PSM input to the serialization children; when it is null, AddChildren
			// receives null.
			get { return AddChildren( base.Children, this.m_oPSMInput ); }
		}

		public override void PostProcessDeserialization( SerializationBase oRoot, SerializationBase oParent )
		{
			// Results are not stored in the XML, so they are rebuilt once the input has loaded.
			base.PostProcessDeserialization( oRoot, oParent );
			if( this.m_oPSMInput != null )
			{
				RecalculatePSMResults();
			}
		}
		#endregion
		
		#region PSM Connectivity

		public void ConnectPsmStates(EPsmRelayBinding eBoundRelay, bool bReplaceAllStates, bool bRemovePSMStates,
			int ixInsertAt)
		{
			// Replacing all states always puts the new PSM states at the front.
			if (bReplaceAllStates)
				ixInsertAt = 0;

			this.m_eBoundRelay = eBoundRelay;
			// A binding of None is stored as relay A.
			if( this.m_eBoundRelay == EPsmRelayBinding.None )
				this.m_eBoundRelay = EPsmRelayBinding.A;
			// The template is the state just before the insertion point, or the first state, and
			// it is read before any removals. Because of that, at least one state must exist, and
			// the template may be a state that is removed below.
			int ixTemplate = ixInsertAt == 0 ? 0 : ixInsertAt - 1;
			TwStateSimulationState oTemplateState = (TwStateSimulationState)this.m_cStates[ixTemplate];


			// Walks backwards so that removing a state does not shift the indices still to be
			// visited.
			for (int ix = this.m_cStates.Count - 1; ix >= 0; ix--)
			{
				TwStateSimulationState curState = (TwStateSimulationState)this.m_cStates[ix];
				if (bReplaceAllStates || (bRemovePSMStates && curState.IsPsmState))
				{
					RemoveStateAt(ix);
					RemoveWhereUsed(curState);
					// Removing states before the insert point moves that point down by one.
					if (!bReplaceAllStates && ix < ixInsertAt)
					{
						ixInsertAt--;
					}
				}
				else if (curState.IsPsmState)
				{
					// A PSM state that is kept becomes an ordinary state. If it still has one of
					// the three PSM labels, it is renamed to the default name for its index.
					curState.PSMState = EPsmState.No;
					if ((curState.Label == SR.PSM_PrefaultStateName) ||
						(curState.Label == SR.PSM_FaultStateName) ||
						(curState.Label == SR.PSM_PostfaultName))
					{
						curState.Label = State.DefaultStateName(ix);
					}
				}

			}

			// Replacing every state also resets the recording trigger to the default.
			if( bReplaceAllStates )
				SetDefaultRecordingTrigger();
			// Inserts three template clones one after another, in the order prefault, fault and
			// postfault. For example, an insertion point of 2 places them at 2, 3 and 4.
			for( int ix = 0; ix < 3; ix++ )
			{
				TwStateSimulationState oState = (TwStateSimulationState)oTemplateState.Clone();
				InsertStateAt( ixInsertAt, oState );
				switch( ix )
				{
				case 0:
					oState.PSMState = EPsmState.Prefault;
					oState.Label = SR.PSM_PrefaultStateName;
					break;
				case 1:
					oState.PSMState = EPsmState.Fault;
					oState.Label = SR.PSM_FaultStateName;
					break;
				case 2:
					oState.PSMState = EPsmState.Postfault;
					oState.Label = SR.PSM_PostfaultName;
					break;
				}

				// At a 50 Hz nominal frequency, 20000000 / 50 gives 400000, and at 60 Hz the
				// rounded result is 333333.
				oState.MaxDurationTime = (int)Math.Round(20000000/RelayNominalFrequency);
				oState.LRTime = 0;
				oState.Transitions.Clear();
				for (int k = 0; k < oState.LogicOutValues.Count; k++)
				{
					// Each new PSM state starts with no transitions, no LRTime and every logic
					// output undefined.
					oState.LogicOutValues[k] = ELogicOut.Undefined;
				}

				ixInsertAt++;
			}

			this.IsConnectedPSM = true;
			// A forced update fills the new states from the PSM results even when live sync is
			// off.
			UpdatePSMLiveData( true );
		}
		#endregion

		#region PSM Live Data
		public void RecalculatePSMResults()
		{
			// The system frequency is the nominal frequency rounded to a whole number; for
			// example, 59.94 becomes 60.
			this.m_oPSMInput.SystemFrequency = (short)Math.Round( RelayNominalFrequency );
			this.m_oPsmResults = new Obsaro.F6.Model.PSM.PSMCalcInterface().GetResult(this.m_oPSMInput);
			// This call is not forced, so the states change only when the input is connected and
			// live sync is on.
			UpdatePSMLiveData( false );
		}

		public void UpdatePSMLiveData(bool bForce)
		{
			// For each PSM state, every source with a PSM slot takes magnitude and angle from the
			// results for the bound relay and that state's role, plus the nominal frequency.
			// Sources without a slot keep their values. Both the input and the results must be
			// present whenever a PSM state exists.
			if (bForce || (m_bConnectedPSM && m_bLiveSyncPSM))
			{
				for( int ixState = 0, iStateCount = m_cStates.Count; ixState < iStateCount; ixState++ )
				{
					TwStateSimulationState curState = (TwStateSimulationState)m_cStates[ixState];
					if (curState.IsPsmState)
					{
						for( int ixSrc = 0, iSrcCount = m_cSources.Count; ixSrc < iSrcCount; ixSrc++ )
						{
							Source curSource = m_cSources[ixSrc];
							TwSourceStateValues curSourceState = curState.SourceStateValues[ixSrc];

							int ix = m_oPSMInput.GetPSMSourceIndex(curSource);
							if (ix >= 0)
							{
								Obsaro.F6.Model.PSM.OutputVoltageComponent oComp = m_oPsmResults.GetOutputSourceVoltageComponent(m_eBoundRelay, curState.PSMState, ix);
								curSourceState.Amplitude = oComp.Magnitude;
								curSourceState.Phase = oComp.Angle;
								curSourceState.Frequency = this.RelayNominalFrequency;
							}
						}
					}
				}
			}
		}

		#endregion PSM Live Data

		#region SwapSources
		public override void SwapSources( int ix1, int ix2, string sOldName )
		{
			// After the base swap, each state's value sets at ix1 and ix2 are swapped so that they
			// follow their sources.
			base.SwapSources( ix1, ix2, sOldName );
			foreach( TwStateSimulationState oState in States )
			{
				TwSourceStateValues oTemp = oState.SourceStateValues[ ix1 ];
				oState.SourceStateValues[ ix1 ] = oState.SourceStateValues[ ix2 ];
				oState.SourceStateValues[ ix2 ] = oTemp;
			}
		}
		#endregion SwapSources
	}
}
