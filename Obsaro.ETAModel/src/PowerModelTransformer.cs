/*
 * Holds one transformer's bus connection, winding configuration and electrical data for XML
 * serialization. The phase shift is a FormulaHolder<int>, and the other quantities are named
 * FormulaHolder<double> fields. SetContext gives all twelve holders one FormulaContext in a single
 * call. It is virtual, so a derived type can extend it.
 */
using System.Xml;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
	/// <summary>
    /// Represents one transformer.
	/// </summary>
	public class PowerModelTransformer : IFormulaOwner
	{
	    /// <summary>
	    /// Phase shift is the only integer-typed holder here. Each holder in this class is
	    /// constructed with its own name and an empty second argument.
	    /// </summary>
	    private FormulaHolder<int> m_oPhaseShift = new FormulaHolder<int>("PhaseShift", "");

		[XmlAttribute("label")]
		public string Label { get; set; }

		[XmlAttribute("from-bus-id")]
		public int FromBusId { get; set; }

		[XmlAttribute("to-bus-id")]
		public int ToBusId { get; set; }

		[XmlAttribute("trf-id")]
		public int TfrNo { get; set; }
		
		/// <summary>
		/// XmlSerializer writes a char property as its numeric character code, so this attribute
		/// holds a number rather than the letter itself; the same applies to SecConfig.
		/// </summary>
		[XmlAttribute("Primary-config")]
		public char PrimConfig { get; set; }

		[XmlAttribute("Secondary-config")]
		public char SecConfig { get; set; }

		[XmlElement("phase-shift")]
		public FormulaHolder<int> PhaseShift { get { return m_oPhaseShift; } set { m_oPhaseShift.CopyFrom(value); } }

		private FormulaHolder<double> m_oMVARating = new FormulaHolder<double>("MVARating", "");
		[XmlElement("MVA-rating")]
		public FormulaHolder<double> MVARating { get { return m_oMVARating; } set { (m_oMVARating).CopyFrom(value); } }

		private FormulaHolder<double> m_oPriTapinPU = new FormulaHolder<double>("PriTapinPU", "");
		[XmlElement("Pri-tap-ratio-in-pu")]
		public FormulaHolder<double> PriTapinPU { get { return m_oPriTapinPU; } set { (m_oPriTapinPU).CopyFrom(value); } }

	    private FormulaHolder<double> m_oSecTapinPU = new FormulaHolder<double>("SecTapinPU", "");
        [XmlElement("Sec-tap-ratio-in-pu")]
        public FormulaHolder<double> SecTapinPU { get { return m_oSecTapinPU; } set { m_oSecTapinPU.CopyFrom(value); } }

		private FormulaHolder<double> m_oR1 = new FormulaHolder<double>("R1", "");
		[XmlElement("r1")]
		public FormulaHolder<double> R1 { get { return m_oR1; } set { (m_oR1).CopyFrom(value); } }

		private FormulaHolder<double> m_oX1 = new FormulaHolder<double>("X1", "");
		[XmlElement("x1")]
		public FormulaHolder<double> X1 { get { return m_oX1; } set { (m_oX1).CopyFrom(value); } }

		private FormulaHolder<double> m_oR0 = new FormulaHolder<double>("R0", "");
		[XmlElement("r0")]
		public FormulaHolder<double> R0 { get { return m_oR0; } set { (m_oR0).CopyFrom(value); } }

		private FormulaHolder<double> m_oX0 = new FormulaHolder<double>("X0", "");
		[XmlElement("x0")]
		public FormulaHolder<double> X0 { get { return m_oX0; } set { (m_oX0).CopyFrom(value); } }

		private FormulaHolder<double> m_oRnHV = new FormulaHolder<double>("RnHV", "");
		[XmlElement("rnHV")]
		public FormulaHolder<double> RnHV { get { return m_oRnHV; } set { (m_oRnHV).CopyFrom(value); } }

		private FormulaHolder<double> m_oXnHV = new FormulaHolder<double>("XnHV", "");
		[XmlElement("xnHV")]
		public FormulaHolder<double> XnHV { get { return m_oXnHV; } set { (m_oXnHV).CopyFrom(value); } }

		private FormulaHolder<double> m_oRnLV = new FormulaHolder<double>("RnLV", "");
		[XmlElement("rnLV")]
		public FormulaHolder<double> RnLV { get { return m_oRnLV; } set { (m_oRnLV).CopyFrom(value); } }

		private FormulaHolder<double> m_oXnLV = new FormulaHolder<double>("XnLV", "");
		[XmlElement("xnLV")]
		public FormulaHolder<double> XnLV { get { return m_oXnLV; } set { (m_oXnLV).CopyFrom(value); } }

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create instances while it
		/// reads XML.
		/// </summary>
		public PowerModelTransformer()
		{
		}			

	    /// <summary>
	    /// A derived type that overrides this should still call it, so that the twelve holders here
	    /// also receive the context. Any holder added to this class belongs in this list as well.
	    /// </summary>
	    public virtual void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, 
				m_oPhaseShift, 
				m_oMVARating, 
				m_oPriTapinPU,
				m_oSecTapinPU,
				m_oR1,
				m_oX1, 
				m_oR0,
				m_oX0,
				m_oRnHV,
				m_oXnHV,
				m_oRnLV,
				m_oXnLV);
		}		
	}
}
