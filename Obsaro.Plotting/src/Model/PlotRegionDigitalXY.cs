/*
 * Plot region for digital XY signals, drawn as differential channels with no fill. It accepts only
 * digital XY signals whose region has the same units. When built from another region, it copies
 * that region's Y axis styling and its list of empty-point X values. Channel filling writes XY
 * points and inserts empty points at listed X values. RescaleYAxis uses the unpadded data range,
 * widened to at least one unit. The axis title is built from the visible signal names, capped at
 * MAX_YAXIS_LINES, with the units symbol on a last line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;

using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;

using Obsaro.Converters;
using Obsaro.Interfaces;
using Obsaro.Plotting.Interfaces;
using Obsaro.Plotting.UI;
using Obsaro.Utilities;

namespace Obsaro.Plotting.Model
{
    public class PlotRegionDigitalXY : PlotRegionBase
    {
        /// <summary>
        /// With a cap of 1, the second distinct visible name stops the loop in MakeYAxisTitle and
        /// appends " +..." to the first line.
        /// </summary>
        private const int MAX_YAXIS_LINES = 1;    // This corresponds to the number of Y axis labels we can claim.

        private double[] m_dEmptyDataPoints;

		public double[] EmptyDataPoints
		{
			get { return m_dEmptyDataPoints; }
			set { m_dEmptyDataPoints = value; }
		}

        /// <summary>
        /// The getter always returns true and the setter discards the value.
        /// </summary>
        public override bool ForceAutoYScale
        {
            get { return true; }
            set { }
        }

        protected override bool AllowOrigin => false;

        public PlotRegionDigitalXY ( PlotModel oModel ) : base( ERegion.DigitalXY, oModel )
        {
            m_oYAxis.ScaleDisplay.Visible = true;
            m_oLabel.Visible = false;
        }

        public PlotRegionDigitalXY ( PlotRegionDigitalXY oRegion ) : base( oRegion )
        {
            m_oYAxis.ScaleDisplay.Visible = true;
            m_oLabel.Visible = false;
        }

        /// <summary>
        /// Copies the source region's Y axis appearance so this region looks the same.
        /// </summary>
        protected override void CreateCommonPlotObjects ( PlotRegionBase oPlotRegion )
        {
            base.CreateCommonPlotObjects( oPlotRegion );

            AxisScaleType = oPlotRegion.AxisScaleType;

            PlotYAxis oPlotYAxis = oPlotRegion.YAxis;

            YAxis.GridLines.Major.Style = oPlotYAxis.GridLines.Major.Style;
            YAxis.TitleText = oPlotYAxis.TitleText;
            YAxis.Title.MarginSpacing = oPlotYAxis.Title.MarginSpacing;
            YAxis.Title.TextLayout.AlignmentHorizontal.Margin = oPlotYAxis.Title.TextLayout.AlignmentHorizontal.Margin;
            YAxis.Title.TextLayout.AlignmentVertical.Margin = oPlotYAxis.Title.TextLayout.AlignmentVertical.Margin;
            YAxis.Title.TextLayout.AlignmentVertical.Style = oPlotYAxis.Title.TextLayout.AlignmentVertical.Style;
            YAxis.Title.TextLayout.AlignmentHorizontal.Style = oPlotYAxis.Title.TextLayout.AlignmentHorizontal.Style;
            YAxis.Title.TextRotation = oPlotYAxis.Title.TextRotation;
            YAxis.Title.Font = oPlotYAxis.Title.Font;
            YAxis.Title.Visible = oPlotYAxis.Title.Visible;

            YAxis.ScaleDisplay.Margin = oPlotYAxis.ScaleDisplay.Margin;
            YAxis.ScaleDisplay.GeneratorStyle = oPlotYAxis.ScaleDisplay.GeneratorStyle;
            YAxis.ScaleDisplay.GeneratorAuto.MinorCount = oPlotYAxis.ScaleDisplay.GeneratorAuto.MinorCount;
            YAxis.ScaleDisplay.GeneratorAuto.DesiredIncrement = oPlotYAxis.ScaleDisplay.GeneratorAuto.DesiredIncrement;
            YAxis.ScaleDisplay.GeneratorAuto.FixedMinMaxMajors = oPlotYAxis.ScaleDisplay.GeneratorAuto.FixedMinMaxMajors;
            YAxis.ScaleDisplay.TextWidthMinValue = oPlotYAxis.ScaleDisplay.TextWidthMinValue;
            YAxis.ScaleDisplay.TextFormatting = oPlotYAxis.ScaleDisplay.TextFormatting;
            YAxis.ScaleDisplay.TickMajor.Font = oPlotYAxis.ScaleDisplay.TickMajor.Font;
            YAxis.ScaleDisplay.TickMajor.Length = oPlotYAxis.ScaleDisplay.TickMajor.Length;
            YAxis.ScaleDisplay.TickMinor.Length = oPlotYAxis.ScaleDisplay.TickMinor.Length;
            YAxis.ScaleDisplay.Visible = oPlotYAxis.ScaleDisplay.Visible;

            // Only the span is copied, not the axis minimum.
            YAxis.ScaleRange.Span = oPlotYAxis.ScaleRange.Span;

            // Throws if the source region is not a PlotRegionDigitalXY. The same array is shared
            // with the source, not copied.
            EmptyDataPoints = ((PlotRegionDigitalXY)oPlotRegion).EmptyDataPoints;
        }

        /// <summary>
        /// Compares against the units of the signal's current region, not units stored on the
        /// signal itself.
        /// </summary>
        public override bool CanAcceptSignal( SignalInfo oInfo )
        {
            return oInfo.IsDigitalXYSignal && UnitsSymbol == oInfo.PlotRegion.UnitsSymbol;
        }

        /// <summary>
        /// Fills the channel the same way as the bar region: computed or explicit X values, with
        /// empty points at the listed X values.
        /// </summary>
        public override void SetPlotChannelData ( SignalInfo oInfo )
        {
            PlotChannelBase oChannel = oInfo.PlotChannel;

            oChannel.Clear();

            SignalInfoXY oSignal = (SignalInfoXY)oInfo;

            bool bHasXValues = oSignal.SampleXValues != null;
            double dfSampleX = ((SignalInfoXY)oInfo).SampleWidth;

            double dfX = oInfo.XMin - (oInfo.XAxisInfo.PretriggerCount * dfSampleX);
            int icSampleCount = oInfo.DataLength;

            oChannel.Capacity = icSampleCount + 128;
            for( int ix = 0; ix < icSampleCount; ix++ )
            {
                double y = oInfo.GetY( ix );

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
		/// Exact equality on doubles. An X value must match a listed value bit for bit.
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
		/// Terse mode uses only the trimmed label text, and only if it is not blank. Otherwise,
		/// with visible signals named B then A, the lines become B, then A trips the cap, and the
		/// title reads "B +..." followed by the units symbol.
		/// </summary>
		public override void MakeYAxisTitle()
        {
            List<string> lines = new List<string>();

            if( UseTerseAxisLabel )
            {
                if ( !string.IsNullOrWhiteSpace( AxisLabelText ) )
                {
                    lines.Add(AxisLabelText.Trim());
                }
            }
            else
            {
                ArrayList oSignals = GetVisibleSignals();

                bool bMultiple = false;

                foreach( SignalInfo oInfo in oSignals )
                {
                    //Use AxisText if it is not empty otherwise use SignalName
                    string sTemp = oInfo.AxisText.Length > 0 ? oInfo.AxisText : oInfo.SignalName;

                    //If we have already added this string, don't add it again.
                    if( lines.Contains( sTemp ) )
                        continue;

                    if( lines.Count >= MAX_YAXIS_LINES )
                    {
                        bMultiple = true;
                        break;
                    }

                    lines.Add( sTemp );
                }

                // With the cap at 1 this has no effect. It orders names only if the cap is raised.
                // The units line is added afterwards, so it always stays last.
                lines.Sort();

                if( bMultiple )
                {
                    lines[0] = lines[0] + " +...";
                }
            }

            if( !string.IsNullOrEmpty( m_sUnitsSymbol ) )
                lines.Add( m_sUnitsSymbol );

            m_oLabel.TextLines = lines.ToArray();
        }

        protected override PlotChannelBase CreateNewChannel ( SignalInfo oInfo )
        {
            PlotChannelDifferential channel = new PlotChannelDifferential();

            channel.Fill.Visible = false;
            // Line thickness is taken from the preferences when the channel is created, so later
            // preference changes do not reach existing channels.
            channel.Trace.Thickness = PlotModel.PlotPreferences.PlotLineThickness;

            return channel;
        }

        /// <summary>
        /// Unlike the bar region, no padding is added. Data from 0 to 1 yields exactly that range.
        /// A constant signal at 1 yields 0.9 to 1.1. With no visible signals the range is -0.0001
        /// to 1.00001.
        /// </summary>
        public override void RescaleYAxis ()
        {
            if( m_cSignalInfo.Count < 1 )
                return;

            if( m_bUseManualYScale )
                return;

            // The following will grow and shrink as necessary.
            double dfYMin = Double.MaxValue;
            double dfYMax = Double.MinValue;

            foreach( SignalInfo info in m_cSignalInfo )
            {
                double dfInfoYMin = info.PlotDataMin;
                double dfInfoYMax = info.PlotDataMax;

                if( AutoScaleVisibleSignals && !info.TraceVisible )
                    continue;

                if ( dfInfoYMin < dfYMin )
                    dfYMin = dfInfoYMin;

                if ( dfInfoYMax > dfYMax )
                    dfYMax = dfInfoYMax;
            }

            if( dfYMax == Double.MinValue )
            {
                dfYMax = 1.00001;
            }
            if( dfYMin == Double.MaxValue )
            {
                dfYMin = -0.0001;
            }

            // Any span under one unit is widened by 0.1 on each side.
            if( (dfYMax - dfYMin) < 1 )
            {
                dfYMax = dfYMax + 0.1;
                dfYMin = dfYMin - 0.1;
            }

            m_oYAxis.Span = dfYMax - dfYMin;
            m_oYAxis.Min = dfYMin;
        }

        /// <summary>
        /// The label stays hidden even when the region is shown, overriding whatever the base class
        /// sets.
        /// </summary>
        public override void SetRegionVisible(bool bShow)
        {
            base.SetRegionVisible(bShow);

            m_oLabel.Visible = false;
        }
    }
}
