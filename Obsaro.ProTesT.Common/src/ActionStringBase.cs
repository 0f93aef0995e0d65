/*
 * Supplies the label and unit texts used to build action condition rows, by passing fixed resource
 * keys to the inherited GetResourceText. The abstract base holds texts that read the same for
 * every quantity. Its virtual members that name the quantity itself return an empty string until
 * one of the four subclasses (current, voltage, frequency or phase) overrides them.
 * DobActionCondition picks one subclass from its action type, and the condition classes read these
 * properties while filling their rows. A member that a subclass leaves alone therefore gives an
 * empty label for that type.
 */
namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Each getter performs its lookup again on every read; no text is cached here.
    /// </summary>
    public abstract class ActionStringBase : CommonBase
    {
        /// <summary>
        /// Virtual with an empty default because the label names the quantity being offset;
        /// ActionStringI, V, F and Ph all override it.
        /// </summary>
        public virtual string AcLblOffsetValue { get { return string.Empty; } }
        public string AcLblOffsetDuration { get { return GetResourceText("aclblOffsetDuration"); } }

        public string AcLblMaxOnTime { get { return GetResourceText("aclblMaxOnTime"); } }

        public string AcLblPulseDuration { get { return GetResourceText("aclblPulseDuration"); } }
        public string AcLblWait { get { return GetResourceText("aclblWait"); } }
        public string AcLblDeltaTime { get { return GetResourceText("aclblDeltaTime"); } }
        public string AcLblPlusMinusRampRate { get { return GetResourceText("aclblPlusMinusRampRate"); } }
        public string AcLblRamp1Rate { get { return GetResourceText("aclblRamp1Rate"); } }
        public string AcLblRamp2Rate { get { return GetResourceText("aclblRamp2Rate"); } }
        public string AcLblRamp1Limit { get { return GetResourceText("aclblRamp1Limit"); } }
        public string AcLblRamp2Limit { get { return GetResourceText("aclblRamp2Limit"); } }
        public string AcLblDeltaTime1 { get { return GetResourceText("aclblDeltaTime1"); } }
        public string AcLblDeltaTime2 { get { return GetResourceText("aclblDeltaTime2"); } }

        public string AcLblResetTime { get { return GetResourceText("aclblResetTime"); } }
        public string AcLblTimeDial { get { return GetResourceText("aclblTimeDial"); } }

        /// <summary>
        /// Read by DobActionCondition.InsertPhaseCompensation together with AcUnitsDeg for the row
        /// it inserts.
        /// </summary>
        public string AcLblPhaseCompensationAngle { get { return GetResourceText("aclblPhaseCompensationAngle"); } }
        public string AcLblLrTimeConstant { get { return GetResourceText("aclblLrTimeConstant"); } }
        public string AcLblActionOffset { get { return GetResourceText("aclblActionOffset"); } }
        public string AcLblActionLimit { get { return GetResourceText("aclblActionLimit"); } }
        /// <summary>
        /// The same key is used by ActionStringI and ActionStringV for AcLblSettingValue, so both
        /// properties read the same text for those types.
        /// </summary>
        public string AcLblTapValue { get { return GetResourceText("aclblTapValue"); } }

        //ANGLE Actions
        public string AcLblLineAngle { get { return GetResourceText("aclblLineAngle"); } }
        public string AcLblDurationOfLineAngle { get { return GetResourceText("aclblDurationOfLineAngle"); } }
        public string AcLblDeltaAngle { get { return GetResourceText("aclblDeltaAngle"); } }
        public string AcLblAngleLimit { get { return GetResourceText("aclblAngleLimit"); } }
        
        /// <summary>
        /// From here the virtual members default to an empty string, and a type that does not
        /// override one shows a blank label. ActionStringPh overrides only AcLblTestValue and
        /// AcLblSettingValue among these, so for example AcLblValueLimit reads empty for phase
        /// conditions.
        /// </summary>
        public virtual string AcLblTestValue { get { return string.Empty; } }
        public virtual string AcLblValueLimit { get { return string.Empty; } }
        public virtual string AcLblPlusMinusDeltaValue { get { return string.Empty; } }
        public virtual string AcLblInitialValue { get { return string.Empty; } }
        /// <summary>
        /// Only ActionStringF overrides this, so a timer start row gets a blank label for current,
        /// voltage and phase.
        /// </summary>
        public virtual string AcLblTimerStartValue { get { return string.Empty; } }
        public virtual string AcLblDeltaValue { get { return string.Empty; } }
        /// <summary>
        /// AcLblDeltaValue1 and AcLblDeltaValue2 are overridden by ActionStringI and ActionStringV
        /// only, so DobDrampActionCondition rows under frequency or phase carry empty labels for
        /// them.
        /// </summary>
        public virtual string AcLblDeltaValue1 { get { return string.Empty; } }
        public virtual string AcLblDeltaValue2 { get { return string.Empty; } }
        public virtual string AcLblSettingValue { get { return string.Empty; } }
        /// <summary>
        /// Overridden by ActionStringI and ActionStringV only, like the ramp start label below.
        /// </summary>
        public virtual string AcLblMaxTimeOfInitialValue { get { return string.Empty; } }
        public virtual string AcLblRampStartValue { get { return string.Empty; } }
        /// <summary>
        /// These five are virtual but already return resource text, so a subclass may replace them;
        /// none of the four subclasses here does.
        /// </summary>
        public virtual string AcLblSlipFrequency { get { return GetResourceText("aclblSlipFrequency"); } }
        public virtual string AcLblInitialPhaseOffset { get { return GetResourceText("aclblInitialPhaseOffset"); } }
        public virtual string AcLblSynchronizationAttempts { get { return GetResourceText("aclblSynchronizationAttempts"); } }
        public virtual string AcLblAdvanceTime { get { return GetResourceText("aclblAdvanceTime"); } }
        public virtual string AcLblOutputOperateTime { get { return GetResourceText("aclblOutputOperateTime"); } }

        /// <summary>
        /// Unit texts do not depend on the quantity and are fixed here; AcUnitsValue at the end is
        /// the one unit that varies by subclass.
        /// </summary>
        public string AcUnitsCycles { get { return GetResourceText("unitCycles"); } }
        public string AcUnitsMSecs { get { return GetResourceText("unitMSecs"); } }
        public string AcUnitsHzPerSec { get { return GetResourceText("unitHzPerSec"); } }
        public string AcUnitsSec { get { return GetResourceText("unitSec"); } }
        public string AcUnitsDeg { get { return GetResourceText("unitDeg"); } }
        public string AcUnitsPercPreset { get { return GetResourceText("unitPercPreset"); } }
        public string AcUnitsXTap { get { return GetResourceText("unitXTap"); } }
        public string AcUnitsPercTap { get { return GetResourceText("unitPercTap"); } }
        /// <summary>
        /// Quantity unit used for offset, limit and delta rows. It is empty unless overridden, and
        /// ActionStringPh maps it to the same key as AcUnitsDeg.
        /// </summary>
        public virtual string AcUnitsValue { get { return string.Empty; } }
    }

    /// <summary>
    /// Current variant: every empty virtual of the base except AcLblTimerStartValue gets a
    /// current-specific key, and the unit is the amps text.
    /// </summary>
    public class ActionStringI : ActionStringBase
    {
        public override string AcLblOffsetValue { get { return GetResourceText("aclblOffsetCurrent"); } }
        public override string AcLblTestValue { get { return GetResourceText("aclblTestCurrent"); } }
        public override string AcLblValueLimit { get { return GetResourceText("aclblCurrentLimit"); } }
        public override string AcLblPlusMinusDeltaValue { get { return GetResourceText("aclblPlusMinusDeltaCurrent"); } }
        public override string AcLblInitialValue { get { return GetResourceText("aclblInitialCurrent"); } }
        public override string AcLblDeltaValue { get { return GetResourceText("aclblDeltaCurrent"); } }
        public override string AcLblDeltaValue1 { get { return GetResourceText("aclblDeltaCurrent1"); } }
        public override string AcLblDeltaValue2 { get { return GetResourceText("aclblDeltaCurrent2"); } }
        /// <summary>
        /// Reuses the base's tap value key, so this reads the same text as AcLblTapValue.
        /// </summary>
        public override string AcLblSettingValue { get { return GetResourceText("aclblTapValue"); } }
        public override string AcLblMaxTimeOfInitialValue { get { return GetResourceText("aclblMaxTimeOfInitialCurrent"); } }
        public override string AcLblRampStartValue { get { return GetResourceText("aclblRampStartCurrent"); } }
        public override string AcUnitsValue { get { return GetResourceText("unitAmps"); } }
    }

    /// <summary>
    /// Voltage variant, mirroring ActionStringI member for member with voltage keys and the volts
    /// unit.
    /// </summary>
    public class ActionStringV : ActionStringBase
    {
        public override string AcLblOffsetValue { get { return GetResourceText("aclblOffsetVoltage"); } }
        public override string AcLblTestValue { get { return GetResourceText("aclblTestVoltage"); } }
        public override string AcLblValueLimit { get { return GetResourceText("aclblVoltageLimit"); } }
        public override string AcLblPlusMinusDeltaValue { get { return GetResourceText("aclblPlusMinusDeltaVoltage"); } }
        public override string AcLblInitialValue { get { return GetResourceText("aclblInitialVoltage"); } }
        public override string AcLblDeltaValue { get { return GetResourceText("aclblDeltaVoltage"); } }
        public override string AcLblDeltaValue1 { get { return GetResourceText("aclblDeltaVoltage1"); } }
        public override string AcLblDeltaValue2 { get { return GetResourceText("aclblDeltaVoltage2"); } }
        public override string AcLblSettingValue { get { return GetResourceText("aclblTapValue"); } }
        public override string AcLblMaxTimeOfInitialValue { get { return GetResourceText("aclblMaxTimeOfInitialVoltage"); } }
        public override string AcLblRampStartValue { get { return GetResourceText("lblRampStartVoltage"); } }
        public override string AcUnitsValue { get { return GetResourceText("unitVolts"); } }
    }

    /// <summary>
    /// Frequency variant: overrides seven labels and the unit. The initial value, second-stage
    /// delta, max time and ramp start labels stay empty. It is the only variant with a timer start
    /// label, and DobLrampActionCondition tests for this type to switch its delta time to
    /// milliseconds.
    /// </summary>
    public class ActionStringF : ActionStringBase
    {
        public override string AcLblOffsetValue { get { return GetResourceText("aclblOffsetFrequency"); } }
        public override string AcLblTestValue { get { return GetResourceText("aclblTestFrequency"); } }
        public override string AcLblPlusMinusDeltaValue { get { return GetResourceText("aclblPlusMinusDeltaFrequency"); } }
        public override string AcLblValueLimit { get { return GetResourceText("aclblFrequencyLimit"); } }
        public override string AcLblTimerStartValue { get { return GetResourceText("aclblTimerStartF"); } }
        public override string AcLblDeltaValue { get { return GetResourceText("aclblDeltaFrequency"); } }
        public override string AcLblSettingValue { get { return GetResourceText("aclblSetPoint"); } }
        public override string AcUnitsValue { get { return GetResourceText("unitHz"); } }
    }

    /// <summary>
    /// Phase variant: supplies only the offset, test and setting labels plus the degree unit, so
    /// limit, delta and the other quantity labels read empty for phase conditions.
    /// </summary>
    public class ActionStringPh : ActionStringBase
    {
        public override string AcLblOffsetValue { get { return GetResourceText("aclblOffsetPhase"); } }
        public override string AcLblTestValue { get { return GetResourceText("aclblTestPhase"); } }
        public override string AcLblSettingValue { get { return GetResourceText("aclblMTAValue"); } }
        public override string AcUnitsValue { get { return GetResourceText("unitDeg"); } }
    }
}
