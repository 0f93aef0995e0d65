/*
 * Holds a two-bus line's length and six per-kilometre values as plain XML attributes, builds
 * presets through Create and copies everything unchanged into an EtaSingleTransLine through
 * CopyToETA. Unlike the formula-holder classes it has no formula context, since every value is a
 * plain double read directly.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.ETAModel {
	/// <summary>
	/// This object holds the persistent data for a Single Transmission Line, the model for the transmission of energy
	/// over a bus connection between just two busses. Instances of this class are items in the 
	/// SingleTransLineBusConnection CustomizationData.
	/// </summary>
	public class PowerModelSingleTransLine {

		#region Attributes

		[XmlAttribute("label")]
		public string Label { get; set; }

		[XmlAttribute("from-bus-id")]
		public int FromBusId { get; set; }

		[XmlAttribute("to-bus-id")]
		public int ToBusId { get; set; }

		[XmlAttribute("sgl-line-id")]
		public int BranchNo { get; set; }

		#endregion

		#region Line Params

		[XmlAttribute("length-km")]
		public double Length_km { get; set; }

		[XmlAttribute("R1-per-km")]
		public double R1perkm { get; set; }

		[XmlAttribute("X1-per-km")]
		public double X1perkm { get; set; }

		[XmlAttribute("B1-per-km")]
		public double B1perkm { get; set; }

		[XmlAttribute("R0-per-km")]
		public double R0perkm { get; set; }

		[XmlAttribute("X0-per-km")]
		public double X0perkm { get; set; }

		[XmlAttribute("B0-per-km")]
		public double B0perkm { get; set; }

		#endregion

		#region Constructors
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild instances, and
		/// Create also starts from it, so every field begins at 0 or null.
		/// </summary>
		public PowerModelSingleTransLine() { }
		#endregion

		/// <summary>
		/// SLine1 and SLine2 use a length of 10 and TGF a length of 1. In SLine1 each of R0perkm
		/// and X0perkm is four times R1perkm and X1perkm (0.35 × 4 = 1.4, 0.0185681 × 4 ≈
		/// 0.074272). An unlisted type leaves every line parameter at 0.
		/// </summary>
		public static PowerModelSingleTransLine Create(int iBranchNo, eSTransLine type, string sDefaultLabel) {
			PowerModelSingleTransLine oData = new PowerModelSingleTransLine();
			oData.BranchNo = iBranchNo;
			oData.Label = sDefaultLabel;

			switch (type) {
			case eSTransLine.SLine1:
				oData.Length_km = 10.0;
				oData.R1perkm = 0.0185681;
				oData.X1perkm = 0.350000;
				oData.B1perkm = 0.000000;
				oData.R0perkm = 0.074272;
				oData.X0perkm = 1.400000;
				oData.B0perkm = 0.000000;
				break;
			case eSTransLine.SLine2:
				oData.Length_km = 10.0;
				oData.R1perkm = 0.02;
				oData.X1perkm = 0.27;
				oData.B1perkm = 0.0000044;
				oData.R0perkm = 0.3;
				oData.X0perkm = 0.71;
				oData.B0perkm = 0.0000028;
				break;
			case eSTransLine.TGF:
				oData.Length_km = 1;
				oData.R1perkm = 0.1748;
				oData.X1perkm = 0.3148;
				oData.B1perkm = 0.00001;
				oData.R0perkm = 0.5516;
				oData.X0perkm = 0.236;
				oData.B0perkm = 0.00001;
				break;
			} // switch()
			return oData;
		}


		#region Import/Export of Data
		/// <summary>
		/// BranchNo is taken from this object, but both bus numbers come from the connection's
		/// m_FromBus and m_ToBus instead of FromBusId and ToBusId, and the per-km values are copied
		/// as stored without scaling by Length_km.
		/// </summary>
		internal void CopyToETA(TwoBusConnection cx, EtaSingleTransLine oEtaSingleTransLine) {
			oEtaSingleTransLine.BranchNo = this.BranchNo;
			oEtaSingleTransLine.FromBus = cx.m_FromBus;
			oEtaSingleTransLine.ToBus = cx.m_ToBus;
			oEtaSingleTransLine.Length_km = this.Length_km;
			oEtaSingleTransLine.R1perkm = this.R1perkm;
			oEtaSingleTransLine.X1perkm = this.X1perkm;
			oEtaSingleTransLine.B1perkm = this.B1perkm;
			oEtaSingleTransLine.R0perkm = this.R0perkm;
			oEtaSingleTransLine.X0perkm = this.X0perkm;
			oEtaSingleTransLine.B0perkm = this.B0perkm;
		}

		#endregion
	}

}
