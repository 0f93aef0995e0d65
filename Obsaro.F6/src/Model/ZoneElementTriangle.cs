/*
 * Describes the triangular zone element. FillBounds appends three polar lines to m_cBounds in this
 * order: one through the origin at the origin angle, one through Rf at 0° at the side angle, and
 * one through the Zf point at ZfAngle at the top angle. It matches the bullet element's outline
 * without the half circle.
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.Util;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
  /// <summary>Represents a Triangle Characteristics</summary>
  public class ZoneElementTriangle : ZoneElementShape
  {

    public override EZoneElementType Type
    {
      get { return EZoneElementType.Triangle; }
    }

    /// <summary>Sets first value for required fields</summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      // Replaces the base default origin angle with 130° after the base has run.
      m_oOriginAngle.CurrentValue = 130;
    }

    /// <exclude/>
    protected override void FillBounds()
    {
      BoundaryLine oLine = null;
      PolarPoint oPoint = new PolarPoint();

      // bottom line
      oLine = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = 0;
      oPoint.Theta = 0;
      oLine.Point = oPoint.Copy();
      oLine.Angle = m_oOriginAngle.CurrentValue;

      m_cBounds.Add( oLine );

      // side line
      oLine = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = m_oRf.CurrentValue;
      oPoint.Theta = 0;
      oLine.Point = oPoint.Copy();
      oLine.Angle = m_oSideAngle.CurrentValue;

      m_cBounds.Add( oLine );

      // top line
      oLine = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = m_oZf.CurrentValue;
      oPoint.Theta = m_oZfAngle.CurrentValue;
      oLine.Point = oPoint.Copy();
      oLine.Angle = m_oTopAngle.CurrentValue;

      m_cBounds.Add( oLine );
    }
  }
}
