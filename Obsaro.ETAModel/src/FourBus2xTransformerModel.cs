/*
 * Builds a fixed network with two 400 kV and two 15 kV buses, a source at each end, two 1 km
 * single lines, one two-winding transformer and a three-phase fault between dummy buses 8 and 7.
 * The constructor creates the components, SetupDummyBuses adds dummy buses 5 to 10, and
 * SetupConnections wires each component between real and dummy buses by number, so those ids must
 * agree with the ones created here. TestPointFaultInfoToFaultInfo maps a test-point location onto
 * the same dummy-bus pairs.
 */
using System.Collections.Generic;
using Obsaro.ETAModel.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
    ///<summary>
    ///This class represents a power system model whose Model option is "2HW Four-Bus 2 Xformer". 
    ///It is derived from the abstract base class PowerSystemModelBase.
    ///</summary>
    public class FourBus2xTransformerModel : PowerSystemModelBase
	{
		#region Constructors
		private void InitModel()
		{
			// Six matches the six breakers, CTs and CVTs wired in SetupConnections.
			m_iRelayLocations = 6;
		}

		public FourBus2xTransformerModel() :
			base()
		{
			InitModel();
		}

        /// <summary>
        /// cBusLabels must hold at least four labels and cLineLabels at least two, since both are
        /// indexed directly.
        /// </summary>
        public FourBus2xTransformerModel(IList<string> cBusLabels, IList<string> cLineLabels, IList<string> cNonBusLabels) :
            base(cNonBusLabels)
		{
			InitModel();

			//"400 kV sub A",
			//"400 kV sub B",
			//"15 kV sub A",
			//"15 kV sub B"
			PowerModelBus oBus = new PowerModelBus(1, 400, cBusLabels[0]);
			Buses.Add(oBus);

			oBus = new PowerModelBus(2, 400, cBusLabels[1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus(3, 15, cBusLabels[2]);
			Buses.Add(oBus);

			oBus = new PowerModelBus(4, 15, cBusLabels[3]);
			Buses.Add(oBus);

			// sub A source
			PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));
			Sources.Add(oSource);

			// sub B source
			oSource = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = oSource.Qmax.CurrentValue = 0;
			Sources.Add(oSource);

			// breaker to long transmission line
			Switch = PowerModelSwitch.Create(eSwitch.SW3);

			DefineCBs(eCircuitBreaker.Closed3PoleStatic);

			PowerModelSingleTransLine oSingleLine = PowerModelSingleTransLine.Create(1, eSTransLine.SLine2, cLineLabels[0]);
			oSingleLine.Length_km = 1;
			AddSingleLine(oSingleLine);

			oSingleLine = PowerModelSingleTransLine.Create(2, eSTransLine.SLine2, cLineLabels[1]);
			oSingleLine.Length_km = 1;
			AddSingleLine(oSingleLine);

			PowerModel2Xformer oTwoWindingTransformer = PowerModel2Xformer.Create(1, e2Xfmr.TWO, SR.DefaultTransformerLabel(1));
			TwoXformers.Add(oTwoWindingTransformer);

			// Buses 8 and 7 are the dummy buses on the 15 kV and 400 kV sides of the transformer,
			// the same pair the Winding2 mapping uses.
			PowerModelConstFault oFault = PowerModelConstFault.Create(8, 7, EFaultPhases.ABCN);
			oFault.FaultResNeutralGround.CurrentValue = 0;
			Faults.Add(oFault);
		}
		#endregion

		protected override void SetupDummyBuses()
		{
			// The second argument is the real bus each dummy is wired to in SetupConnections and
			// the third repeats that bus's voltage: 5 sits on bus 1, 6 and 7 on bus 2, 8 and 9 on
			// bus 3, 10 on bus 4.
			PowerModelBus oBus = new PowerModelBus(5, 1, 400);
			DummyBuses.Add(oBus);
			oBus = new PowerModelBus(6, 2, 400);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus(7, 2, 400);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus(8, 3, 15);
			DummyBuses.Add(oBus);
			oBus = new PowerModelBus(9, 3, 15);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus(10, 4, 15);
			DummyBuses.Add(oBus);
		}

		protected override void SetupConnections()
		{
			ConnectSource(1, 1);
			ConnectSource(2, 4);

			ConnectCB(1, 1, 5);
			ConnectCB(2, 6, 2);

			ConnectCB(3, 2, 7);
			ConnectCB(4, 8, 3);

			ConnectCB(5, 3, 9);
			ConnectCB(6, 10, 4);

			ConnectCT(1, 1, 5);
			ConnectCT(2, 6, 2);

			ConnectCT(3, 2, 7);
			ConnectCT(4, 8, 3);

			ConnectCT(5, 3, 9);
			ConnectCT(6, 10, 4);

			ConnectCVT(1, 5);
			ConnectCVT(2, 6);
			ConnectCVT(3, 7);
			ConnectCVT(4, 8);
			ConnectCVT(5, 9);
			ConnectCVT(6, 10);

			ConnectTwoXformer(1, 7, 8);
			ConnectSingleLine(1, 5, 6, true);
			ConnectSingleLine(2, 9, 10, true);
		}

		public override bool HasCVTs()
		{
			return true;
		}

		public override ECT GetDefaultCTType()
		{
			return ECT.CT2;
		}

		public override List<EFaultLocation> GetValidFaultLocations()
		{
			return new List<EFaultLocation>()
			{
				EFaultLocation.Bus1,
				EFaultLocation.Bus2,
				EFaultLocation.Bus3,
				EFaultLocation.Bus4,
				EFaultLocation.Line1,
				EFaultLocation.Line2,
				EFaultLocation.Winding1,
				EFaultLocation.Winding2
			};
		}

		internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
		{
			FaultTuple oFaultInfo = new FaultTuple();

			oFaultInfo.m_FaultLocation = iFaultLocation_Percent;
			switch (iELocation)
			{
				case EFaultLocation.Bus1:
				case EFaultLocation.Line1: //fault on transm line
					oFaultInfo.m_FaultFromBus = 5;
					oFaultInfo.m_FaultToBus = 6;
					break;
				case EFaultLocation.Bus2:
				case EFaultLocation.Winding1:
					oFaultInfo.m_FaultFromBus = 7;
					oFaultInfo.m_FaultToBus = 8;
					break;
				case EFaultLocation.Winding2:
					oFaultInfo.m_FaultFromBus = 8;
					oFaultInfo.m_FaultToBus = 7;
					break;
				case EFaultLocation.Bus3:
				case EFaultLocation.Line2: //fault on transm line
					oFaultInfo.m_FaultFromBus = 9;
					oFaultInfo.m_FaultToBus = 10;
					break;
				case EFaultLocation.Bus4:
					oFaultInfo.m_FaultFromBus = 9;
					oFaultInfo.m_FaultToBus = 10;
					oFaultInfo.m_FaultLocation = 100.0;
					break;
			}

			return oFaultInfo;
		}

		protected override void InitializeInstrumentTransformers(IList<string> cNonBusLabels)
		{
			// Creates one CT and one VT or CVT, all at RelayA and named from the first non-bus
			// label; the branch follows HasVTs, so HasCVTs returning true does not by itself pick
			// the CVT.
			EMeasurementPoint iEMP = EMeasurementPoint.RelayA;

			string sPlantName = cNonBusLabels[0]; //all pltas have same name
			//CT
			PowerModelCT oCT = PowerModelCT.Create(iEMP, GetDefaultCTType(), SR.DefaultCTLabel(sPlantName));
			CTs.Add(oCT);

			//set the default VTs or CVT 
			if (HasVTs())
			{
				//VT
				PowerModelVT oVT = PowerModelVT.Create(iEMP, GetDefaultVTType(), SR.DefaultVTLabel(sPlantName));
				VTs.Add(oVT);
			}
			else
			{
				//CVT
				PowerModelCVT oCVT = PowerModelCVT.Create(iEMP, GetDefaultCVTType(), SR.DefaultCVTLabel(sPlantName));
				CVTs.Add(oCVT);
			}
		}

		protected override void InitializeTransmissionLineTestPoints()
		{
			// One enabled test point on Winding2 at 0 percent, which the mapping above turns into
			// a fault from dummy bus 8 toward 7; index 0 selects the first test point.
			TransmissionLineTestPoint testPoint = new TransmissionLineTestPoint();

			testPoint.Location = EFaultLocation.Winding2;
			testPoint.FaultLocation_Percent.CurrentValue = 0;
			testPoint.Label = SR.DefaultTestPointLabel(TestPoints.Count + 1);
			testPoint.Enabled.CurrentValue = true;
			testPoint.BreakerPosition = EMeasurementPoint.Undefined;

			TestPoints.Add(testPoint);

			CurrentTestPointIndex = 0;
		}
	}
}
