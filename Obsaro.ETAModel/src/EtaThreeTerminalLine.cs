using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold Three Terminal Line data for ETA simulations.
	/// </summary>
	public class EtaThreeTerminalLine
	{
		/// <summary>
		/// default constructor
		/// </summary>
		public EtaThreeTerminalLine() { }
		/// <summary>
		/// Serialize Constructor
		/// </summary>
		/// <param name="oData"></param>
		public EtaThreeTerminalLine(PSThreeTerminalLineData oData)
		{
			// All nineteen fields are copied one to one; the engine names the tap with Ter, here
			// it is Tap, and the two are the same field.
			BranchNo = oData.nBranchNo;
			FromBus = oData.nFromBus;
			ToBus = oData.nToBus;
			TapBus = oData.nTerBus;
			// Length, TapLength and TapLocation must be in the same unit as the per-length values,
			// miles or km, because nothing here converts between them.
			Length = oData.dlength;
			TapLength = oData.dTerLength;
			// TapLocation is measured from FromBus along the main line, so it is expected to lie
			// between 0 and Length; for example Length = 50 with TapLocation = 20 leaves 30 to
			// ToBus.
			TapLocation = oData.dtapdistance;
			R1_perkm = oData.dR1perkm;
			X1_perkm = oData.dX1perkm;
			B1_perkm = oData.dB1perkm;
			R0_perkm = oData.dR0perkm;
			X0_perkm = oData.dX0perkm;
			B0_perkm = oData.dB0perkm;
			// The Tap values describe the branch to TapBus and are kept apart from the main-line
			// values, so the two sets are never mixed.
			R1Tap_perkm = oData.dR1Terperkm;
			X1Tap_perkm = oData.dX1Terperkm;
			B1Tap_perkm = oData.dB1Terperkm;
			R0Tap_perkm = oData.dR0Terperkm;
			X0Tap_perkm = oData.dX0Terperkm;
			B0Tap_perkm = oData.dB0Terperkm;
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
		/// Tap bus number bus at tap point
		/// </summary>
		[XmlAttribute]
		public int TapBus
		{
			get;
			set;
		}
		/// <summary>
		/// Mainline length(miles) or (km)
		/// </summary>
		[XmlAttribute]
		public double Length
		{
			get;
			set;
		}
		/// <summary>
		/// Tap line length(miles) or (km)
		/// </summary>
		[XmlAttribute]
		public double TapLength
		{
			get;
			set;
		}
		/// <summary>
		/// Distance of tap from fromBus 
		/// </summary>
		[XmlAttribute]
		public double TapLocation
		{
			get;
			set;
		}
		/// <summary>
		/// +ve seq resistance per miles or km
		/// </summary>
		[XmlAttribute]
		public double R1_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// +ve seq reactance per miles or km
		/// </summary>
		[XmlAttribute]
		public double X1_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// +ve seq susceptance per miles or km
		/// </summary>
		[XmlAttribute]
		public double B1_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// zero seq resistance per miles or km
		/// </summary>
		[XmlAttribute]
		public double R0_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// zero seq reactance per miles or km
		/// </summary>
		[XmlAttribute]
		public double X0_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// zero seq susceptance per miles or km
		/// </summary>
		[XmlAttribute]
		public double B0_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// tap line +ve seq resistance per miles or km
		/// </summary>
		[XmlAttribute]
		public double R1Tap_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// tap line +ve seq reactance per miles or km
		/// </summary>
		[XmlAttribute]
		public double X1Tap_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// tap line +ve seq susceptance per miles or km
		/// </summary>
		[XmlAttribute]
		public double B1Tap_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// tap line zero seq resistance per miles or km
		/// </summary>
		[XmlAttribute]
		public double R0Tap_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// tap line zero seq reactance per miles or km
		/// </summary>
		[XmlAttribute]
		public double X0Tap_perkm
		{
			get;
			set;
		}
		/// <summary>
		/// tap line zero seq susceptance per miles or km
		/// </summary>
		[XmlAttribute]
		public double B0Tap_perkm
		{
			get;
			set;
		}

		/// <summary>
		/// The pairs here must mirror the constructor, field for field, so that conversion in both
		/// directions stays symmetric.
		/// </summary>
		internal PSThreeTerminalLineData To_GALLEDOR_class()
		{
			return new PSThreeTerminalLineData()
			{
				nBranchNo = BranchNo,
				nFromBus = FromBus,
				nToBus = ToBus,
				nTerBus = TapBus,
				dlength = Length,
				dTerLength = TapLength,
				dtapdistance = TapLocation,
				dR1perkm = R1_perkm,
				dX1perkm = X1_perkm,
				dB1perkm = B1_perkm,
				dR0perkm = R0_perkm,
				dX0perkm = X0_perkm,
				dB0perkm = B0_perkm,
				dR1Terperkm = R1Tap_perkm,
				dX1Terperkm = X1Tap_perkm,
				dB1Terperkm = B1Tap_perkm,
				dR0Terperkm = R0Tap_perkm,
				dX0Terperkm = X0Tap_perkm,
				dB0Terperkm = B0Tap_perkm
			};
		}
	}
}
