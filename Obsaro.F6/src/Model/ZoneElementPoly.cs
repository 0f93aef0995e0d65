/*
 * Defines the polygonal zone element, whose outline is chosen from eight candidate lines built
 * from the reaches Rf, Rr, Xf and Xr, their angles, two origin angles, a tilt angle and a line
 * angle. FillBounds builds all the candidates, then appends a subset to m_cBounds in four stages
 * whose branches depend on whether Direction is exactly "F", exactly "R" or anything else.
 * Optional lines are kept only when intersection tests place them on the outline, and each
 * candidate is added at most once. All thirteen holders share the element's FormulaContext.
 */
#region using directives

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using System;
using System.Xml.Serialization;

#endregion

namespace Obsaro.F6.Model
{
  /// <summary>Represents a Poly Characteristics</summary>
  public class ZoneElementPoly : ZoneElementBase
  {
    protected FormulaHolderPriSec m_oRf = new FormulaHolderPriSec() { Name = "Rf" };
    [ XmlElement( "rf" ) ]
    public FormulaHolderPriSec Rf { get { return m_oRf; } set { m_oRf.CopyFrom( value ); } }

    protected FormulaHolderPriSec m_oRr = new FormulaHolderPriSec() { Name = "Rr" };
    [ XmlElement( "rr" ) ]
    public FormulaHolderPriSec Rr { get { return m_oRr; } set { m_oRr.CopyFrom( value ); } }

    protected FormulaHolderPriSec m_oXf = new FormulaHolderPriSec() { Name = "Xf" };
    [ XmlElement( "xf" ) ]
    public FormulaHolderPriSec Xf { get { return m_oXf; } set { m_oXf.CopyFrom( value ); } }

    protected FormulaHolderPriSec m_oXr = new FormulaHolderPriSec() { Name = "Xr" };
    [ XmlElement( "xr" ) ]
    public FormulaHolderPriSec Xr { get { return m_oXr; } set { m_oXr.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oRfAngle = 
      new FormulaHolder<double>( "Rf " + SR.ZoneParam_Angle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "rf-angle" ) ]
    public FormulaHolder<double> RfAngle { get { return m_oRfAngle; } set { m_oRfAngle.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oRrAngle =
      new FormulaHolder<double>( "Rr " + SR.ZoneParam_Angle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "rr-angle" ) ]
    public FormulaHolder<double> RrAngle { get { return m_oRrAngle; } set { m_oRrAngle.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oXfAngle =
      new FormulaHolder<double>( "Xf " + SR.ZoneParam_Angle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "xf-angle" ) ]
    public FormulaHolder<double> XfAngle { get { return m_oXfAngle; } set { m_oXfAngle.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oXrAngle =
      new FormulaHolder<double>( "Xr " + SR.ZoneParam_Angle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "xr-angle" ) ]
    public FormulaHolder<double> XrAngle { get { return m_oXrAngle; } set { m_oXrAngle.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oOriginAngle2 = new FormulaHolder<double>(
      SR.ZoneParam_OriginAngle + "2", CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "origin-angle-2" ) ]
    public FormulaHolder<double> OriginAngle2 { get { return m_oOriginAngle2; } set { m_oOriginAngle2.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oOriginAngle4 = new FormulaHolder<double>(
      SR.ZoneParam_OriginAngle + "4", CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "origin-angle-4" ) ]
    public FormulaHolder<double> OriginAngle4 { get { return m_oOriginAngle4; } set { m_oOriginAngle4.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oTiltAngle = new FormulaHolder<double>(
      SR.ZoneParam_TiltA, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "tilt-angle" ) ]
    public FormulaHolder<double> TiltAngle { get { return m_oTiltAngle; } set { m_oTiltAngle.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oLineAngle = new FormulaHolder<double>(
      SR.ZoneParam_LineA, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "line-angle" ) ]
    public FormulaHolder<double> LineAngle { get { return m_oLineAngle; } set { m_oLineAngle.CopyFrom( value ); } }

    protected FormulaHolder<string> m_oDirection = new FormulaHolder<string>( SR.ZoneParam_Direct, string.Empty );
    [ XmlElement( "direction" ) ]
    public FormulaHolder<string> Direction { get { return m_oDirection; } set { m_oDirection.CopyFrom( value ); } }

    /// <summary>Constructor</summary>
    public ZoneElementPoly()
    {
      FormulaContextSupport.SetContexts( FormulaContext, new IFormulaOwner[] { m_oRf, m_oRr, m_oXf, m_oXr, 
        m_oRfAngle, m_oRrAngle, m_oXfAngle, m_oXrAngle, m_oOriginAngle2, m_oOriginAngle4, m_oTiltAngle, m_oLineAngle, m_oDirection } );
    }

    /// <summary>Sets first value for required fields</summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oRf.CurrentValue = 2;
      m_oRr.CurrentValue = -2;
      m_oXf.CurrentValue = 4;
      m_oXr.CurrentValue = -4;
      m_oRfAngle.CurrentValue = 60;
      m_oRrAngle.CurrentValue = 75;
      m_oXfAngle.CurrentValue = 10;
      m_oXrAngle.CurrentValue = 10;
      m_oOriginAngle2.CurrentValue = 170;
      m_oOriginAngle4.CurrentValue = 10;
      m_oTiltAngle.CurrentValue = -5;
      m_oLineAngle.CurrentValue = 75;
      // Direction is compared case-sensitively with "F" and "R" in FillBounds, so "F" selects the
      // forward branches.
      m_oDirection.CurrentValue = "F";
    }

    /// <exclude/>
    public override EZoneElementType Type
    {
      get { return EZoneElementType.Poly; }
    }

    /// <exclude/>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        m_oRf.PSConverter = value.ImpedanceConverter;
        m_oRr.PSConverter = value.ImpedanceConverter;
        m_oXf.PSConverter = value.ImpedanceConverter;
        m_oXr.PSConverter = value.ImpedanceConverter;
      }
    }

    /// <exclude/>
    protected override void FillBounds()
    {
      PolarPoint oPoint = new PolarPoint();
      string sDirection = m_oDirection.CurrentValue;
      // Any other value, including null, leaves both flags false and takes every else branch
      // below.
      bool bIsForward = sDirection == "F";
      bool bIsReach = sDirection == "R";

      // top right line
      BoundaryLine oBorderTR = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = 0;
      oPoint.Theta = 0;
      oBorderTR.Point = oPoint.Copy();
      // TR and BR both pass through the origin, at OriginAngle4 and OriginAngle2 respectively.
      oBorderTR.Angle = m_oOriginAngle4.CurrentValue;

      BoundaryLine oBorderRT = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = m_oRf.CurrentValue;
      oPoint.Theta = 0;
      oBorderRT.Point = oPoint.Copy();
      oBorderRT.Angle = m_oRfAngle.CurrentValue;

      // dXfOffset is the distance along the LineAngle ray to the point where the TL line crosses
      // it. It comes from the law of sines in the triangle of the origin, (0, Xf) and that
      // crossing, whose angles are 90 + XfAngle at (0, Xf) and LineAngle - XfAngle at the
      // crossing. The defaults give 4 * sin 80° / sin 65°, about 4.35, and a LineAngle equal to
      // XfAngle makes the divisor zero.
      double dRadAngleRF = ( 90 - m_oXfAngle.CurrentValue ) * Math.PI / 180;
      double dRadOriginAngle2 = ( m_oLineAngle.CurrentValue - m_oXfAngle.CurrentValue ) * Math.PI / 180;
      double dXfOffset = m_oXf.CurrentValue * Math.Sin( dRadAngleRF ) / Math.Sin( dRadOriginAngle2 );

      BoundaryLine oBorderXTF = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = dXfOffset;
      oPoint.Theta = m_oLineAngle.CurrentValue;
      oBorderXTF.Point = oPoint.Copy();
      // XTF therefore starts at that crossing and runs at TiltAngle.
      oBorderXTF.Angle = m_oTiltAngle.CurrentValue;

      // top left line
      BoundaryLine oBorderTL = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = m_oXf.CurrentValue;
      oPoint.Theta = 90;
      oBorderTL.Point = oPoint.Copy();
      oBorderTL.Angle = m_oXfAngle.CurrentValue;

      // bottom left line
      BoundaryLine oBorderBL = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = m_oRr.CurrentValue;
      oPoint.Theta = 0;
      oBorderBL.Point = oPoint.Copy();
      oBorderBL.Angle = m_oRrAngle.CurrentValue;

      // bottom right line
      BoundaryLine oBorderBR = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = 0;
      oPoint.Theta = 0;
      oBorderBR.Point = oPoint.Copy();
      oBorderBR.Angle = m_oOriginAngle2.CurrentValue;

      // Same construction for the XRT line through (0, Xr); the defaults, with Xr -4, give about
      // -4.35.
      double dRadAngleXr = ( 90 - m_oXrAngle.CurrentValue ) * Math.PI / 180;
      double dRadOriginAngle4 = ( m_oLineAngle.CurrentValue - m_oXrAngle.CurrentValue ) * Math.PI / 180;
      double dXrOffset = m_oXr.CurrentValue * Math.Sin( dRadAngleXr ) / Math.Sin( dRadOriginAngle4 );

      BoundaryLine oBorderXTR = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = dXrOffset;
      oPoint.Theta = m_oLineAngle.CurrentValue;
      oBorderXTR.Point = oPoint.Copy();
      oBorderXTR.Angle = m_oTiltAngle.CurrentValue;

      BoundaryLine oBorderXRT = new BoundaryLine( ECoordinateType.Polar );
      oPoint.Z = m_oXr.CurrentValue;
      oPoint.Theta = 90;
      oBorderXRT.Point = oPoint.Copy();
      oBorderXRT.Angle = m_oXrAngle.CurrentValue;

      // Threshold, in degrees, for the theta tests in the branches taken when Direction is not "R"
      // (stage two) or not "F" (stage four).
      double dTheta = m_oLineAngle.CurrentValue;

      // Stage one: for "R", RT is added only when both of its crossings with XRT exist and the one
      // with RT lies nearer the origin than the one with BR; BR is then always added. Any other
      // direction adds RT unconditionally.
      if ( bIsReach )
      {
        CartesianPoint oIntPointA = oBorderXRT.IntersectionWith( oBorderRT );
        CartesianPoint oIntPointB = oBorderXRT.IntersectionWith( oBorderBR );
        // A null intersection from either call makes the test false, so the optional line is left
        // out.
        if ( oIntPointA != null && oIntPointB != null && oIntPointA.ToPolar().Z < oIntPointB.ToPolar().Z )
        {
          m_cBounds.Add( oBorderRT );
        }
        m_cBounds.Add( oBorderBR );
      }
      else
      {
        m_cBounds.Add( oBorderRT );
      }

      // Stage two: for "R", TL is added when BL meets TR farther from the origin than it meets TL,
      // then TR always. Otherwise, XTF is added when its crossing with RT lies below LineAngle,
      // and TL when its crossing with BL lies above it.
      if ( bIsReach )
      {
        CartesianPoint oIntPointB = oBorderBL.IntersectionWith( oBorderTL );
        CartesianPoint oIntPointA = oBorderBL.IntersectionWith( oBorderTR );

        if ( oIntPointA != null && oIntPointB != null && oIntPointA.ToPolar().Z > oIntPointB.ToPolar().Z )
        {
          m_cBounds.Add( oBorderTL );
        }

        m_cBounds.Add( oBorderTR );
      }
      else
      {
        CartesianPoint oIntPointB = oBorderRT.IntersectionWith( oBorderXTF );

        if ( oIntPointB != null && oIntPointB.ToPolar().Theta < dTheta )
        {
          m_cBounds.Add( oBorderXTF );
        }

        CartesianPoint oIntPointA = oBorderBL.IntersectionWith( oBorderTL );

        if ( oIntPointA != null && oIntPointA.ToPolar().Theta > dTheta )
        {
          m_cBounds.Add( oBorderTL );
        }
      }

      // Stage three: for "F", BL is added only when TL meets BL nearer the origin than it meets
      // BR, then BR always. Any other direction adds BL unconditionally.
      if ( bIsForward )
      {
        CartesianPoint oIntPointA = oBorderTL.IntersectionWith( oBorderBL );
        CartesianPoint oIntPointB = oBorderTL.IntersectionWith( oBorderBR );

        if ( oIntPointA != null && oIntPointB != null && oIntPointA.ToPolar().Z < oIntPointB.ToPolar().Z )
        {
          m_cBounds.Add( oBorderBL );
        }

        m_cBounds.Add( oBorderBR );
      }
      else
      {
        m_cBounds.Add( oBorderBL );
      }

      // Stage four: for "F", TR is added, followed by XRT when RT meets TR farther out than it
      // meets XRT. Otherwise, XTR and XRT are tested against LineAngle - 180, which is -105° for
      // the default line angle of 75°.
      if ( bIsForward )
      {
        m_cBounds.Add( oBorderTR );

        CartesianPoint oIntPointA = oBorderRT.IntersectionWith( oBorderTR );
        CartesianPoint oIntPointB = oBorderRT.IntersectionWith( oBorderXRT );

        if ( oIntPointA != null && oIntPointB != null && oIntPointA.ToPolar().Z > oIntPointB.ToPolar().Z )
        {
          m_cBounds.Add( oBorderXRT );
        }
      }
      else
      {
        CartesianPoint oIntPointA = oBorderBL.IntersectionWith( oBorderXTR );

        if ( oIntPointA != null && oIntPointA.ToPolar().Theta < dTheta - 180 )
        {
          m_cBounds.Add( oBorderXTR );
        }
        CartesianPoint oIntPointB = oBorderRT.IntersectionWith( oBorderXRT );

        if ( oIntPointB != null && oIntPointB.ToPolar().Theta > dTheta - 180 )
        {
          m_cBounds.Add( oBorderXRT );
        }
      }

    }
  }
}
