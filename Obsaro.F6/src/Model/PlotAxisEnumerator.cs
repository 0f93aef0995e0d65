/*
 * Produces the sample values for one plot axis from a list of specific points, acting as its own
 * enumerable and enumerator, so GetEnumerator resets and returns the same instance and two loops
 * over one object share position. The constructor takes the first point as the start and the
 * second-last point, doubled (or the start doubled when descending), as the range end, optionally
 * in log space, and splits that range into the step. MoveNext walks point to point, inserting
 * steps while they stay in range, at one fifth size until past twice the start.
 */
using System;
using System.Collections.Generic;

// Enumerator for use in Plots - not thread safe.
namespace Obsaro.F6.Model
{
    internal class PlotAxisEnumerator : IEnumerator<double>, IEnumerable<double>
    {
        private bool m_bIsReset;
        private readonly IList<double> m_cPoints;
        private readonly double m_dStart;
        private readonly double m_dEnd;
        private readonly double m_dDelta;
        private readonly bool m_bIsLog;

        private double m_dCurrent;
        private int m_ixNext;

        // Generates points between the second last and last points in cPoints, with cInterpolatedPoints between.
        // The specific points in cPoints are also enumerated.
        // e.g., specific points of 0.1,0.2,0.3,5.6,7.8 with 2 interpolated points will be 0.1,0.2,0.3,0.4,5.6,6.7,7.8.
        // If bIsLog is true, the distance between points is logarithmic.
        //
        public PlotAxisEnumerator(IList<double> cPoints, int icInterpolatedPoints, bool bIsLog)
        {
            m_cPoints = cPoints;
            m_dStart = cPoints[0];
            // A single point makes end equal start, and an empty list fails at cPoints[0].
            m_dEnd = cPoints.Count > 1 ? cPoints[cPoints.Count - 2] : m_dStart;

            if (m_dStart > m_dEnd)
            { m_dStart *= 2; }
            else
            { m_dEnd *= 2; }

            if (bIsLog)
            {
                m_dStart = Math.Log(m_dStart <= 0 ? 0.0001 : m_dStart);
                m_dEnd = Math.Log(m_dEnd <= 0 ? 0.0001 : m_dEnd);
            }

            // A zero or negative count gives a zero step, so MoveNext emits only the specific
            // points; an infinite or NaN step is also turned into zero below.
            m_dDelta = icInterpolatedPoints <= 0 ? 0 : (m_dEnd - m_dStart) / icInterpolatedPoints;

            if (double.IsInfinity(m_dDelta) || double.IsNaN(m_dDelta)) { m_dDelta = 0; }

            m_bIsLog = bIsLog;

            Reset();
        }

        public double Current
        {
            get
            {
                if (m_bIsReset)
                    throw new InvalidOperationException("Enumerator is reset");

                if (m_bIsLog)
                    return Math.Exp(m_dCurrent);

                return m_dCurrent;
            }
        }

        public void Dispose()
        {
            // do nothing.
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
            // The first call after Reset only exposes the start value.
            if (m_bIsReset)
            {
                m_bIsReset = false;
                return true;
            }

            if (m_ixNext >= m_cPoints.Count)
                return false;

            var dNextSpecificPoint = m_cPoints[m_ixNext];
            var dActualDelta = m_dDelta;
            var bIsGoingDown = m_dStart > m_dEnd;
            // A step pointing against the direction of travel is dropped.
            if (bIsGoingDown ? m_dDelta > 0 : m_dDelta < 0)
            { dActualDelta = 0; }

            double dSmallDeltaPoint;

            if (m_bIsLog)
            {
                dNextSpecificPoint = Math.Log(dNextSpecificPoint);
                dSmallDeltaPoint = m_dStart + Math.Log(2)*(bIsGoingDown?-1:1);
            }
            else
            {
                dSmallDeltaPoint = m_dStart * (bIsGoingDown ? 0.5d : 2);
            }

            // For example, points 1, 2, 10 with 4 interpolated points, linear: end is 4, step
            // 0.75, this point is 2, so the values are 1, 1.15 … 1.9, 2, 2.75, 3.5, 4.25, 10.
            if (bIsGoingDown ? m_dCurrent > dSmallDeltaPoint : m_dCurrent < dSmallDeltaPoint)
                dActualDelta /= 5;

            // True while still inside the range and one more step stays short of the next specific
            // point; otherwise the walk lands on that point and advances the index.
            bool bAtCompletion = bIsGoingDown ? m_dCurrent >= m_dEnd && m_dCurrent + dActualDelta > dNextSpecificPoint : m_dCurrent <= m_dEnd && m_dCurrent + dActualDelta < dNextSpecificPoint;

            if (dActualDelta == 0 || !bAtCompletion)
            {
                m_dCurrent = dNextSpecificPoint;
                m_ixNext++;
            }
            else
            {
                m_dCurrent += dActualDelta;
            }

            return true;
        }

        public void Reset()
        {
            m_dCurrent = m_dStart;
            // Index 1 because the first point is already the start value.
            m_ixNext = 1;
            m_bIsReset = true;
        }

        public IEnumerator<double> GetEnumerator()
        {
            Reset();
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            Reset();
            return this;
        }
    }
}
