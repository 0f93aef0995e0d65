/*
 * Describes a shared X axis for sampled data: the sample period, the sample and pretrigger counts,
 * and the conversions between sample index and X value. For time samples, x =
 * SampleWidthInTimeDisplayUnits × (index − PretriggerCount), so the first post-trigger sample sits
 * at 0 and pretrigger samples fall negative. MinX and MaxX come from this formula; otherwise they
 * return stored values. The conversions use the model's sample width, not SamplePeriod.
 */
using System;

using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;
using Iocomp.Data.SharpSerializer;

using Obsaro.Converters;
using Obsaro.Interfaces;
using Obsaro.Plotting.Interfaces;
using Obsaro.Plotting.UI;
using Obsaro.Utilities;

namespace Obsaro.Plotting.Model
{
    public class XAxisInfo
    {
        private bool m_bIsTimeSamples = true;
        private bool m_bIsDateAxis = false;
        private int m_icPretriggerCount = 0;
        private int m_icSampleCount = 0;

        private double m_dfSamplePeriod = 0.0;
        private double m_dfMinX = 0.0;
        private double m_dfMaxX = 0.0;

        private string m_sUnits;
        private string m_sUnitsSymbol;

        private PlotModel m_oPlotModel = null;
        private PlotXAxis m_oXAxis = null;

        public int PretriggerCount { get { return m_icPretriggerCount; } set { m_icPretriggerCount = value; } }
        public int SampleCount { get { return m_icSampleCount; } set { m_icSampleCount = value; } }
        public bool IsTimeSamples { get { return m_bIsTimeSamples; } set { m_bIsTimeSamples = value; } }
        public bool IsDateAxis { get { return m_bIsDateAxis; } set { m_bIsDateAxis = value; } }
        public double SamplePeriod { get { return m_dfSamplePeriod; } set { m_dfSamplePeriod = value; } }
        /// <summary>The sample period in whole microseconds.</summary>
        public int SamplePeriod_µs { get { return (int)Math.Round(m_dfSamplePeriod); } }
        /// <summary>
        /// For time samples, the stored value is ignored. For example, a width of 0.1 with 10
        /// pretrigger samples gives -1.
        /// </summary>
        public double MinX
        {
            get { return m_bIsTimeSamples ? GetXValueFromSampleIndex( 0 ) : m_dfMinX; }
            set { m_dfMinX = value; }
        }
        /// <summary>
        /// With a width of 0.1, 10 pretrigger samples and 100 samples, this gives 0.1 × (110 − 10)
        /// = 10.
        /// </summary>
        public double MaxX
        {
            get { return m_bIsTimeSamples ? GetXValueFromSampleIndex( PretriggerCount + SampleCount ) : m_dfMaxX; }
            set { m_dfMaxX = value; }
        }

        public PlotModel PlotModel
        {
            get { return m_oPlotModel; }
        }

        public PlotXAxis XAxis
        {
            get { return this.m_oXAxis; }
        }

        /// <summary>
        /// Reads and writes the underlying axis, so it throws when that axis is null.
        /// </summary>
        public ScaleType AxisScaleType
        {
            get { return m_oXAxis.ScaleType; }
            set { m_oXAxis.ScaleType = value; }
        }

        public string Units
        {
            get { return m_sUnits; }
            set { m_sUnits = value; }
        }

        public string UnitsSymbol
        {
            get { return m_sUnitsSymbol; }
            set { m_sUnitsSymbol = value; }
        }

        public string CursorReadoutsLabel
        {
            get; set;
        }

        public string AxisLabelText
        {
            get; set;
        }

        /// <summary>
        /// Leaves the model and axis null, and nothing here sets them later. Conversions and
        /// AxisScaleType then throw.
        /// </summary>
        public XAxisInfo ()
        {

        }

        /// <summary>
        /// icNegativeSamples becomes PretriggerCount.
        /// </summary>
        public XAxisInfo( PlotModel oPlotModel, PlotXAxis oXAxis, double dfSamplePeriod, int icSamples, int icNegativeSamples )
        {
            m_oPlotModel = oPlotModel;
            m_oXAxis = oXAxis;
            m_dfSamplePeriod = dfSamplePeriod;
            m_icSampleCount = icSamples;
            m_icPretriggerCount = icNegativeSamples;
        }

        /// <summary>
        /// Inverts GetXValueFromSampleIndex and rounds to the nearest sample. For example, x 0.26
        /// with width 0.1 and 10 pretrigger samples gives round(2.6) + 10 = 13. The result is not
        /// clamped to the sample range.
        /// </summary>
        public int GetSampleIndexFromXValue( double dfValue )
        {
            return (int)Math.Round( dfValue / m_oPlotModel.SampleWidthInTimeDisplayUnits ) + PretriggerCount;
        }

        public int GetSampleIndexFromDataCursor( DataCursor oCursor )
        {
            double dfValue = oCursor.GetXValueForAxis( XAxis );
            return GetSampleIndexFromXValue( dfValue );
        }

        public double GetXValueFromDataCursor( DataCursor oCursor )
        {
            return oCursor.GetXValueForAxis( this.XAxis );
        }

        public double GetXValueFromSampleIndex( int ixSample )
        {
            return m_oPlotModel.SampleWidthInTimeDisplayUnits * (ixSample - PretriggerCount);
        }
    }
}
