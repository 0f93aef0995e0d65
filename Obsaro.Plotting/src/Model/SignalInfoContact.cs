/*
 * Contact signal that can own a second XY channel for markers. That channel follows the main
 * trace's visibility and color. GetContactState turns a sample of SettledData into text, joining
 * the region's state labels for each set bit.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Iocomp.Classes;
using Iocomp.Types;

using Obsaro.Converters;
using Obsaro.Interfaces;
using Obsaro.Plotting.Interfaces;
using Obsaro.Plotting.UI;
using Obsaro.Utilities;

namespace Obsaro.Plotting.Model
{
	public class SignalInfoContact : SignalInfo
	{
		/// <summary>
		/// Null until CreateMarkerChannel runs. Every use checks for null first.
		/// </summary>
		public PlotChannelTraceXY MarkerChannel
		{
			get;
			set;
		}

		public byte[] SettledData
		{
			get;
			set;
		}

		public int[] DisambiguatedData
		{
			get;
			set;
		}

		public override bool TraceVisible
		{
			get { return base.TraceVisible; }
			set
			{
				base.TraceVisible = value;
				if( MarkerChannel != null )
					MarkerChannel.Visible = value;
			}
		}

		public SignalInfoContact( PlotRegionBase oPR, string sSignalName ) : base( oPR, sSignalName )
		{
		}

		/// <summary>
		/// Builds the channel but does not add it to a plot control. Its line, its markers and its
		/// legend entry all start hidden, and it sends no tracking data. Marker color starts black
		/// and follows the signal color only after a color change.
		/// </summary>
		public void CreateMarkerChannel( PlotYAxis oYAxis )
		{
			MarkerChannel = new PlotChannelTraceXY();
			MarkerChannel.Name = "Markers_" + PlotModel.UniqueID;
			MarkerChannel.XAxisName = this.XAxisInfo.XAxis.Name;
			MarkerChannel.TitleText = this.SignalName;
			MarkerChannel.SendXAxisTrackingData = false;
			MarkerChannel.SendYAxisTrackingData = false;
			MarkerChannel.Layer = 76;

			MarkerChannel.YAxisName = oYAxis.Name;
			MarkerChannel.Color = ColorizableSource.DisplayColor;
			MarkerChannel.VisibleInLegend = false;
			MarkerChannel.Trace.Visible = false;
			MarkerChannel.Markers.ForeColor = Color.Black;
			MarkerChannel.Markers.Visible = false;
		}

		protected override void colorSource_ColorChanged( IColorizable oSource, Color oNewColor )
		{
			base.colorSource_ColorChanged( oSource, oNewColor );

			if( MarkerChannel != null )
			{
				MarkerChannel.Markers.ForeColor = oNewColor;
			}
		}

		public override void SetSignalColor( Color oNewColor )
		{
			base.SetSignalColor( oNewColor );

			if( MarkerChannel != null )
			{
				MarkerChannel.Markers.ForeColor = oNewColor;
			}
		}

		/// <summary>
		/// Returns "*" for an index outside RawData and an empty string when no bits are set. For
		/// example, a value of 0x05 gives label 0, a "-", then label 2. SettledData must be at
		/// least as long as RawData, the region must be a PlotRegionContact, and StateLabels needs
		/// three entries.
		/// </summary>
		public string GetContactState( long lxSample )
		{
			string sText = String.Empty;
			string[] sStateLabels = ((PlotRegionContact)PlotRegion).StateLabels;

			if( lxSample < 0 || lxSample >= RawData.Length )
				return "*";

			byte bData = SettledData[lxSample];

			if( (bData & 0x01) > 0 )
				sText = sStateLabels[0];

			if( (bData & 0x02) > 0 )
			{
				if( sText.Length > 0 )
					sText += "-";
				sText += sStateLabels[1];
			}

			if( (bData & 0x04) > 0 )
			{
				if( sText.Length > 0 )
					sText += "-";
				sText += sStateLabels[2];
			}

			return sText;
		}
	} // End of class
} // End of namespace
