/*
 * An individual result that also keeps the timer name taken from the result data at construction,
 * and fills its values in a fixed order.
 */
using System;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class PtIndividualSsimulResult : PtIndividualResultWithActualValue
    {
        string _timerName = string.Empty;

        public PtIndividualSsimulResult(IndividualResultData indivResult, string macroType, double baseFrequency)
            : base(indivResult, macroType, baseFrequency)
        {
            // The name is read once here, so later changes to the result data's TimerName are not
            // reflected.
            _timerName = indivResult.TimerName;
        }

        public string TimerName
        {
            get { return _timerName; }
        }

        public override void SetResultValues(string sTestUnits)
        {
            SetExpectedItems();
            SetActualValue();
            AdjustTimeValues(sTestUnits);

            // The operation is computed after AdjustTimeValues and before AdjustActualValues, so
            // it receives the values as they stand between those two steps.
            this.EnumResultOperation =
                this.SetResultOperation(this.ExpectedValue, this.ActualValue, this.oIndividualResultData.Evaluation);

            AdjustActualValues();
        }
    }
}
