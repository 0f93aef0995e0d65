/*
 * Defines an inductive-pickup ramp test whose levels are set relative to a tap value and which
 * yields three result points. The initial value is entered as a multiple of the tap and the ramp
 * start as a percentage of it. GetActionAmplitude and GetLimitValue multiply both by the tap
 * before ConfigureAction, MakeAction and ValidateRamp use them. MakeAction builds an amplitude
 * double ramp: the first ramp gets the negated first delta, and the second gets the computed limit
 * and the second delta. ProcessResults turns the one action result into three points, returning
 * the midpoint of dropout and pickup as point 0 and adding dropout and pickup to the current test
 * run as points 1 and 2.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Protocol;
using Obsaro.F6.Util;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Validations;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampIndPickup : ResponseTestRampStepped
    {
        protected readonly FormulaHolderPriSec m_oTapValue = new FormulaHolderPriSec()
        {
            Name = SR.Action_TapValue
        };
        protected readonly FormulaHolderPriSec m_oDeltaValue2 = new FormulaHolderPriSec();
        protected readonly FormulaHolderTime m_oDeltaTime2 = new FormulaHolderTime(SR.Action_DeltaValue(SR.Time, " #2"), EDisplayUnitsTime.Cycles);

        /// <summary>
        /// These are the expected results for points 1 and 2; the constructor sets both to expect
        /// Operation.
        /// </summary>
        private ExpectedValue m_oExpectedValueDropout = new ExpectedValue(false);
        private ExpectedValue m_oExpectedValuePickup = new ExpectedValue(false);

        [XmlElement("tap-value")]
        public FormulaHolderPriSec TapValue
        {
            get { return m_oTapValue; }
            set { m_oTapValue.CopyFrom(value); }
        }

        [XmlElement("delta-value-2")]
        public FormulaHolderPriSec DeltaValue2
        {
            get { return m_oDeltaValue2; }
            set { m_oDeltaValue2.CopyFrom(value); }
        }

        [XmlElement("delta-time-2")]
        public FormulaHolderTime DeltaTime2
        {
            get { return m_oDeltaTime2; }
            set { m_oDeltaTime2.CopyFrom(value); }
        }

        [XmlElement("expected-value-dropout")]
        public ExpectedValue ExpectedValueDropout
        {
            get { return m_oExpectedValueDropout; }
            set { m_oExpectedValueDropout = value; }
        }

        [XmlElement("expected-value-pickup")]
        public ExpectedValue ExpectedValuePickup
        {
            get { return m_oExpectedValuePickup; }
            set { m_oExpectedValuePickup = value; }
        }

        /// <summary>
        /// Exposes the inherited offset duration under this name; XmlIgnore keeps this alias out of
        /// XML serialization.
        /// </summary>
        [XmlIgnore]
        public FormulaHolderTime MaxTimeOfInitial
        {
            get { return m_oOffsetDuration; }
        }

        public override int NumResultPoints
        {
            get { return 3; }
        }

        public override ERampMode RampMode
        {
            get { return ERampMode.IndPickup; }
        }

        public ResponseTestRampIndPickup()
        {
            // The offset duration, which here acts as the maximum time of the initial value, is
            // stored in seconds.
            m_oOffsetDuration.StoredUnits = EDisplayUnitsTime.Seconds;

            m_oExpectedValueDropout.Operation = EResultExpected.Operation;
            m_oExpectedValuePickup.Operation = EResultExpected.Operation;

            // Index 4 refers to the inherited parameter list before the inserts. TapValue then
            // becomes the first parameter and shifts later entries by one, so index 3 for
            // LimitValue is counted with TapValue in place. Reordering these calls changes which
            // parameter is removed and where the others land.
            RemoveActionParameter(4);
            InsertActionParameter(0, m_oTapValue, "TapValue");
            InsertActionParameter(3, m_oLimitValue, "LimitValue");
            AddActionParameter(m_oDeltaValue2, "DeltaValue2");
            AddActionParameter(m_oDeltaTime2, "DeltaTime2");
        }

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oExpectedValueDropout, m_oExpectedValuePickup );
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();
            string eActionTypeName = ActionTypeName;
            m_oDeltaValue.Name = SR.Action_DeltaValue(eActionTypeName, " #1");
            m_oDeltaValue2.Name = SR.Action_DeltaValue( eActionTypeName, " #2" );
            m_oDeltaValue2.Units = m_oDeltaValue.Units;
            m_oDeltaTime.Name = SR.Action_DeltaValue(SR.Time, " #1");
            m_oOffsetValue.Name = SR.Action_InitialValue(eActionTypeName);
            // Order matters: the tap takes the action-type units before the offset value is
            // relabelled as a multiple of the tap. With units A, the tap is shown in A and the
            // initial value in X Tap.
            m_oTapValue.Units = m_oOffsetValue.Units;
            m_oOffsetValue.Units = "X Tap";
            m_oOffsetDuration.Name = SR.Action_MaxInitialTime(eActionTypeName); 
            // The symbol ends in Current for current actions and in Voltage for every other action
            // type.
            m_oOffsetDuration.SetFixedSymbol("MaxTimeOfInitial" + (m_eActionType == EActionType.Current ? "Current" : "Voltage"));
            m_oLimitValue.Name = SR.Action_RampStart(eActionTypeName);
            // The ramp start is entered as a percentage of the tap, which GetLimitValue turns back
            // into an absolute level.
            m_oLimitValue.Units = "% Tap";
        }

        public override CombinedConverters Converters
        {
            set
            {
                base.Converters = value;
                m_oDeltaValue2.PSConverter = value.TypeConverter(ActionValueType);
                m_oTapValue.PSConverter = value.TypeConverter(ActionValueType);
                m_oExpectedValueDropout.PSConverter = value.TypeConverter(ResultType);
                m_oExpectedValuePickup.PSConverter = value.TypeConverter(ResultType);
                // Offset and limit are ratios of the tap, so they are set last and end up with the
                // unitless converter, while the tap and the second delta carry real units.
                m_oOffsetValue.PSConverter = value.UnitlessConverter;
                m_oLimitValue.PSConverter = value.UnitlessConverter;
            }
        }

        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            // Point 0 is the primary result, 1 dropout and 2 pickup, matching NumResultPoints of
            // 3; any other index throws.
            switch(ixPoint)
            {
                case 0: return ExpectedValue;
                case 1: return ExpectedValueDropout;
                case 2: return ExpectedValuePickup;
                default:
                    throw new ArgumentException("point index must be 0, 1 or 2 for inductive pickup tests");
            }
        }

        public override double GetActionAmplitude(int ixPoint)
        {
            // The initial value is a multiple of the tap: initial 2 with tap 5 gives 10, and every
            // point gets that same value.
            return m_oOffsetValue.CurrentValue * m_oTapValue.CurrentValue;
        }

        protected override double GetLimitValue()
        {
            // The ramp start is a percentage of the tap: 80 with tap 5 gives 80 × 5 / 100 = 4.
            return m_oLimitValue.CurrentValue * m_oTapValue.CurrentValue / 100;
        }

        protected override void ConfigureAction(ProtestInputReportState oStateMsg,
            EResponseTestState eState, bool bInherit, int ixPoint)
        {
            // After the base configuration, the offset state drives the tap-scaled initial value
            // and the action state the tap-scaled ramp start, both with 0 as the last argument.
            // Fixed negative values overwrite whatever NextState, TransitionState and
            // SenseCheckState base set; other states keep the base configuration.
            base.ConfigureAction(oStateMsg, eState, bInherit, ixPoint);
            switch (eState)
            {
                case EResponseTestState.Offset:
                    oStateMsg.NextState = -9;
                    oStateMsg.TransitionState = -8;
                    oStateMsg.SenseCheckState = -6;
                    SetActionValues(oStateMsg, bInherit, GetActionAmplitude(ixPoint), 0);
                    break;
                case EResponseTestState.Action:
                    SetActionValues(oStateMsg, bInherit, GetLimitValue(), 0);
                    oStateMsg.NextState = -8;
                    oStateMsg.SenseCheckState = -1;
                    break;
            }
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            // The pulse type is always amplitude, whatever ActionType is; multipliers only switch
            // it to the scaled variant.
            var oAction = new PtAction(cMultipliers == null ? EPtActionType.AmplitudePulseDoubleRamp : EPtActionType.ScaleAmplitudePulseDoubleRamp);
            if (cMultipliers != null)
            {
                ((PtScaledDoubleRamp)oAction.Action).AmplitudeScales = cMultipliers;
            }
            PtDoubleRamp oRamp = (PtDoubleRamp)oAction.Action;
            double dLimit = GetLimitValue();

            // Ramp 1 gets 0, the negated first delta and the limit; ramp 2 gets the limit, the
            // second delta and 0. With limit 4, delta1 0.1 and delta2 0.2, ramp 1 is passed −0.1
            // and ramp 2 is passed 0.2, both around the shared level 4.
            SetPulsedRampParameters(oRamp.Ramp1, 0, -m_oDeltaValue.CurrentValue,
                                    m_oDeltaTime.CurrentValueInSeconds, 0.0, 0.0, dLimit);
            SetPulsedRampParameters(oRamp.Ramp2, dLimit, m_oDeltaValue2.CurrentValue,
                                    m_oDeltaTime2.CurrentValueInSeconds, 0.0, 0.0, 0.0);

            // There is no wait between the ramps, and the sense contacts are reversed for this
            // test.
            oRamp.Wait = 0;
            oRamp.ReverseSenseContacts = true;
            oRamp.Start2at1 = true;
            return oAction;
        }

        public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult,
            ProtestGetTimers oTimers, ProtestGetMeasurements oMeas,
            short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
        {
            EResultOperation eDropoutValueOp, eDropoutTimeOp = EResultOperation.Undefined, ePickupTimeOp = EResultOperation.Undefined;
            double dDropoutValue = 0, dDropoutAmp = 0, dPickupValue = 0;
            // A source error marks only the primary value; both time operations stay Undefined and
            // all three values stay 0.
            if (bHasSourceError)
            {
                eDropoutValueOp = EResultOperation.SourceError;
            }
            else if (oMeas.ActionResults.Length > 0)
            {
                PtActionResult oResults = oMeas.ActionResults[0];
                eDropoutValueOp = ActionResult(oResults, iFinalState);
                eDropoutTimeOp = EResultOperation.NoOperation;
                if (eDropoutValueOp == EResultOperation.Operation)
                {
                    // Measured values are scaled back by 1e6 and the norm factor: an InitialValue
                    // of 3,800,000 with factor 1 gives 3.8.
                    dDropoutValue = oResults.InitialValue/1e6/m_dNormFactor;
                    eDropoutTimeOp = EResultOperation.Operation;
                    dPickupValue = oResults.FinalValue / 1e6 / m_dNormFactor;
                    // A zero pickup value counts as no pickup: the primary and pickup points
                    // become NoOperation, while point 1 keeps Operation and the dropout value.
                    if (dPickupValue == 0)
                    {
                        eDropoutValueOp = EResultOperation.NoOperation;
                        ePickupTimeOp = EResultOperation.NoOperation;
                    }
                    else
                    {
                        // Point 0 reports the midpoint: dropout 3.8 and pickup 4.2 give 4.0.
                        dDropoutAmp = (dDropoutValue + dPickupValue)/2;
                        ePickupTimeOp = EResultOperation.Operation;
                    }
                }
            }
            else
            {
                // With no action result, the outcome comes only from the parent test and the final
                // state.
                eDropoutValueOp = ParentTest.BasicOperation(EResultOperation.NoOperation, iFinalState);
            }

            ResultInfoBase oResultInfo = CreatePrimaryResultForPoint(0, dDropoutAmp, eDropoutValueOp, dAbsMinTolerance );
            TestPointResult oDropoutTimeResult = new TestPointResult();
            TestPointResult oPickupTimeResult = new TestPointResult();
            oDropoutTimeResult.PrimaryResult = CreatePrimaryResultForPoint(1, dDropoutValue, eDropoutTimeOp, dAbsMinTolerance );
            oPickupTimeResult.PrimaryResult = CreatePrimaryResultForPoint(2, dPickupValue, ePickupTimeOp, dAbsMinTolerance );

            // Points 1 and 2 are appended to the current run here; only point 0 goes back through
            // the return value.
            m_oTest.CurrentTestRun.TestPointResults.Add(oDropoutTimeResult);
            m_oTest.CurrentTestRun.TestPointResults.Add(oPickupTimeResult);

            return oResultInfo;
        }

        internal override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);
            // Both deltas, the second delta time, the ramp start and the tap must be positive; a
            // zero tap would make every tap-scaled level zero.
            ValidateParameterGTZero(oResult, m_oDeltaTime2.CurrentValue, m_oDeltaTime2.Name);
            ValidateParameterGTZero(oResult, m_oDeltaValue.CurrentValue, m_oDeltaValue.Name);
            ValidateParameterGTZero(oResult, m_oDeltaValue2.CurrentValue, m_oDeltaValue2.Name);
            ValidateParameterGTZero(oResult, m_oLimitValue.CurrentValue, m_oLimitValue.Name);
            ValidateParameterGTZero(oResult, m_oTapValue.CurrentValue, m_oTapValue.Name);
        }

        internal override void ValidateSenseParams(ValidationResult oResult, double dTotalSense)
        {
            base.ValidateSenseParams( oResult, dTotalSense );
            ValidateSenseParam(oResult, dTotalSense, DeltaTime2 );
        }

        protected override void ValidateRamp(ValidationResult oResult)
        {
            // Replaces the inherited ramp check: the second delta is checked over the span from 0
            // to the tap-scaled limit.
            ValidateTestParameters.ValidateRampParameters(oResult,
                0, GetLimitValue(), m_oDeltaValue2.CurrentValue, m_oDeltaValue2.Name);
        }
    }
}
