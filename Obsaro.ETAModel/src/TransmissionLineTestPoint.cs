/*
 * Holds one transmission line fault test point: a label, a test location and a breaker position,
 * plus formula-backed values for the enabled flag, fault location percentage and breaker opening
 * and closing times, all mapped to XML attributes and elements. Each formula holder is created
 * once along with the object. The property setters copy into that existing holder with CopyFrom
 * instead of replacing it, so the holders that SetContext attached to a formula context stay the
 * ones in use.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// a fault test point on a transmission line
	/// </summary>
	public class TransmissionLineTestPoint : IFormulaOwner
	{
		/// <summary>
		/// member l={SB1S1,SB3C1,OppSide} Display_C1={SB1S1, SB3C1, NULL}
		/// </summary>
		[XmlAttributeAttribute("label")]
		public string Label{get;set;}
		
		/// <summary>
		/// member l=idFault
		/// </summary>
		[XmlAttributeAttribute("location")]
		public EFaultLocation Location	{get;set;}
		
		[XmlElementAttribute("enabled")]
		public FormulaHolder<bool> Enabled
		{
			get
			{
				return m_oEnabled;
			}
			set
			{
				m_oEnabled.CopyFrom(value);
			}
		}
		
		[XmlElementAttribute("fault-location-percent")]
		public FormulaHolder<double> FaultLocation_Percent
		{
			get
			{
				return m_oFaultLocationPercent;
			}
			set
			{
				m_oFaultLocationPercent.CopyFrom(value);
			}
		}
		
		[XmlAttributeAttribute("breaker-position")]
		public EMeasurementPoint BreakerPosition { get;set; }
		
		
		[XmlElementAttribute("opening-time")]
		public FormulaHolderTime OpeningTime
		{
			get
			{
				return m_oOpeningTime;
			}
			set
			{
				m_oOpeningTime.CopyFrom(value);
			}
		}
		
		[XmlElementAttribute("closing-time")]
		public FormulaHolderTime ClosingTime
		{
			get
			{
				return m_oClosingTime;
			}
			set
			{
				m_oClosingTime.CopyFrom(value);
			}
		}
		
		FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();
		FormulaHolder<double> m_oFaultLocationPercent = new FormulaHolder<double>();
		FormulaHolderTime m_oClosingTime = new FormulaHolderTime("ClosingTime", EDisplayUnitsTime.Seconds);
		FormulaHolderTime m_oOpeningTime = new FormulaHolderTime("OpeningTime", EDisplayUnitsTime.Seconds);
		
		public void SetContext(FormulaContext oContext)
		{
			// SetContext passes all four holders, so any new formula holder field must also be
			// added here to receive a context.
			FormulaContextSupport.SetContexts(oContext, m_oEnabled,	m_oFaultLocationPercent, m_oClosingTime, m_oOpeningTime);
		}
	}
}
