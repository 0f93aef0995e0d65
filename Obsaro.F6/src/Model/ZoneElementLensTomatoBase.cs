/*
 * Shared base for lens and tomato zone elements, each bounded by two circular arcs that join the
 * Zf and Zoffset points on the ray at ZfAngle. Subclasses supply only CurrentAspectRatio, and
 * FillBounds turns that ratio and the three holders here into arc centres, radius and angles. The
 * constructor registers the holders with the element's FormulaContext.
 */
using System;
using System.Linq;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
  /// <summary>Enables to the creation of a shared base to be used for the Tomato and Lens elements</summary>
  public abstract class ZoneElementLensTomatoBase : ZoneElementBase
  {
    /// <summary>Allows implementors to determine what their current aspect ratio is</summary>
    [ XmlIgnore ]
    public abstract double CurrentAspectRatio
    {
      get;
    }
    protected FormulaHolderPriSec m_oZf = new FormulaHolderPriSec() { Name = "Zf" };
    [ XmlElement( "zf" ) ]
    public FormulaHolderPriSec Zf { get { return m_oZf; } set { m_oZf.CopyFrom( value ); } }

    protected FormulaHolderPriSec m_oZoffset = new FormulaHolderPriSec() { Name = SR.ZoneParam_Offset };
    [ XmlElement( "z-offset" ) ]
    public FormulaHolderPriSec Zoffset { get { return m_oZoffset; } set { m_oZoffset.CopyFrom( value ); } }

    protected FormulaHolder<double> m_oZfAngle = new FormulaHolder<double>(
      "Zf " + SR.ZoneParam_Angle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL );
    [ XmlElement( "zf-angle" ) ]
    public FormulaHolder<double> ZfAngle { get { return m_oZfAngle; } set { m_oZfAngle.CopyFrom( value ); } }

    /// <exclude/>
    public ZoneElementLensTomatoBase()
    {
      FormulaContextSupport.SetContexts( FormulaContext, new IFormulaOwner[] { m_oZf, m_oZoffset, m_oZfAngle } );
      m_oZf.SetFixedSymbol( "Zf" );
      m_oZoffset.SetFixedSymbol( "ZfOffset" );
      m_oZfAngle.SetFixedSymbol( "ZfTheta" );
    }

    /// <summary>Sets first value for required fields</summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oZf.CurrentValue = 6;
      m_oZoffset.CurrentValue = -2;
      m_oZfAngle.CurrentValue = 80;
    }

    /// <exclude/>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        // Only the two reaches get the impedance converter; ZfAngle is in degrees and is not given
        // one here.
        m_oZf.PSConverter = value.ImpedanceConverter;
        m_oZoffset.PSConverter = value.ImpedanceConverter;
      }
    }

    /// <exclude/>
    protected override void FillBounds()
    {
      CartesianPoint o = new CartesianPoint();

      // y = a x^2 + b x + c from bottom right side of bounds
      double dPsi = CurrentAspectRatio;
      double dPsi2 = dPsi * dPsi;
      double dA = 1 + dPsi2;
      double dB = -2;
      double dC = 1 - dPsi2;
      // The discriminant is 4*psi^4, so the root below is (1 - psi^2)/(1 + psi^2) and dThetaCenter
      // equals 2*atan(|psi|). For psi 0.7 that is about 69.98°, with a sine of about 0.940.
      double dDiscriminant = dB * dB - 4 * dA * dC;

      // minimum value
      double dThetaCenter = Math.Acos( ( -dB - Math.Sqrt( dDiscriminant ) ) / ( 2 * dA ) );
      double dSinTheta = Math.Sin( dThetaCenter );

      // if dSinTheta is zero, the tomato line through r goes straight down
      
      if ( dSinTheta == 0 ) 
      {
        // dThetaCenter lies in [0°, 180°), so the sine is zero only for an aspect ratio of zero;
        // then no arcs are added.
        return;
      }

      double dTotalZ = (m_oZf.CurrentValue - m_oZoffset.CurrentValue);
      // Half the chord equals radius * sin(dThetaCenter), so each arc meets both end points. With
      // Zf 6 and Zoffset -2 the chord is 8, and for psi 0.7 the radius is about 4.257.
      double dRadiusCircleArc = dTotalZ / ( 2 * dSinTheta );
      double dMidrangeImpedance = (m_oZf.CurrentValue + m_oZoffset.CurrentValue) / 2.0;
      double dMidrangeAngleRadians = m_oZfAngle.CurrentValue *  Math.PI / 180.0;
      double dMidrangeXCoord = ( dMidrangeImpedance * Math.Cos( dMidrangeAngleRadians ) ) ;
      double dMidrangeYCoord = ( dMidrangeImpedance * Math.Sin( dMidrangeAngleRadians ) );

      double dDistanceCentersFromMidpoint = dTotalZ * dPsi / 2;
      // Equals radius * cos(dThetaCenter), the distance from the centre to the chord, so each arc
      // bulges dTotalZ*psi/2 beyond the chord (about 1.457 and 2.8 in the example). Above psi 1
      // this goes negative, the centre crosses the chord and each arc spans more than 180°.
      double dDistanceRightCenterFromMidpoint = dRadiusCircleArc - dDistanceCentersFromMidpoint;
      double dAngleToRightCenter = Math.PI / 2 + dMidrangeAngleRadians;

      double dxRight = dMidrangeXCoord + dDistanceRightCenterFromMidpoint * Math.Cos( dAngleToRightCenter );
      double dyRight = dMidrangeYCoord + dDistanceRightCenterFromMidpoint * Math.Sin( dAngleToRightCenter );
      // Each arc spans 2*dThetaCenter about the perpendicular to the ray. In the example with
      // ZfAngle 80°, the right arc runs from about -80° to 60° and the left arc from 100° to 240°.
      double dOutAngleRight = dMidrangeAngleRadians - dThetaCenter - Math.PI / 2;
      double dInAngleRight = dMidrangeAngleRadians + dThetaCenter - Math.PI / 2;

      BoundaryArc oProperArcR = new BoundaryArc();
      // CartesianPoint holds the horizontal coordinate in R and the vertical one in X.
      o.R = dxRight;
      o.X = dyRight;


      oProperArcR.Center = o.Copy();
      oProperArcR.Radius = dRadiusCircleArc;
      oProperArcR.StartAngle = dOutAngleRight * 180 / Math.PI;
      oProperArcR.EndAngle = dInAngleRight * 180 / Math.PI;

      // add the right arc
      m_cBounds.Add( oProperArcR );

      // The left centre is the right centre mirrored through the chord midpoint.
      double dxLeft = dMidrangeXCoord - dDistanceRightCenterFromMidpoint * Math.Cos( dAngleToRightCenter );
      double dyLeft = dMidrangeYCoord - dDistanceRightCenterFromMidpoint * Math.Sin( dAngleToRightCenter );
      double dOutAngleLeft = dMidrangeAngleRadians - dThetaCenter + Math.PI / 2;
      double dInAngleLeft = dMidrangeAngleRadians + dThetaCenter + Math.PI / 2;

      BoundaryArc oProperArcL = new BoundaryArc();
      o.R = dxLeft;
      o.X = dyLeft;

      oProperArcL.Center = o.Copy();
      oProperArcL.Radius = dRadiusCircleArc;
      oProperArcL.StartAngle = dOutAngleLeft * 180 / Math.PI;
      oProperArcL.EndAngle = dInAngleLeft * 180 / Math.PI;

      // add the left arc
      m_cBounds.Add( oProperArcL );

    }

  }
}
