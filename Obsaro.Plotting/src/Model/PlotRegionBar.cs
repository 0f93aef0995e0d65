/*
 * Bar-chart plot region. SetPlotChannelData fills each signal's channel with XY points and writes
 * empty points at x values listed in EmptyDataPoints. RescaleYAxis pads the signals' data range
 * and applies it either to the main Y axis or, when AdditionalYAxis has entries, to each signal's
 * own axis. AddRegionToPlot registers the axes, the label and the channels with the plot control
 * and skips any already there. The Y axis title is always blanked and hidden.
 */
using System;
using System.Collections.Generic;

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
    public class PlotRegionBar : PlotRegionBase
    {
        private double[] m_dEmptyDataPoints;

        private const int MAX_YAXIS_LINES = 5;    // This corresponds to the number of Y axis labels we can claim.

        /// <summary>
        /// The getter always returns true and the setter discards the value, so callers cannot
        /// switch this off.
        /// </summary>
        public override bool ForceAutoYScale
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Always reports true and ignores any assignment.
        /// </summary>
        public override bool UseManualYScale
        {
            get { return true; }
            set { }
        }

        protected override bool AllowOrigin => false;

        /// <summary>
        /// When this list is non-empty, RescaleYAxis scales each signal's own channel axis instead
        /// of the main axis. Both constructors start it empty, so a copied region does not inherit
        /// its source's extra axes.
        /// </summary>
        public List<PlotYAxis> AdditionalYAxis { get; set; }

        public double[] EmptyDataPoints
        {
            get { return m_dEmptyDataPoints; }
            set { m_dEmptyDataPoints = value; }
        }

        public PlotRegionBar ( PlotModel oPlotModel ) : base( ERegion.Bar, oPlotModel )
        {
            m_oYAxis.ScaleDisplay.Visible = true;
            m_oLabel.Visible = false;
            AdditionalYAxis = new List<PlotYAxis>();
        }

        public PlotRegionBar ( PlotRegionBar oRegion ) : base( oRegion )
        {
            m_oYAxis.ScaleDisplay.Visible = true;
            m_oLabel.Visible = false;
            AdditionalYAxis = new List<PlotYAxis>();
        }

        protected override void CreateCommonPlotObjects ( PlotRegionBase oPlotRegion )
        {
            base.CreateCommonPlotObjects( oPlotRegion );
        }

        /// <summary>
        /// Bar regions show no axis title, whatever the signals are.
        /// </summary>
        public override void MakeYAxisTitle ()
        {
            m_oLabel.Text = string.Empty;
            m_oLabel.Visible = false;
        }

        protected override PlotChannelBase CreateNewChannel ( SignalInfo oInfo )
        {
            PlotChannelBar channel = new PlotChannelBar();
            channel.Fill.Visible = false;

            channel.Width = 1;

            return channel;
        }

        /// <summary>
        /// Minor gridlines are hidden before the early returns, so this happens even with no
        /// signals. Padding is applied twice on the single-axis path: data from 10 to 20 is first
        /// padded to 9.75 and 20.5, then to 9.50625 and 21.0125.
        /// </summary>
        public override void RescaleYAxis ()
        {
            YAxis.GridLines.Minor.Visible = false;
            if( m_cSignalInfo.Count < 1 )
                return;

            if( m_bUseManualYScale )
                return;

            bool bMultipleYAxes = AdditionalYAxis.Count > 0;

            // The following will grow and shrink as necessary.
            double dfYMin = Double.MaxValue;
            double dfYMax = Double.MinValue;

            foreach( SignalInfo info in m_cSignalInfo )
            {
                // Pads the signal's range by 2.5% of each bound's magnitude. For example, a min of
                // -4 becomes -4.1.
                double dfInfoYMin = info.PlotDataMin - Math.Abs( info.PlotDataMin ) * 0.025; // * 0.975 Check comments in SignalInfoAnalogXY plot in RAWToPlotData.
                double dfInfoYMax = info.PlotDataMax + Math.Abs( info.PlotDataMax ) * 0.025;

                if( AutoScaleVisibleSignals && !info.TraceVisible )
                    continue;

                PlotYAxis infoAxis = info.PlotChannel.YAxis;
                // Each signal's own axis is only ever widened from its current values. Repeated
                // calls therefore never shrink it.
                if ( bMultipleYAxes && infoAxis != null )
                {
                    // Max is read before Min changes, so the new span is measured against the
                    // axis's existing top.
                    double dfAxisMax = infoAxis.Max;
                    if( infoAxis.Min == Double.MaxValue || dfInfoYMin < infoAxis.Min )
                        infoAxis.Min = dfInfoYMin;

                    if ( dfAxisMax == Double.MinValue || dfInfoYMax > dfAxisMax )
                        dfAxisMax = dfInfoYMax;
                    infoAxis.Span = dfAxisMax - infoAxis.Min;
                }
                else
                {
                    if ( dfInfoYMin < dfYMin )
                        dfYMin = dfInfoYMin;

                    if ( dfInfoYMax > dfYMax )
                        dfYMax = dfInfoYMax;
                }
            }

            //Corrects for max
            if( dfYMax == Double.MinValue )
            {
                // No visible signal contributed, so a default range starting at 0 is used.
                dfYMax = 1.00001;
            }
            else
            {
                dfYMax += Math.Abs( dfYMax ) * 0.025;
            }

            //Corrects for min
            if( dfYMin == Double.MaxValue )
            {
                dfYMin = 0;
            }
            else
            {
                dfYMin -= Math.Abs( dfYMin ) * 0.025;
            }

            // With additional axes, each axis was already set inside the loop and the main axis is
            // left alone.
            if ( !bMultipleYAxes )
            {
                YAxis.Span = dfYMax - dfYMin;
                YAxis.Min = dfYMin;
            }
        }

        public override void SetPlotChannelData ( SignalInfo oInfo )
        {
            PlotChannelBase oChannel = oInfo.PlotChannel;

            oChannel.Clear();

            // The cast throws if the signal is not a SignalInfoXY.
            SignalInfoXY oSignal = (SignalInfoXY)oInfo;

            bool bHasXValues = oSignal.SampleXValues != null;
            double dfSampleX = oSignal.SampleWidth;

            // Without explicit X values, points are spaced SampleWidth apart, starting
            // PretriggerCount samples before XMin. For example, XMin 0, 2 pretrigger samples and a
            // width of 0.5 give x = -1, -0.5, 0 and so on.
            double dfX = oInfo.XMin - (oInfo.XAxisInfo.PretriggerCount * dfSampleX);
            int icSampleCount = oInfo.DataLength;

            oChannel.Capacity = icSampleCount + 128;
            for( int ix = 0; ix < icSampleCount; ix++ )
            {
                double y = oInfo.GetY( ix );

                // SampleXValues, when present, must hold at least DataLength entries.
                double x = bHasXValues ? oSignal.SampleXValues[ix] : dfX;

                if( IsEmptyDataPoint( x ) )
                {
                    oChannel.AddEmpty( x );
                }
                else
                {
                    oChannel.AddXY( x, y );
                }
                dfX += dfSampleX;
            }
        }

        /// <summary>
        /// Uses exact floating-point equality. An x built by repeated addition must match a listed
        /// value bit for bit to count as empty.
        /// </summary>
        private bool IsEmptyDataPoint ( double dXValue )
        {
            // Check if the variable is null OR the size of the array is zero
            if ( EmptyDataPoints == null || EmptyDataPoints.Length == 0 )
                return false;

            foreach ( double dfValue in EmptyDataPoints )
            {
                if ( dfValue == dXValue )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The Contains checks make repeated calls harmless. The label is added only together with
        /// the main axis.
        /// </summary>
        public override void AddRegionToPlot ( SignalControl oSignalControl )
        {
            m_oSignalControl = oSignalControl;
            m_oPlotControl = oSignalControl.PlotControl;

            if( !m_oPlotControl.YAxes.Contains( m_oYAxis ) )
            {
                m_oPlotControl.YAxes.Add( m_oYAxis );
                m_oPlotControl.Labels.Add( m_oLabel );
            }

            //Add additional Y Axis
            foreach ( PlotYAxis oAxis in AdditionalYAxis )
            {
                if ( !m_oPlotControl.YAxes.Contains( oAxis ) )
                    m_oPlotControl.YAxes.Add( oAxis );
            }

            if( m_oOrigin != null && !m_oPlotControl.Limits.Contains( m_oOrigin ) )
            {
                // An origin limit is tied to the main Y axis, not to any additional one.
                m_oOrigin.YAxisName = m_oYAxis.Name;
                m_oPlotControl.Limits.Add( m_oOrigin );
            }

            // Add channels.
            foreach( SignalInfo info in m_cSignalInfo )
            {
                if( !m_oPlotControl.Channels.Contains( info.PlotChannel ) )
                {
                    m_oPlotControl.Channels.Add( info.PlotChannel );
                }
            }
        }
    }
}
