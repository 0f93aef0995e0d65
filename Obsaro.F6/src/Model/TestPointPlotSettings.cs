using System.Drawing;
using Iocomp.Instrumentation.Plot;
using Iocomp.Types;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Container for oft-copied plot settings.
    /// </summary>
    public class TestPointPlotSettings
    {
        //  Define the colors that we'll use to represent the "current state" marker.
        static Color[] COLORS_BY_STATE =
		{
			Color.Purple,	//	PreOp.
			Color.Green, 	//	Pass.
			Color.Orange,	//	PassSlow?
			Color.Red,	    //	Fail.
			Color.Orange,	//	FailTimedOut?
			Color.Green	    //	Success.					
		};

		/// <summary>
        /// Default constructor.
        /// </summary>
        public TestPointPlotSettings()
        {
            //  Set different proportions for these two things.
            m_oCrosshairCursor.Visible = false;
            // Done in the constructor because the field initializer already made the line; this
            // makes the extended line one unit thicker than its default.
            m_oExtendedValueLine.Thickness += 1;
        }

        //  Name of this setting set.
        string m_sName = string.Empty;

        /// <summary>
        /// Name of this setting set.
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        /// <summary>
        /// Color has no XML form, so this is saved through ColorArgb as an integer.
        /// </summary>
        Color m_oPlotBackColor = Color.WhiteSmoke;

        /// <summary>
        /// Color of the plot background.
        /// </summary>
        [XmlIgnore]
        public Color PlotBackcolor
        {
            get { return m_oPlotBackColor; }
            set { m_oPlotBackColor = value; }
        }

        /// <summary>
        /// Underlying argb color stored for serialization.
        /// </summary>
        [XmlAttribute("plot-backcolor")]
        public int ColorArgb
        {
            // ToArgb keeps the alpha channel, so partly transparent colors survive a save and
            // reload; named colors come back as plain ARGB.
            get { return m_oPlotBackColor.ToArgb(); }
            set { m_oPlotBackColor = Color.FromArgb( value ); }
        }

        /// <summary>
        /// Each axis gets its own instance so changing one axis does not change the other.
        /// </summary>
        PlotAxisInfo m_oXAxisInfo = new PlotAxisInfo(Color.Black, "Tahoma", 7);

        /// <summary>
        /// Info of the X axis.
        /// </summary>
        [XmlElement("x-axis-info")]
        public PlotAxisInfo XAxisInfo
        {
            get { return m_oXAxisInfo; }
            set { m_oXAxisInfo = value; }
        }
        
        PlotAxisInfo m_oYAxisInfo = new PlotAxisInfo(Color.Black, "Tahoma", 7);

        /// <summary>
        /// Info of the Y axis.
        /// </summary>
        [XmlElement("y-axis-info")]
        public PlotAxisInfo YAxisInfo
        {
            get { return m_oYAxisInfo; }
            set { m_oYAxisInfo = value; }
        }

        //  Info for the lines on the cartesian grid.
        PlotLineInfo m_oCartesianGrid = new PlotLineInfo( Color.LightGray, PlotPenStyle.Solid );

        /// <summary>
        /// The grid lines info.
        /// </summary>
        [XmlElement("cartesian-grid-info")]
        public PlotLineInfo CartesianGrid
        {
            get { return m_oCartesianGrid; }
            set { m_oCartesianGrid = value; }
        }

        //  Info for the lines the circular grid.
        PlotLineInfo m_oPolarGrid = new PlotLineInfo( Color.LightGray, PlotPenStyle.Dash );

        /// <summary>
        /// The Circular grid lines info.
        /// </summary>
        [XmlElement("polar-grid-info")]
        public PlotLineInfo PolarGrid
        {
            get { return m_oPolarGrid; }
            set { m_oPolarGrid = value; }
        }

        /// <summary>
        /// Each origin line has its own instance even though both start with the same values.
        /// </summary>
        PlotLineInfo m_oXAxisOrigin = new PlotLineInfo(Color.Aquamarine, PlotPenStyle.Dash);

        /// <summary>
        /// Info for the line at the origin.
        /// </summary>
        [XmlElement("x-origin-info")]
        public PlotLineInfo XAxisOrigin
        {
            get { return m_oXAxisOrigin; }
            set { m_oXAxisOrigin = value; }
        }        
        
        PlotLineInfo m_oYAxisOrigin = new PlotLineInfo(Color.Aquamarine, PlotPenStyle.Dash);

        /// <summary>
        /// Info for the line at the origin.
        /// </summary>
        [XmlElement("y-origin-info")]
        public PlotLineInfo YAxisOrigin
        {
            get { return m_oYAxisOrigin; }
            set { m_oYAxisOrigin = value; }
        }

        PlotLineInfo m_oToleranceBars = new PlotLineInfo( Color.Green, PlotPenStyle.Solid );

        /// <summary>
        /// Info for the lines oulining the tolerance region.
        /// </summary>
        [XmlElement("tolerance-bars-info")]
        public PlotLineInfo ToleranceBars
        {
            get { return m_oToleranceBars; }
            set { m_oToleranceBars = value; }
        }
        
        /// <summary>
        /// Hidden by the constructor by default; a saved setting can make it visible again.
        /// </summary>
        PlotLineInfo m_oCrosshairCursor = new PlotLineInfo( Color.DarkOrchid, PlotPenStyle.DashDot );

        /// <summary>
        /// Info for the crosshair cursor on the plot.
        /// </summary>
        [XmlElement("crosshair-cursor-info")]
        public PlotLineInfo CrosshairCursor
        {
            get { return m_oCrosshairCursor; }
            set { m_oCrosshairCursor = value; }
        }

        PlotLineInfo m_oExpectedValueLine = new PlotLineInfo( Color.Green, PlotPenStyle.Solid );

        /// <summary>
        /// Info for line drawing the expected values of the test measurements.
        /// </summary>
        [XmlElement( "expected-value-line-info" )]
        public PlotLineInfo ExpectedValueLine
        {
            get { return m_oExpectedValueLine; }
            set { m_oExpectedValueLine = value; }
        }

        PlotLineInfo m_oExtendedValueLine = new PlotLineInfo( Color.DarkCyan, PlotPenStyle.Solid );

        /// <summary>
        /// Info for line drawing the extended values of the test measurements.
        /// </summary>
        [XmlElement("extended-value-line-info")]
        public PlotLineInfo ExtendedValueLine
        {
            get { return m_oExtendedValueLine; }
            set { m_oExtendedValueLine = value; }
        }
        
        PlotLineInfo m_oActualValueLine = new PlotLineInfo( Color.Blue, PlotPenStyle.Solid );

        /// <summary>
        /// Info for line drawing the actual values of the test measurements.
        /// </summary>
        [XmlElement( "actual-value-line-info" )]
        public PlotLineInfo ActualValueLine
        {
            get { return m_oActualValueLine; }
            set { m_oActualValueLine = value; }
        }

        /// <summary>
        /// The marker size decides priority: expected markers are size 2, actual pass and fail
        /// markers are size 3.
        /// </summary>
        PlotMarkerInfo m_oPassValueMarker = new PlotMarkerInfo( Color.Green, PlotMarkerStyle.Circle, 3 );

        /// <summary>
        /// Info for markers drawing the actual values of the passing test measurements.
        /// </summary>
        [XmlElement( "pass-value-marker-info" )]
        public PlotMarkerInfo PassValueMarker
        {
            get { return m_oPassValueMarker; }
            set { m_oPassValueMarker = value; }
        }

        PlotMarkerInfo m_oFailValueMarker = new PlotMarkerInfo( Color.Red, PlotMarkerStyle.Circle, 3 );

        /// <summary>
        /// Info for markers drawing the actual values of the failing test measurements.
        /// </summary>
        [XmlElement( "fail-value-marker-info" )]
        public PlotMarkerInfo FailValueMarker
        {
            get { return m_oFailValueMarker; }
            set { m_oFailValueMarker = value; }
        }

        PlotMarkerInfo m_oExpectedValueMarker = new PlotMarkerInfo( Color.Green, PlotMarkerStyle.Circle, 2 );

        /// <summary>
        /// Info for markers drawing the expected values of the test measurements.
        /// </summary>
        [XmlElement( "expected-value-marker-info" )]
        public PlotMarkerInfo ExpectedValueMarker
        {
            get { return m_oExpectedValueMarker; }
            set { m_oExpectedValueMarker = value; }
        }

        /// <summary>
        /// An X marker separates no-operation results from the circle markers used for normal
        /// results.
        /// </summary>
        PlotMarkerInfo m_oNoOpPassMarker = new PlotMarkerInfo( Color.Green, PlotMarkerStyle.XMark45, 3 );

        /// <summary>
        /// Info for markers drawing the actual values of the passing no-operation test measurements.
        /// </summary>
        [XmlElement( "noop-pass-value-marker-info" )]
        public PlotMarkerInfo NoOpPassMarker
        {
            get { return m_oNoOpPassMarker; }
            set { m_oNoOpPassMarker = value; }
        }

        PlotMarkerInfo m_oNoOpFailMarker = new PlotMarkerInfo( Color.Red, PlotMarkerStyle.XMark45, 3 );

        /// <summary>
        /// Info for markers drawing the actual values of the failing no-operation test measurements.
        /// </summary>
        [XmlElement( "noop-fail-value-marker-info" )]
        public PlotMarkerInfo NoOpFailMarker
        {
            get { return m_oNoOpFailMarker; }
            set { m_oNoOpFailMarker = value; }
        }
        
        PlotMarkerInfo m_oNoOpMarker = new PlotMarkerInfo( Color.Blue, PlotMarkerStyle.XMark45, 3 );

        /// <summary>
        /// Info for markers drawing the expected values of the no-operation test measurements.
        /// </summary>
        [XmlElement( "noop-value-marker-info" )]
        public PlotMarkerInfo NoOpExpectedMarker
        {
            get { return m_oNoOpMarker; }
            set { m_oNoOpMarker = value; }
        }

        /// <summary>
        /// The state colors go in by array position, so reordering COLORS_BY_STATE changes which
        /// state gets which color.
        /// </summary>
        PlotAnimatedMarkerInfo m_oCurrentPointMarker = new PlotAnimatedMarkerInfo( COLORS_BY_STATE );

        /// <summary>
        /// Info for marker drawing the "current" test point.
        /// </summary>
        [XmlElement( "current-point-marker-info" )]
        public PlotAnimatedMarkerInfo CurrentPointMarker
        {
            get { return m_oCurrentPointMarker; }
            set { m_oCurrentPointMarker = value; }
        }
    }
}
