/*
 * Adapts a close-angle test for conversion on top of MaxtaCloseaTest. SetActionCondition lets the
 * base class parse the expanded action-condition array first, then picks up two more
 * expected-value entries and the sense transition from fixed later positions. WriteExpectedValues
 * fills one temporary absolute expected value. It copies that value to the close angle and copies
 * its plus and minus tolerances to both the lead and lag expected values of the
 * ResponseTestRampAngle response.
 */
using System;

using Obsaro.ProTesT.Common;
using F6Shared = Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    internal class CloseaTest : MaxtaCloseaTest
    {
        string _closeAngle = string.Empty;

        public CloseaTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        { }

        public string CloseAngle
        {
            get { return _closeAngle; }
            set { _closeAngle = value; }
        }

        protected override void SetActionCondition()
        {
            // Nothing runs, not even the base parsing, when there is no macro or the array is null
            // or empty.
            if ((TestMacro != null) && ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 0)))
            {
                base.SetActionCondition();
                // A length above 6 means indexes 5 and 6 exist, and they are added after whatever
                // the base call put in the list. For example, a seven-entry array adds entries 5
                // and 6 but leaves the sense transition unset.
                if (ExpandedActionConditionArray.Length > 6)
                {
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[5]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                }
                if (ExpandedActionConditionArray.Length > 8)
                {
                    SenseTransitionType = ExpandedActionConditionArray[7];
                    SenseTransitionValue = ExpandedActionConditionArray[8];
                }
            }
        }

        protected override void SetExpectedActualLabels()
        {
            base.SetExpectedActualLabels();
            // This replaces the actual label that the base call built with the close-angle
            // variant, so the base call has to come first.
            ActualLabel = new ActualLabelClosea(Test.MacroType);
            ActualLabel.SetLabels();
        }

        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                // The cast throws if the response test is not a ResponseTestRampAngle.
                F6Shared.ResponseTestRampAngle rt = (F6Shared.ResponseTestRampAngle)ProtectionSuiteTest.ResponseTest;
                F6Shared.ExpectedValue expectedValue = new F6Shared.ExpectedValue(false);
                // The tolerance type is set before filling, and the casts below assume the filled
                // Tolerance is a TolerancesAbsolute.
                expectedValue.ToleranceType = F6Shared.ETolerance.Absolute;
                FillPsExpectedAndToleranceValue(expectedValue);
                rt.CloseAngle.CurrentValue = expectedValue.Value.CurrentValue;
                rt.CloseAngle.InvariantFormula = expectedValue.Value.Formula;
                // Lead and lag both get the same plus and minus tolerances, both the current
                // number and the formula, so a +2/-1 tolerance is copied unchanged to each.
                double plusTol = ((F6Shared.TolerancesAbsolute)expectedValue.Tolerance).Plus.CurrentValue;
                string plusTolFormula = ((F6Shared.TolerancesAbsolute)expectedValue.Tolerance).Plus.Formula;
                double minusTol = ((F6Shared.TolerancesAbsolute)expectedValue.Tolerance).Minus.CurrentValue;
                string minusTolFormula = ((F6Shared.TolerancesAbsolute)expectedValue.Tolerance).Minus.Formula;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLead.Tolerance).Plus.CurrentValue = plusTol;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLead.Tolerance).Plus.InvariantFormula = plusTolFormula;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLead.Tolerance).Minus.CurrentValue = minusTol;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLead.Tolerance).Minus.InvariantFormula = minusTolFormula;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLag.Tolerance).Plus.CurrentValue = plusTol;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLag.Tolerance).Plus.InvariantFormula = plusTolFormula;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLag.Tolerance).Minus.CurrentValue = minusTol;
                ((F6Shared.TolerancesAbsolute)rt.ExpectedValueLag.Tolerance).Minus.InvariantFormula = minusTolFormula;
            }
        }
    }
}
