/*
 * Collects one Y range across several sources and writes it to a Y axis. The min and max start
 * inverted (min at double.MaxValue, max at double.MinValue, the most negative double), so the
 * first TestForMinMax call replaces both. Reset puts those starting values back. ApplyCommonYAxis
 * turns any value no source has touched into a small default, can stretch the range to reach zero,
 * and then writes the result to the axis.
 */
using System;

using Iocomp.Classes;
using Iocomp.Types;

using Obsaro.Interfaces;

namespace Obsaro.Plotting.Model
{
    class CommonYAxisInfo
    {
        private double m_dfYAxisMin = double.MaxValue;
        private double m_dfYAxisMax = double.MinValue;

        public double YAxisMin { get { return m_dfYAxisMin; } set { m_dfYAxisMin = value; } }
        public double YAxisMax { get { return m_dfYAxisMax; } set { m_dfYAxisMax = value; } }
        public double YAxisSpan { get { return m_dfYAxisMax - m_dfYAxisMin; } }

        internal CommonYAxisInfo ()
        {
        }

        internal CommonYAxisInfo( double dfYAxisMin, double dfyAxisMax )
        {
            m_dfYAxisMin = dfYAxisMin;
            m_dfYAxisMax = dfyAxisMax;
        }

        internal void Reset()
        {
            m_dfYAxisMin = double.MaxValue;
            m_dfYAxisMax = double.MinValue;
        }

        /// <summary>
        /// Only widens the range, so the order of calls does not change the result. Each source's
        /// min and max are tested on their own.
        /// </summary>
        internal void TestForMinMax( double dfMin, double dfMax )
        {
            if( dfMin < m_dfYAxisMin )
                m_dfYAxisMin = dfMin;

            if( dfMax > m_dfYAxisMax )
                m_dfYAxisMax = dfMax;
        }

        /// <summary>
        /// The adjusted values are written back into the fields. Later TestForMinMax calls
        /// therefore start from them unless Reset is called first.
        /// </summary>
        internal void ApplyCommonYAxis( PlotYAxis oAxis )
        {
            //Corrects for max
            if( m_dfYAxisMax == Double.MinValue )
            {
                m_dfYAxisMax = 1.00001;
            }

            //Corrects for min
            if( m_dfYAxisMin == Double.MaxValue )
            {
                // See comments in PlotRegionXY on why it was changed from 0.0 to -0.0001.
                m_dfYAxisMin = -0.0001;
            }

            // Only a range lying wholly on one side of zero is extended. For example, min 2 and
            // max 10 become min 0 and span 10. A range of -3 to 5 is left as it is.
            if( PlotModel.PlotPreferences.ForceYAxisZero )
            {
                // If we're both above zero...
                if( m_dfYAxisMax > 0 && m_dfYAxisMin > 0 )
                    m_dfYAxisMin = 0;
                else if( m_dfYAxisMax < 0 && m_dfYAxisMin < 0 )
                    m_dfYAxisMax = 0;
            }

            oAxis.Span = m_dfYAxisMax - m_dfYAxisMin;
            oAxis.Min = m_dfYAxisMin;
        }
    }
}
