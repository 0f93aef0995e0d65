/*
 * Implements the smooth ramp mode, which needs only the delta and limit values of the base, with
 * the delta presented as a ramp rate. MakeAction fills a smooth ramp protocol action with the
 * current limit and rate. Validation checks offset, limit and rate together, and AddResult appends
 * one point result to the parent test's current run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Validations;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampSmooth : ResponseTestRampBase
    {
        public override ERampMode RampMode
        {
            get { return ERampMode.Smooth; }
        }

        public ResponseTestRampSmooth()
        {
            AddActionParameter(m_oDeltaValue, "DeltaValue");
            AddActionParameter(m_oLimitValue, "LimitValue");
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();

            // The delta is relabelled as a signed rate in action units per second, and this runs
            // again on every action type change.
            m_oDeltaValue.Name = SR.Action_RampRatePlusMinus;
            m_oDeltaValue.Units = SR.Units_PerSec(ActionTypeUnits);
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            PtAction act = MakeSmoothRamp(cMultipliers);
            PtSmoothRamp smoothRamp = (PtSmoothRamp)act.Action;

            // Unlike the pulsed mode, ixPoint is not used here: there is no per-point offset or
            // differential scaling, only the current limit and rate.
            SetSmoothRampParameters(smoothRamp, m_oLimitValue.CurrentValue,
                m_oDeltaValue.CurrentValue);

            return act;
        }

        internal override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);

            // Offset, limit and rate are passed together so the ramp check can relate them, with
            // the rate name for its messages.
            ValidateTestParameters.ValidateRampParameters(oResult, m_oOffsetValue.CurrentValue,
                m_oLimitValue.CurrentValue, m_oDeltaValue.CurrentValue, m_oDeltaValue.Name);
        }

        public void AddResult(double dActionResult, EResultOperation eResult)
        {
            // Each call appends a new point result to the parent test's current run, which must
            // exist.
            TestRun oRun = ParentTest.CurrentTestRun;
            TestPointResult oPointResult = new TestPointResult();
            oRun.TestPointResults.Add(oPointResult);

            oPointResult.PrimaryResult = new ResultInfoValue();
            ((ResultInfoValue)oPointResult.PrimaryResult).Set(eResult, dActionResult, this.ExpectedValue, oRun.AbsMinTolerance, 0, this.ActionType == EActionType.Phase);
        }
    }
}
