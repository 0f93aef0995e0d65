/*
 * For a runnable test, compares each source's maximum amplitude with its allowed maximum at every
 * protocol point and gathers all excesses into a single AmplitudeTooHigh error; other tests pass
 * with no messages.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    /// <summary>
    /// Validates that no sources supersede their max amplitudes.
    /// </summary>
    internal class ValidateSourceAmplitudes : F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();

            if (oTest is RunnableTestBase)
            {
                var test = (RunnableTestBase)oTest;
                
                string strError = string.Empty;

                int pointsCount = test.ProtocolPointsCount;
                for (int pointIndex = 0; pointIndex < pointsCount; pointIndex++)
                {
                    string strErrorAux = string.Empty;
                    for (int sourceIndex = 0; sourceIndex < oTest.Sources.Count; sourceIndex++)
                    {
                        Source source = oTest.Sources[sourceIndex];
                        string chid = source.ChannelID;
                        double amplitude = test.GetMaximumAmplitudeForSource(sourceIndex, pointIndex);
                        double max = test.MaximumAllowableAmplitude(source, pointIndex);

                        // Each excess is appended as the channel id with its limit, such as " VA
                        // (Max 10)".
                        if (amplitude > max)
                        {
                            strErrorAux += string.Format(" {0} (Max {1})", chid, max);
                        }
                    }

                    if (strErrorAux.Length > 0)
                    {
                        // Point labels are one-based and added only when there are several points;
                        // for example, point index 1 of 3 gives " Point 2:  VA (Max 10)", while a
                        // single-point test gives just the source list.
                        if (pointsCount > 1)
                        {
                            strError += string.Format(" Point {0}: {1}", pointIndex + 1, strErrorAux);
                        }
                        else
                        {
                            strError += string.Format("{0}", strErrorAux);
                        }
                    }
                }

                // No error is added when nothing exceeds its limit, including when there are zero
                // points or zero sources.
                if (strError.Length > 0)
                {
                    result.AddError(EValidationMessages.AmplitudeTooHigh, strError);
                }
            }

            return result;
        }
    }
}
