using System.Xml.Serialization;
using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold switch action data for ETA simulations.
	/// </summary>
	public class EtaSwitch : EtaCircuitComponentCollection
	{
		/// <summary>
		/// For transient simulation ,phase resistance of a phase contact in closed condition(ohm). In case of 3-phase gang operated CB these values should be same.
		/// </summary>
		[XmlAttribute]
		public double InitialResClosed
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// Pre-insertion Resistance(ohm) ,In case present member dPIR value is zero then during transient simulation assign pre-insertion resistance value of 100*Initial Resistance for closing phase contact
		/// </summary>
		[XmlAttribute]
		public double PIR
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// Phase resistance for phase contact that is in open condition (ohm). In case of 3-phase gang operated CB these values should be same.
		/// </summary>
		[XmlAttribute]
		public double ResOpen
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// Fully closed phase resistance for final closed condition of phase contact.In case of 3-phase gang operated CB these values should be same.
		/// </summary>
		[XmlAttribute]
		public double ResClosed
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// Phase A closing resistance (ohm). Time over which reistance is assigned to the Phase A is used as closing time for Phase A contact.
		/// </summary>
		[XmlAttribute]
		public double PhAClosingRes
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// Phase B closing resistance (ohm). Time over which reistance is assigned to the Phase B is used as closing time for Phase B contact.
		/// </summary>
		[XmlAttribute]
		public double PhBClosingRes
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// Phase C closing resistance (ohm). Time over which reistance is assigned to the Phase C is used as closing time for Phase C contact.
		/// </summary>
		[XmlAttribute]
		public double PhCClosingRes
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// On phase wise operated breaker, Phase A closing resistance(ohm) for shorting operation
		/// </summary>
		[XmlAttribute]
		public double PhAClosingResShorting
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// On phase wise operated breaker Phase B closing resistance(ohm) for shorting operation
		/// </summary>
		[XmlAttribute]
		public double PhBClosingResShorting
		{
			get;
			set;
		}
		/// <summary>
		/// For transient simulation
		/// On phase wise operated breaker Phase C closing resistance(ohm) for shorting operation
		/// </summary>
		[XmlAttribute]
		public double PhCClosingResShorting
		{
			get;
			set;
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public EtaSwitch() { }
		/// <summary>
		/// Serialize constructor
		/// </summary>
		/// <param name="oData"></param>
		public EtaSwitch(PSSwitchData oData)
		{
			// All ten resistances are copied one to one, so a switch round-trips unchanged.
			InitialResClosed = oData.dInitialResClosed;
			// A PIR of zero is passed on as zero; this class does not apply the 100 times
			// InitialResClosed substitution the PIR comment describes, for example
			// InitialResClosed = 0.01 ohm would give 1 ohm only if that rule is applied.
			PIR = oData.dPIR;
			ResOpen = oData.dResOpen;
			ResClosed = oData.dResClosed;
			PhAClosingRes = oData.dPhAClosingRes;
			PhBClosingRes = oData.dPhBClosingRes;
			PhCClosingRes = oData.dPhCClosingRes;
			PhAClosingResShorting = oData.dPhAClosingResShorting;
			PhBClosingResShorting = oData.dPhBClosingResShorting;
			PhCClosingResShorting = oData.dPhCClosingResShorting;


		}

		/// <summary>
		/// The pairs here must mirror the constructor, field for field, so that conversion in both
		/// directions stays symmetric.
		/// </summary>
		internal PSSwitchData To_GALLEDOR_class()
		{
			
			return new PSSwitchData()
			{
				dInitialResClosed = InitialResClosed,
				dPIR = PIR,
				dResOpen = ResOpen,
				dResClosed = ResClosed,
				dPhAClosingRes = PhAClosingRes,
				dPhBClosingRes = PhBClosingRes,
				dPhCClosingRes = PhCClosingRes,
				dPhAClosingResShorting = PhAClosingResShorting,
				dPhBClosingResShorting = PhBClosingResShorting,
				dPhCClosingResShorting = PhCClosingResShorting
			};
		}

		/// <summary>
		/// A single switch record, not an array, is sent, so this call has no empty-collection
		/// guard and always reaches the engine.
		/// </summary>
		internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
			// Each call builds a fresh record from the current property values, so changes made
			// after an earlier call are picked up.
			return EtaDllWrapper.SetPSSwitchdata(To_GALLEDOR_class());
		}
	}
}
