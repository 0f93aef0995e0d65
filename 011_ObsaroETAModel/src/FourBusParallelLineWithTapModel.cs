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
		private void InitModel()
		{
            // Eleven relay locations, one for each breaker/CT/VT set B1..B11.
            this.m_iRelayLocations = 11;//3101e
		}
		
		/// <summary>
		/// Sets up the model
		/// </summary>
		public FourBusParallelLineWithTapModel()
		{
			// The parameterless constructor only sets the relay count; the model content comes
			// from the labelled constructor.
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
			// cBusLabels needs six entries and cLineLabels five, read as list[enum - 1]. A shorter
			// list throws an index exception.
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

			oSource = PowerModelSource.Create((int)Sources.Enum.S2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
			// S2 gets a scheduled P of -0.8 and a zero reactive range. S1 and S3 keep the Create
			// defaults.
			oSource.Pscheduleg.CurrentValue = -0.8;
			oSource.Qmin.CurrentValue = 0.0;
			oSource.Qmax.CurrentValue = 0.0;
			Sources.Add(oSource);

			oSource = PowerModelSource.Create((int)Sources.Enum.S3, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(3));
			Sources.Add(oSource);

			DefineCBs(eCircuitBreaker.Closed3PoleStatic);
			PowerModelSingleTransLine oLine;

			oLine = PowerModelSingleTransLine.Create((int)Lines.Enum.L1, eSTransLine.SLine1, cLineLabels[(int)Lines.Enum.L1 - 1]);
			AddSingleLine(oLine);

			oLine = PowerModelSingleTransLine.Create((int)Lines.Enum.L2, eSTransLine.SLine1, cLineLabels[(int)Lines.Enum.L2 - 1]);
			AddSingleLine(oLine);

			oLine = PowerModelSingleTransLine.Create((int)Lines.Enum.L3, eSTransLine.SLine1, cLineLabels[(int)Lines.Enum.L3 - 1]);
			AddSingleLine(oLine);

			// Single line L4 takes the fifth label (index L5 - 1), while the tap line below takes
			// the fourth (index L4 - 1). The label list order therefore differs from the enum
			// order.
			oLine = PowerModelSingleTransLine.Create((int)Lines.Enum.L4, eSTransLine.SLine1, cLineLabels[(int)Lines.Enum.L5 - 1]);
			AddSingleLine(oLine);

			PowerModelThreeTerminalLine oLineWithTap;

			oLineWithTap = PowerModelThreeTerminalLine.Create((int)LinesWithTaps.Enum.T1, e3TerminalLine.TAP1, cLineLabels[(int)Lines.Enum.L4 - 1]);
			AddLineWithTap(oLineWithTap);

			PowerModelConstFault oFault;
			// The default fault is a bolted A-to-ground fault on L2 (D3-D4).
			oFault = (PowerModelConstFault) PowerModelConstFault.Create((int)DummyBuses.Enum.D3, (int)DummyBuses.Enum.D4, Infrastructure.EFaultPhases.AG);//3101c
			oFault.FaultResNeutralGround.CurrentValue = 0;

			Faults.Add(oFault);
		}

		/// <summary>
		/// sets up the dummy buses of the parallel line with tap model
		///
		/// </summary>
		protected override void SetupDummyBuses()
		{
			PowerModelBus oBus;
			// on line 1
			oBus = new PowerModelBus((int)DummyBuses.Enum.D1,	(int)Buses.Enum.BUS2, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D2,	(int)Buses.Enum.BUS3, 130);
			DummyBuses.Add(oBus);
			// on line 2
			oBus = new PowerModelBus((int)DummyBuses.Enum.D3,	(int)Buses.Enum.BUS1, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D4,	(int)Buses.Enum.BUS2, 130);
			DummyBuses.Add(oBus);
			
			// on line 3
			oBus = new PowerModelBus((int)DummyBuses.Enum.D5,	(int)Buses.Enum.BUS3, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D6,	(int)Buses.Enum.BUS4, 130);
			DummyBuses.Add(oBus);
			
			// TAP-LINE
			oBus = new PowerModelBus((int)DummyBuses.Enum.D7,	(int)Buses.Enum.BUS2, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D8,	(int)Buses.Enum.BUS3, 130);
			DummyBuses.Add(oBus);

			// on line 4
			oBus = new PowerModelBus((int)DummyBuses.Enum.D9,	(int)Buses.Enum.BUS5, 130);
			DummyBuses.Add(oBus);

			oBus = new PowerModelBus((int)DummyBuses.Enum.D10,	(int)Buses.Enum.BUS6, 130);
			DummyBuses.Add(oBus);

			// TAP-LINE
			oBus = new PowerModelBus((int)DummyBuses.Enum.D11,	(int)Buses.Enum.BUS6, 130);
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
			ConnectSource((int)Sources.Enum.S1, (int)Buses.Enum.BUS1);
			ConnectSource((int)Sources.Enum.S2, (int)Buses.Enum.BUS4);
			ConnectSource((int)Sources.Enum.S3, (int)Buses.Enum.BUS5);
		
			// 
			// breakers
			//
			ConnectCB((int)CBs.Enum.B1, (int)Buses.Enum.BUS1, (int)DummyBuses.Enum.D3);
			ConnectCB((int)CBs.Enum.B2, (int)DummyBuses.Enum.D4, (int)Buses.Enum.BUS2);
			ConnectCB((int)CBs.Enum.B3, (int)Buses.Enum.BUS2, (int)DummyBuses.Enum.D1);
			ConnectCB((int)CBs.Enum.B4, (int)DummyBuses.Enum.D2, (int)Buses.Enum.BUS3);
			ConnectCB((int)CBs.Enum.B5, (int)Buses.Enum.BUS3, (int)DummyBuses.Enum.D5);
			ConnectCB((int)CBs.Enum.B6, (int)DummyBuses.Enum.D6, (int)Buses.Enum.BUS4);
			ConnectCB((int)CBs.Enum.B7, (int)Buses.Enum.BUS2, (int)DummyBuses.Enum.D7);
			ConnectCB((int)CBs.Enum.B8, (int)DummyBuses.Enum.D8, (int)Buses.Enum.BUS3);
			ConnectCB((int)CBs.Enum.B9, (int)Buses.Enum.BUS5, (int)DummyBuses.Enum.D9);
			ConnectCB((int)CBs.Enum.B10, (int)DummyBuses.Enum.D10,(int)Buses.Enum.BUS6);
			ConnectCB((int)CBs.Enum.B11, (int)Buses.Enum.BUS6, (int)DummyBuses.Enum.D11);


			//
			// CTs
			//
			// CTs I for each CB I so they are connected the same
			ConnectCT((int)CTs.Enum.CT1, (int)Buses.Enum.BUS1, (int)DummyBuses.Enum.D3);
			ConnectCT((int)CTs.Enum.CT2, (int)DummyBuses.Enum.D4, (int)Buses.Enum.BUS2);
			ConnectCT((int)CTs.Enum.CT3, (int)Buses.Enum.BUS2, (int)DummyBuses.Enum.D1);
			ConnectCT((int)CTs.Enum.CT4, (int)DummyBuses.Enum.D2, (int)Buses.Enum.BUS3);
			ConnectCT((int)CTs.Enum.CT5, (int)Buses.Enum.BUS3, (int)DummyBuses.Enum.D5);
			ConnectCT((int)CTs.Enum.CT6, (int)DummyBuses.Enum.D6, (int)Buses.Enum.BUS4);
			ConnectCT((int)CTs.Enum.CT7, (int)Buses.Enum.BUS2, (int)DummyBuses.Enum.D7);
			ConnectCT((int)CTs.Enum.CT8, (int)DummyBuses.Enum.D8, (int)Buses.Enum.BUS3);
			ConnectCT((int)CTs.Enum.CT9, (int)Buses.Enum.BUS5, (int)DummyBuses.Enum.D9);
			ConnectCT((int)CTs.Enum.CT10, (int)DummyBuses.Enum.D10, (int)Buses.Enum.BUS6);
			ConnectCT((int)CTs.Enum.CT11, (int)Buses.Enum.BUS6, (int)DummyBuses.Enum.D11);

			// This model uses plain VTs, one on the dummy side of each breaker. The coupled model
			// uses CVTs instead.
			ConnectVT((int)VTs.Enum.VT1, (int)DummyBuses.Enum.D3);
			ConnectVT((int)VTs.Enum.VT2, (int)DummyBuses.Enum.D4);
			ConnectVT((int)VTs.Enum.VT3, (int)DummyBuses.Enum.D1);
			ConnectVT((int)VTs.Enum.VT4, (int)DummyBuses.Enum.D2);
			ConnectVT((int)VTs.Enum.VT5, (int)DummyBuses.Enum.D5);
			ConnectVT((int)VTs.Enum.VT6, (int)DummyBuses.Enum.D6);
			ConnectVT((int)VTs.Enum.VT7, (int)DummyBuses.Enum.D7);
			ConnectVT((int)VTs.Enum.VT8, (int)DummyBuses.Enum.D8);
			ConnectVT((int)VTs.Enum.VT9, (int)DummyBuses.Enum.D9);
			ConnectVT((int)VTs.Enum.VT10, (int)DummyBuses.Enum.D10);
			ConnectVT((int)VTs.Enum.VT11, (int)DummyBuses.Enum.D11);

			//
			// lines
			//
			ConnectSingleLine((int)Lines.Enum.L1, (int)DummyBuses.Enum.D1, (int)DummyBuses.Enum.D2, true);
			
			ConnectSingleLine((int)Lines.Enum.L2, (int)DummyBuses.Enum.D3, (int)DummyBuses.Enum.D4, true);
			
			ConnectSingleLine((int)Lines.Enum.L3, (int)DummyBuses.Enum.D5, (int)DummyBuses.Enum.D6, true);
			
			ConnectSingleLine((int)Lines.Enum.L4, (int)DummyBuses.Enum.D9, (int)DummyBuses.Enum.D10, true);
			
			// The terminal order D7, D8, D11 is relied on by the fault mapping, which faults the
			// tap between D11 and D8.
			ConnectThreeTermLine((int)LinesWithTaps.Enum.T1,
				(int)DummyBuses.Enum.D7, (int)DummyBuses.Enum.D8, (int)DummyBuses.Enum.D11);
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
			// Only Bus2, Bus3 and Bus4 force an end position (0 or 100). The other cases keep the
			// caller's percent.
			faultResult.m_FaultLocation = iFaultLocation_Percent;
			
			switch(iELocation)
			{
				// Bus1 and Line2 share L2 (D3-D4) with the caller's percent; Bus2 is the 100 % end
				// of that line.
				case EFaultLocation.Bus1:
				case EFaultLocation.Line2:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D3 ;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D4;
					break;
				case EFaultLocation.Bus2:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D3 ;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D4;
					faultResult.m_FaultLocation = 100;
					break;
				case EFaultLocation.Line1:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D1;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D2;
					break;
				case EFaultLocation.Bus3:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					faultResult.m_FaultLocation = 0;
					break;
				case EFaultLocation.Line3:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					break;
				// The test point named Line4 maps to the tap line's D7-D8 leg, and Line5 maps to
				// single line L4 (D9-D10).
				case EFaultLocation.Line4:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D7;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D8;
					break;
				case EFaultLocation.Bus4:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D5;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D6;
					faultResult.m_FaultLocation = 100;
					break;
				case EFaultLocation.Bus5:
				case EFaultLocation.Line5:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D9;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D10;
					break;
				// Bus6 and LineTap place the fault on the leg from BUS6 (D11) toward D8, using the
				// caller's percent.
				case EFaultLocation.Bus6:
				case EFaultLocation.LineTap:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D11;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D8;
					break;
				// Tap is the 100 % end of the D11-D8 leg. It is mapped here although it is not in
				// GetValidFaultLocations.
				case EFaultLocation.Tap:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D11;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D8;
					faultResult.m_FaultLocation = 100;
					break;

				default:
					faultResult.m_FaultFromBus = (int) DummyBuses.Enum.D3 ;
					faultResult.m_FaultToBus = (int) DummyBuses.Enum.D4;
					break;
			}
			return faultResult;
		}
	}
}
