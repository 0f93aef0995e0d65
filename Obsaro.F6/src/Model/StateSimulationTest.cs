/*
 * Models a timed sequence of relay test states and turns it into per-state protocol messages for
 * the test hardware. Each state keeps a list of per-source settings and a list of wired-output
 * values. Both lists are indexed the same way as the test's Sources and wired outputs, so every
 * source or output edit below makes the same index change in every state. Reading
 * ProtocolStatesCount rebuilds the list of extra delay states and resets the delay-index counter.
 * ConfigureState depends on both of these, so that property must be read before the states are
 * configured in ascending order. The power-system-model (PSM) methods insert prefault, fault and
 * postfault states and fill their source values from load-flow results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;
using System.Diagnostics;
using Obsaro.Units;
using Obsaro.F6.Model.PSM;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;



namespace Obsaro.F6.Model
{
  /// <summary>
  /// Test step built from an ordered list of StateSimulationState objects. The satellite-sync base
  /// class drives it by calling ConfigureState for each protocol state and ProcessResults when the
  /// run finishes.
  /// </summary>
  public class StateSimulationTest : SatelliteSyncTestBase, IPsmStateSimulation, IStateSimulationTest
  {
    #region XML Elements
        
    /// <summary>
    /// When true, GetFrequency takes each non-DC source's CommonFrequency and ignores the per-state
    /// frequency. EqualTestConditions also compares this flag.
    /// </summary>
    [XmlAttribute("same-source-frequency-used-in-all-states")]
    public bool UseCommonFrequencyInAllStates
    {
        get { return m_bUseCommonFrequencyInAllStates; }
        set { m_bUseCommonFrequencyInAllStates = value; }
    }
    private bool m_bUseCommonFrequencyInAllStates = true;


    /// <summary>
    /// Unless UpdatePSMLiveData is forced, it pushes PSM values only when both this flag and
    /// IsConnectedPSM are true.
    /// </summary>
    [XmlAttribute("live-sync-psm-states")]
    public bool IsLiveSyncPSM
    {
      get { return m_bLiveSyncPSM; }
      set { m_bLiveSyncPSM = value; }
    }

    [XmlAttribute("connect-to-psm")]
    public bool IsConnectedPSM
    {
      get { return m_bConnectedPSM; }
      set { m_bConnectedPSM = value; }
    }

    /// <summary>
    /// Chooses which relay's voltages GetOutputSourceVoltageComponent reads from the PSM results.
    /// ConnectPsmStates never leaves this as None.
    /// </summary>
    [XmlAttribute("power-system-model-relay-binding")]
    public EPsmRelayBinding BoundRelay
    {
      get { return m_eBoundRelay; }
      set { m_eBoundRelay = value; }
    }

    [XmlElement("power-system-model-inputs")]
    public LoadFlowInput PSMInput
    {
      get { return m_oPSMInput; }
      set { FormulaContextSupport.UpdateProperty(ref m_oPSMInput, value, m_oFormulaContext); }
    }

    /// <summary>
    /// This property is not serialized. After deserialization, PostProcessDeserialization rebuilds
    /// it through RecalculatePSMResults.
    /// </summary>
    [XmlIgnore]
    public LoadFlowResults PSMResults
    {
      get { return m_oPsmResults; }
      set { m_oPsmResults = value; }
    }
    #endregion

    #region Instance Vars
    /// <summary>
    /// Next protocol state index to hand to a delayed transition. ProtocolStatesCount resets it to
    /// States.Count, and ConfigureState increments it once for each real state whose transition has
    /// a delay.
    /// </summary>
    private int m_ixNextDelayState;

    private bool m_bConnectedPSM;
    private bool m_bLiveSyncPSM;

    private LoadFlowInput m_oPSMInput;
    private LoadFlowResults m_oPsmResults;
    private EPsmRelayBinding m_eBoundRelay;

    #endregion

    #region Properties

    public override EPSTestStepType TestType
    {
      get { return EPSTestStepType.StateSimulation; }
    }

    public override int StatesCount
 	  {
        get { return States.Count; }
    }

    /// <summary>
    /// Reading this property has side effects: it rebuilds m_cDummyStates and resets
    /// m_ixNextDelayState. For example, with 4 states where states 1 and 3 have delayed
    /// transitions, it returns 6, and the delay states use protocol indices 4 and 5 in that order.
    /// </summary>
    protected override int ProtocolStatesCount
    {
      get
      {
        m_cDummyStates.Clear();
        m_ixNextDelayState = States.Count;

        foreach (StateSimulationState oState in States)
        {
          // Only the first transition counts, and a zero delay needs no extra state.
          if (oState.HasTransition && (oState.Transitions[0].TransitionDelaySec.CurrentValueInSeconds != 0))
          {
            //Add a dummy state for this state to handle the delay transition.
            m_cDummyStates.Add(oState);
          }
        }
        return States.Count + m_cDummyStates.Count;
      }
    }

    [XmlIgnore]
    public bool HasPsmStates
    {
      get
      {
        foreach (State oState in m_cStates)
        {
          if (oState.IsPsmState)
          {
            return true;
          }
        }
        return false;
      }
    }

    #endregion

    #region Static Methods
    public static StateSimulationTest CreateNewTest()
    {
      return new StateSimulationTest();
    }
    #endregion

    #region Instance Methods
    /// <summary>
    /// Adds the default first state before the base initialization runs.
    /// </summary>
    public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
    {
      AddInitialState();

      base.InitializeNewTest(oRelay, oCloneTest);
    }

    /// <summary>
    /// Returns the largest LRTime among the states, or 0 when there are no states or none is
    /// positive. A NullReferenceException stops the scan and returns the maximum found so far.
    /// </summary>
    public double GetMaximumLRTime()
    {
      double dMaxLrTime = 0;

      try
      {
        foreach (StateSimulationState oState in States)
        {
          if (oState.LRTime.CurrentValue > dMaxLrTime)
          {
            dMaxLrTime = oState.LRTime.CurrentValue;
          }
        }
      }
      catch (NullReferenceException ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }

      return dMaxLrTime;
    }

    /// <summary>
    /// Total sample count is the sum of each state's own count for the same sample period.
    /// </summary>
    public int SampleCount(double dSamplePeriod)
    {
      int nSampleCt = 0;
      foreach (StateSimulationState oState in States)
      {
        nSampleCt += oState.SampleCount(dSamplePeriod);
      }
      return nSampleCt;
    }

    #endregion

    #region Overrides of Source methods

    /// <summary>
    /// The new info is inserted at the same index as the new source, which keeps
    /// SourceStateInfos[i] matched to Sources[i]. It starts at the relay's nominal frequency.
    /// </summary>
    protected override void InsertNewSourceAt(Source oSource, int ixSource, string sChannelID)
    {
      base.InsertNewSourceAt(oSource, ixSource, sChannelID);

      //Add a new SourceStateInfo object fo each state
      foreach (StateSimulationState oState in States)
      {
        SourceStateInfo oStateInfo = new SourceStateInfo();
        oStateInfo.Frequency.CurrentValue = RelayNominalFrequency;
        oStateInfo.Source = oSource;
        oState.SourceStateInfos.Insert(ixSource, oStateInfo);
      }
    }

    /// <summary>
    /// The per-state entry is removed at the same index that the base call removes from Sources.
    /// </summary>
    public override void RemoveSource(int ixSource)
    {
      // Need to properly remove linkages first before deleting source
      // Otherwise, leftover results reference removed source, causing crashes.  
      foreach (State oState in States)
      {
        ((StateSimulationState)oState).SourceStateInfos.RemoveAt(ixSource);
      }

      base.RemoveSource(ixSource);
    }

    /// <summary>
    /// Empties every state's per-source list together with the sources.
    /// </summary>
    public override void ClearSources()
    {
      foreach (State oState in States)
      {
        ((StateSimulationState)oState).SourceStateInfos.Clear();
      }
      base.ClearSources();
    }

   public override void MoveSourceUpDn(bool bMoveUp, int ixSource)
    {
      // To be safe, always do the base actions first, generally SourceStateInfos.Source will again be compatible appropriately
      base.MoveSourceUpDn(bMoveUp, ixSource);

      // Example: for the list [a,b,c,d] with ixSource 2, moving down removes c and inserts it at
      // 3, giving [a,b,d,c]. Moving up inserts c at 1, giving [a,c,b,d].
      int ixSrcNext = ixSource + (bMoveUp ? -1 : 1);
      foreach (State oState in m_cStates)
      {
        FormulaOwnerCollection<SourceStateInfo> cStateInfos = ((StateSimulationState)oState).SourceStateInfos;
        // If on the way up, insert before the previous, if on the way down, insert after the next.
        SourceStateInfo oInfo = cStateInfos[ixSource];
        cStateInfos.Remove(oInfo);
        cStateInfos.Insert(ixSrcNext, oInfo);
      }
    }

    /// <summary>
    /// The base call leaves the state infos in place, so they are swapped here at the same two
    /// indices.
    /// </summary>
    public override void SwapSources(int ix1, int ix2, string sOldName)
    {
      base.SwapSources(ix1, ix2, sOldName);  // Will not swap any state infos

      foreach (StateSimulationState oState in States)
      {
        SourceStateInfo oInfoTemp = oState.SourceStateInfos[ix1];
        oState.SourceStateInfos[ix1] = oState.SourceStateInfos[ix2];
        oState.SourceStateInfos[ix2] = oInfoTemp;
      }
    }

    /// <summary>
    /// In every state the three group members rotate so that slot 0 gets the old slot 2, slot 1
    /// gets the old slot 0, and slot 2 gets the old slot 1.
    /// </summary>
    protected override void RotatePhases(RotationGroup oRotationGroup)
    {
      int[] ixSource = new int[3] { 0, 0, 0 };
      // Find the index of each source.;
      for (int ix = 0; ix < 3; ix++)
      {
        ixSource[ix] = m_cSources.IndexOf(oRotationGroup[ix]); //note that if this returns -1, then source does not exist
      }

      // Perform the phase swaps.
      foreach (State oState in m_cStates)
      {
        SourceStateInfo oSourceTemp = ((StateSimulationState)oState).SourceStateInfos[ixSource[2]];
        ((StateSimulationState)oState).SourceStateInfos[ixSource[2]] = ((StateSimulationState)oState).SourceStateInfos[ixSource[1]];
        ((StateSimulationState)oState).SourceStateInfos[ixSource[1]] = ((StateSimulationState)oState).SourceStateInfos[ixSource[0]];
        ((StateSimulationState)oState).SourceStateInfos[ixSource[0]] = oSourceTemp;
      }
    }

    #region where-used support
    /// <summary>
    /// Adds one usage when the source is assigned in the PSM input's voltage grid.
    /// </summary>
    public override int UsageCount(Source oSource)
    {
      int nUsageCount = base.UsageCount(oSource);
      if (m_oPSMInput != null)
      {
        int ixPSMSrc = m_oPSMInput.GetPSMSourceIndex(oSource);
        if (ixPSMSrc >= 0)
        {
          nUsageCount++;
        }
      }
      return nUsageCount;
    }

    /// <summary>
    /// For a source assigned in the PSM input, appends text naming the PSM tab, the voltages grid
    /// and the assignment index.
    /// </summary>
    public override string Usage(Source oSource, bool bMultiLine)
    {
      string sUsage = base.Usage(oSource, bMultiLine);

      if (m_oPSMInput != null)
      {
        int ixPSMSrc = m_oPSMInput.GetPSMSourceIndex(oSource);
        if (ixPSMSrc >= 0)
        {
          // Used in PSMVoltage grid
          sUsage = AddUsage(sUsage, string.Format("{0} {1} {2}", SR.PSM_TabName, SR.PSM_VoltagesGrid_Source, ixPSMSrc), bMultiLine);
        }
      }
      return sUsage;
    }

    /// <summary>
    /// The PSM assignment slot is set to null rather than removed, so the other assignments keep
    /// their indices.
    /// </summary>
    public override void RemoveWhereUsed(Source oSource)
    {
      // Handle all usages
      base.RemoveWhereUsed(oSource);

      if (m_oPSMInput != null)
      {
        int ixPSMSrc = m_oPSMInput.GetPSMSourceIndex(oSource);
        if (ixPSMSrc >= 0)
        {
          m_oPSMInput.SourceAssignments[ixPSMSrc] = null;
        }
      }
    }

    /// <summary>
    /// Each transition in any state that targets oState adds one usage, so two transitions to the
    /// same state count twice.
    /// </summary>
    public override int UsageCount(State oState)
    {
      int nUsageCount = base.UsageCount(oState);
      foreach (StateSimulationState oTestState in States)
      {
        foreach (StateTransition oTransition in oTestState.Transitions)
        {
          if (oTransition.NextState == oState)
          {
            ++nUsageCount;
          }
        }
      }
      return nUsageCount;
    }

    public override string Usage(State oState, bool bMultiLine)
    {
      string sUsage = base.Usage(oState, bMultiLine);

      foreach (StateSimulationState oTestState in States)
      {
        foreach (StateTransition oTransition in oTestState.Transitions)
        {
          if (oTransition.NextState == oState)
          {
            sUsage = AddUsage(sUsage, SR.WiredInputUsage_TransitionFrom(oTestState.Label), bMultiLine);
          }
        }
      }
      return sUsage;
    }

    /// <summary>
    /// Clearing NextState makes ConfigureState fall back to its default transition target for those
    /// transitions.
    /// </summary>
    public override void RemoveWhereUsed(State oState)
    {
      // Handle all usages
      base.RemoveWhereUsed(oState);

      foreach (StateSimulationState oTestState in States)
      {
        foreach (StateTransition oTransition in oTestState.Transitions)
        {
          if (oTransition.NextState == oState)
          {
            oTransition.NextState = null;
          }
        }
      }
    }
    #endregion where-used support
    #endregion

    /// <summary>
    /// Beyond the base comparison, only the common-frequency flag is compared.
    /// </summary>
    public override bool EqualTestConditions(HistorizedTestBase oOther)
    {
      if (!base.EqualTestConditions(oOther))
      {
        return false;
      }
      else
      {
        StateSimulationTest oStates = (StateSimulationTest)oOther;
        if (this.UseCommonFrequencyInAllStates != oStates.UseCommonFrequencyInAllStates)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Returns the first timer not yet matched whose trigger channel equals the result's sense
    /// source, or null if none qualifies. When the result is an extended result, the timer must
    /// also have a matching start-state index and sense contact.
    /// </summary>
    public PSStateSimulTimer FindTimer(PtTimerResult oResults)
    {
      Obsaro.F6.Protocol.PtTimerResultExtended oResultsExtended = oResults as Obsaro.F6.Protocol.PtTimerResultExtended;

      foreach (PSStateSimulTimer oTimer in Timers)
      {
        if (oTimer.Trigger != null &&
            oTimer.StartState != null &&
            oTimer.IsMatched == false &&
           (oTimer.Trigger.F6LogicIOChannelID == oResults.SenseSource))
        {
          // Need to use other values to uniquely ID timers when there are two timers with same trigger and two start states
          if (oResultsExtended == null ||
              ((oTimer.StartState.Index == oResultsExtended.EnableState) &&
               (oTimer.DetermineTimerSenseContact() == oResultsExtended.SenseContact)))
          {
            // Marking the timer matched makes a later result with the same trigger go to a
            // different timer.
            oTimer.IsMatched = true;
            return oTimer;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Creates the first state, labelled as state 1, at index 0. Its duration is set after
    /// insertion to one nominal cycle, for example 1/60 ≈ 0.0167 s at 60 Hz.
    /// </summary>
    public void AddInitialState()
    {
      StateSimulationState oState = new StateSimulationState();
      oState.ParentTest = this;
      oState.Label = SR.StateN(1);

      this.InsertStateAt(0, oState);

      // Default first state duration to 1 cycle
      oState.MaxDurationTime.CurrentValue = 1 / RelayNominalFrequency;
    }

    /// <summary>
    /// The per-state entry is looked up by oSource.Index before the checks run. A DC source then
    /// returns 0, and otherwise the common frequency, when enabled, replaces the per-state value.
    /// </summary>
    public double GetFrequency(IStateSimulationState oState, Source oSource)
    {
      double resultFrequency = ((StateSimulationState)oState).SourceStateInfos[oSource.Index].Frequency.CurrentValue;

      if (oSource.IsDCSource)
      {
        return 0;
      }
      else if (this.UseCommonFrequencyInAllStates)
      {
        resultFrequency = oSource.CommonFrequency.CurrentValue;
      }
      return resultFrequency;
    }

    public double GetPhase(IStateSimulationState oState, Source oSource)
    {
      return ((StateSimulationState)oState).SourceStateInfos[oSource.Index].Phase.CurrentValue;
    }

    public double GetAmplitude(IStateSimulationState oState, Source oSource)
    {
      return ((StateSimulationState)oState).SourceStateInfos[oSource.Index].Amplitude.CurrentValue;
    }

    #region Helpers
    /// <summary>
    /// Figures out the frequency for the subset of sources specified by cAltSources.  If bUseAltSources = false then the 
    /// inverse set of sources will be used.
    /// </summary>
    /// <param name="oState">State to calculate the frequency for</param>
    /// <param name="cAltSources">subset of sources</param>
    /// <param name="bUseAltSources">specifies what side of the list we want</param>
    /// <returns>frequency in uHz</returns>
    public int CalculateFrequencyForState(StateSimulationState oState, List<Source> cAltSources, bool bUseAltSources)
    {
      // Example: with Sources a, b, c and cAltSources [b], true uses only b's frequency and false
      // uses a and c. An empty list with false covers every source.
      var sourceFreqList = from s in Sources
                           where (bUseAltSources) ? cAltSources.Contains(s) : !cAltSources.Contains(s)
                           select GetFrequency(oState, s);

      return CalculateBaseFrequency(sourceFreqList);
    }
    #endregion

    /// <summary>
    /// Each timer without a start state and each zero-duration state appends one message line and
    /// ORs in the Warning flag. Later checks therefore never clear an earlier result.
    /// </summary>
    public override ETestValidity Validate(ref string sMsg)
    {
      ETestValidity eValid = base.Validate(ref sMsg);

      foreach (PSStateSimulTimer oTimer in this.Timers)
      {
        if (oTimer.StartState == null)
        {
            sMsg = sMsg + SR.Validation_MissingTimerStart(oTimer.Label) + Environment.NewLine;
          eValid |= ETestValidity.Warning;
        }
      }
      foreach (StateSimulationState oState in this.States)
      {
        if (oState.MaxDurationTime.CurrentValue == 0)
        {
            sMsg = sMsg + SR.Validation_ZeroDurationState(oState.Label) + Environment.NewLine;
          eValid |= ETestValidity.Warning;
        }
      }
      return eValid;
    }

    #region Source methods that are state specific
    /// <summary>
    /// Picks the state by index and applies the shared helper to that state's per-source list.
    /// </summary>
    public bool BalancePhases(int ixState, int ixSource, bool bForward)
    {
      StateSimulationState oState = (StateSimulationState)m_cStates[ixState];
      return BasicBalancePhases(oState.SourceStateInfos, ixSource, bForward);
    }

    public bool CopyAmplitudeToAllLikeSources(int ixState, int ixSource)
    {
      StateSimulationState oState = (StateSimulationState)m_cStates[ixState];
      return BasicCopyAmplitudeToAllLikeSources(oState.SourceStateInfos, ixSource);
    }

    public bool CopyFrequencyToAllSources(int ixState, int ixSource, bool bApplyToCommon)
    {
      StateSimulationState oState = (StateSimulationState)m_cStates[ixState];
      return BasicCopyFrequencyToAllSources(oState.SourceStateInfos, ixSource, bApplyToCommon);
    }

    #endregion

    #region Trip/Wired Output methods
    /// <summary>
    /// Appends an Open value to every state so that LogicOutValues stays the same length as the
    /// wired outputs. The fault type is not used.
    /// </summary>
    public override void ProcessNewWiredOutput(WiredOutput oOutput, EFaultType eFaultType)
    {
      if (oOutput != null)
      {
        foreach (State oState in States)
        {
          ((StateSimulationState)oState).LogicOutValues.Add(ELogicOut.Open);
        }
      }
    }

    /// <summary>
    /// Removes the value at the same channel index the base removes, in every state.
    /// </summary>
    public override void RemoveWiredOutputAt(EFaultType eFaultType, int ixChan)
    {
      base.RemoveWiredOutputAt(eFaultType, ixChan);
      foreach (State oState in States)
      {
        ((StateSimulationState)oState).LogicOutValues.RemoveAt(ixChan);
      }
    }

    /// <summary>
    /// Remove-then-insert gives each state's value list the same reordering as the output list.
    /// </summary>
    public override void MoveWiredOutputAtTo(EFaultType eFaultType, int ixSrc, int ixDest)
    {
      // Be sure the base logic io items are moved first
      base.MoveWiredOutputAtTo(eFaultType, ixSrc, ixDest);
      // Be sure the log out vals are lined up with their moving items
      foreach (StateSimulationState oState in States)
      {
        ELogicOut eVal = (ELogicOut)oState.LogicOutValues[ixSrc];
        oState.LogicOutValues.RemoveAt(ixSrc);
        oState.LogicOutValues.Insert(ixDest, eVal);
      }
    }

    public override String GetStateLabel(int ixState)
    {
      return m_cStates[ixState].Label;
    }

    public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
    {
      return (ELogicOut)((StateSimulationState)m_cStates[ixState]).LogicOutValues[ixOutput];
    }

    public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
    {
      ((StateSimulationState)m_cStates[ixState]).LogicOutValues[ixOutput] = eOutVal;
    }

    /// <summary>
    /// Only enabled default outputs fill message slots, and they are packed together. For example,
    /// if outputs 0 and 2 are enabled, slot 0 comes from output 0 and slot 1 from output 2. A slot
    /// is true when the state's value is Closed.
    /// </summary>
    private void SetupOutputs(ProtestInputReportState oStateMsg, int ixState)
    {
      int nOutput = 0;
      for (int nOutputIndex = 0; nOutputIndex < DefaultWiredOutputs.Count; nOutputIndex++)
      {
        if (DefaultWiredOutputs[nOutputIndex].Enabled == true)
        {
          oStateMsg.OutputSettings[nOutput++].OutputSetting = (GetStateWiredOutputValue(ixState, nOutputIndex, EFaultType.AllFaults) == ELogicOut.Closed);
        }
      }
    }
    #endregion Trip/Wired Output methods

    [XmlIgnore]
    public override object[] Children
    {
      // Adds the PSM input to the child objects reported by the base.
      get { return AddChildren(base.Children, m_oPSMInput); }
    }

    /// <summary>
    /// PSM results are recalculated only when a PSM input exists and session preferences are
    /// loaded. Null primary results are healed in either case.
    /// </summary>
    public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
    {
      base.PostProcessDeserialization(oRoot, oParent);

      if (m_oPSMInput != null && TestPlanBase.SessionF6Preferences != null)
      {
        RecalculatePSMResults();
      }

      HealNullPrimaryResults();
    }

    /// <summary>
    /// Rebinds each per-state info to the source at the same position, which relies on the two
    /// lists staying aligned.
    /// </summary>
    public override void OnRelayHookup(Relay oRelay)
    {
      base.OnRelayHookup(oRelay);

      // Reset link between source and its states during deserialization
      foreach (StateSimulationState oState in States)
      {
        for (int nSrc = 0; nSrc < oState.SourceStateInfos.Count; nSrc++)
        {
          oState.SourceStateInfos[nSrc].Source = this.Sources[nSrc];
        }
      }
    }

    protected override bool HasAction
    {
        get { return false; }
    }

    /// <summary>
    /// Takes the largest amplitude of this source over all states, with 0 as the floor. It applies
    /// the LR adjustment only when at least one state has a nonzero LRTime.
    /// </summary>
    public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
    {
      double dMaxAmp = 0;
      bool bHasLR = false;
      foreach (StateSimulationState oState in States)
      {
        double dAmp = oState.SourceStateInfos[ixSource].Amplitude.CurrentValue;
        if (dAmp > dMaxAmp)
        {
          dMaxAmp = dAmp;
        }

        if (oState.LRTime.CurrentValue != 0)
        {
          bHasLR = true;
        }
      }
      if (bHasLR)
      {
        dMaxAmp = this.AdjustMaxAmplitudeForLR(dMaxAmp, Sources[ixSource], ixPoint);
      }
      return dMaxAmp;
    }

    #region ISatelliteSyncTest implementation

    protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
    {
      // The configuration is marked as a timer macro whenever any timer is present.
      oConfig.IsTimerMacro = (oConfig.Timers.Count > 0);
    }

    /// <summary>
    /// Builds the protocol message for one state. Protocol indices at or above States.Count are
    /// delay states, taken from m_cDummyStates in the same order ProtocolStatesCount built them.
    /// Example: with 3 states where state 0 transitions to state 2 after 0.05 s, state 0 gets
    /// transition target 3. Delay state 3 then lasts 0.05 s, has NextState 2 and has no transition.
    /// </summary>
    protected override void ConfigureState(ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources)
    {
      int nStateCt = States.Count;
      bool isDummyState = (ixState >= nStateCt);
      StateSimulationState oState;
      if (isDummyState) // A pseudo-state inserted to handle transition delays
      {
          oState = (StateSimulationState)m_cDummyStates[ixState - nStateCt];
      }
      else
      {
          oState = (StateSimulationState)States[ixState];
      }
      double dDuration;
      // By default a state ends into the Pre post-state. Only the last real state ends into Fault,
      // and a delay state's ixState is never below States.Count, so it never takes this branch.
      int nNextState = (int)EPSPostState.Pre;
      int nTransitionState = -1; // Special value indicating no transition state
      // Only the first transition is used, the same one ProtocolStatesCount checked.
      StateTransition oTransition = (oState.HasTransition) ? oState.Transitions[0] : null;
      if (isDummyState)
      {
          // A delay state lasts exactly its source state's transition delay.
          dDuration = oTransition.TransitionDelaySec.CurrentValueInSeconds;
      }
      else
      {
          dDuration = oState.MaxDurationTime.CurrentValueInSeconds;
      }

      if (ixState == nStateCt - 1)
      {
          nNextState = (int)EPSPostState.Fault;
      }
      // The transition target is the explicit NextState when one is set. Otherwise a delay state
      // goes on to the real state after its source state, and if none of these apply the target
      // stays the default next state.
      if (oState.HasTransition)
      {
          nTransitionState = nNextState;
          if (oTransition.NextState != null)
          {
              nTransitionState = ((StateSimulationState)(oTransition.NextState)).Index;
          }
          else if (isDummyState && oState.Index < nStateCt-1)
          {
              nTransitionState = oState.Index + 1;
          }
      }
      // A delay state has no sense input. Its timed end leads to the transition target, so that
      // target becomes NextState and the transition slot is cleared.
      if (isDummyState) // A pseudo-state inserted to handle transition delays
      {
          nNextState = nTransitionState;
          nTransitionState = -1; // Special value indicating no transition state
      }

      //State Transition
      if ((oState.HasTransition) && (!isDummyState))
      {
          oStateMsg.SenseSourceName = oTransition.Trigger.F6LogicIOChannelID;
          oStateMsg.SenseContact = oTransition.Trigger.DetermineSenseContact(oTransition.Event);
          // A delayed transition first goes to the next delay-state index instead of its real
          // target. Protocol indices therefore only line up when real states are configured in
          // ascending order after ProtocolStatesCount is read.
          if (oTransition.TransitionDelaySec.CurrentValueInSeconds != 0)
          {
            nTransitionState = m_ixNextDelayState++;
          }
      }
      else
      {
          oStateMsg.SenseSourceName = string.Empty;
          // A state with no sense transition sends an empty channel and the zero contact value.
          oStateMsg.SenseContact = (EPtSenseContact)0;
      }

      // Seconds are converted to microseconds and then truncated to an integer. For example, 0.05
      // s becomes 50000.
      oStateMsg.Duration = (ulong)(dDuration * HardwareConstants.CONV_S_TO_US);         // State Duration is defined in micro seconds
      oStateMsg.NextState = (short)nNextState;
      oStateMsg.TransitionState = (short)nTransitionState;

      // State LR
      SetLR(oStateMsg, oState.LRTime.CurrentValue);

      oStateMsg.SourceStates.Clear();

      SetupState(oStateMsg, oState, cAltSources);

      //Setup Trip Output
      SetupOutputs(oStateMsg, oState.Index);
    }

    /// <summary>
    /// Computes one base frequency for the alternate sources and one for the rest. Each source in
    /// the message is then given the base frequency of its group along with its own frequency and
    /// amplitude factor.
    /// </summary>
    private void SetupState(ProtestInputReportState oStateMsg, StateSimulationState oState, List<Source> cAltSources)
    {
      int nFreq1 = CalculateFrequencyForState(oState, cAltSources, true);
      int nFreq2 = CalculateFrequencyForState(oState, cAltSources, false);
      SetupFrequencies(oStateMsg, nFreq1, nFreq2);

      for (int nSrcId = 0; nSrcId < Sources.Count; ++nSrcId)
      {
        // Get base frequency for this source
        int nBaseFreq = cAltSources.Contains(Sources[nSrcId]) ? nFreq1 : nFreq2;

        AddSource(oStateMsg, GetEffectiveChannelID(nSrcId, 0), oState.SourceStateInfos[nSrcId],
            nBaseFreq,  // Base freq
            GetFrequency(oState, Sources[nSrcId]), // Source freq
            GetAmplitudeFactor(nSrcId));
      }
    }

    /// <summary>
    /// Uses the first test point result and allocates its timer results. Each returned timer result
    /// goes to the timer FindTimer matches, and results with no match are dropped.
    /// </summary>
    protected override bool ProcessResults(int ixPoint, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, Int16 iFinalState, bool bHasSourceError)
    {
      TestPointResult oResult = CurrentTestRun.TestPointResults[0];
      oResult.NoPrimaryResult(false);
      AllocateTimerResults(oResult);

      foreach (PtTimerResult oTimerResult in oTimers.TimerResults)
      {
        PSStateSimulTimer oTimer = FindTimer(oTimerResult);

        if (oTimer != null)
        {
          oTimer.AddResultToTimer(ixPoint, oTimerResult);
        }
      }

      return false;
    }
    #endregion ISatelliteSyncTest implementation

    protected override void SetContext(Obsaro.FormulaEngine.FormulaContext oContext)
    {
      base.SetContext(oContext);
      // The PSM input also receives the formula context.
      FormulaContextSupport.SetContexts(oContext, m_oPSMInput);
    }

    internal override PlotModel CreatePlotModel(Obsaro.Plotting.UI.SignalControl oSignalControl)
    {
      return SignalPlotModelHelper.CreateSSimPlanPlotModel(this, oSignalControl);
    }

    /// <summary>
    /// Holds the real states whose first transition has a nonzero delay, by reference and in state
    /// order. ProtocolStatesCount rebuilds it each time it is read.
    /// </summary>
    private List<State> m_cDummyStates = new List<State>();


    #region LiveSync with PSM 

    /// <summary>
    /// Inserts the three PSM states at ixInsertAt, after first removing all states or only the
    /// existing PSM states, depending on the flags. The method dereferences the PSM input without a
    /// null check, so that input must be set. At least one state must exist to serve as the
    /// template.
    /// </summary>
    public void ConnectPsmStates(EPsmRelayBinding eBoundRelay, bool bReplaceAllStates, bool bRemovePSMStates, int ixInsertAt)
    {
      if (bReplaceAllStates) { ixInsertAt = 0; } //Just overwrite the whole thing, insert at 0.

      // Assure sync'd test has a valid binding state
      m_eBoundRelay = eBoundRelay;
      if (m_eBoundRelay == EPsmRelayBinding.None)
      {
        m_eBoundRelay = EPsmRelayBinding.A;
      }


      // The template is taken before any removal, so it can still be cloned even if the loop below
      // removes that state.
      int ixTemplateState = (ixInsertAt == 0) ? 0 : (ixInsertAt - 1);  // 0 if we are starting from the front, 
      StateSimulationState oTemplateState = (StateSimulationState)m_cStates[ixTemplateState]; //Use the state that comes before the insertion, or the first state.

      // Walking backwards keeps the lower indices valid while RemoveStateAt shifts later entries.
      for (int ix = m_cStates.Count - 1; ix >= 0; ix--)  // Start from end and go backwards.
      {
        StateSimulationState oState = (StateSimulationState)m_cStates[ix];
        if (bReplaceAllStates || (bRemovePSMStates && oState.IsPsmState))
        {
          // Remove the states
          RemoveStateAt(ix);
          RemoveWhereUsed(oState);
          // Removing a state before the insertion point moves the point back by one. For example,
          // removing the state at index 1 changes ixInsertAt from 4 to 3.
          if (!bReplaceAllStates && ix < ixInsertAt)
          {
            ixInsertAt--;
          }
        }
        else if (oState.IsPsmState)
        {
          // Uncheck the state connection, reset the label if it was a default psm label.
          oState.PSMState = EPsmState.No;
          if (oState.Label == SR.PSM_PrefaultStateName || oState.Label == SR.PSM_FaultStateName || oState.Label == SR.PSM_PostfaultName)
          {
            oState.Label = State.DefaultStateName(ix);
          }
        }
      }

      if (bReplaceAllStates)
      {
        this.SetDefaultRecordingTrigger();
      }

      // Create 3 states for the PSM prefault, postfault, and fault.
      for (int i = 0; i < 3; i++)
      {
        // Clone template and copy attibs
        StateSimulationState oNewState = (StateSimulationState)oTemplateState.Clone();
        this.InsertStateAt(ixInsertAt, oNewState);
        switch (i) {
          case 0:
            oNewState.PSMState = EPsmState.Prefault;
            oNewState.Label = SR.PSM_PrefaultStateName;
            break;
          case 1:
            oNewState.PSMState = EPsmState.Fault;
            oNewState.Label = SR.PSM_FaultStateName; 
            break;
          case 2:
            oNewState.PSMState = EPsmState.Postfault;
            oNewState.Label = SR.PSM_PostfaultName;  
            break;
        }
        // Each new state starts with a 20 s duration, no LR, no transitions and Undefined outputs.
        oNewState.MaxDurationTime.SetCurrentValueAndClearFormula(20);  // Start with default 20 sec
        oNewState.LRTime.SetCurrentValueAndClearFormula(0);
        oNewState.Transitions.Clear();
        for (int ixOutput = 0; ixOutput < oNewState.LogicOutValues.Count; ixOutput++)
        {
          oNewState.LogicOutValues[ixOutput] = ELogicOut.Undefined;
        }

        for (int nSource = 0; nSource < m_cSources.Count; nSource++)
        {
          Source oSource = m_cSources[nSource];
          // Only sources assigned in the PSM input have their amplitude and frequency formulas
          // emptied. UpdatePSMLiveData then writes their values.
          if (m_oPSMInput.GetPSMSourceIndex(oSource) > -1)
          {
            SourceStateInfo oInfo = oNewState.SourceStateInfos[nSource];
            oInfo.Amplitude.Formula = string.Empty;
            oInfo.Frequency.Formula = string.Empty;
          }
        }
        ixInsertAt++;
      }
  
      m_bConnectedPSM = true;
      // Forcing the update fills the new states even when live sync is off.
      UpdatePSMLiveData(true);
    }

    /// <summary>
    /// The load flow is run at the relay's nominal frequency rounded to a whole number, for example
    /// 59.94 becomes 60. The results are then pushed to the states only if live sync is active.
    /// </summary>
    public void RecalculatePSMResults()
    {
      if (m_oPSMInput != null)
      {
        m_oPSMInput.SystemFrequency = (short)System.Math.Round(RelayNominalFrequency);

        PSMCalcInterface oPSMCalcInterface = new PSMCalcInterface();
        m_oPsmResults = oPSMCalcInterface.GetResult(m_oPSMInput);
        UpdatePSMLiveData(false);
      }
    }

    /// <summary>
    /// For each PSM state and each source assigned in the PSM input, the method writes the result's
    /// magnitude as the amplitude and its angle as the phase, sets the nominal frequency, and
    /// clears those formulas. It dereferences both the PSM input and m_oPsmResults, so both must be
    /// set.
    /// </summary>
    public void UpdatePSMLiveData(bool bForce)
    {
      if (bForce || (m_bConnectedPSM && m_bLiveSyncPSM))
      {
        m_oPSMInput.InitializePsmSourceAssignments();

        for (int ix = 0, ixLast = m_cStates.Count; ix < ixLast; ix++)
        {
          StateSimulationState oState = (StateSimulationState)m_cStates[ix];
          if (oState.IsPsmState)
          {
            // Params for PSM state, take the value from PSM output.
            for (int ixSource = 0, ixSrcLast = m_cSources.Count; ixSource < ixSrcLast; ixSource++)
            {
              Source oSource = m_cSources[ixSource];
              SourceStateInfo oStateInfo = oState.SourceStateInfos[ixSource];
              int ixPSMSource = m_oPSMInput.GetPSMSourceIndex(oSource);

              if (ixPSMSource >= 0)
              {
                OutputVoltageComponent oOutput = m_oPsmResults.GetOutputSourceVoltageComponent(this.m_eBoundRelay, oState.PSMState, ixPSMSource);
                oStateInfo.Amplitude.SetCurrentValueAndClearFormula(oOutput.Magnitude);
                oStateInfo.Phase.SetCurrentValueAndClearFormula(oOutput.Angle);
                oStateInfo.Frequency.SetCurrentValueAndClearFormula(this.RelayNominalFrequency);
              }
            }
          }
        }
      }
    }
    #endregion LiveSync with PSM

    /// <summary>
    /// Scales each state's duration by nominal frequency divided by the state's combined source
    /// frequency. For example, a 60 Hz relay with a 50 Hz state gives a factor of 1.2, so 0.1 s
    /// becomes 0.12 s, or a formula f becomes "(f) * 1.2". States whose frequency comes out as 0
    /// are left unchanged.
    /// </summary>
    public void AdjustProtestCycleDurations()
    {
      foreach (StateSimulationState oState in this.States)
      {
        double dFreqInHz = CalculateFrequencyForState(oState, new List<Source>(), false) / HardwareConstants.CONV_HZ_TO_UHZ; // Get source (not trip) freq in Hz for this state
        if (dFreqInHz != 0)  // Catch case where divide by zero
        {
          double dCycleAdj = this.RelayNominalFrequency / dFreqInHz;
          if (dCycleAdj != 1)
          {
            FormulaHolderTime dtState = oState.MaxDurationTime;
            if (dtState.HasFormula)
            {
              dtState.Formula = string.Format("({0}) * {1}", dtState.Formula, dCycleAdj);  
            }
            else
            {
              dtState.CurrentValue = dtState.CurrentValue *  dCycleAdj;
            }
          }
        }
      }
    }

    /// <summary>
    /// For a new test point, the method appends a result that has one empty timer slot per timer.
    /// It then looks up the slot for the timer's index with point argument 0 and stores the value
    /// and operation there.
    /// </summary>
    public void AddTimerResult(bool isNewTestPoint, PSStateSimulTimer oTimer, double dTimerResult, EResultOperation eResult)
    {
      if (isNewTestPoint)
      {
        TestPointResult oTestResult = new TestPointResult();
        oTestResult.NoPrimaryResult(false);
        this.CurrentTestRun.TestPointResults.Add(oTestResult);
        foreach (TimerBase oBaseTimer in this.Timers)
        {
          oTestResult.TimerResults.Add(new ResultInfoTimer());
        }
      }
        
      ResultInfoTimer oTestPointResult = this.GetCurrentTimerResultForPoint(0, oTimer.Index);
      oTestPointResult.SetTimer(eResult, dTimerResult, oTimer);  
    }
  }
}
