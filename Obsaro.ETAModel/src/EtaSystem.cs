using System;
using System.Xml.Serialization;
using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold system data for ETA simulations.
	/// </summary>
	public class EtaSystem : EtaCircuitComponentCollection
	{
		/// <summary>
		/// System frequency (hz)
		/// </summary>
		[XmlAttribute]
		public double Frequency
		{
			get;
			set;
		}
		/// <summary>
		/// System MVA base
		/// </summary>
		[XmlAttribute]
		public double BaseMVA
		{
			get;
			set;
		}
		/// <summary>
		/// Simulation Step Time (seconds)
		/// </summary>
		[XmlAttribute]
		public double SimStep
		{
			get;
			set;
		}
		/// <summary>
		/// Simulation duration (seconds)
		/// </summary>
		[XmlAttribute]
		public double MaxSimTime
		{
			get;
			set;
		}
		/// <summary>
		/// Maximum bus number in the system model
		/// </summary>
		[XmlAttribute]
		public int MaxBusNo
		{
			get;
			set;
		}
		/// <summary>
		/// No of buses in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfBus
		{
			get;
			set;
		}
		/// <summary>
		/// No of sources in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfSources
		{
			get;
			set;
		}
		/// <summary>
		/// No of loads in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfLoads
		{
			get;
			set;
		}
		/// <summary>
		/// No of synchronous machines in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfSyncGenerators
		{
			get;
			set;
		}
		/// <summary>
		/// No of zig-zag Transformers in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfZigZagTrafo
		{
			get;
			set;
		}
		/// <summary>
		/// No of Transformers magnetization branch in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfMagBranch
		{
			get;
			set;
		}
		/// <summary>
		/// No of circuit breakers in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfCBs
		{
			get;
			set;
		}
		/// <summary>
		/// No of Two winding Transfomer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfTwoWdgTfr
		{
			get;
			set;
		}
		/// <summary>
		/// No of Auto Transfomer without tertiary winding in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfAutoTrafo
		{
			get;
			set;
		}
		/// <summary>
		/// No of Three winding Transfomer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfThreeWdgTfr
		{
			get;
			set;
		}
		/// <summary>
		/// No of Auto Transfomer with tertiary winding in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfAutowithTerTrafo
		{
			get;
			set;
		}
		/// <summary>
		/// No of Star-Zig-zag transformer or Star-zigzag-yg transformer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfTwoWdgZigZagTf
		{
			get;
			set;
		}
		/// <summary>
		/// No of Scott Transformer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfScottTTf
		{
			get;
			set;
		}
		/// <summary>
		/// No of Single Circuit transmission line in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfSCktTLine
		{
			get;
			set;
		}
		/// <summary>
		/// No of Three Terminal Transmission line in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOf3terminalLine
		{
			get;
			set;
		}
		/// <summary>
		/// No of Double Circuit Transmission line in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfDCktTLine
		{
			get;
			set;
		}
		/// <summary>
		/// No of Tapped Transmission line in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfMulTapLine
		{
			get;
			set;
		}
		/// <summary>
		/// No of current transformer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfCTs
		{
			get;
			set;
		}
		/// <summary>
		/// No of voltage transformer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfVTs
		{
			get;
			set;
		}
		/// <summary>
		/// No of capacitive voltage transformer in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfCVTs
		{
			get;
			set;
		}
		/// <summary>
		/// No of AVR in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfAVRs
		{
			get;
			set;
		}
		/// <summary>
		/// No of Governors in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfGovernors
		{
			get;
			set;
		}
		/// <summary>
		/// No of faults in the system model
		/// </summary>
		[XmlAttribute]
		public int NoOfFaults
		{
			get;
			set;
		}
		/// <summary>
		/// User provided circuit breaker Switch Index
		/// </summary>
		[XmlAttribute]
		public int SwitchIndex
		{
			get;
			set;
		}
		/// <summary>
		/// Set of system flags
		/// </summary>
		[XmlAttribute]
		public UInt32 Flags
		{
			get;
			set;
		}
		/// <summary>
		/// No of relays in system
		/// </summary>
		[XmlAttribute]
		public int NoOfRelays
		{
			get;
			set;
		}
		/// <summary>
		/// depreciated
		/// </summary>
		[XmlAttribute]
		public int NoOfVMeasurePoints
		{
			get;
			set;
		}
		/// <summary>
		/// depreciated
		/// </summary>
		[XmlAttribute]
		public int NoOfIMeasurePoints
		{
			get;
			set;
		}
		/// <summary>
		/// Time between waveform points for LongTerm/TimeDomain analysis
		/// </summary>
		[XmlAttribute]
		public double RecordTimeStep
		{
			get;
			set;
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public EtaSystem() { }
		/// <summary>
		/// Serialize Constructor
		/// </summary>
		/// <param name="oData"></param>
		public EtaSystem(PSSystemData oData)
		{
			// All thirty-four fields are copied one to one, so the system data round-trips
			// unchanged.
			Frequency = oData.dFrequency;
			BaseMVA = oData.dBaseMVA;
			SimStep = oData.dSimStep;
			MaxSimTime = oData.dMaxSimTime;
			// MaxBusNo and NoOfBus are kept separately because bus numbers need not be dense; for
			// example buses 1, 5 and 9 give NoOfBus = 3 and MaxBusNo = 9.
			MaxBusNo = oData.nMaxBusNo;
			NoOfBus = oData.nNoOfBus;
			NoOfSources = oData.nNoOfSources;
			// The counts are copied as given; nothing here checks them against the lengths of the
			// load, source or line collections sent to the engine.
			NoOfLoads = oData.nNoOfLoads;
			NoOfSyncGenerators = oData.nNoOfSyncGenerators;
			NoOfZigZagTrafo = oData.nNoOfZigZagTrafo;
			NoOfMagBranch = oData.nNoOfMagBranch;
			NoOfCBs = oData.nNoOfCB;
			NoOfTwoWdgTfr = oData.nNoOfTwoWdgTfr;
			NoOfAutoTrafo = oData.nNoOfAutoTrafo;
			// The engine field is spelled nNoOfThreeeWdgTfr, with three e's, and that spelling
			// must be kept here and in To_GALLEDOR_class.
			NoOfThreeWdgTfr = oData.nNoOfThreeeWdgTfr;
			NoOfAutowithTerTrafo = oData.nNoOfAutowithTerTrafo;
			NoOfTwoWdgZigZagTf = oData.nNoOfTwoWdgZigZagTf;
			NoOfScottTTf = oData.nNoOfScottTTf;
			NoOfSCktTLine = oData.nNoOfSCktTLine;
			NoOf3terminalLine = oData.nNoOf3TerminalLines;
			NoOfDCktTLine = oData.nNoOfDCktTLine;
			NoOfMulTapLine = oData.nNoOfMulTapLine;
			NoOfCTs = oData.nNoOfCTs;
			NoOfVTs = oData.nNoOfVTs;
			NoOfCVTs = oData.nNoOfCVTs;
			NoOfAVRs = oData.nNoOfAVRs;
			NoOfGovernors = oData.nNoOfGovernors;
			NoOfFaults = oData.nNoOfFaults;
			SwitchIndex = oData.nSwitchIndex;
			// Flags is an unsigned 32-bit set of bits, copied whole without any bit being read or
			// changed here.
			Flags = oData.nFlags;
			NoOfRelays = oData.nNoOfRelays;
			// The two measure-point counts are still carried across so that records round-trip,
			// even though their comments mark them deprecated.
			NoOfVMeasurePoints = oData.nNoOfVMeasurePoints;
			NoOfIMeasurePoints = oData.nNoOfIMeasurePoints;
			RecordTimeStep = oData.dRecordTimeStep;
		}

		/// <summary>
		/// The pairs here must mirror the constructor, field for field; leaving one out sends zero
		/// to the engine without any error.
		/// </summary>
		internal PSSystemData To_GALLEDOR_class()
		{
			return new PSSystemData()
			{
				dFrequency = Frequency,
				dBaseMVA = BaseMVA,
				dSimStep = SimStep,
				dMaxSimTime = MaxSimTime,
				nMaxBusNo = MaxBusNo,
				nNoOfBus = NoOfBus,
				nNoOfSources = NoOfSources,
				nNoOfLoads = NoOfLoads,
				nNoOfSyncGenerators = NoOfSyncGenerators,
				nNoOfZigZagTrafo = NoOfZigZagTrafo,
				nNoOfMagBranch = NoOfMagBranch,
				nNoOfCB = NoOfCBs,
				nNoOfTwoWdgTfr = NoOfTwoWdgTfr,
				nNoOfAutoTrafo = NoOfAutoTrafo,
				nNoOfThreeeWdgTfr = NoOfThreeWdgTfr,
				nNoOfAutowithTerTrafo = NoOfAutowithTerTrafo,
				nNoOfTwoWdgZigZagTf = NoOfTwoWdgZigZagTf,
				nNoOfScottTTf = NoOfScottTTf,
				nNoOfSCktTLine = NoOfSCktTLine,
				nNoOf3TerminalLines = NoOf3terminalLine,
				nNoOfDCktTLine = NoOfDCktTLine,
				nNoOfMulTapLine = NoOfMulTapLine,
				nNoOfCTs = NoOfCTs,
				nNoOfVTs = NoOfVTs,
				nNoOfCVTs = NoOfCVTs,
				nNoOfAVRs = NoOfAVRs,
				nNoOfGovernors = NoOfGovernors,
				nNoOfFaults = NoOfFaults,
				nSwitchIndex = SwitchIndex,
				nFlags = Flags,
				nNoOfRelays = NoOfRelays,
				nNoOfVMeasurePoints = NoOfVMeasurePoints,
				nNoOfIMeasurePoints = NoOfIMeasurePoints,
				dRecordTimeStep = RecordTimeStep
			};
		}
		internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)	
		{
			// A single record is sent, so this call has no empty guard and always reaches the
			// engine.
			return EtaDllWrapper.SetPSSystemData(To_GALLEDOR_class());
		}
	}
}
