using System;
using System.Collections.Generic;
using Infrastructure = Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// defines a four bus coupled line power model
	/// </summary>
	public class FourBusCoupledLineModel : PowerSystemModelBase
	{
		// Element numbers of this model: dummy buses follow the real buses.
		enum BusesEnum { BUS1 = 1, BUS2, BUS3, BUS4, BUS5, BUS6 }
		enum DummyBusesEnum { D1 = 7, D2, D3, D4, D5, D6, D7, D8, D9, D10, D11, D12 }
		enum SourcesEnum { S1 = 1, S2, S3, S4 }
		enum CBsEnum { B1 = 1, B2, B3, B4, B5, B6, B7, B8 }
		enum CTsEnum { CT1 = 1, CT2, CT3, CT4, CT5, CT6, CT7, CT8 }
		enum CVTsEnum { CVT1 = 1, CVT2, CVT3, CVT4, CVT5, CVT6, CVT7, CVT8 }
		enum LinesEnum { L1 = 1, L2, L3, L4, L5, L6 }
		enum CoupledLinesEnum { L1 = 1, L2 }

		/// <summary>
		/// Eight relay locations, one for each breaker/CT/CVT set B1..B8 wired in SetupConnections.
		/// </summary>
		private void InitModel()
		{
            this.m_iRelayLocations = 8;
		}
		
		/// <summary>
		/// Sets up the model
		/// </summary>
		public FourBusCoupledLineModel()
		{
			// The parameterless constructor only sets the relay count; buses, sources, lines and
			// the fault are added only by the labelled constructor.
			InitModel();
		}
		
		/// <summary>
		/// Sets up a new four bus coupled line model. 
		/// We need a non-default Constructor since this model is not EMTP compatible
		/// and does not support the default constructor from IXmlSerializable
		/// </summary>
		/// <param name="cBusLabels">list of six custom bus labels</param>
		/// <param name="cNonBusLabels">list of custom non-bus labels</param>
		/// <param name="cLineLabels">list of 2 custom line-labels. This model contains two lines</param>
		/// <param name="cCoupledLineLabels">list of two custom labels for coupled line</param>
		public FourBusCoupledLineModel(IList <string> cBusLabels, IList <string> cNonBusLabels, IList <string> cLineLabels, IList <string> cCoupledLineLabels)
			: base(cNonBusLabels)
		{
			// Labels are read as list[enum - 1], so cBusLabels needs at least six entries,
			// cLineLabels at least two and cCoupledLineLabels at least two. A shorter list throws
			// an index exception here.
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

			// S2 and S4 get a scheduled P of -0.8 and a reactive range pinned to zero (Qmin = Qmax
			// = 0). S1 and S3 keep the defaults from Create.
			oSource = PowerModelSource.Create((int)SourcesEnum.S2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = 0.0;
			oSource.Qmax.CurrentValue = 0.0;
			Sources.Add(oSource);

			oSource = PowerModelSource.Create((int)SourcesEnum.S3, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(3));
			Sources.Add(oSource);

			oSource = PowerModelSource.Create((int)SourcesEnum.S4, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(4));
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = 0.0;
			oSource.Qmax.CurrentValue = 0.0;
			Sources.Add(oSource);

			// Breakers are defined before the lines are added. Their wiring is done later in
			// SetupConnections.
			DefineCBs(eCircuitBreaker.Closed3PoleStatic);
			PowerModelSingleTransLine oLine;

			oLine = PowerModelSingleTransLine.Create((int)LinesEnum.L1, eSTransLine.SLine1, cLineLabels[(int)LinesEnum.L1 - 1]);
			AddSingleLine(oLine);
			
			oLine = PowerModelSingleTransLine.Create((int)LinesEnum.L2, eSTransLine.SLine1, cLineLabels[(int)LinesEnum.L2 - 1]);
			AddSingleLine(oLine);

			// these lines are a little special -- they have impedances defined in the transmission
			// line infogo, but then a different length is specified, that causes the impedance
			// defined in the infogo to be ignored and the impedance storage XML file is referenced
			// to get the needed parameters
			PowerModelSingleTransLine oLine3, oLine4, oLine5, oLine6;
			// L3 to L6 get empty labels. They are the single-line segments that AddCoupledLine
			// attaches around the coupled pair, not user-named lines.
			oLine3 = PowerModelSingleTransLine.Create((int)LinesEnum.L3, eSTransLine.SLine1, "");
			oLine4 = PowerModelSingleTransLine.Create((int)LinesEnum.L4, eSTransLine.SLine1, "");
			oLine5 = PowerModelSingleTransLine.Create((int)LinesEnum.L5, eSTransLine.SLine1, "");
			oLine6 = PowerModelSingleTransLine.Create((int)LinesEnum.L6, eSTransLine.SLine1, "");

			// The 20 km length differs from the template length, so these segments take their
			// impedance from the impedance storage file (see the comment above).
			oLine3.Length_km = 20;
			oLine4.Length_km = 20;
			oLine5.Length_km = 20;
			oLine6.Length_km = 20;
			
			PowerModelDoubleTransLine oDLine;

			oDLine= PowerModelDoubleTransLine.Create((int)CoupledLinesEnum.L1,
				eDTransLine.DLine1, cCoupledLineLabels[(int)CoupledLinesEnum.L1 - 1], cCoupledLineLabels[(int)CoupledLinesEnum.L2 - 1]);
				
			// Argument order matters: L3/L4 are the segments on the first circuit (D1-D2, D3-D4)
			// and L5/L6 those on the second (D7-D8, D9-D10), matching the dummy-bus wiring.
			AddCoupledLine(oDLine, oLine3, oLine4, oLine5, oLine6);
			
			PowerModelConstFault oFault;
			// The default constant fault is a bolted A-to-ground fault on Line1 (D5-D6), with zero
			// neutral-ground resistance.
			oFault = PowerModelConstFault.Create((int)DummyBusesEnum.D5, (int)DummyBusesEnum.D6, Infrastructure.EFaultPhases.AN);
			oFault.FaultResNeutralGround.CurrentValue = 0;
			Faults.Add(oFault);
		
		}

		/// <summary>
		/// sets up the dummy buses of the coupled line model
		/// </summary>
		protected override void SetupDummyBuses()
		{
			PowerModelBus oBus;

			// on line 3
			oBus = new PowerModelBus((int)DummyBusesEnum.D1,	(int)BusesEnum.BUS1,130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D2,	(int)BusesEnum.BUS1, 130);
			DummyBuses.Add(oBus);
			
			// on line 4
			oBus = new PowerModelBus((int)DummyBusesEnum.D3,	(int)BusesEnum.BUS2, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D4,	(int)BusesEnum.BUS2, 130);
			DummyBuses.Add(oBus);
	
			// on line 1
			oBus = new PowerModelBus((int)DummyBusesEnum.D5,	(int)BusesEnum.BUS3, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D6,	(int)BusesEnum.BUS4, 130);
			DummyBuses.Add(oBus);
			
			// on line 5
			oBus = new PowerModelBus((int)DummyBusesEnum.D7,	(int)BusesEnum.BUS4, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D8,	(int)BusesEnum.BUS4, 130);
			DummyBuses.Add(oBus);

			// on line 6
			oBus = new PowerModelBus((int)DummyBusesEnum.D9,	(int)BusesEnum.BUS5, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D10,	(int)BusesEnum.BUS5, 130);
			DummyBuses.Add(oBus);

			// on line 2
			oBus = new PowerModelBus((int)DummyBusesEnum.D11,	(int)BusesEnum.BUS5, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBusesEnum.D12,	(int)BusesEnum.BUS6, 130);
			DummyBuses.Add(oBus);
		}
		
		/// <summary>
		/// connects the coupled line model together
		/// </summary>
		protected override void SetupConnections()
		{
			//
			// sources
			//
			ConnectSource((int)SourcesEnum.S1, (int)BusesEnum.BUS1);
			ConnectSource((int)SourcesEnum.S2, (int)BusesEnum.BUS2);
			ConnectSource((int)SourcesEnum.S3, (int)BusesEnum.BUS3);
			ConnectSource((int)SourcesEnum.S4, (int)BusesEnum.BUS6);
		
			// 
			// breakers
			//
			ConnectCB((int)CBsEnum.B1, (int)BusesEnum.BUS1, (int)DummyBusesEnum.D1);
			ConnectCB((int)CBsEnum.B2, (int)DummyBusesEnum.D4, (int)BusesEnum.BUS2);
			ConnectCB((int)CBsEnum.B3, (int)BusesEnum.BUS3, (int)DummyBusesEnum.D5);
			ConnectCB((int)CBsEnum.B4, (int)DummyBusesEnum.D6, (int)BusesEnum.BUS4);
			ConnectCB((int)CBsEnum.B5, (int)BusesEnum.BUS4, (int)DummyBusesEnum.D7);
			ConnectCB((int)CBsEnum.B6, (int)DummyBusesEnum.D10, (int)BusesEnum.BUS5);
			ConnectCB((int)CBsEnum.B7, (int)BusesEnum.BUS5, (int)DummyBusesEnum.D11);
			ConnectCB((int)CBsEnum.B8, (int)DummyBusesEnum.D12, (int)BusesEnum.BUS6);


			//
			// CTs
			//
			// CTs I for each CB I so they are connected the same

			// CTOne
			ConnectCT((int)CTsEnum.CT1, (int)BusesEnum.BUS1, (int)DummyBusesEnum.D1);
			ConnectCT((int)CTsEnum.CT2, (int)DummyBusesEnum.D4, (int)BusesEnum.BUS2);
			ConnectCT((int)CTsEnum.CT3, (int)BusesEnum.BUS3, (int)DummyBusesEnum.D5);
			ConnectCT((int)CTsEnum.CT4, (int)DummyBusesEnum.D6, (int)BusesEnum.BUS4);
			ConnectCT((int)CTsEnum.CT5, (int)BusesEnum.BUS4, (int)DummyBusesEnum.D7);
			ConnectCT((int)CTsEnum.CT6, (int)DummyBusesEnum.D10, (int)BusesEnum.BUS5);
			ConnectCT((int)CTsEnum.CT7, (int)BusesEnum.BUS5, (int)DummyBusesEnum.D11);
			ConnectCT((int)CTsEnum.CT8, (int)DummyBusesEnum.D12, (int)BusesEnum.BUS6);

			// CVTs measure at the dummy (line) side of each breaker, not on the real bus.
			ConnectCVT((int)CVTsEnum.CVT1, (int)DummyBusesEnum.D1);
			ConnectCVT((int)CVTsEnum.CVT2, (int)DummyBusesEnum.D4);
			ConnectCVT((int)CVTsEnum.CVT3, (int)DummyBusesEnum.D5);
			ConnectCVT((int)CVTsEnum.CVT4, (int)DummyBusesEnum.D6);
			ConnectCVT((int)CVTsEnum.CVT5, (int)DummyBusesEnum.D7);
			ConnectCVT((int)CVTsEnum.CVT6, (int)DummyBusesEnum.D10);
			ConnectCVT((int)CVTsEnum.CVT7, (int)DummyBusesEnum.D11);
			ConnectCVT((int)CVTsEnum.CVT8, (int)DummyBusesEnum.D12);

			
			//
			// lines
			//
			ConnectSingleLine((int)LinesEnum.L1, (int)DummyBusesEnum.D5, (int)DummyBusesEnum.D6, true);
			
			ConnectSingleLine((int)LinesEnum.L2, (int)DummyBusesEnum.D11, (int)DummyBusesEnum.D12, true);
			
			ConnectSingleLine((int)LinesEnum.L3, (int)DummyBusesEnum.D1, (int)DummyBusesEnum.D2, false);
			ConnectSingleLine((int)LinesEnum.L4, (int)DummyBusesEnum.D3, (int)DummyBusesEnum.D4, false);
			ConnectSingleLine((int)LinesEnum.L5, (int)DummyBusesEnum.D7, (int)DummyBusesEnum.D8, false);
			ConnectSingleLine((int)LinesEnum.L6, (int)DummyBusesEnum.D9, (int)DummyBusesEnum.D10, false);

			// The first circuit runs D2-D3 and the second D8-D9. These joints must match the L3 to
			// L6 segment ends above.
			ConnectDoubleLine((int)CoupledLinesEnum.L1,
				(int)DummyBusesEnum.D2, (int)DummyBusesEnum.D3,
				(int)DummyBusesEnum.D8, (int)DummyBusesEnum.D9);

		}
		
		/// <summary>
		/// this model has CVTs
		/// </summary>
		/// <returns></returns>
		public override bool HasCVTs()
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
			// Only these points are mapped below. Any other value falls through to the Line1
			// default.
			return new List<EFaultLocation>( 
				new EFaultLocation[] {
					EFaultLocation.Bus3,
					EFaultLocation.Bus4,
					EFaultLocation.Bus5,
					EFaultLocation.Bus6,
					EFaultLocation.Line1,
					EFaultLocation.CoupledLine1b,
					EFaultLocation.Line3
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
		internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation,  double iFaultLocation_Percent)
		{
			// Start from the caller's percent. Bus cases override it with 0 or 100 to put the
			// fault at a section end.
			FaultTuple faultResult = new FaultTuple();
			faultResult.m_FaultLocation = iFaultLocation_Percent;
			
			switch(iELocation)
			{
				// Bus3 and Bus4 are the two ends of Line1 (D5-D6): 0 % is the BUS3 side and 100 %
				// the BUS4 side.
				case EFaultLocation.Bus3:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5 ;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					faultResult.m_FaultLocation = 0;
					break;
				case EFaultLocation.Line1:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5 ;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					break;
				case EFaultLocation.Bus4:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5 ;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					faultResult.m_FaultLocation = 100;
					break;
				// The percent is measured along the whole second circuit L5 + coupled section + L6
				// and is rescaled to the section it falls in. Example: Line2Start = 20 and
				// Line2End = 80. An input of 10 gives L5 at 100*10/20 = 50. An input of 50 gives
				// the coupled section at 100*(50-20)/60 = 50. An input of 90 gives L6 at
				// 100*(90-80)/20 = 50.
				case EFaultLocation.CoupledLine1b:
					CoupledLine oLine = CoupledLines[(int)CoupledLinesEnum.L1 - 1];					
					if(iFaultLocation_Percent < oLine.Line2Start_percent)
					{
						faultResult.m_FaultFromBus = (int) DummyBusesEnum.D7;
						faultResult.m_FaultToBus = (int) DummyBusesEnum.D8;
						faultResult.m_FaultLocation = 100 * (iFaultLocation_Percent / oLine.Line2Start_percent);
					}
					else if (iFaultLocation_Percent > oLine.Line2End_percent)
					{
						faultResult.m_FaultFromBus = (int) DummyBusesEnum.D9;
						faultResult.m_FaultToBus = (int) DummyBusesEnum.D10;
						faultResult.m_FaultLocation					= 100 *	(iFaultLocation_Percent - oLine.Line2End_percent) / (100 -oLine.Line2End_percent) ;
					}
					else
					{
						faultResult.m_FaultFromBus = (int) DummyBusesEnum.D8;
						faultResult.m_FaultToBus = (int) DummyBusesEnum.D9;
						faultResult.m_FaultLocation					= 100 *	(iFaultLocation_Percent - oLine.Line2Start_percent) / (oLine.Line2End_percent -oLine.Line2Start_percent) ;
					}
					break;
				// Bus5 and Bus6 are the ends of Line2 (D11-D12). The test point is named Line3,
				// but it uses these same buses with the caller's percent.
				case EFaultLocation.Bus5:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D11;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D12;
					faultResult.m_FaultLocation = 0;
					break;
				case EFaultLocation.Line3:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D11;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D12;
					break;
				case EFaultLocation.Bus6:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D11;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D12;
					faultResult.m_FaultLocation = 100;
					break;
				// Unlisted locations fall back to Line1 and keep the caller's percent.
				default:
					faultResult.m_FaultFromBus = (int) DummyBusesEnum.D5;
					faultResult.m_FaultToBus = (int) DummyBusesEnum.D6;
					break;
			}
			return faultResult;
		}
	}
}
