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
		/// <summary>
		/// Eight relay locations, one for each breaker/CT/CVT set B1..B8 wired in SetupConnections.
		/// </summary>
		private void InitModel()
		{
            this.m_iRelayLocations = 8;//3101e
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
			oBus = new PowerModelBus((int)Buses.Enum.BUS1, 130, cBusLabels[(int)Buses.Enum.BUS1 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)Buses.Enum.BUS2, 130, cBusLabels[(int)Buses.Enum.BUS2 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)Buses.Enum.BUS3, 130, cBusLabels[(int)Buses.Enum.BUS3 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)Buses.Enum.BUS4, 130, cBusLabels[(int)Buses.Enum.BUS4 - 1]);
			Buses.Add(oBus);
			
			oBus = new PowerModelBus((int)Buses.Enum.BUS5, 130, cBusLabels[(int)Buses.Enum.BUS5 - 1]);
			Buses.Add(oBus);

			oBus = new PowerModelBus((int)Buses.Enum.BUS6, 130, cBusLabels[(int)Buses.Enum.BUS6 - 1]);
			Buses.Add(oBus);

			PowerModelSource oSource;
			oSource = PowerModelSource.Create((int)Sources.Enum.S1, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(1));
			Sources.Add(oSource);

			// S2 and S4 get a scheduled P of -0.8 and a reactive range pinned to zero (Qmin = Qmax
			// = 0). S1 and S3 keep the defaults from Create.
			oSource = PowerModelSource.Create((int)Sources.Enum.S2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = 0.0;
			oSource.Qmax.CurrentValue = 0.0;
			Sources.Add(oSource);

			oSource = PowerModelSource.Create((int)Sources.Enum.S3, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(3));
			Sources.Add(oSource);

			oSource = PowerModelSource.Create((int)Sources.Enum.S4, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(4));
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = 0.0;
			oSource.Qmax.CurrentValue = 0.0;
			Sources.Add(oSource);

			// Breakers are defined before the lines are added. Their wiring is done later in
			// SetupConnections.
			DefineCBs(eCircuitBreaker.Closed3PoleStatic);
			PowerModelSingleTransLine oLine;

			oLine = PowerModelSingleTransLine.Create((int)Lines.Enum.L1, eSTransLine.SLine1, cLineLabels[(int)Lines.Enum.L1 - 1]);
			AddSingleLine(oLine);
			
			oLine = PowerModelSingleTransLine.Create((int)Lines.Enum.L2, eSTransLine.SLine1, cLineLabels[(int)Lines.Enum.L2 - 1]);
			AddSingleLine(oLine);

			// these lines are a little special -- they have impedances defined in the transmission
			// line infogo, but then a different length is specified, that causes the impedance
			// defined in the infogo to be ignored and the impedance storage XML file is referenced
			// to get the needed parameters
			PowerModelSingleTransLine oLine3, oLine4, oLine5, oLine6;
			// L3 to L6 get empty labels. They are the single-line segments that AddCoupledLine
			// attaches around the coupled pair, not user-named lines.
			oLine3 = PowerModelSingleTransLine.Create((int)Lines.Enum.L3, eSTransLine.SLine1, "");
			oLine4 = PowerModelSingleTransLine.Create((int)Lines.Enum.L4, eSTransLine.SLine1, "");
			oLine5 = PowerModelSingleTransLine.Create((int)Lines.Enum.L5, eSTransLine.SLine1, "");
			oLine6 = PowerModelSingleTransLine.Create((int)Lines.Enum.L6, eSTransLine.SLine1, "");

			// The 20 km length differs from the template length, so these segments take their
			// impedance from the impedance storage file (see the comment above).
			oLine3.Length_km = 20;
			oLine4.Length_km = 20;
			oLine5.Length_km = 20;
			oLine6.Length_km = 20;
			
			PowerModelDoubleTransLine oDLine;

			oDLine= PowerModelDoubleTransLine.Create((int)CoupledLines.Enum.L1,
				eDTransLine.DLine1, cCoupledLineLabels[(int)CoupledLines.Enum.L1 - 1], cCoupledLineLabels[(int)CoupledLines.Enum.L2 - 1]);
				
			// Argument order matters: L3/L4 are the segments on the first circuit (D1-D2, D3-D4)
			// and L5/L6 those on the second (D7-D8, D9-D10), matching the dummy-bus wiring.
			AddCoupledLine(oDLine, oLine3, oLine4, oLine5, oLine6);
			
			PowerModelConstFault oFault;
			// The default constant fault is a bolted A-to-ground fault on Line1 (D5-D6), with zero
			// neutral-ground resistance.
			oFault = (PowerModelConstFault)PowerModelConstFault.Create((int)DummyBuses.Enum.D5, (int)DummyBuses.Enum.D6, Infrastructure.EFaultPhases.AG);//3101c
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
			oBus = new PowerModelBus((int)DummyBuses.Enum.D1,	(int)Buses.Enum.BUS1,130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D2,	(int)Buses.Enum.BUS1, 130);
			DummyBuses.Add(oBus);
			
			// on line 4
			oBus = new PowerModelBus((int)DummyBuses.Enum.D3,	(int)Buses.Enum.BUS2, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D4,	(int)Buses.Enum.BUS2, 130);
			DummyBuses.Add(oBus);
	
			// on line 1
			oBus = new PowerModelBus((int)DummyBuses.Enum.D5,	(int)Buses.Enum.BUS3, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D6,	(int)Buses.Enum.BUS4, 130);
			DummyBuses.Add(oBus);
			
			// on line 5
			oBus = new PowerModelBus((int)DummyBuses.Enum.D7,	(int)Buses.Enum.BUS4, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D8,	(int)Buses.Enum.BUS4, 130);
			DummyBuses.Add(oBus);

			// on line 6
			oBus = new PowerModelBus((int)DummyBuses.Enum.D9,	(int)Buses.Enum.BUS5, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D10,	(int)Buses.Enum.BUS5, 130);
			DummyBuses.Add(oBus);

			// on line 2
			oBus = new PowerModelBus((int)DummyBuses.Enum.D11,	(int)Buses.Enum.BUS5, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D12,	(int)Buses.Enum.BUS6, 130);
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
			ConnectSource((int)Sources.Enum.S1, (int)Buses.Enum.BUS1);
			ConnectSource((int)Sources.Enum.S2, (int)Buses.Enum.BUS2);
			ConnectSource((int)Sources.Enum.S3, (int)Buses.Enum.BUS3);
			ConnectSource((int)Sources.Enum.S4, (int)Buses.Enum.BUS6);
		
			// 
			// breakers
			//
			ConnectCB((int)CBs.Enum.B1, (int)Buses.Enum.BUS1, (int)DummyBuses.Enum.D1);
			ConnectCB((int)CBs.Enum.B2, (int)DummyBuses.Enum.D4, (int)Buses.Enum.BUS2);
			ConnectCB((int)CBs.Enum.B3, (int)Buses.Enum.BUS3, (int)DummyBuses.Enum.D5);
			ConnectCB((int)CBs.Enum.B4, (int)DummyBuses.Enum.D6, (int)Buses.Enum.BUS4);
			ConnectCB((int)CBs.Enum.B5, (int)Buses.Enum.BUS4, (int)DummyBuses.Enum.D7);
			ConnectCB((int)CBs.Enum.B6, (int)DummyBuses.Enum.D10, (int)Buses.Enum.BUS5);
			ConnectCB((int)CBs.Enum.B7, (int)Buses.Enum.BUS5, (int)DummyBuses.Enum.D11);
			ConnectCB((int)CBs.Enum.B8, (int)DummyBuses.Enum.D12, (int)Buses.Enum.BUS6);


			//
			// CTs
			//
			// CTs I for each CB I so they are connected the same

			// CTOne
			ConnectCT((int)CTs.Enum.CT1, (int)Buses.Enum.BUS1, (int)DummyBuses.Enum.D1);
			ConnectCT((int)CTs.Enum.CT2, (int)DummyBuses.Enum.D4, (int)Buses.Enum.BUS2);
			ConnectCT((int)CTs.Enum.CT3, (int)Buses.Enum.BUS3, (int)DummyBuses.Enum.D5);
			ConnectCT((int)CTs.Enum.CT4, (int)DummyBuses.Enum.D6, (int)Buses.Enum.BUS4);
			ConnectCT((int)CTs.Enum.CT5, (int)Buses.Enum.BUS4, (int)DummyBuses.Enum.D7);
			ConnectCT((int)CTs.Enum.CT6, (int)DummyBuses.Enum.D10, (int)Buses.Enum.BUS5);
			ConnectCT((int)CTs.Enum.CT7, (int)Buses.Enum.BUS5, (int)DummyBuses.Enum.D11);
			ConnectCT((int)CTs.Enum.CT8, (int)DummyBuses.Enum.D12, (int)Buses.Enum.BUS6);

			// CVTs measure at the dummy (line) side of each breaker, not on the real bus.
			ConnectCVT((int)CVTs.Enum.CVT1, (int)DummyBuses.Enum.D1);
			ConnectCVT((int)CVTs.Enum.CVT2, (int)DummyBuses.Enum.D4);
			ConnectCVT((int)CVTs.Enum.CVT3, (int)DummyBuses.Enum.D5);
			ConnectCVT((int)CVTs.Enum.CVT4, (int)DummyBuses.Enum.D6);
			ConnectCVT((int)CVTs.Enum.CVT5, (int)DummyBuses.Enum.D7);
			ConnectCVT((int)CVTs.Enum.CVT6, (int)DummyBuses.Enum.D10);
			ConnectCVT((int)CVTs.Enum.CVT7, (int)DummyBuses.Enum.D11);
			ConnectCVT((int)CVTs.Enum.CVT8, (int)DummyBuses.Enum.D12);

			
			//
			// lines
			//
			ConnectSingleLine((int)Lines.Enum.L1, (int)DummyBuses.Enum.D5, (int)DummyBuses.Enum.D6, true);
			
			ConnectSingleLine((int)Lines.Enum.L2, (int)DummyBuses.Enum.D11, (int)DummyBuses.Enum.D12, true);
			
			ConnectSingleLine((int)Lines.Enum.L3, (int)DummyBuses.Enum.D1, (int)DummyBuses.Enum.D2, false);
			ConnectSingleLine((int)Lines.Enum.L4, (int)DummyBuses.Enum.D3, (int)DummyBuses.Enum.D4, false);
			ConnectSingleLine((int)Lines.Enum.L5, (int)DummyBuses.Enum.D7, (int)DummyBuses.Enum.D8, false);
			ConnectSingleLine((int)Lines.Enum.L6, (int)DummyBuses.Enum.D9, (int)DummyBuses.Enum.D10, false);

			// The first circuit runs D2-D3 and the second D8-D9. These joints must match the L3 to
			// L6 segment ends above.
			ConnectDoubleLine((int)CoupledLines.Enum.L1,
				(int)DummyBuses.Enum.D2, (int)DummyBuses.Enum.D3,
				(int)DummyBuses.Enum.D8, (int)DummyBuses.Enum.D9);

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
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5 ;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					faultResult.m_FaultLocation = 0;
					break;
				case EFaultLocation.Line1:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5 ;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					break;
				case EFaultLocation.Bus4:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5 ;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					faultResult.m_FaultLocation = 100;
					break;
				// The percent is measured along the whole second circuit L5 + coupled section + L6
				// and is rescaled to the section it falls in. Example: Line2Start = 20 and
				// Line2End = 80. An input of 10 gives L5 at 100*10/20 = 50. An input of 50 gives
				// the coupled section at 100*(50-20)/60 = 50. An input of 90 gives L6 at
				// 100*(90-80)/20 = 50.
				case EFaultLocation.CoupledLine1b:
					CoupledLine oLine = CoupledLines[(int)CoupledLines.Enum.L1 - 1];					
					if(iFaultLocation_Percent < oLine.Line2Start_percent)
					{
						faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D7;
						faultResult.m_FaultToBus = (int) DummyBuses.Enum.D8;
						faultResult.m_FaultLocation = 100 * (iFaultLocation_Percent / oLine.Line2Start_percent);
					}
					else if (iFaultLocation_Percent > oLine.Line2End_percent)
					{
						faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D9;
						faultResult.m_FaultToBus = (int) DummyBuses.Enum.D10;
						faultResult.m_FaultLocation					= 100 *	(iFaultLocation_Percent - oLine.Line2End_percent) / (100 -oLine.Line2End_percent) ;
					}
					else
					{
						faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D8;
						faultResult.m_FaultToBus = (int) DummyBuses.Enum.D9;
						faultResult.m_FaultLocation					= 100 *	(iFaultLocation_Percent - oLine.Line2Start_percent) / (oLine.Line2End_percent -oLine.Line2Start_percent) ;
					}
					break;
				// Bus5 and Bus6 are the ends of Line2 (D11-D12). The test point is named Line3,
				// but it uses these same buses with the caller's percent.
				case EFaultLocation.Bus5:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D11;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D12;
					faultResult.m_FaultLocation = 0;
					break;
				case EFaultLocation.Line3:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D11;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D12;
					break;
				case EFaultLocation.Bus6:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D11;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D12;
					faultResult.m_FaultLocation = 100;
					break;
				// Unlisted locations fall back to Line1 and keep the caller's percent.
				default:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					break;
			}
			return faultResult;
		}
	}
}
