using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold load data for ETA simulations.
	/// </summary>
	public class EtaLoad
	{
		/// <summary>
		/// Load serial number
		/// </summary>
		[XmlAttribute]
		public int LoadNo
		{
			get;
			set;
		}
		/// <summary>
		/// From Bus
		/// </summary>
		[XmlAttribute]
		public int FromBus
		{
			get;
			set;
		}
		/// <summary>
		/// Load PMW 
		/// </summary>
		[XmlAttribute]
		public double RealPower
		{
			get;
			set;
		}
		/// <summary>
		/// Load MVR
		/// </summary>
		[XmlAttribute]
		public double ReactivePower
		{
			get;
			set;
		}
		/// <summary>
		/// frequency dependant real power value p%/1% change
		/// </summary>
		[XmlAttribute]
		public double P
		{
			get;
			set;
		}
		/// <summary>
		/// frequency dependant reactive power value q%/1% change
		/// </summary>
		[XmlAttribute]
		public double Q
		{
			get;
			set;
		}
		/// <summary>
		/// Load type
		/// </summary>
		[XmlAttribute]
		public int Type
		{
			get;
			set;
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public EtaLoad() { }
		/// <summary>
		/// constructor with defined values
		/// </summary>
		/// <param name="oData"></param>
		public EtaLoad(PSLoadData oData)
		{
			// Every field is copied one to one from the engine record, so a load round-trips
			// unchanged through To_GALLEDOR_class.
			LoadNo = oData.nLoadNo;
			FromBus = oData.nFromBusNo;
			RealPower = oData.dRealPower;
			ReactivePower = oData.dReactivePower;
			P = oData.dnp;
			Q = oData.dnq;
			Type = oData.nType;
		}
		/// <summary>
		/// Builds a fresh engine record on each call; the property names here must stay paired with
		/// the engine field names, since nothing checks that a field was left out.
		/// </summary>
		internal PSLoadData To_GALLEDOR_class()
		{
			return new PSLoadData()
			{
				nLoadNo = LoadNo,
				nFromBusNo = FromBus,
				dRealPower = RealPower,
				dReactivePower = ReactivePower,
				dnp = P,
				dnq = Q,
				nType = Type
			};
		}

	}
}
