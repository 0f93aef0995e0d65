/*
 * Expresses a timer's allowed tolerance as percentages of its expected time, for the negative side
 * and the positive side. A percent tolerance is returned unchanged, an absolute tolerance is
 * converted relative to ExpectedTime, and any other tolerance type gives 0.
 */
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
	internal static class PlaybackTimerExtension
	{
		internal static double GetNegativeTolerancePercentage (this TwTimerBase timer)
		{
            double negativeTolerance = 0;
            switch (timer.Tolerance.ToleranceType)
			{
				case ETolerance.Absolute:
                    var tolAbs = timer.Tolerance as TwToleranceAbsolute;
                    // This works out to MinusTolerance / ExpectedTime * 100. For example, with
                    // ExpectedTime 200 and MinusTolerance 10: 190 / 200 * 100 = 95, and 100 - 95 =
                    // 5 percent. The division is done in double, so an ExpectedTime of 0 gives
                    // infinity or NaN rather than an exception.
                    negativeTolerance = 100 - (double)(timer.ExpectedTime - tolAbs.MinusTolerance) / (double)timer.ExpectedTime * 100.0;
					break;

				case ETolerance.Percent:
                    var tolPer = timer.Tolerance as TwTolerancePercent;
					negativeTolerance = tolPer.MinusTolerance;
					break;
			}
			return negativeTolerance;
		}
		
		internal static double GetPositiveTolerancePercentage(this TwTimerBase timer)
		{
            double positiveTolerance = 0;
            switch (timer.Tolerance.ToleranceType)
			{
                case ETolerance.Absolute:
                    var tolAbs = timer.Tolerance as TwToleranceAbsolute;
                    // This works out to PlusTolerance / ExpectedTime * 100. For example, with
                    // ExpectedTime 200 and PlusTolerance 30: 230 / 200 * 100 - 100 = 15 percent.
                    positiveTolerance = (double)(timer.ExpectedTime + tolAbs.PlusTolerance) / (double)timer.ExpectedTime * 100.0 - 100;
					break;

				case ETolerance.Percent:
                    var tolPer = timer.Tolerance as TwTolerancePercent;
					positiveTolerance = tolPer.PlusTolerance;
					break;
			}
			return positiveTolerance;
		}
	}
}
