/*
 * Shared base for search response tests: it holds the limit, delta and expected value, can switch
 * to impedance or differential multi-point mode, builds protocol state messages and turns returned
 * measurements into results. ConfigureAction, or ConfigureDifferentialAction, fills the offset or
 * action state. For the action state, AddAction computes per-source multipliers and the
 * power-of-ten factor m_dNormFactor before calling the subclass's MakeAction. ProcessResults
 * divides the reported final value by that same m_dNormFactor, so a point's action must be
 * configured before its results are processed. Enabling differential info appends a reset duration
 * as the last action parameter, which HookupResetDuration swaps for the parent test's holder once
 * ParentTest is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation.Validations;
using Obsaro.F6.Util;
using Obsaro.F6.Validation;
using System.Xml.Serialization;
using Obsaro.Units;
using System.Xml.Schema;
using System.ComponentModel;
using Obsaro.F6.LocalizedStrings;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;
using SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F6.Model
{
  /// <summary>
  /// Base implementation of search response tests.
  /// </summary>
  public abstract class ResponseTestSearchBase : ResponseTestBase
  {

    /// <summary>
    /// Written by AddAction and read back by ProcessResults; it holds only the factor from the most
    /// recent AddAction call, so results are scaled by whichever point was configured last.
    /// </summary>
    protected double m_dNormFactor;

    #region Properties specific to this test type

    //===========================================================
    // Limit
    //===========================================================
    protected readonly FormulaHolderPriSec m_oLimitValue = new FormulaHolderPriSec();

    /// <summary>
    /// "Limit" value.
    /// </summary>
    [XmlElement("limit-value")]
    public FormulaHolderPriSec LimitValue
    {
      get => m_oLimitValue;
      // CopyFrom keeps the same readonly instance that UpdateActionType and Converters configure.
      set => m_oLimitValue.CopyFrom(value);
    }

    //===========================================================
    // Delta
    //===========================================================
    protected readonly FormulaHolderPriSec m_oDeltaValue = new FormulaHolderPriSec();


    /// <summary>
    /// "Delta" value, the increase or decrease of the search.
    /// </summary>
    [XmlElement("delta-value")]
    public FormulaHolderPriSec DeltaValue
    {
      get => m_oDeltaValue;
      set => m_oDeltaValue.CopyFrom(value);
    }

    /// <summary>
    /// Not readonly because HookupResetDuration replaces it with the parent test's reset duration
    /// holder.
    /// </summary>
    protected FormulaHolderTime m_oResetDuration = new FormulaHolderTime(Obsaro.F6.LocalizedStrings.SR.Action_ResetTime, Infrastructure.EDisplayUnitsTime.Seconds);

    [XmlIgnore]
    public FormulaHolderTime ResetDuration => m_oResetDuration;

    //===========================================================
    // Expected value
    //===========================================================

    protected ExpectedValue m_oExpectedValue = new ExpectedValue(false);

    /// <summary>
    /// Test result with tolerance and comparison.
    /// </summary>
    [XmlElement("expected-value")]
    public ExpectedValue ExpectedValue
    {
      get => m_oExpectedValue;
      set
      {
        // Unlike the other holders, this setter replaces the instance and then fixes the formula
        // symbol CurrentExpectedValue on the new value; assigning null throws here.
        m_oExpectedValue = value;
        m_oExpectedValue.Value.SetFixedSymbol("CurrentExpectedValue");
      }
    }

    private EMultiPointValue m_eDeltaType;

    [XmlAttribute("delta-type")]
    [DefaultValue(EMultiPointValue.Fixed)]
    public EMultiPointValue DeltaType
    {
      get => m_eDeltaType;
      set
      {
        m_eDeltaType = value;
        // The delta converter depends on the delta type, so it is chosen again on every change.
        this.m_oDeltaValue.PSConverter = DeltaConverter;
      }
    }

    protected abstract F6.Protocol.PtAction MakeAction(int ixPoint, List<int> cMultipliers);

    //=====================================
    // Impedance info
    //=====================================
    protected ImpedanceInfo m_oImpedanceInfo = null;

    [XmlElement("impedance-info")]
    public ImpedanceInfo ImpedanceInfo
    {
      get => m_oImpedanceInfo;
      set
      {
        FormulaContextSupport.UpdateProperty(ref m_oImpedanceInfo, value, m_oContext);
        if (m_oImpedanceInfo != null)
        {
          // A new impedance info takes the current action type; assigning null just clears it.
          m_oImpedanceInfo.SetActionType(m_eActionType);
        }
      }
    }


    //=====================================
    // Differential info
    //=====================================
    protected DifferentialInfo m_oDifferentialInfo = null;

    [XmlElement("differential-info")]
    public DifferentialInfo DifferentialInfo
    {
      get => m_oDifferentialInfo;
      set
      {
        // The branches below add or remove the reset duration parameter, so identical assignments
        // are skipped; without this, assigning null while already null would remove the last
        // action parameter.
        if (value == m_oDifferentialInfo)
        {
          return;
        }
        // Read before the update, since HasDifferentialInfo reflects the field that UpdateProperty
        // changes.
        bool bHadDifferentialInfo = HasDifferentialInfo;
        FormulaContextSupport.UpdateProperty(ref m_oDifferentialInfo, value, m_oContext);
        // Runs after the field changes because the limit and offset names depend on
        // HasDifferentialInfo.
        UpdateActionType();

        if (HasDifferentialInfo)
        {
          if (!bHadDifferentialInfo)
          {
            // Appended only on the change from none to some, so replacing one differential info
            // with another keeps a single reset duration parameter at the end of the list.
            AddActionParameter(m_oResetDuration, null);
          }
          if (ParentTest != null)
          {
            // Without a parent the local holder stays in place until the ParentTest setter hooks
            // it up.
            HookupResetDuration();
          }
        }
        else
        {
          // Relies on the reset duration still being the last action parameter when differential
          // info is cleared.
          RemoveActionParameter(ActionParameters.Count - 1);
          m_oResetDuration.SetContext(m_oContext);
        }
      }
    }

    private void HookupResetDuration()
    {
      // Swaps in the parent test's reset duration and writes it into the last slot of both
      // parallel parameter lists, so ParentTest must be set and that slot must hold the reset
      // duration.
      FormulaContextSupport.UpdateProperty(ref m_oResetDuration, ParentTest.ResetDuration, m_oContext);
      m_cActionParameters[m_cActionParameters.Count - 1] = m_oResetDuration;
      m_cActionParameterPropertyNames[m_cActionParameters.Count - 1] = nameof(ResetDuration);
    }


    protected bool m_bHasExpectedValues;

    [XmlAttribute("expected-values")]
    public bool HasExpectedValues
    {
      get => m_bHasExpectedValues;
      set => m_bHasExpectedValues = value;
    }

    [XmlIgnore]
    public bool HasImpedanceInfo
    {
      get => (m_oImpedanceInfo != null);
      // Setting true always creates a fresh ImpedanceInfo, replacing any existing one along with
      // its points.
      set => ImpedanceInfo = (value ? new ImpedanceInfo() : null);
    }

    [XmlIgnore]
    public bool HasDifferentialInfo
    {
      get => (m_oDifferentialInfo != null);
      set
      {
        if (value)
        {
          DifferentialInfo = new DifferentialInfo();
          // Enabling applies the first standard formula, taken from PlotIIFormulas for current
          // actions and from PlotVVFormulas for any other action type. Setting true again replaces
          // the existing info, but no second reset duration is added.
          PlotxxFormulaInfo oFormulas = ((ActionType == EActionType.Current) ? DifferentialFormulas.PlotIIFormulas : DifferentialFormulas.PlotVVFormulas)[0];
          m_oDifferentialInfo.ApplyStandardFormula(oFormulas);
        }
        else
        {
          DifferentialInfo = null;
        }
      }
    }

    [XmlIgnore]
    public override GenericResponseTest ParentTest
    {
      //overridden to hook up the reset duration
      set
      {
        // The base assignment comes first so HookupResetDuration can read the new parent's reset
        // duration.
        base.ParentTest = value;
        if (IsDifferentialTest)
        {
          this.HookupResetDuration();
        }
      }
    }



    [XmlIgnore]
    public override EFunctionType CharacteristicType 
    {
      get
      {
        // Impedance info is checked first, so it decides the type if both infos are present.
        if (HasImpedanceInfo)
        {
          return (EFunctionType.Impedance);
        }

        if (HasDifferentialInfo)
        {
          return (EFunctionType.Differential);
        }

        return EFunctionType.None;
      }
    }

    [XmlIgnore]
    public override string CharacteristicName
    {
      get
      {
        if (HasImpedanceInfo)
        {
          return m_oImpedanceInfo.CharacteristicName;
        }
        return null;
      }
    }
    internal override void ReconcileRelayFunction()
    {
      base.ReconcileRelayFunction();
      if (HasImpedanceInfo)
      {
        // Looks up the relay function by the stored name and id and writes back its current label
        // and id; if none is found the stored values are kept. ParentTest, its plan and its relay
        // must be non-null.
        var rf = this.ParentTest.ParentPSPlan.Relay.FindRelayFunction(this.m_oImpedanceInfo.RelayFunctionName, this.m_oImpedanceInfo.RelayFunctionId);

        if (rf != null)
        {
          this.m_oImpedanceInfo.RelayFunctionName = rf.Label;
          this.m_oImpedanceInfo.RelayFunctionId = rf.Id;
        }
      }
    }

    public override void CopyCharacteristic(ResponseTestBase oTest)
    {
      if (HasImpedanceInfo)
      {
        // Only the impedance characteristic is copied, and the cast throws if oTest is not a
        // search test.
        m_oImpedanceInfo.CopyCharacteristic(((ResponseTestSearchBase)oTest).ImpedanceInfo);
      }

    }

    #endregion

    #region Constructors

    protected ResponseTestSearchBase() : base()
    {
      // The initial expected value does not pass through the ExpectedValue setter, so its fixed
      // symbol is set here; DeltaType goes through its setter so the delta holder gets its
      // converter.
      m_oExpectedValue.Value.SetFixedSymbol("CurrentExpectedValue");
      DeltaType = EMultiPointValue.Fixed;
    }
    #endregion

  
    #region Properties
    public override ETestPointType ResultType
    {
      get
      {
        if (this.HasImpedanceInfo)
        {
          return (ETestPointType.Ohms);
        }
        // Without impedance info the result type follows the action type.
        return (ActionTypeToTestPointType(m_eActionType));
      }
    }

    public override ETestPointType ValueType
    {
      get
      {
        if (IsImpedanceTest)
        {
          // Impedance test points vary an angle, so their value type is Angle.
          return (ETestPointType.Angle);
        }
        else
        {
          return (base.ValueType);
        }
      }
    }


    /// <summary>
    /// Get the final delta value, considering fixed or as a percent of expected.
    /// </summary>
    /// <param name="ixPoint"></param>
    /// <returns></returns>
    public double GetDeltaValue(int ixPoint)
    {
      double dValue = m_oDeltaValue.CurrentValue;
      // Example: a delta of 5 as PercentOfExpected with an expected result of 200 gives 5 × (200 /
      // 100) = 10; a fixed delta is returned unchanged.
      if (this.DeltaType == EMultiPointValue.PercentOfExpected)
      {
        double oRef = this.GetExpectedResultForPoint(ixPoint).Value.CurrentValue;
        dValue *= (oRef / 100);
      }
      return dValue;
    }


    protected static readonly PriSecConverter s_oPercentPresetConverter;
    protected static readonly PriSecConverter s_oPercentExpectedConverter;

    /// <summary>
    /// Both converters use no ratio and one decimal. The preset-percent converter goes to the
    /// differential offset, and the plain percent converter goes to a delta given as a percent of
    /// expected.
    /// </summary>
    static ResponseTestSearchBase()
    {
      var oProvider = new NoRatioProvider();
      oProvider.Units = Obsaro.F6.LocalizedStrings.SR.Units_PercentPreset_SYMBOL;
      s_oPercentPresetConverter = new PriSecConverter(oProvider);
      s_oPercentPresetConverter.Decimals = 1;

      var oProvider2 = new NoRatioProvider();
      oProvider2.Units = "%";
      var oConv = new PriSecConverter(oProvider2);
      oConv.Decimals = 1;
      s_oPercentExpectedConverter = oConv;
    }

    protected override void UpdateActionType()
    {
      base.UpdateActionType();
      string sName = ActionTypeName;
      string sUnits = ActionTypeUnits;

      m_oDeltaValue.Name = SR.Action_DeltaValuePlusMinus(sName);
      m_oDeltaValue.Units = sUnits;
      // Either branch below overwrites this name, which gives differential tests the generic
      // action label.
      m_oLimitValue.Name = SR.Action_LimitValue(HasDifferentialInfo ? SR.Action : sName);
      m_oLimitValue.Units = sUnits;
      m_oExpectedValue.Name = sName;
      m_oExpectedValue.Units = sUnits;

      if (HasImpedanceInfo)
      {
        m_oImpedanceInfo.SetActionType(m_eActionType);
      }

      if (HasDifferentialInfo)
      {
        m_oDifferentialInfo.SetActionType(m_eActionType);
        m_oLimitValue.Name = SR.Action_LimitValue(SR.Action);
        // Differential offsets get a separate action-offset label and, in Converters, the
        // percent-of-preset converter.
        m_oOffsetValue.Name = SR.Action_ActionOffset;
      }
      else
      {
        m_oLimitValue.Name = SR.Action_LimitValue(ActionTypeName);
        m_oOffsetValue.Name = SR.Action_OffsetValue(ActionTypeName);
      }
    }

    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        // The limit converter is set before the delta converter because a fixed delta reuses it.
        this.m_oLimitValue.PSConverter = value.TypeConverter(ActionValueType);
        this.m_oDeltaValue.PSConverter = DeltaConverter;
        if (HasDifferentialInfo)
        {
          // Non-differential offsets keep whatever converter the base class set.
          this.m_oOffsetValue.PSConverter = s_oPercentPresetConverter;
        }
        this.m_oExpectedValue.PSConverter = value.TypeConverter(ResultType);
      }
    }

    private PriSecConverter DeltaConverter {
      get
      {
        // Fixed deltas share the limit's converter, percent-of-expected deltas get the percent
        // converter, and any other type gets null.
        switch (this.DeltaType)
        {
          case EMultiPointValue.Fixed:
            return this.m_oLimitValue.PSConverter;
          case EMultiPointValue.PercentOfExpected:
            return ResponseTestSearchBase.s_oPercentExpectedConverter;
          default:
            return null;
        }
      }
    }

    /// <summary>
    /// True if this is a timer test derived from ResponseTestSearchBase.  Overridden from base
    /// calls so that children of this class don't get assumed to be timer tests.
    /// </summary>
    public override bool IsTimerTest
    {
      get
      {
        // Returns false for this class and its descendants unless a descendant overrides it again.
        return false;
      }
    }
    #endregion

    #region Methods

    #region Methods specific to search response test


    internal override void ValidateParameters(ValidationResult oResult)
    {
      base.ValidateParameters(oResult);

      // Phase actions skip the zero-or-more checks on limit and offset.
      if (ActionType != EActionType.Phase)
      {
        ValidateParameterGEZero(oResult, m_oLimitValue);
        ValidateParameterGEZero(oResult, m_oOffsetValue);
      }
    }

    protected void ValidateMultipointRamp(ValidationResult oResult)
    {

      // Only differential tests validate every point; other tests validate point 0 alone. Points
      // that are not valid protocol points are skipped, and labels count from 1.
      int nPts = this.IsDifferentialTest ? this.MultipleTestPoints.Count : 1;
      for (int ixPoint = 0; ixPoint < nPts; ixPoint++)
      {
        if (this.IsProtocolPointValid(ixPoint))
        {
          string sPointLabel = Obsaro.F6.LocalizedStrings.SR.TestPointProgress_Point(ixPoint + 1);
          ValidateTestParameters.ValidateRampParameters(oResult, this.GetActionAmplitude(ixPoint), this.m_oLimitValue.CurrentValue, this.GetDeltaValue(ixPoint), $"{sPointLabel}: {this.m_oDeltaValue.Name}");
        }
      }
    }


    public override void SetupDetailedConfig(ProtestDetailedConfiguration oConfig)
    {

      //custom sense behavior.
      if (ParentTest.SenseInputType != ESenseType.Single)
      {
        // Any sense input type other than Single is rejected.
        throw new Exception("search test must have sense input type single");
      }
      SenseInput oInput = ParentTest.SenseInput1;

      WiredInput oTrig = oInput.Trigger;

      if (oTrig != null)
      {
        // Sense contact and source are set only when the sense input has a trigger; otherwise they
        // keep their prior values.
        oConfig.SenseContact = oTrig.DetermineSenseContact(oInput.Event);
        oConfig.SenseSource = oTrig.F6LogicIOChannelID;
      }

      // Both times are multiplied by 1,000,000 and rounded, so 0.0125 becomes 12500.
      oConfig.SenseDuration = (long)Math.Round(ParentTest.SenseDuration.CurrentValue * 1000000.0);
      oConfig.SenseDelay = (long)Math.Round(ParentTest.SenseDelay.CurrentValue * 1000000.0);





    }

    #endregion

    #region Methods overridden from base

    public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
    {
      if (IsImpedanceTest)
      {
        // The index is not checked here; an out-of-range index fails in the collection.
        return m_oImpedanceInfo.TestPoints[ixPoint].Expected;
      
      }
      else if (IsDifferentialTest)
      {
        return m_oDifferentialInfo.TestPoints[ixPoint].Expected;
      }
      else
      {
        if (ixPoint != 0)
        {
          // Single-point tests accept only index 0.
          throw new ArgumentException("point index must be zero for single point tests");
        }
        return (m_oExpectedValue);
      }
    }

    public override int NumProtocolPoints
    {
      get
      {
        if (IsImpedanceTest)
        {
          return (m_oImpedanceInfo.TestPoints.Count);
        }
        else if (IsDifferentialTest)
        {
          return m_oDifferentialInfo.TestPoints.Count;

        }
        else
        {
          return (base.NumProtocolPoints);
        }
      }
    }

    [XmlIgnore]
    public override FormulaOwnerCollection<TestPoint> MultipleTestPoints
    {
      get
      {
        if (IsImpedanceTest)
        {
          return m_oImpedanceInfo.TestPoints;
        }
        else if (IsDifferentialTest)
        {
          return m_oDifferentialInfo.TestPoints;
        }
        else
        {
          return (base.MultipleTestPoints);
        }
      }
    }

    protected double GetOffsetAmplitude(int ixPoint)
    {
      double dValue = m_oOffsetValue.CurrentValue;
      if (IsDifferentialTest)
      {
        // The differential offset is a percentage of the point's bias value: an offset of 30 with
        // a bias of 2.0 gives 30 × 2.0 / 100 = 0.6.
        dValue *= (DifferentialInfo.TestPoints[ixPoint].Value.CurrentValue / 100.0);
      }
      return (dValue);
    }

    public override double GetActionAmplitude(int ixPoint)
    {
      // The action amplitude is the offset amplitude, so the search starts from it.
      return (GetOffsetAmplitude(ixPoint));
    }

    public override double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaIfPresent)
    {
      double dAngle = 0;
      if (IsImpedanceTest)
      {
        dAngle = m_oImpedanceInfo.TestPoints[ixPoint].Value.CurrentValue;
        bool bCurrent = (ActionType == EActionType.Current);
        if (bCurrent)
        {
          // For current actions the point angle is negated before the phase compensation angle is
          // added.
          dAngle = -dAngle;
        }
        dAngle += m_oImpedanceInfo.AdjustedPhaseCompAngle(bCurrent);
      }
      else if (ActionType == EActionType.Phase)
      {
        // For phase actions the offset holds the angle; every other non-impedance case leaves 0.
        dAngle = m_oOffsetValue.CurrentValue;
      }
      // else defaults to 0
      return (dAngle);
    }

    protected override void ConfigureAction(
      ProtestInputReportState oStateMsg,
      EResponseTestState eState,
      bool bInherit,
      int ixPoint
    )
    {
      if (IsDifferentialTest)
      {
        // ConfigureDifferentialAction handles differential points entirely.
        ConfigureDifferentialAction(oStateMsg, eState, bInherit, ixPoint);
        return;
      }

      double dActPhase = GetActionPhaseAngle(ixPoint, true);

      //Message fields that depend on whether bias or action
      oStateMsg.ActionDefinitions.Clear();
      switch (eState)
      {
        case EResponseTestState.Offset:
          if (ActionType == EActionType.Phase)
          {
            // Phase offsets set amplitude 0 and pass the offset as the angle; other offsets use
            // the phase angle only for impedance tests.
            SetActionValues(oStateMsg, false, 0, m_oOffsetValue.CurrentValue);
          }
          else
          {
            SetActionValues(oStateMsg, false, m_oOffsetValue.CurrentValue, IsImpedanceTest ? dActPhase : 0);
          }
          break;
        case EResponseTestState.Action:
          double dActAmp = GetActionAmplitude(ixPoint);
          SetActionValues(oStateMsg, bInherit, dActAmp, dActPhase);
          // The action state gets Duration 1, and its action definition is built only after the
          // source values are set.
          oStateMsg.Duration = 1;
          AddAction(oStateMsg, ixPoint);
          break;
      }
    }

    /// <summary>
    /// Configure the test to perform a differential test point
    /// </summary>
    /// <param name="oStateMsg"></param>
    /// <param name="eState"></param>
    /// <param name="bInherit"></param>
    /// <param name="ixPoint"></param>
    protected void ConfigureDifferentialAction(ProtestInputReportState oStateMsg, EResponseTestState eState, bool bInherit, int ixPoint)
    {

      double dActAmp = GetActionAmplitude(ixPoint);
      // The per-point bias value feeds the preset sources.
      double dBiasAmp = DifferentialInfo.TestPoints[ixPoint].Value.CurrentValue;

      oStateMsg.ActionDefinitions.Clear();
      switch (eState)
      {
        case EResponseTestState.Offset:
          // The offset state never inherits, so every source is written.
          SetDifferentialAmplitude(oStateMsg, false, dActAmp, dBiasAmp);
          break;
        case EResponseTestState.Action:
          SetDifferentialAmplitude(oStateMsg, bInherit, dActAmp, dBiasAmp);
          oStateMsg.Duration = 1;
          AddAction(oStateMsg, ixPoint);
          break;
      }
    }


    protected void SetDifferentialAmplitude(ProtestInputReportState oStateMsg, bool bInherit, double dActionAmplitude, double dPresetAmplitude)
    {
      int nDest = 0;

      for (int ix = 0; ix < m_oTest.Sources.Count; ix++)
      {
        // With bInherit only action sources are written, and nDest advances only for written
        // sources. SourceStates is therefore packed in source order and needs a slot for each
        // written source.
        bool bDoIt = !bInherit || IsActionSource(ix);
        if (bDoIt)
        {
          PtSrcState oSrc = oStateMsg.SourceStates[nDest++];
          SourceInfo oInfo = m_oTest.SourceInfo[ix];
          SourceStateInfo oState = GetSourceState(oInfo, EResponseTestState.Action);
          double dAmplitude;
          switch (oInfo.AmplitudeAction)
          {
            case EAmplitudeAction.Action:
              dAmplitude = dActionAmplitude;
              break;
            case EAmplitudeAction.ActionMultiplier:
              dAmplitude = dActionAmplitude * (oState.Amplitude.CurrentValue);
              break;
            case EAmplitudeAction.Preset:
              dAmplitude = dPresetAmplitude;
              break;
            case EAmplitudeAction.PresetMultiplier:
              dAmplitude = dPresetAmplitude * (oState.Amplitude.CurrentValue);
              break;
            default:
              // An unmatched amplitude action skips the source after its slot has been taken,
              // leaving that slot's amplitude untouched.
              continue;
          }
          // The amplitude is scaled by the source's amplitude factor and rounded: a factor of 1000
          // and an amplitude of 1.5 give 1500.
          int nak = (int)Math.Round(m_oTest.GetAmplitudeFactor(ix) * dAmplitude);
          oSrc.Amplitude.Set(nak);

        }
      }
    }

    public override void ConfigureSource(PtDetailedSrcCfg oCfg, int ixSource)
    {
      base.ConfigureSource(oCfg, ixSource);
      if (this.IsDifferentialTest)
      {
        //the GTS will shut off preset for sources when differential tests are going on -->
        //ensure off in future dealings with this source.
        oCfg.Preset = false;
      }
    }

    /// <summary>
    /// Add an action to a state message info.
    /// </summary>
    /// <param name="oStateMsg"></param>
    /// <param name="ixPoint"></param>
    protected void AddAction(ProtestInputReportState oStateMsg, int ixPoint)
    {
      // Collects, for each action source in source order, its channel name, a multiplier and the
      // largest amplitude it may reach. From these it derives m_dNormFactor and the integer
      // multipliers passed to MakeAction.
      bool bNormalize = false;

      //number of actions must equal number of enabled sources, and
      //they should be in the same order as the CFG message!
      var cActSrcNames = new List<string>();
      var cActSrcMultipliers = new List<double>();

      double dNormTarget = Double.NegativeInfinity;


      //ASSUMPTION: All action sources have same amplitude multiplier, unless vary amplitude
      double dMinMult = Double.PositiveInfinity;
      double dMaxMult = Double.NegativeInfinity;

      for (int ix = 0; ix < m_oTest.Sources.Count; ix++)
      {
        if (IsActionSource(ix))
        {
          cActSrcNames.Add(m_oTest.GetEffectiveChannelID(ix, ixPoint));

          //determine multiplier
          double dMult = 1;
          if (IsAmplitudeVaryingSource(ix))
          {
            SourceInfo oInfo = m_oTest.SourceInfo[ix];

            if (oInfo.AmplitudeAction == EAmplitudeAction.ActionMultiplier)
            {
              dMult = oInfo.ActionInfo.Amplitude.CurrentValue;
            }

            // Varying sources get their action multiplier, or 1, times the amplitude factor
            // divided by 1,000,000; other action sources keep 1.
            dMult *= m_oTest.GetAmplitudeFactor(ix) / (1000000.0);
          }
          cActSrcMultipliers.Add(dMult);
          if (dMult > dMaxMult)
          {
            dMaxMult = dMult;
          }
          if (dMult < dMinMult)
          {
            dMinMult = dMult;
          }

          // The largest maximum amplitude of any action source becomes the target checked against
          // the range limit below.
          double mPoint = GetMaximumAmplitudeForSource(ix, ixPoint);
          if (mPoint > dNormTarget)
          {
            dNormTarget = mPoint;
          }
        }
      }

      //Set sources

      //If we are overflowing the int32 range with high multiplier + multiple source magnitudes
      //then we would constrain the multipliers?
      this.m_dNormFactor = Math.Pow(10, Math.Round((Math.Log10(dMaxMult) + Math.Log10(dMinMult)) / 2));

      // m_dNormFactor is ten to the rounded mean of log10 of the largest and smallest multipliers.
      // It is then divided by 10 until target times factor is at most 2^31 / 1,000,000, about
      // 2147.48. Example: multipliers 0.001 and 0.1 give 10^-2 = 0.01, and a target of 500 gives
      // 5, so no division is needed.
      double oMaxTarget = Math.Pow(2, 31) / 1000000.0;

      while (dNormTarget * m_dNormFactor > oMaxTarget)
      {
        m_dNormFactor /= 10;
      }


      var cMultipliers = new List<int>();
      foreach (double dRatio in cActSrcMultipliers)
      {
        double dVal = dRatio / this.m_dNormFactor;
        // Each multiplier is divided by the factor, scaled by 65536 and rounded: 0.001 / 0.01 =
        // 0.1 becomes 6554, and 0.1 / 0.01 = 10 becomes 655360. Multipliers are sent only if some
        // ratio differs from 1, so if all multipliers are 1 and the factor stays 1, MakeAction
        // gets null.
        cMultipliers.Add((int)Math.Round(dVal * 65536.0));
        if (dVal != 1)
        {
          bNormalize = true;
        }
      }

      var oAction = MakeAction(ixPoint, bNormalize ? cMultipliers : null);
      if (ActionType != EActionType.Freq)
      {
        // Frequency actions get no source names.
        oAction.SourceNames = cActSrcNames;
      }

      oStateMsg.ActionDefinitions.Add(oAction);
    }

    public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
    {
      double dMax = base.GetMaximumAmplitudeForSource(ixSource, ixPoint);

      // For amplitude-varying sources the base maximum is raised to the larger of the starting
      // amplitude and the limit. Example with ActionMultiplier and modifier 3: base 1, action
      // amplitude 2 gives 6, limit 5 gives 15, so 15 is returned.
      if (IsAmplitudeVaryingSource(ixSource))
      {
        double dAmp;
        var eAct = m_oTest.SourceInfo[ixSource].AmplitudeAction;
        double dModifier = this.m_oTest.SourceInfo[ixSource].ActionInfo.Amplitude.CurrentValue;
        // Differential preset sources start at the point's bias, multiplied for PresetMultiplier;
        // the rest start at the action amplitude, multiplied only for ActionMultiplier.
        if (IsDifferentialTest && ((eAct == EAmplitudeAction.Preset) || (eAct == EAmplitudeAction.PresetMultiplier)))
        {
          dAmp = this.DifferentialInfo.TestPoints[ixPoint].Value.CurrentValue;
          if (eAct == EAmplitudeAction.PresetMultiplier)
          {
            dAmp *= dModifier;
          }
        }
        else
        {
          dAmp = GetActionAmplitude(ixPoint);
          if (eAct == EAmplitudeAction.ActionMultiplier)
          {
            dAmp *= dModifier;
          }
        }

        if (dAmp > dMax)
        {
          dMax = dAmp;
        }

        // The limit is multiplied only for ActionMultiplier sources.
        dAmp = this.GetLimitValue();
        if (eAct == EAmplitudeAction.ActionMultiplier)
        {
          dAmp *= dModifier;
        }

        if (dAmp > dMax)
        {
          dMax = dAmp;
        }
      }

      return (dMax);
    }

    protected virtual double GetLimitValue()
    {
      return (m_oLimitValue.CurrentValue);
    }
    /// <summary>
    /// Process results specific to searching.
    /// </summary>
    /// <param name="ixPoint"></param>
    /// <param name="oResult"></param>
    /// <param name="oMeas"></param>
    /// <param name="iFinalState"></param>
    /// <param name="bHasSourceError"></param>
    /// <param name="dAbsMinTolerance"></param>
    /// <returns></returns>
    public override ResultInfoBase ProcessResults(
      int ixPoint,
      TestPointResult oResult,
      ProtestGetTimers oTimers,
      ProtestGetMeasurements oMeas,
      short iFinalState,
      bool bHasSourceError,
      double dAbsMinTolerance)
    {
      // find whether there was a pickup or dropout
      EResultOperation eOp = EResultOperation.Undefined;
      double dActionValue = 0.0;
      // A source error gives SourceError and 0; with no action results the operation stays
      // Undefined and the value stays 0.
      if (bHasSourceError)
      {
        eOp = EResultOperation.SourceError;
      }
      else if (oMeas.ActionResults.Length != 0) //phase action has no measurements on GTS1 and GTS
      {
        var oActionResult = oMeas.ActionResults[0];
        // Undoes the scaling chosen in AddAction: a final value of 5,000,000 with a factor of 0.01
        // gives 5 / 0.01 = 500.
        dActionValue = ((double)oActionResult.FinalValue) / 1000000.0 / m_dNormFactor;

        eOp = ActionResult(oActionResult, iFinalState);
      }
      return CreatePrimaryResultForPoint(ixPoint, dActionValue, eOp, dAbsMinTolerance);
    }

    /// <summary>
    /// Compute pickup or dropout result
    /// </summary>
    /// <param name="oActionResult">protocol result data structure containing sense occurred flag and end state.</param>
    /// <param name="iFinalState">final machine state</param>
    /// <returns>pickup or dropout result</returns>
    protected EResultOperation ActionResult(PtActionResult oActionResult, int iFinalState)
    {
      // A sense gives Operation and no sense gives NoOperation; the parent test then combines this
      // with the final machine state.
      var eAction = oActionResult.SenseOccured ? EResultOperation.Operation : EResultOperation.NoOperation;
      return ParentTest.BasicOperation(eAction, iFinalState);
    }

    #endregion

  
    public override bool CanComputeActionPhasors
    {
      get
      {
        return true;
      }
    }

    public override double GetActionPhasorValue(int ixSrc, int ixPoint, bool bAmplitude)
    {
      if (IsImpedanceTest)
      {
        // Out-of-range impedance points return 0 for both angle and amplitude.
        if ((ixPoint < 0) || (ixPoint >= this.MultipleTestPoints.Count))
        {
          return 0;
        }
      }

      if (!bAmplitude)
      {
        return (this.GetActionPhaseAngle(ixPoint, true));
      }

      if (IsImpedanceTest)
      {
        if ((ixPoint < 0) || (ixPoint >= this.MultipleTestPoints.Count))
        {
          return 0;
        }
        // Impedance amplitude comes from the point's expected impedance; other tests return the
        // single expected value whatever ixSrc and ixPoint are.
        double dZ = this.MultipleTestPoints[ixPoint].Expected.Value.CurrentValue;
        return (m_oImpedanceInfo.CalculateAmplitude(dZ));
      }

      return (this.ExpectedValue.Value.CurrentValue);
    }


    public override object[] Children => AddChildren(base.Children, new object[] { m_oImpedanceInfo, m_oDifferentialInfo });

    public override void SetContext(FormulaContext oContext)
    {
      base.SetContext(oContext);
      FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oExpectedValue, m_oImpedanceInfo, m_oDifferentialInfo });
    }

    internal override bool EqualTestConditions(ResponseTestBase oOther)
    {
      if (!base.EqualTestConditions(oOther))
      {
        return false;
      }

      // The cast throws if oOther is not a search test.
      var oOtherSearch = (ResponseTestSearchBase)oOther;

      // Each info is compared only when this test has it, and then the other test must have it
      // too, with equal test conditions.
      if (this.HasImpedanceInfo)
      {
        if (this.HasImpedanceInfo != oOtherSearch.HasImpedanceInfo)
        {
          return false;
        }
        if (!this.ImpedanceInfo.EqualTestConditions(oOtherSearch.ImpedanceInfo))
        {
          return false;
        }
      }

      if (this.HasDifferentialInfo)
      {
        if (this.HasDifferentialInfo != oOtherSearch.HasDifferentialInfo)
        {
          return false;
        }
        if (!this.DifferentialInfo.EqualTestConditions(oOtherSearch.DifferentialInfo))
        {
          return false;
        }
      }


      return true;
    }

    /// <summary>
    /// These public forms always include the delta for the angle and pass the amplitude through
    /// unchanged.
    /// </summary>
    public double GetActionPhaseAngleForTestPoint(int ixPoint)
    {
      return this.GetActionPhaseAngle(ixPoint, true);
    }

    public double GetActionAmplitudeForTestPoint(int ixPoint)
    {
      return this.GetActionAmplitude(ixPoint);
    }
    #endregion
  }
}
