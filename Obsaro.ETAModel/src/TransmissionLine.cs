/*
 * Serializable record of a transmission line: label, bus and link ids, type, and ten
 * FormulaHolder<double> values for length, per-km sequence parameters, tap location and coupled
 * span. Each holder is created once with the instance, and every setter copies into the existing
 * holder instead of replacing it, so the objects SetContext hands to FormulaContextSupport remain
 * the ones the properties return after any set. SetContext passes a single context to all ten
 * holders.
 */
using Obsaro.ETAModel;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

namespace Obsaro.ETAModel
{
	using XmlSerializer = System.Xml.Serialization;

	public class TransmissionLine
	{
		private FormulaHolder<double> m_oTapLocation = new FormulaHolder<double>("TapLocation", "");
		private FormulaHolder<double> m_oCoupledStart = new FormulaHolder<double>("CoupledStart", "");
		private FormulaHolder<double> m_oCoupledEnd = new FormulaHolder<double>("CoupledEnd", "");

		private FormulaHolder<double> m_oLengthkm = new FormulaHolder<double>("R1perkm", "");
		private FormulaHolder<double> m_oR1perkm = new FormulaHolder<double>("X1perkm", "");
		private FormulaHolder<double> m_oX1perkm = new FormulaHolder<double>("R0perkm", "");
		private FormulaHolder<double> m_oB1perkm = new FormulaHolder<double>("R1perkm", "");
		private FormulaHolder<double> m_oR0perkm = new FormulaHolder<double>("R0perkm", "");
		private FormulaHolder<double> m_oX0perkm = new FormulaHolder<double>("X0perkm", "");
		private FormulaHolder<double> m_oB0perkm = new FormulaHolder<double>("B0perkm", ""); 

		[XmlSerializer::XmlAttribute("label")]
		public string Label { get; set; }

		[XmlSerializer::XmlAttribute("from-bus")]
		public int FromBusId { get; set; }

		[XmlSerializer::XmlAttribute("to-bus")]
		public int ToBusId { get; set; }

		[XmlSerializer::XmlElement("length-km")]
		public FormulaHolder<double> Length_km
		{
			get { return m_oLengthkm; }
			// When XmlSerializer reads a line it sets these properties with a freshly read holder,
			// whose contents are copied into the field's holder.
			set { m_oLengthkm.CopyFrom(value); }
		}

        /// <summary>
        /// With no XML attribute, XmlSerializer still writes this public read/write property as an
        /// element named TapLocation.
        /// </summary>
        public FormulaHolder<double> TapLocation
        {
            get { return m_oTapLocation; }
            set { m_oTapLocation.CopyFrom(value); }
        }

        [XmlSerializer::XmlElement("coupled-start")]
        public FormulaHolder<double> CoupledStart
        {
            get { return m_oCoupledStart; }
            set { m_oCoupledStart.CopyFrom(value); }
        }

        [XmlSerializer::XmlElement("coupled-end")]
        public FormulaHolder<double> CoupledEnd
        {
            get { return m_oCoupledEnd; }
            set { m_oCoupledEnd.CopyFrom(value); }
        }

        [XmlSerializer::XmlAttribute("line-id")]
        public int LineId { get; set; }

        [XmlSerializer::XmlAttribute("parent-line-id")]
        public int ParentLineId { get; set; }

		[XmlSerializer::XmlAttribute("line-type")]
		public eTransLineType LineType { get; set; }

        [XmlSerializer::XmlAttribute("object-id")]
        public int ObjectId { get; set; }

		[XmlSerializer::XmlElement("R1-per-km")]
		public FormulaHolder<double> R1perkm
		{
			get { return m_oR1perkm; }
			set { m_oR1perkm.CopyFrom(value); }
		}

		[XmlSerializer::XmlElement("X1-per-km")]
		public FormulaHolder<double> X1perkm
		{
			get { return m_oX1perkm; }
			set { m_oX1perkm.CopyFrom(value); }
		}

		[XmlSerializer::XmlElement("B1-per-km")]
		public FormulaHolder<double> B1perkm
		{
			get { return m_oB1perkm; }
			set { m_oB1perkm.CopyFrom(value); }
		}

		[XmlSerializer::XmlElement("R0-per-km")]
		public FormulaHolder<double> R0perkm
		{
			get { return m_oR0perkm; }
			set { m_oR0perkm.CopyFrom(value); }
		}

		[XmlSerializer::XmlElement("X0-per-km")]
		public FormulaHolder<double> X0perkm
		{
			get { return m_oX0perkm; }
			set { m_oX0perkm.CopyFrom(value); }
		}

		[XmlSerializer::XmlElement("B0-per-km")]
		public FormulaHolder<double> B0perkm
		{
			get { return m_oB0perkm; }
			set { m_oB0perkm.CopyFrom(value); }
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor; the holders are already built by the
		/// field initializers.
		/// </summary>
		public TransmissionLine()
		{
		}

		public void SetContext(FormulaContext oContext)
		{
            // R1perkm and X1perkm go through their properties, which return the same field
            // objects, so each of the ten holders receives the context.
            FormulaContextSupport.SetContexts(oContext, m_oLengthkm, R1perkm, X1perkm, m_oB1perkm, m_oR0perkm, m_oX0perkm, m_oB0perkm, m_oTapLocation, m_oCoupledStart, m_oCoupledEnd );
		}
	}
}
