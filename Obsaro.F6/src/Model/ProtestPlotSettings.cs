/*
 * Defines serializable plot styling. PlotProperties groups line, marker, axis and animated-marker
 * settings, each with its own default. The Plot*Info classes carry color, visibility, thickness
 * and style, and their ApplyTo methods copy these onto Iocomp pens, markers and ticks. Color
 * properties are excluded from XML, and int twins holding ARGB values carry the attributes
 * instead. PlotProperties reads and writes itself, as a string or a file, through one shared
 * static serializer.
 */
using System.Drawing;
using System.Xml.Serialization;
using Obsaro.Util;
using Iocomp.Classes;
using Iocomp.Types;


namespace Obsaro.F6.Model
{
	public class PlotProperties
	{
		/// <summary>
		/// Stored as Color; only the ARGB int properties below reach the XML.
		/// </summary>
		private Color m_oPlotBackColor	= Color.WhiteSmoke;
		private Color m_oPlotForeColor	= Color.Black;

		/// <summary>
		/// The six entries go by position into PlotAnimatedMarkerInfo: index 0 is the base line
		/// color, then 1 prefault, 2 offset, 3 fault, 4 extend and 5 reset.
		/// </summary>
		private readonly static Color[] COLORS_BY_STATE = { Color.Purple, Color.Green, Color.Orange, 
			Color.Red, Color.Orange, Color.Green };

		/// <summary>
		/// One public static serializer is shared by every instance; replacing it changes all
		/// serialization.
		/// </summary>
		public static XMLModelSerializer<PlotProperties> Serializer = new XMLModelSerializer<PlotProperties>();

		public PlotProperties()
		{
			// The constructor body runs after the property initializers, so these objects already
			// exist here. On deserialization XmlSerializer calls this constructor and then
			// replaces any element present in the XML, so these tweaks survive only for elements
			// the file lacks.
			CrosshairCursor.Visible = false;

			// PlotLineInfo(Color, style) reaches PlotElementInfo(), which sets Thickness to 1;
			// after this line the extended line is 2.
			ExtendedValueLine.Thickness += 1;		// take PlotLine thickness and add one for extended line
		}

		[XmlIgnore]
		public Color PlotBackcolor
		{
			get { return m_oPlotBackColor; }
			set { m_oPlotBackColor = value; }
		}

		[XmlAttribute("plot-backcolor")]
		public int BackColorArgb
		{
			// FromArgb gives a color with no known name, so a value read back compares unequal to
			// Color.WhiteSmoke even though the ARGB is the same.
			get { return m_oPlotBackColor.ToArgb(); }
			set { m_oPlotBackColor = Color.FromArgb(value);}
		}

		[XmlIgnore]
		public Color PlotForecolor
		{
			get { return m_oPlotForeColor; }
			set { m_oPlotForeColor = value; }
		}

		[XmlAttribute("plot-forecolor")]
		public int ForeColorArgb
		{
			get { return m_oPlotForeColor.ToArgb(); }
			set { m_oPlotForeColor = Color.FromArgb(value); }
		}


		[XmlAttribute("name")]
		public string Name { get; set; } = string.Empty;


		[XmlElement("cartesian-grid-info")]
		public PlotLineInfo CartesianGrid { get; set; } = new PlotLineInfo(Color.LightGray, PlotPenStyle.Solid);

		[XmlElement("polar-grid-info")]
		public PlotLineInfo PolarGrid { get; set; } = new PlotLineInfo(Color.LightGray, PlotPenStyle.Dot);

		[XmlElement("x-origin-info")]
		public PlotLineInfo XAxisOrigin { get; set; } = new PlotLineInfo(Color.Aquamarine, PlotPenStyle.Dot);

		[XmlElement("y-origin-info")]
		public PlotLineInfo YAxisOrigin { get; set; } = new PlotLineInfo(Color.Aquamarine, PlotPenStyle.Dot);

		[XmlElement("tolerance-bars-info")]
		public PlotLineInfo ToleranceBars { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.Solid);

		[XmlElement("tolerance-lines-info")]
		public PlotLineInfo ToleranceLine { get; set; } = new PlotLineInfo(Color.Red, PlotPenStyle.Dot);
		
		[XmlElement("highlight-lines-info")]
		public PlotLineInfo HighlightLine { get; set; } = new PlotLineInfo(Color.LightYellow, PlotPenStyle.Solid);

		[XmlElement("crosshair-cursor-info")]
		public PlotLineInfo CrosshairCursor { get; set; } = new PlotLineInfo(Color.DarkOrchid, PlotPenStyle.DashDotDot);

		[XmlElement("expected-value-line-info")]
		public PlotLineInfo ExpectedValueLine { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.Solid);


		[XmlElement("extended-value-line-info")]
		public PlotLineInfo ExtendedValueLine { get; set; } = new PlotLineInfo(Color.DarkCyan, PlotPenStyle.Solid);

		[XmlElement("actual-value-line-info")]
		public PlotLineInfo ActualValueLine { get; set; } = new PlotLineInfo(Color.Blue, PlotPenStyle.Solid);

		
		[XmlElement("pass-value-marker-info")]
		public PlotMarkerInfo PassValueMarker { get; set; } = new PlotMarkerInfo(Color.Green, PlotMarkerStyle.Rectangle, 3);

		
		[XmlElement("fail-value-marker-info")]
		public PlotMarkerInfo FailValueMarker { get; set; } = new PlotMarkerInfo(Color.Red, PlotMarkerStyle.Rectangle, 3);

		
		[XmlElement("not-tested-value-marker-info")]
		public PlotMarkerInfo NotTestedValueMarker { get; set; } = new PlotMarkerInfo(Color.Red, PlotMarkerStyle.Diamond, 3);

		
		[XmlElement("expected-value-marker-info")]
		public PlotMarkerInfo ExpectedValueMarker { get; set; } = new PlotMarkerInfo(Color.Green, PlotMarkerStyle.Rectangle, 2);

		
		[XmlElement("noop-pass-value-marker-info")]
		public PlotMarkerInfo NoOpPassMarker { get; set; } = new PlotMarkerInfo(Color.Green, PlotMarkerStyle.TriangleUp, 3);

		
		[XmlElement("noop-fail-value-marker-info")]
		public PlotMarkerInfo NoOpFailMarker { get; set; } = new PlotMarkerInfo(Color.Red, PlotMarkerStyle.TriangleUp, 3);

		[XmlElement("x-axis-info")]
		public PlotAxisInfo XAxisInfo { get; set; } = new PlotAxisInfo(Color.Black, "Tahoma", 7f);

		[XmlElement("y-axis-info")]
		public PlotAxisInfo YAxisInfo { get; set; } = new PlotAxisInfo(Color.Black, "Tahoma", 7f);

		[XmlElement("noop-value-marker-info")]
		public PlotMarkerInfo NoOpExpectedMarker { get; set; } = new PlotMarkerInfo(Color.Blue, PlotMarkerStyle.TriangleUp, 3);

		[XmlElement("current-point-marker-info")]
		public PlotAnimatedMarkerInfo CurrentPointMarker { get; set; } = new PlotAnimatedMarkerInfo(COLORS_BY_STATE);

		[XmlElement("zone1-line-and-marker-info")]
		public PlotMarkerInfo Zone1LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 2);

		[XmlElement("zone2-line-and-marker-info")]
		public PlotMarkerInfo Zone2LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("zone3-line-and-marker-info")]
		public PlotMarkerInfo Zone3LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("zone4-line-and-marker-info")]
		public PlotMarkerInfo Zone4LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("zone5-line-and-marker-info")]
		public PlotMarkerInfo Zone5LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 2);

		[XmlElement("zone6-line-and-marker-info")]
		public PlotMarkerInfo Zone6LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("zone7-line-and-marker-info")]
		public PlotMarkerInfo Zone7LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("zone8-line-and-marker-info")]
		public PlotMarkerInfo Zone8LineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("zoneNoOP-line-and-marker-info")]
		public PlotMarkerInfo ZoneNoOPLineAndMarker { get; set; } = new PlotMarkerInfo(Color.DarkGreen, PlotMarkerStyle.Rectangle, 3);

		[XmlElement("protected-line-info")]
		public PlotLineInfo ProtectedLine { get; set; } = new PlotLineInfo(Color.DarkGray, PlotPenStyle.Solid);

		[XmlElement("radial-test-line-info")]
		public PlotLineInfo RadialTestLine { get; set; } = new PlotLineInfo(Color.DarkGray, PlotPenStyle.Solid);

		[XmlElement("user-test-line-info")]
		public PlotLineInfo UserTestLine { get; set; } = new PlotLineInfo(Color.DarkCyan, PlotPenStyle.Solid);

		// Z MTA line for Graph results 
		[XmlElement("zmta-arc-line-info")]
		public PlotLineInfo ZMtaArcLine { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.Solid);

		// Z MTA line for Graph results 
		[XmlElement("zmta-lead-line-info")]
		public PlotLineInfo ZMtaLeadLine { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.DashDot);

		// Z MTA line for Graph results 
		[XmlElement("zmta-lag-line-info")]
		public PlotLineInfo ZMtaLagLine { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.DashDot);


		// Added for directional elements
		[XmlElement("differential-infeed-line-info")]
		public PlotLineInfo DifferentialInfeed { get; set; } = new PlotLineInfo(Color.Blue, PlotPenStyle.DashDot);

		[XmlElement("swing-locus-line-info")]
		public PlotLineInfo SwingLocus { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.Solid);

		[XmlElement("direction-polarizing-line-info")]
		public PlotLineInfo Polarizing { get; set; } = new PlotLineInfo(Color.Blue, PlotPenStyle.Dash);

		[XmlElement("direction-mta-line-info")]
		public PlotLineInfo DirMtaLine { get; set; } = new PlotLineInfo(Color.Green, PlotPenStyle.Dash);

		[XmlElement("direction-fault-voltage-line-info")]
		public PlotLineInfo FaultVolts { get; set; } = new PlotLineInfo(Color.Red, PlotPenStyle.Solid);

		[XmlElement("direction-prefault-voltage-line-info")]
		public PlotLineInfo PreFVolts { get; set; } = new PlotLineInfo(Color.Blue, PlotPenStyle.Dash);

		[XmlElement("direction-fault-current-line-info")]
		public PlotLineInfo FaultAmps { get; set; } = new PlotLineInfo(Color.Red, PlotPenStyle.Solid);

		[XmlElement("direction-prefault-current-line-info")]
		public PlotLineInfo PreFAmps { get; set; } = new PlotLineInfo(Color.Blue, PlotPenStyle.Dash);


		public string SerializeToString()
		{
			// Delegates to the shared serializer; the raw form is returned as it stands.
			return Serializer.SerializeToRawString(this);
		}

		public static PlotProperties DeSerializeFromString(string sXML)
		{
			return Serializer.DeserializeFromString(sXML);
		}

		public bool Serialize(string sFilePath)
		{
			// The bool result comes straight from the serializer.
			return Serializer.Serialize(this, sFilePath);
		}

		public static PlotProperties DeSerialize(string sFilePath)
		{
			return Serializer.Deserialize(sFilePath);
		}
	}

	public class PlotAxisInfo
	{
		[XmlElement("title-info")]
		public PlotTextInfo AxisTitleInfo { get; set; }

		[XmlElement("major-tick-info")]
		public PlotMajorTickInfo MajorTickInfo { get; set; }

		[XmlElement("minor-tick-info")]
		public PlotMinorTickInfo MinorTickInfo { get; set; }


		public PlotAxisInfo()
		{
			// Default title from its parameterless constructor, with fixed default major and minor
			// tick settings.
			AxisTitleInfo = new PlotTextInfo();

			MajorTickInfo = new PlotMajorTickInfo(10, 6);

			MinorTickInfo = new PlotMinorTickInfo(3, 4);
		}

		/// <summary>
		/// this() runs first and sets the tick defaults; then the title is replaced with the given
		/// color and font.
		/// </summary>
		public PlotAxisInfo(Color oColor, string sFontname, float fPointsize)
			: this()
		{
			AxisTitleInfo = new PlotTextInfo(oColor, sFontname, fPointsize);
		}
	}

	public class PlotElementInfo
	{
		[XmlAttribute("visible")]
		public bool Visible { get; set; }

		[XmlAttribute("thickness")]
		public int Thickness { get; set; }

		private Color m_oColor = Color.Black;

		/// <summary>
		/// New elements start visible with a thickness of 1; their color defaults to black.
		/// </summary>
		public PlotElementInfo()
		{
			Visible = true;
			Thickness = 1;
		}

		public PlotElementInfo(Color oColor)
			: this()
		{
			m_oColor = oColor;
		}

		[XmlIgnore]
		public Color Color
		{
			get { return m_oColor; }
			set { m_oColor = value; }
		}

		/// <summary>
		/// This int is what is written to XML; the setter rebuilds the Color from the ARGB value.
		/// </summary>
		[XmlAttribute("element-color")]
		public int ColorArgb
		{
			get { return m_oColor.ToArgb(); }
			set { m_oColor = Color.FromArgb(value); }
		}
	}

	public class PlotLineInfo : PlotElementInfo
	{
		public PlotLineInfo()
		{
		}

		public PlotLineInfo(Color oColor, PlotPenStyle ePenStyle)
			: base(oColor)
		{
			// The base constructor sets the color, visibility and thickness, and this constructor
			// adds the pen style.
			PenStyle = ePenStyle;
		}


		[XmlAttribute("style")]
		public PlotPenStyle PenStyle { get; set; }

		public void ApplyToPen(PlotPen oPen)
		{
			// Copies color, thickness, style and visibility; nothing else on the pen is touched.
			oPen.Color = Color;
			oPen.Thickness = Thickness;
			oPen.Style = PenStyle;
			oPen.Visible = Visible;
		}
	}

	public class PlotMarkerInfo : PlotElementInfo
	{
		[XmlAttribute("marker-style")]
		public PlotMarkerStyle MarkerStyle { get; set; }

		public PlotMarkerInfo()
		{
			// Markers made without arguments, as in deserialization, are circles of thickness 1.
			MarkerStyle = PlotMarkerStyle.Circle; // default
		}

		public PlotMarkerInfo(Color oColor, PlotMarkerStyle eMarkerStyle, int iSize)
			: base(oColor)
		{
			MarkerStyle = eMarkerStyle;
			// Thickness doubles as marker size, which ApplyToMarker writes to Size.
			Thickness = iSize;
		}

		public void ApplyToMarker(PlotMarker oMarker)
		{
			// The same color goes to both the fill brush and the outline pen.
			oMarker.Fill.Brush.SolidColor = Color;
			oMarker.Fill.Pen.Color = Color;
			oMarker.Size = Thickness;
			oMarker.Style = MarkerStyle;
			oMarker.Visible = Visible;
		}
	}

	public class PlotAnimatedMarkerInfo : PlotLineInfo
	{
		/// <summary>
		/// The state colors stay Color.Empty after parameterless construction until their
		/// attributes are read from XML.
		/// </summary>
		private Color m_oPrefaultColor = Color.Empty;
		private Color m_oOffsetColor = Color.Empty;
		private Color m_oFaultColor = Color.Empty;
		private Color m_oExtendColor = Color.Empty;
		private Color m_oResetColor = Color.Empty;


		public PlotAnimatedMarkerInfo()
		{
		}

		public PlotAnimatedMarkerInfo(Color[] aoColors)
			: base(aoColors[0], PlotPenStyle.Dash)
		{
			m_oPrefaultColor = aoColors[1];
			m_oOffsetColor = aoColors[2];
			m_oFaultColor = aoColors[3];
			m_oExtendColor = aoColors[4];
			m_oResetColor = aoColors[5];
		}

		private Color GetMarkerColor(int ixColor)
		{
			// Indexes 1 to 5 choose a state color; 0 and any index out of that range fall back to
			// the base Color. For example, 3 gives the fault color and 9 gives the base color.
			switch (ixColor)
			{
				default: return Color;
				case 1: return m_oPrefaultColor;
				case 2: return m_oOffsetColor;
				case 3: return m_oFaultColor;
				case 4: return m_oExtendColor;
				case 5: return m_oResetColor;
			}
		}

		[XmlIgnore]
		public Color PrefaultColor
		{
			get { return m_oPrefaultColor; }
			set { m_oPrefaultColor = value; }
		}

		[XmlIgnore]
		public Color OffsetColor
		{
			get { return m_oOffsetColor; }
			set { m_oOffsetColor = value; }
		}

		[XmlIgnore]
		public Color FaultColor
		{
			get { return m_oFaultColor; }
			set { m_oFaultColor = value; }
		}

		[XmlIgnore]
		public Color ExtendColor
		{
			get { return m_oExtendColor; }
			set { m_oExtendColor = value; }
		}

		[XmlIgnore]
		public Color ResetColor
		{
			get { return m_oResetColor; }
			set { m_oResetColor = value; }
		}

		[XmlAttribute("prefault-color")]
		public int PrefaultColorArgb
		{
			get { return m_oPrefaultColor.ToArgb(); }
			set { m_oPrefaultColor = Color.FromArgb(value); }
		}

		[XmlAttribute("offset-color")]
		public int OffsetColorArgb
		{
			get { return m_oOffsetColor.ToArgb(); }
			set { m_oOffsetColor = Color.FromArgb(value); }
		}

		[XmlAttribute("fault-color")]
		public int FaultColorArgb
		{
			get { return m_oFaultColor.ToArgb(); }
			set { m_oFaultColor = Color.FromArgb(value); }
		}

		[XmlAttribute("extend-color")]
		public int ExtendColorArgb
		{
			get { return m_oExtendColor.ToArgb(); }
			set { m_oExtendColor = Color.FromArgb(value); }
		}

		[XmlAttribute("reset-color")]
		public int ResetColorArgb
		{
			get { return m_oResetColor.ToArgb(); }
			set { m_oResetColor = Color.FromArgb(value); }
		}

		public void ApplyToPen(PlotPen oPen, int ixColor)
		{
			// The base settings are applied first, and then only the pen color is replaced by the
			// state color.
			ApplyToPen(oPen);
			oPen.Color = GetMarkerColor(ixColor);
		}
	}

	public class PlotTickElementInfo : PlotLineInfo
	{
		// for deserialization from xml
		public PlotTickElementInfo()
		{
		}

		/// <summary>
		/// For subclasses: sets the length while keeping the base defaults of visible, thickness 1
		/// and black.
		/// </summary>
		protected PlotTickElementInfo(int iLength)
		{
			Length = iLength;
		}

		/// <summary>
		/// Without an XML attribute, XmlSerializer writes this as a child element named Length.
		/// </summary>
		public int Length { get; set; }


		public void ApplyToTick(ScaleTickBase oTick)
		{
			// Only length, thickness and color are copied; pen style and visibility are not
			// applied to ticks.
			oTick.Length = Length;
			oTick.Thickness = Thickness;
			oTick.Color = Color;

			// Label ticks also take the same color for their text.
			if (oTick is ScaleTickLabel)
			{
				((ScaleTickLabel)oTick).ForeColor = Color;
			}
		}
	}
}
