using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold Single Transmission Line data for ETA simulations.
	/// </summary>
	public class EtaSingleTransLine
	{
		/// <summary>
		/// default constructor
		/// </summary>
		public EtaSingleTransLine() { }
		/// <summary>
		/// Serialize Constructor
		/// </summary>
		/// <param name="oData"></param>
        public EtaSingleTransLine(PSSCktTLineData oData)
		{
			// All ten fields map one to one, so a line read from the engine converts back to an
			// equal record.
			BranchNo = oData.nBranchNo;
			FromBus = oData.nFromBus;
			ToBus = oData.nToBus;
			// Length is in km and the R, X and B values are per km; the totals for the line are
			// length times the per-km value, for example 10 km at 0.03 per km gives 0.3.
			Length_km = oData.dlengthkm;
			R1perkm = oData.dR1perkm;
			X1perkm = oData.dX1perkm;
			B1perkm = oData.dB1perkm;
			R0perkm = oData.dR0perkm;
			X0perkm = oData.dX0perkm;
			B0perkm = oData.dB0perkm;
		}
		/// <summary>
		/// Line Number
		/// </summary>
		[XmlAttribute]
		public int BranchNo
		{
			get;
			set;
		}
		/// <summary>
		/// fromBus number
		/// </summary>
		[XmlAttribute]
		public int FromBus
		{
			get;
			set;
		}
		/// <summary>
		/// toBus number
		/// </summary>
		[XmlAttribute]
		public int ToBus
		{
			get;
			set;
		}
		/// <summary>
		/// Line length(km)
		/// </summary>
		[XmlAttribute]
		public double Length_km
		{
			get;
			set;
		}
		/// <summary>
		/// +ve seq resistance per km
		/// </summary>
		[XmlAttribute]
		public double R1perkm
		{
			get;
			set;
		}
		/// <summary>
		/// +ve seq reactance per km
		/// </summary>
		[XmlAttribute]
		public double X1perkm
		{
			get;
			set;
		}
		/// <summary>
		/// +ve seq susceptance per km
		/// </summary>
		[XmlAttribute]
		public double B1perkm
		{
			get;
			set;
		}
		/// <summary>
		/// zero seq resistance per km
		/// </summary>
		[XmlAttribute]
		public double R0perkm
		{
			get;
			set;
		}
		/// <summary>
		/// zero seq reactance per km
		/// </summary>
		[XmlAttribute]
		public double X0perkm
		{
			get;
			set;
		}
		/// <summary>
		/// zero seq susceptance per km
		/// </summary>
		[XmlAttribute]
		public double B0perkm
		{
			get;
			set;
		}

		/// <summary>
		/// The property and engine field pairs here must mirror the constructor so that conversion
		/// in both directions stays symmetric.
		/// </summary>
		internal PSSCktTLineData To_GALLEDOR_class()
		{
			return new PSSCktTLineData()
			{
                nBranchNo = BranchNo,
                nFromBus = FromBus,
                nToBus = ToBus,
                dlengthkm = Length_km,
                dR1perkm = R1perkm,
                dX1perkm = X1perkm,
                dB1perkm = B1perkm,
                dR0perkm = R0perkm,
                dX0perkm = X0perkm,
                dB0perkm = B0perkm
			};
		}
	}
}
