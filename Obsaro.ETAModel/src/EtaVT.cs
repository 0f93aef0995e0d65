using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold Voltage Transformer data for ETA simulations.
	/// </summary>
	public class EtaVT
	{
		/// <summary>
		/// VT id
		/// </summary>
		[XmlAttribute]
		public int VTnum
		{
			get;
			set;
		}
		/// <summary>
		/// BusNo no for which VT is connected
		/// </summary>
		[XmlAttribute]
		public int VTBus
		{
			get;
			set;
		}
		/// <summary>
		/// Primary side rated voltage
		/// </summary>
		[XmlAttribute]
		public double Prim_kV
		{
			get;
			set;
		}
		/// <summary>
		/// Secondary side rated voltage
		/// </summary>
		[XmlAttribute]
		public double Sec_kV
		{
			get;
			set;
		}
		/// <summary>
		/// Primary winding resistance of VT
		/// </summary>
		[XmlAttribute]
		public double R1_ohm
		{
			get;
			set;
		}
		/// <summary>
		/// Primary winding inductance of VT
		/// </summary>
		[XmlAttribute]
		public double L1_henry
		{
			get;
			set;
		}
		/// <summary>
		/// Secondary winding resistance of VT
		/// </summary>
		[XmlAttribute]
		public double R2_ohm
		{
			get;
			set;
		}
		/// <summary>
		/// Secondary winding inductance of VT
		/// </summary>
		[XmlAttribute]
		public double L2_henry
		{
			get;
			set;
		}
		/// <summary>
		/// Magnetizing inductance of VT
		/// </summary>
		[XmlAttribute]
		public double Lmag_ohm
		{
			get;
			set;
		}
		/// <summary>
		/// Ignore burden resistance
		/// </summary>
		[XmlAttribute]
		public double Rbs_ohm
		{
			get;
			set;
		}
		/// <summary>
		/// Ignore burden inductance
		/// </summary>
		[XmlAttribute]
		public double Lbs_henry
		{
			get;
			set;
		}
		/// <summary>
		/// Ignore burden resistance
		/// </summary>
		[XmlAttribute]
		public double Rbp_ohm
		{
			get;
			set;
		}
		/// <summary>
		/// Ignore
		/// </summary>
		[XmlAttribute]
		public char OpSp
		{
			get;
			set;
		}
		/// <summary>
		/// Ignore
		/// </summary>
		[XmlAttribute]
		public bool OpStatus
		{
			get;
			set;
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public EtaVT() { }
		/// <summary>
		/// Serialize constructor
		/// </summary>
		/// <param name="oData"></param>
		public EtaVT(PSVTData oData)
		{
			// All fourteen fields are copied one to one, so a VT round-trips unchanged.
			VTnum = oData.nVTNo;
			VTBus = oData.nVTbusNo;
			Prim_kV = oData.dPrimkV;
			Sec_kV = oData.dSeckV;
			R1_ohm = oData.dR1;
			L1_henry = oData.dL1;
			R2_ohm = oData.dR2;
			// The engine field is spelled dl2 in lower case, and that spelling must be kept here
			// and in To_GALLEDOR_class.
			L2_henry = oData.dl2;
			// Lmag_ohm carries the magnetising inductance field as it stands, with no unit
			// conversion.
			Lmag_ohm = oData.dLmag;
			Rbs_ohm = oData.dRbs;
			Lbs_henry = oData.dLbs;
			Rbp_ohm = oData.dRbp;
			// OpSp and OpStatus are carried across unchanged so that records round-trip, even
			// though their comments say to ignore them.
			OpSp = oData.cOpSp;
			OpStatus = oData.bOpStatus;
		}

		/// <summary>
		/// The pairs here must mirror the constructor, field for field, so that conversion in both
		/// directions stays symmetric.
		/// </summary>
		internal PSVTData To_GALLEDOR_class()
		{
			return new PSVTData()
			{
				nVTNo = VTnum,
				nVTbusNo = VTBus,
				dPrimkV = Prim_kV,
				dSeckV = Sec_kV,
				dR1 = R1_ohm,
				dL1 = L1_henry,
				dR2 = R2_ohm,
				dl2 = L2_henry,
				dLmag = Lmag_ohm,
				dRbs = Rbs_ohm,
				dLbs = Lbs_henry,
				dRbp = Rbp_ohm,
				cOpSp = OpSp,
				bOpStatus = OpStatus
			};
		}
	}
}
