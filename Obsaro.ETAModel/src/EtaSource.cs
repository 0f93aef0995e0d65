using System.Xml.Serialization;
using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold EtaSource data for ETA simulations. 
	/// </summary>
	public class EtaSource
	{
		/// <summary>
		/// Source no
		/// </summary>
		[XmlAttribute]
		public int SourceNo
		{
			get;
			set;
		}
		/// <summary>
		///  from bus
		/// </summary>
		[XmlAttribute]
		public int FromBusNo
		{
			get;
			set;
		}
		/// <summary>
		/// scheduled voltage which is maintained during power flow
		/// </summary>
		[XmlAttribute]
		public double SpVoltage
		{
			get;
			set;
		}
		/// <summary>
		/// scheduled generator real power output
		/// </summary>
		[XmlAttribute]
		public double Pscheduleg
		{
			get;
			set;
		}
		/// <summary>
		/// minimum reactive power limit
		/// </summary>
		[XmlAttribute]
		public double Qmin
		{
			get;
			set;
		}
		/// <summary>
		/// maximum reactive power limit
		/// </summary>
		[XmlAttribute]
		public double Qmax
		{
			get;
			set;
		}
		/// <summary>
		/// source positive sequence resistance(if positive seq source)
		/// </summary>
		[XmlAttribute]
		public double R1
		{
			get;
			set;
		}
		/// <summary>
		/// source positive sequence reactance(if positive seq source)
		/// </summary>
		[XmlAttribute]
		public double X1
		{
			get;
			set;
		}
		/// <summary>
		/// source zero sequence resistance
		/// </summary>
		[XmlAttribute]
		public double R0
		{
			get;
			set;
		}
		/// <summary>
		/// source zero sequence reactance
		/// </summary>
		[XmlAttribute]
		public double X0
		{
			get;
			set;
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public EtaSource() { }
		/// <summary>
		/// Serialize Constructor
		/// </summary>
		/// <param name="oData"></param>
		public EtaSource(PSSourceData oData)
		{
			// All ten fields are copied one to one, so a source round-trips unchanged.
			SourceNo = oData.nSourceNo;
			FromBusNo = oData.nFromBusNo;
			SpVoltage = oData.dSpVoltage;
			Pscheduleg = oData.dPscheduleg;
			// Qmin and Qmax are copied as given; nothing here checks that Qmin is not above Qmax.
			Qmin = oData.dQmin;
			Qmax = oData.dQmax;
			R1 = oData.dr1;
			X1 = oData.dx1;
			R0 = oData.dr0;
			X0 = oData.dx0;
		}
		/// <summary>
		/// The pairs here must mirror the constructor, field for field, so that conversion in both
		/// directions stays symmetric.
		/// </summary>
		internal PSSourceData To_GALLEDOR_class()
		{
			return new PSSourceData()
			{
				nSourceNo = SourceNo,
				nFromBusNo = FromBusNo,
				dSpVoltage = SpVoltage,
				dPscheduleg = Pscheduleg,
				dQmin = Qmin,
				dQmax = Qmax,
				dr1 = R1,
				dx1 = X1,
				dr0 = R0,
				dx0 = X0
			};
		}

	}
}
