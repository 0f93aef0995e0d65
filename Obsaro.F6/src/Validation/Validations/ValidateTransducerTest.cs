/*
 * For transducer tests, requires at least one test point and keeps the test's maximum voltage and
 * current within the transducer's continuous limits. It also checks that no overridden test-point
 * duration is shorter than that point's default. Other test types pass.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateTransducerTest : F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            if (oTest is TransducerTestBase)
            {
                var trans = (TransducerTestBase)oTest;

                // With no test points, the limit and duration checks are skipped, so only this one
                // error is reported.
                if (trans.TestPoints.Count < 1)
                {
                    result.AddError(EValidationMessages.MustHaveTestPoints);
                }
                else
                {
                    var ti = trans.Relay.Transducer;

                    // A limit of double.MinValue skips that check. Example: a continuous limit of
                    // 150 with a MaxVoltage of 160 reports the voltage error.
                    var cont = ti.MaxContinuousVoltage_V.CurrentValue;
                    if (cont!=double.MinValue && trans.MaxVoltage > cont)
                    {
                        result.AddError(EValidationMessages.TransducerVoltageExceedsLimit);
                    }

                    cont = ti.MaxContinuousCurrent_A.CurrentValue;
                    if (cont != double.MinValue && trans.MaxCurrent > cont)
                    {
                        result.AddError(EValidationMessages.TransducerCurrentExceedsLimit);
                    }

                    // Each default duration is looked up by the point's index. The loop stops at
                    // the first point that is too short, so at most one duration error is added.
                    for (var i=0;i<trans.TestPoints.Count;i++)
                    {
                        var tp = trans.TestPoints[i];

                        if(tp.OverrideDefaultDuration)
                        {
                            if (tp.Duration.CurrentValueInSeconds < trans.GetDefaultDuration_s(i))
                            {
                                result.AddError(EValidationMessages.TransducerTestPointDurationNotLongEnough);
                                break;
                            }
                        }
                    }
                    
                }


            }
            return result;
        }
    }
}
