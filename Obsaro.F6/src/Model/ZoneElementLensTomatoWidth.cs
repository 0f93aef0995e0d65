/*
 * Lens/tomato element whose shape is set by an absolute width. CurrentAspectRatio divides that
 * width by Zf - Zoffset for the base FillBounds, and the width takes the impedance converter along
 * with Zf and Zoffset.
 */
using System;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
  /// <summary>Represents a Width Characteristics for LensTomato</summary>
  public class ZoneElementLensTomatoWidth : ZoneElementLensTomatoBase
  {
    private readonly FormulaHolderPriSec m_oWidth = new FormulaHolderPriSec() { Name = SR.ZoneParam_Width };
    [ XmlElement( "width" ) ]
    public FormulaHolderPriSec Width { get { return m_oWidth; } set { m_oWidth.CopyFrom( value ); } }

    public ZoneElementLensTomatoWidth()
    {
      m_oWidth.SetContext( FormulaContext );
      m_oWidth.SetFixedSymbol( "Width" );
    }

    public override EZoneElementType Type
    {
      get { return EZoneElementType.LensTomatoWidth; }
    }
    /// <exclude/>
    public override double CurrentAspectRatio
    {
      get 
      {
        // With the defaults, 12 / (6 - (-2)) gives 1.5, which produces a tomato whose arcs exceed
        // 180°. Equal Zf and Zoffset make this double division give infinity or NaN rather than
        // throw.
        return m_oWidth.CurrentValue / ( m_oZf.CurrentValue - m_oZoffset.CurrentValue );
      }
    }

    /// <summary>Sets first value for required fields</summary>
    public override void InitializeNewZoneElements()
    {
      base.InitializeNewZoneElements();
      m_oWidth.CurrentValue = 12;
    }
    /// <exclude/>
    public override CombinedConverters Converters
    {
      set
      {
        base.Converters = value;
        m_oWidth.PSConverter = value.ImpedanceConverter;
      }
    }
  }
}
