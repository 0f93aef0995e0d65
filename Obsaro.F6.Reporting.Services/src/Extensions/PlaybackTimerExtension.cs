/*
 * Expresses a timer's minus and plus tolerances as percentages of its expected time. Percent
 * tolerances pass through unchanged, and absolute tolerances are converted.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class PlaybackTimerExtension
    {
        internal static double GetNegativeTolerancePercentage(this TwTimerBase timer)
        {
            // A tolerance type other than percent or absolute leaves the result at 0.
            var retVar = 0.0;
            var type = timer.Tolerance.ToleranceType;
            switch (type)
            {
                case F6.Model.ETolerance.Percent :
                    retVar = (timer.Tolerance as TwTolerancePercent).MinusTolerance;
                    break;
                case F6.Model.ETolerance.Absolute :
                    var tTolerance = timer.Tolerance as TwToleranceAbsolute;
                    // This works out to MinusTolerance / ExpectedTime * 100: an expected time of
                    // 200 with a minus tolerance of 10 gives 100 - (190 / 200 * 100) = 5 percent.
                    // An expected time of zero gives a non-finite double instead of an exception.
                    retVar = 100 - ((double)(timer.ExpectedTime - tTolerance.MinusTolerance) / (double)timer.ExpectedTime * 100);
                    break;
            }

            return retVar;
        }

        internal static double GetPositiveTolerancePercentage(this TwTimerBase timer)
        {
            var retVar = 0.0;
            var type = timer.Tolerance.ToleranceType;
            switch (type)
            {
                case F6.Model.ETolerance.Percent:
                    retVar = (timer.Tolerance as TwTolerancePercent).PlusTolerance;
                    break;
                case F6.Model.ETolerance.Absolute:
                    var tTolerance = timer.Tolerance as TwToleranceAbsolute;
                    // An expected time of 200 with a plus tolerance of 10 gives 210 / 200 * 100 -
                    // 100 = 5 percent.
                    retVar = (((double)(timer.ExpectedTime + tTolerance.PlusTolerance) / (double)timer.ExpectedTime * 100)) - 100;
                    break;
            }
            return retVar;
        }
    }
}
