/*
 * Lens/tomato element whose aspect ratio is entered directly as a unitless formula value,
 * defaulting to 0.7 for new elements. CurrentAspectRatio hands it unchanged to the base
 * FillBounds.
 */
using System;
using Obsaro.F6.Util;
using Obsaro.Units;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
  /// <summary>Represents a Ratio Characteristics for LensTomato</summary>
  public class ZoneElementLensTomatoRatio : ZoneElementLensTomatoBase
  {
    public override EZoneElementType Type
    {
      get { return EZoneElementType.LensTomatoRatio; }
    }

    /// <summary>
    /// Has no unit symbol and receives no converter, because Converters is not overridden here.
    /// </summary>
    private readonly FormulaHolder<double> m_oAspectRatio = new FormulaHolder<double>( SR.ZoneParam_AspectRatio, string.Empty );
    [ XmlElement( "aspect-ratio" ) ]
    public FormulaHolder<double> AspectRatio { get { return m_oAspectRatio; } set { m_oAspectRatio.CopyFrom( value ); } }

    public ZoneElementLensTomatoRatio()
    {
      // Joins the FormulaContext that the base uses for Zf, Zoffset and ZfAngle, under the fixed
      // symbol AspectRatio.
      m_oAspectRatio.SetContext( FormulaContext );
      m_oAspectRatio.SetFixedSymbol( "AspectRatio" );
    }

    /// <exclude/>
    public override double CurrentAspectRatio
    {
      get { return m_oAspectRatio.CurrentValue; }
    }

    /// <summary>Sets first value for required fields</summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oAspectRatio.CurrentValue = 0.7;
    }
  }
}
