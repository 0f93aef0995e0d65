/*
 * Holds the serializable settings of one directional element: the fault type, operating and
 * polarizing quantities, and formula-backed enabled flag, maximum torque angle, tolerance and
 * operating time. Each formula value lives in a readonly holder, and its property setter copies
 * into that holder instead of replacing it, so the holders passed to SetContext stay the same
 * objects after deserialization. SetContext gives only these four holders a formula context.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	public class DirectionalElementInfo : IFormulaOwner
	{
		public void SetSymbol()
        {
            // The prefix comes from ElementFaultType, so PhaseB yields "PhBDirMTA"; a fault type
            // outside the five cases adds no prefix.
            string syml = "";
            switch (this.ElementFaultType)
            {
                case EFaultType.PhaseA: syml = "PhA"; break;
                case EFaultType.PhaseB: syml = "PhB"; break;
                case EFaultType.PhaseC: syml = "PhC"; break;
                case EFaultType.ZeroSequence: syml = "ZeroSeq"; break;
                case EFaultType.NegativeSequence: syml = "NegSeq"; break;
            }
            MTA.SetFixedSymbol(syml + "DirMTA");
        }

		readonly FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();
		[XmlElement("Enabled")]
		public FormulaHolder<bool> Enabled
		{
			get { return m_oEnabled; }
			set { m_oEnabled.CopyFrom(value); }
		}

		[XmlAttribute("element-fault-type")]
		public EFaultType ElementFaultType { get; set; }

		[XmlAttribute("operating-quantity")]
		public EDirOperatingQuantity OperatingQuantity { get; set; }

		[XmlAttribute("polarizing-quantity")]
		public EDirPolarizingQuantity PolarizingQuantity { get; set; }

		readonly FormulaHolder<double> m_oMTA = new FormulaHolder<double>();
		[XmlElement("maximum-torque-angle")]
		public FormulaHolder<double> MTA
		{
			get { return m_oMTA; }
			set { m_oMTA.CopyFrom(value); }
		}

		readonly FormulaHolder<double> m_oTolerance = new FormulaHolder<double>();
		[XmlElement("tolerance")]
		public FormulaHolder<double> Tolerance
		{
			get { return m_oTolerance; }
			set { m_oTolerance.CopyFrom(value); }
		}

		/// <summary>
		/// Operating time defaults to display in cycles.
		/// </summary>
		readonly FormulaHolderTime m_oOperationTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Cycles);
		[XmlElement("operating-time")]
		public FormulaHolderTime OperationTime
		{
			get { return m_oOperationTime; }
			set { m_oOperationTime.CopyFrom(value); }
		}

		public void SetContext(FormulaContext oContext)
		{
			// The three enum attributes are plain values, so they take no context.
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
				{
					m_oEnabled, m_oMTA, m_oTolerance, m_oOperationTime
				});
		}
	}
}
