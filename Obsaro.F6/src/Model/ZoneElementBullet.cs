/*
 * Describes the bullet-shaped zone element. FillBounds appends four boundaries to m_cBounds in
 * this order: a line through the origin at the origin angle, a line through Rf at 0° at the side
 * angle, a line through the Zf point at the top angle, and a half circle on the segment from the
 * origin to the Zf point.
 */
using System;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
  /// <summary>Represents a Bullet Characteristics</summary>
  public class ZoneElementBullet : ZoneElementShape
  {

    public override EZoneElementType Type
    {
      get { return EZoneElementType.Bullet; }
    }

    /// <summary>Sets first value for required fields</summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      // Runs after the base initialization, so -20 replaces whatever origin angle the base
      // assigns.
      m_oOriginAngle.CurrentValue = -20;
    }

    /// <exclude/>
    protected override void FillBounds()
    {
      BoundaryLine oLine = null;
      PolarPoint oPoint = new PolarPoint();

      // bottom line
      oLine = new BoundaryLine();
      oPoint.Z = 0;
      oPoint.Theta = 0;
      oLine.Point = oPoint.Copy();
      oLine.Angle = m_oOriginAngle.CurrentValue;

      m_cBounds.Add( oLine );

      // side line
      oLine = new BoundaryLine();
      oPoint.Z = m_oRf.CurrentValue;
      oPoint.Theta = 0;
      oLine.Point = oPoint.Copy();
      oLine.Angle = m_oSideAngle.CurrentValue;

      m_cBounds.Add( oLine );

      // top line
      oLine = new BoundaryLine();
      oPoint.Z = m_oZf.CurrentValue;
      oPoint.Theta = m_oZfAngle.CurrentValue;
      oLine.Point = oPoint.Copy();
      oLine.Angle = m_oTopAngle.CurrentValue;

      m_cBounds.Add( oLine );

      // circle line
      BoundaryCircle oCircle = new BoundaryCircle();
      oPoint.Z = m_oZf.CurrentValue / 2;
      oPoint.Theta = m_oZfAngle.CurrentValue;
      oCircle.Center = oPoint.Copy();
      // A centre at Zf/2 along ZfAngle and a radius of Zf/2 make the circle pass through both the
      // origin and the Zf point. For Zf 6 at 80°, the centre is 3 at 80°, the radius is 3 and the
      // arc runs from 80° to 260°.
      oCircle.Radius = m_oZf.CurrentValue / 2;
      oCircle.StartAngle = m_oZfAngle.CurrentValue;
      oCircle.EndAngle = m_oZfAngle.CurrentValue + 180;

      m_cBounds.Add( oCircle );
    }
  }
}
