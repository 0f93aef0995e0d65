/*
 * Turns a smooth ramp search into a timed test whose result is a time instead of the ramped
 * quantity. The constructor registers the timer start value and the maximum on-time as action
 * parameters and binds the timer start value and a new expected value into one TestPoint. Setting
 * Converters then gives the expected value and that point converters for the Time result type.
 * ProcessResults reads the timer status and timer value from the measurement message rather than
 * the search's action results.
 */
using System;
using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation;
using Obsaro.F6.Util;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.F6.Validation.Validations;

namespace Obsaro.F6.Model
{
  /// <summary>
  /// A smooth ramp test using a linear logic sense input, with a search output and a timer measurement.
  /// </summary>
  public class ResponseTestRampTimedSmooth : ResponseTestRampSmooth
  {
    protected TestPoint m_oTestPoint;

    [XmlIgnore]
    public TestPoint TestPoint => m_oTestPoint;
    /// <summary>
    /// Time Input Characteristic.
    /// </summary>
    [XmlElement("test-time-characteristic-info")]
    public override ResponseTestTimeCharacteristicInfo TestTimeCharacteristicInfo { get; set; } = new ResponseTestTimeCharacteristicInfo();

    [XmlElement("timer-start-value")]
    public FormulaHolder<double> TimerStartValue
    {
      get => m_oTimerStartValue;
      // CopyFrom fills the existing holder instead of replacing it, so the instance registered as
      // an action parameter and held by m_oTestPoint keeps receiving deserialized values.
      set => m_oTimerStartValue.CopyFrom(value);
    }

    protected Obsaro.Units.FormulaHolderTime m_oMaxOnTime = new Obsaro.Units.FormulaHolderTime(Obsaro.F6.LocalizedStrings.SR.Action_MaxOnTime, Infrastructure.EDisplayUnitsTime.Seconds);

    [XmlElement("max-on-time")]
    public FormulaHolderTime MaxOnTime
    {
      get => m_oMaxOnTime;
      set => m_oMaxOnTime.CopyFrom(value);
    }

    [XmlAttribute("source-fault-type")]
    public string SourceFaultType { get; set; }

    [XmlAttribute("measurement-name")]
    public string MeasurementName { get; set; }

    protected FormulaHolderPriSec m_oTimerStartValue = new FormulaHolderPriSec();

    [XmlIgnore]
    public override string CharacteristicName => TestTimeCharacteristicInfo?.CharacteristicName;

    public override void CopyCharacteristic(ResponseTestBase oTest)
    {
      var oInfo = oTest.TestTimeCharacteristicInfo;
      if (oInfo != null)
      {
        TestTimeCharacteristicInfo?.CopyCharacteristic(oInfo);
      }
    }


    [XmlIgnore]
    public override EFunctionType CharacteristicType => EFunctionType.Frequency;

    public ResponseTestRampTimedSmooth()
      : base()
    {
      AddActionParameter(m_oTimerStartValue, nameof(TimerStartValue));
      AddActionParameter(m_oMaxOnTime, nameof(MaxOnTime));


      // The base ExpectedValue setter replaces the instance and fixes its symbol, so this must run
      // before the TestPoint is built; otherwise the point would hold the original expected value.
      ExpectedValue = new ExpectedValue(true);
      m_oTestPoint = new TestPoint(m_oTimerStartValue, m_oExpectedValue);
    }

    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        this.m_oExpectedValue.PSConverter = value.TypeConverter(ResultType);
        // After the base converters are applied, the test point gets converters for both its value
        // type and the Time result type.
        this.m_oTestPoint.SetConverters(value, ValueType, ResultType,false);

      }
    }

    protected override void UpdateActionType()
    {
      base.UpdateActionType();
      // The timer start value is named after the ramped action quantity and uses its units, while
      // the expected value below is shown in seconds; the cast throws if the expected value's
      // holder is not a FormulaHolderTime.
      m_oTimerStartValue.Name = F6.LocalizedStrings.SR.Action_TimerStartValue(ActionTypeName);
      m_oTimerStartValue.Units = ActionTypeUnits;

      ((Units.FormulaHolderTime)m_oExpectedValue.Value).DisplayUnits = Obsaro.Infrastructure.EDisplayUnitsTime.Seconds;
      
    }



    public override ETestPointType ResultType
    {
      get
      {
        return (ETestPointType.Time);

      }
    }

    public override void SetupDetailedConfig(ProtestDetailedConfiguration oConfig)
    {
      // IsTimerMacro is set after the base setup so the base call cannot overwrite it.
      base.SetupDetailedConfig(oConfig);
      //no extra info needed
      oConfig.IsTimerMacro = true;
    }

    public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
    {
      EResultOperation eOp = EResultOperation.Undefined;
      double dTimerValue = 0;
      
      if (bHasSourceError)
      {
        eOp = EResultOperation.SourceError;
      }
      else
      {
        eOp = ParentTest.TimerOperation(oMeas.TimerStatus, iFinalState);
        // With a source error the timer value stays 0; otherwise the hardware timer value is
        // divided by HardwareConstants.CONV_S_TO_US before it becomes the point's result.
        dTimerValue = oMeas.TimerValue / HardwareConstants.CONV_S_TO_US;///change to f6 time scale
      }

      return CreatePrimaryResultForPoint(ixPoint, dTimerValue, eOp, dAbsMinTolerance);
    }
  }
}
