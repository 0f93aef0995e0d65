/*
 * Models an asynchronous synchronising test in which the sources slip in frequency against the
 * relay. The measured operate time is turned into the phase angle at which closing would happen.
 * Five extra timing parameters go into the action parameter list at fixed positions. Each run
 * reports two points: the angle at point 0 and the time at point 1. All time and angle conversions
 * depend on SyncCycle, which comes from the slip frequency. UpdateActionParameters sets the slip
 * frequency, so it must run before SyncCycle means anything.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
    public class ResponseTestAsynch : ResponseTestSingle
    {
        #region Parameter Definitions

        /// <summary>
        /// Setters on these holders copy into the existing instance, so the object registered by
        /// InsertActionParameter in the constructor stays the one in use.
        /// </summary>
        private FormulaHolder<double> m_oSlipFrequency = new FormulaHolder<double>(
            LocalizedStrings.SR.Action_SlipFrequency,
            LocalizedStrings.SR.EActionType_Freq_Units_SYMBOL);

        private FormulaHolder<double> m_oInitialPhaseOffset = new FormulaHolder<double>(
            LocalizedStrings.SR.Action_InitialPhaseOffset,
            LocalizedStrings.SR.EActionType_Phase_Units_SYMBOL);

        private FormulaHolder<double> m_oSyncAttempts = new FormulaHolder<double>(
            LocalizedStrings.SR.Action_SyncAttempts,
            string.Empty);

        private FormulaHolderTime m_oCBClosingTime = new FormulaHolderTime(
            LocalizedStrings.SR.Action_CBClosingTime);

        private FormulaHolderTime m_oOutputOperateTime = new FormulaHolderTime(
            LocalizedStrings.SR.Action_OutputOperateTime);

        /// <summary>
        /// Expected phase angle for result point 0. Its tolerance is forced to Absolute in the
        /// constructor and again after deserialization, because UpdateToleranceValues casts it to
        /// TolerancesAbsolute.
        /// </summary>
        private ExpectedValue m_oExpectedAngle = new ExpectedValue(false);

        #endregion

        #region Properties

        [XmlElement("slip-frequency")]
        public FormulaHolder<double> SlipFrequency
        {
            get { return m_oSlipFrequency; }
            set { m_oSlipFrequency.CopyFrom(value); }
        }

        [XmlElement("initial-phase-offset")]
        public FormulaHolder<double> InitialPhaseOffset
        {
            get { return m_oInitialPhaseOffset; }
            set { m_oInitialPhaseOffset.CopyFrom(value); }
        }

        [XmlElement("sync-attempts")]
        public FormulaHolder<double> SyncAttempts
        {
            get { return m_oSyncAttempts; }
            set { m_oSyncAttempts.CopyFrom(value); }
        }

        [XmlElement("CB-closing-time")]
        public FormulaHolderTime CBClosingTime
        {
            get { return m_oCBClosingTime; }
            set { m_oCBClosingTime.CopyFrom(value); }
        }

        [XmlElement("output-operate-time")]
        public FormulaHolderTime OutputOperateTime
        {
            get { return m_oOutputOperateTime; }
            set { m_oOutputOperateTime.CopyFrom(value); }
        }

        [XmlElement("expected-angle")]
        public ExpectedValue ExpectedAngle {
            get { return m_oExpectedAngle; }
            // Unlike the other setters, this swaps in the new instance and attaches it to the
            // current formula context.
            set { FormulaContextSupport.UpdateProperty(ref m_oExpectedAngle, value, m_oContext); }
        }
        public override int NumResultPoints
        {
            get { return 2; }
        }
        
        /// <summary>
        /// Point 0 is the derived angle. Every other index, in practice point 1 (the time), takes
        /// the base class's type.
        /// </summary>
        public override ETestPointType GetResultTypeForPoint(int ixPoint)
        {
            if (ixPoint == 0)
                return ETestPointType.Angle;
            else
                return base.GetResultTypeForPoint(ixPoint);
        }
        #endregion
        
        #region Constructor
        public ResponseTestAsynch()
        {
            ActionType = EActionType.Freq;
            CanVarySource = ECanVarySource.Any;
            EnableTimer = true;

            // The Expected Angle tolerance is an unconventional "Phase" type of tolerance...
            ExpectedAngle.ToleranceType = ETolerance.Absolute;
            // Replaces the holder's symbol with a fixed name, so formulas can refer to this
            // expected angle as CurrentExpectedValue.
            m_oExpectedAngle.Value.SetFixedSymbol("CurrentExpectedValue");

            // Positions 3 to 7 place these parameters after the ones the base class already
            // registered, in this order.
            InsertActionParameter(3, m_oSlipFrequency, "SlipFrequency");
            InsertActionParameter(4, m_oInitialPhaseOffset, "InitialPhaseOffset");
            InsertActionParameter(5, m_oSyncAttempts, "SyncAttempts");
            InsertActionParameter(6, m_oCBClosingTime, "CBClosingTime");
            InsertActionParameter(7, m_oOutputOperateTime, "OutputOperateTime");
        }
  
        #endregion

        #region Serialization

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // Reapplied after loading, so a saved file cannot leave the angle tolerance as Percent
            // and break the cast in UpdateToleranceValues.
            m_oExpectedAngle.ToleranceType = ETolerance.Absolute;
        }

        #endregion

        #region Formulae Updates

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts
            (
                oContext,
                m_oExpectedAngle
            );
        }
        #endregion

        #region Converter-Releated Methods
        public override Obsaro.F6.Util.CombinedConverters Converters
        {
            set
            {
                base.Converters = value;
                // The angle's converter is chosen from ResultType, so it has to be refreshed
                // whenever a new converter set is assigned.
                m_oExpectedAngle.PSConverter = value.TypeConverter(ResultType);
            }
        }
        #endregion

        #region Report-Related Methods
        public override string Description
        {
            get { return LocalizedStrings.SR.EProtestGRT_ASYNCH_TXT; }
        }
        
        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            // Index 0 returns the angle expectation and index 1 the time expectation, matching
            // GetResultTypeForPoint.
            switch (ixPoint)
            {
                case 0:
                    return m_oExpectedAngle;
                case 1:
                    return m_oTestPoint.Expected;
                default:
                    throw new ArgumentException("point index must be 0 or 1 for autosynch tests");
            }
        }

        #endregion

        #region Protocol-Related Methods
        
        public override void ConfigureSource(PtDetailedSrcCfg oCfg, int ixSource)
        {
            // Sources that vary in phase are not preset, and sources that vary in frequency follow
            // the base frequency set in the Action state.
            oCfg.Preset = !IsPhaseVaryingSource(ixSource);
            oCfg.UseBaseFrequency = IsFrequencyVaryingSource(ixSource);
        }
        
        protected override void ConfigureAction
        (
            ProtestInputReportState oStateMsg,
            EResponseTestState eState,
            bool bInherit,
            int ixPoint
        )
        {
            base.ConfigureAction(oStateMsg, eState, bInherit, ixPoint);

            switch (eState)
            {
                case EResponseTestState.Offset:
                    {
                        for (int ixSource = 0; ixSource < m_oTest.Sources.Count; ixSource++)
                        {
                            if (IsPhaseVaryingSource(ixSource))
                            {
                                // Scaled by 1e6 and rounded to an integer. An offset of 30.5 adds
                                // 30500000 to each phase-varying source's phase value.
                                oStateMsg.SourceStates[ixSource].Phase.Value +=
                                    (int)Math.Round(1e6 * m_oInitialPhaseOffset.CurrentValue);
                                // Doesn't take into account a and c phase offsets, or type of source
                            }
                        }
                    }
                    break;
                case EResponseTestState.Action:
                    // The test value is the source frequency, scaled the same way. For example,
                    // 49.8 becomes 49800000.
                    oStateMsg.BaseFrequency.Set((int)Math.Round(1e6 * TestValue.CurrentValue));
                    break;
            }
        }

        protected override double GetPrimaryTimerValue(PtTimerResult oPrimaryTimerResult)
        {
            // Folds the raw timer reading into the time left until the next slip-cycle boundary,
            // after shifting by the initial phase. With slip 0.5 Hz, SyncCycle is 2 s. With an
            // offset that normalizes to 90°, the factor is 0.75. A reading of 3.2 s becomes 1.7,
            // the cycle count is floor(0.85)+1 = 1, and the result is 2 - 1.7 = 0.3 s. The result
            // always lies in (0, SyncCycle].
            double dTimerResult = base.GetPrimaryTimerValue(oPrimaryTimerResult);
            dTimerResult -= NormalizedPhaseFactor * SyncCycle;
            int nCycleCount = (int)Math.Floor(dTimerResult / SyncCycle) + 1;
            dTimerResult = SyncCycle * nCycleCount - dTimerResult;

            return dTimerResult;
        }

        protected override ResultInfoBase CreatePrimaryResultForPoint
        (
            int ixPoint,
            double dfFinalValue,
            EResultOperation eResultOp,
            double dAbsMinTolerance
        )
        {
            // The dAbsMinTolerance gets passed into ResultInfoValue.Set() basically for 'serial stage' use only.
            ResultInfoBase oTimeResult = base.CreatePrimaryResultForPoint(1, dfFinalValue, eResultOp, dAbsMinTolerance);

            ResultInfoBase oAngleResult = DeriveAngleResult((ResultInfoValue)oTimeResult);
            
            // The time result is appended to the current run as a separate test point. The angle
            // result returned below then serves as the caller's primary result.
            TestPointResult oTestPoint = new TestPointResult();
            oTestPoint.PrimaryResult = oTimeResult;
            m_oTest.CurrentTestRun.TestPointResults.Add(oTestPoint);

            return oAngleResult;
        }

        private ResultInfoBase DeriveAngleResult(ResultInfoValue oTimeResult)
        {
            ResultInfoValue oAngleResult = new ResultInfoValue();
            double dActualAngle = 0.0;
            
            // Outcomes other than Operation keep an actual angle of 0 but still carry the
            // operation outcome.
            if (oTimeResult.Operation == EResultOperation.Operation)
                dActualAngle = TimeToAngle(oTimeResult.Actual);

            oAngleResult.Set(oTimeResult.Operation, dActualAngle, m_oExpectedAngle, 0.0, 0.0, true);

            return oAngleResult;
        }
        
        #endregion
        
        #region Formula Events

        /// <summary>
        /// A user may have changed the slip frequency, therefore we must
        /// recalculate the appropriate frequency.
        /// </summary>
        public void UpdateActionParameters()
        {
            // Slip is the relay nominal frequency minus the test frequency. For example, 50 - 49.8
            // gives 0.2 Hz, so SyncCycle is 5 s. With 3 attempts and an offset that normalizes to
            // 0, the mask time is round(5 × (2 + 1)) = 15 and MaxOnTime is 16.
            m_oSlipFrequency.CurrentValue = ParentTest.RelayNominalFrequency - m_oTestPoint.Value.CurrentValue;
            double SyncAttempts = m_oSyncAttempts.CurrentValue;
            // Attempt counts below 1 are not reduced, so the value never goes negative before the
            // phase factor is added.
            if (SyncAttempts >= 1.0)
                SyncAttempts--;
            SyncAttempts += NormalizedPhaseFactor;
            double dMaskOnTime = Math.Round(SyncCycle * SyncAttempts, 0);
            m_oMaxOnTime.CurrentValue = dMaskOnTime + 1;
        }

        /// <summary>
        /// Update the Expected values when the primary expected tab has changed.
        /// </summary>
        /// <param name="bHoldAsyncTimeConstant"></param>
        public void UpdateExpectedValues(bool bHoldAsyncTimeConstant)
        {
            // Whichever side is held constant is the source, and the other is recomputed from it.
            // Clearing the formula leaves the recomputed value fixed.
            if (bHoldAsyncTimeConstant)
            {
                ExpectedAngle.Value.SetCurrentValueAndClearFormula(TimeToAngle(TestPoint.Expected.Value.CurrentValue));
            }
            else
            {
                TestPoint.Expected.Value.SetCurrentValueAndClearFormula(AngleToTime(ExpectedAngle.Value.CurrentValue));
            }
        }

        /// <summary>
        /// Update the Expected tolerance values when the primary expected tolerance tab has changed.
        /// </summary>
        /// <param name="bHoldAsyncTimeConstant"></param>
        /// <param name="bMinus"></param>
        public void UpdateToleranceValues(bool bHoldAsyncTimeConstant, bool bMinus)
        {
            if (bHoldAsyncTimeConstant)
            {
                TolerancesAbsolute oAngleTolerance = (TolerancesAbsolute)ExpectedAngle.Tolerance;
                if (TestPoint.Expected.ToleranceType == ETolerance.Absolute)
                {
                    // Angle/Phase Absolute tolerances won't be effected by an change in Slip.
                    if (bMinus)
                    {
                        // Tolerances are widths, so a zero offset is used and the closing-time
                        // offset cancels out.
                        oAngleTolerance.Minus.SetCurrentValueAndClearFormula(
                            TimeToAngle(TestPoint.Expected.Tolerance.ToleranceMinus, 0.0));
                    }
                    else
                    {
                        oAngleTolerance.Plus.SetCurrentValueAndClearFormula(
                            TimeToAngle(TestPoint.Expected.Tolerance.TolerancePlus, 0.0));
                    }
                }
                else
                {
                    // Angle/Phase Percent tolerances will be effected by an change in Slip.
                    double dPrimaryNominal = TestPoint.Expected.Value.CurrentValue;
                    if (bMinus)
                    {
                        // A percent time tolerance is first made absolute against the nominal
                        // time. With 5 % of 0.4 s the width is 0.02 s, which at SyncCycle 2 s
                        // becomes 360 × 0.02 / 2 = 3.6°.
                        oAngleTolerance.Minus.SetCurrentValueAndClearFormula(
                            TimeToAngle((0.01 * TestPoint.Expected.Tolerance.ToleranceMinus * dPrimaryNominal), 0.0));
                    }
                    else
                    {
                        oAngleTolerance.Plus.SetCurrentValueAndClearFormula(
                            TimeToAngle((0.01 * TestPoint.Expected.Tolerance.TolerancePlus * dPrimaryNominal), 0.0));
                    }
                }
            }
            else
            {
                if (TestPoint.Expected.ToleranceType == ETolerance.Absolute)
                {
                    TolerancesAbsolute oTimeTolerance = (TolerancesAbsolute)TestPoint.Expected.Tolerance;
                    if (bMinus)
                    {
                        oTimeTolerance.Minus.SetCurrentValueAndClearFormula(
                            AngleToTime(ExpectedAngle.Tolerance.ToleranceMinus, 0.0));
                    }
                    else
                    {
                        oTimeTolerance.Plus.SetCurrentValueAndClearFormula(
                            AngleToTime(ExpectedAngle.Tolerance.TolerancePlus, 0.0));
                    }
                }
                else
                {
                    double dPrimaryNominal = TestPoint.Expected.Value.CurrentValue;
                    TolerancesPercent oAngleTolerance = (TolerancesPercent)TestPoint.Expected.Tolerance;
                    if (bMinus)
                    {
                        // Reverse of the case above: the angle width becomes a time width, then a
                        // percentage of the nominal time. For example, 3.6° gives 0.02 s, which
                        // against 0.4 s is 5 %.
                        oAngleTolerance.Minus.SetCurrentValueAndClearFormula(
                            100.0 * AngleToTime(ExpectedAngle.Tolerance.ToleranceMinus, 0.0) / dPrimaryNominal);
                    }
                    else
                    {
                        oAngleTolerance.Plus.SetCurrentValueAndClearFormula(
                            100.0 * AngleToTime(ExpectedAngle.Tolerance.TolerancePlus, 0.0) / dPrimaryNominal);
                    }
                }
            }
        }
        #endregion

        #region Support Methods

        /// <summary>
        /// Fraction of a cycle still to go from the initial offset. An offset of 90° gives 0.75,
        /// and an offset of 0° gives 1.0.
        /// </summary>
        private double NormalizedPhaseFactor
        {
            get
            {
                double theta = m_oInitialPhaseOffset.CurrentValue;
                theta = Obsaro.Util.Complex.Polar.Deg.Normalize(theta);
                return 1.0 - theta / 360.0;
            }
        }

        /// <summary>
        /// Period of one slip cycle, in seconds. A slip of -0.25 Hz gives 4 s, and the sign is
        /// ignored. A zero slip returns 0 rather than dividing.
        /// </summary>
        private double SyncCycle
        {
            get
            {
                double Freq = Math.Abs(m_oSlipFrequency.CurrentValue);
                double SyncCycle = 0.0;

                if (Freq != 0.0)
                    SyncCycle = 1.0 / Freq;

                return SyncCycle;
            }
        }

        /// <summary>
        /// The offset is the breaker closing time minus the output operate time. With 0.1 s and
        /// 0.02 s the offset is 0.08 s, and a time of 0.58 s at SyncCycle 2 s maps to 90°.
        /// </summary>
        public double TimeToAngle(double dTime)
        {
            return TimeToAngle(dTime, m_oCBClosingTime.CurrentValueInSeconds -
                                      m_oOutputOperateTime.CurrentValueInSeconds);
        }
        private double TimeToAngle(double dTime, double dOffset)
        {
            return 3.6e2 * (dTime - dOffset) / SyncCycle;   //  dTime/SyncCycle*360
        }
        /// <summary>
        /// Inverse of TimeToAngle. With the same numbers, 90° gives 90 × 2 / 360 + 0.08 = 0.58 s.
        /// </summary>
        public double AngleToTime(double dAngle)
        {
            return AngleToTime(dAngle, m_oCBClosingTime.CurrentValueInSeconds -
                                       m_oOutputOperateTime.CurrentValueInSeconds);
        }
        private double AngleToTime(double dAngle, double dOffset)
        {
            return dAngle * SyncCycle / 3.6e2 + dOffset;
        }
        #endregion
    }
}
