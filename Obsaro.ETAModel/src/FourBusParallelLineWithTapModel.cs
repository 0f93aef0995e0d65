/*
 * Builds a fixed six-bus, three-source network with four single lines and one three-terminal tap
 * line, each line ending on dummy buses so that a breaker, CT and VT can sit between it and its
 * real bus. The constructor creates the buses, sources, breakers, lines and a default phase A to
 * ground fault. The base-class overrides SetupDummyBuses and SetupConnections then place each
 * dummy bus next to a real bus and wire every element by its enum number.
 * TestPointFaultInfoToFaultInfo turns a named test location and a percentage into the from/to
 * dummy bus pair and position that a fault uses.
 */
using System;
using System.Collections.Generic;
using Infrastructure = Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// defines a four bus parallel lines with tap power model
	/// </summary>
	public class FourBusParallelLineWithTapModel : PowerSystemModelBase
	{
		// Element numbers of this model: dummy buses follow the real buses.
		enum BusesEnum { BUS1 = 1, BUS2, BUS3, BUS4, BUS5, BUS6 }
		/// <summary>
		/// D1 is number 7, directly after BUS6. D7, D8 and D11 are the three ends of the tap line,
		/// and the other dummy buses pair up as the ends of the single lines.
		/// </summary>
		enum DummyBusesEnum { D1 = 7, D2, D3, D4, D5, D6, D7, D8, D9, D10, D11 }
		enum SourcesEnum { S1 = 1, S2, S3 }
		/// <summary>
		/// There are eleven breakers, CTs and VTs, one set per dummy bus, matching the eleven relay
		/// locations set in InitModel.
		/// </summary>
		enum CBsEnum { B1 = 1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11 }
		enum CTsEnum { CT1 = 1, CT2, CT3, CT4, CT5, CT6, CT7, CT8, CT9, CT10, CT11 }
		enum VTsEnum { VT1 = 1, VT2, VT3, VT4, VT5, VT6, VT7, VT8, VT9, VT10, VT11 }
		enum LinesEnum { L1 = 1, L2, L3, L4, L5 }
		enum LinesWithTapsEnum { T1 = 1 }

		private void InitModel()
		{
            // This count must match the eleven breaker/CT/VT sets wired in SetupConnections.
            this.m_iRelayLocations = 11;
		}
		
		/// <summary>
		/// Sets up the model
		/// </summary>
		public FourBusParallelLineWithTapModel()
		{
			// Both constructors call InitModel, so the relay location count is set on either path.
			InitModel();
		}
		
		/// <summary>
		/// Sets up a new four bus parallel line with tap model. 
		/// We need a non-default Constructor since this model is not EMTP compatible
		/// and does not support the default constructor from IXmlSerializable
		/// </summary>
		/// <param name="cBusLabels">list of six custom bus labels</param>
		/// <param name="cNonBusLabels">list of custom non-bus labels</param>
		/// <param name="cLineLabels">list of five custom line-labels: four single lines and the line with tap</param>
		public FourBusParallelLineWithTapModel(IList <string> cBusLabels, IList <string> cLineLabels,IList <string> cNonBusLabels)
			: base(cNonBusLabels)
		{
			// Each label is looked up by its enum value minus one, so cBusLabels needs at least
			// six entries and cLineLabels enough for every index used below.
			InitModel();
			
			PowerModelBus oBus;
			oBus = new PowerModelBus((int)BusesEnum.BUS1, 130, cBusLabels[(int)BusesEnum.BUS1 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)BusesEnum.BUS2, 130, cBusLabels[(int)BusesEnum.BUS2 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)BusesEnum.BUS3, 130, cBusLabels[(int)BusesEnum.BUS3 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)BusesEnum.BUS4, 130, cBusLabels[(int)BusesEnum.BUS4 - 1]);
			Buses.Add(oBus);
			
			oBus = new PowerModelBus((int)BusesEnum.BUS5, 130, cBusLabels[(int)BusesEnum.BUS5 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)BusesEnum.BUS6, 130, cBusLabels[(int)BusesEnum.BUS6 - 1]);
			Buses.Add(oBus);

			PowerModelSource oSource;
			oSource = PowerModelSource.Create((int)SourcesEnum.S1, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(1));
			Sources.Add(oSource);

			// Source 2 gets a negative scheduled active power and both reactive limits set to
			// zero, while S1 and S3 keep whatever values Create gives them.
			oSource = PowerModelSource.Create((int)SourcesEnum.S2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = 0.0;
			oSource.Qmax.CurrentValue = 0.0;
			Sources.Add(oSource);

			oSource = PowerModelSource.Create((int)SourcesEnum.S3, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(3));
			Sources.Add(oSource);

			// Breakers are defined here with the Closed3PoleStatic kind. Their placement between
			// buses happens later, in SetupConnections.
			DefineCBs(eCircuitBreaker.Closed3PoleStatic);
			PowerModelSingleTransLine oLine;

			oLine = PowerModelSingleTransLine.Create((int)LinesEnum.L1, eSTransLine.SLine1, cLineLabels[(int)LinesEnum.L1 - 1]);
			AddSingleLine(oLine);

			oLine = PowerModelSingleTransLine.Create((int)LinesEnum.L2, eSTransLine.SLine1, cLineLabels[(int)LinesEnum.L2 - 1]);
			AddSingleLine(oLine);

			oLine = PowerModelSingleTransLine.Create((int)LinesEnum.L3, eSTransLine.SLine1, cLineLabels[(int)LinesEnum.L3 - 1]);
			AddSingleLine(oLine);

			oLine = PowerModelSingleTransLine.Create((int)LinesEnum.L4, eSTransLine.SLine1, cLineLabels[(int)LinesEnum.L5 - 1]);
			AddSingleLine(oLine);

			PowerModelThreeTerminalLine oLineWithTap;

			oLineWithTap = PowerModelThreeTerminalLine.Create((int)LinesWithTapsEnum.T1, e3TerminalLine.TAP1, cLineLabels[(int)LinesEnum.L4 - 1]);
			AddLineWithTap(oLineWithTap);

			PowerModelConstFault oFault;
			oFault = PowerModelConstFault.Create((int)DummyBusesEnum.D3, (int)DummyBusesEnum.D4, Infrastructure.EFaultPhases.AN);
			oFault.FaultResNeutralGround.CurrentValue = 0;

			Faults.Add(oFault);
		}

		/// <summary>
		/// sets up the dummy buses of the parallel line with tap model
		///
		/// </summary>
		protected override void SetupDummyBuses()
		{
			// Each dummy bus is built from its own number and the number of the real bus it sits
			// at. The grouping comments show which line each pair ends.
			PowerModelBus oBus;
			// on line 1
			oBus = new PowerModelBus((int)DummyBusesEnum.D1,	(int)BusesEnum.BUS2, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D2,	(int)BusesEnum.BUS3, 130);
			DummyBuses.Add(oBus);
			// on line 2
			oBus = new PowerModelBus((int)DummyBusesEnum.D3,	(int)BusesEnum.BUS1, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D4,	(int)BusesEnum.BUS2, 130);
			DummyBuses.Add(oBus);
			
			// on line 3
			oBus = new PowerModelBus((int)DummyBusesEnum.D5,	(int)BusesEnum.BUS3, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D6,	(int)BusesEnum.BUS4, 130);
			DummyBuses.Add(oBus);
			
			// TAP-LINE
			oBus = new PowerModelBus((int)DummyBusesEnum.D7,	(int)BusesEnum.BUS2, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D8,	(int)BusesEnum.BUS3, 130);
			DummyBuses.Add(oBus);

			// on line 4
			oBus = new PowerModelBus((int)DummyBusesEnum.D9,	(int)BusesEnum.BUS5, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D10,	(int)BusesEnum.BUS6, 130);
			DummyBuses.Add(oBus);

			// TAP-LINE
			oBus = new PowerModelBus((int)DummyBusesEnum.D11,	(int)BusesEnum.BUS6, 130);
			DummyBuses.Add(oBus);
		}
		
		/// <summary>
		/// connects the parallel line with tap model together
		/// </summary>
		protected override void SetupConnections()
		{
			//
			// sources
			//
			ConnectSource((int)SourcesEnum.S1, (int)BusesEnum.BUS1);
			// Sources feed buses 1, 4 and 5. Buses 2, 3 and 6 have no source.
			ConnectSource((int)SourcesEnum.S2, (int)BusesEnum.BUS4);
			ConnectSource((int)SourcesEnum.S3, (int)BusesEnum.BUS5);
		
			// 
			// breakers
			//
			ConnectCB((int)CBsEnum.B1, (int)BusesEnum.BUS1, (int)DummyBusesEnum.D3);
			ConnectCB((int)CBsEnum.B2, (int)DummyBusesEnum.D4, (int)BusesEnum.BUS2);
			ConnectCB((int)CBsEnum.B3, (int)BusesEnum.BUS2, (int)DummyBusesEnum.D1);
			ConnectCB((int)CBsEnum.B4, (int)DummyBusesEnum.D2, (int)BusesEnum.BUS3);
			ConnectCB((int)CBsEnum.B5, (int)BusesEnum.BUS3, (int)DummyBusesEnum.D5);
			ConnectCB((int)CBsEnum.B6, (int)DummyBusesEnum.D6, (int)BusesEnum.BUS4);
			ConnectCB((int)CBsEnum.B7, (int)BusesEnum.BUS2, (int)DummyBusesEnum.D7);
			ConnectCB((int)CBsEnum.B8, (int)DummyBusesEnum.D8, (int)BusesEnum.BUS3);
			ConnectCB((int)CBsEnum.B9, (int)BusesEnum.BUS5, (int)DummyBusesEnum.D9);
			ConnectCB((int)CBsEnum.B10, (int)DummyBusesEnum.D10,(int)BusesEnum.BUS6);
			ConnectCB((int)CBsEnum.B11, (int)BusesEnum.BUS6, (int)DummyBusesEnum.D11);


			//
			// CTs
			//
			// CTs I for each CB I so they are connected the same
			ConnectCT((int)CTsEnum.CT1, (int)BusesEnum.BUS1, (int)DummyBusesEnum.D3);
			ConnectCT((int)CTsEnum.CT2, (int)DummyBusesEnum.D4, (int)BusesEnum.BUS2);
			ConnectCT((int)CTsEnum.CT3, (int)BusesEnum.BUS2, (int)DummyBusesEnum.D1);
			ConnectCT((int)CTsEnum.CT4, (int)DummyBusesEnum.D2, (int)BusesEnum.BUS3);
			ConnectCT((int)CTsEnum.CT5, (int)BusesEnum.BUS3, (int)DummyBusesEnum.D5);
			ConnectCT((int)CTsEnum.CT6, (int)DummyBusesEnum.D6, (int)BusesEnum.BUS4);
			ConnectCT((int)CTsEnum.CT7, (int)BusesEnum.BUS2, (int)DummyBusesEnum.D7);
			ConnectCT((int)CTsEnum.CT8, (int)DummyBusesEnum.D8, (int)BusesEnum.BUS3);
			ConnectCT((int)CTsEnum.CT9, (int)BusesEnum.BUS5, (int)DummyBusesEnum.D9);
			ConnectCT((int)CTsEnum.CT10, (int)DummyBusesEnum.D10, (int)BusesEnum.BUS6);
			ConnectCT((int)CTsEnum.CT11, (int)BusesEnum.BUS6, (int)DummyBusesEnum.D11);

			// VTs attach to the dummy bus alone, in breaker order, so VT n reads the voltage on
			// the line side of breaker n.
			ConnectVT((int)VTsEnum.VT1, (int)DummyBusesEnum.D3);
			ConnectVT((int)VTsEnum.VT2, (int)DummyBusesEnum.D4);
			ConnectVT((int)VTsEnum.VT3, (int)DummyBusesEnum.D1);
			ConnectVT((int)VTsEnum.VT4, (int)DummyBusesEnum.D2);
			ConnectVT((int)VTsEnum.VT5, (int)DummyBusesEnum.D5);
			ConnectVT((int)VTsEnum.VT6, (int)DummyBusesEnum.D6);
			ConnectVT((int)VTsEnum.VT7, (int)DummyBusesEnum.D7);
			ConnectVT((int)VTsEnum.VT8, (int)DummyBusesEnum.D8);
			ConnectVT((int)VTsEnum.VT9, (int)DummyBusesEnum.D9);
			ConnectVT((int)VTsEnum.VT10, (int)DummyBusesEnum.D10);
			ConnectVT((int)VTsEnum.VT11, (int)DummyBusesEnum.D11);

			//
			// lines
			//
			ConnectSingleLine((int)LinesEnum.L1, (int)DummyBusesEnum.D1, (int)DummyBusesEnum.D2, true);
			
			ConnectSingleLine((int)LinesEnum.L2, (int)DummyBusesEnum.D3, (int)DummyBusesEnum.D4, true);
			
			ConnectSingleLine((int)LinesEnum.L3, (int)DummyBusesEnum.D5, (int)DummyBusesEnum.D6, true);
			
			ConnectSingleLine((int)LinesEnum.L4, (int)DummyBusesEnum.D9, (int)DummyBusesEnum.D10, true);
			
			// The three-terminal line joins D7 (bus 2), D8 (bus 3) and D11 (bus 6), giving the tap
			// its branch to bus 6.
			ConnectThreeTermLine((int)LinesWithTapsEnum.T1,
				(int)DummyBusesEnum.D7, (int)DummyBusesEnum.D8, (int)DummyBusesEnum.D11);
		}
		
		/// <summary>
		/// this model has VTs
		/// </summary>
		/// <returns></returns>
		public override bool HasVTs()
		{
			return true;
		}
		
		/// <summary>
		/// returns the set of valid test points for this model. <br/>
		/// See EFaultLocation enum for valid values
		/// </summary>
		/// <returns></returns>
		public override List<EFaultLocation> GetValidFaultLocations()
		{
			// A new list is built on every call, so a caller can change it without affecting later
			// calls.
			return new List<EFaultLocation>( 
				new EFaultLocation[] {
					EFaultLocation.Bus1,
					EFaultLocation.Bus2,
					EFaultLocation.Bus3,
					EFaultLocation.Bus4,
					EFaultLocation.Bus5,
					EFaultLocation.Bus6,
					EFaultLocation.Line1,
					EFaultLocation.Line2,
					EFaultLocation.Line3,
					EFaultLocation.Line4,
					EFaultLocation.Line5,
					EFaultLocation.LineTap
				});
		}
		
        /// <summary>
        /// returns the default CT type of this model
        /// </summary>
        /// <returns></returns>
		public override ECT GetDefaultCTType()
		{
			return ECT.CT1;
		}

		/// <summary>
		/// converts fault info from the model specific parameters to a
		/// generic fault tuple that uses from and to busses
		///
		/// MUST BE IMPLEMENTED BY EACH PowerSystemModel that uses the TestPoint stuff!
		///
		/// </summary>
		/// <param name="iELocation"></param>
		/// <param name="iFaultLocation_Percent"></param>
		/// <returns></returns>
		internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
		{
			FaultTuple faultResult = new FaultTuple();
			// The location defaults to the caller's percentage. Cases that stand for a bus
			// override it with 0 or 100 along the line that ends at that bus.
			faultResult.m_FaultLocation = iFaultLocation_Percent;
			
			switch(iELocation)
			{
				case EFaultLocation.Bus1:
				case EFaultLocation.Line2:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D3 ;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D4;
					break;
				case EFaultLocation.Bus2:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D3 ;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D4;
					faultResult.m_FaultLocation = 100;
					break;
				case EFaultLocation.Line1:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D1;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D2;
					break;
				case EFaultLocation.Bus3:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					faultResult.m_FaultLocation = 0;
					break;
				case EFaultLocation.Line3:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					break;
				// Line4 maps to the tap line's segment from D7 (bus 2) to D8 (bus 3).
				case EFaultLocation.Line4:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D7;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D8;
					break;
				case EFaultLocation.Bus4:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					faultResult.m_FaultLocation = 100;
					break;
				case EFaultLocation.Bus5:
				case EFaultLocation.Line5:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D9;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D10;
					break;
				// Bus6 and LineTap run from D11 to D8 with the percentage passed through. Tap uses
				// the same pair but is fixed at 100, the D8 end.
				case EFaultLocation.Bus6:
				case EFaultLocation.LineTap:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D11;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D8;
					break;
				case EFaultLocation.Tap:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D11;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D8;
					faultResult.m_FaultLocation = 100;
					break;

				default:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D3 ;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D4;
					break;
			}
			return faultResult;
		}
	}
}
