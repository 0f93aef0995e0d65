using System;
using System.Xml.Serialization;

using Obsaro.Units;
using Obsaro.FormulaEngine;
using CysaRo;

using Obsaro.F6.Util;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
  /// <summary>
  /// Mho relay zone.
  /// </summary>
  public class ZoneElementMho : ZoneElementBase
  {
    /// <summary>
    /// Inner radius of mho circle.
    /// </summary>
    [XmlElement("reach")]
    public FormulaHolderPriSec Reach
    {
      get { return m_oReach; }
      set { m_oReach.CopyFrom(value); }
    }

    private readonly FormulaHolderPriSec m_oReach =
      new FormulaHolderPriSec { Name = SR.ZoneParam_Reach };

    /// <summary>
    /// Inner angle of mho circle.
    /// </summary>
    [XmlElement("angle")]
    public FormulaHolder<double> Angle
    {
      get { return m_oAngle; }
      set { m_oAngle.CopyFrom(value); }
    }

    private readonly FormulaHolder<double> m_oAngle =
      new FormulaHolder<double>(SR.ZoneParam_Angle, 
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);

    /// <summary>
    /// Radius of offset circle.
    /// </summary>
    protected FormulaHolderPriSec m_oOffset =
      new FormulaHolderPriSec { Name = SR.ZoneParam_Offset };
    
    /// <summary>
    /// Angle of offset circle.
    /// </summary>
    protected FormulaHolder<double> m_oOffsetAngle =
      new FormulaHolder<double>(SR.ZoneParam_OffsetAngle, 
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);

    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementMho"/> class.
    /// </summary>
    public ZoneElementMho()
    {
      FormulaContextSupport.SetContexts(FormulaContext, m_oReach, m_oAngle,
                                        m_oOffset, m_oOffsetAngle);

      m_oReach.SetFixedSymbol(@"FReach");
      m_oAngle.SetFixedSymbol(@"MTA");
    }

    /// <summary>
    /// Sets the converters that will be used to convert impedance units.
    /// </summary>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        m_oReach.PSConverter = value.ImpedanceConverter;
        m_oOffset.PSConverter = value.ImpedanceConverter;
      }
    }

    /// <summary>
    /// Gets the type of zone element.
    /// </summary>
    /// <value>Zone element type.</value>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.Mho; }
    }

    /// <summary>
    /// Initializes this zone element to default values.
    /// </summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oReach.CurrentValue = 1;
      m_oAngle.CurrentValue = 75;
    }

    /// <summary>
    /// Fills the bounds collection with the boundaries of this zone element.
    /// There will be at least one boundary.
    /// </summary>
    protected override void FillBounds()
    {
      var xBounds = new BoundaryCircle();

      // When the offset lies along the reach angle or is zero, the circle's diameter lies on the
      // reach line, so center and radius come straight from the two polar magnitudes. Example:
      // reach 1, offset 0 gives center 0.5 at the reach angle and radius 0.5. The offset is
      // subtracted, so a reverse offset is entered as a negative magnitude at the same angle.
      if (m_oAngle.CurrentValue == m_oOffsetAngle.CurrentValue ||
          m_oOffset.CurrentValue == 0)
      {
        var center = new PolarPoint
          {
            Z = (m_oReach.CurrentValue + m_oOffset.CurrentValue) / 2,
            Theta = m_oAngle.CurrentValue
          };

        xBounds.Center = center;
        xBounds.Radius = (m_oReach.CurrentValue - m_oOffset.CurrentValue) / 2;
      }
      else
      {
        // The general case takes the diameter between the reach point and the offset point. Both
        // are converted to R–X coordinates, the center is their midpoint and the radius is half
        // their distance. Example: reach 1 at 75° and offset 0.5 at 255° are opposite each other,
        // so the center is 0.25 at 75° and the radius is 0.75.
        var vOut = new PolarPoint();
        var vOffset = new PolarPoint();

        vOut.Z = m_oReach.CurrentValue;
        vOut.Theta = m_oAngle.CurrentValue;
        vOffset.Z = m_oOffset.CurrentValue;
        vOffset.Theta = m_oOffsetAngle.CurrentValue;

        var ptOut = vOut.ToCartesian();
        var ptOffset = vOffset.ToCartesian();

        var midPoint = new CartesianPoint
          {
            R = (ptOut.R + ptOffset.R) / 2,
            X = (ptOut.X + ptOffset.X) / 2
          };

        xBounds.Center = midPoint;
        xBounds.Radius = ptOut.DistanceTo(ptOffset) / 2;
      }
      // The arc spans a full 360° centred on the reach angle, so the circle is always closed
      // whichever branch set the center.
      xBounds.StartAngle = m_oAngle.CurrentValue - 180;
      xBounds.EndAngle = m_oAngle.CurrentValue + 180;
      m_cBounds.Add(xBounds);
    }
  }

  /// <summary>
  /// Mho relay zone with offset.
  /// </summary>
  public class ZoneElementOMho : ZoneElementMho
  {
    /// <summary>
    /// Offset of mho circle.
    /// </summary>
    [XmlElement("offset")]
    public FormulaHolderPriSec Offset
    {
      get { return m_oOffset; }
      set { m_oOffset.CopyFrom(value); }
    }

    /// <summary>
    /// Angle of offset of mho circle.
    /// </summary>
    [XmlElement("offset-angle")]
    public FormulaHolder<double> OffsetAngle
    {
      get { return m_oOffsetAngle; }
      set { m_oOffsetAngle.CopyFrom(value); }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementOMho"/> class.
    /// </summary>
    public ZoneElementOMho()
    {
      // The fixed symbols are set here because only the offset form exposes the offset settings.
      // In the plain mho they stay at their defaults, and FillBounds then takes the centred-circle
      // branch.
      m_oOffset.SetFixedSymbol(@"RReach");
      m_oOffsetAngle.SetFixedSymbol(@"RMTA");
    }

    /// <summary>
    /// Gets the type of zone element.
    /// </summary>
    /// <value>Zone element type.</value>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.OMho; }
    }

    /// <summary>
    /// Initializes this zone element to default values.
    /// </summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oOffset.CurrentValue = 0.5;
      // 255° is 180° away from the default 75° reach angle, so a new offset mho starts as a
      // reverse offset behind the origin.
      m_oOffsetAngle.CurrentValue = 255;
    }
  }

  /// <summary>
  /// Quad relay zone.
  /// </summary>
  public class ZoneElementQuad : ZoneElementBase
  {
    /// <summary>
    /// Gets or sets the point formulas.
    /// </summary>
    /// <value>The point formulas.</value>
    [XmlArray("points")]
    [XmlArrayItem("cartesian-point", typeof(CartesianPointFormula))]
    [XmlArrayItem("polar-point", typeof(PolarPointFormula))]
    public FormulaOwnerCollection<CoordFormula> Points
    {
      get { return m_cPoints; }
    }

    private readonly FormulaOwnerCollection<CoordFormula> m_cPoints =
      new FormulaOwnerCollection<CoordFormula>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementQuad"/> class.
    /// </summary>
    public ZoneElementQuad()
    {
      m_cPoints.SetContext(FormulaContext);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementQuad"/> class.
    /// </summary>
    /// <param name="eType">Type of coordinates.</param>
    public ZoneElementQuad(ECoordinateType eType)
      : this()
    {
      for (var i = 0; i < 4; i++)
      {
        m_cPoints.Add(CoordFormula.MakeVertex(eType));
      }
      SetSymbols();
    }

    /// <summary>
    /// Sets the list of converters used to convert points that make up
    /// the relay zone.
    /// </summary>
    /// <value>The converters.</value>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        foreach (var pt in Points)
        {
          pt.ImpedanceConverter = value.ImpedanceConverter;
        }
      }
    }

    /// <summary>
    /// Initializes the new zone elements.
    /// </summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      // Only the two quad types can occur, because Type is derived from point 0. These indexes
      // assume the four points that the ECoordinateType constructor creates.
      switch(Type)
      {
        case EZoneElementType.QuadCartesian:
          SetCartesian(m_cPoints[0],  5,  0);
          SetCartesian(m_cPoints[1],  5,  5);
          SetCartesian(m_cPoints[2], -5,  5);
          SetCartesian(m_cPoints[3], -5,  0);
          break;
        case EZoneElementType.QuadPolar:
          SetPolar(m_cPoints[0],  5,   0);
          SetPolar(m_cPoints[1],  8,  45);
          SetPolar(m_cPoints[2],  8, 135);
          SetPolar(m_cPoints[3],  5, 180);
          break;
      }
    }

    private void SetCartesian(CoordFormula oPoint, double dR, double dX)
    {
      // The cast matches the type chosen in InitializeNewZoneElements. A point of the other
      // coordinate type throws InvalidCastException.
      var oCartPtFormula = (CartesianPointFormula)oPoint;
      oCartPtFormula.R.CurrentValue = dR;
      oCartPtFormula.X.CurrentValue = dX;
    }

    private void SetPolar(CoordFormula oPoint, double dZ, double dTheta)
    {
      var oPolarPtFormula = (PolarPointFormula)oPoint;
      oPolarPtFormula.Z.CurrentValue = dZ;
      oPolarPtFormula.Theta.CurrentValue = dTheta;
    }

    /// <summary>
    /// Called during the deserialization process after all data has been
    /// read into the object.
    /// </summary>
    /// <param name="oRoot">Root element of the serialized document.</param>
    /// <param name="oParent">The parent element.</param>
    /// <remarks>
    /// Care should be taken to check for cases where this element is the
    /// root element.
    /// </remarks>
    public override void PostProcessDeserialization(SerializationBase oRoot,
                                                    SerializationBase oParent)
    {
      base.PostProcessDeserialization(oRoot, oParent);
      // Fixed symbols are not part of the XML, so they are reapplied once the points are read
      // back.
      SetSymbols();
    }

    private void SetSymbols()
    {
      int iPointNum = 1;

      if (Type == EZoneElementType.QuadCartesian)
      {
        // The cast in this foreach assumes that every point has the same coordinate type as point
        // 0. A mixed list, as deserialized XML could give, throws InvalidCastException here.
        foreach (CartesianPointFormula oPoint in Points)
        {
          oPoint.R.SetFixedSymbol(String.Format(@"Res{0}", iPointNum));
          oPoint.X.SetFixedSymbol(String.Format(@"React{0}", iPointNum));
          iPointNum++;
        }
      }
      else
      {
        foreach (PolarPointFormula oPoint in Points)
        {
          oPoint.Z.SetFixedSymbol(String.Format(@"Reach{0}", iPointNum));
          oPoint.Theta.SetFixedSymbol(String.Format(@"Angle{0}", iPointNum));
          iPointNum++;
        }
      }
    }

    /// <summary>
    /// Gets the type of zone element.
    /// </summary>
    /// <value>Zone element type.</value>
    public override EZoneElementType Type
    {
      get
      {
        // The coordinate type of the first point decides the type of the whole zone. A zone with
        // no points throws here, and so do Type, SetSymbols and FillBounds.
        return (m_cPoints[0].CoordinateType == ECoordinateType.Cartesian) ?
          EZoneElementType.QuadCartesian : EZoneElementType.QuadPolar;
      }
    }

    /// <summary>
    /// Fills the bounds collection with the boundaries of this zone element.
    /// There will be at least one boundary.
    /// </summary>
    protected override void FillBounds()
    {
      // The loop starts from the last point, so the closing edge from the last vertex back to the
      // first is emitted too. N points give N boundary lines, each anchored at its start vertex
      // and pointing toward the next one.
      var ptPrevious = m_cPoints[m_cPoints.Count - 1];
      foreach (var pt in m_cPoints)
      {
        var oLine = new BoundaryLine{Point = ptPrevious.MakeCoordinatePoint()};
        oLine.Angle = oLine.Point.AngleTo(pt.MakeCoordinatePoint());
        m_cBounds.Add(oLine);
        ptPrevious = pt;
      }
    }
  }

  /// <summary>
  /// Base class for General zone elements.
  /// </summary>
  public class ZoneElementGeneral : ZoneElementBase
  {
    /// <summary>
    /// Gets or sets the segments collection.
    /// </summary>
    /// <value>The polygon that describes the relay zone.</value>
    [XmlArray("segments")]
    [XmlArrayItem("line", typeof(SegmentLine))]
    [XmlArrayItem("arc", typeof(SegmentArc))]
    public FormulaOwnerCollection<Segment> Segments
    {
      get { return m_cSegments; }
    }

    /// <summary>
    /// Collection of segments forming the perimeter of the polygon.
    /// </summary>
    protected FormulaOwnerCollection<Segment> m_cSegments =
      new FormulaOwnerCollection<Segment>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementGeneral"/> class.
    /// </summary>
    public ZoneElementGeneral()
    {
      m_cSegments.SetContext(FormulaContext);
    }

    /// <summary>
    /// Gets the type of zone element.
    /// </summary>
    /// <value>Zone element type.</value>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.General; }
    }

    /// <summary>
    /// Fills the bounds collection with the boundaries of this zone element.
    /// There will be at least one boundary.
    /// </summary>
    protected override void FillBounds()
    {
      // The index counts every segment, including disabled ones. This keeps SegmentIndex pointing
      // at the segment's position in Segments, not at its position in the bounds.
      var i = 0;
      foreach (var oSegment in m_cSegments)
      {
        if (oSegment.Enabled.CurrentValue)
        {
          BoundarySegment oBoundary = oSegment.BoundarySegment;
          oBoundary.SegmentIndex = i;
          m_cBounds.Add(oBoundary);
        }
        i++;
      }
    }

    /// <summary>
    /// Sets the converters that will be used to convert impedance units.
    /// </summary>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        foreach (Segment oSegment in Segments)
        {
          oSegment.ImpedanceConverter = value.ImpedanceConverter;
        }
      }
    }
  }

  /// <summary>
  /// Base class for those zone elements that have a zf point defined by
  /// a reach and angle. This excludes elements derived from <see cref="ZoneElementMho"/>
  /// and <see cref="ZoneElementGeneral"/>
  /// </summary>
  public abstract class ZoneElementShape : ZoneElementBase
  {
    /// <summary>
    /// Point Zf of the relay zone.
    /// </summary>
    [XmlElement("zf")]
    public FormulaHolderPriSec Zf
    {
      get { return m_oZf; }
      set { m_oZf.CopyFrom(value); }
    }

    /// <summary>
    /// Rf of relay zone.
    /// </summary>
    [XmlElement("rf")]
    public FormulaHolderPriSec Rf
    {
      get { return m_oRf; }
      set { m_oRf.CopyFrom(value); }
    }

    /// <summary>
    /// Angle for Zf.
    /// </summary>
    [XmlElement("zf-angle")]
    public FormulaHolder<double> ZfAngle
    {
      get { return m_oZfAngle; }
      set { m_oZfAngle.CopyFrom(value); }
    }

    /// <summary>
    /// Angle for top line.
    /// </summary>
    [XmlElement("top-angle")]
    public FormulaHolder<double> TopAngle
    {
      get { return m_oTopAngle; }
      set { m_oTopAngle.CopyFrom(value); }
    }

    /// <summary>
    /// Angle for the origin line.
    /// </summary>
    [XmlElement("origin-angle")]
    public FormulaHolder<double> OriginAngle
    {
      get { return m_oOriginAngle; }
      set { m_oOriginAngle.CopyFrom(value); }
    }

    /// <summary>
    /// Angle for the left line.
    /// </summary>
    [XmlElement("side-angle")]
    public FormulaHolder<double> SideAngle
    {
      get { return m_oSideAngle; }
      set { m_oSideAngle.CopyFrom(value); }
    }

    protected FormulaHolderPriSec m_oZf = new FormulaHolderPriSec { Name = @"Zf" };
    protected FormulaHolderPriSec m_oRf = new FormulaHolderPriSec { Name = @"Rf" };

    protected FormulaHolder<double> m_oZfAngle =
      new FormulaHolder<double>(@"Zf " + SR.ZoneParam_Angle,
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
    protected FormulaHolder<double> m_oTopAngle =
      new FormulaHolder<double>(SR.ZoneParam_TopAngle,
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
    protected FormulaHolder<double> m_oOriginAngle =
      new FormulaHolder<double>(SR.ZoneParam_OriginAngle,
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
    protected FormulaHolder<double> m_oSideAngle =
      new FormulaHolder<double>(SR.ZoneParam_SideAngle,
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);

    public ZoneElementShape()
    {
      FormulaContextSupport.SetContexts(FormulaContext, m_oZf, m_oRf, m_oZfAngle, m_oTopAngle,
                                        m_oOriginAngle, m_oSideAngle);

      m_oZf.SetFixedSymbol(@"Zf");
      m_oRf.SetFixedSymbol(@"Rf");
      m_oZfAngle.SetFixedSymbol(@"ZfTheta");
    }

    /// <summary>
    /// Sets the converters that will be used to convert impedance units.
    /// </summary>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        m_oZf.PSConverter = value.ImpedanceConverter;
        m_oRf.PSConverter = value.ImpedanceConverter;
      }
    }

    /// <summary>
    /// Initializes this zone element to default values.
    /// </summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oZf.CurrentValue = 5;
      m_oRf.CurrentValue = 5;
      m_oZfAngle.CurrentValue = 75;
      m_oTopAngle.CurrentValue = -10;
      m_oOriginAngle.CurrentValue = -20;
      // The side line defaults to the Zf angle, so the right side starts parallel to the line
      // reach.
      m_oSideAngle.CurrentValue = m_oZfAngle.CurrentValue;
    }
  }

  /// <summary>
  /// Quad 1 zone element.
  /// </summary>
  public class ZoneElementQuad1 : ZoneElementShape
  {
    /// <summary>
    /// Gets the type of this zone element.
    /// </summary>
    /// <value>The element type.</value>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.Quad1; }
    }

    /// <summary>
    /// Fills the bounds collection with the boundaries of this zone element.
    /// There will be at least one boundary.
    /// </summary>
    protected override void FillBounds()
    {
      BoundaryLine ptCursor;

      PolarPoint vOut = new PolarPoint();

      PolarPoint vTmp2 = new PolarPoint();
      BoundaryLine ptIntersection = new BoundaryLine(ECoordinateType.Polar);

      // The origin line passes through the origin at the origin angle and is always the first
      // bound.
      vOut.Z = 0;
      vOut.Theta = 0;
      ptIntersection.Point = vOut.Copy();
      ptIntersection.Angle = m_oOriginAngle.CurrentValue;
      m_cBounds.Add(ptIntersection);

      // The top line passes through the Zf point. It is built before the side lines because they
      // are clipped against it.
      BoundaryLine ptCrossed = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = m_oZf.CurrentValue;
      vOut.Theta = m_oZfAngle.CurrentValue;
      ptCrossed.Point = vOut.Copy();
      ptCrossed.Angle = m_oTopAngle.CurrentValue;

      ptCursor = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = m_oRf.CurrentValue;
      vOut.Theta = 0;
      ptCursor.Point = vOut.Copy();
      ptCursor.Angle = m_oSideAngle.CurrentValue;

      // If the line intersects the last one, ignore it.
      if (!ptIntersection.Clip(vTmp2, ptCrossed, ptCursor))
      {
        m_cBounds.Add(ptCursor);
      }

      m_cBounds.Add(ptCrossed);

      ptCursor = new BoundaryLine(ECoordinateType.Polar);
      // The mirrored side line starts at -Rf on the R axis and runs parallel to the right side,
      // giving the left boundary.
      vOut.Z = -m_oRf.CurrentValue;
      vOut.Theta = 0;
      ptCursor.Point = vOut.Copy();
      ptCursor.Angle = m_oSideAngle.CurrentValue;

      // If the line intersects the last one, ignore it.
      if (!ptIntersection.Clip(vTmp2, ptCrossed, ptCursor))
      {
        m_cBounds.Add(ptCursor);
      }
    }
  }

  /// <summary>
  /// Base class for zone elements that have a top, left, side, and origin line.
  /// </summary>
  public abstract class ZoneElementShapeWithLeft : ZoneElementShape
  {
    /// <summary>
    /// Initializes this zone element to default values.
    /// </summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oLeftAngle.CurrentValue = 130;
    }

    /// <summary>
    /// Angle of left line.
    /// </summary>
    [XmlElement("left-angle")]
    public FormulaHolder<double> LeftAngle
    {
      get { return m_oLeftAngle; }
      set { m_oLeftAngle.CopyFrom(value); }
    }

    protected FormulaHolder<double> m_oLeftAngle =
      new FormulaHolder<double>(SR.ZoneParam_LeftAngle,
                                CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
  }

  /// <summary>
  /// Quad 2 zone element.
  /// </summary>
  public class ZoneElementQuad2 : ZoneElementShapeWithLeft
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementQuad2"/> class.
    /// </summary>
    public ZoneElementQuad2()
    {
      // Only the left angle needs its context set here, because the base constructor does not
      // register it with the other settings.
      m_oLeftAngle.SetContext(FormulaContext);
    }

    /// <summary>
    /// Gets the type of this zone element.
    /// </summary>
    /// <value>The element type.</value>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.Quad2; }
    }

    /// <summary>
    /// Fills the bounds collection with the boundaries of this zone element.
    /// There will be at least one boundary.
    /// </summary>
    protected override void FillBounds()
    {
      // ptCursor is the last line kept, ptIntersection is the candidate line and ptCrossed is the
      // next line. Each candidate is kept only if Clip says it is not cut off between the previous
      // and the next line. ptFirst lets the final left line be checked against the origin line to
      // close the shape.
      BoundaryLine ptCursor, ptIntersection, ptCrossed, ptFirst;
      PolarPoint vOut = new PolarPoint();
      CartesianPoint ptIntersect = new CartesianPoint();

      ptCrossed = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = 0;
      vOut.Theta = 0;
      ptCrossed.Point = vOut.Copy();
      ptCrossed.Angle = m_oOriginAngle.CurrentValue;
      m_cBounds.Add(ptCrossed);
      ptFirst = ptCrossed;

      ptIntersection = ptCrossed;
      ptCrossed = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = m_oRf.CurrentValue;
      vOut.Theta = 0;
      ptCrossed.Point = vOut.Copy();
      ptCrossed.Angle = m_oSideAngle.CurrentValue;

      ptCursor = ptIntersection;
      ptIntersection = ptCrossed;

      ptCrossed = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = m_oZf.CurrentValue;
      vOut.Theta = m_oZfAngle.CurrentValue;
      ptCrossed.Point = vOut.Copy();
      ptCrossed.Angle = m_oTopAngle.CurrentValue;

      // If the line intersects the last one, ignore it.
      if (!ptCursor.Clip(ptIntersect, ptCrossed, ptIntersection))
      {
        m_cBounds.Add(ptIntersection);
        // After a line is kept, its crossing with the previous kept line becomes the reference
        // point for the next Clip test.
        ptIntersect = ptIntersection.IntersectionWith(ptCursor, null);
        ptCursor = ptIntersection;
      }

      ptIntersection = ptCrossed;
      ptCrossed = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = 0;
      vOut.Theta = 0;
      ptCrossed.Point = vOut.Copy();
      ptCrossed.Angle = m_oLeftAngle.CurrentValue;

      // If the line intersects the last one, ignore it.
      if (!ptCursor.Clip(ptIntersect, ptCrossed, ptIntersection))
      {
        m_cBounds.Add(ptIntersection);
        ptIntersect = ptIntersection.IntersectionWith(ptCursor, null);
        ptCursor = ptIntersection;
      }

      ptIntersection = ptCrossed;

      // If the line intersects the last one, ignore it.
      if (!ptCursor.Clip(ptIntersect, ptFirst, ptIntersection))
      {
        m_cBounds.Add(ptIntersection);
      }
    }
  }

  /// <summary>
  /// Pent 1 zone element.
  /// </summary>
  public class ZoneElementPent : ZoneElementShapeWithLeft
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ZoneElementPent"/> class.
    /// </summary>
    public ZoneElementPent()
    {
      m_oLeftAngle.SetContext(FormulaContext);
    }

    /// <summary>
    /// Gets the type of this zone element.
    /// </summary>
    /// <value>The element type.</value>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.Pent; }
    }

    /// <summary>
    /// Fills the bounds collection with the boundaries of this zone element.
    /// There will be at least one boundary.
    /// </summary>
    protected override void FillBounds()
    {
      BoundaryLine ptCursor;
      PolarPoint vOut = new PolarPoint();

      ptCursor = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = 0;
      vOut.Theta = 0;
      ptCursor.Point = vOut.Copy();
      ptCursor.Angle = m_oOriginAngle.CurrentValue;
      m_cBounds.Add(ptCursor);

      ptCursor = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = m_oRf.CurrentValue;
      vOut.Theta = 0;
      ptCursor.Point = vOut.Copy();
      ptCursor.Angle = m_oSideAngle.CurrentValue;

      // This line may be clipped by the next line
      m_cBounds.Add(ptCursor);

      // The top line is always added, so the side line before it is left for the consumer of the
      // bounds to clip.
      BoundaryLine ptCrossed = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = m_oZf.CurrentValue;
      vOut.Theta = m_oZfAngle.CurrentValue;
      ptCrossed.Point = vOut.Copy();
      ptCrossed.Angle = m_oTopAngle.CurrentValue;
      // This line cannot be clipped.
      m_cBounds.Add(ptCrossed);

      ptCursor = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = -m_oRf.CurrentValue;
      vOut.Theta = 0;
      ptCursor.Point = vOut.Copy();
      ptCursor.Angle = m_oSideAngle.CurrentValue;

      // We need to determine which comes first: the side line or the left line.
      BoundaryLine ptIntersection = new BoundaryLine(ECoordinateType.Polar);
      vOut.Z = 0;
      vOut.Theta = 0;
      ptIntersection.Point = vOut.Copy();
      ptIntersection.Angle = m_oLeftAngle.CurrentValue;

      // Both the mirrored side line and the top line are intersected with the left line. The side
      // line is kept only if it crosses the left line nearer to the origin than the top line does.
      // If either intersection is null, as with parallel lines, only the left line is added.
      CartesianPoint pt1 = ptIntersection.IntersectionWith(ptCursor, null);
      CartesianPoint pt2 = ptIntersection.IntersectionWith(ptCrossed, null);

      if (pt1 != null && pt2 != null)
      {
        PolarPoint vPt1 = pt1.ToPolar();
        PolarPoint vPt2 = pt2.ToPolar();

        if (vPt1.Z < vPt2.Z)
        {
          m_cBounds.Add(ptCursor);
        }
      }
      m_cBounds.Add(ptIntersection);
    }
  }
}
