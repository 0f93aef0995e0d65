/*
 * Concrete angle ramp test that extends its base by filling the expected-value sub list, reading a
 * sense transition pair, attaching the actual label and copying the ramp's expected value.
 */
using System;
using Obsaro.ProTesT.Common;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    internal class MaxtaTest: MaxtaCloseaTest
    {
        #region Constructor

        public MaxtaTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb):
            base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        #endregion

        #region Methods

        protected override void SetActionCondition()
        {
             // If the array is null or empty, the base method is skipped, so the sub list is not
             // cleared and keeps its entries from the previous call. With one to four entries, the
             // base clears the list but reads nothing.
             if (this.TestMacro != null && (this.ExpandedActionConditionArray != null && this.ExpandedActionConditionArray.Length > 0))
            {
                base.SetActionCondition();

                // A sixth entry is required, and then index 0 (the line angle) and index 5 go into
                // the sub list, in that order.
                if (this.ExpandedActionConditionArray.Length > 5)
                {
                    this.ExpectedValueSubList.Add(this.ExpandedActionConditionArray[0]);
                    this.ExpectedValueSubList.Add(this.ExpandedActionConditionArray[5]);
                }

                //Sense transition-type and Sense transition value
                if (this.ExpandedActionConditionArray.Length > 7)
                {
                    this.SenseTransitionType = this.ExpandedActionConditionArray[6];
                    this.SenseTransitionValue = this.ExpandedActionConditionArray[7];
                }
            }
        }

        protected override void SetExpectedActualLabels()
        {
            // The base sets the expected label first, and this override then adds the actual
            // label.
            base.SetExpectedActualLabels();

            this.ActualLabel = new ActualLabelMaxta(Test.MacroType);
            this.ActualLabel.SetLabels();
        }

        protected override void WriteExpectedValues()
        {
            //Fill the protection suite related values
            if (this.ProtectionSuiteTest != null)
            {
                var ramp = (ResponseTestRampAngle) this.ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(ramp.ExpectedValue);
            }
        }

        #endregion 
    }
} 
